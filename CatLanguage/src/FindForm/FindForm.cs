/*
 * Always-on-top search dialog that collects a term and options and hands them to whoever
 * registered through SetFindEvent. Load fills the column list from LanguageData, and the Find
 * buttons stay disabled while the term is empty. Each Find click packs the current options into a
 * FindEventArgs, and direction is the only difference between the two clicks. The expand button
 * shows or hides the advanced options by resizing the form. Handlers log exceptions instead of
 * letting them escape.
 */
using System;
using System.Windows.Forms;

using CatCommon.LanguageData;
using CatLanguage.LanguageEvent;
using CatCommon.ExceptionLog;

namespace CatLanguage.FindForm
{
    public partial class FindForm : Form
    {
        /// <summary>
        /// Starts true to match the designer layout, where the group box is visible and the expand
        /// button reads "-".
        /// </summary>
        private bool mbFormExpanded;

        /// <summary>
        /// Set once a find handler has been added, so the Find clicks never invoke the event while
        /// it has no subscribers.
        /// </summary>
        private bool mbFindEventSet;

        private bool mbCloseEventSet;

        public FindForm()
        {
            InitializeComponent();
            mbFormExpanded = true;
            mbFindEventSet = false;
            mbCloseEventSet = false;
        }

        private void FindForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Both Find buttons start disabled because the term box starts empty; TextChanged
                // enables them.
                mFindPreviousButton.Enabled = false;
                mFindNextButton.Enabled = false;


                // "ALL" takes index 0 and is selected, so SelectedItem is not null in the Find
                // clicks; column i lands at combo index i + 1, so column 0 is at index 1.
                mColumnsComboBox.Items.Add("ALL");
                mColumnsComboBox.SelectedIndex = 0;

                for (int iColumnIndex = 0; iColumnIndex < LanguageData.Instance.ColumnCount; iColumnIndex++)
                {
                    string szColumnName = LanguageData.Instance.ColumnAtIndex(iColumnIndex);
                    mColumnsComboBox.Items.Add(szColumnName);
                }

                mToolTip.SetToolTip(mFindStringTextBox, "Enter Search String Here");
                mToolTip.SetToolTip(mAdvancedOptionsLabel, "Advanced Search Options");
                mToolTip.SetToolTip(mMatchCaseCheckBox, "Case In/Sensitive?");
                mToolTip.SetToolTip(mMatchWholeWordCheckBox, "Match Whole Word");
                mToolTip.SetToolTip(mFindPreviousButton, "Search Backwards For Last Matching String");
                mToolTip.SetToolTip(mFindNextButton, "Search Forwards For Next Matching String");
                mToolTip.SetToolTip(mColumnsComboBox, "Select Column to Search");
                mToolTip.SetToolTip(mCloseButton, "Close Window");
            }
            catch(Exception ex)
            {
                ExceptionLog.Instance.Write("FindForm.FindForm_Load", ex);
            }
        }

        private event FindEventHandler mFindEvent;

        /// <summary>
        /// Each call adds another handler rather than replacing one, so registering the same
        /// handler twice makes every Find click call it twice.
        /// </summary>
        public void SetFindEvent(FindEventHandler findEvent)
        {
            try
            {
                mbFindEventSet = true;
                mFindEvent += new FindEventHandler(findEvent);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FindForm.SetFindEvent", ex);
            }
        }

        private void mFindNextButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (mbFindEventSet)
                {
                    bool bMatchCase = mMatchCaseCheckBox.Checked;
                    bool bMatchWholeWord = mMatchWholeWordCheckBox.Checked;
                    bool bFindForwards = true;
                    // Passes the text as shown: either "ALL" or a column name from LanguageData.
                    string szColumnHeading = mColumnsComboBox.SelectedItem.ToString();

                    string szSearchTerm = mFindStringTextBox.Text;
                        
                    // Handlers run synchronously on the UI thread; if one throws, the exception is
                    // caught below and logged.
                    mFindEvent(this, new FindEventArgs(bMatchCase, bMatchWholeWord, bFindForwards, szColumnHeading, szSearchTerm));
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FindForm.mFindNextButton_Click", ex);
            }
        }

        private void mFindPreviousButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (mbFindEventSet)
                {
                    bool bMatchCase = mMatchCaseCheckBox.Checked;
                    bool bMatchWholeWord = mMatchWholeWordCheckBox.Checked;
                    // This line is the only difference from the Find Next click.
                    bool bFindForwards = false;
                    string szColumnHeading = mColumnsComboBox.SelectedItem.ToString();

                    string szSearchTerm = mFindStringTextBox.Text;
                    
                    mFindEvent(this, new FindEventArgs(bMatchCase, bMatchWholeWord, bFindForwards, szColumnHeading, szSearchTerm));
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FindForm.mFindPreviousButton_Click", ex);
            }
        }

        private void mFindStringTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Don't allow the finds if the find string is empty
                if (string.IsNullOrEmpty(mFindStringTextBox.Text))
                {
                    mFindPreviousButton.Enabled = false;
                    mFindNextButton.Enabled = false;
                }
                else
                {
                    mFindPreviousButton.Enabled = true;
                    mFindNextButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FindForm.mFindStringTextBox_TextChanged", ex);
            }
        }

        private void mExpandButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (mbFormExpanded)
                {
                    // Collapse the form
                    this.Size = new System.Drawing.Size(428, 134);
                    // The height drops by 80 pixels, and the bottom-anchored buttons move up into
                    // the freed space. The standalone label keeps the caption next to the +
                    // button.
                    mAdvancedOptionGroupBox.Enabled = false;
                    mAdvancedOptionGroupBox.Visible = false;
                    mAdvancedOptionsLabel.Visible = true;
                    mExpandButton.Text = "+";

                    mbFormExpanded = false;
                }
                else
                {
                    // Expand the form
                    this.Size = new System.Drawing.Size(428, 214);
                    // Restores the 214-pixel height and the group box, whose own caption replaces
                    // the standalone label.
                    mAdvancedOptionGroupBox.Enabled = true;
                    mAdvancedOptionGroupBox.Visible = true;
                    mAdvancedOptionsLabel.Visible = false;
                    mExpandButton.Text = "-";

                    mbFormExpanded = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FindForm.mExpandButton_Click", ex);
            }
        }

        private event CloseEventHandler mCloseEvent;
        /// <summary>
        /// Like SetFindEvent, each call adds a handler and marks the flag that the Close click
        /// checks.
        /// </summary>
        public void SetCloseEvent(CloseEventHandler closeEvent)
        {
            try
            {
                mbCloseEventSet = true;
                mCloseEvent += new CloseEventHandler(closeEvent);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FindForm.SetCloseEvent", ex);
            }
        }

        private void mCloseButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (mbCloseEventSet)
                {
                    mCloseEvent(this, new EventArgs());
                }

                // Closes whether or not a handler was registered; if a close handler throws, Close
                // is skipped and the exception is only logged.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FindForm.mCloseButton_Click", ex);
            }
        }

    }
}
