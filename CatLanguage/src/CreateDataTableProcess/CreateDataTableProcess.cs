using System.Threading;

using CatCommon.ExceptionLog;

namespace CatLanguage.CreateDataTableProcess
{
    /// <summary>
    /// Runs the language table load off the UI thread for the given level-1 and level-2 filters.
    /// </summary>
    public class CreateDataTableProcess
    {
        private ManualResetEvent mEventStop;
        private ManualResetEvent mEventStopped;
        private LanguageForm.LanguageForm mForm;
        private string mszLevel1Filter;
        private string mszLevel2Filter;

        public CreateDataTableProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, LanguageForm.LanguageForm form, string szLevel1Filter, string szLevel2Filter)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
            mszLevel1Filter = szLevel1Filter;
            mszLevel2Filter = szLevel2Filter;
        }

        public void Run()
        {
            try
            {
                mForm.CreateDataTable(mszLevel1Filter, mszLevel2Filter);
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("CreateDataTableProcess.Run", exception);
            }
            finally
            {
                // Runs even after a failure, so the form always learns the work ended and closes
                // its wait dialog. Invoke needs a window handle, so it is skipped when none exists.
                if (mForm != null && mForm.IsHandleCreated)
                {
                    mForm.Invoke(mForm.mCreateDataTableThreadFinished, null);
                }
            }
        }

        /// <summary>
        /// WaitOne with a zero timeout polls without blocking. Once a stop is seen, the stopped
        /// event is set to acknowledge it.
        /// </summary>
        private bool IsThreadCancelled()
        {
            bool bResult = mEventStop.WaitOne(0, true);

            if (bResult)
            {
                mEventStopped.Set();
            }

            return bResult;
        }
    }
}
