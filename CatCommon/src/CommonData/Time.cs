using System;
using System.Runtime.InteropServices;

namespace CatCommon.CommonData
{
    /// <summary>
    /// Time of day as the unit holds it: hour, minute and second.
    /// </summary>
    /// <remarks>The field order is the byte order of the packed record (3 bytes).</remarks>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class Time
    {
        #region private members

        /// <summary>Hour, 0 to 23.</summary>
        private byte mHour;

        /// <summary>Minute, 0 to 59.</summary>
        private byte mMinute;

        /// <summary>Second, 0 to 59.</summary>
        private byte mSecond;
        #endregion

        #region public methods

        /// <summary>
        /// Initialises the time to midnight.
        /// </summary>
        public Time()
        {
            Clear();
        }

        /// <summary>
        /// Initialises a time from its parts.
        /// </summary>
        public Time(byte hour, byte minute, byte second)
        {
            mHour = hour;
            mMinute = minute;
            mSecond = second;
        }

        /// <summary>
        /// Reset to midnight.
        /// </summary>
        public void Clear()
        {
            mHour = 0;
            mMinute = 0;
            mSecond = 0;
        }

        /// <summary>
        /// True when hour, minute and second form a time of day.
        /// </summary>
        public bool IsValid()
        {
            return mHour < 24 && mMinute < 60 && mSecond < 60;
        }

        /// <summary>
        /// Returns the time as "HH:mm:ss".
        /// </summary>
        public string AsString()
        {
            return string.Format("{0:00}:{1:00}:{2:00}", mHour, mMinute, mSecond);
        }
        #endregion

        #region public properties
        /// <summary>Hour.</summary>
        public byte Hour
        {
            get { return mHour; }
            set { mHour = value; }
        }

        /// <summary>Minute.</summary>
        public byte Minute
        {
            get { return mMinute; }
            set { mMinute = value; }
        }

        /// <summary>Second.</summary>
        public byte Second
        {
            get { return mSecond; }
            set { mSecond = value; }
        }
        #endregion
    }
}
