/*
 * Shows a three-level check-box tree so the user can pick which serial numbers and logged dates to
 * include. The tree has a single root, one node per serial number, and one node per date. On load
 * it builds the tree from the logging index files and checks the dates found in the saved
 * selection. Every check change refreshes a count of checked dates and the OK button's enabled
 * state. OK converts the checked dates back to day-month-year form, writes them through
 * SelectionData and calls the handler given to SetDisplayEvent, while Cancel closes without
 * writing.
 */
namespace CatDataCollector.DataFilterForm
{
    using CatCommon.ExceptionLog;
    using CatCommon.LanguageData;
    using CatCommon.SelectionData;
    using CatCommon.CommonData;
    using CatCommon.CatLoggingData;
    using CatCommon.CatRegistry;
    using CatDataCollector.CatDataEvent;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;

    public partial class DataFilterForm : Form
    {
        /// <summary>
        /// Set by the first SetDisplayEvent call; OK invokes the handler only when this is true.
        /// </summary>
        private Boolean mbCallback;
        private CatDataEvent.DisplayEventHandler mDisplayEvent;
        /// <summary>
        /// The single root node: its children are the serial-number nodes, and their children are
        /// the date nodes.
        /// </summary>
        private TreeNode mParentNode = null;

        public DataFilterForm()
        {
            this.InitializeComponent(); 
            // The comparer keeps sibling nodes ordered, with date nodes compared by parsed date
            // and all other nodes by text.
            mDataTreeView.TreeViewNodeSorter = new DataFilterTreeViewComparer(); 
            mbCallback = false;
        }

        private void DataFilterForm_Load(object sender, EventArgs e)
        {
            try
            {
                SetLanguages(this, new EventArgs());

                // The registry date format decides how dates are shown here and how their text is
                // converted back for matching.
                DateFormat mDateFormat = CatRegistry.Instance.GetDateFormat();

                String[] szSerialNumberFiles = CatData.Instance.LoggingIndexData.SerialNumberFiles();

                mDataTreeView.Nodes.Clear(); 
                mParentNode = new TreeNode("Serial Numbers");
                mParentNode.ForeColor = Color.Black;
                mDataTreeView.Nodes.Add(mParentNode);                    
                
                foreach (String szSerialNumberFile in szSerialNumberFiles)
                {
                    String szSerialNumber = Path.GetFileNameWithoutExtension(szSerialNumberFile);
                    // The node text is the file name without extension, with its first three
                    // characters dropped and a slash inserted after the next two; for example,
                    // ABC1234567 becomes 12/34567. OK stores this same text as the serial number
                    // and load matches against it, so both steps rely on this form.
                    TreeNode serialNumberNode = new TreeNode(szSerialNumber.Substring(3, 2) + "/" + szSerialNumber.Substring(5, szSerialNumber.Length - 5));
                    serialNumberNode.ForeColor = Color.Black;
                    mParentNode.Nodes.Add(serialNumberNode);

                    CatLoggingIndexData loggingIndex = new CatLoggingIndexData();
                    // Each serial-number file is read into a fresh index object, whose Date list
                    // supplies that serial's date nodes.
                    CatLoggingIndexData.Read(szSerialNumberFile, ref loggingIndex);

                    foreach (Date date in loggingIndex.Date)
                    {
                        String szDate = date.ConvertDateToString(mDateFormat);
                        TreeNode dateNode = new TreeNode(szDate);
                        dateNode.ForeColor = Color.Black;
                        serialNumberNode.Nodes.Add(dateNode);
                    }
                }
                // Everything is expanded first; the loop below then collapses the serial numbers
                // that have no saved selection.
                mDataTreeView.ExpandAll();

                List<Selection> selection = new List<Selection>();
                SelectionData.Read(ref selection);

                foreach (TreeNode serialNumberNode in mParentNode.Nodes)
                {
                    Selection sel = selection.Find(delegate(Selection item)
                    {
                        // The match is against the reformatted node text, not the file name.
                        return item.SerialNumber == serialNumberNode.Text;
                    });

                    if (sel != null)
                    { 
                        foreach (TreeNode dateNode in serialNumberNode.Nodes)
                        {
                            // Saved dates are kept in day-month-year form, so the displayed text
                            // is converted back from the registry format before the lookup.
                            String szDate = Date.ConvertStringDateFormat(dateNode.Text, mDateFormat, DateFormat.DDMMYY);
                            if (sel.Dates.Contains(szDate))
                            {
                                // This check, made by code, raises AfterCheck with action Unknown,
                                // so no children are touched. The serial node and root are still
                                // rechecked, and the count label updates.
                                dateNode.Checked = true;
                            }
                        }
                        serialNumberNode.Expand();
                    }
                    else
                    {
                        serialNumberNode.Collapse();
                    }
                }   
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataFilterForm.DataFilterForm_Load", ex);
            }
        }

        /// <summary>
        /// Each text is looked up by key in the language data, with the designer's English text
        /// passed as the fallback.
        /// </summary>
        private void SetLanguages(Object sender, EventArgs e)
        {
            try
            {
                Text = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.Text", "Data Filter ...");
                mOKButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.OkButton.Text", "OK");
                mCancelButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.CancelButton.Text", "Cancel");

                mClearToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.ClearToolStripButton.Text", "Clear");
                mExpandToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.ExpandToolStripButton.Text", "Expand");
                mCollapseToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.CollapseToolStripButton.Text", "Collapse");
                mClearToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.ClearToolStripButton.ToolTipText", "Clear Current Selection");
                mExpandToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.ExpandToolStripButton.ToolTipText", "Expand All");
                mCollapseToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.CollapseToolStripButton.ToolTipText", "Collapse All");

                String szOKTooltip = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.OKButton.ToolTipText", "Close Window and Apply Filter Changes");
                mToolTip.SetToolTip(mOKButton, szOKTooltip);
                String szCancelTooltip = LanguageData.Instance.GetTagFromName("CatDataCollector.DataFilterForm.CancelButton.ToolTipText", "Close Window and Ignore Changes");
                mToolTip.SetToolTip(mCancelButton, szCancelTooltip);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataFilterForm.SetLanguages", ex);
            }
        }
       
        private void mDataTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Enabled while any node at any level is checked.
                mOKButton.Enabled = mDataTreeView.HasCheckedNodes;

                // Only date-level nodes are counted, so a checked serial or root node adds nothing
                // of its own. Example: two checked dates show as 00002, because D5 pads to five
                // digits.
                Int32 nCount = 0;

                foreach ( TreeNode serialNumberNode in mParentNode.Nodes )
                {
                    foreach ( TreeNode dateNode in serialNumberNode.Nodes )
                    {
                        if ( dateNode.Checked )
                        {
                            nCount++;
                        }
                    }
                }
                mCountLabel.Text = nCount.ToString("D5");
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataFilterForm.mDataTreeView_AfterCheck", ex);
            }
        }

        /// <summary>
        /// Each Checked set raises AfterCheck, so the count label and OK button update as the nodes
        /// are cleared.
        /// </summary>
        private void mClearToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {                
                mParentNode.Checked = false;

                foreach (TreeNode serialNumberNode in mParentNode.Nodes)
                {
                    serialNumberNode.Checked = false;
                    foreach (TreeNode dateNode in serialNumberNode.Nodes)
                    {
                        dateNode.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataFilterForm.mClearToolStripButton_Click", ex);
            }
        }

        private void mExpandToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {                
                mDataTreeView.ExpandAll();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataFilterForm.mExpandToolStripButton_Click", ex);
            }
        }

        private void mCollapseToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {                
                // The outer loop sees only the root, so the inner loop's nodes are the
                // serial-number nodes. Each serial collapses, while the root, which BeforeCollapse
                // keeps open, stays expanded.
                foreach (TreeNode serialNumberNode in mDataTreeView.Nodes)
                {
                    foreach (TreeNode dateNode in serialNumberNode.Nodes)
                    {
                        dateNode.Collapse();                        
                    }
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataFilterForm.mCollapseToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Only the first call stores a handler; later calls are ignored.
        /// </summary>
        public void SetDisplayEvent(CatDataEvent.DisplayEventHandler displayEvent)
        {
            try
            {
                if (mbCallback != true)
                {
                    mbCallback = true;
                    mDisplayEvent = new CatDataEvent.DisplayEventHandler(displayEvent.Invoke);
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DateFilterForm.SetDisplayEvent", ex);
            }
        }

        private void mOKButton_Click(object sender, EventArgs e)
        {
            try
            {                
                List<Selection> selectionList = new List<Selection>();

                DateFormat mDateFormat = CatRegistry.Instance.GetDateFormat();

                foreach (TreeNode serialNumberNode in mParentNode.Nodes)
                {
                    Selection sel = new Selection();
                    sel.SerialNumber = serialNumberNode.Text;
                    foreach (TreeNode dateNode in serialNumberNode.Nodes)
                    {
                        if (dateNode.Checked)
                        {
                            // Converted to the same day-month-year form that the load step matches
                            // against.
                            String szDate = Date.ConvertStringDateFormat(dateNode.Text, mDateFormat, DateFormat.DDMMYY);                            
                            sel.Dates.Add(szDate);
                        }
                    }

                    // Serial numbers with no checked date are left out of the written selection.
                    if (sel.Dates.Count > 0)
                    {
                        selectionList.Add(sel);
                    }
                }

                SelectionData.Write(selectionList);

                if (mbCallback == true)
                {
                    // Raised only after SelectionData.Write returns without throwing.
                    mDisplayEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataFilterForm.mOKButton_Click", ex);
            }
            finally
            {
                // The form closes whether or not the write or the callback failed.
                Close();
            }
        }

        /// <summary>
        /// Nothing is written, so any check changes made since load are dropped.
        /// </summary>
        private void mCancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
