using System;
using System.IO;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// One record logged by a data-logging unit with GPS, as read from the unit's eMMC sectors.
    /// </summary>
    /// <remarks>
    /// Byte layout (120 bytes, little-endian, packed, records back to back from offset 0 of a
    /// day's sectors). The locator part is the Cat4LoggingData layout with the RTC flag after the
    /// time, as in UnitLoggingLocatorData, so its later fields sit one byte further on:
    /// <code>
    /// offset size field
    ///  0     4    Version major, minor    (2 x ushort)
    ///  4     4    DateRTC day, month      (2 x byte), year (short)
    ///  8     3    TimeRTC hour, minute, second (3 x byte)
    /// 11     1    RtcUpdated             (eRtcUpdated)
    /// 12     2    Depth                  (ushort, cm)
    /// 14    24    SignalStrength, PowerSignal, RadioSignal, Genny32Signal, Genny64Signal,
    ///             SensitivityPot         (6 x float)
    /// 38     8    OperatingMode, LineSondeDepth, UserStrikeAlert, SwingWarningRaised,
    ///             StrikeAlertWarningRaised, BatteryStatus, DOPStatus, OverloadWarning (8 x byte)
    /// 46     1    BladeAngle             (sbyte)
    /// 47     1    PaddleAngle            (sbyte)
    /// 48     1    AudioIndicator         (byte: bit0 power, bit1 radio, bit2 genny 33kHz, bit3 genny HF)
    /// 49    16    Register1..Register4   (4 x float)
    /// 65     2    Year                   (ushort, GPS date)
    /// 67     1    Month                  (byte)
    /// 68     1    Day                    (byte)
    /// 69     4    UTC                    (float, hhmmss.ss)
    /// 73     4    HorizontalDilution     (float)
    /// 77     4    Altitude               (float)
    /// 81     4    GeoID                  (float)
    /// 85     4    DGPSTime               (float, age of the differential correction in s)
    /// 89     2    DGPSID                 (ushort)
    /// 91     1    GeoIDUnits             (eGeoidUnits)
    /// 92     1    GPSFix                 (eGpsFix)
    /// 93     1    NumberSatellites       (byte)
    /// 94     1    AltitudeUnits          (eAltitudeUnits)
    /// 95     8    Latitude               (double, degrees, south negative)
    /// 103    8    Longitude              (double, degrees, west negative)
    /// 111    1    TimeReference          (eTimeReference)
    /// 112    4    Heading                (float, degrees)
    /// 116    4    GroundSpeed            (float)
    /// </code>
    /// A record is valid when its RTC date and time are real.
    /// </remarks>
    public class Cat4LoggingGpsData : Cat4LoggingData
    {
        #region public static methods

        /// <summary>Size of one record in bytes.</summary>
        public static new int Length
        {
            get { return 120; }
        }

        /// <summary>
        /// Convert bytes from an array into a record.
        /// </summary>
        /// <param name="byteArray">The byte array to convert.</param>
        /// <param name="nIndex">Array index of the record.</param>
        /// <param name="cat4LoggingGpsData">The record read.</param>
        /// <returns>0 on success, 55 when the bytes cannot be read.</returns>
        public static int ConvertToRecord(byte[] byteArray, int nIndex, ref Cat4LoggingGpsData cat4LoggingGpsData)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(new MemoryStream(byteArray, nIndex, Length)))
                {
                    Cat4LoggingGpsData record = new Cat4LoggingGpsData();
                    record.ReadLocator(reader, true);
                    record.Year = reader.ReadUInt16();
                    record.Month = reader.ReadByte();
                    record.Day = reader.ReadByte();
                    record.UTC = reader.ReadSingle();
                    record.HorizontalDilution = reader.ReadSingle();
                    record.Altitude = reader.ReadSingle();
                    record.GeoID = reader.ReadSingle();
                    record.DGPSTime = reader.ReadSingle();
                    record.DGPSID = reader.ReadUInt16();
                    record.GeoIDUnits = reader.ReadByte();
                    record.GPSFix = reader.ReadByte();
                    record.NumberSatellites = reader.ReadByte();
                    record.AltitudeUnits = reader.ReadByte();
                    record.Latitude = reader.ReadDouble();
                    record.Longitude = reader.ReadDouble();
                    record.TimeReference = reader.ReadByte();
                    record.Heading = reader.ReadSingle();
                    record.GroundSpeed = reader.ReadSingle();
                    cat4LoggingGpsData = record;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("Cat4LoggingGpsData.ConvertToRecord", ex);
            }
            return 55;
        }
        #endregion

        #region public properties

        /// <summary>GPS year.</summary>
        public ushort Year { get; set; }

        /// <summary>GPS month.</summary>
        public byte Month { get; set; }

        /// <summary>GPS day.</summary>
        public byte Day { get; set; }

        /// <summary>GPS time of day (UTC).</summary>
        public float UTC { get; set; }

        /// <summary>Horizontal dilution of precision.</summary>
        public float HorizontalDilution { get; set; }

        /// <summary>Altitude.</summary>
        public float Altitude { get; set; }

        /// <summary>Geoid separation.</summary>
        public float GeoID { get; set; }

        /// <summary>Age of the differential correction in seconds.</summary>
        public float DGPSTime { get; set; }

        /// <summary>Differential reference station ID.</summary>
        public ushort DGPSID { get; set; }

        /// <summary>Geoid separation units (eGeoidUnits).</summary>
        public byte GeoIDUnits { get; set; }

        /// <summary>GPS fix quality (eGpsFix).</summary>
        public byte GPSFix { get; set; }

        /// <summary>Number of satellites in use.</summary>
        public byte NumberSatellites { get; set; }

        /// <summary>Altitude units (eAltitudeUnits).</summary>
        public byte AltitudeUnits { get; set; }

        /// <summary>Latitude in degrees.</summary>
        public double Latitude { get; set; }

        /// <summary>Longitude in degrees.</summary>
        public double Longitude { get; set; }

        /// <summary>Time reference (eTimeReference).</summary>
        public byte TimeReference { get; set; }

        /// <summary>Heading in degrees.</summary>
        public float Heading { get; set; }

        /// <summary>Speed over ground.</summary>
        public float GroundSpeed { get; set; }
        #endregion
    }
}
