using System;
using System.Collections.Generic;
using CatCommon.CatLoggingData;
using CatCommon.CommonData;
using CatCommon.SelectionData;

namespace DataLogSeed
{
    /// <summary>
    /// Writes, through CatCommon's own classes, the log and index files of two serial numbers with
    /// readings on three days each (as CatManager's transfer stores them), and a Selections.xml that
    /// selects all of them (as CatManager's Data Log "View" does).
    /// </summary>
    public static class Program
    {
        public static readonly string[] SerialNumbers = { "10/123456", "10/654321" };
        public static readonly Date[] Days = { new Date(13, 3, 2024), new Date(14, 3, 2024), new Date(25, 3, 2024) };
        /// <summary>
        /// Reading minutes are 10 * serial index + reading index. This must stay under 60, and
        /// ReadingsPerDay must stay at most 10 so the two serials' minutes do not overlap.
        /// </summary>
        public const int ReadingsPerDay = 4;

        public static void Main()
        {
            Seed();
            Console.WriteLine("Wrote {0} serial numbers x {1} days x {2} readings and selected them all.", SerialNumbers.Length, Days.Length, ReadingsPerDay);
        }

        public static void Seed()
        {
            List<Selection> selectionList = new List<Selection>();
            for (int nSerial = 0; nSerial < SerialNumbers.Length; nSerial++)
            {
                CatData.Instance.LogFileCheck(SerialNumbers[nSerial]);
                CatLoggingData loggingData = new CatLoggingData();
                CatLoggingIndexData indexData = new CatLoggingIndexData();
                Selection selection = new Selection { SerialNumber = SerialNumbers[nSerial] };
                foreach (Date day in Days)
                {
                    // Each day goes into the index and the selection together, so every day that
                    // has readings is also selected.
                    indexData.Add(day);
                    selection.Dates.Add(day.ConvertDateToString(DateFormat.DDMMYY));
                    for (int nReading = 0; nReading < ReadingsPerDay; nReading++)
                    {
                        loggingData.Add(Reading(day, nSerial, nReading));
                    }
                }
                loggingData.Write(CatLoggingData.FileName(SerialNumbers[nSerial]));
                indexData.Write(CatLoggingIndexData.FileName(SerialNumbers[nSerial]));
                selectionList.Add(selection);
            }
            // This is written once after all serials, replacing any earlier Selections.xml with a
            // selection of exactly what was seeded.
            SelectionData.Write(selectionList);
        }

        /// <summary>One reading: UTC clock time 09:nn:05, depth 100 + n cm, a GPS fix walking north.</summary>
        private static UnitLoggingData Reading(Date day, int nSerial, int nReading)
        {
            UnitLoggingData reading = new UnitLoggingData();
            reading.LocatorData.DateRTC = new Date(day.Day, day.Month, day.Year);
            reading.LocatorData.TimeRTC = new Time(9, (byte)(10 * nSerial + nReading), 5);
            // The four readings give depths 100 to 103.
            reading.LocatorData.Depth = (ushort)(100 + nReading);
            reading.LocatorData.SignalStrength = 0.5f;
            reading.GpsData.Year = (ushort)day.Year;
            reading.GpsData.Month = day.Month;
            reading.GpsData.Day = day.Day;
            reading.GpsData.GPSFix = (byte)eGpsFix.GPS;
            reading.GpsData.NumberSatellites = 9;
            reading.GpsData.HorizontalDilution = 1.0f;
            // Each reading moves 0.0001 degrees north, and each serial lies 0.01 degrees further
            // west. For example, serial 1, reading 2 is at 51.5002, -0.13.
            reading.GpsData.Latitude = 51.5 + 0.0001 * nReading;
            reading.GpsData.Longitude = -0.12 - 0.01 * nSerial;
            reading.GpsData.AltitudeUnits = 1;
            return reading;
        }
    }
}
