/*
 * Runs the web service sign-in toggle and follow-up work, reporting completion to the form.
 * RunConnect and RunDelete both call WebServiceConnection, which switches the shared
 * ConnectionManager web service status between Online and Offline. Each then acts on the new
 * status: RunConnect calls UpdateWorker.Send when Online, and RunDelete edits the stored user's
 * web record and clears the registry credentials when Offline. Every entry point ends in a finally
 * block that invokes a form delegate with true, so the form hears that the work ended even after a
 * logged exception.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CatCommon.CatRegistry;
using CatCommon.CommonData;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.WebServiceInterface;
using CatManager.LoginForm;
using CatManager.SystemMessageData;

namespace CatManager.ConnectionManager
{
    public class WebServiceConnectionThread
    {
        #region Private Members
        private readonly ManualResetEvent mEventStop;
        private readonly ManualResetEvent mEventStopped;
        private CatForm mForm;
        #endregion

        #region Constructor
        public WebServiceConnectionThread(ManualResetEvent eventStop, ManualResetEvent eventStopped, CatForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
        }
        #endregion

        #region RunDelete
        /// <summary>
        /// Offline here covers signing out from Online, a failed ping and a failed sign-in alike.
        /// When the registry user has a user record, the web record is edited to a username
        /// prefixed with "D37", keeping the password and the other fields. The stored username and
        /// password are then cleared.
        /// </summary>
        public void RunDelete()
        {
            try
            {
                WebServiceConnection();

                if (ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.WebServiceConnectionStatus.Offline)
                {
                    var user = new User();
                    user.ReadFromRegistry();

                    if (user.GetUserRecord())
                    {
                        var userName = string.Concat("D37", user.UserName);
                        var retMessage = string.Empty;

                        WebServiceInterface.Instance.EditUserRecord(user.UserName, user.Password, userName, user.Password, user.RealName,
                                                    user.Access, user.Company, user.AddressLine1, user.AddressLine2, user.PostCode,
                                                    user.County, user.Country, user.Telephone, user.Mobile,
                                                    user.SmtpMailServer, user.EcertCount, user.Advanced, user.Notification, user.MarketingNotification, ref retMessage);
                        CatRegistry.Instance.SetUsername(string.Empty);
                        CatRegistry.Instance.SetPassword(string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("WebServiceConnectionThread.RunDelete", ex);
            }
            finally
            {
                // Invoke needs a window handle, so the completion call is skipped when the form is
                // null or has no handle.
                if (mForm != null && mForm.IsHandleCreated)
                {
                    mForm.Invoke(mForm.mWebServiceConnectionThreadFinished, true);
                }
            }
        }
        #endregion

        #region RunConnect
        public void RunConnect()
        {
            try
            {
                WebServiceConnection();

                if (ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.WebServiceConnectionStatus.Online)
                {
                    // Runs only after a successful sign-in; signing out from Online leaves the
                    // status Offline and sends nothing.
                    UpdateWorker.Send();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("WebServiceConnectionThread.RunConnect", ex);
            }
            finally
            {
                if (mForm != null && mForm.IsHandleCreated)
                {
                    mForm.Invoke(mForm.mWebServiceConnectionThreadFinished, true);
                }
            }
        }
        #endregion

        #region RunRefresh
        /// <summary>
        /// Does no work of its own; it only signals the refresh-finished delegate on the UI thread,
        /// under the same handle check.
        /// </summary>
        public void RunRefresh()
        {
            try
            {
            }
            finally
            {
                if (mForm != null && mForm.IsHandleCreated)
                {
                    mForm.Invoke(mForm.mWebServiceRefreshConnectionThreadFinished, true);
                }
            }
        }
        #endregion

        #region IsThreadCancelled
        /// <summary>
        /// Same 0 ms stop-event check as the other connection threads, setting the stopped event
        /// when the stop event is seen.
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
                ExceptionLog.Instance.Write("WebServiceConnectionThread.IsThreadCancelled", ex);
                return false;
            }
        }
        #endregion

        #region WebServiceConnection
        /// <summary>
        /// Changes only the shared web service status and the system message log. An exception is
        /// logged and leaves the status as it stood before the failing step.
        /// </summary>
        private void WebServiceConnection()
        {
            #region AreUserCredentialsValid
            // Each call asks the web service again, so the check after the login dialog reflects
            // any change made while it was open.
            bool AreUserCredentialsValid()
            {
                var registeredUserExists = WebServiceInterface.Instance.RegisteredUserExists();

                return registeredUserExists;
            }
            #endregion

            // In the final branch && binds before ||, so the test reads: (no credentials and
            // (dialog not OK or still no credentials)) or licence not accepted. Credentials
            // present and licence accepted gives Online with no dialog. A cancelled dialog makes
            // the first part true, so Offline is chosen and the licence prompt is never shown.
            try
            {
                var errorString = string.Empty;

                // The sign-in button toggles: from Online this signs out without calling the web
                // service; from Offline it pings and signs in.
                if (ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.WebServiceConnectionStatus.Online)
                {
                    ConnectionManager.Instance.MyWebServiceConnectionStatus = ConnectionManager.WebServiceConnectionStatus.Offline;
                }
                else if (!WebServiceInterface.Instance.Ping(ref errorString))
                {
                    ConnectionManager.Instance.MyWebServiceConnectionStatus = ConnectionManager.WebServiceConnectionStatus.Offline;
                    // The error text and a divider go to the system message log at Error level
                    // after the status is already set to Offline.
                    var error = LanguageData.Instance.GetTagFromName("CatManager.ConnectionManager.UnableToConnect", "Unable To Connect To Web");
                    SytemMessageData.Instance.Text(error, SytemMessageData.Message.Error);
                    SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);
                }
                else
                {
                    // Online needs three things: registered credentials, either already present or
                    // present after a login dialog that returns OK, and an accepted end user
                    // licence. The login dialog is shown only when the first credential check
                    // fails; it and the licence prompt are shown on the UI thread through Invoke.
                    ConnectionManager.Instance.MyWebServiceConnectionStatus = !AreUserCredentialsValid() && (((bool)mForm.Invoke((Func<bool>)(() => { return new LoginForm.LoginForm().ShowDialog() == DialogResult.OK; })) == false || AreUserCredentialsValid() == false)) || ((bool)mForm.Invoke((Func<bool>)(() => { return CatCommon.AgreementManager.IsAgreementAccepted(CatCommon.AgreementManager.AgreementType.EndUserLicenseAgreement); }))) == false ? ConnectionManager.WebServiceConnectionStatus.Offline : ConnectionManager.WebServiceConnectionStatus.Online;
                }                
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("WebServiceConnectionThread.WebServiceConnection", ex);
            }
        }
        #endregion
    }
}
