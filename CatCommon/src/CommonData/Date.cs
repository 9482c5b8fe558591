using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace CatCommon.CommonData
{
    /// <summary>
    /// Calendar date as the unit holds it: day, month and four-digit year.
    /// </summary>
    /// <remarks>The field order is the byte order of the packed record (4 bytes).</remarks>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class Date
    {
        #region private members

        /// <summary>Day of the month, 1 to 31.</summary>
        private byte mDay;

        /// <summary>Month, 1 to 12.</summary>
        private byte mMonth;

        /// <summary>Four-digit year.</summary>
        private short mYear;
        #endregion

        #region public methods

        /// <summary>
        /// Initialises an empty (invalid) date.
        /// </summary>
        public Date()
        {
            Clear();
        }

        /// <summary>
        /// Initialises a date from its parts.
        /// </summary>
        public Date(byte day, byte month, short year)
        {
            mDay = day;
            mMonth = month;
            mYear = year;
        }

        /// <summary>
        /// Initialises a date from the date part of a DateTime.
        /// </summary>
        public Date(DateTime dateTime)
        {
            mDay = (byte)dateTime.Day;
            mMonth = (byte)dateTime.Month;
            mYear = (short)dateTime.Year;
        }

        /// <summary>
        /// Reset to the empty date.
        /// </summary>
        public void Clear()
        {
            mDay = 0;
            mMonth = 0;
            mYear = 0;
        }

        /// <summary>
        /// True when day, month and year form a calendar date.
        /// </summary>
        public bool IsValid()
        {
            return mYear >= 1 && mYear <= 9999 && mMonth >= 1 && mMonth <= 12 && mDay >= 1 && mDay <= DateTime.DaysInMonth(mYear, mMonth);
        }

        /// <summary>
        /// Returns the date as text in the given format, or an empty string when the date is not
        /// valid.
        /// </summary>
        public string ConvertDateToString(DateFormat format)
        {
            try
            {
                if (IsValid())
                {
                    // Invariant culture so that "/" and "MMM" are written the same on every machine.
                    return new DateTime(mYear, mMonth, mDay).ToString(GetFormatString(format), CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Date.ConvertDateToString", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the date from text in the given format. Day, month and year are taken by their
        /// position between '/' or '-' separators, so "2020/05/17" reads as YYYY_MM_DD too. A
        /// two-digit year is widened with the invariant calendar. On failure the date is unchanged.
        /// </summary>
        public void ConvertStringToDate(string szDate, DateFormat format)
        {
            try
            {
                string[] szParts = szDate.Trim().Split('/', '-');
                string szDay, szMonth, szYear;

                switch (format)
                {
                    case DateFormat.MMDDYY:
                    case DateFormat.MMDDYYYY:
                        szMonth = szParts[0];
                        szDay = szParts[1];
                        szYear = szParts[2];
                        break;
                    case DateFormat.YYYY_MM_DD:
                        szYear = szParts[0];
                        szMonth = szParts[1];
                        szDay = szParts[2];
                        break;
                    default:
                        szDay = szParts[0];
                        szMonth = szParts[1];
                        szYear = szParts[2];
                        break;
                }

                int nYear = Convert.ToInt32(szYear);
                if (szYear.Length <= 2)
                {
                    nYear = CultureInfo.InvariantCulture.Calendar.ToFourDigitYear(nYear);
                }

                // The MMM formats give the month as its abbreviated name.
                int nMonth;
                if (!int.TryParse(szMonth, out nMonth))
                {
                    nMonth = Array.FindIndex(CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedMonthNames,
                        name => string.Compare(name, szMonth, true) == 0) + 1;
                }

                mDay = Convert.ToByte(szDay);
                mMonth = (byte)nMonth;
                mYear = (short)nYear;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Date.ConvertStringToDate", ex);
            }
        }

        /// <summary>
        /// Rewrites a date given as text in one format as text in another. Text that is not a date
        /// gives an empty string.
        /// </summary>
        public static string ConvertStringDateFormat(string szDate, DateFormat from, DateFormat to)
        {
            Date date = new Date();
            date.ConvertStringToDate(szDate, from);
            return date.ConvertDateToString(to);
        }

        /// <summary>
        /// Returns the format whose pattern is the given text (as stored in the registry).
        /// </summary>
        /// <exception cref="ArgumentException">The text is not one of the patterns.</exception>
        public static DateFormat GetFormat(string szFormat)
        {
            foreach (DateFormat format in Enum.GetValues(typeof(DateFormat)))
            {
                if (GetFormatString(format) == szFormat)
                {
                    return format;
                }
            }
            throw new ArgumentException("Unknown date format \"" + szFormat + "\"", "szFormat");
        }

        /// <summary>
        /// Returns the DateTime pattern of a format.
        /// </summary>
        public static string GetFormatString(DateFormat format)
        {
            switch (format)
            {
                case DateFormat.DDMMYY: return "dd/MM/yy";
                case DateFormat.MMDDYY: return "MM/dd/yy";
                case DateFormat.DDMMYYYY: return "dd/MM/yyyy";
                case DateFormat.MMDDYYYY: return "MM/dd/yyyy";
                case DateFormat.DDMMMYY: return "dd/MMM/yy";
                case DateFormat.DDMMMYYYY: return "dd/MMM/yyyy";
                case DateFormat.YYYY_MM_DD: return "yyyy-MM-dd";
                default: throw new Exceptions.EnumValueNotSupportedException(format);
            }
        }

        /// <summary>Same day, month and year.</summary>
        public static bool operator ==(Date left, Date right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.mDay == right.mDay && left.mMonth == right.mMonth && left.mYear == right.mYear;
        }

        public static bool operator !=(Date left, Date right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as Date);
        }

        public override int GetHashCode()
        {
            return (mYear << 16) | (mMonth << 8) | mDay;
        }
        #endregion

        #region public properties
        /// <summary>Day of the month.</summary>
        public byte Day
        {
            get { return mDay; }
            set { mDay = value; }
        }

        /// <summary>Month.</summary>
        public byte Month
        {
            get { return mMonth; }
            set { mMonth = value; }
        }

        /// <summary>Four-digit year.</summary>
        public short Year
        {
            get { return mYear; }
            set { mYear = value; }
        }
        #endregion
    }
}
