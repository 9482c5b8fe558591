/*
 * Holds the data-log form's shared state in one lazily created singleton: the serial number to
 * display, status and cancel flags, and a DataLog with the transfer mode, the drag-and-drop date
 * list and the decoded records. Worker threads and the form reach it through Instance. Instance,
 * DataLog and DisplaySerialNumber take a MethodImpl lock, while Status and Cancel are plain field
 * accessors. Clear resets the flags and empties the DataLog but keeps the serial number.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using System.Runtime.CompilerServices;

namespace CatManager.DataLogForm.DataLogFormData
{
    public class DataLogFormData
    {
        #region Variables

        /// <summary>
        /// Assigned only inside Instance when still null, so once created it is never replaced.
        /// </summary>
        private static DataLogFormData mInstance;

        private string mDisplaySerialNumber;
        private bool mStatus;
        private bool mCancel;

        private DataLog mDataLog;
        #endregion Variables

        #region V4.03.0

        public DataLog DataLog
        {
            // Synchronized on an instance accessor locks on the object itself, so these accessors
            // serialize with each other and with DisplaySerialNumber's.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return mDataLog; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { mDataLog = value; }
        }

        public bool Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }

        public bool Cancel
        {
            get { return mCancel; }
            set { mCancel = value; }
        }

        public string DisplaySerialNumber
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return mDisplaySerialNumber; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { mDisplaySerialNumber = value; }
        }

        /// <summary>
        /// DisplaySerialNumber is left as it is; DataLog.Clear resets TransferMode to All and
        /// empties both lists.
        /// </summary>
        public void Clear()
        {
            mStatus = false;
            mCancel = false;

            mDataLog.Clear();
        }

        public static DataLogFormData Instance
        {
            // Synchronized on a static member locks on the type, so two threads reading Instance
            // at once still create only one object.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                if (mInstance == null)
                {
                    mInstance = new DataLogFormData();
                }

                return mInstance;
            }
        }

        private DataLogFormData()
        {
            mStatus = false;
            mCancel = false;
            this.mDisplaySerialNumber = string.Empty;
            this.mDataLog   = new DataLog();
        }

        #endregion
    }

    public class DataLog
    {
        public TransferMode TransferMode;
        public List<string> DragAndDropList;

        public List<CatCommon.CatLoggingData.UnitLoggingData> DataLogRecordList;

        public DataLog()
        {
            this.TransferMode = TransferMode.All;

            DragAndDropList   = new List<string>();

            DataLogRecordList = new List<CatCommon.CatLoggingData.UnitLoggingData>();

            Clear();
        }

        public void Clear()
        {
            try
            {
                this.TransferMode = TransferMode.All;

                DragAndDropList.Clear();
                DataLogRecordList.Clear();
            }
            catch (Exception ex)
            {
                // Failures go to the exception log instead of being thrown, so callers carry on
                // with whatever state the lists reached.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataLog.Clear", ex);
            }
        }

        public void AddDataLogRecord(CatCommon.CatLoggingData.UnitLoggingData dlr)
        {
            try
            {
                DataLogRecordList.Add(dlr);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataLog.AddDataLogRecord", ex);
            }
        }
    }
}
