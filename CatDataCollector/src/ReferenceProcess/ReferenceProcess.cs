/*
 * Runs the form's reference-based grid population on a worker thread and logs any exception.
 * Afterwards it invokes the form's reference-finished delegate on the UI thread if the form has a
 * window handle. IsThreadCancelled polls the shared stop event without waiting and sets the
 * stopped event when a stop was requested.
 */
#region Using Directives

using System;
using System.Threading;

using CatCommon;
using System.Windows.Forms;
using CatCommon.ExceptionLog;
#endregion

namespace CatDataCollector.ReferenceProcess
{
    public class ReferenceProcess
    {
        private ManualResetEvent mEventStop;
        private ManualResetEvent mEventStopped;
        private CatDataForm mForm;

        public ReferenceProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, CatDataForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
        }

        public void Run()
        {
            try
            {
                mForm.PopulateDataGridWithReference();
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("ReferenceProcess.Run", e);
            }
            finally
            {
                if (mForm != null && mForm.IsHandleCreated == true)
                {
                    // Invoke blocks this worker until the delegate has finished on the UI thread.
                    mForm.Invoke(mForm.mReferenceThreadFinished);
                }
            }
        }

        private bool IsThreadCancelled()
        {
            if (mEventStop.WaitOne(0, true))
            {
                mEventStopped.Set();
                return true;
            }
            return false;
        }
    }
}
