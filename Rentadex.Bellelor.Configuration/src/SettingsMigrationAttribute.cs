/*
 * Empty setting attribute for properties, adding no members to SettingAttribute.
 */
using System;
using System.Configuration;

namespace Rentadex.Bellelor.Configuration
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SettingsMigrationAttribute : SettingAttribute
    {
    }
}
