using System;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// Part of the data logging record that stores the GPS data of units fitted with GPS; it stays
    /// zero for units without.
    /// </summary>
    [Serializable()]
    public class UnitLoggingGpsData
    {
        #region private members

        /// <summary>GPS year.</summary>
        private ushort mYear;

        /// <summary>GPS month.</summary>
        private byte mMonth;

        /// <summary>GPS day.</summary>
        private byte mDay;

        /// <summary>GPS time of day (UTC).</summary>
        private float mUTC;

        /// <summary>Horizontal dilution of precision.</summary>
        private float mHorizontalDilution;

        /// <summary>Altitude.</summary>
        private float mAltitude;

        /// <summary>Geoid separation.</summary>
        private float mGeoID;

        /// <summary>Age of the differential correction in seconds.</summary>
        private float mDGPSTime;

        /// <summary>Differential reference station ID.</summary>
        private ushort mDGPSID;

        /// <summary>Geoid separation units (eGeoidUnits).</summary>
        private byte mGeoIDUnits;

        /// <summary>GPS fix quality (eGpsFix).</summary>
        private byte mGPSFix;

        /// <summary>Number of satellites in use.</summary>
        private byte mNumberSatellites;

        /// <summary>Altitude units (eAltitudeUnits).</summary>
        private byte mAltitudeUnits;

        /// <summary>Latitude in degrees.</summary>
        private double mLatitude;

        /// <summary>Longitude in degrees.</summary>
        private double mLongitude;

        /// <summary>Time reference (eTimeReference).</summary>
        private byte mTimeReference;

        /// <summary>Heading in degrees.</summary>
        private float mHeading;

        /// <summary>Speed over ground.</summary>
        private float mGroundSpeed;
        #endregion

        #region public parameters
        /// <summary>GPS year.</summary>
        public ushort Year
        {
            get { return mYear; }
            set { mYear = value; }
        }
        /// <summary>GPS month.</summary>
        public byte Month
        {
            get { return mMonth; }
            set { mMonth = value; }
        }
        /// <summary>GPS day.</summary>
        public byte Day
        {
            get { return mDay; }
            set { mDay = value; }
        }
        /// <summary>GPS time of day (UTC).</summary>
        public float UTC
        {
            get { return mUTC; }
            set { mUTC = value; }
        }
        /// <summary>Horizontal dilution of precision.</summary>
        public float HorizontalDilution
        {
            get { return mHorizontalDilution; }
            set { mHorizontalDilution = value; }
        }
        /// <summary>Altitude.</summary>
        public float Altitude
        {
            get { return mAltitude; }
            set { mAltitude = value; }
        }
        /// <summary>Geoid separation.</summary>
        public float GeoID
        {
            get { return mGeoID; }
            set { mGeoID = value; }
        }
        /// <summary>Age of the differential correction in seconds.</summary>
        public float DGPSTime
        {
            get { return mDGPSTime; }
            set { mDGPSTime = value; }
        }
        /// <summary>Differential reference station ID.</summary>
        public ushort DGPSID
        {
            get { return mDGPSID; }
            set { mDGPSID = value; }
        }
        /// <summary>Geoid separation units (eGeoidUnits).</summary>
        public byte GeoIDUnits
        {
            get { return mGeoIDUnits; }
            set { mGeoIDUnits = value; }
        }
        /// <summary>GPS fix quality (eGpsFix).</summary>
        public byte GPSFix
        {
            get { return mGPSFix; }
            set { mGPSFix = value; }
        }
        /// <summary>Number of satellites in use.</summary>
        public byte NumberSatellites
        {
            get { return mNumberSatellites; }
            set { mNumberSatellites = value; }
        }
        /// <summary>Altitude units (eAltitudeUnits).</summary>
        public byte AltitudeUnits
        {
            get { return mAltitudeUnits; }
            set { mAltitudeUnits = value; }
        }
        /// <summary>Latitude in degrees.</summary>
        public double Latitude
        {
            get { return mLatitude; }
            set { mLatitude = value; }
        }
        /// <summary>Longitude in degrees.</summary>
        public double Longitude
        {
            get { return mLongitude; }
            set { mLongitude = value; }
        }
        /// <summary>Time reference (eTimeReference).</summary>
        public byte TimeReference
        {
            get { return mTimeReference; }
            set { mTimeReference = value; }
        }
        /// <summary>Heading in degrees.</summary>
        public float Heading
        {
            get { return mHeading; }
            set { mHeading = value; }
        }
        /// <summary>Speed over ground.</summary>
        public float GroundSpeed
        {
            get { return mGroundSpeed; }
            set { mGroundSpeed = value; }
        }
        #endregion
    }
}
