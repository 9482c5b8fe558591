using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using CatCommon.CommonData;

namespace CatCommon.Utilities
{
    /// <summary>
    /// Helpers shared by the programs: word and byte array conversions, bit fields, time zones and
    /// files.
    /// </summary>
    public static class Utilities
    {
        #region native methods
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindExecutable(string lpFile, string lpDirectory, StringBuilder lpResult);
        #endregion

        #region array conversions

        /// <summary>
        /// Splits each 32-bit word into 4 bytes, least significant byte first (the unit's order,
        /// as UsbMessage.ConvertToUint32 reads it).
        /// </summary>
        public static byte[] ConvertArrayU32toU8(uint[] u32Array)
        {
            byte[] u8Array = new byte[u32Array.Length * 4];
            for (int i = 0; i < u32Array.Length; i++)
            {
                u8Array[4 * i] = (byte)u32Array[i];
                u8Array[4 * i + 1] = (byte)(u32Array[i] >> 8);
                u8Array[4 * i + 2] = (byte)(u32Array[i] >> 16);
                u8Array[4 * i + 3] = (byte)(u32Array[i] >> 24);
            }
            return u8Array;
        }

        /// <summary>
        /// Joins each 4 bytes, least significant byte first, into a 32-bit word.
        /// </summary>
        public static uint[] ConvertArrayU8toU32(byte[] u8Array)
        {
            uint[] u32Array = new uint[u8Array.Length / 4];
            for (int i = 0; i < u32Array.Length; i++)
            {
                u32Array[i] = (uint)(u8Array[4 * i] | (u8Array[4 * i + 1] << 8) | (u8Array[4 * i + 2] << 16) | (u8Array[4 * i + 3] << 24));
            }
            return u32Array;
        }

        /// <summary>
        /// Splits each 16-bit word into 2 bytes, least significant byte first (UTF-16 text order).
        /// </summary>
        public static byte[] ConvertArrayU16toU8(ushort[] u16Array)
        {
            byte[] u8Array = new byte[u16Array.Length * 2];
            for (int i = 0; i < u16Array.Length; i++)
            {
                u8Array[2 * i] = (byte)u16Array[i];
                u8Array[2 * i + 1] = (byte)(u16Array[i] >> 8);
            }
            return u8Array;
        }

        /// <summary>
        /// Joins each 2 bytes, least significant byte first, into a 16-bit word.
        /// </summary>
        public static ushort[] ConvertArrayU8toU16(byte[] u8Array)
        {
            ushort[] u16Array = new ushort[u8Array.Length / 2];
            for (int i = 0; i < u16Array.Length; i++)
            {
                u16Array[i] = (ushort)(u8Array[2 * i] | (u8Array[2 * i + 1] << 8));
            }
            return u16Array;
        }

        /// <summary>
        /// Converts text held as ASCII to Unicode text.
        /// </summary>
        public static string ConvertAsciiToUnicode(string szAscii)
        {
            byte[] unicodeBytes = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, Encoding.ASCII.GetBytes(szAscii));
            return Encoding.Unicode.GetString(unicodeBytes);
        }
        #endregion

        #region bit fields

        /// <summary>
        /// Returns bits nHighBit down to nLowBit of the value, shifted down to bit 0.
        /// </summary>
        public static uint GetBits(uint u32Value, int nHighBit, int nLowBit)
        {
            ulong u64Mask = (1UL << (nHighBit - nLowBit + 1)) - 1;
            return (uint)((u32Value >> nLowBit) & u64Mask);
        }

        /// <summary>
        /// Writes the value into bits nHighBit down to nLowBit of the target; the other bits are
        /// kept.
        /// </summary>
        public static void SetBits(ref uint u32Target, uint u32Value, int nHighBit, int nLowBit)
        {
            uint u32Mask = (uint)(((1UL << (nHighBit - nLowBit + 1)) - 1) << nLowBit);
            u32Target = (u32Target & ~u32Mask) | ((u32Value << nLowBit) & u32Mask);
        }
        #endregion

        #region time zones

        /// <summary>
        /// Returns the system time zone with the given display name (as the registry holds it), or
        /// the local zone when none has that name.
        /// </summary>
        public static TimeZoneInfo GetTimeZoneFromString(string szDisplayName)
        {
            foreach (TimeZoneInfo timeZone in TimeZoneInfo.GetSystemTimeZones())
            {
                if (string.Compare(szDisplayName, timeZone.DisplayName) == 0)
                {
                    return timeZone;
                }
            }
            return TimeZoneInfo.Local;
        }

        /// <summary>
        /// Converts a UTC date and time to the time zone. On failure (an invalid date or time) the
        /// outputs are left as given.
        /// </summary>
        public static void ConvertUTCtoTZ(Date utcDate, Time utcTime, TimeZoneInfo timeZone, ref Date date, ref Time time)
        {
            try
            {
                DateTime dtUtc = new DateTime(utcDate.Year, utcDate.Month, utcDate.Day, utcTime.Hour, utcTime.Minute, utcTime.Second, DateTimeKind.Utc);
                DateTime dtZone = TimeZoneInfo.ConvertTimeFromUtc(dtUtc, timeZone);
                date = new Date(dtZone);
                time = new Time((byte)dtZone.Hour, (byte)dtZone.Minute, (byte)dtZone.Second);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Utilities.ConvertUTCtoTZ", ex);
            }
        }

        /// <summary>
        /// Converts a date and time in the time zone to UTC. On failure (an invalid date or time)
        /// the outputs are left as given.
        /// </summary>
        public static void ConvertTZtoUTC(Date zoneDate, Time zoneTime, TimeZoneInfo timeZone, ref Date date, ref Time time)
        {
            try
            {
                DateTime dtZone = new DateTime(zoneDate.Year, zoneDate.Month, zoneDate.Day, zoneTime.Hour, zoneTime.Minute, zoneTime.Second, DateTimeKind.Unspecified);
                DateTime dtUtc = TimeZoneInfo.ConvertTimeToUtc(dtZone, timeZone);
                date = new Date(dtUtc);
                time = new Time((byte)dtUtc.Hour, (byte)dtUtc.Minute, (byte)dtUtc.Second);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Utilities.ConvertTZtoUTC", ex);
            }
        }
        #endregion

        #region text

        /// <summary>
        /// True when the value occurs in the source, compared as given.
        /// </summary>
        public static bool Contains(string szSource, string szValue, StringComparison comparison)
        {
            return szSource.IndexOf(szValue, comparison) >= 0;
        }
        #endregion

        #region files

        /// <summary>
        /// Deletes the file; a failure is logged.
        /// </summary>
        public static void DeleteFile(string szFile)
        {
            try
            {
                File.Delete(szFile);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Utilities.DeleteFile", ex);
            }
        }

        /// <summary>
        /// Moves an imported file into the "Archive" folder beside it, so it is not listed or
        /// imported again. An archived file of the same name is replaced.
        /// </summary>
        public static void ArchiveFile(string szFile)
        {
            try
            {
                string szArchiveFolder = Path.Combine(Path.GetDirectoryName(szFile), "Archive");
                Directory.CreateDirectory(szArchiveFolder);

                string szArchiveFile = Path.Combine(szArchiveFolder, Path.GetFileName(szFile));
                File.Delete(szArchiveFile);
                File.Move(szFile, szArchiveFile);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Utilities.ArchiveFile", ex);
            }
        }

        /// <summary>
        /// Rewrites a CSV file of the old comma-separated layout (header "Software Version,...")
        /// with the ';' separators the import reads.
        /// </summary>
        public static void UpgradeCSV(string szFile)
        {
            try
            {
                string[] szLines = File.ReadAllLines(szFile);
                for (int i = 0; i < szLines.Length; i++)
                {
                    szLines[i] = szLines[i].Replace(',', ';');
                }
                File.WriteAllLines(szFile, szLines);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Utilities.UpgradeCSV", ex);
            }
        }

        /// <summary>
        /// Returns the program that opens the file, or an empty string when there is none.
        /// </summary>
        public static string FindExecutable(string szFile)
        {
            try
            {
                StringBuilder szExecutable = new StringBuilder(260);
                // Values above 32 mean success.
                if (FindExecutable(szFile, string.Empty, szExecutable).ToInt64() > 32)
                {
                    return szExecutable.ToString();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Utilities.FindExecutable", ex);
            }
            return string.Empty;
        }
        #endregion

        #region system

        /// <summary>
        /// Shows the program's help file (the .chm named as the program) at the keyword of the
        /// form's tag.
        /// </summary>
        public static void LaunchHelp(string szTag)
        {
            try
            {
                string szHelpFile = Path.ChangeExtension(Application.ExecutablePath, ".chm");
                Help.ShowHelp(null, szHelpFile, HelpNavigator.KeywordIndex, szTag);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Utilities.LaunchHelp", ex);
            }
        }

        /// <summary>
        /// True on a 64-bit operating system, whatever the process's own bitness.
        /// </summary>
        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }
        #endregion
    }
}
