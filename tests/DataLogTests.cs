/*
 * Checks the logging data layer in three ways: unit records and directory entries parsed from byte
 * buffers built with BinaryWriter, per-serial log and index files written through CatData and read
 * back, and in-memory edits that delete days or change a record's user reference. The byte tests
 * write fields in the order the converters read them, so WriteLocator has to follow the
 * Cat4LoggingData and Cat4LoggingGpsData layouts byte for byte. The file test uses a new random
 * serial on each run and deletes both of its files in finally, so separate runs never read each
 * other's data. The in-memory tests touch no files at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CatCommon.CatLoggingData;
using CatCommon.CommonData;
using Xunit;

namespace CatSuite.Tests
{
    public class DataLogTests
    {
        /// <summary>The locator part of a unit record, with or without the GPS record's RTC flag.</summary>
        private static void WriteLocator(BinaryWriter w, bool bRtcUpdated)
        {
            // Two ushorts, major then minor, which the test reads back as the version string
            // "2.15".
            w.Write((ushort)2); w.Write((ushort)15);
            // Day byte, month byte, then a 16-bit year, read back as DateRTC.
            w.Write((byte)17); w.Write((byte)5); w.Write((short)2021);
            // Hour, minute and second bytes, read back as the time string "14:05:09".
            w.Write((byte)14); w.Write((byte)5); w.Write((byte)9);
            // Only the GPS record carries this byte, so passing false gives the plain record's
            // layout for the second half of the test.
            if (bRtcUpdated) w.Write((byte)eRtcUpdated.RTC_UPDATED);
            // Read back as Depth, which is asserted to be 123.
            w.Write((ushort)123);
            // Six floats with the values 1 to 6; Genny64Signal is asserted to be 5f, so it is the
            // fifth of them.
            for (int i = 1; i <= 6; i++) w.Write((float)i);
            // Eight single-byte fields. BatteryStatus is the sixth byte and OverloadWarning is the
            // eighth, and those are the ones the assertions check.
            w.Write(new byte[] { (byte)eOperatingMode.GENNY, (byte)eLineSondeDepth.SONDE, 1, 1, 2, (byte)eBatteryStatus.LOW, 0, (byte)eOverloadWarning.OVERLOADED });
            // A signed byte keeps -5 for BladeAngle; the last byte is asserted as AudioIndicator.
            w.Write((sbyte)-5); w.Write((sbyte)7); w.Write((byte)0x05);
            // Four floats from 11 to 14; Register4 is asserted to be 14f, so it is the last of
            // them.
            for (int i = 1; i <= 4; i++) w.Write(10f + i);
        }

        [Fact]
        public void UnitRecordsConvertFromBytes()
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            // The three leading bytes check that ConvertToRecord starts reading at its offset
            // argument and not at zero.
            w.Write(new byte[3]);               // records are read at an offset
            WriteLocator(w, true);
            // The GPS block begins with a ushort read back as Year, followed by two single bytes.
            w.Write((ushort)2021); w.Write((byte)5); w.Write((byte)17);
            // None of these fields is asserted; they are here so that every later field lands at
            // its right offset.
            w.Write(140509.5f); w.Write(0.9f); w.Write(12.5f); w.Write(47.1f); w.Write(2f); w.Write((ushort)7);
            // The second byte is the fix type, asserted below as DGPS.
            w.Write(new byte[] { 1, (byte)eGpsFix.DGPS, 9, 1 });
            // Latitude is the first double. A double written and then read is bit-identical, so an
            // exact Assert.Equal is sound here.
            w.Write(51.507351); w.Write(-0.127758);
            // A time-reference byte and two floats; the last float, 1.25f, is asserted as
            // GroundSpeed.
            w.Write((byte)eTimeReference.GPS); w.Write(90.5f); w.Write(1.25f);
            // The length check catches any drift between this layout and the record size: 3 offset
            // bytes plus Cat4LoggingGpsData.Length.
            Assert.Equal(3 + Cat4LoggingGpsData.Length, stream.Length);

            var gps = new Cat4LoggingGpsData();
            // A return of 0 means the conversion succeeded; the record passed by ref is filled in
            // place.
            Assert.Equal(0, Cat4LoggingGpsData.ConvertToRecord(stream.ToArray(), 3, ref gps));
            Assert.True(gps.IsValid());
            Assert.Equal("2.15", gps.Version.AsString());
            // Uses == and not Assert.Equal, so this goes through Date's equality operator.
            Assert.True(gps.DateRTC == new Date(17, 5, 2021));
            Assert.Equal("14:05:09", gps.TimeRTC.AsString());
            Assert.Equal(eRtcUpdated.RTC_UPDATED, gps.RtcUpdated);
            Assert.Equal(123, gps.Depth);
            Assert.Equal(5f, gps.Genny64Signal);
            Assert.Equal(eOverloadWarning.OVERLOADED, gps.OverloadWarning);
            Assert.Equal(-5, gps.BladeAngle);
            Assert.Equal(0x05, gps.AudioIndicator);
            Assert.Equal(14f, gps.Register4);
            Assert.Equal(2021, gps.Year);
            Assert.Equal(eGpsFix.DGPS, (eGpsFix)gps.GPSFix);
            Assert.Equal(51.507351, gps.Latitude);
            Assert.Equal(1.25f, gps.GroundSpeed);

            // The record without GPS has no RTC flag: every later field sits one byte earlier.
            stream = new MemoryStream();
            WriteLocator(new BinaryWriter(stream), false);
            // With no RTC flag and no offset, the buffer must be exactly one plain record long.
            Assert.Equal(Cat4LoggingData.Length, stream.Length);
            var plain = new Cat4LoggingData();
            Assert.Equal(0, Cat4LoggingData.ConvertToRecord(stream.ToArray(), 0, ref plain));
            Assert.True(plain.IsValid());
            Assert.Equal(123, plain.Depth);
            Assert.Equal(eBatteryStatus.LOW, plain.BatteryStatus);
            Assert.Equal(14f, plain.Register4);

            // Erased flash is not a record; a buffer too short is an error.
            byte[] erased = Enumerable.Repeat((byte)0xFF, Cat4LoggingGpsData.Length).ToArray();
            // An all-0xFF buffer still converts with status 0 but fails IsValid, so callers must
            // check IsValid and not only the return value.
            Assert.Equal(0, Cat4LoggingGpsData.ConvertToRecord(erased, 0, ref gps));
            Assert.False(gps.IsValid());
            // Ten bytes is shorter than a record, so the converter returns a non-zero status.
            Assert.NotEqual(0, Cat4LoggingData.ConvertToRecord(new byte[10], 0, ref plain));

            // Directory entries: a day and its sectors; reversed or erased entries are not valid.
            var control = new DataLogControl();
            // Two directory entries of DataLogControl.Length bytes each. The first is asserted to
            // span sectors 100 to 103.
            byte[] entries = { 17, 5, 0xE5, 0x07, 100, 0, 0, 0, 103, 0, 0, 0, 17, 5, 0xE5, 0x07, 9, 0, 0, 0, 3, 0, 0, 0 };
            Assert.Equal(0, DataLogControl.Convert(entries, 0, ref control));
            Assert.True(control.IsValid() && control.DateRTC == new Date(17, 5, 2021));
            Assert.Equal(100u, control.SectorStart);
            Assert.Equal(103u, control.SectorEnd);
            // The second entry is read at offset DataLogControl.Length. Its return value is not
            // checked here, only IsValid.
            DataLogControl.Convert(entries, DataLogControl.Length, ref control);
            Assert.False(control.IsValid());
            // The same erased buffer is reused as directory data, and its entry must not be valid.
            DataLogControl.Convert(erased, 0, ref control);
            Assert.False(control.IsValid());
        }

        /// <summary>
        /// Builds a serial of "ZT/" plus 8 upper-case hex characters, different on each run, so the
        /// files it names don't collide with earlier runs.
        /// </summary>
        private static string NewSerial()
        {
            return "ZT/" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        }

        private static void DeleteFiles(string szSerial)
        {
            // File.Delete does not throw when a file is absent, so cleanup also works if the test
            // failed before the files were created.
            File.Delete(CatLoggingData.FileName(szSerial));
            File.Delete(CatLoggingIndexData.FileName(szSerial));
        }

        /// <summary>
        /// Only date, time and description are set; every other field keeps UnitLoggingData's
        /// defaults, which the delete and update tests depend on.
        /// </summary>
        private static UnitLoggingData Record(Date date, Time time, string szDescription)
        {
            var record = new UnitLoggingData();
            record.LocatorData.DateRTC = date;
            record.LocatorData.TimeRTC = time;
            record.UserData.Description = szDescription;
            return record;
        }

        [Fact]
        public void StoreWrittenThenReadHoldsTheSameRecordsUnderItsSerial()
        {
            string szSerial = NewSerial();
            try
            {
                // The lines that follow expect both files for this serial to appear in the
                // serial-number file lists, so this call has to create them.
                CatData.Instance.LogFileCheck(szSerial);
                string szLogFile = CatLoggingData.FileName(szSerial);
                string szIndexFile = CatLoggingIndexData.FileName(szSerial);

                // The Data Log tab and the Data Collector turn the file names back into serials.
                foreach (string[] files in new[] { CatData.Instance.LoggingData.SerialNumberFiles(), CatData.Instance.LoggingIndexData.SerialNumberFiles() })
                {
                    // Single throws on zero or on several matches, so each list must contain
                    // exactly one of this serial's two files.
                    string szName = Path.GetFileNameWithoutExtension(files.Single(f => f == szLogFile || f == szIndexFile));
                    // The serial is rebuilt from the file name: characters 3 and 4, a slash, then
                    // the rest. For example, a name whose text from position 3 is "ZT1A2B3C4D"
                    // gives "ZT/1A2B3C4D".
                    Assert.Equal(szSerial, szName.Substring(3, 2) + "/" + szName.Substring(5));
                }
                // Uses >= 1 and not == 1 because files for other serials may already exist in the
                // same folder.
                Assert.True(CatData.Instance.LoggingData.SerialNumberCount() >= 1);

                // Reading the fresh files loads this serial's empty lists into CatData before
                // records are added to them.
                CatData.Instance.ReadLoggingFile(szLogFile);
                CatData.Instance.ReadLoggingIndexFile(szIndexFile);
                Assert.Empty(CatData.Instance.LoggingData.UnitLoggingData);

                UnitLoggingData record = Record(new Date(17, 5, 2021), new Time(14, 5, 9), "17/05/2021 #1");
                // Schema(2, 15) is read back below as the Schema string "2.15".
                record.LocatorData.Version = new CatCommon.ConfigurationData.ConfigurationData.Schema(2, 15);
                record.LocatorData.Depth = 123;
                record.GpsData.Latitude = 51.507351;
                record.UserData.PlantNumber = "P-7";
                CatData.Instance.LoggingData.Add(record);
                CatData.Instance.LoggingData.Add(Record(new Date(18, 5, 2021), new Time(8, 0, 0), "18/05/2021 #1"));
                // The same day is added twice; the Single assertion on the read index shows only
                // one is kept.
                CatData.Instance.LoggingIndexData.Add(new Date(17, 5, 2021));
                CatData.Instance.LoggingIndexData.Add(new Date(17, 5, 2021));
                CatData.Instance.LoggingData.Write(szLogFile);
                CatData.Instance.LoggingIndexData.Write(szIndexFile);

                // A new CatLoggingData read through the static Read shows that what was written is
                // on disk, not just held in CatData.Instance.
                var read = new CatLoggingData();
                CatLoggingData.Read(szLogFile, ref read);
                Assert.Equal(2, read.UnitLoggingData.Count);
                UnitLoggingData first = read.UnitLoggingData[0];
                Assert.Equal("2.15", first.Schema);
                Assert.True(first.LocatorData.DateRTC == new Date(17, 5, 2021));
                Assert.Equal("14:05:09", first.LocatorData.TimeRTC.AsString());
                Assert.Equal(123, first.LocatorData.Depth);
                Assert.Equal(51.507351, first.GpsData.Latitude);
                Assert.Equal("P-7", first.UserData.PlantNumber);
                Assert.Equal("18/05/2021 #1", read.UnitLoggingData[1].UserData.Description);

                // The index holds each day once.
                var index = new CatLoggingIndexData();
                CatLoggingIndexData.Read(szIndexFile, ref index);
                Assert.Single(index.Date);
            }
            finally
            {
                DeleteFiles(szSerial);
            }
        }

        [Fact]
        public void DeleteKeepsTheOtherDaysAndTellsWhenEmpty()
        {
            // Delete matches on date strings, so they must be formatted with the same registry
            // date format that Delete uses.
            DateFormat format = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();
            Date[] days = { new Date(1, 2, 2023), new Date(2, 2, 2023), new Date(3, 2, 2023) };
            var log = new CatLoggingData();
            var index = new CatLoggingIndexData();
            foreach (Date day in days)
            {
                log.Add(Record(day, new Time(9, 0, 0), "a"));
                log.Add(Record(day, new Time(9, 0, 5), "b"));
                index.Add(day);
            }

            var some = new List<string> { days[0].ConvertDateToString(format), days[2].ConvertDateToString(format) };
            // Delete returns false while records remain, and true once the list is empty.
            Assert.False(log.Delete(some));
            Assert.False(index.Delete(some));
            // Both records of the middle day remain, and they are the only ones left.
            Assert.True(log.UnitLoggingData.All(u => u.LocatorData.DateRTC == days[1]) && log.UnitLoggingData.Count == 2);
            Assert.True(index.Date.Single() == days[1]);

            var rest = new List<string> { days[1].ConvertDateToString(format) };
            Assert.True(log.Delete(rest));
            Assert.True(index.Delete(rest));
        }

        [Fact]
        public void UpdateLogReferenceChangesOnlyTheMatchingRecords()
        {
            var log = new CatLoggingData();
            log.Add(Record(new Date(1, 2, 2023), new Time(10, 0, 0), "old"));
            log.Add(Record(new Date(1, 2, 2023), new Time(10, 0, 1), "old"));
            log.Add(Record(new Date(2, 2, 2023), new Time(10, 0, 0), "old"));

            // Records are matched on date and on a time string in "HH:mm:ss" form. The first
            // record has a matching date but a different time, so it stays unchanged.
            log.UpdateLogReference(new List<Tuple<Date, string>>
            {
                Tuple.Create(new Date(1, 2, 2023), "10:00:01"),
                Tuple.Create(new Date(2, 2, 2023), "10:00:00")
            }, "Survey 4", "P-9", "Note");

            Assert.Equal(new[] { "old", "Survey 4", "Survey 4" }, log.UnitLoggingData.Select(u => u.UserData.Description));
            // The record that was not updated keeps an empty PlantNumber, the default that Record
            // leaves in place.
            Assert.Equal(new[] { "", "P-9", "P-9" }, log.UnitLoggingData.Select(u => u.UserData.PlantNumber));
            Assert.Equal("Note", log.UnitLoggingData[2].UserData.FreeText);
        }
    }
}
