/*
 * Runs a device validation sequence on a worker thread, writing progress lines to the shared
 * system message log and results into the ValidationFormData singleton. Run records the operator
 * details, passes a security check, and reads the calibration CSV from flash. It then compares the
 * eCert dispatch date and the calibration date against current UTC time, and updates firmware when
 * the PC schema is newer than the unit's. Finally it toggles codec input and runs the frequency,
 * power-supply, calibration and GPS steps. Any failing step sets Status false, usually with an
 * ErrorMessage, and returns; cancellation is polled between stages. The finally block writes a
 * divider and, when a form with a handle was given, invokes its finished delegate on the UI
 * thread.
 */
using System;
using System.Linq;
using System.Text;

namespace CatManager.ValidationForm.ValidationProcess
{
    /// <summary>
    /// Holds no device link of its own: every device call, result and message goes through
    /// singletons (ConnectionManager, ValidationFormData, SystemMessageData, LanguageData), so one
    /// instance per run is enough and Run must not be executed twice at once against the same
    /// singletons.
    /// </summary>
    public class ValidationProcess
    {
        #region Class Variables

        /// <summary>
        /// Stop and stopped events are handed in by whoever creates the thread and are kept for the
        /// lifetime of this object.
        /// </summary>
        private System.Threading.ManualResetEvent mEventStop;
        private System.Threading.ManualResetEvent mEventStopped;
        /// <summary>
        /// Form that is told when Run ends; it may be null, in which case the completion
        /// notification in the finally block is skipped.
        /// </summary>
        private ValidationForm mForm;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ValidationProcess(System.Threading.ManualResetEvent eventStop, System.Threading.ManualResetEvent eventStopped, ValidationForm form)
        {
            this.mEventStop = eventStop;
            this.mEventStopped =  eventStopped;
            this.mForm = form;
        }

        #region Methods
        /// <summary>
        /// This is the method run by the validation thread. 
        /// 
        /// http://msdn.microsoft.com/en-us/library/c5kehkcz(v=VS.100).aspx
        /// </summary>
        public void Run()
        {
            // The whole sequence sits in one try, so an exception at any step is logged under
            // "ValidationProcess.Run" and the finally block still tells the form the thread has
            // finished.
            try
            {
                string szMessage = string.Empty;

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ValidationStarted", "Validation Started");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                // Results are cleared before the first cancellation check, so even a run cancelled
                // at once leaves the cleared state rather than data from an earlier run.
                ValidationFormData.ValidationFormData.Instance.Clear();

                // IsThreadCancelled already writes the cancel message and sets Status false, so
                // the caller only needs to return; the finally block still notifies the form.
                if (IsThreadCancelled())
                {
                    return;
                }

                // Status starts true here and is only switched to false by a failing step or a
                // cancel; a run that reaches the end with no failure leaves it true.
                ValidationFormData.ValidationFormData.Instance.Status = true;

                string szName = string.Empty;

                // Each registry getter fills a local that starts empty through a ref parameter,
                // and the value is then copied into ValidationData for the report; name, title and
                // ID follow the same pattern.
                CatCommon.CatRegistry.CatRegistry.Instance.GetOperatorName(ref szName);

                ValidationFormData.ValidationFormData.Instance.ValidationData.OperatorName = szName;

                string szTitle = string.Empty;
                CatCommon.CatRegistry.CatRegistry.Instance.GetOperatorTitle(ref szTitle);
                ValidationFormData.ValidationFormData.Instance.ValidationData.OperatorTitle = szTitle;

                string szOperatorID = string.Empty;
                CatCommon.CatRegistry.CatRegistry.Instance.GetOperatorID(ref szOperatorID);
                ValidationFormData.ValidationFormData.Instance.ValidationData.OperatorID = szOperatorID;

                // iResult is reused as the status code of each device call in turn; zero means
                // success for every call in this method.
                int iResult = 0;

                // Security check
                if(!ConnectionManager.ConnectionManager.Instance.SecurityCheck())
                {
                    // A failed security check sets Status and ErrorMessage but writes no system
                    // message line before returning.
                    ValidationFormData.ValidationFormData.Instance.Status = false;
                    ValidationFormData.ValidationFormData.Instance.ErrorMessage = "Locator failed security check";
                    return;                    
                }

                // Unix epoch in UTC; the local function below adds seconds to it, so 86400 becomes
                // 2 January 1970 00:00 UTC.
                DateTime unixTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // Local function that closes over unixTime; since the argument is a uint, the
                // latest date it can produce is early in 2106.
                DateTime   SourceDateTimeFromUnixTime(uint unixTimeSeconds)
                {
                    return unixTime.AddSeconds(unixTimeSeconds);
                }


                // 1) Read the Calibration Date from the CSV file within the device's Flash Memory

                DateTime dispatchDate = new DateTime();
                // 2048 32-bit words are filled by ReadFlashCSVFile through ref, then converted to
                // bytes and decoded as ASCII text for CSV parsing.
                uint[] flashCsv = new uint[2048];
                CalibrationMessage.CalibrationMessage calibrationMessage = new CalibrationMessage.CalibrationMessage();
                // First flash read; its result decides at the check below whether the calibration
                // date is parsed or the run stops with "Error Reading Flash CSV".
                iResult = calibrationMessage.ReadFlashCSVFile(ref flashCsv);

                Byte[] flashCsv_ = CatCommon.Utilities.Utilities.ConvertArrayU32toU8(flashCsv);
                string flashCsvString = System.Text.Encoding.ASCII.GetString(flashCsv_);

                // Temporary parser used only to obtain the calibration date for the age checks;
                // the form's own FlashCalibrationData is filled later from the same string.
                FlashCalibrationData.FlashCalibrationData flashCalibrationData = new FlashCalibrationData.FlashCalibrationData();

                // If the read succeeds but parsing fails, dispatchDate keeps the default DateTime
                // (1 January 0001), so the later 5- and 3-year checks compare against year 1 and
                // do not pass.
                if (iResult == 0)
                {
                    if (flashCalibrationData.ParseCommaSeparatedString(flashCsvString))
                    {
                        // A null calibration date ends Run without a message and with Status still
                        // true from earlier; the finally block still runs.
                        if (flashCalibrationData.CalibrationDate == null) return;
                        string calibrationDateString = flashCalibrationData.CalibrationDate;

                        // The date must be exactly day/month/year with a four-digit year, e.g.
                        // "05/03/2020" gives 5 March 2020; any other layout throws
                        // FormatException, which the outer catch logs.
                        dispatchDate = DateTime.ParseExact(calibrationDateString, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else
                {     
                    // A failed flash read is shown as an error, recorded in Status and
                    // ErrorMessage, and ends the run.
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ReadFlashCSVFailed", "Error Reading Flash CSV");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    ValidationFormData.ValidationFormData.Instance.Status = false;
                    ValidationFormData.ValidationFormData.Instance.ErrorMessage = "Error Reading Flash CSV";
                    return;
                }
               
                // 2) retrieve the ecert dispatch date and current date

                DateTime ecert10YrDate = SourceDateTimeFromUnixTime(ConnectionManager.ConnectionManager.Instance.ECertDataBlock.DispatchDate);

                // Receives extra status text from the time service; it is not inspected here.
                string szExtendedStatus = string.Empty;
                DateTime currentDateTime = new DateTime();
                
                // Current UTC time comes from the time service, not the local clock; the same
                // value is later written as the report's issue date.
                CatCommon.TimeServiceInterface.TimeServiceInterface.Instance.UTC(ref currentDateTime, ref szExtendedStatus);              
              
                // 3) perform the software update checks based on the above

                bool bEcertStatus = true;

                // Three bands by eCert age. Under 10 years always passes. Between 10 and 15 years
                // passes only if the calibration date is less than 5 years old, and over 15 years
                // only if it is less than 3 years old. Example: eCert 1 Jan 2010, now 1 Jun 2022
                // is 12.4 years, the middle band; calibration 1 Jan 2019 plus 5 is 2024, later
                // than now, so it passes.
                if (ecert10YrDate.AddYears(10) > currentDateTime)
                {
                    // eCert is fully valid, no need to chek that the local file date has not been changed

                    bEcertStatus = false;

                }
                else if ((ecert10YrDate.AddYears(15) > currentDateTime) && (ecert10YrDate.AddYears(10) < currentDateTime))
                {
                    // eCert is valid but software will soon be disabled
                    // check local file date only has a valid year difference of 5 years

                    if (dispatchDate.AddYears(5) > currentDateTime)
                    {
                        // Clearing the flag is the only way to pass; any band whose date test
                        // fails leaves bEcertStatus true.
                        bEcertStatus = false;
                    }
                    

                }
                else if (ecert10YrDate.AddYears(15) < currentDateTime)
                {
                    // Software software will be disabled
                    // check local file date only has a valid year difference of 3 years

                    if (dispatchDate.AddYears(3) > currentDateTime)
                    {
                        // Same rule as the middle band, but with a 3-year window; e.g. calibration
                        // 1 Jan 2020 and now 1 Jun 2023 gives 2023-01-01, not later than now, so
                        // it fails.
                        bEcertStatus = false;
                    }
                                        
                }

                // A true flag at this point means the eCert and calibration dates failed the band
                // checks; two warnings are shown and the run ends.
                if (bEcertStatus)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.EcertNoLongerAvailable", "eCert™ No Longer Available");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.PleaseReturnServiceCentre", "Please Return to a Bellelor Approved Service Centre");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    ValidationFormData.ValidationFormData.Instance.Status = false;
                    ValidationFormData.ValidationFormData.Instance.ErrorMessage = "eCert™ No Longer Available";
                    return;
                }

                // Builds the PC-side schema from the PC version's major and minor numbers, cast to
                // ushort, so it can be compared with the schema the unit reported on connection.
                CatCommon.ConfigurationData.ConfigurationData.Schema pcVersion = new CatCommon.ConfigurationData.ConfigurationData.Schema((ushort)ConnectionManager.ConnectionManager.Instance.PCVersion.Major, (ushort)ConnectionManager.ConnectionManager.Instance.PCVersion.Minor);
                
                if (IsThreadCancelled())
                {
                    return;
                }

                // Schema has already been found on connection
                
                if(pcVersion > ConnectionManager.ConnectionManager.Instance.UnitSchema)
                {
                    
                    // Software is only written when the PC schema compares greater than the
                    // unit's; UpdateSoftware reports its own failures and sets Status false, but
                    // Run carries on with the remaining steps either way.
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.UpdatingSoftware", "Updating Software");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    UpdateSoftware();                    
                }

                if (IsThreadCancelled())
                {
                    return;
                }

                if (iResult != 0)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorReadingEcertSector", "Error Reading eCert™ Sector");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.PleaseReconnect", "Please Reconnect and Try Again");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    ValidationFormData.ValidationFormData.Instance.Status = false;
                    ValidationFormData.ValidationFormData.Instance.ErrorMessage = "Error Reading eCert™ Sector";
                    return;
                }

                // 1a2 Control PDA Codec

                CatManager.CodecMessage.CodecMessage codecMessage = new CodecMessage.CodecMessage();

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.SwitchingCodecDataInputOff", "Switching Codec Data Input Off");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);
                // Codec data input is switched off and then back on, each followed by a 2-second
                // wait, before the frequency tests; Control(0) means off and Control(1) means on.
                iResult = codecMessage.Control(0);

                if (iResult != 0)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorSwitchingCodecDataInputOff", "Error Switching Codec Data Input Off");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.PleaseReconnect", "Please Reconnect and Try Again");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    ValidationFormData.ValidationFormData.Instance.Status = false;
                    ValidationFormData.ValidationFormData.Instance.ErrorMessage = "Error Switching Codec Data Input Off";
                    return;
                }

                System.Threading.Thread.Sleep(2000);


                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.SwitchingCodecDataInputOn", "Switching Codec Data Input On");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);
                iResult = codecMessage.Control(1);

                if (iResult != 0)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorSwitchingCodecDataInputOn", "Error Switching Codec Data Input On");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.PleaseReconnect", "Please Reconnect and Try Again");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    ValidationFormData.ValidationFormData.Instance.Status = false;
                    ValidationFormData.ValidationFormData.Instance.ErrorMessage = "Error Switching Codec Data Input On";
                    return;
                }

                System.Threading.Thread.Sleep(2000);

                if (IsThreadCancelled())
                {
                    return;
                }

                //02 Test Low Frequency
                //06 Test High Frequency

                CatManager.ValidationMessage.ValidationMessage validationMessage = new CatManager.ValidationMessage.ValidationMessage();
                // Serial number bytes from the unit header are decoded as ASCII and NUL characters
                // are trimmed from both ends, so bytes "AB12" followed by two zero bytes give
                // "AB12".
                ValidationFormData.ValidationFormData.Instance.ValidationData.FlashCalibrationData.SerialNumber = System.Text.Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim(new char[] { (char)0 });
                // The issue date uses the same dd/MM/yyyy layout as the calibration date read from
                // flash.
                ValidationFormData.ValidationFormData.Instance.ValidationData.IssueDate = currentDateTime.ToString("dd/MM/yyyy");

                // The same frequencyData object is passed to both Send calls, and Copy is called
                // on the matching result slot right after each one, High first and then Low.
                ValidationData.ValidationFrequencyData frequencyData = new ValidationData.ValidationFrequencyData();

                // High
                iResult = validationMessage.Send(ValidationMessage.ValidationMessage.Frequency.High, ref frequencyData);
                ValidationFormData.ValidationFormData.Instance.ValidationData.HighFrequencyData.Copy(frequencyData);

                // Low
                iResult = validationMessage.Send(ValidationMessage.ValidationMessage.Frequency.Low, ref frequencyData);
                ValidationFormData.ValidationFormData.Instance.ValidationData.LowFrequencyData.Copy(frequencyData);

                // 08 Power Test level 3.3 volt and 4 v

                PsuMessage.PsuMessage psuMessage = new PsuMessage.PsuMessage();

                // Battery won't normally be attached - assume pass

                ValidationFormData.ValidationFormData.Instance.ValidationData.PowerSystemTest.BatteryLevelTest = true;
                // Each Test call returns the pass flag stored in the report and also overwrites
                // iResult through ref; that value is replaced again by the flash read that
                // follows.
                ValidationFormData.ValidationFormData.Instance.ValidationData.PowerSystemTest.ThreePointThreeVoltTest = psuMessage.Test(PsuMessage.PsuMessage.PowerSupplyTest.ThreeVoltTest, ref iResult);
                ValidationFormData.ValidationFormData.Instance.ValidationData.PowerSystemTest.FourVoltTest = psuMessage.Test(PsuMessage.PsuMessage.PowerSupplyTest.FourVoltTest, ref iResult);

                // 1a1 Read Flash CSV File

                iResult = calibrationMessage.ReadFlashCSVFile(ref flashCsv);

                // Second read of the flash CSV; a failure here is reported as a calibration data
                // error and ends the run.
                if (iResult != 0)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorReadingCalibrationData", "Error Reading Calibration Data");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    ValidationFormData.ValidationFormData.Instance.Status = false;
                    ValidationFormData.ValidationFormData.Instance.ErrorMessage = "Error Reading Calibration Data";
                    return;
                }

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ReadingCalibrationData", "Reading Calibration Data");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                if (IsThreadCancelled())
                {
                    return;
                }

                // 1a3 Write Calibration Data to PC

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.WriteCalibrationDataToPC", "Writing Calibration Data to PC");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);              

                // Parsing into the form's own FlashCalibrationData is what the messages call
                // writing calibration data to the PC; a parse failure ends the run.
                if (!ValidationFormData.ValidationFormData.Instance.ValidationData.FlashCalibrationData.ParseCommaSeparatedString(flashCsvString))
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.WriteFailed", "Write Failed");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    ValidationFormData.ValidationFormData.Instance.Status = false;
                    ValidationFormData.ValidationFormData.Instance.ErrorMessage = "Writing Calibration Data to PC Failed";
                    return;
                }

                // On success LastFileTimeStamp is set from the parsed CalibrationDate right after
                // this message.
                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.WriteSucceeded", "Write Succeeded");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                //Update the last file time stamp here

                ValidationFormData.ValidationFormData.Instance.LastFileTimeStamp = ValidationFormData.ValidationFormData.Instance.ValidationData.FlashCalibrationData.CalibrationDate;

                // Only CAT4GPSBT units run the GPS steps; every other product type is marked as
                // passing the GPS test. GpsTest's return value is not used here, so its outcome
                // reaches the report only through GpsTest.Status.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4GPSBT)
                {
                    GpsTest();
                }
                else
                {
                    ValidationFormData.ValidationFormData.Instance.ValidationData.GpsTest.Status = true;
                }

            }
            catch (Exception ex)
            {
                // Status is not changed here, so after an exception it keeps whatever value it had
                // when the exception was thrown.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.Run", ex);
            }
            finally
            {
                // Runs on every exit path, including early returns and exceptions, so the message
                // log always gets a divider after a run.
                SystemMessageData.SytemMessageData.Instance.Divider(SystemMessageData.SytemMessageData.Message.Information);
                if (this.mForm != null)
                {
                    if (this.mForm.IsHandleCreated)
                    {
                        // Invoke runs the form's finished delegate synchronously on the UI thread,
                        // so this worker blocks until the handler returns. The IsHandleCreated
                        // check avoids calling Invoke on a form without a window handle, which
                        // would throw InvalidOperationException.
                        this.mForm.Invoke(this.mForm.mValidationThreadFinished, null);
                    }
                }
            }
            
            return;
        }

        /// <summary>
        /// Public and checks the product type itself, returning 0 without touching GpsTest.Status
        /// for non-GPS units. Otherwise it runs power on, detect, firmware read, SBAS on, SBAS read
        /// and power off in that order. The first failing step sets Status false and returns -1. If
        /// all pass, Status is set true and the return is the last iResult, which is 0 after a
        /// successful SBAS read. An exception is logged and iResult returned as it stood.
        /// </summary>
        public int GpsTest()
        {
            int iResult = 0;

            try
            {
                ConnectionManager.ConnectionManager connectionManager = ConnectionManager.ConnectionManager.Instance;

                if (connectionManager.UnitHeader.CurrentConfiguration.ProductType != CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4GPSBT)
                {
                    return 0;
                }

                string szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.GpsTestStarted", "GPS Test Started");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                // The codec message is used only on the power-on failure path, to switch codec
                // data input back on.
                CodecMessage.CodecMessage codecMessage = new CodecMessage.CodecMessage();

                // power on

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.SwitchingOnGps", "Switching on GPS");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                bool bResult = false;
                string szExtendedStatus = string.Empty;
                // On reports through bResult and szExtendedStatus; bResult starts false, so the
                // step counts as passed only if On sets it true.
                GpsMessage.GpsMessage.On(ref bResult, ref szExtendedStatus);

                if (bResult)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Pass", "Pass");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                }
                else
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Fail", "Fail");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    SystemMessageData.SytemMessageData.Instance.Text(szExtendedStatus, SystemMessageData.SytemMessageData.Message.Warning);
                    // Only the power-on failure switches codec input back on before returning; the
                    // later failure paths do not call Control.
                    codecMessage.Control(1);
                    ValidationFormData.ValidationFormData.Instance.ValidationData.GpsTest.Status = false;
                    return -1;
                }

                // read id

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.DetectingGps", "DetectingGps");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                GpsMessage.Module module;
                iResult = GpsMessage.GpsMessage.TryDetect(out module);

                // Both a zero result and a non-zero module are needed, so a detection that returns
                // success but module 0 still counts as no GPS found.
                if ((iResult == 0) && (module != 0))
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Pass", "Pass");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                }
                else
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Fail", "Fail");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    ValidationFormData.ValidationFormData.Instance.ValidationData.GpsTest.Status = false;
                    return -1;
                }

                // read firmware

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ReadingGpsFirmware", "ReadingGpsFirmware");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                string szFirmware = string.Empty;
                // Firmware text is read into szFirmware; only the result code decides pass or
                // fail, and the text itself is not logged or stored here.
                iResult = GpsMessage.GpsMessage.Firmware(ref szFirmware);

                if (iResult == 0)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Pass", "Pass");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                }
                else
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Fail", "Fail");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    ValidationFormData.ValidationFormData.Instance.ValidationData.GpsTest.Status = false;
                    return -1;
                }

                // sbas on

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.SwitchingOnSbas", "Switching on SBAS");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                // iResult is assigned, but pass or fail for this step is decided by bResult alone,
                // and the extended status text is shown on failure.
                iResult = GpsMessage.GpsMessage.SbasOn(ref bResult, ref szExtendedStatus);

                if (bResult)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Pass", "Pass");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                }
                else
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Fail", "Fail");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    SystemMessageData.SytemMessageData.Instance.Text(szExtendedStatus, SystemMessageData.SytemMessageData.Message.Warning);
                    ValidationFormData.ValidationFormData.Instance.ValidationData.GpsTest.Status = false;
                    return -1;
                }

                // sbas read

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ReadingSbas", "Reading SBAS");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                UInt32 unSbas =0;
                iResult = GpsMessage.GpsMessage.ReadSbas(ref unSbas);

                if (iResult == 0)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Pass", "Pass");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                    // A CamM8 module is reported as SBAS On whatever unSbas holds. For other
                    // modules 1 means On and 0 means Off, and any other value prints neither line.
                    // None of these cases changes the pass result.
                    if ((module == GpsMessage.Module.CamM8) || (unSbas == 1) )
                    {
                        szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.SbasOn", "SBAS On");
                        SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                    }
                    else if (unSbas == 0)
                    {
                        szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.SbasOff", "SBAS Off");
                        SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);
                    }
                }
                else
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Fail", "Fail");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    ValidationFormData.ValidationFormData.Instance.ValidationData.GpsTest.Status = false;
                    return -1;
                }

                // One-second pause after the SBAS read before the GPS is powered off.
                System.Threading.Thread.Sleep(1000);

                // power off

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.SwitchingOffGps", "Switching off GPS");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                GpsMessage.GpsMessage.Off(ref bResult, ref szExtendedStatus);

                if (bResult)
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Pass", "Pass");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                }
                else
                {
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Fail", "Fail");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    SystemMessageData.SytemMessageData.Instance.Text(szExtendedStatus, SystemMessageData.SytemMessageData.Message.Warning);
                    ValidationFormData.ValidationFormData.Instance.ValidationData.GpsTest.Status = false;
                    return -1;
                }

                // Reached only when all six GPS steps passed.
                ValidationFormData.ValidationFormData.Instance.ValidationData.GpsTest.Status = true;

            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.GpsTest", ex);
            }

            return iResult;
        }


        /// <summary>
        /// The hardware enum's ToString is used both as the product name to match in Firmware.xml
        /// and as part of the search pattern. C6747 and C6748 take their own firmware paths. Any
        /// other hardware value writes no firmware but still re-reads the firmware version and runs
        /// the RTC shutdown step. A version-read or write failure sets Status false and returns
        /// before UnitSchema is refreshed.
        /// </summary>
        private void UpdateSoftware()
        {
            int iResult = 0;

            try
            {
                string szMessage = string.Empty;

                // Read Product Name 
                string szProduct = ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware.ToString();
                
                // Depending on Hardware Type ..
                switch (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware)
                {
                    case CatCommon.ConfigurationData.ConfigurationData.Hardware.C6747:

                        // Get Firmware Details
                        FirmwareMessage.C6747FirmwareVersion firmwareVersion0 = new FirmwareMessage.C6747FirmwareVersion();
                        // ReadPCFirmwareVersion fills firmwareVersion0 through ref and returns
                        // false when no matching Firmware.xml is found or reading fails.
                        if (!ReadPCFirmwareVersion(szProduct, ref firmwareVersion0))
                        {                            
                            szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorReadingVersionInformation", "Error Reading Version Information");                                                
                            SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                            szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.PleaseReconnect", "Please Reconnect and Try Again");
                            SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);

                            ValidationFormData.ValidationFormData.Instance.Status = false;
                            return;
                        }
                        else
                        {
                            szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Writingsoftware", "Writing Software");
                            SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                            // Write Firmware Sectors 
                            iResult = UpdateSoftware(szProduct, firmwareVersion0);
                            // A non-zero write result ends this method with Status false, leaving
                            // the unit's cached schema unchanged.
                            if (iResult != 0)
                            {
                                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorWritingsoftware", "Error Writing Software");
                                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.PleaseReconnect", "Please Reconnect and Try Again");
                                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);

                                ValidationFormData.ValidationFormData.Instance.Status = false;
                                return;
                            }
                        }
                        break;

                    case CatCommon.ConfigurationData.ConfigurationData.Hardware.C6748:
                        FirmwareMessage.C6748FirmwareVersion firmwareVersion1 = new FirmwareMessage.C6748FirmwareVersion();
                        if (!ReadPCFirmwareVersion(szProduct, ref firmwareVersion1))
                        {
                            szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorReadingVersionInformation", "Error Reading Version Information");
                            SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                            szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.PleaseReconnect", "Please Reconnect and Try Again");
                            SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);

                            ValidationFormData.ValidationFormData.Instance.Status = false;
                            return;
                        }
                        else
                        {
                            szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.Writingsoftware", "Writing Software");
                            SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                            bool b207WarningMessage = false;

                            // The C6748 path differs from C6747 by passing a ref warning flag
                            // through to the firmware write.
                            iResult = UpdateSoftware(szProduct, firmwareVersion1, ref b207WarningMessage);
                            if (iResult != 0)
                            {
                                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorWritingsoftware", "Error Writing Software");
                                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.PleaseReconnect", "Please Reconnect and Try Again");
                                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);

                                ValidationFormData.ValidationFormData.Instance.Status = false;
                                return;
                            }
                  
                        }
                        break;
                }

                // Reads the version now on the unit and stores it in ConnectionManager.UnitSchema,
                // so later comparisons see the updated firmware.
                ReadCatFirmwareVersion();

                // When RTC shutdown is disabled in the cached configuration, it is enabled and the
                // configuration sectors are rewritten. The unit information is then read back to
                // refresh the cache.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.RtcShutdown == CatCommon.ConfigurationData.ConfigurationData.RtcShutdown.DISABLED)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.RtcShutdown = CatCommon.ConfigurationData.ConfigurationData.RtcShutdown.ENABLED;
                    iResult = WriteUnitInformation(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration, ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration, ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation);
                                       
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ReadingUnitInformation", "Reading Unit Information");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                    CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration unitConfiguration = new CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration();
                    CatCommon.ConfigurationData.ConfigurationData.UnitConfigurationSettings unitConfigurationSettings = new CatCommon.ConfigurationData.ConfigurationData.UnitConfigurationSettings();
                    // The read-back fills fresh configuration objects through ref, so a partial
                    // read cannot corrupt the cached ones before the result is checked.
                    iResult = CommonMessage.CommonMessage.ReadUnitInformation(ref unitConfiguration, ref unitConfigurationSettings);
                    // The read-back values replace the cached configuration only when the read
                    // succeeded. A failed read keeps the cached copy and is reported below.
                    if (iResult == 0)
                    {
                        ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration = unitConfiguration;
                        ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings = unitConfigurationSettings;
                    }

                    //Check CAT Configuration and report if unsuccessful
                    if (iResult != 0)
                    {
                        szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorReadingUnitInformation", "Error Reading Unit Information");
                        SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                        szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.PleaseReconnect", "Please Reconnect and Try Again");
                        SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);

                        // A failed read-back only shows warnings; Status is left as it was before
                        // returning.
                        return;
                    }




                }

            }
            catch (Exception ex)
            {
                // Exceptions in the update path are logged only; Run continues after this method
                // returns.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.UpdateSoftware", ex);
            }

            
        }

        /// <summary>
        /// Thin wrapper over the C6747 firmware write. If construction or the write throws, the
        /// exception is logged and the initial 0 is returned.
        /// </summary>
        private int UpdateSoftware(string szProduct, FirmwareMessage.C6747FirmwareVersion firmwareVersion)
        {
            int iResult = 0;

            try
            {

                FirmwareMessage.C6747FirmwareMessage firmwareMessage = new FirmwareMessage.C6747FirmwareMessage();

                iResult = firmwareMessage.UpdateSoftware(firmwareVersion, szProduct);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.UpdateSoftware", ex);
            }


            return iResult;
        }

        /// <summary>
        /// C6748 counterpart of the wrapper above; the warning flag is passed straight through by
        /// ref to the firmware write. Exceptions are logged, and the initial 0 is returned if the
        /// write never completes.
        /// </summary>
        private int UpdateSoftware(string szProduct, FirmwareMessage.C6748FirmwareVersion firmwareVersion, ref bool b207WarningMessage)
        {
            int iResult = 0;

            try
            {

                FirmwareMessage.C6748FirmwareMessage firmwareMessage = new FirmwareMessage.C6748FirmwareMessage();

                iResult = firmwareMessage.UpdateSoftware(firmwareVersion, szProduct, ref b207WarningMessage);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.UpdateSoftware", ex);
            }


            return iResult;
        }
        /// <summary>
        /// Searches the program-data folder and all subfolders with a pattern made from the product
        /// name and "Firmware.xml", e.g. "C6747" combined with "Firmware.xml". A search error is
        /// logged, shown and returns false. Each file found is read and the first whose Product
        /// equals szProduct supplies the five version fields. No match returns false with no
        /// message, and an exception while reading is logged and returns false.
        /// </summary>
        private bool ReadPCFirmwareVersion(string szProduct, ref FirmwareMessage.C6747FirmwareVersion firmwareVersion)
        {
            try
            {
                string szMessage = string.Empty;

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ReadingPCSoftwareVersion", "Reading PC Software Version");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                string szFolderPath = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.OtherProgramData);

                string[] szFiles;
                try
                {
                    string szPattern = System.IO.Path.Combine(szProduct, "Firmware.xml");
                    szFiles = System.IO.Directory.GetFiles(szFolderPath, szPattern, System.IO.SearchOption.AllDirectories);

                }
                catch (Exception exFile)
                {
                    CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.ReadPCFirmwareVersion", exFile);
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorReadingFirmwareFile", "Error Reading Firmware File");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    return false;
                }

                    // Files are tried in the order GetFiles returns them, and the loop stops at
                    // the first product match, so later duplicates are ignored.
                    foreach (string szFile in szFiles)
                    {
                        FirmwareMessage.C6747FirmwareVersion firmwareVersion_ = new FirmwareMessage.C6747FirmwareVersion();
                        firmwareVersion_.Read(szFile);

                        if (firmwareVersion_.Product == szProduct)
                        {
                            firmwareVersion.OverallVersion = firmwareVersion_.OverallVersion;
                            firmwareVersion.CatVersion = firmwareVersion_.CatVersion;
                            firmwareVersion.USB1Version = firmwareVersion_.USB1Version;
                            firmwareVersion.USB2Version = firmwareVersion_.USB2Version;
                            firmwareVersion.BootloaderVersion = firmwareVersion_.BootloaderVersion;

                            return true;
                        }
                    }

                return false;
            }
            catch (Exception ex)
            {
              CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.ReadPCFirmwareVersion2", ex);

                return false;
            }
        }

        /// <summary>
        /// Same search as the C6747 overload, but a match also copies ReservedVersion and
        /// BleVersion, seven fields in all.
        /// </summary>
        private bool ReadPCFirmwareVersion(string szProduct, ref FirmwareMessage.C6748FirmwareVersion firmwareVersion)
        {
            try
            {
                string szMessage = string.Empty;

                szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ReadingPCSoftwareVersion", "Reading PC Software Version");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Information);

                string szFolderPath = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.OtherProgramData);

                string[] szFiles;
                try
                {
                    szFiles = System.IO.Directory.GetFiles(szFolderPath, System.IO.Path.Combine(szProduct, "Firmware.xml"), System.IO.SearchOption.AllDirectories);

                }
                catch (Exception exFile)
                {
                    CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.ReadPCFirmwareVersion", exFile);
                    szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.ErrorReadingFirmwareFile", "Error Reading Firmware File");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    return false;
                }

                // First matching file wins, exactly as in the C6747 overload.
                foreach (string szFile in szFiles)
                {
                    FirmwareMessage.C6748FirmwareVersion firmwareVersion_ = new FirmwareMessage.C6748FirmwareVersion();
                    firmwareVersion_.Read(szFile);

                    if (firmwareVersion_.Product == szProduct)
                    {
                        firmwareVersion.OverallVersion = firmwareVersion_.OverallVersion;
                        firmwareVersion.CatVersion = firmwareVersion_.CatVersion;
                        firmwareVersion.USB1Version = firmwareVersion_.USB1Version;
                        firmwareVersion.USB2Version = firmwareVersion_.USB2Version;
                        firmwareVersion.BootloaderVersion = firmwareVersion_.BootloaderVersion;
                        firmwareVersion.ReservedVersion = firmwareVersion_.ReservedVersion;
                        firmwareVersion.BleVersion = firmwareVersion_.BleVersion;
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.ReadPCFirmwareVersion2", ex);

                return false;
            }
        }

        /// <summary>
        /// OverallVersion read from the unit's app firmware version sector is split by 100, so 1234
        /// gives major 12 and minor 34. Hardware other than C6747 or C6748 leaves both at 0, which
        /// is then written to UnitSchema as 0.0. The method returns 0 unless the exception path is
        /// taken, and even then iResult is still 0.
        /// </summary>
        private int ReadCatFirmwareVersion()
        {
            int iResult = 0;

            try
            {

                ushort usMajorVersion = 0;
                ushort usMinorVersion = 0;


                switch (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware)
                {

                    case CatCommon.ConfigurationData.ConfigurationData.Hardware.C6747:

                        FirmwareMessage.C6747FirmwareMessage firmwareMessage0 = new FirmwareMessage.C6747FirmwareMessage();
                        FirmwareMessage.C6747FirmwareVersion firmwareVersion0 = new FirmwareMessage.C6747FirmwareVersion();


                        firmwareMessage0.ReadAppFirmwareVersionSector(ref firmwareVersion0);

                        // Integer division gives the major part; the minor part is the remainder
                        // left after subtracting major times 100.
                        usMajorVersion = (ushort)(firmwareVersion0.OverallVersion / 100);
                        usMinorVersion = ((ushort)((long)firmwareVersion0.OverallVersion - (usMajorVersion * 100)));

                        break;

                    case CatCommon.ConfigurationData.ConfigurationData.Hardware.C6748:
                        FirmwareMessage.C6748FirmwareMessage firmwareMessage1 = new FirmwareMessage.C6748FirmwareMessage();
                        FirmwareMessage.C6748FirmwareVersion firmwareVersion1 = new FirmwareMessage.C6748FirmwareVersion();


                        firmwareMessage1.ReadAppFirmwareVersionSector(ref firmwareVersion1);

                        usMajorVersion = (ushort)(firmwareVersion1.OverallVersion / 100);
                        usMinorVersion = (ushort)((long)firmwareVersion1.OverallVersion - (usMajorVersion * 100));

                        break;
                                                
                }

                // Overwrites the unit schema in the connection manager, so the next comparison
                // against the PC schema in Run sees the new version.
                ConnectionManager.ConnectionManager.Instance.UnitSchema.Major = usMajorVersion;
                ConnectionManager.ConnectionManager.Instance.UnitSchema.Minor = usMinorVersion;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.ReadCatFirmwareVersion", ex);
            }

            return iResult;
        }

        /// <summary>
        /// Reads the CFI first and stops on a non-zero result. It then reads the
        /// UpdatedConfiguration sector; if that configuration is invalid, the factory sector is
        /// read and written back into UpdatedConfiguration. Next it writes unitConfiguration,
        /// paired with a newly constructed UnitUserInformation rather than one read from the unit,
        /// into UpdatedConfiguration. Last it writes the settings pair into UserSettings. Every
        /// non-zero result returns at once, and an exception is logged and returns the last
        /// iResult.
        /// </summary>
        private int WriteUnitInformation(CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration unitConfiguration, CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration settingsConfiguration, CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation settingsUserInformation)
        {

            int iResult = 0;

            try
            {
                ConfigurationMessage.ConfigurationMessage configurationMessage = new ConfigurationMessage.ConfigurationMessage();

                //CFI Sector

                iResult = configurationMessage.ReadCFI();

                if (iResult != 0) return iResult;

	            CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration configuration = new CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration();
                CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation userInformation = new CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation();
                iResult = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, ref configuration, ref userInformation);
                bool isValid = configuration.IsValid();


                // Recovery copies the factory configuration over the updated block before the new
                // configuration is written, so the write below always lands on a block that was
                // read, or restored, first.
                if (isValid == false)
                {
                    // invalid configuration - restore returning in the process
                    string szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.InvalidConfigurationRecovery", "Invalid Configuration Recovery");
                    SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Error);
                    iResult = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.FactoryConfiguration, ref configuration, ref userInformation);
                    if (iResult != 0) return iResult;

                    iResult = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, configuration, userInformation);
                    if (iResult != 0) return iResult;

                }
                

	            //withExtendedConfiguration update...
                CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation unitUserInformation = new CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation();
	            //write updated configuration
                iResult = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, unitConfiguration, unitUserInformation);
                // The user settings sector is only written after the updated configuration write
                // succeeded.
                if (iResult != 0) return iResult;

                //write user output configuration, note new temperature values
                iResult = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UserSettings, settingsConfiguration, settingsUserInformation);
                if (iResult != 0) return iResult;


            }
            catch (Exception ex)
            {

                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationProcess.WriteUnitInformation", ex);

            }


            return iResult;
        }
        /// <summary>
        /// Polls the shared Cancel flag, which is set outside this class. On cancel it shows a
        /// warning, sets Status false and returns true, leaving the caller to return. It has no
        /// effect on a step already in progress, only between stages.
        /// </summary>
        private bool IsThreadCancelled()
        {
            if (ValidationFormData.ValidationFormData.Instance.Cancel)
            {
                string szMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.EcertCancelled", "eCert™ Cancelled");
                SystemMessageData.SytemMessageData.Instance.Text(szMessage, SystemMessageData.SytemMessageData.Message.Warning);
                ValidationFormData.ValidationFormData.Instance.Status = false;
                return true;
            }

            return false;
        }


        #endregion
    }
}
