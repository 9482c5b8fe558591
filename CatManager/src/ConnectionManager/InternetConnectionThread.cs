/*
 * Polls internet reachability in a loop every five seconds through
 * WebServiceInterface.TestInternetConnection and mirrors the result into the shared
 * ConnectionManager status. The form is refreshed through Invoke only when the result differs from
 * the shared status read at the start of that pass, so an unchanged state causes no UI work. The
 * owner stops the loop by setting the stop event; the loop checks it between passes and sets the
 * stopped event as it leaves.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CatCommon.ExceptionLog;
using CatCommon.WebServiceInterface;

namespace CatManager.ConnectionManager
{
    public class InternetConnectionThread
    {
        private readonly ManualResetEvent mEventStop;
        private readonly ManualResetEvent mEventStopped;
        private CatForm mForm;
        /// <summary>
        /// Holds the latest test result; each pass overwrites it before comparing with the shared
        /// status.
        /// </summary>
        private ConnectionManager.InternetConnectionStatus mInternetConnectionStatus;

        public InternetConnectionThread(ManualResetEvent eventStop, ManualResetEvent eventStopped, CatForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
            mInternetConnectionStatus = ConnectionManager.InternetConnectionStatus.Disconnected;
        }

        /// <summary>
        /// Stopping can take up to one test plus the 5 s sleep, because the stop event is checked
        /// only at the top of each pass. Invoke blocks this thread until the form has run
        /// UpdateInternetConnectionStatus.
        /// </summary>
        public void Run()
        {
            try
            {
                while (!IsThreadCancelled())
                {
                    var errorString = string.Empty;
                    var websInterface = WebServiceInterface.Instance;
                    // Read before the test, so the comparison is against the shared status as it
                    // stood when this pass began.
                    var status = ConnectionManager.Instance.MyInternetConnectionStatus;
                    var ret = websInterface.TestInternetConnection(ref errorString);                    
                    if (ret)
                    {
                        mInternetConnectionStatus = ConnectionManager.InternetConnectionStatus.Connected;

                        if (status != mInternetConnectionStatus)
                        {
                            ConnectionManager.Instance.MyInternetConnectionStatus = ConnectionManager.InternetConnectionStatus.Connected;
                            mForm.Invoke((MethodInvoker)(() => { mForm.UpdateInternetConnectionStatus(); }));
                        }
                    }
                    else
                    {
                        mInternetConnectionStatus = ConnectionManager.InternetConnectionStatus.Disconnected;

                        if (status != mInternetConnectionStatus)
                        {
                            ConnectionManager.Instance.MyInternetConnectionStatus = ConnectionManager.InternetConnectionStatus.Disconnected;
                            mForm.Invoke((MethodInvoker)(() => { mForm.UpdateInternetConnectionStatus(); }));
                        }
                    }

                    // The loop ends when the stop event is signalled, or when an exception is
                    // caught and logged.
                    Thread.Sleep(5000);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("InternetConnectionThread.Run", ex);
            }
        }

        
        /// <summary>
        /// Checks the stop event with a 0 ms wait, so it never blocks, and on seeing it sets the
        /// stopped event to acknowledge. An exception during the wait is logged and counts as not
        /// cancelled.
        /// </summary>
        private bool IsThreadCancelled()
        {
            try
            {
                if (mEventStop.WaitOne(0, true))
                {
                    mEventStopped.Set();
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("InternetConnectionThread.IsThreadCancelled", ex);
                return false;
            }
        }
    }
}
