/*
 * Runs on a worker thread to identify a USB-connected unit. It resets the shared ConnectionManager
 * singleton, marks identification as failed, then works through a fixed sequence of device reads:
 * power supply, unit and factory configuration, GPS SBAS settings for one product type, the eMMC
 * data-log directory, the real-time clock, firmware and PC software versions, and CALSafe dates.
 * When a checked step fails it logs localized messages and returns early. Results are written into
 * ConnectionManager as they arrive, so a failed run can leave partial data there, and the status
 * becomes Success only at the end of the supported-product branch. The owner signals a stop event
 * to cancel, and the thread sets a stopped event when it sees that request at a checkpoint.
 * Whatever the outcome, the finally block logs completion and calls back the form on its UI
 * thread.
 */
using System;

namespace CatManager.ConnectionManager
{
    /// <summary>
    /// Holds the two events and the form handed in by the owner. Run is the thread body and the
    /// other methods are its private steps; each step reads or writes the ConnectionManager
    /// singleton directly instead of returning data to Run.
    /// </summary>
    public class IdentifyThread
    {
        #region Constructor

        /// <summary>
        /// Only stores the references; nothing is read from the device until Run is called. form
        /// may be null, in which case Run skips the completion callback.
        /// </summary>
        public IdentifyThread(System.Threading.ManualResetEvent eventStop, System.Threading.ManualResetEvent eventStopped, CatForm form)
        {
            this.mEventStop = eventStop;
            this.mEventStopped = eventStopped;

            this.mForm = form;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Thread body. Each step reads from the unit and stores into ConnectionManager, either
        /// before or after checking a result code where nonzero means failure. A failed check logs
        /// a localized pair of messages and returns, and the finally block still runs. The
        /// identification status is forced to Failure early, so every later early return or caught
        /// exception leaves it there; only the end of the supported-product branch sets Success.
        /// </summary>
        public void Run()
        {
            // Fetched before the try so the finally block can also use them to log completion.
            var logger = CatManager.SystemMessageData.SytemMessageData.Instance;
            var languageData = CatCommon.LanguageData.LanguageData.Instance;

            try
            {
                // Clear old data
                CatManager.ConnectionManager.ConnectionManager connectionManager = CatManager.ConnectionManager.ConnectionManager.Instance;

                // Clear the new identified unit.
                connectionManager.Clear( );
                // Shared result code for the device calls below; each call overwrites it, and 0
                // means success.
                int nResult = 0;

                // The device has failed to identify
                connectionManager.MyIdentifyStatus = CatManager.ConnectionManager.ConnectionManager.IdentifyStatus.Failure;

                // If USB is not connected exit
                if ( connectionManager.MyUSBConnectionStatus == CatManager.ConnectionManager.ConnectionManager.USBConnectionStatus.Disconnected )
                {
                    // Returning here still runs finally, so the log shows Identify Complete and
                    // the form is notified even though nothing was read.
                    return;
                }

                // Give the device time to startup (the time must appear as connected)
                System.Threading.Thread.Sleep( 2000 );

                // Is the battery level good?
                CatManager.PsuMessage.PsuMessage psuMessage = new CatManager.PsuMessage.PsuMessage( );
                // Runs after a fixed 2 s wait that lets the freshly attached unit come up. Test
                // returns whether the battery level is acceptable and reports the transport result
                // through nResult, so the two are checked separately below.
                bool bBatteryLevelOk = psuMessage.Test( CatManager.PsuMessage.PsuMessage.PowerSupplyTest.BatteryLevelTest, ref nResult );

                string szMessage = string.Empty;

                // The transport code is tested before the battery flag, so the flag is only acted
                // on once the test itself got through; a nonzero code is reported as an
                // unrecognised unit.
                if ( nResult != 0 )
                {
                    szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.USBError", "USB Error" );
                    logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                    szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.UnitNotRecognised", "Unit Not Recognised" );
                    logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                    szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ReferToOperationManual", "Please Refer to Operation Manual" );
                    logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                    return;
                }

                // Reached only when the power test completed; a false flag ends identification
                // with status Failure.
                if ( bBatteryLevelOk == false )
                {
                    szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.BatteryLevelLow", "Battery Level Low" );
                    logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                    szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReplaceBatteries", "Please Replace Batteries" );
                    logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                    return;
                }

                // Now perform the checks
                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ReadingUnitInformation", "Reading Unit Information" );
                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );

                // Fresh structures passed by ref so ReadUnitInformation can fill both. They are
                // assigned into UnitHeader before the result is checked, so a failed read still
                // leaves its values there.
                CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration currentConfiguration = new CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration( );
                CatCommon.ConfigurationData.ConfigurationData.UnitConfigurationSettings currentConfigurationSettings = new CatCommon.ConfigurationData.ConfigurationData.UnitConfigurationSettings( );
                // Read in the production details
                nResult = CatManager.CommonMessage.CommonMessage.ReadUnitInformation( ref currentConfiguration, ref currentConfigurationSettings );
                connectionManager.UnitHeader.CurrentConfiguration = currentConfiguration;
                connectionManager.UnitHeader.CurrentConfigurationSettings = currentConfigurationSettings;

                // Unlike the USB and battery errors above, this failure is logged at Warning level
                // and asks the user to reconnect.
                if ( nResult != 0 )
                {
                    szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ErrorReadingUnitInformation", "Error Reading Unit Information" );
                    logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                    szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReconnect", "Please Reconnect and Try Again" );
                    logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                    return;
                }

                // Factory information is read into a separate structure. Only its ProductType and
                // Bluetooth values are used below: the first chooses the branch and the second
                // sets Bluetooth in the current configuration.
                CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration factoryConfiguration = new CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration( );

                nResult = CatManager.CommonMessage.CommonMessage.ReadUnitFactoryInformation( ref factoryConfiguration );

                var productType = factoryConfiguration.ProductType;
                // Four product types take the full identification path; any other value falls to
                // default and ends as Failure.
                switch ( productType )
                {

                    // Valid for device if they are either the BT or GPs
                    case CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4BT:
                    case CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4BASIC:
                    case CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4GPSBT:
                    case CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4LOGGING:                  
                        // Check Bluetooth or not
                        bool bBluetoothEnabled = factoryConfiguration.Bluetooth == CatCommon.ConfigurationData.ConfigurationData.Bluetooth.ENABLED;
                        // The factory flag decides Bluetooth in the current configuration,
                        // replacing whatever ReadUnitInformation stored there, so later readers of
                        // CurrentConfiguration.Bluetooth see the factory value.
                        if (bBluetoothEnabled == true)
                        {
                            // Bluetooth is installed on this piece of hardware
                            connectionManager.UnitHeader.CurrentConfiguration.Bluetooth = CatCommon.ConfigurationData.ConfigurationData.Bluetooth.ENABLED;
                        }
                        else
                        {
                            // Bluetooth is NOT installed on this piece of hardware
                            connectionManager.UnitHeader.CurrentConfiguration.Bluetooth = CatCommon.ConfigurationData.ConfigurationData.Bluetooth.DISABLED;
                        }


                        // Only the GPS product reads SBAS; for the other three types the SBAS
                        // fields on ConnectionManager are not written in this run.
                        if (productType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4GPSBT)
                        {
                            szMessage = languageData.GetTagFromName("CatManager.CatForm.IdentifyThread.ReadingSbas", "Reading SBAS");
                            logger.Text(szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information);

                            bool gpsOn = false;
                            string message = string.Empty;
                            // Called before the SBAS and DGPS reads below.
                            CatManager.GpsMessage.GpsMessage.On(ref gpsOn, ref message);

                            uint sbasLookupValue = 0;
                            // Both lookup values are read once, before the retry loop, so every
                            // retry below passes the same pair to GetSbasConfiguration.
                            nResult = CatManager.GpsMessage.GpsMessage.ReadSbas(ref sbasLookupValue);

                            uint dgpsLookupValue = 0;
                            nResult = CatManager.GpsMessage.GpsMessage.ReadDgps(ref dgpsLookupValue);



                            // Declared outside the loop so the while condition can test the module
                            // decoded on the last pass.
                            CatManager.GpsMessage.Module result;
                            // Counts the attempts made. It controls the pause between tries, the
                            // one-off user error message and the retry limit.
                            int decipherAttempt = 0;
                            // Retries until the module is Uc530 or CamM8 or the limit is hit.
                            // Trace when neither ever appears: attempts 0 to 5 each call
                            // GetSbasConfiguration, attempt 4 logs the user-visible error, and the
                            // bottom test breaks when the pre-increment value reaches 5. That
                            // gives six calls and five one-second pauses. CamM8 exits through the
                            // break, and Uc530 exits through the while condition.
                            do
                            {
                                // There is no pause before the first try; each later try waits 1 s
                                // first.
                                if (decipherAttempt > 0)
                                {
                                    // Asssume a failure here occurred much more quickly than a single second.
                                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
                                }
                                var sbasConfig = CatManager.GpsMessage.GpsMessage.GetSbasConfiguration(sbasLookupValue, dgpsLookupValue);
                                result = sbasConfig.Module;
                                // Only these two modules count as recognised and get an
                                // Information line naming the module's description.
                                if (result == CatManager.GpsMessage.Module.Uc530 || result == CatManager.GpsMessage.Module.CamM8)
                                {
                                    logger.Text(string.Format("Detected \"{0}\" module.", CatCommon.Enumerations.EnumExtensions.GetDescription(result)), CatManager.SystemMessageData.SytemMessageData.Message.Information);
                                }
                                else
                                {
                                    // The user-visible error is written on the fifth attempt only.
                                    // Every unrecognised attempt, including that one, also goes to
                                    // the exception log with its 1-based attempt number.
                                    if (decipherAttempt == 4)
                                    {
                                        logger.Text(string.Format("Failed to detect device module.  TryDetect module command returned: {0}.", result), CatManager.SystemMessageData.SytemMessageData.Message.Error);
                                    }
                                    
                                    CatCommon.ExceptionLog.ExceptionLog.Instance.Write(string.Format("Attempt #{0}.  Module was detected as \"{1}\" after reading DGPS Value from device.  This is not a valid value for a module.", decipherAttempt + 1, result));
                                }
                                // These values are overwritten on every pass, so after the loop
                                // they hold those of the last decoded configuration, recognised or
                                // not. OldSbasEnabled and NewSbasEnabled receive the same value
                                // here.
                                connectionManager.IsSbasDisableable =
                                    sbasConfig.IsSbasDisableable;
                                bool sbasIsEnabled = sbasConfig.IsSbasEnabled;
                                connectionManager.OldSbasEnabled = sbasIsEnabled;
                                connectionManager.NewSbasEnabled = sbasIsEnabled;

                                // Post-increment: the limit compares the count from before this
                                // attempt was added, so the break fires on the sixth pass, when
                                // the old value is 5.
                                if (decipherAttempt++ >= 5 || result == CatManager.GpsMessage.Module.CamM8)
                                {
                                    break;
                                }
                            }
                            while (result != CatManager.GpsMessage.Module.Uc530);

                        }
                        else
                        {
                            // Logged for the three non-GPS product types in this case group.
                            logger.Text(string.Format("GPS-incompatible Device Detected; skipping SBAS read."), CatManager.SystemMessageData.SytemMessageData.Message.Information);
                        }


                        // Only C6748 hardware is sent its product type, and the value comes from
                        // the current configuration read from the unit, not from the factory data.
                        if ( connectionManager.UnitHeader.CurrentConfiguration.Hardware == CatCommon.ConfigurationData.ConfigurationData.Hardware.C6748 )
                        {
                            SetProductType( (uint)connectionManager.UnitHeader.CurrentConfiguration.ProductType );
                        }

                        // Check Data Logging or not?
                        if ( connectionManager.UnitHeader.CurrentConfiguration.DataLogging == CatCommon.ConfigurationData.ConfigurationData.DataLogging.DISABLED )
                        {
                            // Unit is non data logging
                            // log the found device.
                            var strDevice = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.NonDataLoggingUnitDetected", "Non Data Logging Unit Detected" );
                            // Non-logging units skip the eMMC, data-log and clock steps but still
                            // go on to the version and CALSafe steps, so they can reach Success.
                            // The first message is Information and the second a Warning.
                            var strDevice2 = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.SetupAndDataLoggingUnavailable", "Setup & Data Logging Unavailable" );
                            logger.Text( strDevice, CatManager.SystemMessageData.SytemMessageData.Message.Information );
                            logger.Text( strDevice2, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                        }
                        else
                        {
                            // Unit is data logging
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ReadingEMMC", "Reading EMMC" );
                            // For data-logging units the previous log list is cleared, the eMMC
                            // initialised and the log directory uploaded, then the clock is read
                            // twice one second apart.
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );

                            // Upload all the old data and calibration logs
                            CatManager.DataLogForm.DataLogFormData.DataLogFormData.Instance.Clear( );

                            // Initialise EMMC if used
                            CatManager.EmmcMessage.EmmcMessage emmcMessage = new CatManager.EmmcMessage.EmmcMessage( );
                            // The eMMC is initialised before the sector read below; a nonzero
                            // result ends identification.
                            nResult = emmcMessage.Initialise( );
                            if ( nResult != 0 )
                            {
                                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ErrorInitialisingEMMC", "Error Initialising EMMC" );
                                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReconnect", "Please Reconnect and Try Again" );
                                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                                return;
                            }

                            // Upload the data logs
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ReadingDataLogs", "Reading Data Logs" );
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );

                            // Start sector and count passed to UploadDataLogDirectory. 22 sectors
                            // of 512 bytes means 11264 bytes are read.
                            uint DATA_LOG_SECTOR_OFFSET = 3801088;
                            uint DATA_LOG_SECTORS = 22;             // 0x16 sectors
                            nResult = UploadDataLogDirectory( DATA_LOG_SECTOR_OFFSET, DATA_LOG_SECTORS );
                            if ( nResult != 0 )
                            {
                                // Converts the numeric code to text so it can be logged between
                                // the two localized lines. A checksum mismatch inside the upload
                                // arrives here as -5.
                                var u32bUsbError = CatCommon.UsbInterface.UsbInterface.USBError( nResult );
                                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ErrorReadingDataLogs", "Error Reading Data Logs" );
                                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                                logger.Text( u32bUsbError, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReconnect", "Please Reconnect and Try Again" );
                                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                                return;
                            }

                            // Read C.A.T real time clock
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ReadingCatClock", "Reading C.A.T Clock" );
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );
                            CatCommon.CommonData.TimeDate dataTime = new CatCommon.CommonData.TimeDate( );
                            // Stored in ConnectionManager before the result check; CheckRTC later
                            // rebuilds a DateTime from this stored value.
                            nResult = CatManager.CommonMessage.CommonMessage.ReadRTC( ref dataTime );
                            connectionManager.RealTimeClock = dataTime;
                            if ( nResult != 0 )
                            {
                                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ErrorReadingCatClock", "Error Reading C.A.T Clock" );
                                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReconnect", "Please Reconnect and Try Again" );
                                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                                return;
                            }

                            // Check time is ticking
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.CheckingCatClock", "Checking C.A.T Clock" );
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );
                            // After one second a running clock has moved on, so a second reading
                            // equal to the first is taken to mean the clock has stopped.
                            System.Threading.Thread.Sleep( 1000 );
                            CatCommon.CommonData.TimeDate dataTime2 = new CatCommon.CommonData.TimeDate( );
                            nResult = CatManager.CommonMessage.CommonMessage.ReadRTC( ref dataTime2 );

                            if ( dataTime == dataTime2 )
                            {
                                // The clock is NOT running
                                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.CatClockNotWorking", "C.A.T Clock Not Working" );
                                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReconnect", "Please Reconnect and Try Again" );
                                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                                return;
                            }
                        }

                        // Reached by both logging and non-logging units.
                        szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ReadingSoftwareDetails", "Reading Software Details" );
                        logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );

                        // Upload the C.A.T software and PC version
                        nResult = ReadCatFirmwareVersion( );
                        // ReadCatFirmwareVersion logs and absorbs its own exceptions, so this
                        // branch runs only on a nonzero code it returns.
                        if ( nResult != 0 )
                        {
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ErrorReadingCatSoftwareVersion", "Error Reading C.A.T Software Version" );
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReconnect", "Please Reconnect and Try Again" );
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                            return;
                        }

                        // Exit now is thread has been cancelled
                        if ( IsThreadCancelled( ) )
                        {
                            // Cancellation is checked only here and after the PC version read.
                            // IsThreadCancelled has already set the stopped event before returning
                            // true, so returning at once is all that is left to do.
                            return;
                        }

                        // Get the version details
                        string szProduct = connectionManager.UnitHeader.CurrentConfiguration.Hardware.ToString( );

                        // The hardware enum name is the key matched against
                        // SoftwareVersion.Product; for example, C6748 hardware matches a version
                        // whose Product string is exactly "C6748".
                        bool bPcVersionOk = ReadPCSoftwareVersion( szProduct );
                        if ( bPcVersionOk == false )
                        {
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ErrorReadingPcSoftwareVersion", "Error Reading PC Software Version" );
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReconnect", "Please Reconnect and Try Again" );
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                            return;
                        }

                        // Exit now is thread has been cancelled
                        if ( IsThreadCancelled( ) )
                        {
                            return;
                        }

                        szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ReadingCalSafe", "Reading CALSafe™ Date" );
                        logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );

                        CatManager.EcertData.EcertData eCertData = new CatManager.EcertData.EcertData( );
                        // eCertData is assigned to ConnectionManager and its validity period set
                        // to 366 before the result is checked, so both happen even when the read
                        // fails.
                        nResult = CatManager.CommonMessage.CommonMessage.ReadCalSafe( ref eCertData );
                        connectionManager.ECertDataBlock = eCertData;
                        connectionManager.ECertDataBlock.EcertValidityPeriod = 366;
                        if ( nResult != 0 )
                        {
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ErrorReadingCalSafe", "Error Reading CALSafe™ Date" );
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                            szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReconnect", "Please Reconnect and Try Again" );
                            logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                            return;
                        }

                        // Convert these to date times
                        DateTime UTCBaseDate = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );
                        // The CALSafe fields hold seconds counted from 1970-01-01 00:00 UTC; for
                        // example, 86400 gives one day after that base. Taking Date on the base
                        // keeps midnight and the Utc kind. CalibrationExpiryDate is taken from
                        // ExtendedCalExpiryDate.
                        connectionManager.CalSafeData.DispatchDate = UTCBaseDate.Date.AddSeconds( eCertData.DispatchDate );
                        connectionManager.CalSafeData.CalSafeDate = UTCBaseDate.Date.AddSeconds( eCertData.CalSafeDate );
                        connectionManager.CalSafeData.CalibrationValidToDate = UTCBaseDate.Date.AddSeconds( eCertData.CalibrationValidToDate );
                        connectionManager.CalSafeData.CalibrationExpiryDate = UTCBaseDate.Date.AddSeconds( eCertData.ExtendedCalExpiryDate );

                        // Check to see if the RTC is Ok
                        if ( connectionManager.MyWebServiceConnectionStatus == CatManager.ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Online )
                        {
                            // The clock is checked and corrected only while the web service is
                            // online, because ServerDateTime is both the reference for CheckRTC
                            // and the value written.
                            if ( CheckRTC( ) == false )
                            {
                                // CheckRTC returns false for a clock outside the plausible window,
                                // for drift over one minute, or for an exception while building
                                // the date. Any of these writes the server time to the unit. The
                                // progress message is logged after the write has returned.
                                nResult = CatManager.CommonMessage.CommonMessage.WriteRTC( connectionManager.ServerDateTime );

                                szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.WritingCatClock", "Writing C.A.T Clock" );
                                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );
                                if ( nResult != 0 )
                                {
                                    szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.ErrorWritingCatClock", "Error Writing C.A.T Clock" );
                                    logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                                    szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.PleaseReconnect", "Please Reconnect and Try Again" );
                                    logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                                    return;
                                }
                            }
                        }

                        // Successfully identified the device.
                        connectionManager.MyIdentifyStatus = CatManager.ConnectionManager.ConnectionManager.IdentifyStatus.Success;
                        // Success is set only here, after every checked step of the
                        // supported-product branch has passed.
                        break;

                    default:
                        // Names the running application through the AppDomain friendly name, which
                        // for the default domain is the executable file name.
                        szMessage = string.Format("Unsupported device detected; {0} will not be able to configure this device.", System.AppDomain.CurrentDomain.FriendlyName);
                        logger.Text(szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                        connectionManager.MyIdentifyStatus = CatManager.ConnectionManager.ConnectionManager.IdentifyStatus.Failure;
                        break;
                }
            }
            catch ( System.Exception ex )
            {
                // Any exception from the steps above is logged and swallowed. If it was thrown
                // after the status was set to Failure, the status stays Failure, and finally still
                // runs.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write( "IdentifyThread.Run", ex );
            }
            finally
            {
                // Runs on every exit from the try: the success path, each early return and a
                // caught exception.
                string szMessage = languageData.GetTagFromName( "CatManager.CatForm.IdentifyThread.IdentifyComplete", "Identify Complete" );
                logger.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );
                logger.Divider( CatManager.SystemMessageData.SytemMessageData.Message.Information );

                // CAT form is active invoke finished ?
                if ( this.mForm != null )
                {
                    // Invoke needs a window handle. Without this check, a form that has not
                    // created one would make Invoke throw here, inside finally.
                    if ( this.mForm.IsHandleCreated == true )
                    {
                        // Control.Invoke runs the form's delegate on its UI thread and blocks this
                        // worker until the delegate returns; null passes no arguments.
                        this.mForm.Invoke( this.mForm.mIdentifyThreadFinished, null );
                    }
                }
            }
        }

        /// <summary>
        /// Reads u32NoSectors raw sectors starting at u32StartSector, verifies a word checksum,
        /// then registers each valid directory entry with ConnectionManager. It returns 0 on
        /// success, the USB code from a failed write or read, -5 on a checksum mismatch, or the
        /// code from a failed entry conversion. On an exception it logs and returns the code held
        /// at that moment.
        /// </summary>
        private int UploadDataLogDirectory( uint u32StartSector, uint u32NoSectors )
        {
            // Status carried through the steps; the send and the sector loop run only while it is
            // 0.
            int u32bUsbError = 0;
            try
            {
                uint BYTES_IN_SECTOR = 512;
                // For example, 22 sectors × 512 bytes = 11264. The whole buffer is allocated up
                // front so each sector is copied in at its own offset.
                uint u32BytesToRead = ( u32NoSectors * BYTES_IN_SECTOR );

                // The command is built in static buffers held by UsbInterface, so they are reset
                // and initialised before any word is set.
                CatCommon.UsbInterface.UsbInterface.ResetMessageBuffers( );
                CatCommon.UsbInterface.UsbInterface.InitCommandMessage( );
                CatCommon.UsbInterface.UsbInterface.InitResponseMessage( );

                // CMD_DIRECT_SECTOR_DATA_LOGS also serves below as the number of command words
                // summed and as the index of the checksum word. The command therefore occupies
                // words 0 to 4, with the checksum in word 5.
                uint CMD_DIRECT_SECTOR_DATA_LOGS = 0x00000005;
                uint CMD_DIRECT_SECTOR_READ = 0x00000003;

                // C.A.T Downloads directory
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 0, CMD_DIRECT_SECTOR_DATA_LOGS );
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 1, CMD_DIRECT_SECTOR_READ );
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 2, 0x130 );
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 3, u32StartSector );
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 4, u32NoSectors );

                uint u32Checksum = 0;
                // Checksum word: the uint sum of words 0 to 4, wrapping on overflow under C#'s
                // default unchecked arithmetic, stored in word 5.
                for ( uint u32BaseIndex = 0; u32BaseIndex < CMD_DIRECT_SECTOR_DATA_LOGS; ++u32BaseIndex )
                {
                    u32Checksum += CatCommon.UsbInterface.UsbInterface.GetCommandMessage( ( int )u32BaseIndex );
                }
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( ( int )CMD_DIRECT_SECTOR_DATA_LOGS, u32Checksum );

                // Send the command
                if ( u32bUsbError == 0 )
                {
                    // u32bUsbError is still 0 at this point, so the write is sent, and its result
                    // gates the sector loop.
                    u32bUsbError = CatCommon.UsbInterface.UsbInterface.WriteMessage( );
                }

                byte[] u8arrBuffer = new byte[ u32BytesToRead ];
                uint u32DestIndex = 0;
                uint u32SectorIndex = 0;
                // Reads one 512-byte sector per ReadBytes call, each with a 3000 timeout argument.
                // The index advances only on success, and the loop condition stops at the first
                // error, so a failed read is not retried.
                while ( u32bUsbError == 0 && u32SectorIndex < u32NoSectors )
                {
                    byte[] u8arrBufferTmp = new byte[ BYTES_IN_SECTOR ];
                    u32bUsbError = CatCommon.UsbInterface.UsbInterface.ReadBytes( ref ( u8arrBufferTmp ), BYTES_IN_SECTOR, 3000 );
                    int iIndex = 0;
                    foreach ( byte byT in u8arrBufferTmp )
                    {
                        // The temporary sector is copied into place before its status is checked.
                        // The bytes from a failed read still land in the slot, but they are never
                        // parsed because parsing needs a zero code.
                        u8arrBuffer[ u32DestIndex + iIndex ] = byT;
                        iIndex++;
                    }

                    if ( u32bUsbError == 0 )
                    {
                        u32SectorIndex++;
                        u32DestIndex += BYTES_IN_SECTOR;
                    }
                    else
                    {
                        // Written to the console only, not to the user message log.
                        System.Console.WriteLine( "Error {0} u32SectorIndex = {1}", u32bUsbError, u32SectorIndex );
                    }
                }

                // Only a complete read is checksummed and parsed.
                if ( u32bUsbError == 0 )
                {
                    // Check the checksum
                    uint u32Count = ( u32NoSectors - 1 ) * BYTES_IN_SECTOR / 4;
                    // The checksum covers every sector but the last. For 22 sectors, u32Count =
                    // (22 − 1) × 512 / 4 = 2688 words, or 10752 bytes. The word right after them,
                    // at byte offset 10752 and so the first word of the final sector, is the
                    // expected sum.
                    uint u32Last = CatCommon.UsbInterface.UsbMessage.ConvertToUint32( u8arrBuffer, ( u32Count * 4 ) );
                    uint u32Checksum2 = 0;
                    // The sum wraps modulo 2^32 like the command checksum. The rest of the final
                    // sector is neither summed nor parsed.
                    for ( uint u32Offset = 0; u32Offset < ( u32Count * 4 ); u32Offset += 4 )
                    {
                        uint u32Word = CatCommon.UsbInterface.UsbMessage.ConvertToUint32( u8arrBuffer, u32Offset );
                        u32Checksum2 += u32Word;
                    }

                    if ( u32Last != u32Checksum2 )
                    {
                        // A checksum mismatch sets -5 and returns at once, so no entry from the
                        // corrupted directory is parsed or added.
                        u32bUsbError = -5;
                        return u32bUsbError;
                    }

                    // Date format for the per-entry log lines, read once before the loop.
                    CatCommon.CommonData.DateFormat nFormat = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat( );
                    // Entries are fixed-size records laid back to back from offset 0 across the
                    // checksummed bytes, which is 10752 bytes for 22 sectors. The final sector,
                    // which holds the checksum, is not parsed.
                    for ( int iPos = 0; iPos < ( 4 * u32Count ); iPos += CatCommon.CatLoggingData.DataLogControl.Length )
                    {
                        CatCommon.CatLoggingData.DataLogControl u8arrControl = new CatCommon.CatLoggingData.DataLogControl( );
                        // A conversion failure logs a warning and returns its code at once;
                        // entries added before it stay in ConnectionManager.
                        u32bUsbError = CatCommon.CatLoggingData.DataLogControl.Convert( u8arrBuffer, iPos, ref u8arrControl );
                        if ( u32bUsbError != 0 )
                        {
                            string szText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName( "CatManager.CatForm.IdentifyThread.ErrorReadingDataLogs", "Error Reading Data Logs" );
                            CatManager.SystemMessageData.SytemMessageData.Instance.Text( szText, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                            return u32bUsbError;
                        }

                        // Entries that fail IsValid are skipped without a message; only valid ones
                        // are logged and added.
                        if ( u8arrControl.IsValid( ) == true )
                        {
                            // Add or Replace?
                            try
                            {
                                // Each accepted entry gets an Information line made of the
                                // localized "Reading Log" text and the entry's date in the
                                // registry format.
                                string szText = System.String.Concat( CatCommon.LanguageData.LanguageData.Instance.GetTagFromName( "CatManager.CatForm.IdentifyThread.ReadingDataLog", "Reading Log" ), " ", u8arrControl.DateRTC.ConvertDateToString( nFormat ) );
                                CatManager.SystemMessageData.SytemMessageData.Instance.Text( szText, CatManager.SystemMessageData.SytemMessageData.Message.Information );
                                u8arrControl.Debug( );
                                CatManager.ConnectionManager.ConnectionManager.Instance.AddDataLogControl( u8arrControl );
                            }
                            catch ( System.Exception ex )
                            {
                                // Per-entry catch: an exception while formatting, logging or
                                // adding one entry is logged, and the loop moves on to the next
                                // entry.
                                CatCommon.ExceptionLog.ExceptionLog.Instance.Write( "IdentifyThread.UploadDataLogDirectory2", ex );
                            }
                        }
                    }
                }
            }
            catch ( System.Exception ex )
            {
                // Outer catch: the exception is logged and the method returns the code that was
                // current when it was thrown.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write( "IdentifyThread.UploadDataLogDirectory", ex );
            }
            return u32bUsbError;
        }

        /// <summary>
        /// Sends a four-word command carrying nProductType and returns SendCommand's result code.
        /// Unlike the directory read, it adds no checksum word and reads no response data. An
        /// exception is logged and gives 0, the initial value.
        /// </summary>
        private int SetProductType( uint nProductType )
        {
            int u32bUsbError = 0;
            try
            {
                uint CMD_DIRECT_SET_PRODUCT_TYPE = 0x00000003;

                CatCommon.UsbInterface.UsbInterface.ResetMessageBuffers( );
                CatCommon.UsbInterface.UsbInterface.InitCommandMessage( );
                CatCommon.UsbInterface.UsbInterface.InitResponseMessage( );

                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 0, 4 );
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 1, CMD_DIRECT_SET_PRODUCT_TYPE );
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 2, 0x260 );
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 3, nProductType );
                u32bUsbError = CatCommon.UsbInterface.UsbInterface.SendCommand( );
            }
            catch ( System.Exception ex )
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write( "IdentifyThread.SetProductType", ex );
            }
            return u32bUsbError;
        }

        /// <summary>
        /// Reads the application firmware version sector for the unit's hardware and stores it in
        /// UnitSchema as major and minor. OverallVersion packs both as major × 100 + minor; for
        /// example, 213 gives major 2 and minor 13. For hardware other than C6747 or C6748 nothing
        /// is read and 0 and 0 are stored.
        /// </summary>
        private int ReadCatFirmwareVersion( )
        {
            int u32bUsbError = 0;
            try
            {
                UInt16 u16Minor = 0;
                UInt16 u16Major = 0;

                // Check the device type in order to switch off the correct read
                var eHardwareVersion = CatManager.ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware;
                switch ( eHardwareVersion )
                {
                    case CatCommon.ConfigurationData.ConfigurationData.Hardware.C6747:
                        // Read C.A.T 6747 firmware version.
                        CatManager.FirmwareMessage.C6747FirmwareMessage firmwareMessage = new CatManager.FirmwareMessage.C6747FirmwareMessage( );
                        CatManager.FirmwareMessage.C6747FirmwareVersion firmwareVersion = new CatManager.FirmwareMessage.C6747FirmwareVersion( );
                        firmwareMessage.ReadAppFirmwareVersionSector( ref firmwareVersion );
                        // A C6747 whose bootloader and both USB version fields read 0 is reported
                        // between error dividers, but its version is still taken and stored below.
                        if ( firmwareVersion.BootloaderVersion == 0 && firmwareVersion.USB1Version == 0 && firmwareVersion.USB2Version == 0 )
                        {
                            // We have a corrupted C6747!
                            string sMessage = "CORRUPTED FIRMWARE DETECTED!!! \nPlease upgrate the firmware in this device.";
                            CatManager.SystemMessageData.SytemMessageData.Instance.Divider( CatManager.SystemMessageData.SytemMessageData.Message.Error );
                            CatManager.SystemMessageData.SytemMessageData.Instance.Text( sMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                            CatManager.SystemMessageData.SytemMessageData.Instance.Divider( CatManager.SystemMessageData.SytemMessageData.Message.Error );
                        }

                        // Integer division gives the hundreds as major; subtracting major × 100
                        // leaves the remainder as minor.
                        u16Major = ( UInt16 )( firmwareVersion.OverallVersion / 100 );
                        u16Minor = ( UInt16 )( firmwareVersion.OverallVersion - ( u16Major * 100 ) );
                        break;

                    case CatCommon.ConfigurationData.ConfigurationData.Hardware.C6748:
                        // Read C.A.T 6748 firmware version.
                        CatManager.FirmwareMessage.C6748FirmwareMessage firmwareMessage2 = new CatManager.FirmwareMessage.C6748FirmwareMessage( );
                        CatManager.FirmwareMessage.C6748FirmwareVersion firmwareVersion2 = new CatManager.FirmwareMessage.C6748FirmwareVersion( );
                        firmwareMessage2.ReadAppFirmwareVersionSector( ref firmwareVersion2 );
                        u16Major = ( UInt16 )( firmwareVersion2.OverallVersion / 100 );
                        u16Minor = ( UInt16 )( firmwareVersion2.OverallVersion - ( u16Major * 100 ) );
                        break;
                }

                // Both values are stored even when they are still 0 from initialisation.
                CatManager.ConnectionManager.ConnectionManager.Instance.UnitSchema.Major = u16Major;
                CatManager.ConnectionManager.ConnectionManager.Instance.UnitSchema.Minor = u16Minor;
            }
            catch ( System.Exception ex )
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write( "IdentifyThread.ReadCatFirmwareVersion", ex );
            }
            return u32bUsbError;
        }

        /// <summary>
        /// Looks for a PC-side software version for szProduct and stores its major and minor in
        /// ConnectionManager.PCVersion, returning true when one is found. The candidates are the
        /// entry assembly first, then each version XML file found under the program-data folder.
        /// The first whose Product equals szProduct wins, so a matching entry assembly takes
        /// precedence over any file. The method returns false when nothing matches or when a step
        /// throws.
        /// </summary>
        private bool ReadPCSoftwareVersion( string szProduct )
        {
            try
            {
                string szMessage = string.Empty;
                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName( "CatManager.CatForm.IdentifyThread.ReadingPCSoftwareVersion", "Reading PC Software Version" );
                CatManager.SystemMessageData.SytemMessageData.Instance.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Information );

                // The search Path
                string szApplicationPath = CatCommon.FileManagement.GetFolderPath( CatCommon.FileManagement.FolderType.OtherProgramData );

                // Get the available software version.
                System.Collections.Generic.IEnumerable<string> versionXmlFilePaths;
                
                try
                {
                    // This catch handles only exceptions raised by this call, with its own
                    // message; the files themselves are parsed later.
                    versionXmlFilePaths = CatCommon.AssemblyManager.VersionXmlFinder
                        .EnumerateVersionXmlFiles(szApplicationPath, true);
                }
                catch (Exception ex)
                {
                    CatCommon.ExceptionLog.ExceptionLog.Instance.Write("IdentifyThread.ReadPCSoftwareVersion", ex);
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.CatForm.IdentifyThread.ErrorReadingVersionFile", "Error Reading Version File");
                    CatManager.SystemMessageData.SytemMessageData.Instance.Text(szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                    return false;
                }

                // Concat and Select are lazy: no XML file is parsed until Any and First enumerate
                // the sequence. Both start from the beginning, so the versions before the first
                // match are constructed twice. A throw while parsing a file reaches the outer
                // catch and makes the method return false.
                var allVersions = System.Linq.Enumerable.Concat
                (
                    new[]
                    {
                        new CatCommon.CommonData.SoftwareVersion(System.Reflection.Assembly.GetEntryAssembly()),
                    },
                    System.Linq.Enumerable.Select
                    (
                        versionXmlFilePaths,
                        delegate(string @file)
                        {
                            return new CatCommon.CommonData.SoftwareVersion(@file);
                        }
                    )
                );

                // String == compares ordinally and is case-sensitive, matched against the hardware
                // enum name.
                var productVersions = System.Linq.Enumerable.Where(allVersions,
                    version => version.Product == szProduct);

                if ( System.Linq.Enumerable.Any(productVersions ) == true )
                {
                    CatCommon.CommonData.SoftwareVersion version = System.Linq.Enumerable.First(productVersions );
                    CatManager.ConnectionManager.ConnectionManager.Instance.PCVersion.Major = version.Major;
                    CatManager.ConnectionManager.ConnectionManager.Instance.PCVersion.Minor = version.Minor;
                    return true;
                }

                // No version has been found, the defaults will be used.
                return false;
            }
            catch ( System.Exception ex )
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write( "IdentifyThread.ReadPCSoftwareVersion2", ex );
                return false;
            }
        }

        /// <summary>
        /// Checks the clock value Run stored earlier against the unit's CALSafe date and the server
        /// time, logging the reason when the check fails; false makes Run overwrite the clock.
        /// Non-logging units return true without any check.
        /// </summary>
        private bool CheckRTC( )
        {
            bool bRet = true;

            try
            {
                // Test for non-data logging 1st.
                if ( ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DataLogging == CatCommon.ConfigurationData.ConfigurationData.DataLogging.DISABLED )
                {
                    // DON'T CHECK
                    return true;
                }

                // Convert the RTC into a DateTime
                DateTime dtRtc = new DateTime( ( int )ConnectionManager.Instance.RealTimeClock.Date.Year,
                                                    ( int )ConnectionManager.Instance.RealTimeClock.Date.Month,
                                                    ( int )ConnectionManager.Instance.RealTimeClock.Date.Day,
                                                    ( int )ConnectionManager.Instance.RealTimeClock.Time.Hour,
                                                    ( int )ConnectionManager.Instance.RealTimeClock.Time.Minute,
                                                    ( int )ConnectionManager.Instance.RealTimeClock.Time.Second,
                                                    DateTimeKind.Utc );

                // dtBase is the 1970 UTC origin of the unit's second counts. The DateTime built
                // just above throws for out-of-range fields such as month 0, and the catch turns
                // that into false, so an unset clock also leads to a rewrite.
                DateTime dtBase = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

                // The time check
                TimeSpan MaxValue = new TimeSpan( 0, 1, 0 );

                // Convert DateTime in CalSafe format
                DateTime dtEDate = new DateTime( );
                // When EcertDate is 0, DispatchDate is used as the earliest acceptable clock
                // value.
                if ( ConnectionManager.Instance.ECertDataBlock.EcertDate == 0 )
                {
                    // This date has not been set yet
                    dtEDate = dtBase.Date.AddSeconds( ConnectionManager.Instance.ECertDataBlock.DispatchDate );
                }
                else
                {
                    dtEDate = dtBase.Date.AddSeconds( ConnectionManager.Instance.ECertDataBlock.EcertDate );
                }

                // Check year
                string szMessage = string.Empty;
                // Plausibility window: with reference date R, the clock must lie between R and R
                // plus ten years, inclusive. A clock outside the window is logged at Error level
                // with both clock values, and the drift test is not reached.
                if ( dtRtc < dtEDate ||
                    dtRtc > dtEDate.AddYears( 10 ) )
                {
                    // Show message
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName( "CatManager.CatForm.IdentifyThread.InvalidRTC", "Invalid Time in Unit" );
                    CatManager.SystemMessageData.SytemMessageData.Instance.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName( "CatManager.CatForm.IdentifyThread.CatClock", "C.A.T Clock" ) + " : " + dtRtc.ToString( );
                    CatManager.SystemMessageData.SytemMessageData.Instance.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName( "CatManager.CatForm.IdentifyThread.RDTimeServerClock", "RD Time Server Clock" ) + " : " + ConnectionManager.Instance.ServerDateTime.ToString( );
                    CatManager.SystemMessageData.SytemMessageData.Instance.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Error );
                    CatManager.SystemMessageData.SytemMessageData.Instance.Divider( CatManager.SystemMessageData.SytemMessageData.Message.Error );

                    // Invalid year returned.
                    bRet = false;
                }
                else if ( dtRtc < ( ConnectionManager.Instance.ServerDateTime.Subtract( MaxValue ) ) ||
                            dtRtc > ( ConnectionManager.Instance.ServerDateTime.Add( MaxValue ) ) )
                {
                    // Show message
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName( "CatManager.CatForm.IdentifyThread.InnacurateRTC", "C.A.T Clock differs from RD Time Server Clock" );

                    // Only a clock inside the window reaches the drift test, which allows one
                    // minute either side of ServerDateTime, inclusive. With the server at
                    // 12:00:00, clocks from 11:59:00 to 12:01:00 pass and 12:01:01 logs this
                    // warning.
                    CatManager.SystemMessageData.SytemMessageData.Instance.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName( "CatManager.CatForm.IdentifyThread.CatClock", "C.A.T Clock" ) + " : " + dtRtc.ToString( );
                    CatManager.SystemMessageData.SytemMessageData.Instance.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName( "CatManager.CatForm.IdentifyThread.RDTimeServerClock", "RD Time Server Clock" ) + " : " + ConnectionManager.Instance.ServerDateTime.ToString( );
                    CatManager.SystemMessageData.SytemMessageData.Instance.Text( szMessage, CatManager.SystemMessageData.SytemMessageData.Message.Warning );
                    CatManager.SystemMessageData.SytemMessageData.Instance.Divider( CatManager.SystemMessageData.SytemMessageData.Message.Warning );

                    // Time is not ticking
                    bRet = false;
                }
            }
            catch ( System.Exception ex )
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write( "IdentifyThread.CheckRTC", ex );
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// Queries the unit with a three-word command. It sets bEnabled to true only when response
        /// word 3 is exactly 1; any other value gives false. On a nonzero send result bEnabled
        /// keeps its incoming value, and on an exception it is set to false. Returns the send
        /// result, or 0 after an exception.
        /// </summary>
        private int BluetoothEnabled( ref bool bEnabled )
        {
            int u32bUsbError = 0;
            try
            {
                uint CMD_DIRECT_GET_DEVICE_LIST_SIZE = 0x00000003;
                uint CMD_DIRECT_GET_DEVICE_CTRL_FLAGS = 0x460;

                CatCommon.UsbInterface.UsbInterface.ResetMessageBuffers( );
                CatCommon.UsbInterface.UsbInterface.InitCommandMessage( );
                CatCommon.UsbInterface.UsbInterface.InitResponseMessage( );

                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 0, CMD_DIRECT_GET_DEVICE_LIST_SIZE );
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 1, 4 );
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage( 2, CMD_DIRECT_GET_DEVICE_CTRL_FLAGS );
                u32bUsbError = CatCommon.UsbInterface.UsbInterface.SendCommand( );
                if ( u32bUsbError == 0 )
                {
                    uint u32CtrlFlags = CatCommon.UsbInterface.UsbInterface.GetResponseMessage( 3 );
                    if ( u32CtrlFlags == 1 )
                    {
                        bEnabled = true;
                    }
                    else
                    {
                        bEnabled = false;
                    }
                }
            }
            catch ( System.Exception ex )
            {
                bEnabled = false;
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write( "CalibrationMessage.BluetoothEnabled", ex );
            }
            return u32bUsbError;
        }

        /// <summary>
        /// Non-blocking poll: WaitOne with a zero timeout returns at once with the event state. On
        /// a stop request it sets mEventStopped to acknowledge before returning true, so the caller
        /// must return straight away. Because the event is manual-reset, any later call would see
        /// the request again.
        /// </summary>
        private bool IsThreadCancelled( )
        {
            try
            {
                // Thread cancelled?
                bool bStop = mEventStop.WaitOne( 0, true );
                if ( bStop )
                {
                    // Thread is now finished
                    mEventStopped.Set( );
                    return true;
                }

                // Thread not cancelled
                return false;
            }
            catch ( System.Exception ex )
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write( "IdentifyThread.IsThreadCancelled", ex );
                // If the poll throws, the thread carries on as if it had not been cancelled.
                return false;
            }
        }
        #endregion

        #region Incoming data
        /// <summary>
        /// Signalled by the owner to ask Run to stop; read only at Run's two cancellation
        /// checkpoints.
        /// </summary>
        private readonly System.Threading.ManualResetEvent mEventStop;
        /// <summary>
        /// Set by this class only when a stop request has been seen, as its acknowledgement.
        /// </summary>
        private readonly System.Threading.ManualResetEvent mEventStopped;
        /// <summary>
        /// Form notified through mIdentifyThreadFinished when Run ends; may be null, in which case
        /// no callback is made.
        /// </summary>
        private readonly CatForm mForm;
        #endregion
    }
}
