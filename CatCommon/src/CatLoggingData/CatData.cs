using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// The log and index data of the unit being worked on, shared by the forms and their worker
    /// threads.
    /// </summary>
    public class CatData
    {
        #region private members

        private static CatData mInstance;

        /// <summary>Records of the last log file read.</summary>
        private CatLoggingData mLoggingData;

        /// <summary>Days of the last index file read.</summary>
        private CatLoggingIndexData mLoggingIndexData;
        #endregion

        #region public methods

        public static CatData Instance
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                if (mInstance == null)
                {
                    mInstance = new CatData();
                }
                return mInstance;
            }
        }

        private CatData()
        {
            mLoggingData = new CatLoggingData();
            mLoggingIndexData = new CatLoggingIndexData();
        }

        /// <summary>
        /// Makes sure the log and index files of a serial number exist, creating empty ones (and
        /// their folder) when they do not.
        /// </summary>
        /// <param name="szSerialNumber">Serial number with its slash, e.g. "AB/12345".</param>
        public void LogFileCheck(string szSerialNumber)
        {
            try
            {
                Directory.CreateDirectory(FileManagement.GetFolderPath(FileManagement.FolderType.SerializedLogRecords));

                string szLogFile = CatLoggingData.FileName(szSerialNumber);
                if (!File.Exists(szLogFile))
                {
                    new CatLoggingData().Write(szLogFile);
                }

                string szIndexFile = CatLoggingIndexData.FileName(szSerialNumber);
                if (!File.Exists(szIndexFile))
                {
                    new CatLoggingIndexData().Write(szIndexFile);
                }
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("CatData.LogFileCheck", ex);
            }
        }

        /// <summary>
        /// Replaces LoggingData with the records of a log file (empty when it cannot be read).
        /// </summary>
        public void ReadLoggingFile(string szFileName)
        {
            CatLoggingData loggingData = new CatLoggingData();
            CatLoggingData.Read(szFileName, ref loggingData);
            mLoggingData = loggingData;
        }

        /// <summary>
        /// Replaces LoggingIndexData with the days of an index file (empty when it cannot be read).
        /// </summary>
        public void ReadLoggingIndexFile(string szFileName)
        {
            CatLoggingIndexData loggingIndexData = new CatLoggingIndexData();
            CatLoggingIndexData.Read(szFileName, ref loggingIndexData);
            mLoggingIndexData = loggingIndexData;
        }
        #endregion

        #region public parameters

        /// <summary>Records of the last log file read.</summary>
        public CatLoggingData LoggingData
        {
            get { return mLoggingData; }
        }

        /// <summary>Days of the last index file read.</summary>
        public CatLoggingIndexData LoggingIndexData
        {
            get { return mLoggingIndexData; }
        }
        #endregion
    }
}
