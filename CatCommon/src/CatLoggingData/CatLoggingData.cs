using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// The data logging records of one unit, stored on the PC in one log file per serial number
    /// ("CAT" + serial number without its slash + ".dat") in the serialized log records folder.
    /// The file holds this object written with the binary formatter.
    /// </summary>
    [Serializable()]
    public class CatLoggingData
    {
        #region private members

        /// <summary>File name prefix; the serial number follows it.</summary>
        private const string mszPrefix = "CAT";

        /// <summary>File name extension.</summary>
        private const string mszExtension = ".dat";

        /// <summary>The records, in the order they were added.</summary>
        private List<UnitLoggingData> mUnitLoggingData;
        #endregion

        #region public methods

        /// <summary>
        /// Initialises a new, empty store.
        /// </summary>
        public CatLoggingData()
        {
            mUnitLoggingData = new List<UnitLoggingData>();
        }

        /// <summary>
        /// Adds a record.
        /// </summary>
        public void Add(UnitLoggingData unitLoggingData)
        {
            mUnitLoggingData.Add(unitLoggingData);
        }

        /// <summary>
        /// Removes the records of the given days.
        /// </summary>
        /// <param name="szDates">Days as shown, in the registry date format.</param>
        /// <returns>True when no record is left.</returns>
        public bool Delete(List<string> szDates)
        {
            try
            {
                CommonData.DateFormat dateFormat = CatRegistry.CatRegistry.Instance.GetDateFormat();
                mUnitLoggingData.RemoveAll(uld => szDates.Contains(uld.LocatorData.DateRTC.ConvertDateToString(dateFormat)));
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("CatLoggingData.Delete", ex);
            }
            return mUnitLoggingData.Count == 0;
        }

        /// <summary>
        /// Sets the user entered data of the records logged at the given dates and times.
        /// </summary>
        /// <param name="dateTimePairs">Date and time (as Time.AsString) of each record to change.</param>
        /// <param name="szReference">Log reference (description).</param>
        /// <param name="szPlantNumber">Plant number.</param>
        /// <param name="szFreeText">Free text.</param>
        public void UpdateLogReference(List<Tuple<CommonData.Date, string>> dateTimePairs, string szReference, string szPlantNumber, string szFreeText)
        {
            try
            {
                foreach (UnitLoggingData uld in mUnitLoggingData)
                {
                    if (dateTimePairs.Exists(pair => pair.Item1 == uld.LocatorData.DateRTC && pair.Item2 == uld.LocatorData.TimeRTC.AsString()))
                    {
                        uld.UserData.Description = szReference;
                        uld.UserData.PlantNumber = szPlantNumber;
                        uld.UserData.FreeText = szFreeText;
                    }
                }
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("CatLoggingData.UpdateLogReference", ex);
            }
        }

        /// <summary>
        /// Writes the store to a log file, replacing it.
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
                ExceptionLog.ExceptionLog.Instance.Write("CatLoggingData.Write", ex);
            }
        }

        /// <summary>
        /// The log files of every serial number, as full paths in the form FileName gives.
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
                ExceptionLog.ExceptionLog.Instance.Write("CatLoggingData.SerialNumberFiles", ex);
            }
            return new string[0];
        }

        /// <summary>
        /// The number of serial numbers with a log file.
        /// </summary>
        public int SerialNumberCount()
        {
            return SerialNumberFiles().Length;
        }
        #endregion

        #region public static methods

        /// <summary>
        /// The log file of a serial number.
        /// </summary>
        /// <param name="szSerialNumber">Serial number with its slash, e.g. "AB/12345".</param>
        public static string FileName(string szSerialNumber)
        {
            return Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.SerializedLogRecords), mszPrefix + szSerialNumber.Replace("/", string.Empty) + mszExtension);
        }

        /// <summary>
        /// Reads a log file.
        /// </summary>
        /// <param name="szFileName">The log file.</param>
        /// <param name="catLoggingData">The store read; left as it was when the file cannot be read.</param>
        public static void Read(string szFileName, ref CatLoggingData catLoggingData)
        {
            try
            {
                using (FileStream stream = new FileStream(szFileName, FileMode.Open, FileAccess.Read))
                {
                    catLoggingData = (CatLoggingData)new BinaryFormatter().Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("CatLoggingData.Read", ex);
            }
        }
        #endregion

        #region public parameters

        /// <summary>The records.</summary>
        public List<UnitLoggingData> UnitLoggingData
        {
            get { return mUnitLoggingData; }
        }
        #endregion
    }
}
