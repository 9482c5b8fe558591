using System;

namespace CatCommon.CommonData
{
    /// <summary>
    /// A date and a time read together, as from the unit's real-time clock.
    /// </summary>
    public class TimeDate
    {
        #region private members

        private Date mDate;

        private Time mTime;
        #endregion

        #region public methods

        /// <summary>
        /// Initialises an empty date and midnight.
        /// </summary>
        public TimeDate()
        {
            mDate = new Date();
            mTime = new Time();
        }

        /// <summary>
        /// Reset to an empty date and midnight.
        /// </summary>
        public void Clear()
        {
            mDate.Clear();
            mTime.Clear();
        }

        /// <summary>Same date and same time to the second.</summary>
        public static bool operator ==(TimeDate left, TimeDate right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.mDate == right.mDate && left.mTime.AsString() == right.mTime.AsString();
        }

        public static bool operator !=(TimeDate left, TimeDate right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as TimeDate);
        }

        public override int GetHashCode()
        {
            return mDate.GetHashCode() ^ mTime.AsString().GetHashCode();
        }
        #endregion

        #region public properties
        public Date Date
        {
            get { return mDate; }
            set { mDate = value; }
        }

        public Time Time
        {
            get { return mTime; }
            set { mTime = value; }
        }
        #endregion
    }
}
