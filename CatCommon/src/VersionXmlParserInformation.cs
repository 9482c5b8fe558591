/*
 * Collects the version XML file name and the names of the elements Parse looks for, taken from
 * settings, so the parser holds no hard-coded names.
 */
namespace CatCommon
{
    using CatCommon.Properties;
    using System.Diagnostics.CodeAnalysis;

    internal readonly struct VersionXmlParserInformation
    {
        /// <summary>
        /// Uses the supplied settings, or Settings.Default when null is passed; either way, all ten
        /// values come from the same settings object.
        /// </summary>
        internal static VersionXmlParserInformation CreateFromSettings(Settings settings = null)
        {
            var currentAssemblySettings = settings ?? Settings.Default;
            // Reassigns the parameter so the reads below cannot hit a null settings object.
            settings = currentAssemblySettings;

            return new VersionXmlParserInformation(currentAssemblySettings.VersionXmlFileName,
                settings.VersionXmlProductDetailsElementName,
                settings.VersionXmlProductNameElementName,
                settings.VersionXmlVersionElementName,
                settings.VersionXmlVersionMajorComponentElementName,
                settings.VersionXmlVersionMinorComponentElementName,
                settings.VersionXmlDateElementName,
                settings.VersionXmlDateYearElementName,
                settings.VersionXmlDateMonthElementName,
                settings.VersionXmlDateDayElementName);
        }

        [NotNull]
        internal string FileName { get; }
        [NotNull]
        internal string ProductDetailsElementName { get; }
        [NotNull]
        internal string ProductNameElementName { get; }
        [NotNull]
        internal string VersionElementName { get; }
        [NotNull]
        internal string VersionMajorComponentElementName { get; }
        [NotNull]
        internal string VersionMinorComponentElementName { get; }
        [NotNull]
        internal string DateElementName { get; }
        [NotNull]
        internal string DateYearElementName { get; }
        [NotNull]
        internal string DateMonthElementName { get; }
        [NotNull]
        internal string DateDayElementName { get; }

        /// <summary>
        /// Stores the arguments unchanged, in order; the NotNull markings on the properties are
        /// only annotations and are not checked here.
        /// </summary>
        internal VersionXmlParserInformation(string fileName, string productDetailsElementName, string productNameElementName, string versionElementName, string versionMajorComponentElementName, string versionMinorComponentElementName, string dateElementName, string dateYearElementName, string dateMonthElementName, string dateDayElementName)
        {
            FileName = fileName;
            ProductDetailsElementName = productDetailsElementName;
            ProductNameElementName = productNameElementName;
            VersionElementName = versionElementName;
            VersionMajorComponentElementName = versionMajorComponentElementName;
            VersionMinorComponentElementName = versionMinorComponentElementName;
            DateElementName = dateElementName;
            DateYearElementName = dateYearElementName;
            DateMonthElementName = dateMonthElementName;
            DateDayElementName = dateDayElementName;
        }
    }
}
