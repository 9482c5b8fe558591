/*
 * Dialog for editing one cell's text in a multiline box. The caller sets CellText, and Restore
 * puts that text back after edits. OK and Cancel only set the dialog result, so the caller decides
 * whether to read CellText afterwards.
 */
using System;
using System.Windows.Forms;

using CatCommon.ExceptionLog;

namespace CatLanguage.CellEditorForm
{
    public partial class CellEditorForm : Form
    {
        // Store the original text that was selected
        // before the cell entered edit mode so that
        // it can be restored easily.
        private string mszOriginalText;

        public CellEditorForm()
        {
            InitializeComponent();
            
            mszOriginalText = string.Empty;
        }

        private void CellEditorForm_Load(object sender, EventArgs e)
        {
            mToolTip.SetToolTip(mTextBox, "Enter Text Here");
            mToolTip.SetToolTip(mRestoreButton, "Restore Original Text");
            mToolTip.SetToolTip(mOkButton, "Close window and Save Changes");
            mToolTip.SetToolTip(mCancelButton, "Closw Window and Ignore Any Changes");
        }

        private void mRestoreButton_Click(object sender, EventArgs e)
        {
            mTextBox.Text = mszOriginalText;
        }

        public string CellText
        {
            get
            {
                return mTextBox.Text;
            }
            set
            {
                mTextBox.Text = value;
                // Reads back from the box rather than from value, so Restore brings back exactly
                // what the box held when the caller set it.
                mszOriginalText = mTextBox.Text;
            }
        }
    }
}
