/*
 * Small window that shows the elapsed time as hh:mm:ss while an operation runs, with a Stop button
 * that raises an event the caller registers. The caller constructs it, optionally with Stop
 * disabled, and registers a handler through SetCancelThreadEvent. Load resets the counter, applies
 * translated texts and starts the timer. Each tick adds one second, and FormClosing stops the
 * timer. Ctrl+F2 opens help and Ctrl+F3 shows the form's Tag.
 */
using System;
using System.Windows.Forms;

using CatManager.CatEvent;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.Utilities;


namespace CatManager.CancelThreadForm
{
    public partial class CancelThreadForm : Form
    {
        #region Variables
        private string mszTask;
        /// <summary>
        /// Set once a handler is registered; the click handler checks it so that the event is only
        /// raised after a subscription exists.
        /// </summary>
        private bool mbCallback;
        /// <summary>
        /// Elapsed seconds, incremented once per timer tick and reset in Load.
        /// </summary>
        private float fTotalSeconds;
        #endregion
        #region Events
        /// <summary>
        /// Raised with this form as sender when Stop is clicked.
        /// </summary>
        private event CancelThreadEventHandler mCancelThreadEvent;
        #endregion

        // Constructor
        public CancelThreadForm()
        {
            InitializeComponent();
            this.mbCallback = false;
            this.mszTask = string.Empty;
            this.fTotalSeconds = 0.0f;
        }

        /// <summary>
        /// Passing false makes the Stop button unclickable, so the form only displays the timer.
        /// </summary>
        public CancelThreadForm(bool bCancelEnabled)
        {
            InitializeComponent();
            this.mCancelButton.Enabled = bCancelEnabled;
            this.mbCallback = false;
            this.mszTask = string.Empty;
            this.fTotalSeconds = 0.0f;
        }

        private void CancelThreadForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Resetting here makes a form that is shown again start counting from zero.
                this.fTotalSeconds = 0;
                this.mTimerToolStripStatusLabel.Text = "00:00:00";
                // Overwrites the designer texts; the timer label is set again to its translated
                // default of "00:00:00".
                this.SetLanguages(this, new EventArgs());
                this.mTimer.Enabled = true;
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CancelThreadForm.CancelThreadForm_Load", exception);
            }
        }

        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                this.Text = LanguageData.Instance.GetTagFromName("CatManager.CancelThreadForm.Text", "Please Wait");
                this.mTextLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.CancelThreadForm.TextLabel.Text", "Press Button to Stop");
                this.mCancelButton.Text = LanguageData.Instance.GetTagFromName("CatManager.CancelThreadForm.CancelButton.Text", "Stop !");
                this.mTimerToolStripStatusLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.CancelThreadForm.TimerToolStripStatusLabel.Text", "00:00:00");
                string szText = LanguageData.Instance.GetTagFromName("CatManager.CancelThreadForm.CancelButton.ToolTipText", "Press Button to Stop Operation");
                this.mToolTip.SetToolTip(this.mCancelButton, szText);
            }
            catch (Exception exception) { ExceptionLog.Instance.Write("CancelThreadForm.SetLanguages", exception); }
        }

        public void SetTaskName(string szTask)
        {
            this.mszTask = szTask;
        }

        /// <summary>
        /// Each call adds another subscription, so registering the same handler twice invokes it
        /// twice per click.
        /// </summary>
        public void SetCancelThreadEvent(CancelThreadEventHandler cancelThreadEvent)
        {
            try
            {
                this.mbCallback = true;
                this.mCancelThreadEvent += new CancelThreadEventHandler(cancelThreadEvent);
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CancelThreadForm.SendCancelThreadEvent", exception);
            }

        }

        private void mCancelButton_Click(object sender, EventArgs e)
        {

            try
            {
                if (this.mbCallback == true)
                {
                    // Clicking does not close the form; closing is left to the registered handler
                    // or its caller.
                    this.mCancelThreadEvent(this, new EventArgs());
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CancelThreadForm.mCancelButton_Click", exception);
            }
        }

        /// <summary>
        /// Runs every 1000 ms, as set in the designer. Example: 3725 seconds gives 1 hour, (3725 %
        /// 3600) / 60 = 2 minutes and 125 % 60 = 5 seconds, shown as "01:02:05". Hours do not wrap,
        /// so 100 hours shows as "100".
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs e)
        {
            this.fTotalSeconds++;
            // Calculate the number of hours
            int nHours = (int)(this.fTotalSeconds / 3600);
            // Calculate the remaining minutes
            int nMinutes = (int)((this.fTotalSeconds % 3600.0) / 60.0);
            // Calculate the remaining seconds
            int nSeconds = (int)((this.fTotalSeconds % 3600.0) % 60.0);
            this.mTimerToolStripStatusLabel.Text =  
                String.Format("{0}:{1}:{2}", (nHours).ToString("D2"),
                (nMinutes).ToString("D2"), (nSeconds).ToString("D2"));
        }

        private void CancelThreadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the ticks so the label is no longer updated once the form is closing.
            this.mTimer.Enabled = false;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees these keys even when the button has
        /// focus.
        /// </summary>
        private void CancelThreadForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Launch Help
                if ((e.KeyCode == Keys.F2) && (e.Control == true))
                {
                    // The Tag set in the designer, "CatManager.CancelThreadForm", is the key
                    // passed to the help launcher.
                    Utilities.LaunchHelp(this.Tag.ToString());
                    e.Handled = true;
                }
                else if ((e.KeyCode == Keys.F3) && (e.Control == true))
                {
                    MessageBox.Show(this.Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CancelThreadForm.CancelThreadForm_KeyDown", exception);
            }
        }
    }
}
