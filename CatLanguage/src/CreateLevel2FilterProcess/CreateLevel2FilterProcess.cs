/*
 * Runs level-2 filter creation for a given level-1 filter on a worker thread and then reports back
 * to the form. Run hands the filter to the form and logs any exception. When the form has a window
 * handle, it marshals the form's finished delegate onto the UI thread.
 */
using System.Threading;

using CatCommon.ExceptionLog;

namespace CatLanguage.CreateLevel2FilterProcess
{
    public class CreateLevel2FilterProcess
    {
        private ManualResetEvent mEventStop;
        private ManualResetEvent mEventStopped;
        private LanguageForm.LanguageForm mForm;
        private string mszLevel1Filter;

        public CreateLevel2FilterProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, LanguageForm.LanguageForm form, string szLevel1Filter)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
            mszLevel1Filter = szLevel1Filter;
        }

        public void Run()
        {
            try
            {
                mForm.CreateLevel2Filter(mszLevel1Filter);
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("CreateLevel2FilterProcess.Run", exception);
            }
            finally
            {
                if (mForm != null && mForm.IsHandleCreated)
                {
                    // Invoke blocks this worker until the UI thread has run the delegate; the null
                    // argument array means the delegate gets no parameters.
                    mForm.Invoke(mForm.mCreateLevel2FilterThreadFinished, null);
                }
            }
        }

        private bool IsThreadCancelled()
        {
            // A zero timeout only polls the stop event; when it is signalled, the stopped event is
            // set so a waiting caller knows the stop was seen.
            bool bResult = mEventStop.WaitOne(0, true);

            if (bResult)
            {
                mEventStopped.Set();
            }

            return bResult;
        }
    }
}
