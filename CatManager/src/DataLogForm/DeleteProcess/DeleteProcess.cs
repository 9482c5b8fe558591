/*
 * Runs one delete pass on a worker thread: it posts a start message, returns early if the stop
 * event is already set, otherwise calls the form's DeleteData, and then posts completion messages
 * and hands control back to the form. The two events are shared with whoever starts the thread;
 * the stop event is polled once and the stopped event acknowledges a stop.
 */
using System;

using System.Windows.Forms;      // Handle form controls

using System.Threading;          // Threads

namespace CatManager.DataLogForm.DeleteProcess
{
    class DeleteProcess
    {
        #region Variables

        private ManualResetEvent mEventStop;        // Thread break
        private ManualResetEvent mEventStopped;     // Thread signal

        private DataLogForm mForm;                  // Form

        #endregion Variables

        #region Constructors

        public DeleteProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, DataLogForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
        }

        #endregion Constructors

        #region Thread

        public void Run()
        {
            try
            {
                string strMessage = string.Empty;

                strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.DeleteProcess.DeleteStarted", "Delete Started");
                SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Information);

                if (IsThreadCancelled())
                {
                    return;
                }

                mForm.DeleteData();
            }

            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DeleteProcess.Run", ex);
            }
            finally
            {
                // The finally block also runs after the cancel return and after a logged
                // exception, so the completion message and the form callback follow on those paths
                // too.
                string strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.DeleteProcess.DeleteComplete", "Delete Complete");
                SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Information);
                SystemMessageData.SytemMessageData.Instance.Divider(SystemMessageData.SytemMessageData.Message.Information);

                if (mForm != null)
                {
                    // Invoke runs the delegate on the form's UI thread and waits for it; it needs
                    // a created window handle, hence the check.
                    if (mForm.IsHandleCreated)
                    {
                        mForm.Invoke(mForm.mDeleteThreadFinished);
                    }
                }
            }
        }

        private bool IsThreadCancelled()
        {
            // A zero timeout polls without blocking; a set stop event is acknowledged by setting
            // mEventStopped before returning true.
            if (mEventStop.WaitOne(0, true))
            {
                mEventStopped.Set();
                return true;
            }

            return false;
        }

        #endregion Thread
    }
}
