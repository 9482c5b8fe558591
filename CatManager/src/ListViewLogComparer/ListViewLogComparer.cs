/*
 * Sorts ListView rows by the date in their first column, read with the date format stored in the
 * registry. If either cell will not parse, the two cells are compared as plain text instead.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CatCommon.CatRegistry;


namespace CatManager.ListViewLogComparer
{
    public class ListViewLogComparer : IComparer
    {
        public ListViewLogComparer()
        {

        }

        /// <summary>
        /// The format is read from the registry again on every comparison. For example, if one cell
        /// holds "31/12/2020" and the format is "yyyy-MM-dd", ParseExact throws, so the result
        /// comes from String.Compare on the raw text.
        /// </summary>
        public int Compare(object x, object y)
        {
            int iResult = -1;
            // Evaluate the results...
            try
            {
                string szDateFormat = string.Empty;
                CatRegistry.Instance.GetDateFormat(ref szDateFormat);
                DateTime dtX = DateTime.ParseExact(((ListViewItem)x).SubItems[0].Text, szDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                DateTime dtY = DateTime.ParseExact(((ListViewItem)y).SubItems[0].Text, szDateFormat, System.Globalization.CultureInfo.InvariantCulture);

                iResult = DateTime.Compare(dtX, dtY);
            }
            catch (Exception)
            {
                iResult = String.Compare(((ListViewItem)x).SubItems[0].Text, ((ListViewItem)y).SubItems[0].Text);
            }


            return iResult;
        }
    }  
}
