/*
 * Checks CatCommon's value types and helpers against fixed examples: Date and Time text in every
 * format, their marshalled sizes and binary serialisation, Depth text per unit, UTC and time zone
 * conversion, array and bit helpers, SoftwareVersion ordering and its Version.xml reader, and the
 * folder each FolderType resolves to. Each test builds its own inputs, and only
 * SoftwareVersionsOrderAndReadVersionXml writes to disk, in a fresh temporary folder that it
 * deletes again.
 */
using System;
using System.IO;
using System.Text;
using CatCommon.CommonData;
using CatCommon.UsbInterface;
using Xunit;
using Utils = CatCommon.Utilities.Utilities;

namespace CatSuite.Tests
{
    public class CommonDataTests
    {
        [Fact]
        public void DateTextRoundTripsThroughEveryFormat()
        {
            // The arguments run day, month, year. The loop writes the date in each DateFormat and
            // reads it back; it also maps the format's name to its enum value and back. A format
            // missing from either mapping fails here, with its name in the message.
            var date = new Date(17, 5, 2021);
            foreach (DateFormat format in Enum.GetValues(typeof(DateFormat)))
            {
                string text = date.ConvertDateToString(format);
                var read = new Date();
                read.ConvertStringToDate(text, format);
                Assert.True(read == date, format + ": " + text);
                Assert.Equal(format, Date.GetFormat(Date.GetFormatString(format)));
            }
            // The DDMMMYY format gives the month as an abbreviated name and a two-digit year, so
            // 17 May 2021 becomes "17/May/21".
            Assert.Equal("17/May/21", date.ConvertDateToString(DateFormat.DDMMMYY));
            Assert.Equal("2021-05-17", date.ConvertDateToString(DateFormat.YYYY_MM_DD));
            // An empty format name throws rather than falling back to a default format.
            Assert.Throws<ArgumentException>(() => Date.GetFormat(""));

            // Reformatting, including the form's "yyyy/MM/dd" text; no date gives empty text.
            Assert.Equal("05/17/21", Date.ConvertStringDateFormat("17/05/2021", DateFormat.DDMMYYYY, DateFormat.MMDDYY));
            // The YYYY_MM_DD reader accepts '/' as well as '-' between the parts; its output
            // always uses '-'.
            Assert.Equal("17/05/2021", Date.ConvertStringDateFormat("2021/05/17", DateFormat.YYYY_MM_DD, DateFormat.DDMMYYYY));
            // The month name is matched whatever its case: "MAY" reads as May.
            Assert.Equal("2021-05-17", Date.ConvertStringDateFormat("17/MAY/21", DateFormat.DDMMMYY, DateFormat.YYYY_MM_DD));
            // 30 February is no real date, so conversion gives empty text rather than throwing.
            Assert.Equal("", Date.ConvertStringDateFormat("30/02/2021", DateFormat.DDMMYYYY, DateFormat.MMDDYYYY));
            // The format pattern itself is not a date and also gives empty text.
            Assert.Equal("", Date.ConvertStringDateFormat("dd/MM/yyyy", DateFormat.DDMMYYYY, DateFormat.MMDDYYYY));
            Assert.Equal("", new Date().ConvertDateToString(DateFormat.DDMMYYYY));

            // Time text is split on ':' and read back by CatDataForm.
            string[] parts = new Time(7, 5, 9).AsString().Split(':');
            // Each part is padded to two digits: 7, 5, 9 becomes "07:05:09".
            Assert.Equal("07:05:09", string.Join(":", parts));
            // An hour of 24 is rejected.
            Assert.False(new Time(24, 0, 0).IsValid());
        }

        [Fact]
        public void DateAndTimeKeepTheirPackedSizeAndSerialise()
        {
            // Pins the marshalled layout: adding or widening a field of Date or Time changes these
            // sizes and fails here.
            Assert.Equal(4, System.Runtime.InteropServices.Marshal.SizeOf(typeof(Date)));
            Assert.Equal(3, System.Runtime.InteropServices.Marshal.SizeOf(typeof(Time)));

            // BinaryFormatter needs both types to be serializable, and objects come back in the
            // order they were written.
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, new Date(17, 5, 2021));
                formatter.Serialize(stream, new Time(7, 5, 9));
                stream.Position = 0;
                Assert.True((Date)formatter.Deserialize(stream) == new Date(17, 5, 2021));
                Assert.Equal("07:05:09", ((Time)formatter.Deserialize(stream)).AsString());
            }
        }

        [Fact]
        public void DepthTextFollowsTheFormat()
        {
            // The depth arrives as centimetre text, "123.00" with the current culture's separator;
            // the expected values are formatted the same way, so the test passes under any
            // culture.
            string centimetres = ((ushort)123).ToString("0.00");
            // 123 cm is 1.23 m.
            Assert.Equal(1.23.ToString("0.00"), Depth.ConvertToDepthFormat(centimetres, DepthFormat.metres));
            Assert.Equal("123", Depth.ConvertToDepthFormat(centimetres, DepthFormat.centimetres));
            // 123 / 2.54 = 48.43 inches, shown to one decimal as 48.4.
            Assert.Equal(48.4.ToString("0.0"), Depth.ConvertToDepthFormat(centimetres, DepthFormat.inches));
            // 48.4 inches is 4 feet and 0.4 inches, which rounds to 4' 0".
            Assert.Equal("4' 0\"", Depth.ConvertToDepthFormat(centimetres, DepthFormat.feetinches));
            Assert.Equal("cm", Depth.GetUnits(Depth.GetFormat("centimetres")));
            Assert.Equal("feetinches", Depth.GetFormatString(DepthFormat.feetinches));
            Assert.Throws<ArgumentException>(() => Depth.GetFormat(""));
        }

        [Fact]
        public void UtcConvertsToAZoneAndBack()
        {
            // The zone has a fixed offset of +5:30 and no daylight saving, so results do not
            // depend on the date.
            var zone = TimeZoneInfo.CreateCustomTimeZone("Test", new TimeSpan(5, 30, 0), "Test", "Test");
            Date date = new Date();
            Time time = new Time();
            // 20:00 UTC on 31 Dec 2021 plus 5:30 is 01:30 on 1 Jan 2022, so the conversion must
            // carry into the next day and year.
            Utils.ConvertUTCtoTZ(new Date(31, 12, 2021), new Time(20, 0, 0), zone, ref date, ref time);
            Assert.Equal("2022-01-01 01:30:00", date.ConvertDateToString(DateFormat.YYYY_MM_DD) + " " + time.AsString());

            // The same variables serve as input and ref output; the round trip has to give back
            // the original UTC moment.
            Utils.ConvertTZtoUTC(date, time, zone, ref date, ref time);
            Assert.Equal("2021-12-31 20:00:00", date.ConvertDateToString(DateFormat.YYYY_MM_DD) + " " + time.AsString());

            // An invalid date leaves the outputs as they were.
            Utils.ConvertUTCtoTZ(new Date(), new Time(1, 0, 0), zone, ref date, ref time);
            // The time keeps the 20:00:00 from the previous call, so an invalid date leaves the
            // outputs untouched.
            Assert.Equal("20:00:00", time.AsString());

            // An unknown zone name gives back the very TimeZoneInfo.Local instance.
            Assert.Same(TimeZoneInfo.Local, Utils.GetTimeZoneFromString("no such zone"));
        }

        [Fact]
        public void ArrayConversionsReadWordsAsUsbMessageDoes()
        {
            byte[] bytes = { 1, 2, 3, 4, 0xF0, 0, 0, 0x80 };
            uint[] words = Utils.ConvertArrayU8toU32(bytes);
            // The words must match UsbMessage.ConvertToUint32 at offsets 0 and 4, so both helpers
            // read bytes in the same order; 0x80 in the top byte checks that the high bit is kept.
            Assert.Equal(new[] { UsbMessage.ConvertToUint32(bytes, 0), UsbMessage.ConvertToUint32(bytes, 4) }, words);
            Assert.Equal(bytes, Utils.ConvertArrayU32toU8(words));

            // Encoding.Unicode gives 6 bytes for the 3 characters, which become 3 ushorts and then
            // 6 bytes again.
            byte[] text = Encoding.Unicode.GetBytes("AB£");
            Assert.Equal("AB£", Encoding.Unicode.GetString(Utils.ConvertArrayU16toU8(Utils.ConvertArrayU8toU16(text))));
            // 'A' is encoded as the bytes 0x41 and 0x00, so reading back 0x0041 shows the low byte
            // of each pair comes first.
            Assert.Equal((ushort)'A', Utils.ConvertArrayU8toU16(text)[0]);

            uint field = 0xF0;
            // Writes the value 1 into bit 0: 0xF0 becomes 0xF1, and the other bits are kept.
            Utils.SetBits(ref field, 1, 0, 0);
            Assert.Equal(0xF1u, field);
            // Bits 7 down to 4 of 0xF1 are 0xF.
            Assert.Equal(0xFu, Utils.GetBits(field, 7, 4));
        }

        [Fact]
        public void SoftwareVersionsOrderAndReadVersionXml()
        {
            // Only major, minor, subminor and build vary; the other fields are the same in every
            // version, so they cannot affect the comparisons.
            SoftwareVersion Make(byte major, byte minor, short subminor, int? build) =>
                new SoftwareVersion(major, minor, subminor, 0, 0, "", "", "P", "", build, null);
            // A higher major version wins even against higher minor, subminor and build numbers.
            Assert.True(Make(2, 0, 0, null) > Make(1, 9, 9, 9));
            Assert.True(Make(1, 2, 1, null) > Make(1, 2, 0, null));
            // The build number decides only when major, minor and subminor are equal.
            Assert.True(Make(1, 2, 0, 5) > Make(1, 2, 0, 4));
            // A build of 5 does not rank above a missing build.
            Assert.False(Make(1, 2, 0, 5) > Make(1, 2, 0, null));
            // Equal versions are not greater.
            Assert.False(Make(1, 2, 0, null) > Make(1, 2, 0, null));

            // The GUID folder keeps runs apart; the inner folder is named Cat4 because the
            // version's Description is taken from the folder name.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Cat4");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Version.xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?>\n<Root>\n  <ProductDetails>\n    <ProductName>CAT4 Firmware</ProductName>\n" +
                "    <Version>\n      <Major>3</Major>\n      <Minor>12</Minor>\n    </Version>\n" +
                "    <Date>\n      <Year>2021</Year>\n      <Month>5</Month>\n      <Day>17</Day>\n    </Date>\n  </ProductDetails>\n</Root>\n");
            var version = new SoftwareVersion(file);
            Assert.Equal("CAT4 Firmware 3.12 2021-05-17", version.Product + " " + version.Major + "." + version.Minor + " " + version.Date.ConvertDateToString(DateFormat.YYYY_MM_DD));
            Assert.Equal("Cat4", version.Description);
            // Deletes the GUID parent folder, and with it everything under it.
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }

        [Fact]
        public void EveryFolderTypeResolvesToItsOwnFolder()
        {
            var folders = new System.Collections.Generic.Dictionary<CatCommon.FileManagement.FolderType, string>();
            foreach (CatCommon.FileManagement.FolderType folderType in Enum.GetValues(typeof(CatCommon.FileManagement.FolderType)))
            {
                // GetFullPath normalises each path, so equal folders compare equal as strings.
                folders[folderType] = Path.GetFullPath(CatCommon.FileManagement.GetFolderPath(folderType));
            }
            string root = folders[CatCommon.FileManagement.FolderType.OtherProgramData];
            // Error logs sit directly in the program data root, not in a subfolder.
            Assert.Equal(root, folders[CatCommon.FileManagement.FolderType.ErrorLogs]);
            Assert.Equal(Path.Combine(root, "Logs"), folders[CatCommon.FileManagement.FolderType.SerializedLogRecords]);
            Assert.EndsWith("Export", folders[CatCommon.FileManagement.FolderType.Export]);
            Assert.EndsWith("Certificates", folders[CatCommon.FileManagement.FolderType.Certificates]);
        }
    }
}
