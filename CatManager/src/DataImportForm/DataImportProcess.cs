/*
 * Imports exported CSV logging files into the per-unit logging data held in CatData.Instance, on a
 * worker thread entered through Run. RunImport lists the serial-number folders under the export
 * folder and keeps only those with an entry in the import list read by ImportData.Read. For each
 * kept folder it loads the existing logging and index files, then picks each CSV whose
 * name-encoded UTC time, converted to the chosen display time zone, falls on one of the entry's
 * selected dates. Every data row of a picked file is parsed into a UnitLoggingData and added with
 * its date; both files are written and the source is archived. Run logs any exception and then
 * tells the form, on its UI thread, that the import has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using CatCommon.CatLoggingData;
using CatCommon.CatRegistry;
using CatCommon.ExceptionLog;
using CatCommon.ImportData;
using CatCommon.Utilities;

namespace CatManager.DataImportForm
{
    /// <summary>
    /// Holds the two events and the owning form handed in by the form that starts the import
    /// thread.
    /// </summary>
    class DataImportProcess
    {
        /// <summary>
        /// Stop request polled by IsThreadCancelled without blocking.
        /// </summary>
        ManualResetEvent mEventStop;
        /// <summary>
        /// Set by IsThreadCancelled once the stop request has been seen.
        /// </summary>
        ManualResetEvent mEventStopped;
        /// <summary>
        /// Owning form, used for the cancel flag read after each folder and for the completion
        /// callback.
        /// </summary>
        DataImportForm mForm;

        public DataImportProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, DataImportForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
        }

        /// <summary>
        /// Thread entry point: any exception that escapes RunImport is logged instead of ending the
        /// process. The finally block posts mImportThreadFinished through Invoke, which blocks
        /// until the UI thread has run it. This happens only when the form exists and its window
        /// handle has been created, because Invoke needs a handle.
        /// </summary>
        public void Run()
        {
            try
            {
                RunImport();
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("DataImportProcess.Run", e);
            }
            finally
            {
                if (mForm != null && mForm.IsHandleCreated)
                    mForm.Invoke(mForm.mImportThreadFinished);
            }
        }


        /// <summary>
        /// Can also be called directly, but then nothing notifies the form when it finishes. Any
        /// parse or file error that is not caught locally reaches the outer catch, which logs it
        /// and ends the whole import, leaving later folders unprocessed.
        /// </summary>
        public void RunImport()
        {
            try
            {
                /* Get serial number folders */
                string sFolderPath = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.Export);

                string[] dirs;
                /* Get all Cat folders */
                try
                {
                    // Each subfolder name is treated as a serial number with its "/" removed; see
                    // the conversion below.
                    dirs = Directory.GetDirectories(sFolderPath);
                }
                catch (Exception e)
                {
                    ExceptionLog.Instance.Write("DataImportForm.PopulateDataGrid1", e);
                    // Without a folder list there is nothing to import, so the method returns
                    // after logging.
                    return;
                }

                /* Get time zone for selection */
                string szTimeZone = string.Empty;
                // The registry holds the time zone as a display name, which is matched exactly,
                // including case, against the system zones. If nothing matches, the local zone
                // stays selected.
                CatRegistry.Instance.GetTimeZone(ref szTimeZone);
                TimeZoneInfo mDisplayTimeZone = TimeZoneInfo.Local;
                foreach (TimeZoneInfo Tz in TimeZoneInfo.GetSystemTimeZones())
                {
                    if (String.Compare(szTimeZone,Tz.DisplayName)==0)
                    {
                        mDisplayTimeZone = Tz;
                        break;
                    }
                }

                // Get available imports
                List<Import> mAvailableImports = new List<Import>();
                // Fills the list with the imports chosen for processing, each with a SerialNumber
                // and a set of date strings.
                ImportData.Read(ref mAvailableImports);
                

                foreach (string dir in dirs)
                {
                    string szName = Path.GetFileName(dir);
                    // Puts the slash back into the serial number after its first two characters.
                    // For example, a folder named "AB1234" gives "AB/1234". A name shorter than
                    // two characters throws, and the outer catch then ends the import.
                    string szSerialNumber = szName.Substring(0, 2) + "/" + szName.Substring(2);
                    // Takes the first import whose serial number matches. Folders with no match
                    // are skipped entirely, and nothing is written for them.
                    Import importItem = mAvailableImports.Find(delegate(Import item) { return item.SerialNumber == szSerialNumber; });
                    if ((importItem != null))
                    {
                        /* Read logging file */
                        string szSavedLoggingPath = Path.Combine(dir, szName + ".csv");
                        // The unit's stored logging and index files are checked and loaded into
                        // CatData.Instance before this folder's rows are added. The later writes
                        // therefore cover the loaded data plus the new rows.
                        CatData.Instance.LogFileCheck(szSerialNumber);
                        string szLoggingFileName = CatLoggingData.FileName(szSerialNumber);
                        string szLoggingIndexFileName = CatLoggingIndexData.FileName(szSerialNumber);
                        CatData.Instance.ReadLoggingFile(szLoggingFileName);
                        CatData.Instance.ReadLoggingIndexFile(szLoggingIndexFileName);

                        /* Read all csv files */
                        string[] csv;
                        try
                        {
                            // Only CSV files matching this name pattern are considered. A failure
                            // to list them logs and returns from RunImport, so no later folders
                            // are processed.
                            csv = Directory.GetFiles(dir, "10C4*.csv");
                        }
                        catch (Exception e)
                        {
                            ExceptionLog.Instance.Write("DataImportForm.PopulateDataGrid2", e);
                            return;
                        }

                        foreach (string file in csv)
                        {
                            // The unit's own saved logging file, "<folder>.csv", is never imported
                            // as a data file.
                            if (file != szSavedLoggingPath)
                            {
                                string szFileName = Path.GetFileName(file);
                                int iPos = szFileName.IndexOf('_');
                                // Files whose name has no underscore carry no timestamp and are
                                // ignored.
                                if (iPos != -1)
                                {
                                    // Extracts date & time data from filename (UTC time), named
                                    // <serial>_yyyy-MM-dd-HH-mm-ss as the export names its files and
                                    // as the import form reads the date.
                                    int iDateDay = Convert.ToInt32(szFileName.Substring((iPos + 1) + 8, 2));
                                    // Offsets are counted from the character after the underscore:
                                    // year 0–3, month 5–6, day 8–9, hour 11–12, minute 14–15,
                                    // second 17–18. Separators are skipped by position, not
                                    // checked. A name too short or with non-digits there throws
                                    // and ends the import.
                                    int iDateMonth = Convert.ToInt32(szFileName.Substring((iPos + 1) + 5, 2));
                                    int iDateYear = Convert.ToInt32(szFileName.Substring(iPos + 1, 4));
                                    int iTimeHours = Convert.ToInt32(szFileName.Substring((iPos + 1) + 11, 2));
                                    int iTimeMinutes = Convert.ToInt32(szFileName.Substring((iPos + 1) + 14, 2));
                                    int iTimeSeconds = Convert.ToInt32(szFileName.Substring((iPos + 1) + 17, 2));
                                    CatCommon.CommonData.Date dateUtc = new CatCommon.CommonData.Date((Byte)iDateDay, (Byte)iDateMonth, (Int16)iDateYear);
                                    CatCommon.CommonData.Time timeUtc = new CatCommon.CommonData.Time((Byte)iTimeHours, (Byte)iTimeMinutes, (Byte)iTimeSeconds);
                                    CatCommon.CommonData.Date dateLocal = new CatCommon.CommonData.Date();
                                    CatCommon.CommonData.Time timeLocal = new CatCommon.CommonData.Time();
                                    // Converts date from UTC to selected time zone.
                                    CatCommon.Utilities.Utilities.ConvertUTCtoTZ(dateUtc, timeUtc, mDisplayTimeZone, ref dateLocal, ref timeLocal);


                                    // The date is compared in the display time zone, not in UTC. A
                                    // file stamped near midnight UTC can therefore match the next
                                    // or previous day's selection.
                                    string szDate = dateLocal.ConvertDateToString(CatCommon.CommonData.DateFormat.YYYY_MM_DD);
                                    // Only files on a date selected for this serial number are
                                    // read; the others stay in place unarchived.
                                    if (importItem.Dates.Contains(szDate))
                                    {
                                        /* Read from file */
                                        string[] lines = File.ReadAllLines(file);
                                        
                                        /* Check if old format */
                                        if (String.Compare(lines[0], 0, "Software Version,", 0, 17) == 0)
                                        {
                                            /* Update */
                                            CatCommon.Utilities.Utilities.UpgradeCSV(file);

                                            /* Re-read */
                                            lines = File.ReadAllLines(file);
                                        }


                                        /* Populate Logging Data */
                                        bool bFirst = true;
                                        // The first line is a header and is skipped through
                                        // bFirst. Each remaining line must hold at least 28
                                        // semicolon-separated fields, pos[0] to pos[27], or
                                        // indexing throws.
                                        for (int j = 0; j < lines.Length; j++)
                                        {
                                            if (bFirst)
                                            {
                                                bFirst = false;
                                                continue;
                                            }

                                            /* Populate Logging Data */
                                            string[] pos = lines[j].Split(';');
                                            UnitLoggingData unitlog = new UnitLoggingData();
                                            string[] data = pos[0].Split('.');
                                            // The version text "major.minor" becomes
                                            // 100*major+minor; for example, "3.7" gives 307. A
                                            // minor part of 100 or more would overlap the next
                                            // major number.
                                            ushort SVer = (ushort)(100 * Convert.ToUInt16(data[0]) + Convert.ToUInt16(data[1]));
                                            unitlog.LocatorData.Version = new CatCommon.ConfigurationData.ConfigurationData.Schema(SVer);
                                            data = pos[1].Split('-');
                                            // The date field is in day-month-year order, matching
                                            // the (day, month, year) order of the Date
                                            // constructor.
                                            unitlog.LocatorData.DateRTC = new CatCommon.CommonData.Date(Convert.ToByte(data[0]), Convert.ToByte(data[1]), Convert.ToInt16(data[2]));
                                            data = pos[2].Split(':');
                                            unitlog.LocatorData.TimeRTC = new CatCommon.CommonData.Time(Convert.ToByte(data[0]), Convert.ToByte(data[1]), Convert.ToByte(data[2]));
                                            // The depth field may hold a word instead of a number.
                                            // Each word maps to a fixed value: NONE to 65535,
                                            // DISABLED to 65534, IMPERIAL to 65533, METRIC to
                                            // 65532 and INVALID to 19999. Matching is ordinal and
                                            // case-sensitive. Any other text must parse as a
                                            // UInt16 or the import ends.
                                            if (String.Compare(pos[3], "NONE") == 0)
                                            {
                                                unitlog.LocatorData.Depth = UInt16.MaxValue;
                                            }
                                            else if (String.Compare(pos[3], "DISABLED") == 0)
                                            {
                                                unitlog.LocatorData.Depth = UInt16.MaxValue - 1;
                                            }
                                            else if (String.Compare(pos[3], "IMPERIAL") == 0)
                                            {
                                                unitlog.LocatorData.Depth = UInt16.MaxValue - 2;
                                            }
                                            else if (String.Compare(pos[3], "METRIC") == 0)
                                            {
                                                unitlog.LocatorData.Depth = UInt16.MaxValue - 3;
                                            }
                                            else if (String.Compare(pos[3], "INVALID") == 0)
                                            {
                                                unitlog.LocatorData.Depth = 19999;
                                            }
                                            else
                                            {
                                                unitlog.LocatorData.Depth = Convert.ToUInt16(pos[3]);
                                            }
                                            unitlog.LocatorData.SignalStrength = Convert.ToSingle(pos[4]);
                                            unitlog.LocatorData.PowerSignal = Convert.ToSingle(pos[5]);
                                            unitlog.LocatorData.RadioSignal = Convert.ToSingle(pos[6]);
                                            unitlog.LocatorData.Genny33Signal = Convert.ToSingle(pos[7]);
                                            unitlog.LocatorData.GennyHFSignal = Convert.ToSingle(pos[8]);
                                            unitlog.LocatorData.SensitivityControl = Convert.ToSingle(pos[9]);
                                            // Enum.IsDefined with a string is case-sensitive, even
                                            // though Parse is told to ignore case. A value must
                                            // therefore exactly match a member name to be applied;
                                            // otherwise the field keeps whatever value the new
                                            // UnitLoggingData gave it. The same applies to every
                                            // enum field below.
                                            if (Enum.IsDefined(typeof(eOperatingMode), pos[10]))
                                            {
                                                unitlog.LocatorData.OperatingMode = (eOperatingMode)Enum.Parse(typeof(eOperatingMode), pos[10], true);
                                            }
                                            if (Enum.IsDefined(typeof(eLineSondeDepth), pos[11]))
                                            {
                                                unitlog.LocatorData.LineSondeDepth = (eLineSondeDepth)Enum.Parse(typeof(eLineSondeDepth), pos[11], true);
                                            }
                                            if (Enum.IsDefined(typeof(eStrikeAlert), pos[12]))
                                            {
                                                unitlog.LocatorData.UserStrikeAlert = (eStrikeAlert)Enum.Parse(typeof(eStrikeAlert), pos[12], true);
                                            }
                                            if (Enum.IsDefined(typeof(eWarningRaised), pos[13]))
                                            {
                                                unitlog.LocatorData.SwingWarningRaised = (eWarningRaised)Enum.Parse(typeof(eWarningRaised), pos[13], true);
                                            }
                                            if (Enum.IsDefined(typeof(eWarningRaised), pos[14]))
                                            {
                                                unitlog.LocatorData.StrikeAlertWarningRaised = (eWarningRaised)Enum.Parse(typeof(eWarningRaised), pos[14], true);
                                            }
                                            if (Enum.IsDefined(typeof(eBatteryStatus), pos[15]))
                                            {
                                                unitlog.LocatorData.BatteryStatus = (eBatteryStatus)Enum.Parse(typeof(eBatteryStatus), pos[15], true);
                                            }
                                            if (Enum.IsDefined(typeof(eDOPStatus), pos[16]))
                                            {
                                                unitlog.LocatorData.DOPStatus = (eDOPStatus)Enum.Parse(typeof(eDOPStatus), pos[16], true);
                                            }
                                            if (Enum.IsDefined(typeof(eOverloadWarning), pos[17]))
                                            {
                                                unitlog.LocatorData.OverloadWarning = (eOverloadWarning)Enum.Parse(typeof(eOverloadWarning), pos[17], true);
                                            }
                                            // Angles are parsed as signed bytes (-128 to 127) and
                                            // audio indicators as unsigned bytes (0 to 255).
                                            // Out-of-range text throws and ends the import.
                                            unitlog.LocatorData.BladeAngle = Convert.ToSByte(pos[18]);
                                            unitlog.LocatorData.PaddleAngle = Convert.ToSByte(pos[19]);
                                            unitlog.LocatorData.PowerAudioIndicator = Convert.ToByte(pos[20]);
                                            unitlog.LocatorData.RadioAudioIndicator = Convert.ToByte(pos[21]);
                                            unitlog.LocatorData.Genny33AudioIndicator = Convert.ToByte(pos[22]);
                                            unitlog.LocatorData.GennyHFAudioIndicator = Convert.ToByte(pos[23]);
                                            unitlog.LocatorData.Register1 = Convert.ToSingle(pos[24]);
                                            unitlog.LocatorData.Register2 = Convert.ToSingle(pos[25]);
                                            unitlog.LocatorData.Register3 = Convert.ToSingle(pos[26]);
                                            unitlog.LocatorData.Register4 = Convert.ToSingle(pos[27]);
                                            // Each row adds one logging record plus its RTC date
                                            // to the index, so both collections grow together.
                                            CatData.Instance.LoggingData.Add(unitlog);
                                            CatData.Instance.LoggingIndexData.Add(unitlog.LocatorData.DateRTC);
                                        }

                                        // Writes data so far before the file is archived
                                        CatData.Instance.LoggingData.Write(szLoggingFileName);
                                        // Written before archiving, so a file is only moved once
                                        // its rows are saved on disk.
                                        CatData.Instance.LoggingIndexData.Write(szLoggingIndexFileName);

                                        // Archives the imported file
                                        Utilities.ArchiveFile(file);
                                    }
                                }
                            }
                        }

                        

                        // Writes data
                        CatData.Instance.LoggingData.Write(szLoggingFileName);
                        // Written once more per folder. This also saves the loaded data when no
                        // file in the folder matched a selected date.
                        CatData.Instance.LoggingIndexData.Write(szLoggingIndexFileName);

                        // Cancellation is only checked here, after a whole folder has been
                        // imported and written. A folder is never left half-processed by a cancel.
                        if (mForm.mbCancelThread)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("DataImportForm.RunImport", e);
            }
        }



        /// <summary>
        /// Allows thread to respond and see following methods return unreset state event
        /// </summary>
        bool IsThreadCancelled()
        {
            // A zero timeout polls the stop event without waiting. When it is set, mEventStopped
            // is signalled so a waiting caller knows the request was seen.
            if (mEventStop.WaitOne(0, true))
            {
                mEventStopped.Set();
                return true;
            }
            return false;
        }
    }
}
