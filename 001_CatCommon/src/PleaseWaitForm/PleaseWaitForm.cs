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
        // Constructor
        public PleaseWaitForm()
        {
            InitializeComponent();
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
