/*
 * Static true-or-false checks for user-entered text: enum names, integers, membership in a list of
 * strings, serial numbers, e-mail usernames and alphanumeric passwords. The public checks hand off
 * to private regex helpers. Each helper rejects a string that holds any character outside one
 * class, so an empty string passes it. Errors inside the helpers and in enum parsing are written
 * to the shared exception log and reported as false rather than thrown.
 */
using System;
using System.Text.RegularExpressions;

using CatCommon.ExceptionLog;

namespace CatCommon.DataValidation
{
    public class DataValidation
    {
        /// <summary>
        /// Enum.Parse on its own also accepts a numeric string such as "99", or a comma-separated
        /// list of names, and yields a value with no named member; the IsDefined check turns those
        /// cases into false. Null or unknown text raises ArgumentException, which is logged and
        /// gives false.
        /// </summary>
        public static bool IsEnumValid(Type enumType, string szText)
        {
            try
            {
                object enumValue = Enum.Parse(enumType, szText);
                if (!Enum.IsDefined(enumType, enumValue))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is OverflowException)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "DataValidation.IsEnumValid",
                    ex);
                return false;
            }
        }

        /// <summary>
        /// Accepts whatever Int32.TryParse accepts, so a leading sign and surrounding white space
        /// pass. Null, empty text and values outside the Int32 range fail.
        /// </summary>
        public static bool IsIntValid(string szText)
        {
            return Int32.TryParse( szText, out var _);
        }

        /// <summary>
        /// This overload never parses szText as a number; it only checks whether szText equals one
        /// of szValues exactly (String.Compare returns 0). An empty szValues gives false. A call
        /// with a single argument binds to the overload above instead.
        /// </summary>
        public static bool IsIntValid(string szText, params string[] szValues)
        {
            bool bIsIntValid = false;
            foreach( string szValue in szValues)
            {
                if (String.Compare(szText, szValue) == 0)
                {
                    bIsIntValid = true;
                    break;
                }
            }
            return bIsIntValid;
        }

        /// <summary>
        /// Checks for valid serial number
        /// </summary>
        /// <param name="szText"></param>
        /// <returns></returns>
        public static bool IsSerialNumberValid(string szText)
        {
            // Expected layout by index: 0-4 the literal prefix, 5-6 two uppercase letters, 7-8 two
            // digits, 9 a dash, and 10 onward one or more digits. For example "10/C4AB12-345"
            // passes, while "10/C4Ab12-345" fails at index 6. The minimum length of 11 keeps every
            // Substring below in range and the last group non-empty. Null input throws here.
            if (szText.Length < 11)
            {
                return false;
            }
            if (String.Compare(szText.Substring(0, 5), "10/C4") != 0)
            {
                return false;
            }
            if (IsUppercase(szText.Substring(5, 2)) == false)
            {
                return false;
            }
            if (IsNumeric(szText.Substring(7, 2)) == false)
            {
                return false;
            }
            if (string.Compare(szText.Substring(9, 1), "-") != 0)
            {
                return false;
            }
            if (IsNumeric(szText.Substring(10)) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks for valid username (must be an email address)
        /// </summary>
        /// <param name="szText"></param>
        /// <returns></returns>
        public static bool IsUsernameValid(string szText)
        {
            return IsEmail(szText);
        }

        /// <summary>
        /// Checks for valid password (better be alphanumeric!)
        /// </summary>
        /// <param name="szText"></param>
        /// <returns></returns>
        public static bool IsPasswordValid(string szText)
        {
            return IsAlphaNumeric(szText);
        }

        /// <summary>
        /// Checks for lowercase letters only
        /// </summary>
        /// <param name="szText"></param>
        /// <returns></returns>
        private static bool IsLowercase(string szText)
        {
            // The pattern matches any character outside a-z, so the result is its negation. Empty
            // text gives true; null throws inside the try, is logged and gives false.
            Regex regex = new Regex("[^a-z]");
            bool bIsLowercase = false;
            try
            {
                bIsLowercase = !(regex.IsMatch(szText));
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "DataValidation.IsLowercase",
                    ex);
                return bIsLowercase;
            }
            return bIsLowercase;
        }

        /// <summary>
        /// Checks for uppercase letters only
        /// </summary>
        /// <param name="szText"></param>
        /// <returns></returns>
        private static bool IsUppercase(string szText)
        {
            // Same scheme as IsLowercase with A-Z; used on the two-letter block of a serial
            // number.
            Regex regex = new Regex("[^A-Z]");
            bool bIsUppercase = false;
            try
            {
                bIsUppercase = !(regex.IsMatch(szText));
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "DataValidation.IsUppercase",
                    ex);
                return bIsUppercase;
            }
            return bIsUppercase;
        }

        /// <summary>
        /// Checks for numeric string
        /// </summary>
        /// <param name="szText"></param>
        /// <returns></returns>
        private static bool IsNumeric(string szText)
        {
            // Only ASCII digits count, so a sign, separator or space makes this false.
            Regex regex = new Regex("[^0-9]");
            bool bIsNumeric = false;
            try
            {
                bIsNumeric = !(regex.IsMatch(szText));
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "DataValidation.IsNumeric",
                    ex);
                return bIsNumeric;
            }
            return bIsNumeric;
        }

        /// <summary>
        /// Checks for alphanumeric string
        /// </summary>
        /// <param name="szText"></param>
        /// <returns></returns>
        private static bool IsAlphaNumeric(string szText)
        {
            // Only ASCII letters and digits pass, so any punctuation or space in a password gives
            // false.
            Regex regex = new Regex("[^A-Za-z0-9]");
            bool bIsAlphaNumeric = false;
            try
            {
                bIsAlphaNumeric = !(regex.IsMatch(szText));
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "DataValidation.IsalphaNumeric",
                    ex);
                return bIsAlphaNumeric;
            }
            return bIsAlphaNumeric;
        }

        /// <summary>
        /// Checks for valid email id
        /// </summary>
        /// <param name="szEmail"></param>
        /// <returns></returns>
        private static bool IsEmail(string szEmail)
        {           
            Regex regex = new Regex("^(([^<>()[\\]\\\\.,;:\\s@\\\"]+(\\.[^<>()[\\]\\\\.,;:\\s@\\\"]+)*)" +
                                    "|(\\\".+\\\"))@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]" +
                                    "{1,3}\\])|(([a-zA-Z\\-0-9]+\\.)+[a-zA-Z]{2,}))$");
            bool bIsEmail = false;
            try
            {
                bIsEmail = regex.IsMatch(szEmail);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "DataValidation.IsEmail",
                    ex);
                return bIsEmail;
            }
            return bIsEmail;
        }
    }
}
