using System;
using System.Windows.Forms;

using CatCommon.ExceptionLog;

namespace CatCommon.PleaseWaitForm
{
    /// <summary>
    /// Modal wait window shown while a worker thread runs. The owner shows it with ShowDialog and
    /// closes it from the worker's completion callback; the worker may report progress through
    /// SetText.
    /// </summary>
    public partial class PleaseWaitForm : Form
    {
        /// <summary>Set when Close is called before the window is up.</summary>
        private bool mbCloseRequested;

        // Constructor
        public PleaseWaitForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The worker's completion callback can run inside ShowDialog before the window is up (under
        /// Mono); closing then would dispose the form and ShowDialog would never return, so the close
        /// is kept until the window is shown.
        /// </summary>
        public new void Close()
        {
            if (!this.IsHandleCreated || !this.Visible)
            {
                mbCloseRequested = true;
                return;
            }
            base.Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (mbCloseRequested)
            {
                mbCloseRequested = false;
                base.Close();
            }
        }

        /// <summary>
        /// Called from worker threads. Once the window has a handle the text is passed to the UI
        /// thread without waiting for it; before that the label has no handle either, so the text
        /// is stored directly and shown when the window opens.
        /// </summary>
        public void SetText(string szText)
        {
            try
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.mTextLabel.Text = szText;
                    }));
                }
                else
                {
                    this.mTextLabel.Text = szText;
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("PleaseWaitForm.SetText", ex);
            }
        }
    }
}
