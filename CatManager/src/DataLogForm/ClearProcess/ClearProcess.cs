/*
 * Erases the data-log area on the connected unit's EMMC, on a worker thread entered through Run.
 * Progress and errors are reported as localized system messages. The outcome is recorded in the
 * shared DataLogFormData.Instance.Status flag, which every failure path sets to false. The unit is
 * checked for data logging before the EMMC is initialised and then erased. Whichever way Run
 * exits, it posts a completion message and divider and then invokes the form's
 * mClearThreadFinished on the UI thread.
 */
using System;
using System.Threading;

using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatManager.SystemMessageData;
using CatManager.ConnectionManager;
using CatManager.DataLogForm.DataLogFormData;
using CatManager.EmmcMessage;

namespace CatManager.DataLogForm.ClearProcess
{
    /// <summary>
    /// Holds the stop events and the owning form given by the form that starts the clear thread.
    /// </summary>
    class ClearProcess
    {
        ManualResetEvent mEventStop;
        ManualResetEvent mEventStopped;
        DataLogForm mForm;

        public ClearProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, DataLogForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
        }


        /// <summary>
        /// Run Clear Thread Processing
        /// </summary>
        public void Run()
        {
            try
            {
                string szMessage = string.Empty;

                szMessage = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearProcess.ClearingDataLogDirectory", "Clearing Data Logs");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                // Clears the shared data-log state before anything is read from the unit.
                DataLogFormData.DataLogFormData.Instance.Clear();

                /* Cancel thread */
                if (IsThreadCancelled()) return;

                // Set to true before the checks so that only the failure paths below need to
                // change it.
                DataLogFormData.DataLogFormData.Instance.Status = true;

                int iRetVal = 0;

                /* If Cat-4 does not have datalogging available leave */
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DataLogging == CatCommon.ConfigurationData.ConfigurationData.DataLogging.DISABLED)
                {
                    szMessage =  LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearProcess.NonLoggingCatDetected", "Non Logging C.A.T-4 Detected");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                    DataLogFormData.DataLogFormData.Instance.Status = false;
                    return;
                }

                szMessage =  LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearProcess.InitialisingEMMC", "Initialising EMMC");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                EmmcMessage.EmmcMessage emmcMessage = new EmmcMessage.EmmcMessage();

                // Any non-zero return counts as a failure: the user is asked to reconnect and no
                // erase is attempted.
                iRetVal = emmcMessage.Initialise();
                if (iRetVal != 0)
                {
                    szMessage =  LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearProcess.ErrorInitialisingEMMC", "Error Initialising EMMC");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                    szMessage =  LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearProcess.PleaseReconnect", "Please Reconnect and Try Again");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                    DataLogFormData.DataLogFormData.Instance.Status = false;
                    return;
                }

                szMessage =  LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearProcess.ClearingDataLogDirectory", "Clearing Data Logs");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                // Fixed start sector and sector count of the data-log area passed to EraseSectors.
                uint emmcDataLoggingArea = 3801088;
                uint emmcDataLoggingSectorSize = 22;

                // Erase All Data 
                iRetVal = emmcMessage.EraseSectors(emmcDataLoggingArea, emmcDataLoggingSectorSize);
                // A non-zero return marks the clear as failed. Status stays true only when the
                // erase returns zero.
                if (iRetVal != 0)
                {
                    szMessage =  LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearProcess.ErrorClearingDataLogDirectory", "Error Clearing Data Logs");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                    szMessage =  LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearProcess.PleaseReconnect", "Please Reconnect and Try Again");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                    DataLogFormData.DataLogFormData.Instance.Status = false;
                }

                    
                // Returning still runs the finally block, so the completion message is shown on
                // both success and failure.
                return;
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("ClearProcess.Run", e);
                // Unexpected errors are logged and treated like a failed clear.
                DataLogFormData.DataLogFormData.Instance.Status = false;
            }
            finally
            {
                string szMessage =  LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearProcess.ClearingDataLogsComplete", "Clearing Data Logs Complete");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);
                SytemMessageData.Instance.Divider(SytemMessageData.Message.Information);
                // The callback only runs when the form still exists and has a window handle, since
                // Invoke needs one. Invoke waits until the UI thread has run the delegate.
                if (mForm != null && mForm.IsHandleCreated)
                    mForm.Invoke(mForm.mClearThreadFinished);
            }
        }


        /// <summary>
        /// Allows thread to respond and see following methods return unreset state event
        /// </summary>
        bool IsThreadCancelled()
        {
            // A zero timeout polls the stop event without blocking. When it is set, mEventStopped
            // is signalled so the requester knows the thread responded.
            if (mEventStop.WaitOne(0, true))
            {
                mEventStopped.Set();
                return true;
            }
            return false;
        }
    }
}
