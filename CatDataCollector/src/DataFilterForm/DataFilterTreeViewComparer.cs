/*
 * Orders the nodes of the filter tree. Nodes at depth 2 are compared as dates parsed with the
 * registry date format, and all other nodes are compared by their text.
 */
namespace CatDataCollector.DataFilterForm
{
    using CatCommon.ExceptionLog;
    using CatCommon.CatRegistry;
    using System;    
    using System.Collections;
    using System.Windows.Forms;
    using System.Globalization;

    public class DataFilterTreeViewComparer : IComparer
    {
        public DataFilterTreeViewComparer()
        {
        }

        public int Compare(object x, object y)
        {
            Int32 nCompare = -1;

            TreeNode node1 = (TreeNode)x;
            TreeNode node2 = (TreeNode)y;

            try 
            {
                // If this is a date level node
                if (node1.Level == 2)
                {
                    // The format string is read again on every comparison, so a registry change
                    // applies to the next sort.
                    String szDateFormat = String.Empty;
                    CatRegistry.Instance.GetDateFormat(ref szDateFormat);
                    DateTime d1 = DateTime.ParseExact(node1.Text, szDateFormat, CultureInfo.InvariantCulture);
                    DateTime d2 = DateTime.ParseExact(node2.Text, szDateFormat, CultureInfo.InvariantCulture);
                    nCompare = DateTime.Compare(d1, d2);
                }
                else
                {
                    nCompare = String.Compare(node1.Text, node2.Text);
                }
            }
            catch
            {
                // If either date text fails to parse, the pair falls back to plain text
                // comparison.
                nCompare = String.Compare(node1.Text, node2.Text);
            }

            return nCompare;
        }
    }

}
