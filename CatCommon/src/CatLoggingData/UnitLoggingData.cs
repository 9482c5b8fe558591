using System;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// One data logging record as stored on the PC: the locator data, the GPS data and the user
    /// entered data. A transfer from the unit builds these records and the log file holds a list
    /// of them.
    /// </summary>
    [Serializable()]
    public class UnitLoggingData
    {
        #region private members

        /// <summary>Locator part of the record.</summary>
        private UnitLoggingLocatorData mLocatorData;

        /// <summary>GPS part of the record.</summary>
        private UnitLoggingGpsData mGpsData;

        /// <summary>User entered part of the record.</summary>
        private UnitLoggingUserData mUserData;
        #endregion

        #region public methods

        /// <summary>
        /// Initialises a new instance of the class with empty parts.
        /// </summary>
        public UnitLoggingData()
        {
            mLocatorData = new UnitLoggingLocatorData();
            mGpsData = new UnitLoggingGpsData();
            mUserData = new UnitLoggingUserData();
        }
        #endregion

        #region public parameters

        /// <summary>Locator part of the record.</summary>
        public UnitLoggingLocatorData LocatorData
        {
            get { return mLocatorData; }
            set { mLocatorData = value; }
        }

        /// <summary>GPS part of the record.</summary>
        public UnitLoggingGpsData GpsData
        {
            get { return mGpsData; }
            set { mGpsData = value; }
        }

        /// <summary>User entered part of the record.</summary>
        public UnitLoggingUserData UserData
        {
            get { return mUserData; }
            set { mUserData = value; }
        }

        /// <summary>Software version the record was logged with, as "major.minor".</summary>
        public string Schema
        {
            get { return mLocatorData.Version.AsString(); }
        }
        #endregion
    }
}
