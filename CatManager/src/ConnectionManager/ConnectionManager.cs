/*
 * Keeps one shared record of the attached unit for the whole program, reached through Instance,
 * with its header, clock, certificate block, calibration dates, schema, PC version, log-day
 * entries and link statuses. Other code fills these through the properties after talking to the
 * unit. Clear resets the unit data in place before a new connection, and GetDataLogControl looks
 * up the stored entry for a given day. SecurityCheck reads the unit again and checks that the
 * serial number matches the one held in UnitHeader. CalSafeData holds four dates and has its own
 * marker for a date that is not available.
 */
using System;
using CatCommon.ConfigurationData;
using System.Text;
using System.IO.IsolatedStorage;
using CatCommon;
using CatCommon.CatLoggingData;
using System.Collections.Generic;
using CatCommon.CommonData;
using CatManager.CommonMessage;
using CatManager.EcertData;
using CatManager.SystemMessageData;
using CatCommon.CatRegistry;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using CommonData = CatCommon.CommonData;
using ExceptionLog = CatCommon.ExceptionLog;
using LanguageData = CatCommon.LanguageData;
using SytemMessageData = CatManager.SystemMessageData;

namespace CatManager.ConnectionManager
{
    /// <summary>
    /// Shared state of the connected unit: its header, clock, certificate and calibration data, log
    /// control entries and link statuses.
    /// </summary>
    class ConnectionManager
    {
        /// <summary>
        /// The constructor starts this as Offline; Clear leaves it alone, so only callers change
        /// it.
        /// </summary>
        public enum WebServiceConnectionStatus
        {
            Online,
            Offline
        }
        public enum InternetConnectionStatus
        {
            Connected,
            Disconnected
        }
        public enum USBConnectionStatus
        {
            Connected,
            Disconnected
        }
        public enum USBMessageStatus
        {
            Busy,
            Idle
        }
        /// <summary>
        /// The constructor starts this as Failure, so a unit counts as unidentified until a caller
        /// sets Success.
        /// </summary>
        public enum IdentifyStatus
        {
            Success, 
            Failure
        }

        /// <summary>
        /// Created on first access to Instance and kept for the life of the program.
        /// </summary>
        private static ConnectionManager mInstance;

        //Members
        private DateTime mServerDateTime;
        /// <summary>
        /// SecurityCheck compares its CurrentConfiguration.UnitSerialNumber with the unit, so it
        /// must be filled before SecurityCheck is called.
        /// </summary>
        private ConfigurationData.UnitHeader mUnitHeader;
        private CommonData.TimeDate mRealTimeClock;
        private EcertData.EcertData mECertDataBlock;
        private CalSafeData mCalSafeData;
        private ConfigurationData.Schema mUnitSchema;       //Unit Schema
        private WebServiceConnectionStatus mWebServiceConnectionStatus;
        private InternetConnectionStatus mInternetConnectionStatus;
        private USBConnectionStatus mUSBConnectionStatus;
        private IdentifyStatus mIdentifyStatus;
        private CommonData.SoftwareVersion mPCVersion;
        /// <summary>
        /// The constructor and Clear both reset the two SBAS flags to false.
        /// </summary>
        private bool mNewSbasEnabled;
        private bool mOldSbasEnabled;

        /// <summary>
        /// Public list; AddDataLogControl does not check for duplicates, and GetDataLogControl
        /// returns the first match.
        /// </summary>
        public List<DataLogControl> DataLogControlList;

        /// <summary>
        /// An auto-property that starts false; the constructor does not set it.
        /// </summary>
        public bool IsSbasDisableable { get; set; }

        public DateTime ServerDateTime
        {
            get
            {
                return mServerDateTime; 
            }
            set
            {
                mServerDateTime = value; 
            }
        }
        /// <summary>
        /// The setter accepts any object, including null. With null here, Clear stops at its first
        /// step and SecurityCheck ends in its catch and returns false.
        /// </summary>
        public ConfigurationData.UnitHeader UnitHeader
        {
            get
            {
                return mUnitHeader;
            }
            set
            {
                mUnitHeader = value; 
            }
        }
        public CommonData.TimeDate RealTimeClock
        {
            get
            {
                return mRealTimeClock;
            }
            set
            {
                mRealTimeClock = value; 
            }
        }
        public WebServiceConnectionStatus MyWebServiceConnectionStatus
        {
            get
            {
                return mWebServiceConnectionStatus;
            }
            set
            {
                mWebServiceConnectionStatus = value;
            }
        }
        public InternetConnectionStatus MyInternetConnectionStatus
        {
            get
            {
                return mInternetConnectionStatus;
            }
            set
            {
                mInternetConnectionStatus = value;
            }
        }
        public USBConnectionStatus MyUSBConnectionStatus
        {
            get
            {
                return mUSBConnectionStatus;
            }
            set
            {
                mUSBConnectionStatus = value;
            }
        }
        public IdentifyStatus MyIdentifyStatus
        {
            get
            {
                return mIdentifyStatus;
            }
            set
            {
                mIdentifyStatus = value;
            }
        }
        /// <summary>
        /// Replacing the block through this setter means Clear then clears the new object, not the
        /// one set earlier.
        /// </summary>
        public EcertData.EcertData ECertDataBlock
        {
            get
            {
                return mECertDataBlock; 
            }
            set
            {
                mECertDataBlock = value; 
            }
        }
        public CalSafeData CalSafeData
        {
            get
            {
                return mCalSafeData;
            }
            set
            {
                mCalSafeData = value;
            }
        }
        public ConfigurationData.Schema UnitSchema
        {
            get
            {
                return mUnitSchema;
            }
            set
            {
                mUnitSchema = value;
            }
        }
        public CommonData.SoftwareVersion PCVersion
        {
            get
            {
                return mPCVersion;
            }
            set
            {
                mPCVersion = value;
            }
        }
        public bool NewSbasEnabled
        {
            get
            {
                return mNewSbasEnabled;
            }
            set
            {
                mNewSbasEnabled = value;
            }
        }
        public bool OldSbasEnabled
        {
            get
            {
                return mOldSbasEnabled;
            }
            set
            {
                mOldSbasEnabled = value;
            }
        }

        /// <summary>
        /// Every caller gets the same object, so a value set by one part of the program is what the
        /// others read.
        /// </summary>
        public static ConnectionManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new ConnectionManager();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Resets the unit data in place for a new connection. Link statuses, ServerDateTime and
        /// IsSbasDisableable are left unchanged. If one Clear throws, the fields after it keep
        /// their old values.
        /// </summary>
        public void Clear()
        {
            // The steps run in this order, and an exception ends the sequence early; it is logged
            // and not passed to the caller.
            try
            {
                mUnitHeader.Clear();
                mRealTimeClock.Clear();
                mECertDataBlock.Clear();
                // Calls CalSafeData.Clear, which sets all four dates to the 1970-01-01 UTC marker,
                // not back to DateTime.MinValue.
                mCalSafeData.Clear();
                mUnitSchema.Clear();
                mPCVersion.Clear();
                // Empties the existing list without replacing it, so code holding a reference to
                // DataLogControlList sees it emptied.
                DataLogControlList.Clear();
                mNewSbasEnabled = false;
                mOldSbasEnabled = false;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConnectionManager.Clear", ex);
            }
        }

        /// <summary>
        /// Entries are appended in arrival order, and that order decides which duplicate
        /// GetDataLogControl finds first.
        /// </summary>
        public void AddDataLogControl(DataLogControl dlc)
        {
            try
            {
                DataLogControlList.Add(dlc);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConnectionManager.AddDataLogControl", ex);
            }
        }

        /// <summary>
        /// Arguments are day, month, year. Returns a new empty DataLogControl when no entry
        /// matches, never null.
        /// </summary>
        public DataLogControl GetDataLogControl(Byte nDay, Byte nMonth, Int16 nYear)
        {
            // Each call with no match builds a fresh default object, so changes to it are never
            // stored in DataLogControlList.
            DataLogControl dataLogControl = new DataLogControl();
            // Whether a stored entry matches depends on the == operator of CommonData.Date,
            // applied to DateRTC and this value.
            CommonData.Date date = new CommonData.Date(nDay, nMonth, nYear);
            foreach (DataLogControl dlc in DataLogControlList)
            {
                // The scan is linear and stops at the first hit. For example, two entries for
                // 5/3/2021 return the one added earlier.
                if (dlc.DateRTC == date)
                {
                    dataLogControl = dlc;
                    break;
                }
            }
            return dataLogControl;
        }

        //Security Check
        public bool SecurityCheck()
        {
            // Confirms the attached unit is the one whose header is held here. Returns false on a
            // read error, a serial mismatch or any exception; each failure posts an error, a
            // reconnect prompt and "Fail", in that order.
            try
            {
                string strMessage = string.Empty;

                // Each message text is looked up by tag, and the quoted English is used as a
                // fallback. This line tells the user the check has started.
                strMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConnecitonManager.SecurityCheck.SecurityCheck", "Security Check");
                SytemMessageData.SytemMessageData.Instance.Text(strMessage, SytemMessageData.SytemMessageData.Message.Information);

                //Connected C.A.T retrieves version / serial number.
                ConfigurationData.UnitConfiguration configuration = new ConfigurationData.UnitConfiguration();
                // Both objects are filled by ReadUnitInformation through ref, and only
                // configuration is used afterward.
                ConfigurationData.UnitConfigurationSettings settings = new ConfigurationData.UnitConfigurationSettings();
                // A nonzero response means the unit information could not be read.
                int nCommsResponse = CommonMessage.CommonMessage.ReadUnitInformation(ref configuration, ref settings);

                if (nCommsResponse != 0)
                {
                    strMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConnecitonManager.SecurityCheck.ErrorReadingVersionInformation", "Error Reading Version Information");
                    SytemMessageData.SytemMessageData.Instance.Text(strMessage, SytemMessageData.SytemMessageData.Message.Error);
                    strMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConnecitonManager.SecurityCheck.PleaseReconnect", "Please Reconnect and Try Again");
                    SytemMessageData.SytemMessageData.Instance.Text(strMessage, SytemMessageData.SytemMessageData.Message.Error);
                    strMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConnecitonManager.SecurityCheck.Fail", "Fail");
                    SytemMessageData.SytemMessageData.Instance.Text(strMessage, SytemMessageData.SytemMessageData.Message.Error);
                    return false;
                }

                //Compare C.A.T header serial number with device.
                string strHeader = System.Text.Encoding.ASCII.GetString(UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');
                // Serials are compared as ASCII with NUL padding trimmed and case ignored; a
                // mismatch means a different unit answered.
                string strVersion = System.Text.Encoding.ASCII.GetString(configuration.UnitSerialNumber).Trim('\0');
                // With ignoreCase true, a held "AB1234\0\0" trimmed to "AB1234" matches a read
                // "ab1234". "AB1234" against "AB1235" gives a nonzero result and fails the check.
                if (string.Compare(strHeader, strVersion, true) != 0)
                {
                    strMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConnecitonManager.SecurityCheck.TwoCatsConnected", "Two C.A.Ts Connected");
                    SytemMessageData.SytemMessageData.Instance.Text(strMessage, SytemMessageData.SytemMessageData.Message.Error);
                    strMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConnecitonManager.SecurityCheck.PleaseReconnect", "Please Reconnect and Try Again");
                    SytemMessageData.SytemMessageData.Instance.Text(strMessage, SytemMessageData.SytemMessageData.Message.Error);
                    strMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConnecitonManager.SecurityCheck.Fail", "Fail");
                    SytemMessageData.SytemMessageData.Instance.Text(strMessage, SytemMessageData.SytemMessageData.Message.Error);
                    return false;
                }
                // Reached only when the read succeeded and the serials matched.
                strMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConnecitonManager.SecurityCheck.Pass", "Pass");
                SytemMessageData.SytemMessageData.Instance.Text(strMessage, SytemMessageData.SytemMessageData.Message.Information);
                return true;
            }
            catch (Exception ex)
            {
                // On an exception, no error, reconnect or Fail message is posted; only the log
                // entry and the false result mark the failure.
                ExceptionLog.ExceptionLog.Instance.Write("ConnectionManager.SecurityCheck", ex);
                return false;
            }
        }
        #region CONSTRUCTER

        /// <summary>
        /// Starts offline, disconnected and unidentified, with empty data objects so Clear can run
        /// before any unit has connected.
        /// </summary>
        private ConnectionManager()
        {
            // new DateTime() is DateTime.MinValue, which is the value ServerDateTime keeps until
            // it is set.
            mServerDateTime = new DateTime();
            mUnitHeader = new ConfigurationData.UnitHeader();
            mRealTimeClock = new CommonData.TimeDate();
            mECertDataBlock = new EcertData.EcertData();
            mCalSafeData = new CalSafeData();
            mPCVersion = new CommonData.SoftwareVersion();
            // Every data object is created here, so Clear can call Clear on each of them before
            // any unit has connected.
            mUnitSchema = new ConfigurationData.Schema();
            mWebServiceConnectionStatus = WebServiceConnectionStatus.Offline;
            mInternetConnectionStatus = InternetConnectionStatus.Disconnected;
            mUSBConnectionStatus = USBConnectionStatus.Disconnected;
            mIdentifyStatus = IdentifyStatus.Failure;
            // The list exists from the start, so AddDataLogControl, GetDataLogControl and Clear
            // can be used straight away.
            DataLogControlList = new List<DataLogControl>();
            mNewSbasEnabled = false;
            mOldSbasEnabled = false;
        }
        #endregion
    }

    //CAL / Dispatch Date

    public class CalSafeData
    {
        /// <summary>
        /// Dispatch and calibration dates of the connected unit.
        /// </summary>
        private DateTime mDispatchDate;
        /// <summary>
        /// Like the dispatch date, this starts as DateTime.MinValue and becomes the 1970 UTC marker
        /// after Clear.
        /// </summary>
        private DateTime mCalSafeDate;
        /// <summary>
        /// The valid-to and expiry dates are stored separately, and nothing in this class keeps one
        /// in step with the other.
        /// </summary>
        private DateTime mCalibrationValidToDate;
        private DateTime mCalibrationExpiryDate;

        /// <summary>
        /// A fresh instance holds DateTime.MinValue in every field, while Clear sets the 1970-01-01
        /// UTC marker instead; code testing for "not available" must allow for both.
        /// </summary>
        public CalSafeData()
        {
            mDispatchDate = new DateTime();
            mCalSafeDate = new DateTime();
            mCalibrationValidToDate = new DateTime();
            mCalibrationExpiryDate = new DateTime();
        }

        public void Clear()
        {
            // Marks a date as not available; unlike the constructor default, it carries
            // DateTimeKind.Utc.
            DateTime NotAvailable = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // All four fields get the same marker, so comparing any one of them with 1970-01-01
            // UTC shows whether Clear ran after it was last set.
            mDispatchDate = NotAvailable;
            mCalSafeDate = NotAvailable;
            mCalibrationValidToDate = NotAvailable;
            mCalibrationExpiryDate = NotAvailable;
        }

        /// <summary>
        /// The setters store any DateTime as given, including Local or Unspecified kinds, and do no
        /// conversion or range check.
        /// </summary>
        public DateTime DispatchDate
        {
            get
            {
                return mDispatchDate; 
            }
            set
            {
                mDispatchDate = value; 
            }
        }
        public DateTime CalSafeDate
        {
            get
            {
                return mCalSafeDate; 
            }
            set
            {
                mCalSafeDate = value; 
            }
        }
        public DateTime CalibrationValidToDate
        {
            get
            {
                return mCalibrationValidToDate; 
            }
            set
            {
                mCalibrationValidToDate = value; 
            }
        }
        /// <summary>
        /// Whatever value was last set is returned as is; no date here is worked out from another.
        /// </summary>
        public DateTime CalibrationExpiryDate
        {
            get
            {
                return mCalibrationExpiryDate; 
            }
            set
            {
                mCalibrationExpiryDate = value; 
            }
        }
    }
}
