/*
 * Runs, on a worker thread, the sequence that pushes the pending configuration and CALSafe dates
 * to a connected unit, posting a localized system message for each step. Run drives the order:
 * security check, unit read, UpdateConfiguration (which calls WriteUnitInformation to write the
 * configuration and then the user settings), an SBAS write only when the new and old SBAS flags
 * differ, then WriteCalSafe. The step helpers return 0 for success or a nonzero code, and Run
 * stops at the first nonzero code apart from the SBAS step. The outcome is left in the shared
 * ConfigurationFormData.Instance.Status flag. Whatever happens, the finally block posts a
 * completion message and calls back into the form on its UI thread.
 */
using System;
using System.Threading;

using CatCommon.ExceptionLog;
using CatCommon.ConfigurationData;
using CatManager.ConnectionManager;
using CatManager.SystemMessageData;
using CatManager.CommonMessage;
using CatManager.ConfigurationForm.ConfigurationFormData;
using CatManager.ConfigurationMessage;
using CatManager.GpsMessage;
using CatCommon.LanguageData;
using CatManager.EcertMessage;
using CatManager.EcertData;
using CatCommon.UsbInterface;

namespace CatManager.ConfigurationForm.ConfigurationDownloadProcess
{
    /// <summary>
    /// Holds the stop and stopped events and the form it reports back to; Run is the entry point
    /// for the worker thread.
    /// </summary>
    public class ConfigurationDownloadProcess
    {
        #region Private Data Members ...

        /// <summary>
        /// Signalled by the owner to ask the worker to stop; only polled, without waiting, by
        /// IsThreadCancelled.
        /// </summary>
        private ManualResetEvent mEventStop;

        /// <summary>
        /// Set by IsThreadCancelled to acknowledge that a stop request was seen.
        /// </summary>
        private ManualResetEvent mEventStopped;

        /// <summary>
        /// Used only at the end of Run to invoke the form's completion delegate; a null form simply
        /// skips that callback.
        /// </summary>
        private ConfigurationForm mForm;

        #endregion

        #region Constructors ...

        /// <summary>
        /// Only stores the references; no work starts until Run is called.
        /// </summary>
        public ConfigurationDownloadProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, ConfigurationForm form)
        {
	        mEventStop = eventStop;
	        mEventStopped = eventStopped;

	        mForm = form;
        }

        #endregion

        #region Private Functions ...

        /// <summary>
        /// Writes the current configuration and then the user settings to the unit. It returns the
        /// first non-zero device error code. An exception is logged and returns -1.
        /// </summary>
        private int WriteUnitInformation(ConfigurationData.UnitConfiguration unitConfiguration, ConfigurationData.UnitConfiguration settingsConfiguration, ConfigurationData.UnitUserInformation settingsUserInformation)
        {
	        int nErrorCode = 0;

	        try
	        {
		        var configurationMessage = new ConfigurationMessage.ConfigurationMessage();

		        // A nonzero code from the CFI read ends the method before any sector is read or
		        // written.
		        nErrorCode = configurationMessage.ReadCFI();

		        if (nErrorCode != 0)  return nErrorCode;

		        ConfigurationData.UnitConfiguration testConfiguration = new ConfigurationData.UnitConfiguration();
		        ConfigurationData.UnitUserInformation testUserInformation = new ConfigurationData.UnitUserInformation();

		        // The updated block is read so its configuration can be checked below; the new
		        // data is written over this block afterwards in either case.
		        nErrorCode = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, ref testConfiguration, ref testUserInformation);

		        // When the stored configuration is invalid, the factory block is copied into the
		        // updated block first, so the block is valid again before the new configuration is
		        // written.
		        if (testConfiguration.IsValid() == false)
		        {
			        string szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.InvalidConfigurationRecovery", "Invalid Configuration Recovery");
			        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Error);

			        // Reuses the same test objects, so whatever the factory read leaves in them is
			        // exactly what gets written back at the next step.
			        nErrorCode = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.FactoryConfiguration, ref testConfiguration, ref testUserInformation);

			        if (nErrorCode != 0) return nErrorCode;

			        nErrorCode = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, testConfiguration, testUserInformation);

			        if (nErrorCode != 0) return nErrorCode;
		        }

		        // A freshly constructed UnitUserInformation goes with the configuration, so the
		        // updated block receives default user information, while the supplied user
		        // information is written only to the user settings block.
		        ConfigurationData.UnitUserInformation testUserInformation1 = new ConfigurationData.UnitUserInformation();

		        nErrorCode = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, unitConfiguration, testUserInformation1);

		        if (nErrorCode != 0) return nErrorCode;

		        // Reached only when the configuration write returned 0, so the settings block is
		        // never written after a failed configuration write.
		        nErrorCode = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UserSettings, settingsConfiguration, settingsUserInformation);

		        if (nErrorCode != 0) return nErrorCode;
	        }
	        catch (Exception ex)
	        {
		        ExceptionLog.Instance.Write("ConfigurationDownloadProcess.WriteUnitInformation", ex);
		        // -1 tells the caller that an exception, not a device response, ended the write.
		        nErrorCode = -1;
	        }

	        return nErrorCode;
        }

        /// <summary>
        /// Writes the unit header's current configuration and settings from ConnectionManager and
        /// returns the code from WriteUnitInformation. If something throws in this method, the
        /// exception is logged and the last assigned code is returned, which is 0 when the throw
        /// happens before WriteUnitInformation returns.
        /// </summary>
        private int UpdateConfiguration()
        {
	        int nErrorCode = 0;

	        try
	        {
		        // Write any configuration

		        string szText = string.Empty;
		        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.WritingCurrentConfiguration", "Writing Current Configuration");
		        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);

		        nErrorCode = WriteUnitInformation(	ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration,
													ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration,
													ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation);

		        // The five-second pause runs whether or not the write succeeded, and it blocks
		        // only this worker thread.
		        Thread.Sleep(5000);	// Seems to be needed to wait for the reset to complete	
	        }
	        catch (Exception ex)
	        {
		        ExceptionLog.Instance.Write("ConfigurationDownloadProcess.UpdateConfiguration", ex);
	        }

	        return nErrorCode;
        }

        #endregion

        #region Public Functions ...

        /// <summary>
        /// The steps run in order: security check, read unit, write configuration, optional SBAS,
        /// then CALSafe dates. Any failing step except SBAS stops the sequence. Status is left true
        /// only if every such step succeeded. An exception skips the remaining steps and sets
        /// Status to false.
        /// </summary>
        public void Run()
        {
	        try
	        {
		        // Output a message to say we have started

		        string szText = string.Empty;
		        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.DownloadStarted", "Download Started");

		        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);
				
		        // Set to true at the start so the flag reflects only this run; every failing
		        // branch below sets it back to false before returning.
		        ConfigurationFormData.ConfigurationFormData.Instance.Status = true;

		        int nErrorCode = 0;

		        // A failed security check returns with no message of its own; the finally block
		        // still posts the completion text and the callback.
		        bool bSecurityOk = ConnectionManager.ConnectionManager.Instance.SecurityCheck();

		        if (bSecurityOk == false)
		        {
			        ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
			        return;
		        }

		        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.ReadingUnitInformation", "Reading Unit Information");
		        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);

		        // First read the Unit information and save settings

		        ConfigurationData.UnitConfiguration testUnitConfiguration = new ConfigurationData.UnitConfiguration();
		        ConfigurationData.UnitConfigurationSettings testUnitConfigurationSettings = new ConfigurationData.UnitConfigurationSettings();

		        // The result is used only as a gate: a nonzero code ends the run before anything
		        // is written to the unit.
		        nErrorCode = CommonMessage.CommonMessage.ReadUnitInformation(ref testUnitConfiguration, ref testUnitConfigurationSettings);

		        if (nErrorCode != 0)
		        {
			        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.ErrorReadingUnitInformation", "Error Reading Unit Information");
			        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Warning);

			        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.PleaseReconnect", "Please Reconnect and Try Again");
			        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Warning);

			        ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
			        return;
		        }

		        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.WritingConfiguration", "Writing Configuration");
		        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);

		        // UpdateConfiguration already includes the five-second wait, so this step takes at
		        // least that long even on success.
		        nErrorCode = UpdateConfiguration();

		        if (nErrorCode != 0)
		        {
			        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.ErrorWritingConfiguration", "Error Writing Configuration");
			        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Warning);

			        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.PleaseReconnect", "Please Reconnect and Try Again");
			        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Warning);

			        ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
			        return;
		        }
	
		        // Set SBAS

		        if (ConnectionManager.ConnectionManager.Instance.NewSbasEnabled != ConnectionManager.ConnectionManager.Instance.OldSbasEnabled)
		        {
			        // Reached only when the requested SBAS setting differs from the previous one;
			        // otherwise the SBAS step is skipped and nothing is sent to the GPS.
			        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.WritingSbas", "Writing SBAS");
			        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);

			        bool bGpsStatus = false;
			        string szGpsMessage = string.Empty;

			        // 1 requests SBAS enabled and 0 disabled; for example, a new setting of true
			        // with an old setting of false sends 1.
			        int nFlag = 0;
					
			        if (ConnectionManager.ConnectionManager.Instance.NewSbasEnabled)
				        nFlag = 1;

			        // The GPS is switched on before the SBAS write; both calls share bGpsStatus,
			        // so only the result of WriteSbas is tested below.
			        GpsMessage.GpsMessage.On(ref bGpsStatus, ref szGpsMessage);
			        GpsMessage.GpsMessage.WriteSbas(nFlag, ref bGpsStatus, ref szGpsMessage);

			        // An SBAS failure is only a warning: Status stays true and the run continues
			        // to the CALSafe step.
			        if (bGpsStatus == false)
			        {
				        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.ErrorWritingSbas", "Error Occured Updating SBAS");
				        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Warning);
			        }
		        }

		        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.WritingCalSafe", "Writing CALSafe™ Date");
		        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);

		        nErrorCode = WriteCalSafe();

		        // Unlike the earlier steps, a CALSafe failure is reported at Error level before
		        // the run ends with Status false.
		        if (nErrorCode != 0)
		        {
			        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.ErrorWritingCalSafe", "Error Writing CALSafe™ Date");
			        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Error);

			        szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.PleaseReconnect", "Please Reconnect and Try Again");
			        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Error);

			        ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
			        return;
		        }
	        }
	        catch (Exception ex)
	        {
		        ExceptionLog.Instance.Write("ConfigurationDownloadProcess.Run", ex);
		        // An exception ends the run with Status false, skipping any steps that had not run
		        // yet.
		        ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
	        }
	        finally
	        {
		        // Runs on every path, including the early returns and after an exception, so
		        // "Download Complete" and the divider appear even after a failure.
		        string szText = LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationDownloadProcess.DownloadComplete", "Download Complete");
		        SytemMessageData.Instance.Text(szText, SytemMessageData.Message.Information);
		        SytemMessageData.Instance.Divider(SytemMessageData.Message.Information);

		        // Invoke needs a created window handle; Control.Invoke runs the delegate on the UI
		        // thread and blocks this worker until it returns.
		        if (mForm != null && mForm.IsHandleCreated)
		        {
			        mForm.Invoke(mForm.mDownloadThreadFinished);
		        }
	        }
        }

        /// <summary>
        /// Stores the four CALSafe dates on the unit as whole-day seconds since 1970-01-01. The CFI
        /// read result is returned if it fails, else the WriteSector result, or -1 on an exception.
        /// </summary>
        private int WriteCalSafe()
        {
	        int nErrorCode = 0;

	        try
	        {
		        // Only the four date fields are set here; every other field keeps the value the
		        // EcertData constructor gives it.
		        EcertData.EcertData ecert = new EcertData.EcertData();

		        EcertMessage.EcertMessage ecertMessage = new EcertMessage.EcertMessage();

		        // A nonzero CFI code is returned at once and nothing is written.
		        UsbError usbError = ecertMessage.ReadCFI();

		        nErrorCode = usbError.Code;
		        if (nErrorCode != 0) return nErrorCode;

		        // Each date is reduced to its Date part and counted from this epoch, so every
		        // stored value is a whole number of days in seconds; DateTime subtraction ignores
		        // Kind.
		        System.DateTime dt1970 = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		        // Example: a dispatch date of 1970-01-03 15:30 becomes 1970-01-03, which is 2 days
		        // or 172800 seconds after the epoch.
		        TimeSpan tsDate = ConnectionManager.ConnectionManager.Instance.CalSafeData.DispatchDate.Date - dt1970.Date;
		        // A uint holds up to 4294967295 seconds, about 49710 days or 136 years after 1970.
		        ecert.DispatchDate = (uint)tsDate.TotalSeconds;

		        tsDate = ConnectionManager.ConnectionManager.Instance.CalSafeData.CalSafeDate.Date - dt1970.Date;
		        ecert.CalSafeDate = (uint)tsDate.TotalSeconds;

		        tsDate = ConnectionManager.ConnectionManager.Instance.CalSafeData.CalibrationValidToDate.Date - dt1970.Date;
		        ecert.CalibrationValidToDate = (uint)tsDate.TotalSeconds;

		        tsDate = ConnectionManager.ConnectionManager.Instance.CalSafeData.CalibrationExpiryDate.Date - dt1970.Date;
		        // The CalibrationExpiryDate value from CalSafeData is stored in the
		        // ExtendedCalExpiryDate field.
		        ecert.ExtendedCalExpiryDate = (uint)tsDate.TotalSeconds;

		        // The write result's code is returned as is, so 0 here means the whole CALSafe
		        // step succeeded.
		        nErrorCode = ecertMessage.WriteSector(EcertMessage.EcertMessage.EcertBlock.Ecert, ecert).Code;
	        }
	        catch (Exception ex)
	        {
		        ExceptionLog.Instance.Write("ConfigurationDownloadProcess.WriteCalSafe", ex);
		        nErrorCode = -1;
	        }

	        return nErrorCode;
        }
        #endregion

        #region Private Functions ...

        /// <summary>
        /// WaitOne with a zero timeout tests the stop event without blocking. When the event is
        /// set, the method sets the stopped event and returns true; otherwise it returns false and
        /// neither event is changed.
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
