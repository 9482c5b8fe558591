/*
 * Uploads data logs from a connected unit on a worker thread and merges them into the log and
 * index files kept per serial number. Run checks the stop event, the connection's security check,
 * the unit information and the logging setting, then calls UploadDataLogRecords, which picks logs
 * from the connection's control list by transfer mode and has UploadDataLogRecord read each log's
 * sectors over USB, verify a word checksum and decode records into the shared DataLogFormData
 * list. When that returns zero, Run rewrites both files from the list; DataLogFormData.Status
 * reports the outcome.
 */
using System;
using System.Text;

using System.Windows;
using System.Windows.Forms;      // Handle form controls

using System.Threading;          // Threads

namespace CatManager.DataLogForm.TransferProcess
{
    class TransferProcess
    {
        #region Variables

        private ManualResetEvent mEventStop;        // Thread break
        private ManualResetEvent mEventStopped;     // Thread signal

        private DataLogForm mForm;                  // Form

        #endregion Variables

        #region Constructors

        public TransferProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, DataLogForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
        }

        #endregion Constructors

        #region Thread

        public void Run()
        {
            try
            {
                string strMessage = string.Empty;

                strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.TransferProcess.TransferStarted", "Transfer Started");
                SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Information);

                // Checked once, before any unit access; past this point the transfer runs to its
                // end or to an error return without polling the stop event again.
                if (IsThreadCancelled())
                {
                    return;
                }

                // Status turns true here; only the security, unit-information and logging-disabled
                // returns below set it back to false.
                DataLogFormData.DataLogFormData.Instance.Status = true;

                strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.TransferProcess.ReadingUnitInformation", "Reading Unit Information");
                SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Information);

                int iResult = 0;
                // This return posts no error message here; the finally block still posts the
                // completion message.
                if (!ConnectionManager.ConnectionManager.Instance.SecurityCheck())
                {
                    DataLogFormData.DataLogFormData.Instance.Status = false;
                    return;
                }

                CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration uc = new CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration();
                CatCommon.ConfigurationData.ConfigurationData.UnitConfigurationSettings ucs = new CatCommon.ConfigurationData.ConfigurationData.UnitConfigurationSettings();

                // Any nonzero result ends the transfer with the two error messages below.
                iResult = CommonMessage.CommonMessage.ReadUnitInformation(ref uc, ref ucs);
                if (iResult != 0)
                {
                    strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.TransferProcess.ErrorReadingDataLogs", "Error Reading Data Logs");
                    SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Error);
                    strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.TransferProcess.PleaseReconnect", "Please Reconnect and Try Again");
                    SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Error);
                    DataLogFormData.DataLogFormData.Instance.Status = false;
                    return;
                }

                // The configuration is read from the connection's UnitHeader; a unit with logging
                // disabled ends the transfer with a warning.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DataLogging == CatCommon.ConfigurationData.ConfigurationData.DataLogging.DISABLED)
                {
                    strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.TransferProcess.NonLoggingCatDetected", "Non Logging C.A.T-4 Detected");
                    SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Warning);
                    DataLogFormData.DataLogFormData.Instance.Status = false;
                    return;
                }

                strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.TransferProcess.ReadingDataLogs", "Reading Data Logs");
                SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Information);

                // Zero means the record list is ready to merge; UploadDataLogRecords can turn a
                // failing upload's code into zero when records were collected.
                iResult = UploadDataLogRecords();

                if (iResult == 0)
                {
                    // The serial number bytes are decoded as ASCII and NUL characters trimmed from
                    // both ends, so a field of five characters followed by three zero bytes gives
                    // a five-character name used for both file names.
                    string strSerialNumber = System.Text.Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');
                    CatCommon.CatLoggingData.CatData.Instance.LogFileCheck(strSerialNumber);
                    string strLogFile = CatCommon.CatLoggingData.CatLoggingData.FileName(strSerialNumber);
                    string striLogFile = CatCommon.CatLoggingData.CatLoggingIndexData.FileName(strSerialNumber);
                    // Both existing files are loaded into CatData first, so the delete and adds
                    // below act on what was already stored and days not in this transfer are
                    // written back unchanged.
                    CatCommon.CatLoggingData.CatData.Instance.ReadLoggingFile(strLogFile);
                    CatCommon.CatLoggingData.CatData.Instance.ReadLoggingIndexFile(striLogFile);

                    // A day transferred again replaces the records stored for it, so each record
                    // is kept once.
                    CatCommon.CommonData.DateFormat clsDateFormat = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();
                    // Each record contributes its date in the registry date format, so a day with
                    // many records appears in the list as many times.
                    CatCommon.CatLoggingData.CatData.Instance.LoggingData.Delete(DataLogFormData.DataLogFormData.Instance.DataLog.DataLogRecordList.ConvertAll(dlr => dlr.LocatorData.DateRTC.ConvertDateToString(clsDateFormat)));

                    foreach (CatCommon.CatLoggingData.UnitLoggingData dlr in DataLogFormData.DataLogFormData.Instance.DataLog.DataLogRecordList)
                    {
                        // The new UnitLoggingData is given only LocatorData, GpsData and UserData
                        // from the uploaded record before it is added.
                        CatCommon.CatLoggingData.UnitLoggingData uld = new CatCommon.CatLoggingData.UnitLoggingData();

                        uld.LocatorData = dlr.LocatorData;
                        uld.GpsData     = dlr.GpsData;
                        uld.UserData    = dlr.UserData;

                        CatCommon.CatLoggingData.CatData.Instance.LoggingData.Add(uld);
                        // Add is called once per record; the index keeps each day once.
                        CatCommon.CatLoggingData.CatData.Instance.LoggingIndexData.Add(uld.LocatorData.DateRTC);
                    }

                    // Both files are written whenever the upload returned zero, including when the
                    // record list is empty.
                    CatCommon.CatLoggingData.CatData.Instance.LoggingData.Write(strLogFile);
                    CatCommon.CatLoggingData.CatData.Instance.LoggingIndexData.Write(striLogFile);
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("TransferProcess.Run", ex);
            }
            finally
            {
                // Runs after each early return above and after a logged exception, so the form's
                // transfer-finished delegate is reached on all these paths.
                string strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.TransferProcess.DataLogTransferComplete", "Data Log Transfer Complete");
                SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Information);
                SystemMessageData.SytemMessageData.Instance.Divider(SystemMessageData.SytemMessageData.Message.Information);

                if (mForm != null)
                {
                    // Invoke needs a created window handle and runs the delegate on the UI thread,
                    // blocking until it returns.
                    if (mForm.IsHandleCreated)
                    {
                        mForm.Invoke(mForm.mTransferThreadFinished);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the connection's DataLogControlList in order; each selected log's result
        /// overwrites iResult, so only the last upload's code survives, and the final check turns
        /// it into zero as soon as one record is in the list. Example: three logs returning 0, 0
        /// and -5, with records from the first two, give 0.
        /// </summary>
        private int UploadDataLogRecords()
        {
            int iResult = 0;

            try
            {
                string strMessage = string.Empty;

                // An empty control list still clears the records and returns zero, so Run goes on
                // to rewrite the files with nothing added.
                if (ConnectionManager.ConnectionManager.Instance.DataLogControlList.Count == 0)
                {
                    DataLogFormData.DataLogFormData.Instance.DataLog.DataLogRecordList.Clear();
                    return iResult;
                }

                // The record list is cleared before each transfer, so records left over from an
                // earlier transfer are never merged again.
                DataLogFormData.DataLogFormData.Instance.DataLog.DataLogRecordList.Clear();

                CatCommon.CommonData.DateFormat clsDateFormat = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();

                foreach (CatCommon.CatLoggingData.DataLogControl dlc in ConnectionManager.ConnectionManager.Instance.DataLogControlList)
                {
                    // Invalid entries are reported with their date but neither change iResult nor
                    // stop the loop.
                    if (dlc.IsValid())
                    {
                        // In All mode every valid log is uploaded; otherwise only a log whose
                        // date, formatted with the registry date format, equals an entry of
                        // DragAndDropList under string.Compare.
                        if (DataLogFormData.DataLogFormData.Instance.DataLog.TransferMode == DataLogFormData.TransferMode.All || DataLogFormData.DataLogFormData.Instance.DataLog.DragAndDropList.Exists(f => string.Compare(f, dlc.DateRTC.ConvertDateToString(clsDateFormat)) == 0))
                        {
                            // The count is one more than the inclusive sector range: for sectors
                            // 10 to 12 it is 12 - 10 + 2 = 4, and UploadDataLogRecord reads the
                            // first word of the last requested sector as the checksum.
                            iResult = UploadDataLogRecord(dlc.DateRTC, (UInt32)dlc.SectorStart, (UInt32)(dlc.SectorEnd - dlc.SectorStart + 2));
                        }
                    }
                    else
                    {
                        strMessage = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.TransferProcess.ErrorUploadingDataLog", "Error Uploading Data Log") + " - " + dlc.DateRTC.ConvertDateToString(clsDateFormat);
                        SystemMessageData.SytemMessageData.Instance.Text(strMessage, SystemMessageData.SytemMessageData.Message.Error);
                    }
                }

                if (DataLogFormData.DataLogFormData.Instance.DataLog.DataLogRecordList.Count > 0)
                {
                    iResult = 0;
                }

            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("TransferProcess.UploadDataLogRecords", ex);
            }

            return iResult;
        }

        /// <summary>
        /// Splits the low four bits of the audio byte into 0/1 flags: bit 0 power, bit 1 radio, bit
        /// 2 Genny33, bit 3 GennyHF; higher bits are ignored. Example: 0x0A sets radio and GennyHF
        /// to 1 and the other two to 0.
        /// </summary>
        private void GetAudioBits(byte byteAudioData, ref byte bytePowerIndicator, ref byte byteRadioIndicator, ref byte byteGenny33Indicator, ref byte byteGennyHFIndicator)
        {
            // All outputs start at 0, so only set bits produce a 1 whatever values the caller
            // passed in.
            bytePowerIndicator  = 0;
            byteRadioIndicator  = 0;
            byteGenny33Indicator  = 0;
            byteGennyHFIndicator  = 0;

            byte byte0x0000 = 0x0;
            byte mask = (byte)0x01;
            byte byteResult = byteAudioData;

            byteResult &= mask;
            if (byteResult != byte0x0000) { bytePowerIndicator = 1; }

            mask = (byte)0x02;
            byteResult = byteAudioData;
            byteResult &= mask;
            if (byteResult != byte0x0000) { byteRadioIndicator = 1; }

            mask = (byte)0x04;
            byteResult = byteAudioData;
            byteResult &= mask;
            if (byteResult != byte0x0000) { byteGenny33Indicator = 1; }

            mask = (byte)0x08;
            byteResult = byteAudioData;
            byteResult &= mask;
            if (byteResult != byte0x0000) { byteGennyHFIndicator = 1; }
        }

        /// <summary>
        /// Requests u32NoSectors sectors from u32StartSector, reads them one 512-byte sector at a
        /// time into one buffer, compares a 32-bit word sum with the first word of the last sector,
        /// and decodes the rest into records appended to the shared list. Returns the first nonzero
        /// USB result, -5 on a checksum mismatch, or else the last ConvertToRecord result (zero if
        /// none ran).
        /// </summary>
        private int UploadDataLogRecord(CatCommon.CommonData.Date date, UInt32 u32StartSector, UInt32 u32NoSectors)
        {
            int iResult = 0;

            try
            {
                uint u32SectorSize = 512;
                // Size of the whole reply, e.g. 4 sectors give 2048 bytes; u32SectorSize holds the
                // same 512.
                UInt32 iNumByteToRead = u32NoSectors * 512;

                // Prepares the USB interface's shared command and response buffers before the
                // command words are written into them.
                CatCommon.UsbInterface.UsbInterface.ResetMessageBuffers();
                CatCommon.UsbInterface.UsbInterface.InitCommandMessage();
                CatCommon.UsbInterface.UsbInterface.InitResponseMessage();

                UInt32 u32NoWords = 5;
                UInt32 u32ObjectIndex = 3;

                // Command layout: word 0 is the word count, word 1 the object index, words 2 to 4
                // the operation, start sector and sector count.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(0, u32NoWords);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(1, u32ObjectIndex);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(2, 304u);     // sector operation
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(3, u32StartSector);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(4, u32NoSectors);

                // The word after the five command words is their wrapping unsigned sum; for start
                // sector 10 and 4 sectors it is 5 + 3 + 304 + 10 + 4 = 326.
                UInt32 u32CheckSum = 0;
                for (UInt32 u32I = 0; u32I < u32NoWords; u32I++)
                {
                    u32CheckSum += CatCommon.UsbInterface.UsbInterface.GetCommandMessage((int)u32I);
                }
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage((int)u32NoWords, u32CheckSum);

                // write start time
                DateTime dtStart       = new DateTime();
                dtStart         = DateTime.Now;

                // iResult is still zero here, so the command is always written; each later step
                // runs only while results stay zero.
                if (iResult == 0)
                {
                    iResult = CatCommon.UsbInterface.UsbInterface.WriteMessage();
                }

                // Sized for every requested sector, the checksum sector included.
                byte[] byResponseMessage = new byte[iNumByteToRead];

                UInt32 iNumByteReceived = 0;
                UInt32 iCount           = 0;
                // Reading stops at the first nonzero ReadBytes result, leaving iCount below
                // u32NoSectors and that code in iResult.
                while ((iResult == 0) && (iCount < u32NoSectors))
                {
                    byte[] byData = new byte[u32SectorSize];
                    // Each call asks for one sector with a timeout argument of 3000.
                    iResult = CatCommon.UsbInterface.UsbInterface.ReadBytes(ref byData, u32SectorSize, 3000);

                    int iI = 0;
                    // Copies the sector to offset iNumByteReceived in the reply buffer; that
                    // offset advances only after a successful read.
                    foreach (byte byD in byData)
                    {
                        byResponseMessage[iNumByteReceived + iI] = byD;
                        iI++;
                    }

                    if (iResult == 0)
                    {
                        iCount++;
                        iNumByteReceived += u32SectorSize;
                    }
                }

                if (iResult == 0)
                {
                    // get end time
                    DateTime dtEnd       = new DateTime();
                    dtEnd                = DateTime.Now;

                    // get the receive time
                    TimeSpan ts          = dtEnd.Subtract(dtStart);

                    uint sum        = 0;
                    uint checksum   = 0;
                    // The summed area is every sector but the last. With 4 sectors, numwords = 3 *
                    // 512 / 4 = 384, the checksum is read at byte 1536 and bytes 0 to 1535 are
                    // summed.
                    uint numwords   = ((u32NoSectors-1) * u32SectorSize) / 4;

                    checksum           = CatCommon.UsbInterface.UsbMessage.ConvertToUint32(byResponseMessage, numwords * 4);

                    // sum 'N' 4 byte words
                        for (UInt32 i = 0; i < (4 * numwords); i += 4)
                    {
                        // uint addition wraps on overflow in the default unchecked context, so the
                        // sums are compared modulo 2^32.
                        uint value          = CatCommon.UsbInterface.UsbMessage.ConvertToUint32(byResponseMessage, i);
                        sum += value;
                    }

                    // A mismatch returns -5 at once; no records from this log are decoded or added.
                    if (checksum != sum)
                    {
                        iResult = -5;
                        return iResult;
                    }

                    CatCommon.CommonData.DateFormat clsDateFormat = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();
                    // The log's date in the registry format, the same text the drag-and-drop
                    // filter compares with; it prefixes every record's Description.
                    string strDescription = date.ConvertDateToString(clsDateFormat);
                    // tmPrev starts at midnight of the log's date, so the first record gets #1
                    // unless its time is within one second of midnight.
                    DateTime tmPrev       = new DateTime((int)date.Year, (int)date.Month, (int)date.Day, 0, 0, 0);
                    // Numbers runs of records in Description: it grows when a record is more than
                    // one second after the previous added record. Records at 09:00:00, 09:00:01
                    // and 09:00:05 give #1, #1 and #2.
                    int iIndex            = 0;

                    // i steps through the summed data area by the record length of the product
                    // type; the checksum sector is not decoded.
                    for (int i = 0; i < (4 * numwords); )
                    {
                        // The product type is read from the unit's current configuration for each
                        // record; CAT4LOGGING and CAT4BT use the Cat4LoggingData layout.
                        if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4LOGGING ||
                            ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4BT)
                        {
                            CatCommon.CatLoggingData.Cat4LoggingData cat4loggingdata = new CatCommon.CatLoggingData.Cat4LoggingData();

                            iResult = CatCommon.CatLoggingData.Cat4LoggingData.ConvertToRecord(byResponseMessage, i, ref cat4loggingdata);

                            // Only records that pass IsValid with a zero conversion result are
                            // added, and only those move tmPrev; i advances either way.
                            if (cat4loggingdata.IsValid() && iResult == 0)
                            {
                                CatCommon.CatLoggingData.UnitLoggingData dlr = new CatCommon.CatLoggingData.UnitLoggingData();
                                DateTime tmRTC = new DateTime((int)cat4loggingdata.DateRTC.Year, (int)cat4loggingdata.DateRTC.Month, (int)cat4loggingdata.DateRTC.Day, (int)cat4loggingdata.TimeRTC.Hour, (int)cat4loggingdata.TimeRTC.Minute, (int)cat4loggingdata.TimeRTC.Second);

                                // Times are whole seconds, so a gap of exactly one second stays in
                                // the same run and two or more seconds starts the next number.
                                if ((tmRTC - tmPrev).TotalSeconds > 1)
                                {
                                    iIndex++;
                                }

                                dlr.LocatorData.Version = cat4loggingdata.Version;

                                dlr.LocatorData.DateRTC = cat4loggingdata.DateRTC;
                                dlr.LocatorData.TimeRTC = cat4loggingdata.TimeRTC;

                                dlr.LocatorData.Depth          = cat4loggingdata.Depth;
                                dlr.LocatorData.SignalStrength = cat4loggingdata.SignalStrength;

                                dlr.LocatorData.PowerSignal = cat4loggingdata.PowerSignal;
                                dlr.LocatorData.RadioSignal = cat4loggingdata.RadioSignal;
                                dlr.LocatorData.Genny33Signal = cat4loggingdata.Genny32Signal;
                                dlr.LocatorData.GennyHFSignal = cat4loggingdata.Genny64Signal;

                                dlr.LocatorData.SensitivityControl = cat4loggingdata.SensitivityPot;
                                dlr.LocatorData.OperatingMode      = cat4loggingdata.OperatingMode;

                                dlr.LocatorData.LineSondeDepth = cat4loggingdata.LineSondeDepth;
                                dlr.LocatorData.UserStrikeAlert = cat4loggingdata.UserStrikeAlert;
                                dlr.LocatorData.SwingWarningRaised = cat4loggingdata.SwingWarningRaised;
                                dlr.LocatorData.StrikeAlertWarningRaised = cat4loggingdata.StrikeAlertWarningRaised;
                                dlr.LocatorData.BatteryStatus = cat4loggingdata.BatteryStatus;
                                dlr.LocatorData.DOPStatus = cat4loggingdata.DOPStatus;
                                dlr.LocatorData.OverloadWarning = cat4loggingdata.OverloadWarning;
                                dlr.LocatorData.BladeAngle = cat4loggingdata.BladeAngle;
                                dlr.LocatorData.PaddleAngle = cat4loggingdata.PaddleAngle;
                                byte bytePowerAudioIndicator = 0;
                                byte byteRadioAudioIndicator = 0;
                                byte byteGenny33AudioIndicator = 0;
                                byte byteGennyHFAudioIndicator = 0;
                                GetAudioBits(cat4loggingdata.AudioIndicator, ref bytePowerAudioIndicator, ref byteRadioAudioIndicator, ref byteGenny33AudioIndicator, ref byteGennyHFAudioIndicator);
                                dlr.LocatorData.PowerAudioIndicator = bytePowerAudioIndicator;
                                dlr.LocatorData.RadioAudioIndicator = byteRadioAudioIndicator;
                                dlr.LocatorData.Genny33AudioIndicator = byteGenny33AudioIndicator;
                                dlr.LocatorData.GennyHFAudioIndicator = byteGennyHFAudioIndicator;
                                dlr.LocatorData.Register1 = cat4loggingdata.Register1;
                                dlr.LocatorData.Register2 = cat4loggingdata.Register2;
                                dlr.LocatorData.Register3 = cat4loggingdata.Register3;
                                dlr.LocatorData.Register4 = cat4loggingdata.Register4;

                                // Plant number and free text come from the unit's current
                                // settings, not from the log, so every record of a transfer
                                // carries the same values.
                                byte[] byPlantNumberU8 = CatCommon.Utilities.Utilities.ConvertArrayU16toU8(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.PlantNumber);
                                byte[] byFreeTextU8    = CatCommon.Utilities.Utilities.ConvertArrayU16toU8(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.FreeText);

                                dlr.UserData.Description = strDescription + " #" + iIndex.ToString();
                                // Encoding.Unicode decodes the bytes as UTF-16 little-endian; NUL
                                // padding is trimmed from both ends.
                                dlr.UserData.PlantNumber = System.Text.Encoding.Unicode.GetString(byPlantNumberU8).Trim('\0');
                                dlr.UserData.FreeText    = System.Text.Encoding.Unicode.GetString(byFreeTextU8).Trim('\0');

                                DataLogFormData.DataLogFormData.Instance.DataLog.AddDataLogRecord(dlr);
                                tmPrev = tmRTC;
                            }

                            // Advances by the fixed record length even for rejected records, so
                            // the next offset is still a record boundary.
                            i += CatCommon.CatLoggingData.Cat4LoggingData.Length;
                        }
                        else if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4GPSBT ||
                                 ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4GPSBT)
                        {
                            // This layout adds RtcUpdated and the GPS fields to the locator values
                            // copied as in the branch above.
                            CatCommon.CatLoggingData.Cat4LoggingGpsData cat4loggingdata = new CatCommon.CatLoggingData.Cat4LoggingGpsData();

                            iResult = CatCommon.CatLoggingData.Cat4LoggingGpsData.ConvertToRecord(byResponseMessage, i, ref cat4loggingdata);

                            if (cat4loggingdata.IsValid() && iResult == 0)
                            {
                                CatCommon.CatLoggingData.UnitLoggingData dlr = new CatCommon.CatLoggingData.UnitLoggingData();
                                DateTime tmRTC = new DateTime((int)cat4loggingdata.DateRTC.Year, (int)cat4loggingdata.DateRTC.Month, (int)cat4loggingdata.DateRTC.Day, (int)cat4loggingdata.TimeRTC.Hour, (int)cat4loggingdata.TimeRTC.Minute, (int)cat4loggingdata.TimeRTC.Second);

                                if ((tmRTC - tmPrev).TotalSeconds > 1)
                                {
                                    iIndex++;
                                }

                                dlr.LocatorData.Version = cat4loggingdata.Version;

                                dlr.LocatorData.DateRTC = cat4loggingdata.DateRTC;
                                dlr.LocatorData.TimeRTC = cat4loggingdata.TimeRTC;

                                dlr.LocatorData.RTCUpdated = cat4loggingdata.RtcUpdated;

                                dlr.LocatorData.Depth = cat4loggingdata.Depth;
                                dlr.LocatorData.SignalStrength = cat4loggingdata.SignalStrength;

                                dlr.LocatorData.PowerSignal = cat4loggingdata.PowerSignal;
                                dlr.LocatorData.RadioSignal = cat4loggingdata.RadioSignal;
                                dlr.LocatorData.Genny33Signal = cat4loggingdata.Genny32Signal;
                                dlr.LocatorData.GennyHFSignal = cat4loggingdata.Genny64Signal;

                                dlr.LocatorData.SensitivityControl = cat4loggingdata.SensitivityPot;
                                dlr.LocatorData.OperatingMode      = cat4loggingdata.OperatingMode;

                                dlr.LocatorData.LineSondeDepth = cat4loggingdata.LineSondeDepth;
                                dlr.LocatorData.UserStrikeAlert = cat4loggingdata.UserStrikeAlert;
                                dlr.LocatorData.SwingWarningRaised = cat4loggingdata.SwingWarningRaised;
                                dlr.LocatorData.StrikeAlertWarningRaised = cat4loggingdata.StrikeAlertWarningRaised;
                                dlr.LocatorData.BatteryStatus = cat4loggingdata.BatteryStatus;
                                dlr.LocatorData.DOPStatus = cat4loggingdata.DOPStatus;
                                dlr.LocatorData.OverloadWarning = cat4loggingdata.OverloadWarning;
                                dlr.LocatorData.BladeAngle = cat4loggingdata.BladeAngle;
                                dlr.LocatorData.PaddleAngle = cat4loggingdata.PaddleAngle;
                                byte bytePowerAudioIndicator = 0;
                                byte byteRadioAudioIndicator = 0;
                                byte byteGenny33AudioIndicator = 0;
                                byte byteGennyHFAudioIndicator = 0;
                                GetAudioBits(cat4loggingdata.AudioIndicator, ref bytePowerAudioIndicator, ref byteRadioAudioIndicator, ref byteGenny33AudioIndicator, ref byteGennyHFAudioIndicator);
                                dlr.LocatorData.PowerAudioIndicator = bytePowerAudioIndicator;
                                dlr.LocatorData.RadioAudioIndicator = byteRadioAudioIndicator;
                                dlr.LocatorData.Genny33AudioIndicator = byteGenny33AudioIndicator;
                                dlr.LocatorData.GennyHFAudioIndicator = byteGennyHFAudioIndicator;
                                dlr.LocatorData.Register1 = cat4loggingdata.Register1;
                                dlr.LocatorData.Register2 = cat4loggingdata.Register2;
                                dlr.LocatorData.Register3 = cat4loggingdata.Register3;
                                dlr.LocatorData.Register4 = cat4loggingdata.Register4;

                                // Only this branch fills GpsData; records from the other branch
                                // leave it as constructed.
                                dlr.GpsData.Year = cat4loggingdata.Year;
                                dlr.GpsData.Month = cat4loggingdata.Month;
                                dlr.GpsData.Day = cat4loggingdata.Day;
                                dlr.GpsData.UTC = cat4loggingdata.UTC;
                                dlr.GpsData.HorizontalDilution = cat4loggingdata.HorizontalDilution;
                                dlr.GpsData.Altitude = cat4loggingdata.Altitude;
                                dlr.GpsData.GeoID = cat4loggingdata.GeoID;

                                dlr.GpsData.DGPSTime = cat4loggingdata.DGPSTime;
                                dlr.GpsData.DGPSID = cat4loggingdata.DGPSID;
                                dlr.GpsData.GeoIDUnits = cat4loggingdata.GeoIDUnits;
                                dlr.GpsData.GPSFix = cat4loggingdata.GPSFix;
                                dlr.GpsData.NumberSatellites = cat4loggingdata.NumberSatellites;
                                dlr.GpsData.AltitudeUnits = cat4loggingdata.AltitudeUnits;

                                dlr.GpsData.Latitude = cat4loggingdata.Latitude;
                                dlr.GpsData.Longitude = cat4loggingdata.Longitude;

                                dlr.GpsData.TimeReference = cat4loggingdata.TimeReference;
                                dlr.GpsData.Heading = cat4loggingdata.Heading;
                                dlr.GpsData.GroundSpeed = cat4loggingdata.GroundSpeed;

                                byte[] byPlantNumberU8 = CatCommon.Utilities.Utilities.ConvertArrayU16toU8(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.PlantNumber);
                                byte[] byFreeTextU8 = CatCommon.Utilities.Utilities.ConvertArrayU16toU8(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.FreeText);

                                dlr.UserData.Description = strDescription + " #" + iIndex.ToString();
                                dlr.UserData.PlantNumber = System.Text.Encoding.Unicode.GetString(byPlantNumberU8).Trim('\0');
                                dlr.UserData.FreeText = System.Text.Encoding.Unicode.GetString(byFreeTextU8).Trim('\0');

                                DataLogFormData.DataLogFormData.Instance.DataLog.AddDataLogRecord(dlr);
                                tmPrev = tmRTC;
                            }

                            // Steps by the GPS record length so offsets follow this layout.
                            i += CatCommon.CatLoggingData.Cat4LoggingGpsData.Length;
                        }
                        else
                        {
                            // Any other product type ends decoding with no records added for this
                            // log, and iResult stays zero after a matching checksum.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("TransferProcess.UploadDataLogRecord", ex);
            }

            return iResult;
        }

        private bool IsThreadCancelled()
        {
            // Polls the stop event without waiting; a set event is acknowledged by setting
            // mEventStopped before returning true.
            if (mEventStop.WaitOne(0, true))
            {
                mEventStopped.Set();
                return true;
            }

            return false;
        }

        #endregion Thread
    }
}
