/*
 * Checks in the background whether newer versions of installed software exist and, if so, starts
 * the software manager executable from the application folder. Send builds a fresh UpdateWorker,
 * whose constructor wires the DoWork handler, and starts it asynchronously. DoWork asks
 * SoftwareUpdatesAvailable, which compares the manager assembly and each version XML file found in
 * program data against the web service's record. Exceptions at every stage are logged and
 * swallowed, so a failure just means no launch.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;

using CatCommon.AssemblyManager;
using CatCommon.CommonData;
using CatCommon.ExceptionLog;
using CatCommon.WebServiceInterface;
using CatCommon.Utilities;

namespace CatCommon.WebServiceInterface
{
    public class UpdateWorker
    {
        /// <summary>
        /// Set only in the constructor; if that fails it stays null, and _Send's catch logs the
        /// resulting exception.
        /// </summary>
        private BackgroundWorker mBackgroundWorker;

        public UpdateWorker()
        {
            try
            {
                mBackgroundWorker = new BackgroundWorker();
                mBackgroundWorker.DoWork += new DoWorkEventHandler(mBackgroundWorker_DoWork);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("UpdateWorker.UpdateWorker", ex);
            }
        }

        private void mBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a thread-pool thread, so the web calls and launch never block the caller
                // of Send.
                if (SoftwareUpdatesAvailable())
                {
                    string processFile = System.IO.Path.Combine(Application.StartupPath, "CatSoftwareManager.exe");
                    // With shell execute off, FileName must be the full path; the process is not
                    // awaited.
                    Process process = new Process();
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.FileName = processFile;
                    process.Start();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("UpdateWorker.mBackgroundWorker_DoWork", ex);
            }
        }

        private bool SoftwareUpdatesAvailable()
        {
            try
            {
                bool updatesAvailable = false;

                var fileEnumeration = VersionXmlFinder.EnumerateVersionXmlFiles(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), true);
                // The manager assembly comes first; the file query is deferred, so each XML-based
                // SoftwareVersion is built only as the loop reaches it.
                var software = new[] {
					new SoftwareVersion(Assembly.LoadFile(System.IO.Path.Combine(Application.StartupPath, CatCommon.Properties.Settings.Default.CatManagerExecutableFileName)))
				}.Concat
				(
					from file in fileEnumeration
					select new SoftwareVersion(file)
				);

                foreach (var softwareVersion in software)
                {
                    int osBits = Utilities.Utilities.Is64BitOperatingSystem() ? 64 : 32;
                    int releaseStage = 0;
                    int releaseStageVersion = 0;
                    int? buildDate = null;
                    int? buildRevision = null;
                    System.Int32 major = 0;
                    System.Int32 minor = 0;
                    System.Int32 subminor = 0;
                    string versionText = string.Empty;
                    string buildId = string.Empty;
                    int day = 0;
                    int month = 0;
                    int year = 0;
                    string installer = string.Empty;
                    string description = string.Empty;
                    string szError = string.Empty;
                    // The product name is sent with spaces removed and uppercased, e.g. "Cat
                    // Manager" becomes "CATMANAGER"; the ref values are filled from the returned
                    // record.
                    int latestVersionResult = WebServiceInterface.Instance.GetVersionRecord(new string(softwareVersion.Product.Where(character => !character.Equals(' ')).ToArray()).ToUpper(), osBits, ref major, ref minor, ref buildDate, ref buildRevision, ref day, ref month, ref year, ref installer, ref description, ref szError);

                    // A -1 result ends the whole check with false, so products later in the
                    // sequence are never queried.
                    if (latestVersionResult == -1)
                    {
                        return false;
                    }

                    // Subminor, release stage, build id and version text keep their defaults
                    // because the service call doesn't set them; a major or minor above 255 makes
                    // Convert.ToByte throw, which the catch turns into false.
                    var latestVersion = new SoftwareVersion(Convert.ToByte(major), Convert.ToByte(minor), Convert.ToInt16(subminor), Convert.ToInt16(releaseStage), Convert.ToInt16(releaseStageVersion), buildId, versionText, softwareVersion.Product, "", buildDate, buildRevision);

                    // The first product whose record compares greater stops the loop.
                    if (latestVersion > softwareVersion)
                    {
                        updatesAvailable = true;
                        break;
                    }
                }

                return updatesAvailable;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("UpdateWorker.SoftwareUpdatesAvailable", ex);
                return false;
            }
        }

        public static void Send()
        {
            // Each call uses a new instance and worker; nothing keeps a reference to it.
            UpdateWorker updateWorker = new UpdateWorker();
            updateWorker._Send();
        }

        private void _Send()
        {
            try
            {
                object argument = new object();
                mBackgroundWorker.RunWorkerAsync(argument);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("UpdateWorker._Send", ex);
            }
        }
    }
}
