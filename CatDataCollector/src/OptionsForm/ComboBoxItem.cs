/*
 * Pairs the text a combo box displays with a separate tag value that handlers compare and store;
 * ToString returns the text so the list shows it.
 */
namespace CatDataCollector.OptionsForm
{
    public class ComboBoxItem
    {
        public ComboBoxItem()
        {
            Text = string.Empty;
            Tag = string.Empty;
        }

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
