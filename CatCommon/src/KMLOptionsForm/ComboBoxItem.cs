/*
 * Pairs display text with a tag string; ToString returns Text, so a combo box shows the text and
 * the tag travels with it.
 */
namespace CatCommon.KMLOptionsForm
{
    public class ComboBoxItem
    {
        public ComboBoxItem(string szText, string szTag)
        {
            Text = szText;
            Tag = szTag;
        }
        public string Text { get; set; }
        public string Tag { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
