/*
 * Runs a single GPS command on a worker thread: a reset, SBAS on or SBAS off, chosen by the form's
 * mGpsMessage field. Each command first posts a localized label. The text returned by the GPS call
 * is then logged, followed by a divider, at Information level when the returned status is true and
 * at Warning level otherwise. The finally block calls the form's mGpsMessageThreadFinished
 * delegate on the UI thread whenever the form has a handle, whether the command succeeded, failed
 * or threw.
 */
using System;
using System.Threading;

using CatCommon.ExceptionLog;
using CatManager.GpsMessage;
using CatManager.SystemMessageData;
using CatCommon.LanguageData;


namespace CatManager.ConfigurationForm.GpsMessageProcess
{
    public class GpsMessageProcess
    {
        #region Private Data Members ...

        private ManualResetEvent mEventStop;

        private ManualResetEvent mEventStopped;

        /// <summary>
        /// Read both to choose the command and to call back when finished; a null form makes the
        /// switch throw, which is logged, and the callback is then skipped.
        /// </summary>
        private ConfigurationForm mForm;
        #endregion

        #region Constructors ...

        public GpsMessageProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, ConfigurationForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;

            mForm = form;
        }

        #endregion

        #region Public Functions ...

        public void Run()
        {
            try
            {
                bool bStatus = false;
                string szGpsMessage = string.Empty;
                string szText = string.Empty;

                switch (mForm.mGpsMessage)
                {
                    case GpsMessage.GpsMessage.GpsMessageType.GPS_RESET:
                        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsMessageProcess.ResetGps", "Reset GPS");
                        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);

                        // The reset turns the GPS on first; both calls share bStatus, so only the
                        // result of Reset decides the log level below.
                        GpsMessage.GpsMessage.On(ref bStatus, ref szGpsMessage);

                        GpsMessage.GpsMessage.Reset(ref bStatus, ref szGpsMessage);
                        break;

                    case GpsMessage.GpsMessage.GpsMessageType.GPS_SBAS_ON:
                        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsMessageProcess.SbasOn", "SBAS On");
                        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);

                        // SBAS on and SBAS off are sent without a preceding On call, unlike the
                        // reset.
                        GpsMessage.GpsMessage.SbasOn(ref bStatus, ref szGpsMessage);
                        break;

                    case GpsMessage.GpsMessage.GpsMessageType.GPS_SBAS_OFF:
                        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsMessageProcess.SbasOff", "SBAS Off");
                        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);

                        GpsMessage.GpsMessage.SbasOff(ref bStatus, ref szGpsMessage);
                        break;

                    // For an unknown type no GPS call is made, so bStatus stays false and
                    // szGpsMessage stays empty, and an empty Warning line and a Warning divider
                    // follow this message.
                    default:
                        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsMessageProcess.UnrecognizedMessage", "Unrecognized Message");
                        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Warning);
                        break;
                }

                SytemMessageData.Instance.Text(szGpsMessage, bStatus == true ? SytemMessageData.Message.Information : SytemMessageData.Message.Warning);
                SytemMessageData.Instance.Divider(bStatus == true ? SytemMessageData.Message.Information : SytemMessageData.Message.Warning);
            }
            catch (Exception ex)
            {
                // After an exception, only the log entry is written; the result text and divider
                // are skipped, but the finally callback still runs.
                ExceptionLog.Instance.Write("GpsMessageProcess.run", ex);
            }
            finally
            {
                if (mForm != null && mForm.IsHandleCreated)
                {
                    mForm.Invoke(mForm.mGpsMessageThreadFinished);
                }
            }
        }

        #endregion

        #region Private Functions ...

        /// <summary>
        /// Peeks at the stop event with a zero timeout; when it is set, the method sets the stopped
        /// event and returns true, otherwise it returns false without blocking.
        /// </summary>
        private bool IsThreadCancelled()
        {
            // Do a quick peek.. if the event is set, we need to leave the thread

            if (mEventStop.WaitOne(0, true))
            {
                // Set the signal to indicate that we are, in fact, stopping...

                mEventStopped.Set();

                return true;
            }

            return false;
        }
        #endregion
    }
}
