using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// The days logged by one unit, each held once, stored on the PC in one index file per serial
    /// number ("CAT" + serial number without its slash + ".idx") beside the log file. The file
    /// holds this object written with the binary formatter.
    /// </summary>
    [Serializable()]
    public class CatLoggingIndexData
    {
        #region private members

        /// <summary>File name prefix; the serial number follows it.</summary>
        private const string mszPrefix = "CAT";

        /// <summary>File name extension.</summary>
        private const string mszExtension = ".idx";

        /// <summary>The days, in the order they were added.</summary>
        private List<CommonData.Date> mDate;
        #endregion

        #region public methods

        /// <summary>
        /// Initialises a new, empty index.
        /// </summary>
        public CatLoggingIndexData()
        {
            mDate = new List<CommonData.Date>();
        }

        /// <summary>
        /// Adds a day unless it is already held.
        /// </summary>
        public void Add(CommonData.Date date)
        {
            if (!mDate.Exists(d => d == date))
            {
                mDate.Add(date);
            }
        }

        /// <summary>
        /// Removes the given days.
        /// </summary>
        /// <param name="szDates">Days as shown, in the registry date format.</param>
        /// <returns>True when no day is left.</returns>
        public bool Delete(List<string> szDates)
        {
            try
            {
                CommonData.DateFormat dateFormat = CatRegistry.CatRegistry.Instance.GetDateFormat();
                mDate.RemoveAll(d => szDates.Contains(d.ConvertDateToString(dateFormat)));
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("CatLoggingIndexData.Delete", ex);
            }
            return mDate.Count == 0;
        }

        /// <summary>
        /// Writes the index to an index file, replacing it.
        /// </summary>
        public void Write(string szFileName)
        {
            try
            {
                using (FileStream stream = new FileStream(szFileName, FileMode.Create))
                {
                    new BinaryFormatter().Serialize(stream, this);
                }
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("CatLoggingIndexData.Write", ex);
            }
        }

        /// <summary>
        /// The index files of every serial number, as full paths in the form FileName gives.
        /// </summary>
        public string[] SerialNumberFiles()
        {
            try
            {
                string szFolder = FileManagement.GetFolderPath(FileManagement.FolderType.SerializedLogRecords);
                if (Directory.Exists(szFolder))
                {
                    return Directory.GetFiles(szFolder, mszPrefix + "*" + mszExtension);
                }
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("CatLoggingIndexData.SerialNumberFiles", ex);
            }
            return new string[0];
        }
        #endregion

        #region public static methods

        /// <summary>
        /// The index file of a serial number.
        /// </summary>
        /// <param name="szSerialNumber">Serial number with its slash, e.g. "AB/12345".</param>
        public static string FileName(string szSerialNumber)
        {
            return Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.SerializedLogRecords), mszPrefix + szSerialNumber.Replace("/", string.Empty) + mszExtension);
        }

        /// <summary>
        /// Reads an index file.
        /// </summary>
        /// <param name="szFileName">The index file.</param>
        /// <param name="catLoggingIndexData">The index read; left as it was when the file cannot be read.</param>
        public static void Read(string szFileName, ref CatLoggingIndexData catLoggingIndexData)
        {
            try
            {
                using (FileStream stream = new FileStream(szFileName, FileMode.Open, FileAccess.Read))
                {
                    catLoggingIndexData = (CatLoggingIndexData)new BinaryFormatter().Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("CatLoggingIndexData.Read", ex);
            }
        }
        #endregion

        #region public parameters

        /// <summary>The days.</summary>
        public List<CommonData.Date> Date
        {
            get { return mDate; }
        }
        #endregion
    }
}
