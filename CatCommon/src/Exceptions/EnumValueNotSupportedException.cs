using System;
using System.Text;

namespace CatCommon.Exceptions
{
    /// <summary>
    /// EnumValueNotSupportedException to raise an exception when a enumeration value is not supported
    /// </summary>
    public class EnumValueNotSupportedException : NotSupportedException
    {
        /// <summary>
        /// With value Mode.Fast and paramName "mode", this gives: The Mode enumeration of "Fast" is
        /// not supported; parameter name = "mode". value must not be null.
        /// </summary>
        private static string GenerateErrorMessage(IComparable value, string paramName)
        {
            var builder = new StringBuilder().AppendFormat("The {0} enumeration of \"{1}\" is not supported",
                                                           value.GetType().Name, value);
            if (paramName != null)
                builder.AppendFormat("; parameter name = \"{0}\"", paramName);

            return builder.Append('.').ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumValueNotSupportedException"/> class with an optional paramName, message, innerException
        /// </summary>
        /// <param name="value">value of unsupported enum</param>
        /// <param name="paramName">optional. the param name the EnumValueNotSupportedException was thrown</param>
        /// <param name="message">optional. the message</param>
        /// <param name="innerException">optional. The inner Exception</param>
        public EnumValueNotSupportedException(IComparable value, string paramName = null,
                                              string message = null, Exception innerException = null)
            : base(message ?? GenerateErrorMessage(value, paramName), innerException)
        {
        }
    }
}
