/*
 * Exception for an enum value that code does not handle; its message holds the value's member
 * name, taken from the value's own runtime enum type.
 */
using System;

namespace Rentadex.Bellelor.ExceptionManagement.Exceptions
{
    public class EnumValueNotSupportedException : NotSupportedException
    {
        private static string CreateMessage(Enum @enum, Type enumType)
        {
            return string.Format(
                "The enum value of {0} is not supported by the enum type {1}.",
                Enum.GetName(enumType, @enum),
                enumType);
        }

        public EnumValueNotSupportedException(Enum @enum)
            : base(CreateMessage(@enum, @enum.GetType()))
        {
        }
    }
}
