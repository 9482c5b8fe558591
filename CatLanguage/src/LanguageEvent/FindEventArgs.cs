using System;

namespace CatLanguage.LanguageEvent
{
    /// <summary>
    /// What FindForm asks LanguageForm to search for: case and whole-word options, direction,
    /// the column heading ("ALL" for every column) and the text.
    /// </summary>
    public class FindEventArgs : EventArgs
    {
        public bool mbMatchCase;
        public bool mbMatchWholeWord;
        public bool mbForwards;
        public string mszColumn;
        public string mszText;

        public FindEventArgs(bool bMatchCase, bool bMatchWholeWord, bool bForwards, string szColumn, string szText)
        {
            mbMatchCase = bMatchCase;
            mbMatchWholeWord = bMatchWholeWord;
            mbForwards = bForwards;
            mszColumn = szColumn;
            mszText = szText;
        }
    }
}
