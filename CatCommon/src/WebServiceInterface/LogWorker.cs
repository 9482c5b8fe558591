/*
 * Sends log descriptions to the web service on a background thread, writing any failure to the
 * exception log so the caller never sees it.
 */
namespace CatCommon.WebServiceInterface
{
    using System;
    using System.ComponentModel;

    public class LogWorker
    {
        private BackgroundWorker mBackgroundWorker;

        public LogWorker()
        {
            try
            {
                mBackgroundWorker = new BackgroundWorker();
                mBackgroundWorker.DoWork += mBackgroundWorker_DoWork;
            }
            catch (Exception Ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("LogWorker.LogWorker", Ex);
            }
        }

        private void mBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The argument is the LogObject given to RunWorkerAsync; the reply message filled
                // in through szMsg is not used.
                var LogObject = e.Argument as LogObject;
                var szMsg = string.Empty;
                WebServiceInterface.Instance.AddLogRecord(LogObject.Description, ref szMsg);
            }
            catch (Exception Ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("LogWorker.mBackgroundWorker_DoWork", Ex);
            }
        }

        /// <summary>
        /// Creates a new worker for each message, so sends never share a BackgroundWorker.
        /// </summary>
        public static void Send(string szDescription)
        {
            var LogWorker = new LogWorker();
            LogWorker._Send(szDescription);
        }

        private void _Send(string szDescription)
        {
            // Null or empty descriptions return before any worker is started.
            if (string.IsNullOrEmpty(szDescription)) return;

            try
            {
                var LogObject = new LogObject(szDescription);
                // Returns at once; the web service call runs in mBackgroundWorker_DoWork on a
                // thread-pool thread.
                mBackgroundWorker.RunWorkerAsync(LogObject);
            }
            catch (Exception Ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("LogWorker._Send", Ex);
            }
        }
    }
}
