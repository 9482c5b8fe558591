/*
 * Runs the form's grid population on a worker thread, logs any exception, and then hands the
 * form's populate-finished delegate to the UI thread, so the form hears about the end of the work
 * whether it succeeded or threw. The two events are shared with whoever starts the thread:
 * IsThreadCancelled polls the stop event without waiting and, when it is set, sets the stopped
 * event in reply.
 */
#region Using Directives

using System;
using System.Threading;

using CatCommon;
using System.Windows.Forms;
using CatCommon.ExceptionLog;
#endregion

namespace CatDataCollector.PopulateProcess
{
    public class PopulateProcess
    {
        private ManualResetEvent mEventStop;
        private ManualResetEvent mEventStopped;
        private CatDataForm mForm;
                
        public PopulateProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, CatDataForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
        }

        public void Run()
        {
            try
            {
                mForm.PopulateDataGrid();
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("PopulateProcess.Run", e);
            }
            finally
            {
                // Invoke needs a window handle, so the callback is skipped when the form never got
                // one; Invoke blocks this thread until the delegate has run on the UI thread.
                if (mForm != null && mForm.IsHandleCreated == true)
                {
                    try
                    {
                        mForm.Invoke(mForm.mPopulateThreadFinished);
                    }
                    catch (InvalidOperationException)
                    {
                        // Also an ObjectDisposedException: the form closed after the handle check.
                    }
                }
            }
        }

        private bool IsThreadCancelled()
        {
            // A timeout of 0 makes this a poll that returns at once instead of waiting.
            if (mEventStop.WaitOne(0, true))
            {
                mEventStopped.Set();
                return true;
            }
            return false;
        }
    }
}
