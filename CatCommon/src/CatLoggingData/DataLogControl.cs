using System;
using System.IO;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// One entry of the unit's data-log directory: the day that was logged and the range of eMMC
    /// sectors holding that day's records.
    /// </summary>
    /// <remarks>
    /// Byte layout of one entry (12 bytes, little-endian, packed, entries back to back from offset
    /// 0 of the directory sectors):
    /// <code>
    /// offset size field
    ///  0     1    DateRTC day    (byte)
    ///  1     1    DateRTC month  (byte)
    ///  2     2    DateRTC year   (short)
    ///  4     4    SectorStart    (uint) first sector of the day's records
    ///  8     4    SectorEnd      (uint) last sector of the day's records
    /// </code>
    /// An unused entry (erased 0xFF or zeroed) has an impossible date and is not valid.
    /// </remarks>
    public class DataLogControl
    {
        #region public methods

        /// <summary>
        /// Initialises a new, empty (not valid) entry.
        /// </summary>
        public DataLogControl()
        {
            DateRTC = new CommonData.Date();
            SectorStart = 0;
            SectorEnd = 0;
        }

        /// <summary>
        /// An entry is valid when its date is a real date and its sector range is not reversed.
        /// </summary>
        public bool IsValid()
        {
            return DateRTC.IsValid() && SectorEnd >= SectorStart;
        }

        /// <summary>
        /// Writes the entry to the debug output.
        /// </summary>
        public void Debug()
        {
            System.Diagnostics.Debug.WriteLine(string.Format("DataLogControl {0:00}/{1:00}/{2} sectors {3}-{4}", DateRTC.Day, DateRTC.Month, DateRTC.Year, SectorStart, SectorEnd));
        }
        #endregion

        #region public static methods

        /// <summary>Size of one directory entry in bytes.</summary>
        public static int Length
        {
            get { return 12; }
        }

        /// <summary>
        /// Convert bytes from an array into a directory entry.
        /// </summary>
        /// <param name="byteArray">The byte array to convert.</param>
        /// <param name="nIndex">Array index of the entry.</param>
        /// <param name="dataLogControl">The entry read.</param>
        /// <returns>0 on success, 55 when the bytes cannot be read.</returns>
        public static int Convert(byte[] byteArray, int nIndex, ref DataLogControl dataLogControl)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(new MemoryStream(byteArray, nIndex, Length)))
                {
                    DataLogControl entry = new DataLogControl();
                    entry.DateRTC = new CommonData.Date(reader.ReadByte(), reader.ReadByte(), reader.ReadInt16());
                    entry.SectorStart = reader.ReadUInt32();
                    entry.SectorEnd = reader.ReadUInt32();
                    dataLogControl = entry;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("DataLogControl.Convert", ex);
            }
            return 55;
        }
        #endregion

        #region public properties

        /// <summary>Day that was logged.</summary>
        public CommonData.Date DateRTC { get; set; }

        /// <summary>First sector of the day's records.</summary>
        public uint SectorStart { get; set; }

        /// <summary>Last sector of the day's records.</summary>
        public uint SectorEnd { get; set; }
        #endregion
    }
}
