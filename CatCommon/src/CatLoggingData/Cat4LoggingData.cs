using System;
using System.IO;

using Schema = CatCommon.ConfigurationData.ConfigurationData.Schema;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// One record logged by a data-logging unit without GPS, as read from the unit's eMMC sectors.
    /// </summary>
    /// <remarks>
    /// Byte layout (64 bytes, little-endian, packed, records back to back from offset 0 of a
    /// day's sectors). The fields follow the order of UnitLoggingLocatorData, without its RTC
    /// flag and padding, and with one audio byte instead of four beep counts:
    /// <code>
    /// offset size field
    ///  0     2    Version major          (ushort)
    ///  2     2    Version minor          (ushort)
    ///  4     1    DateRTC day            (byte)
    ///  5     1    DateRTC month          (byte)
    ///  6     2    DateRTC year           (short)
    ///  8     1    TimeRTC hour           (byte)
    ///  9     1    TimeRTC minute         (byte)
    /// 10     1    TimeRTC second         (byte)
    /// 11     2    Depth                  (ushort, cm)
    /// 13     4    SignalStrength         (float)
    /// 17     4    PowerSignal            (float)
    /// 21     4    RadioSignal            (float)
    /// 25     4    Genny32Signal          (float)
    /// 29     4    Genny64Signal          (float)
    /// 33     4    SensitivityPot         (float)
    /// 37     1    OperatingMode          (eOperatingMode)
    /// 38     1    LineSondeDepth         (eLineSondeDepth)
    /// 39     1    UserStrikeAlert        (eStrikeAlert)
    /// 40     1    SwingWarningRaised     (eWarningRaised)
    /// 41     1    StrikeAlertWarningRaised (eWarningRaised)
    /// 42     1    BatteryStatus          (eBatteryStatus)
    /// 43     1    DOPStatus              (eDOPStatus)
    /// 44     1    OverloadWarning        (eOverloadWarning)
    /// 45     1    BladeAngle             (sbyte)
    /// 46     1    PaddleAngle            (sbyte)
    /// 47     1    AudioIndicator         (byte: bit0 power, bit1 radio, bit2 genny 33kHz, bit3 genny HF)
    /// 48     4    Register1              (float)
    /// 52     4    Register2              (float)
    /// 56     4    Register3              (float)
    /// 60     4    Register4              (float)
    /// </code>
    /// A record is valid when its date and time are real (erased 0xFF or zeroed bytes are not).
    /// </remarks>
    public class Cat4LoggingData
    {
        #region public methods

        /// <summary>
        /// Initialises a new, empty record.
        /// </summary>
        public Cat4LoggingData()
        {
            Version = new Schema();
            DateRTC = new CommonData.Date();
            TimeRTC = new CommonData.Time();
        }

        /// <summary>
        /// A record is valid when its date and time are real.
        /// </summary>
        public bool IsValid()
        {
            return DateRTC.IsValid() && TimeRTC.IsValid();
        }
        #endregion

        #region public static methods

        /// <summary>Size of one record in bytes.</summary>
        public static int Length
        {
            get { return 64; }
        }

        /// <summary>
        /// Convert bytes from an array into a record.
        /// </summary>
        /// <param name="byteArray">The byte array to convert.</param>
        /// <param name="nIndex">Array index of the record.</param>
        /// <param name="cat4LoggingData">The record read.</param>
        /// <returns>0 on success, 55 when the bytes cannot be read.</returns>
        public static int ConvertToRecord(byte[] byteArray, int nIndex, ref Cat4LoggingData cat4LoggingData)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(new MemoryStream(byteArray, nIndex, Length)))
                {
                    Cat4LoggingData record = new Cat4LoggingData();
                    record.ReadLocator(reader, false);
                    cat4LoggingData = record;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("Cat4LoggingData.ConvertToRecord", ex);
            }
            return 55;
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Reads the locator fields in layout order; the RTC flag is only present in the GPS
        /// record, right after the time.
        /// </summary>
        protected void ReadLocator(BinaryReader reader, bool bRtcUpdated)
        {
            Version = new Schema(reader.ReadUInt16(), reader.ReadUInt16());
            DateRTC = new CommonData.Date(reader.ReadByte(), reader.ReadByte(), reader.ReadInt16());
            TimeRTC = new CommonData.Time(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
            if (bRtcUpdated)
            {
                RtcUpdated = (eRtcUpdated)reader.ReadByte();
            }
            Depth = reader.ReadUInt16();
            SignalStrength = reader.ReadSingle();
            PowerSignal = reader.ReadSingle();
            RadioSignal = reader.ReadSingle();
            Genny32Signal = reader.ReadSingle();
            Genny64Signal = reader.ReadSingle();
            SensitivityPot = reader.ReadSingle();
            OperatingMode = (eOperatingMode)reader.ReadByte();
            LineSondeDepth = (eLineSondeDepth)reader.ReadByte();
            UserStrikeAlert = (eStrikeAlert)reader.ReadByte();
            SwingWarningRaised = (eWarningRaised)reader.ReadByte();
            StrikeAlertWarningRaised = (eWarningRaised)reader.ReadByte();
            BatteryStatus = (eBatteryStatus)reader.ReadByte();
            DOPStatus = (eDOPStatus)reader.ReadByte();
            OverloadWarning = (eOverloadWarning)reader.ReadByte();
            BladeAngle = reader.ReadSByte();
            PaddleAngle = reader.ReadSByte();
            AudioIndicator = reader.ReadByte();
            Register1 = reader.ReadSingle();
            Register2 = reader.ReadSingle();
            Register3 = reader.ReadSingle();
            Register4 = reader.ReadSingle();
        }
        #endregion

        #region public properties

        /// <summary>Software version.</summary>
        public Schema Version { get; set; }

        /// <summary>Real-time clock date.</summary>
        public CommonData.Date DateRTC { get; set; }

        /// <summary>Real-time clock time.</summary>
        public CommonData.Time TimeRTC { get; set; }

        /// <summary>Indicates whether the real-time clock was updated (GPS record only).</summary>
        public eRtcUpdated RtcUpdated { get; set; }

        /// <summary>Approximate depth of the line or sonde in centimetres.</summary>
        public ushort Depth { get; set; }

        /// <summary>Signal strength in pA/m.</summary>
        public float SignalStrength { get; set; }

        /// <summary>Signal strength of 50Hz/60Hz in pA.</summary>
        public float PowerSignal { get; set; }

        /// <summary>Signal strength of user-selected frequencies in pA.</summary>
        public float RadioSignal { get; set; }

        /// <summary>Signal strength of the 33kHz genny in pA.</summary>
        public float Genny32Signal { get; set; }

        /// <summary>Signal strength of the high-frequency genny in pA.</summary>
        public float Genny64Signal { get; set; }

        /// <summary>Sensitivity control of the super-sensitive gain.</summary>
        public float SensitivityPot { get; set; }

        /// <summary>Operating mode of the system.</summary>
        public eOperatingMode OperatingMode { get; set; }

        /// <summary>Line/sonde depth.</summary>
        public eLineSondeDepth LineSondeDepth { get; set; }

        /// <summary>User strike alert.</summary>
        public eStrikeAlert UserStrikeAlert { get; set; }

        /// <summary>Swing warning raised.</summary>
        public eWarningRaised SwingWarningRaised { get; set; }

        /// <summary>Strike alert warning raised.</summary>
        public eWarningRaised StrikeAlertWarningRaised { get; set; }

        /// <summary>Battery status.</summary>
        public eBatteryStatus BatteryStatus { get; set; }

        /// <summary>Dig depth protection status.</summary>
        public eDOPStatus DOPStatus { get; set; }

        /// <summary>Signal overload warning.</summary>
        public eOverloadWarning OverloadWarning { get; set; }

        /// <summary>Blade angle measured from the IMU in degrees.</summary>
        public sbyte BladeAngle { get; set; }

        /// <summary>Paddle angle measured from the IMU in degrees.</summary>
        public sbyte PaddleAngle { get; set; }

        /// <summary>Audio indicators at time of logging, one bit each: power, radio, genny 33kHz, genny HF.</summary>
        public byte AudioIndicator { get; set; }

        /// <summary>Reserved register.</summary>
        public float Register1 { get; set; }

        /// <summary>Reserved register.</summary>
        public float Register2 { get; set; }

        /// <summary>Reserved register.</summary>
        public float Register3 { get; set; }

        /// <summary>Reserved register.</summary>
        public float Register4 { get; set; }
        #endregion
    }
}
