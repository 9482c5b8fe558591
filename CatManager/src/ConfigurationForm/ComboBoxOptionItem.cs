/*
 * Pairs a display string with an integer value so a combo box shows the text, through ToString,
 * while code reads back the chosen number.
 */
namespace CatManager.ConfigurationForm
{
    public class ComboBoxOptionItem
    {
        public ComboBoxOptionItem()
        {
            Text = string.Empty;
            Value = 0;
        }

        public ComboBoxOptionItem(string szText, int nValue)
        {
            Text = szText;
            Value = nValue;
        }

        public string Text { get; set; }

        public int Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
