/*
 * Pairs display text with a hidden tag string for combo box entries. ToString returns Text, which
 * is what a ComboBox shows for each item.
 */
namespace CatManager.OptionsForm
{   
    public class ComboBoxItem
    {
        public ComboBoxItem()
        {
            this.Text = string.Empty;
            this.Tag = string.Empty;
        }

        public ComboBoxItem(string szText, string szTag)
        {
            this.Text = szText;
            this.Tag = szTag;
        }

        public string Text { get; set; }

        public string Tag { get; set; }

        public override string ToString()
        {
            return this.Text;
        }
    }
}
