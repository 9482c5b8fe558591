// Stand-in for the CAT unit itself: a simulated unit answering the USB commands the host sends.
// A command is words [N, M, code, data..., checksum of words 0..N-1 at N]; the unit answers in a
// 512-byte packet [M, status, code, data..., checksum at M], except EMMC_UPLOAD_SECTORS, answered
// with the raw sectors. It holds NOR flash (addressed in 16-bit units), eMMC sectors, a ticking
// clock, supply readings, GPS state and a Bluetooth LE image, seeded from a unit description file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CatCommon.Encryption;
using CatCommon.UsbInterface;

namespace CatUnit
{
    internal class Unit
    {
        #region Constants
        private const int PACKET_WORDS = 128;
        private const int SECTOR_BYTES = 512;
        private const uint NOR_UNITS = 0x100000;
        private const uint NOR_SECTOR_UNITS = 0x8000;
        private const uint NOR_VALIDATION_LF = 0xB0600;
        private const uint NOR_VALIDATION_HF = 0xB0640;
        private const uint NOR_CALIBRATION_CSV = 0xB1000;
        private const uint NOR_FIRMWARE_INFO = 0xC8000;
        private const int CALIBRATION_CSV_BYTES = 4096;

        // Configuration blocks 0-4 (factory, updated, user settings, service, eCert): where each
        // lies in NOR flash, and its key, made from the flash CFI bytes b0..b7: the bytes of the
        // TEA delta from high to low (XORed with a constant) and the byte of each key word.
        private static readonly uint[] BLOCK_ADDRESS = { 0xC0000, 0xD8000, 0xE0000, 0xD0000, 0xF0000 };
        private static readonly string[] BLOCK_DELTA = { "7654", "7645", "6745", "0312", "0721" };
        private static readonly uint[] BLOCK_DELTA_XOR = { 0, 0, 0, 0x951AF436, 0x79A9B1E4 };
        private static readonly string[] BLOCK_KEY = { "3210", "2310", "3201", "7564", "5634" };

        // The data-log directory (DataLogControl entries of 12 bytes: day, month, year (2 bytes),
        // first and last sector) and the records after it, one day after another.
        private const uint EMMC_DATA_LOG_DIRECTORY = 3801088;
        private const uint EMMC_DATA_LOG_DIRECTORY_SECTORS = 22;

        // The fields of a logged record after its version, date and time, as the CatLoggingData
        // record types lay them out (B byte, b sbyte, H ushort, f float, d double); a GPS unit
        // (product type 6) logs RtcUpdated after the time and the GPS fields at the end.
        private static readonly string[] LOCATOR_FIELDS = { "Depth:H", "SignalStrength:f", "PowerSignal:f", "RadioSignal:f",
            "Genny32Signal:f", "Genny64Signal:f", "SensitivityPot:f", "OperatingMode:B", "LineSondeDepth:B",
            "UserStrikeAlert:B", "SwingWarningRaised:B", "StrikeAlertWarningRaised:B", "BatteryStatus:B", "DOPStatus:B",
            "OverloadWarning:B", "BladeAngle:b", "PaddleAngle:b", "AudioIndicator:B", "Register1:f", "Register2:f",
            "Register3:f", "Register4:f" };
        private static readonly string[] GPS_FIELDS = { "Year:H", "Month:B", "Day:B", "UTC:f", "HorizontalDilution:f",
            "Altitude:f", "GeoID:f", "DGPSTime:f", "DGPSID:H", "GeoIDUnits:B", "GPSFix:B", "NumberSatellites:B",
            "AltitudeUnits:B", "Latitude:d", "Longitude:d", "TimeReference:B", "Heading:f", "GroundSpeed:f" };

        // Words 6..22 of a configuration record, after the 16-byte serial number and two spares.
        private static readonly string[] CONFIGURATION_WORDS = { "Hardware", "ProductType", "ConfigurationID", "Schema",
            "PowerFrequency", "DataLogging", "DepthUnits", "StrikeAlert", "SwingWarning", "CalSafe", "Bluetooth", "GPS",
            "GPSLockSeekPeriod", "GPSRemainOnPeriod", "BluetoothType", "Spare7", "OptionField" };
        private static readonly string[] ECERT_WORDS = { "DispatchDate", "CalSafeDate", "CalibrationValidToDate",
            "ExtendedCalExpiryDate", "EcertDate", "EcertValidityPeriod", "OriginalCalibrationValidityPeriod" };
        // The part of the unit each validation command is for, which the host sends in the
        // command's last word, after the parameters.
        private static readonly Dictionary<uint, UsbInterface.CAT4_GROUP_ID> VALIDATION_GROUP = new Dictionary<uint, UsbInterface.CAT4_GROUP_ID>
        {
            { 403, UsbInterface.CAT4_GROUP_ID.LF_RX }, { 501, UsbInterface.CAT4_GROUP_ID.LF_RX }, { 502, UsbInterface.CAT4_GROUP_ID.TX },
            { 504, UsbInterface.CAT4_GROUP_ID.LO_TX }, { 505, UsbInterface.CAT4_GROUP_ID.LF_RX }, { 506, UsbInterface.CAT4_GROUP_ID.TX },
            { 507, UsbInterface.CAT4_GROUP_ID.TX }, { 508, UsbInterface.CAT4_GROUP_ID.LF_RX }, { 511, UsbInterface.CAT4_GROUP_ID.HF_RX }
        };
        private static readonly string[] SUPPLY_WORDS = { "Id", "V3V3", "V2V0", "V3V0Rtc", "V5Usb", "Battery", "V4", "AdcPkdt", "Pwm" };
        #endregion

        #region Private Members
        private readonly ushort[] mu16Nor = new ushort[NOR_UNITS];
        private readonly Dictionary<uint, byte[]> mEmmc = new Dictionary<uint, byte[]>();
        private readonly uint[] mu32FlashId = new uint[4];
        private readonly uint[] mu32Supply = new uint[SUPPLY_WORDS.Length];
        private TimeSpan mClockOffset = TimeSpan.Zero;
        private uint mu32GpsModule, mu32Sbas, mu32Dgps, mu32GpsResult;
        private byte[] mu8GpsFirmware = new byte[128];
        private uint mu32AdcChannel;
        private readonly uint[] mu32SelfTest = new uint[5];
        private bool mbSelfTest;
        private List<byte> mBleImage = new List<byte>();
        private uint mu32BleLength;
        #endregion

        #region DescriptionFile
        /// <summary>
        /// The unit description file named by the CAT_UNIT environment variable; null (no unit
        /// plugged in) when it names no existing file.
        /// </summary>
        public static string DescriptionFile
        {
            get
            {
                string szFile = Environment.GetEnvironmentVariable("CAT_UNIT");
                return !string.IsNullOrEmpty(szFile) && File.Exists(szFile) ? szFile : null;
            }
        }
        #endregion

        #region Constructor
        /// <summary>Seeds the unit from its description file.</summary>
        public Unit(string szDescriptionFile)
        {
            for (int ii = 0; ii < mu16Nor.Length; ii++)
                mu16Nor[ii] = 0xFFFF;

            XElement unit = XElement.Load(szDescriptionFile);

            uint[] u32FlashId = Numbers((string)unit.Element("FlashId"));
            Array.Copy(u32FlashId, mu32FlashId, Math.Min(u32FlashId.Length, mu32FlashId.Length));

            // The factory configuration (block 0) and the user settings (block 2), which are the
            // factory values with the UserSettings attributes over them. Block 1 starts erased:
            // the host rebuilds it from block 0.
            XElement configuration = unit.Element("Configuration");
            XElement userSettings = unit.Element("UserSettings");
            WriteBlock(0, ConfigurationRecord(configuration, null), new uint[0]);
            WriteBlock(2, ConfigurationRecord(configuration, userSettings), UserInformation(userSettings));

            // The eCert record in both the service (3) and the eCert (4) block.
            XElement ecert = unit.Element("Ecert");
            if (ecert != null)
            {
                uint[] u32Ecert = new uint[24];
                for (int ii = 0; ii < ECERT_WORDS.Length; ii++)
                    u32Ecert[ii] = Number((string)ecert.Attribute(ECERT_WORDS[ii]));
                WriteBlock(3, u32Ecert, new uint[0]);
                WriteBlock(4, u32Ecert, new uint[0]);
            }

            NorWrite(NOR_FIRMWARE_INFO, FirmwareVersionRecord(unit.Element("FirmwareVersion"), Number((string)configuration.Attribute("Hardware"))));

            XElement supply = unit.Element("Supply");
            for (int ii = 0; ii < SUPPLY_WORDS.Length; ii++)
                mu32Supply[ii] = Number((string)supply.Attribute(SUPPLY_WORDS[ii]));

            XElement gps = unit.Element("Gps");
            if (gps != null)
            {
                mu32GpsModule = Number((string)gps.Attribute("Module"));
                mu32Sbas = Number((string)gps.Attribute("Sbas"));
                mu32Dgps = Number((string)gps.Attribute("Dgps"));
                byte[] u8Firmware = Encoding.ASCII.GetBytes((string)gps.Attribute("Firmware") ?? string.Empty);
                Array.Copy(u8Firmware, mu8GpsFirmware, Math.Min(u8Firmware.Length, mu8GpsFirmware.Length));
            }

            foreach (XElement flash in unit.Elements("Flash"))
                NorWrite(Number((string)flash.Attribute("Address")), Numbers(flash.Value));

            // The self-test signal's magnitude at ADC channels 1-4 (LF top, bottom, HF top,
            // bottom): the references stored at calibration unless SelfTest gives the unit's own.
            new[] { 0u, NorRead(NOR_VALIDATION_LF + 6), NorRead(NOR_VALIDATION_LF + 8), NorRead(NOR_VALIDATION_HF + 6), NorRead(NOR_VALIDATION_HF + 8) }.CopyTo(mu32SelfTest, 0);
            XElement selfTest = unit.Element("SelfTest");
            if (selfTest != null)
                Numbers((string)selfTest.Attribute("Lf") + " " + (string)selfTest.Attribute("Hf")).CopyTo(mu32SelfTest, 1);

            // The calibration CSV: lines ending "\r\n", NUL padded.
            string[] szLines = ((string)unit.Element("CalibrationCsv") ?? string.Empty).Split('\n')
                .Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
            byte[] u8Csv = new byte[CALIBRATION_CSV_BYTES];
            byte[] u8Text = Encoding.ASCII.GetBytes(string.Join("\r\n", szLines) + "\r\n");
            Array.Copy(u8Text, u8Csv, Math.Min(u8Text.Length, u8Csv.Length));
            NorWriteBytes(NOR_CALIBRATION_CSV, u8Csv);

            WriteDataLogs(unit.Elements("DataLog"), Number((string)configuration.Attribute("ProductType")) == 6);
        }
        #endregion

        #region Command
        /// <summary>Runs one command and returns the bytes the unit sends back.</summary>
        public byte[] Command(byte[] u8Command)
        {
            uint[] c = new uint[PACKET_WORDS];
            uint[] r = new uint[PACKET_WORDS];
            Buffer.BlockCopy(u8Command, 0, c, 0, Math.Min(u8Command.Length, SECTOR_BYTES));

            uint n = c[0];
            uint m = c[1];
            uint u32Status;
            if (n < 3 || n >= PACKET_WORDS || u8Command.Length != (n + 1) * 4)
                u32Status = 100;            // MESSAGE_ERROR_BAD_COMMAND_LENGTH
            else if (m < 3 || m >= PACKET_WORDS)
                u32Status = 102;            // MESSAGE_ERROR_MAX_RESPONSE_LENGTH
            else if (Sum(c, 0, n) != c[n])
                u32Status = 103;            // MESSAGE_ERROR_BAD_CHECKSUM
            else if (c[2] == 304)           // EMMC_UPLOAD_SECTORS
                return Upload(c[3], c[4]);
            else
            {
                try
                {
                    u32Status = Answer(c, r);
                }
                catch (IndexOutOfRangeException)
                {
                    u32Status = 100;
                }
            }

            if (u32Status >= 100)
                m = 3;
            r[0] = m;
            r[1] = u32Status;
            r[2] = c[2];
            r[m] = Sum(r, 0, m);
            byte[] u8Reply = new byte[SECTOR_BYTES];
            Buffer.BlockCopy(r, 0, u8Reply, 0, SECTOR_BYTES);
            return u8Reply;
        }

        /// <summary>Carries out command c, fills the reply data from r[3] and returns the status.</summary>
        private uint Answer(uint[] c, uint[] r)
        {
            if (VALIDATION_GROUP.TryGetValue(c[2], out UsbInterface.CAT4_GROUP_ID group) && c[c[0] - 1] != (uint)group)
                return 104;                 // MESSAGE_ERROR_BAD_COMMAND: not for that part

            switch (c[2])
            {
                case 51:                    // CANCEL_OPERATION: acknowledged
                    return 5;

                case 202:                   // RTC_READ_CLOCK
                    DateTime clock = DateTime.Now + mClockOffset;
                    new uint[] { (uint)clock.Year, (uint)clock.Month, (uint)clock.Day, (uint)clock.Hour, (uint)clock.Minute, (uint)clock.Second }.CopyTo(r, 3);
                    return 0;
                case 203:                   // RTC_WRITE_CLOCK
                    mClockOffset = new DateTime((int)c[3], (int)c[4], (int)c[5], (int)c[6], (int)c[7], (int)c[8]) - DateTime.Now;
                    return 0;

                case 301:                   // EMMC_INITIALISE
                    return 0;
                case 305:                   // EMMC_ERASE_SECTORS: done at once
                    for (uint ii = 0; ii < c[4]; ii++)
                        mEmmc.Remove(c[3] + ii);
                    return 0;
                case 306:                   // EMMC_ERASE_SECTORS_COMPLETE: 0 = finished
                    return 0;

                case 403:                   // FLASH_READ: one word (the validation's READ_VALUE)
                    r[3] = NorRead(c[3]);
                    return 0;
                case 404:                   // FLASH_SECTOR_ERASE: 1 = started
                    uint u32Sector = c[3] - c[3] % NOR_SECTOR_UNITS;
                    for (uint ii = 0; ii < NOR_SECTOR_UNITS; ii++)
                        mu16Nor[u32Sector + ii] = 0xFFFF;
                    return 1;
                case 405:                   // FLASH_SECTOR_ERASE_COMPLETE: 1 = erased
                    return 1;
                case 408:                   // FLASH_READ_IDN
                    mu32FlashId.CopyTo(r, 3);
                    return 0;
                case 409:                   // FLASH_READ_BLOCK: count, address
                    for (uint ii = 0; ii < c[3]; ii++)
                        r[3 + ii] = NorRead(c[4] + 2 * ii);
                    return 0;
                case 412:                   // FLASH_WRITE_BLOCK: count, base, offset, words
                    NorWrite(c[4] + c[5], c.Skip(6).Take((int)c[3]).ToArray());
                    return 0;
                case 413:                   // FLASH_CRC: base, number of 16-bit units
                    uint u32Crc = 0xFFFF;
                    for (uint ii = 0; ii < c[4]; ii++)
                        u32Crc = CrcAccumulate(mu16Nor[c[3] + ii], u32Crc);
                    r[3] = u32Crc;
                    return 0;

                case 505:                   // ADC_CHANNEL (validation): 1, 2 LF top, bottom; 3, 4 HF
                    mu32AdcChannel = c[3];
                    return 0;
                case 506:                   // LOCATE_DATA: ten magnitudes of the self-test signal
                    for (int ii = 0; ii < 10; ii++)
                        r[3 + ii] = mbSelfTest && mu32AdcChannel >= 1 && mu32AdcChannel <= 4 ? mu32SelfTest[mu32AdcChannel] : 0;
                    return 0;
                case 511:                   // SELF_TEST: divisor, on
                    mbSelfTest = c[4] == 1;
                    return 0;
                case 501:                   // LO_FREQUENCY
                case 502:                   // MIXER_OFF
                case 504:                   // MIXER_PARAMETERS
                case 507:                   // AERIAL_CHANNEL
                case 508:                   // SET_GAIN
                case 608:                   // SET_PRODUCT_TYPE
                case 1001:                  // CODEC_MCASP_EDMA3_CONTROL
                    return 0;

                case 605:                   // READ_CONFIGURATION: the block's words as written
                    if (c[3] >= BLOCK_ADDRESS.Length)
                        return 111;         // ERROR_INVALID_CFG_TYPE
                    for (uint ii = 0; ii < c[1] - 3; ii++)
                        r[3 + ii] = NorRead(BLOCK_ADDRESS[c[3]] + 2 * ii);
                    return 0;
                case 606:                   // WRITE_CONFIGURATION: stored as written
                    if (c[3] >= BLOCK_ADDRESS.Length)
                        return 111;
                    NorWrite(BLOCK_ADDRESS[c[3]], c.Skip(4).Take((int)c[0] - 4).ToArray());
                    return 0;

                case 701:                   // PSU_READ_ADC
                    mu32Supply.CopyTo(r, 3);
                    return 0;

                case 1200:                  // GPS_MODE
                    mu32GpsResult = mu32GpsModule == 0 ? 409u : 400u;
                    return 0;
                case 1201:                  // GPS_DETECT
                    r[3] = mu32GpsModule;
                    return 0;
                case 1202:                  // GPS_READ_FIRMWARE_INFO
                    Buffer.BlockCopy(mu8GpsFirmware, 0, r, 12, mu8GpsFirmware.Length);
                    return 0;
                case 1203:                  // GPS_READ_SBAS
                    r[3] = mu32Sbas;
                    return 0;
                case 1204:                  // GPS_READ_DGPS
                    r[3] = mu32Dgps;
                    return 0;
                case 1205:                  // GPS_WRITE_SBAS
                    mu32Sbas = c[3];
                    mu32GpsResult = mu32GpsModule == 0 ? 409u : 403u;
                    return 0;
                case 1207:                  // GPS_WRITE_NMEA_OUTPUT
                    mu32GpsResult = mu32GpsModule == 0 ? 409u : 401u;
                    return 0;
                case 1208:                  // GPS_WRITE_UTC
                    mu32GpsResult = mu32GpsModule == 0 ? 409u : 400u;
                    return 0;
                case 1213:                  // GPS_RESET: a cold start
                    mu32GpsResult = mu32GpsModule == 0 ? 409u : 402u;
                    return 0;
                case 1209:                  // GPS_READ_RESULT
                    r[3] = mu32GpsResult;
                    return 0;
                case 1220:                  // GPS_COMPLETE: 1 = the last GPS command has finished
                    r[3] = 1;
                    return 0;

                case 1300:                  // BLE_RESET
                    return 0;
                case 1301:                  // BLE_PROGRAM_ERASE
                    mBleImage = new List<byte>();
                    return 0;
                case 1302:                  // BLE_PROGRAM_START: length in bytes
                    mu32BleLength = c[3];
                    mBleImage = new List<byte>();
                    return 0;
                case 1303:                  // BLE_PROGRAM_DATA: count, words
                    byte[] u8Line = new byte[c[3] * 4];
                    Buffer.BlockCopy(c, 16, u8Line, 0, u8Line.Length);
                    mBleImage.AddRange(u8Line);
                    return 0;
                case 1304:                  // BLE_PROGRAM_END
                    if (mBleImage.Count > mu32BleLength)
                        mBleImage.RemoveRange((int)mu32BleLength, mBleImage.Count - (int)mu32BleLength);
                    return 0;
                case 1305:                  // BLE_CRC: four ASCII hex digits
                    r[3] = BitConverter.ToUInt32(Encoding.ASCII.GetBytes(BleCrc(mBleImage).ToString("X4")), 0);
                    return 0;

                default:
                    return 104;             // MESSAGE_ERROR_BAD_COMMAND
            }
        }
        #endregion

        #region eMMC
        /// <summary>
        /// EMMC_UPLOAD_SECTORS: the first u32Count - 1 sectors from u32Start, then a sector whose
        /// first word is the sum of their words.
        /// </summary>
        private byte[] Upload(uint u32Start, uint u32Count)
        {
            byte[] u8Data = new byte[u32Count * SECTOR_BYTES];
            for (uint ii = 0; ii + 1 < u32Count; ii++)
            {
                if (mEmmc.TryGetValue(u32Start + ii, out byte[] u8Sector))
                    u8Sector.CopyTo(u8Data, ii * SECTOR_BYTES);
            }
            int nSum = (int)(u32Count - 1) * SECTOR_BYTES;
            uint u32Sum = 0;
            for (int ii = 0; ii < nSum; ii += 4)
                u32Sum += BitConverter.ToUInt32(u8Data, ii);
            BitConverter.GetBytes(u32Sum).CopyTo(u8Data, nSum);
            return u8Data;
        }

        /// <summary>
        /// Writes each day's records to the sectors after the directory, and its directory entry.
        /// </summary>
        private void WriteDataLogs(IEnumerable<XElement> days, bool bGps)
        {
            MemoryStream directory = new MemoryStream();
            BinaryWriter directoryWriter = new BinaryWriter(directory);
            uint u32Sector = EMMC_DATA_LOG_DIRECTORY + EMMC_DATA_LOG_DIRECTORY_SECTORS;

            foreach (XElement day in days)
            {
                DateTime date = DateTime.ParseExact((string)day.Attribute("Date"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                string[] szVersion = ((string)day.Attribute("Version") ?? "0.0").Split('.');
                MemoryStream records = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(records);

                foreach (XElement record in day.Elements("Record"))
                {
                    TimeSpan time = TimeSpan.Parse((string)record.Attribute("Time"), CultureInfo.InvariantCulture);
                    writer.Write(ushort.Parse(szVersion[0]));
                    writer.Write(ushort.Parse(szVersion[1]));
                    writer.Write((byte)date.Day);
                    writer.Write((byte)date.Month);
                    writer.Write((short)date.Year);
                    writer.Write((byte)time.Hours);
                    writer.Write((byte)time.Minutes);
                    writer.Write((byte)time.Seconds);
                    if (bGps)
                        WriteFields(writer, record, new[] { "RtcUpdated:B" });
                    WriteFields(writer, record, LOCATOR_FIELDS);
                    if (bGps)
                        WriteFields(writer, record, GPS_FIELDS);
                }

                byte[] u8Records = records.ToArray();
                uint u32Sectors = (uint)Math.Max(1, (u8Records.Length + SECTOR_BYTES - 1) / SECTOR_BYTES);
                WriteSectors(u32Sector, u8Records);

                directoryWriter.Write((byte)date.Day);
                directoryWriter.Write((byte)date.Month);
                directoryWriter.Write((short)date.Year);
                directoryWriter.Write(u32Sector);
                directoryWriter.Write(u32Sector + u32Sectors - 1);
                u32Sector += u32Sectors;
            }
            WriteSectors(EMMC_DATA_LOG_DIRECTORY, directory.ToArray());
        }

        private static void WriteFields(BinaryWriter writer, XElement record, string[] szFields)
        {
            foreach (string szField in szFields)
            {
                string szValue = (string)record.Attribute(szField.Split(':')[0]) ?? "0";
                switch (szField.Split(':')[1])
                {
                    case "B": writer.Write(byte.Parse(szValue, CultureInfo.InvariantCulture)); break;
                    case "b": writer.Write(sbyte.Parse(szValue, CultureInfo.InvariantCulture)); break;
                    case "H": writer.Write(ushort.Parse(szValue, CultureInfo.InvariantCulture)); break;
                    case "f": writer.Write(float.Parse(szValue, CultureInfo.InvariantCulture)); break;
                    case "d": writer.Write(double.Parse(szValue, CultureInfo.InvariantCulture)); break;
                }
            }
        }

        private void WriteSectors(uint u32Sector, byte[] u8Data)
        {
            for (int ii = 0; ii < u8Data.Length; ii += SECTOR_BYTES)
            {
                byte[] u8Sector = new byte[SECTOR_BYTES];
                Array.Copy(u8Data, ii, u8Sector, 0, Math.Min(SECTOR_BYTES, u8Data.Length - ii));
                mEmmc[u32Sector++] = u8Sector;
            }
        }
        #endregion

        #region NOR flash
        // A 32-bit word takes two 16-bit units, low half first.
        private uint NorRead(uint u32Address)
        {
            return (uint)(mu16Nor[u32Address] | mu16Nor[u32Address + 1] << 16);
        }

        private void NorWrite(uint u32Address, uint[] u32Words)
        {
            for (uint ii = 0; ii < u32Words.Length; ii++)
            {
                mu16Nor[u32Address + 2 * ii] = (ushort)u32Words[ii];
                mu16Nor[u32Address + 2 * ii + 1] = (ushort)(u32Words[ii] >> 16);
            }
        }

        private void NorWriteBytes(uint u32Address, byte[] u8Bytes)
        {
            for (int ii = 0; ii + 1 < u8Bytes.Length; ii += 2)
                mu16Nor[u32Address + ii / 2] = BitConverter.ToUInt16(u8Bytes, ii);
        }

        /// <summary>
        /// Writes configuration block nBlock as the host does: the record with its checksum in
        /// word 23, encrypted with the block's key (the XOR masks left at 0), the masks, then
        /// u32Extra.
        /// </summary>
        private void WriteBlock(int nBlock, uint[] u32Record, uint[] u32Extra)
        {
            byte[] u8Cfi = new byte[8];
            for (int ii = 0; ii < 8; ii++)
                u8Cfi[ii] = (byte)(mu32FlashId[ii / 2] >> (8 * (ii % 2)));

            uint u32Delta = BLOCK_DELTA_XOR[nBlock];
            for (int ii = 0; ii < 4; ii++)
                u32Delta ^= (uint)u8Cfi[BLOCK_DELTA[nBlock][ii] - '0'] << (24 - 8 * ii);
            uint[] u32Key = BLOCK_KEY[nBlock].Select(ch => (uint)u8Cfi[ch - '0']).ToArray();

            uint[] u32Encrypted = (uint[])u32Record.Clone();
            u32Encrypted[23] = Sum(u32Encrypted, 0, 23);
            CEncryption.SetParameters(u32Delta, u32Key);
            CEncryption.DoEncryption(ref u32Encrypted, 96);

            NorWrite(BLOCK_ADDRESS[nBlock], u32Encrypted.Concat(new uint[24]).Concat(u32Extra).ToArray());
        }
        #endregion

        #region Records
        /// <summary>The 24-word configuration record, values from override first.</summary>
        private static uint[] ConfigurationRecord(XElement configuration, XElement overrides)
        {
            uint[] u32Record = new uint[24];
            byte[] u8Serial = new byte[16];
            byte[] u8Text = Encoding.ASCII.GetBytes((string)configuration.Attribute("SerialNumber") ?? string.Empty);
            Array.Copy(u8Text, u8Serial, Math.Min(u8Text.Length, 15));
            Buffer.BlockCopy(u8Serial, 0, u32Record, 0, 16);

            for (int ii = 0; ii < CONFIGURATION_WORDS.Length; ii++)
            {
                string szValue = (string)overrides?.Attribute(CONFIGURATION_WORDS[ii]) ?? (string)configuration.Attribute(CONFIGURATION_WORDS[ii]);
                // The schema, "major.minor", is major in the low half and minor in the high half.
                if (CONFIGURATION_WORDS[ii] == "Schema" && szValue != null)
                    u32Record[6 + ii] = uint.Parse(szValue.Split('.')[0]) | uint.Parse(szValue.Split('.')[1]) << 16;
                else
                    u32Record[6 + ii] = Number(szValue);
            }
            return u32Record;
        }

        /// <summary>
        /// The 45-word user information: 16 UTF-16 plant number characters, 70 UTF-16 free text
        /// characters, the schema 0xC0DE (this layout) and the sum of the 44 words before.
        /// </summary>
        private static uint[] UserInformation(XElement userSettings)
        {
            byte[] u8User = new byte[180];
            string szPlant = (string)userSettings?.Attribute("PlantNumber") ?? string.Empty;
            string szText = (string)userSettings?.Attribute("FreeText") ?? string.Empty;
            Encoding.Unicode.GetBytes(szPlant, 0, Math.Min(szPlant.Length, 16), u8User, 0);
            Encoding.Unicode.GetBytes(szText, 0, Math.Min(szText.Length, 70), u8User, 32);
            BitConverter.GetBytes(0xC0DEu).CopyTo(u8User, 172);

            uint[] u32User = new uint[45];
            Buffer.BlockCopy(u8User, 0, u32User, 0, 180);
            u32User[44] = Sum(u32User, 0, 44);
            return u32User;
        }

        /// <summary>
        /// The firmware version record: Overall, then version, CRC and length of CAT, USB1, USB2
        /// and Bootloader; C6747 (hardware 0) ends with the checksum, C6748 has three reserved
        /// words, the checksum of the 16 words before, three spares and the BLE version, CRC and
        /// length.
        /// </summary>
        private static uint[] FirmwareVersionRecord(XElement version, uint u32Hardware)
        {
            uint[] u32Record = new uint[u32Hardware == 0 ? 14 : 25];
            u32Record[0] = Number((string)version.Attribute("Overall"));
            u32Record[1] = Number((string)version.Attribute("Cat"));
            u32Record[4] = Number((string)version.Attribute("Usb1"));
            u32Record[7] = Number((string)version.Attribute("Usb2"));
            u32Record[10] = Number((string)version.Attribute("Bootloader"));
            if (u32Hardware == 0)
            {
                u32Record[13] = Sum(u32Record, 0, 13);
            }
            else
            {
                u32Record[16] = Sum(u32Record, 0, 16);
                u32Record[20] = Number((string)version.Attribute("Ble"));
            }
            return u32Record;
        }
        #endregion

        #region Helpers
        private static uint Sum(uint[] u32Words, uint u32Start, uint u32Count)
        {
            uint u32Sum = 0;
            for (uint ii = 0; ii < u32Count; ii++)
                u32Sum += u32Words[u32Start + ii];
            return u32Sum;
        }

        /// <summary>
        /// A description value: "0x..." hexadecimal, "yyyy-MM-dd" a date in seconds since
        /// 1970-01-01, a number with a point a float's bits, else decimal; missing gives 0.
        /// </summary>
        private static uint Number(string szValue)
        {
            if (string.IsNullOrEmpty(szValue))
                return 0;
            if (szValue.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return uint.Parse(szValue.Substring(2), NumberStyles.HexNumber);
            if (szValue.Length == 10 && szValue[4] == '-')
                return (uint)(DateTime.ParseExact(szValue, "yyyy-MM-dd", CultureInfo.InvariantCulture) - new DateTime(1970, 1, 1)).TotalSeconds;
            if (szValue.Contains("."))
                return BitConverter.ToUInt32(BitConverter.GetBytes(float.Parse(szValue, CultureInfo.InvariantCulture)), 0);
            return uint.Parse(szValue, CultureInfo.InvariantCulture);
        }

        private static uint[] Numbers(string szValues)
        {
            return (szValues ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray();
        }

        /// <summary>The flash CRC of one 16-bit unit, the same steps as the host's.</summary>
        private static uint CrcAccumulate(uint u32Data, uint u32Accumulator)
        {
            u32Data <<= 8;
            for (int ii = 0; ii < 8; ii++)
            {
                if (((u32Data ^ u32Accumulator) & 0x8000) != 0)
                    u32Accumulator = (u32Accumulator << 1) ^ 0x1021;
                else
                    u32Accumulator <<= 1;
                u32Data <<= 1;
            }
            return u32Accumulator;
        }

        /// <summary>
        /// The CRC of the Bluetooth LE image, as the host reckons it: per byte a bit-reversed
        /// CRC-16 step (polynomial 0x8408), inverted and byte-swapped, seeding the next byte.
        /// </summary>
        private static ushort BleCrc(List<byte> u8Image)
        {
            ushort u16Crc = 0xFFFF;
            foreach (byte u8 in u8Image)
            {
                int nByte = u8;
                for (int ii = 0; ii < 8; ii++)
                {
                    u16Crc = ((u16Crc & 1) != 0) ^ ((nByte & 1) != 0) ? (ushort)((u16Crc >> 1) ^ 0x8408) : (ushort)(u16Crc >> 1);
                    nByte >>= 1;
                }
                u16Crc ^= 0xFFFF;
                u16Crc = (ushort)((u16Crc << 8) | (u16Crc >> 8));
            }
            return u16Crc;
        }
        #endregion
    }
}
