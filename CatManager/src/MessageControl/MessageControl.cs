/*
 * Hosts a read-only rich text box that other code writes messages into through the MessageTextBox
 * property. Below it, a tool strip's Clear and Copy All buttons act on whichever box that property
 * currently holds. The button captions are translated on load.
 */
using System;
using System.Windows.Forms;
using CatCommon;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;

namespace CatManager.MessageControl
{
    public partial class MessageControl : UserControl
    {
        public MessageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this replaces only the field. The box docked in the panel is not swapped out, so
        /// Clear and Copy All then act on the assigned box.
        /// </summary>
        public RichTextBox MessageTextBox
        {
            get { return mMessageRichTextBox; }
            set { mMessageRichTextBox = value; }
        }

        private void MessageControl_Load(object sender, EventArgs e)
        {
            try
            {
                this.SetLanguages(this, new EventArgs());
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("MessageControl.MessageControl_Load", ex);
            }
        }

        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                mClearToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.MessageControl.ClearToolStripButton.Text", "Clear");
                mCopyAllToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.MessageControl.CopyAllToolStripButton.Text", "Copy All");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("MessageControl.SetLanguages", ex);
            }           
        }

        private void mClearToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Invalidate after Clear makes the box repaint straight away with no text.
                this.mMessageRichTextBox.Clear();
                this.mMessageRichTextBox.Invalidate();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("MessageControl.mClearToolStripButton_Click", ex);
            }
        }

        private void mCopyAllToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The clipboard is emptied first. When the box holds no text, SetText throws on
                // the empty string, so the clipboard is left empty and the error is logged.
                Clipboard.Clear();
                Clipboard.SetText(this.mMessageRichTextBox.Text);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("MessageControl.mCopyAllToolStripButton_Click", ex);
            }
        }
    }
}
