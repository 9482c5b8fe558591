using System;
using System.ComponentModel;
using System.Reflection;

namespace CatCommon.Enumerations
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Returns the text of the Description attribute of an enumeration value, or null if it has none
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription(this Enum value)
        {
            Type type = value.GetType();
            // GetName returns null for values with no single named member, such as a cast integer
            // or a combined flags value. Those give null.
            string szName = Enum.GetName(type, value);
            if (szName != null)
            {
                FieldInfo field = type.GetField(szName);
                if (field != null)
                {
                    DescriptionAttribute attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                    if (attribute != null)
                    {
                        return attribute.Description;
                    }
                }
            }
            return null;
        }
    }
}
