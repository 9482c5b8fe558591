/*
 * Builds a plain-text system diagnostic report and writes it to the exception log as one entry.
 * The report covers the OS caption and version, whether the OS is 32 or 64 bit, the UI culture,
 * and product versions. Those versions come from the entry assembly and from each version XML file
 * found under the program-data folder. Run builds the text line by line, and GetOSFriendlyName
 * supplies the OS caption through a WMI query. Both methods catch and log their own exceptions, so
 * a failed WMI query only leaves the caption blank.
 */
using CatCommon;
using CatCommon.AssemblyManager;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Management;
using System.Security;
using System.Globalization;

namespace CatManager.Diagnostic
{
    public class Diagnostic
    {
        public static void Run()
        {
            try
            {
                string msg = string.Empty;

                msg = LanguageData.Instance.GetTagFromName("Diagnostic.Run.Title", "System Diagnostic") + Environment.NewLine;

                //Operating system friendly name
                msg = msg + LanguageData.Instance.GetTagFromName("Diagnostic.Run.OperatingSystem", "Operating System ") + GetOSFriendlyName() + "(" + Environment.OSVersion.ToString() + ")" + Environment.NewLine;

                //OS bit count
                int bitCount = 32;
                // bitCount stays at 32 unless the OS reports 64-bit, so no other width is ever
                // reported.
                if (CatCommon.Utilities.Utilities.Is64BitOperatingSystem())
                {
                    bitCount = 64;
                }
                msg = msg + LanguageData.Instance.GetTagFromName("Diagnostic.Run.BitCount", "Bit Count ") + bitCount.ToString() + Environment.NewLine;

                //Language
                msg = msg + LanguageData.Instance.GetTagFromName("Diagnostic.Run.Locale", "Locale ") + CultureInfo.CurrentUICulture.Name + Environment.NewLine;

                // Version repository based settings
                IEnumerable<string> versionXmlFiles = VersionXmlFinder.EnumerateVersionXmlFiles(CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.OtherProgramData),true);
                // The running executable's version is listed first, followed by one line per
                // version XML file. Only major and minor are printed, so Major 3 and Minor 2 give
                // "<Product> 3.2".
                foreach(CatCommon.CommonData.SoftwareVersion version in new []{new CatCommon.CommonData.SoftwareVersion(Assembly.GetEntryAssembly())}.Concat( versionXmlFiles.Select(file => new CatCommon.CommonData.SoftwareVersion(file))))
                {
                    msg = msg + version.Product + " " + version.Major.ToString() + "." + version.Minor.ToString() + Environment.NewLine;
                }

                // The report is logged only after every section has been built; any exception
                // skips it and logs the error under "Diagnostic.Run" instead.
                ExceptionLog.Instance.Write(msg);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("Diagnostic.Run", ex);
            }
        }

        private static string GetOSFriendlyName()
        {
            try
            {
                string result = string.Empty;
                ManagementObjectSearcher searcher =
                    new System.Management.ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");
                // Only the first result's Caption is used. If the query returns no rows, result
                // stays empty.
                foreach (ManagementObject os in searcher.Get())
                {
                    result = os["Caption"].ToString();
                    break;
                }
                return result;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("Diagnostic.GetOSFriendlyName", ex);
                return string.Empty;
            }
        }
    }
}
