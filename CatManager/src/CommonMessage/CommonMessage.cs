/*
 * Static helpers that combine the message classes into unit-level operations: reading factory and
 * current configuration, reading and setting the unit's real-time clock, and making sure the
 * calibration certificate sector holds data. The configuration and certificate methods call
 * ReadCFI before touching any sector and return at once on a nonzero code. The clock methods build
 * commands directly on UsbInterface, with word 0 holding the command word count, word 1 an opcode
 * and word 2 a sub-command. Exceptions are logged rather than thrown, and each method returns the
 * code it holds at that point.
 */
using System;
using System.Text;
using CatCommon.ExceptionLog;
using CatCommon.CommonData;
using CatCommon.UsbInterface;
using CatManager.CalibrationMessage;
using CatManager.ConfigurationMessage;
using CatManager.EcertData;
using CatManager.EcertMessage;
using CatManager.FlashCalibrationData;
using CatCommon.Utilities;

namespace CatManager.CommonMessage
{
    public class CommonMessage
    {
        /// <summary>
        /// Reads the factory configuration block straight into the caller's factoryConfiguration;
        /// the user information read alongside it is discarded. Returns the first nonzero code from
        /// ReadCFI or ReadSector, or 0.
        /// </summary>
        public static int ReadUnitFactoryInformation(ref CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration factoryConfiguration)
        {
            int nRetCode = 0;

            try
            {
                ConfigurationMessage.ConfigurationMessage configurationMessage = new
                    ConfigurationMessage.ConfigurationMessage();

                CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation unitUserInformation = new
                    CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation();

                CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration unitConfiguration = new
                    CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration();

                // Read Factory Configuration Information
                nRetCode = configurationMessage.ReadCFI();
                if (nRetCode != 0)
                {
                    return nRetCode;
                }
                // Read Configuration Information
                nRetCode = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.FactoryConfiguration, ref factoryConfiguration, ref unitUserInformation);
                if (nRetCode != 0)
                {
                    return nRetCode;
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CommonMessage.ReadUnitInformation", exception);
            }
            return nRetCode;
        }

        /// <summary>
        /// Runs ReadCFI, reads the updated configuration block and falls back to the factory block
        /// when that one is invalid, then reads the user settings block. Any nonzero code returns
        /// at once, so the ref arguments may be only partly filled.
        /// </summary>
        public static int ReadUnitInformation(
                ref CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration currentConfiguration,
                ref CatCommon.ConfigurationData.ConfigurationData.UnitConfigurationSettings currentConfigurationSettings)
        {
            int nRetCode = 0;


            try
            {
                ConfigurationMessage.ConfigurationMessage configurationMessage = new
                    ConfigurationMessage.ConfigurationMessage();

                CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation unitUserInformation = new
                    CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation();

                CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration unitConfiguration = new
                    CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration();

                // Read Factory Configuration Information
                nRetCode = configurationMessage.ReadCFI();
                if (nRetCode != 0)
                {
                    return nRetCode;
                }
                // Read Updated Configuration Information
                nRetCode = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, ref unitConfiguration, ref unitUserInformation);
                if (nRetCode != 0)
                {
                    return nRetCode;
                }

                // CheckSum the Updated Configuration Information
                // If CheckSum Invalid i.e. '0', then write Sector from Factory Configuration
                bool bRetCode = unitConfiguration.IsValid();
                // An invalid updated block is replaced: the factory copy is read and written into
                // the updated block, so that later reads find valid data. currentConfiguration
                // then receives the factory values.
                if (bRetCode == false)
                {
                    // Factory Sector
                    nRetCode = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.FactoryConfiguration, ref unitConfiguration, ref unitUserInformation);
                    if (nRetCode != 0)
                    {
                        return nRetCode;
                    }
                    // Update the Updated Configuration
                    nRetCode = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, unitConfiguration, unitUserInformation);
                    if (nRetCode != 0)
                    {
                        return nRetCode;
                    }

                }
                // Assigned before the user settings read, because that read reuses
                // unitConfiguration as its target.
                currentConfiguration = unitConfiguration;

                // Read User Configuration Settings
                nRetCode = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UserSettings, ref unitConfiguration, ref unitUserInformation);
                if (nRetCode != 0)
                {
                    return nRetCode;
                }
                currentConfigurationSettings.Configuration = unitConfiguration;
                currentConfigurationSettings.UserInformation = unitUserInformation;
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CommonMessage.ReadUnitInformation", exception);
            }
            return nRetCode;
        }

        /// <summary>
        /// Requests the clock with a three-word command and reads year, month, day, hour, minute
        /// and second from response words 3..8.
        /// </summary>
        public static int ReadRTC(ref TimeDate RTC)
        {
            int nRetCode = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                const uint SIZE_COMMAND = 0x3;
                const uint OPCODE_RD_RTC = 0x9;
                const uint RD_WR_RTC = 0xCA;
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();
                // Setup the command message
                UsbInterface.SetCommandMessage(0, SIZE_COMMAND);
                UsbInterface.SetCommandMessage(1, OPCODE_RD_RTC);
                UsbInterface.SetCommandMessage(2, RD_WR_RTC);

                // The response words are read even when the send fails; the month and day check
                // below is the only guard.
                nRetCode = UsbInterface.SendCommand();
                uint size = UsbInterface.GetResponseMessage(0);
                int nElement = 3;
                uint year = UsbInterface.GetResponseMessage(nElement++);
                uint month = UsbInterface.GetResponseMessage(nElement++);
                uint day = UsbInterface.GetResponseMessage(nElement++);
                uint hour = UsbInterface.GetResponseMessage(nElement++);
                uint minute = UsbInterface.GetResponseMessage(nElement++);
                uint second = UsbInterface.GetResponseMessage(nElement);

                // A zero month or day is taken as no valid time, and RTC is then left as passed
                // in. The year is narrowed to Int16 and the other fields to byte.
                if (month != 0 && day != 0)
                {
                    RTC.Time.Second = (byte)second;
                    RTC.Time.Minute = (byte)minute;
                    RTC.Time.Hour = (byte)hour;
                    RTC.Date.Day = (byte)day;
                    RTC.Date.Month = (byte)month;
                    RTC.Date.Year = (Int16)year;
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CommonMessage.ReadRTC", exception);
            }
            return nRetCode;
        }

        /// <summary>
        /// Sends nine words: the count 9, the opcode, the sub-command, then year, month, day, hour,
        /// minute and second in words 3..8. Example: a time of 13:45:30 puts 13, 45 and 30 in words
        /// 6, 7 and 8. Returns the SendCommand code.
        /// </summary>
        public static int WriteRTC(DateTime RTC)
        {
            int nRetCode = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();

                const uint SIZE_COMMAND = 0x9;
                const uint OPCODE_WR_RTC = 0x3;
                const uint RD_WR_RTC = 0xCB;
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();
                // Setup the command message
                UsbInterface.SetCommandMessage(0, SIZE_COMMAND);
                UsbInterface.SetCommandMessage(1, OPCODE_WR_RTC);
                UsbInterface.SetCommandMessage(2, RD_WR_RTC);
                int nElement = 3;
                UsbInterface.SetCommandMessage(nElement++, (uint)RTC.Year);
                UsbInterface.SetCommandMessage(nElement++, (uint)RTC.Month);
                UsbInterface.SetCommandMessage(nElement++, (uint)RTC.Day);
                UsbInterface.SetCommandMessage(nElement++, (uint)RTC.Hour);
                UsbInterface.SetCommandMessage(nElement++, (uint)RTC.Minute);
                UsbInterface.SetCommandMessage(nElement, (uint)RTC.Second);

                nRetCode = UsbInterface.SendCommand();
                uint size = UsbInterface.GetResponseMessage(0);
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CommonMessage.WriteRTC", exception);
            }
            return nRetCode;
        }

        /// <summary>
        /// Fills eCertDataBlock from the certificate sector. When ReadSector leaves bSectorClear
        /// false, it builds a certificate from the service block and the calibration date in the
        /// flash CSV, writes it to the certificate sector and reads it back. Returns the ReadCFI
        /// code on failure, or -4 if the CSV read fails. If parsing fails, it returns 0 and
        /// eCertDataBlock keeps the first read.
        /// </summary>
        public static int ReadCalSafe(ref EcertData.EcertData eCertDataBlock)
        {
            int nRetCode = 0;

            try
            {
                EcertMessage.EcertMessage ecertMessage = new EcertMessage.EcertMessage();
                // Read CFI
                UsbError commandResponseCode = new UsbError(0, null);

                commandResponseCode = ecertMessage.ReadCFI();
                nRetCode = commandResponseCode.Code;
                if (nRetCode != 0)
                {
                    return nRetCode;
                }

                bool bSectorClear = false;

                ecertMessage.ReadSector(EcertMessage.EcertMessage.EcertBlock.Ecert, ref eCertDataBlock, ref bSectorClear);

                // Only the false case triggers the rebuild below; otherwise the first read is
                // returned as is.
                if (bSectorClear == false)
                {
                    EcertData.EcertData serviceEcertDataBlock = new EcertData.EcertData();
                    ecertMessage.ReadSector(EcertMessage.EcertMessage.EcertBlock.Service, ref serviceEcertDataBlock, ref bSectorClear);

                    System.DateTime utcstart = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    CalibrationMessage.CalibrationMessage
                        calibrationMessage = new CalibrationMessage.CalibrationMessage();
                    // Sized at 2048 words, the size ReadFlashCSVFile's buffer is declared with.
                    UInt32[] u32SectorData = new UInt32[CalibrationMessage.CalibrationMessage.CALCERT_DATA_SIZE_U32];
                    nRetCode = calibrationMessage.ReadFlashCSVFile(ref u32SectorData);
                    if (nRetCode == 0)
                    {
                        // The words are turned into bytes and then decoded as ASCII text for the
                        // CSV parser.
                        byte[] u8SectorData = Utilities.ConvertArrayU32toU8(u32SectorData);
                        string szData = System.Text.Encoding.ASCII.GetString(u8SectorData);

                        FlashCalibrationData.FlashCalibrationData flashCalibrationData = new FlashCalibrationData.FlashCalibrationData();

                        if (flashCalibrationData.ParseCommaSeparatedString(szData))
                        {
                            string szCalDate = flashCalibrationData.CalibrationDate;
                            // The date is read by position: characters 0–1 give the day, 3–4 the
                            // month and 6–9 the year, with any single separator between them. A
                            // non-digit throws, and the catch below logs it.
                            int nDay = Convert.ToInt32(szCalDate.Substring(0, 2));
                            int nMonth = Convert.ToInt32(szCalDate.Substring(3, 2));
                            int nYear = Convert.ToInt32(szCalDate.Substring(6, 4));
                            System.DateTime dtCalDate = new System.DateTime(nYear, nMonth, nDay, 0, 0, 0, DateTimeKind.Utc);

                            // The certificate is made valid for 366 days from the calibration
                            // date.
                            serviceEcertDataBlock.EcertValidityPeriod = 366;

                            TimeSpan interval1 = dtCalDate.Date - utcstart.Date;
                            // Example: a calibration date 10 days after the epoch gives
                            // DispatchDate 10 * 86400 = 864000. CalibrationValidToDate and
                            // CalSafeDate both become (10 + 366) * 86400 = 32486400.
                            TimeSpan interval2 = (dtCalDate.Date.AddDays(serviceEcertDataBlock.EcertValidityPeriod)) - utcstart.Date;
                            serviceEcertDataBlock.DispatchDate = (UInt32)interval1.TotalSeconds;
                            serviceEcertDataBlock.CalibrationValidToDate = (UInt32)interval2.TotalSeconds;
                            serviceEcertDataBlock.CalSafeDate = (UInt32)interval2.TotalSeconds;

                            // Write the Service Ecert Block to the unit. Subsequently read it back
                            ecertMessage.WriteSector(EcertMessage.EcertMessage.EcertBlock.Ecert, serviceEcertDataBlock);
                            ecertMessage.ReadSector(EcertMessage.EcertMessage.EcertBlock.Ecert, ref eCertDataBlock, ref bSectorClear);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CommonMessage.ReadCalSafe", exception);
            }
            return nRetCode;
        }
    }
}
