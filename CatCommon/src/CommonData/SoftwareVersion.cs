using System;
using System.IO;
using System.Reflection;

using Rentadex.Bellelor.Assemblies;

namespace CatCommon.CommonData
{
    /// <summary>
    /// Product, version and date of one piece of PC software: a program assembly, a component
    /// described by its Version.xml file, or a release reported by the web service.
    /// </summary>
    public class SoftwareVersion
    {
        #region private members

        private string mszProduct;

        private string mszDescription;

        private byte mbyMajor;

        private byte mbyMinor;

        private short mnSubminor;

        private short mnReleaseStage;

        private short mnReleaseStageVersion;

        private string mszBuildId;

        private string mszVersionText;

        private int? mnBuild;

        private int? mnRevision;

        private Date mDate;
        #endregion

        #region public methods

        /// <summary>
        /// Initialises an empty version.
        /// </summary>
        public SoftwareVersion()
        {
            mDate = new Date();
            Clear();
        }

        /// <summary>
        /// Reads product name, title, version and file date of an assembly.
        /// </summary>
        public SoftwareVersion(Assembly assembly)
            : this()
        {
            try
            {
                Version version = assembly.GetName().Version;

                mszProduct = assembly.GetProductName();
                mszDescription = assembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title ?? string.Empty;
                mbyMajor = (byte)version.Major;
                mbyMinor = (byte)version.Minor;
                // Version gives -1 for a part it does not have.
                mnBuild = version.Build >= 0 ? version.Build : (int?)null;
                mnRevision = version.Revision >= 0 ? version.Revision : (int?)null;
                mDate = new Date(File.GetLastWriteTime(assembly.Location));
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("SoftwareVersion.SoftwareVersion", ex);
            }
        }

        /// <summary>
        /// Reads a component's Version.xml file with the same element names as the firmware
        /// packages use. The component folder's name is the description, and stands in for a
        /// missing product name; the folder date stands in for a missing date.
        /// </summary>
        public SoftwareVersion(string szVersionXmlFilePath)
            : this()
        {
            try
            {
                string szDirectory = Path.GetDirectoryName(szVersionXmlFilePath);
                FirmwarePackageInformation information = FirmwarePackageManagement.Parse(szDirectory, VersionXmlParserInformation.CreateFromSettings());

                mszProduct = information.ProductName;
                mszDescription = Path.GetFileName(szDirectory);
                if (information.OverallFirmwareVersion != null)
                {
                    mbyMajor = (byte)information.OverallFirmwareVersion.Major;
                    mbyMinor = (byte)information.OverallFirmwareVersion.Minor;
                }
                mDate = new Date(information.ReleaseDate);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("SoftwareVersion.SoftwareVersion", ex);
            }
        }

        /// <summary>
        /// Initialises a version from its parts, as the web service reports a release.
        /// </summary>
        public SoftwareVersion(byte major, byte minor, short subminor, short releaseStage, short releaseStageVersion, string szBuildId, string szVersionText, string szProduct, string szDescription, int? build, int? revision)
            : this()
        {
            mbyMajor = major;
            mbyMinor = minor;
            mnSubminor = subminor;
            mnReleaseStage = releaseStage;
            mnReleaseStageVersion = releaseStageVersion;
            mszBuildId = szBuildId;
            mszVersionText = szVersionText;
            mszProduct = szProduct;
            mszDescription = szDescription;
            mnBuild = build;
            mnRevision = revision;
        }

        /// <summary>
        /// Reset to the empty version.
        /// </summary>
        public void Clear()
        {
            mszProduct = string.Empty;
            mszDescription = string.Empty;
            mbyMajor = 0;
            mbyMinor = 0;
            mnSubminor = 0;
            mnReleaseStage = 0;
            mnReleaseStageVersion = 0;
            mszBuildId = string.Empty;
            mszVersionText = string.Empty;
            mnBuild = null;
            mnRevision = null;
            mDate.Clear();
        }

        /// <summary>
        /// Orders by major, minor and subminor, then by build and revision where both versions
        /// have them.
        /// </summary>
        private static int Compare(SoftwareVersion left, SoftwareVersion right)
        {
            int nResult = left.mbyMajor.CompareTo(right.mbyMajor);
            if (nResult == 0) nResult = left.mbyMinor.CompareTo(right.mbyMinor);
            if (nResult == 0) nResult = left.mnSubminor.CompareTo(right.mnSubminor);
            if (nResult == 0 && left.mnBuild.HasValue && right.mnBuild.HasValue) nResult = left.mnBuild.Value.CompareTo(right.mnBuild.Value);
            if (nResult == 0 && left.mnRevision.HasValue && right.mnRevision.HasValue) nResult = left.mnRevision.Value.CompareTo(right.mnRevision.Value);
            return nResult;
        }

        /// <summary>True when <paramref name="left"/> is a later version.</summary>
        public static bool operator >(SoftwareVersion left, SoftwareVersion right)
        {
            return Compare(left, right) > 0;
        }

        /// <summary>True when <paramref name="left"/> is an earlier version.</summary>
        public static bool operator <(SoftwareVersion left, SoftwareVersion right)
        {
            return Compare(left, right) < 0;
        }
        #endregion

        #region public properties
        public string Product
        {
            get { return mszProduct; }
        }

        public string Description
        {
            get { return mszDescription; }
        }

        public byte Major
        {
            get { return mbyMajor; }
            set { mbyMajor = value; }
        }

        public byte Minor
        {
            get { return mbyMinor; }
            set { mbyMinor = value; }
        }

        public int? build
        {
            get { return mnBuild; }
        }

        public int? revision
        {
            get { return mnRevision; }
        }

        public Date Date
        {
            get { return mDate; }
        }
        #endregion
    }
}
