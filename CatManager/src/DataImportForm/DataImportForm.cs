/*
 * Lists the log files found in per-serial-number subfolders of the export folder as a checkable
 * tree of serial numbers and days, then imports the checked days on a background thread.
 * RefreshTree fills the tree when the form loads, and each check change sets the Import button's
 * state from the tree's HasCheckedNodes. The Import handler saves the selection through
 * ImportData.Write, starts a thread that runs DataImportProcess with the two reset events and this
 * form, and shows a modal cancel dialog. ImportComplete, held in mImportThreadFinished, closes
 * that dialog, raises the display callback and closes the form.
 */
using CatCommon;
using CatCommon.CatRegistry;
using CatCommon.ImportData;
using CatManager.CatEvent;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using CommonData = CatCommon.CommonData;
using ExceptionLog = CatCommon.ExceptionLog;
using LanguageData = CatCommon.LanguageData;

namespace CatManager.DataImportForm
{
    public class DataImportForm : Form
    {
        #region Private Members
        /// <summary>
        /// Recreated on each Import click. StopImportThread uses it only to check whether a run is
        /// still alive.
        /// </summary>
        private Thread mImportThread;
        /// <summary>
        /// Passed to DataImportProcess together with mEventImportThreadStopped. Both are reset
        /// before each new thread starts, so signals from an earlier run do not carry over.
        /// </summary>
        private ManualResetEvent mEventStopImportThread;
        private ManualResetEvent mEventImportThreadStopped;

        public delegate void ImportThreadFinished();
        /// <summary>
        /// Set to ImportComplete in the constructor and public, so code holding this form can
        /// invoke the completion step through it.
        /// </summary>
        public ImportThreadFinished mImportThreadFinished;
        /// <summary>
        /// Built once with a task name and a cancel handler. Each Import click reuses it for its
        /// modal dialog.
        /// </summary>
        private CatManager.CancelThreadForm.CancelThreadForm mCancelImportThreadForm;

        /// <summary>
        /// Cleared before each import starts and set by StopImportThread. This form only writes it,
        /// and it is the sole cancel signal raised here.
        /// </summary>
        public bool mbCancelThread;
        /// <summary>
        /// Guards mDisplayEvent: the callback is invoked only when this is true, and it becomes
        /// true only on the first SetDisplayEvent call.
        /// </summary>
        private bool mbCallback;
        private DisplayEventHandler mDisplayEvent;
        /// <summary>
        /// Root of the tree. Level 1 holds one node per serial number and level 2 one node per day,
        /// which is the layout the comparer and WriteImportData rely on.
        /// </summary>
        private TreeNode mParentNode;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private ToolStrip mToolStrip;
        private ToolStripButton mClearToolStripButton;
        private ToolStripButton mExpandToolStripButton;
        private ToolStripButton mCollapseToolStripButton;
        private DataTreeView mDataTreeView;
        private ToolStripButton mImportToolStripButton;
        #endregion

        #region Constructor

        public DataImportForm()
        {
            InitializeComponent();

            mEventStopImportThread = new ManualResetEvent(false);
            mEventImportThreadStopped = new ManualResetEvent(false);
            // ImportComplete closes the cancel dialog and this form, so it must be invoked on the
            // UI thread.
            mImportThreadFinished = new ImportThreadFinished(ImportComplete);

            mCancelImportThreadForm = new CatManager.CancelThreadForm.CancelThreadForm(true);
            mCancelImportThreadForm.SetTaskName("Importing Data");
            mCancelImportThreadForm.SetCancelThreadEvent(new CatManager.CatEvent.CancelThreadEventHandler(CancelImportThreadEvent));

            // Setting the sorter makes the tree sort its nodes, so children are placed by the
            // comparer rather than in the order they are added.
            mDataTreeView.TreeViewNodeSorter = new DataImportTreeViewComparer();

            mbCallback = false;
        }

        private void CancelImportThreadEvent(object sender, EventArgs e)
        {
            StopImportThread();
        }

        private void StopImportThread()
        {
            // Cancelling when no run is alive does nothing, so a late click on the dialog cannot
            // leave the flag set for the next run.
            if ((mImportThread != null) && (mImportThread.IsAlive))
            {
                mbCancelThread = true;
            }
        }
        #endregion

        #region Events

        private void DataImportForm_Load(object sender, EventArgs e)
        {
            try
            {
                SetLanguages(this, new EventArgs());
                // The button stays disabled until a check change finds checked nodes.
                mImportToolStripButton.Enabled = false;
                RefreshTree();
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.mClearToolStripButton_Click", ex);
            }
        }

        private void RefreshTree()
        {
            try
            {
                // Rebuilding from scratch discards any previous checks. mParentNode is replaced,
                // so WriteImportData and the Clear button work on the new root.
                mDataTreeView.Nodes.Clear();
                CommonData.DateFormat localDateFormat = CatRegistry.Instance.GetDateFormat();

                mParentNode = new TreeNode("Serial Numbers");
                mParentNode.ForeColor = Color.Blue;
                mDataTreeView.Nodes.Add(mParentNode);

                string dirPath = FileManagement.GetFolderPath(FileManagement.FolderType.Export);
                string[] subDirectoryEntries;
                try
                {
                    subDirectoryEntries = Directory.GetDirectories(dirPath);
                }
                catch (Exception ex)
                {
                    ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.RefreshTree", ex);
                    // If the export folder cannot be listed, only the root node remains.
                    return;
                }

                foreach (string subdirectory in subDirectoryEntries)
                {
                    bool bAddedTo = false;

                    string serialNumber = Path.GetFileName(subdirectory);
                    // Inserts a slash after the first two characters, so a folder named AB1234 is
                    // shown as AB/1234. A folder name shorter than two characters throws, and the
                    // outer catch stops building the tree at that point.
                    string displaySerialNumber = serialNumber.Substring(0, 2) + "/" + serialNumber.Substring(2);
                    TreeNode nodeSerialNumber = new TreeNode(displaySerialNumber);
                    nodeSerialNumber.ForeColor = Color.Black;

                    // Path of the serial number's own cache file. It is skipped below even when it
                    // matches the search pattern.
                    string strcachePath = Path.Combine(subdirectory, serialNumber + ".csv");
                    string[] fileEntries;
                    try
                    {
                        fileEntries = Directory.GetFiles(subdirectory, "10C4*.csv");
                    }
                    catch (Exception ex)
                    {
                        ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.RefreshTree", ex);

                        string errorMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.ErrorReadingFilesFromFolder", "Error Reading Files From Folder") + Environment.NewLine + subdirectory;
                        string caption = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");
                        MessageBox.Show(errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        // A read failure in one serial folder shows a message and stops the whole
                        // refresh. Serial nodes added so far remain, but the tree is not expanded.
                        return;
                    }

                    foreach (string fileName in fileEntries)
                    {
                        string curFile = Path.GetFileName(fileName);

                        // Works because GetFiles returns paths built from the same subdirectory
                        // string, so the cache file compares equal.
                        if (fileName != strcachePath)
                        {
                            int nIndexDateTime = curFile.IndexOf('_');
                            if (nIndexDateTime != -1)
                            {
                                // Takes the 10 characters after the first underscore, so a name
                                // containing _YYYY-MM-DD becomes YYYY/MM/DD. If fewer than 10
                                // characters follow, this throws and the outer catch ends the
                                // refresh.
                                string strDate = curFile.Substring(nIndexDateTime + 1, 10);
                                strDate = strDate.Replace('-', '/');
                                // The node text uses the registry's date format. WriteImportData
                                // converts it back, so both sides must read the same registry
                                // setting.
                                string strDisplayDate = CommonData.Date.ConvertStringDateFormat(strDate, CommonData.DateFormat.YYYY_MM_DD, localDateFormat);

                                // now make sure the date has not already been added from a different file (same path, diff. suffix, can have multiple entries per day)
                                bool addedAlready = false;
                                foreach (TreeNode childNodes in nodeSerialNumber.Nodes)
                                {
                                    if (String.Compare(strDisplayDate, childNodes.Text) == 0)
                                    {
                                        addedAlready = true;//we dont want to add another entry, just ignore this file
                                        break;
                                    }
                                }
                                if (!addedAlready)
                                {
                                    // Only want to add in serial number node after files make sure they are not added extra times
                                    if (!bAddedTo)
                                    {
                                        mParentNode.Nodes.Add(nodeSerialNumber);
                                        bAddedTo = true;
                                    }

                                    TreeNode node = new TreeNode(strDisplayDate);
                                    // Keeps the YYYY/MM/DD form, independent of the display
                                    // format.
                                    node.Tag = strDate;
                                    node.ForeColor = Color.RoyalBlue;
                                    nodeSerialNumber.Nodes.Add(node);
                                }
                            }
                        }
                    }
                }

                // Expands everything and then collapses each serial node, leaving only the list of
                // serial numbers visible.
                mDataTreeView.ExpandAll();
                foreach (TreeNode nodeCollapse in mParentNode.Nodes)
                {
                    nodeCollapse.Collapse();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.RefreshTree", ex);
            }
        }

        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                this.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataImportForm.Text", "Data Import ...");
                mClearToolStripButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataImportForm.ClearToolStripButton.Text", "Clear");
                mExpandToolStripButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataImportForm.ExpandToolStripButton.Text", "Expand");
                mCollapseToolStripButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataImportForm.CollapseToolStripButton.Text", "Collapse");
                mClearToolStripButton.ToolTipText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataImportForm.ClearToolStripButton.ToolTipText", "Clear Current Selection");
                mExpandToolStripButton.ToolTipText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataImportForm.ExpandToolStripButton.ToolTipText", "Expand All");
                mCollapseToolStripButton.ToolTipText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataImportForm.CollapseToolStripButton.ToolTipText", "Collapse All");
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.SetLanguages", ex);
            }
        }

        public void SetDisplayEvent(DisplayEventHandler displayEvent)
        {
            try
            {
                // Only the first handler is kept; any later calls are ignored.
                if (!mbCallback)
                {
                    mbCallback = true;
                    mDisplayEvent = new DisplayEventHandler(displayEvent);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.SetDisplayEvent", ex);
            }
        }

        /// <summary>
        /// Walks the root's three levels directly, because only those levels exist under
        /// mParentNode.
        /// </summary>
        private void mClearToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                mParentNode.Checked = false;
                foreach (TreeNode nodestandard in mParentNode.Nodes)
                {
                    nodestandard.Checked = false;
                    foreach (TreeNode node in nodestandard.Nodes)
                    {
                        node.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.mClearToolStripButton_Click", ex);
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
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.mExpandToolStripButton_Click", ex);
            }
        }

        private void mCollapseToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Collapses the children of each top-level node, so the root stays open with its
                // serial numbers visible.
                foreach (TreeNode node in mDataTreeView.Nodes)
                {
                    foreach (TreeNode nodeCollapse in node.Nodes)
                    {
                        nodeCollapse.Collapse();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.mCollapseToolStripButton_Click", ex);
            }
        }

        private void mImportToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves the selection before the thread starts, so DataImportProcess can read it
                // from wherever ImportData.Write stores it.
                WriteImportData();

                mbCancelThread = false;//NOTE use a false flag to reset the thread cancel process

                //Start import thread
                mEventStopImportThread.Reset();
                mEventImportThreadStopped.Reset();
                mImportThread = new Thread(ImportThreadFunction);
                mImportThread.Name = "Import Thread";
                mImportThread.Start();
                // Blocks until the dialog is closed, which ImportComplete does.
                mCancelImportThreadForm.ShowDialog();
            }
            catch (ObjectDisposedException ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.mImportToolStripButton_Click", ex);

                // Uses the parameterless constructor, so this replacement dialog gets no task name
                // or cancel handler from this code.
                mCancelImportThreadForm = new CatManager.CancelThreadForm.CancelThreadForm();
                mCancelImportThreadForm.ShowDialog();
            }
        }

        private void ImportThreadFunction()
        {
            DataImportProcess dataImportProcess = new DataImportProcess(mEventStopImportThread, mEventImportThreadStopped, this);
            dataImportProcess.Run();
        }

        /// <summary>
        /// Runs even when the import was cancelled, and the finally block always closes this form,
        /// including after a failing callback.
        /// </summary>
        void ImportComplete()
        {
            try
            {
                mCancelImportThreadForm.Close();

                if (mbCallback)
                {
                    mDisplayEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.ImportComplete", ex);
            }
            finally
            {
                Close();
            }
        }

        private void WriteImportData()
        {
            try
            {
                List<Import> importDataList = new List<Import>();
                CommonData.DateFormat localDateFormat = CatRegistry.Instance.GetDateFormat();

                foreach (TreeNode node in mParentNode.Nodes)
                {
                    Import importData = new Import();
                    // Uses the node text, which is the serial number with the inserted slash, not
                    // the folder name.
                    importData.SerialNumber = node.Text;
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        if (childNode.Checked)
                        {
                            // Converts the displayed local-format date back to YYYY_MM_DD for the
                            // import list.
                            string strDate = CommonData.Date.ConvertStringDateFormat(childNode.Text, localDateFormat, CommonData.DateFormat.YYYY_MM_DD);
                            importData.Dates.Add(strDate);
                        }
                    }
                    // Serial numbers with no checked days are left out. An empty list is still
                    // passed to ImportData.Write.
                    if (importData.Dates.Count > 0)
                    {
                        importDataList.Add(importData);
                    }
                }

                ImportData.Write(importDataList);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.WriteImportData", ex);
            }
        }

        private void mDataTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Re-evaluated after every check change, so unchecking the last node disables
                // Import again.
                mImportToolStripButton.Enabled = mDataTreeView.HasCheckedNodes;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.mDataTreeView_AfterCheck", ex);
            }
        }
        #endregion

        #region Static Functions

        /// <summary>
        /// Counts every log file, including several on the same day, unlike the tree, which shows
        /// one node per day. Returns 0 when there are none and -1 on any error. The import folder
        /// is created when missing, as on a first start.
        /// </summary>
        public static int CountImportFiles()
        {
            try
            {
                int nCount = 0;
                string szExportFolder = FileManagement.GetFolderPath(FileManagement.FolderType.Export);
                // Creating an existing directory is harmless, so this only takes effect when the
                // folder is missing.
                Directory.CreateDirectory(szExportFolder);
                string[] subDirectoryEntries = Directory.GetDirectories(szExportFolder);
                foreach (string subdirectory in subDirectoryEntries)
                {
                    string serialNumber = Path.GetFileName(subdirectory);

                    string strCachePath = Path.Combine(subdirectory, serialNumber + ".csv");
                    string[] fileEntries = Directory.GetFiles(subdirectory, "10C4*.csv");
                    foreach (string fileName in fileEntries)
                    {
                        // Counts files, not distinct days. Three files on one day count as 3 here
                        // but show as one tree node.
                        if (fileName != strCachePath)
                        {
                            nCount++;
                        }
                    }
                }
                return nCount;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("DataImportForm.CountImportFiles", e);
                return -1;//error
            }
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar with the Clear, Expand, Collapse and right-aligned Import buttons,
        /// plus the anchored check-box tree. It wires their Click, AfterCheck and form Load
        /// handlers, which is how the handlers above are reached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataImportForm));
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mClearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mExpandToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mCollapseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mImportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mDataTreeView = new DataTreeView();
            this.mToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolStrip
            // 
            this.mToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mClearToolStripButton,
            this.mExpandToolStripButton,
            this.mCollapseToolStripButton,
            this.mImportToolStripButton});
            this.mToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.Size = new System.Drawing.Size(378, 25);
            this.mToolStrip.TabIndex = 5;
            // 
            // mClearToolStripButton
            // 
            this.mClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mClearToolStripButton.Name = "mClearToolStripButton";
            this.mClearToolStripButton.Size = new System.Drawing.Size(38, 22);
            this.mClearToolStripButton.Text = "Clear";
            this.mClearToolStripButton.Click += new System.EventHandler(this.mClearToolStripButton_Click);
            // 
            // mExpandToolStripButton
            // 
            this.mExpandToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mExpandToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mExpandToolStripButton.Name = "mExpandToolStripButton";
            this.mExpandToolStripButton.Size = new System.Drawing.Size(49, 22);
            this.mExpandToolStripButton.Text = "Expand";
            this.mExpandToolStripButton.Click += new System.EventHandler(this.mExpandToolStripButton_Click);
            // 
            // mCollapseToolStripButton
            // 
            this.mCollapseToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mCollapseToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mCollapseToolStripButton.Name = "mCollapseToolStripButton";
            this.mCollapseToolStripButton.Size = new System.Drawing.Size(56, 22);
            this.mCollapseToolStripButton.Text = "Collapse";
            this.mCollapseToolStripButton.Click += new System.EventHandler(this.mCollapseToolStripButton_Click);
            // 
            // mImportToolStripButton
            // 
            this.mImportToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mImportToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mImportToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mImportToolStripButton.Image")));
            this.mImportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mImportToolStripButton.Name = "mImportToolStripButton";
            this.mImportToolStripButton.Size = new System.Drawing.Size(47, 22);
            this.mImportToolStripButton.Text = "Import";
            this.mImportToolStripButton.Click += new System.EventHandler(this.mImportToolStripButton_Click);
            // 
            // mDataTreeView
            // 
            this.mDataTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDataTreeView.CheckBoxes = true;
            this.mDataTreeView.Location = new System.Drawing.Point(12, 36);
            this.mDataTreeView.Name = "mDataTreeView";
            this.mDataTreeView.Size = new System.Drawing.Size(354, 606);
            this.mDataTreeView.TabIndex = 6;
            this.mDataTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.mDataTreeView_AfterCheck);
            // 
            // DataImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(152, 180, 194);
            this.ClientSize = new System.Drawing.Size(378, 654);
            this.Controls.Add(this.mDataTreeView);
            this.Controls.Add(this.mToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DataImportForm";
            this.Load += new System.EventHandler(this.DataImportForm_Load);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Used as the tree's sorter. Day nodes are ordered by parsed date and all other nodes by text.
    /// </summary>
    public class DataImportTreeViewComparer : IComparer
    {
        public DataImportTreeViewComparer()
        {

        }

        public int Compare(object x, object y)
        {
            // Only used if the casts succeed, since the casts come before the try.
            int retVal = -1;
            TreeNode node1 = (TreeNode)x;
            TreeNode node2 = (TreeNode)y;

            try
            {
                // Siblings share a level, so level 2 means both nodes are day nodes.
                if (node1.Level == 2)
                {
                    string format = string.Empty;
                    // Reads the format string by reference. The same registry setting is used when
                    // the node text is written in RefreshTree.
                    CatRegistry.Instance.GetDateFormat(ref format);

                    // Parsing avoids text order. In a day-first format, the 1st of a later month
                    // would otherwise sort before the 15th of an earlier month.
                    DateTime d1 = DateTime.ParseExact(node1.Text, format, System.Globalization.CultureInfo.InvariantCulture);//convert text back to a date type
                    DateTime d2 = DateTime.ParseExact(node2.Text, format, System.Globalization.CultureInfo.InvariantCulture);//Assuming date format is 00/00/0000 uses local date format

                    retVal = DateTime.Compare(d1, d2);
                }
                else
                {
                    retVal = String.Compare(node1.Text, node2.Text);
                }
            }
            catch
            {
                // If either text fails to parse in the current format, both nodes fall back to
                // plain string comparison instead of throwing during the sort.
                retVal = String.Compare(node1.Text, node2.Text);
            }
            return retVal;
        }
    }
}
