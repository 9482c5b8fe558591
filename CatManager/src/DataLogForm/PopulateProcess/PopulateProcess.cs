/*
 * Loads the logging index for the serial number held in DataLogFormData on a worker thread: it
 * checks the log files for that serial number, builds the index file name and reads it into the
 * shared CatData instance, then calls the form back on its UI thread. Errors go to the exception
 * log and the callback is still made.
 */
using System;

using System.Windows.Forms;      // Handle form controls

using System.Threading;          // Threads

namespace CatManager.DataLogForm.PopulateProcess
{
    class PopulateProcess
    {
        #region Variables

        private ManualResetEvent mEventStop;        // Thread break
        private ManualResetEvent mEventStopped;     // Thread signal

        private DataLogForm mForm;                  // Form

        #endregion Variables

        #region Constructors

        public PopulateProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, DataLogForm form)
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
                string strSerialNumber = DataLogFormData.DataLogFormData.Instance.DisplaySerialNumber;
                CatCommon.CatLoggingData.CatData.Instance.LogFileCheck(strSerialNumber);
                string striLogFile = CatCommon.CatLoggingData.CatLoggingIndexData.FileName(strSerialNumber);
                CatCommon.CatLoggingData.CatData.Instance.ReadLoggingIndexFile(striLogFile);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("PopulateProcess.Run", ex);
            }
            finally
            {
                if (mForm != null)
                {
                    // Guarded because Invoke needs a created window handle; the call blocks this
                    // thread until the UI delegate returns.
                    if (mForm.IsHandleCreated)
                        mForm.Invoke(mForm.mPopulateThreadFinished);
                }
            }
        }

        private bool IsThreadCancelled()
        {
            // Non-blocking poll of the stop event; setting mEventStopped acknowledges that the
            // stop was seen.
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
