/*
 * Event-argument classes that carry data to event handlers through public fields, each set by its
 * constructor. They cover a user, a size, a filter text, a date range, a message text with its
 * colour, and a change of date format and time zone.
 */
using System;
using CatCommon.CommonData;

namespace CatManager.CatEvent
{
    public class UserEventArgs : EventArgs
    {
        public User mUser;

        public UserEventArgs(User user)
        {
            mUser = user;
        }
    }

    public class SizeEventArgs : EventArgs
    {
        public float mfSize;

        public SizeEventArgs(float fSize)
        {
            this.mfSize = fSize;
        }
    }

    public class FilterEventArgs : EventArgs
    {
        public string mszText;

        public FilterEventArgs(string szText)
        {
            this.mszText = szText;
        }
    }
    /// <summary>
    /// mbRange is passed along with both dates; the handler decides whether mFrom and mTo are
    /// treated as a range.
    /// </summary>
    public class DateRangeEventArgs : EventArgs
    {
        public DateTime mFrom;
        public DateTime mTo;
        public bool mbRange;

        public DateRangeEventArgs(DateTime from, DateTime to, bool bRange)
        {
            this.mFrom = from;
            this.mTo = to;
            this.mbRange = bRange;
        }
    }

    /// <summary>
    /// Pairs a message with the colour it should be shown in.
    /// </summary>
    public class MessageTextEventArgs : EventArgs
    {
        public string mszText;
        public System.Drawing.Color mColor;

        public MessageTextEventArgs(string szText, System.Drawing.Color color)
        {
            this.mszText = szText;
            this.mColor = color;
        }
    }

    /// <summary>
    /// Carries the old and the new date format and time zone, so a handler can convert values from
    /// one setting to the other.
    /// </summary>
    public class DateTimeEventArgs : EventArgs
    {
        public DateFormat mOldFormat;
        public DateFormat mNewFormat;
        public string mOldTimeZone;
        public string mNewTimeZone;

        public DateTimeEventArgs(DateFormat oldFormat, DateFormat newFormat, string szOldTimeZone, string szNewTimeZone)
        {
            this.mOldFormat = oldFormat;
            this.mNewFormat = newFormat;
            this.mOldTimeZone = szOldTimeZone;
            this.mNewTimeZone = szNewTimeZone;
        }
    }
}
