/*
 * Runs a firmware and configuration upgrade for the connected unit, reporting each step through
 * the shared system message list. Run does the steps in a fixed order. It does a security check,
 * then writes firmware chosen by hardware type from a local Firmware.xml, then reads the new
 * firmware version into the connection manager's schema. It then checks the unit answers, writes
 * the stored configuration back, writes SBAS if it changed, refreshes settings from the web
 * service, and rereads unit and GPS state. State is shared through singletons: ConnectionManager
 * holds the unit header that most steps read and change, and ConfigurationFormData.Status is set
 * true at the start and false on most failures. Whatever happens, the finally block posts a
 * completion message and, through Invoke, runs the form's finished callback on its UI thread.
 */
using System;
using System.Windows.Forms;
using System.IO;

using CatCommon;
using CatCommon.ConfigurationData;
using CatCommon.WebServiceInterface;
using LanguageData = CatCommon.LanguageData;
using ExceptionLog = CatCommon.ExceptionLog;
using CatManager.FirmwareMessage;
using CatManager.ConfigurationMessage;
using CatManager.GpsMessage;
using CatManager.CommonMessage;
using CatManager.SystemMessageData;
using CatManager.ConfigurationForm.ConfigurationFormData;
using CatManager.ConnectionManager;

namespace CatManager.ConfigurationForm.ConfigurationUpgradeProcess
{
    /// <summary>
    /// Holds no state of its own beyond the two events and the form passed in. Everything else
    /// lives in singletons, so one instance can only be run once at a time without the steps
    /// overwriting each other's header changes.
    /// </summary>
    public class ConfigurationUpgradeProcess
    {
        /// <summary>
        /// Checked without blocking in IsThreadCancelled; when it is signalled the upgrade stops at
        /// the next check.
        /// </summary>
        private System.Threading.ManualResetEvent mEventStop;
        /// <summary>
        /// Set by IsThreadCancelled to acknowledge a stop request. The normal end of Run does not
        /// set it.
        /// </summary>
        private System.Threading.ManualResetEvent mEventStopped;
        /// <summary>
        /// May be null. Run then skips the completion callback, but GetWebCurrentConfiguration
        /// calls Invoke on it without a null check.
        /// </summary>
        private ConfigurationForm mForm;

        public ConfigurationUpgradeProcess(System.Threading.ManualResetEvent eventStop, System.Threading.ManualResetEvent eventStopped, ConfigurationForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
        }

        /// <summary>
        /// Each failing step posts a localized warning plus "Please Reconnect", clears Status, and
        /// returns. A return still passes through finally, so "Upgrade Complete" is shown and the
        /// form is notified even after a failure or a stop.
        /// </summary>
        public void Run()
        {
            try
            {
                string szMessage = String.Empty;

                // UPGRADE HAS STARTED
                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.UpgradeStarted", "Upgrade Started");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                // Status stays true unless a later step clears it. The SBAS write, the web read
                // and the second unit read leave it true when they fail.
                ConfigurationFormData.ConfigurationFormData.Instance.Status = true;
                int nResult = 0;

                ConnectionManager.ConnectionManager connectionManager = ConnectionManager.ConnectionManager.Instance;
                // A failed security check clears Status and returns without posting any warning of
                // its own.
                if (connectionManager.SecurityCheck() == false)
                {
                    ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
                    return;
                }

                // Determine the product
                string szProduct = connectionManager.UnitHeader.CurrentConfiguration.Hardware.ToString();
                // There is no default case, so hardware other than these two skips firmware
                // writing entirely and goes straight on to the version and configuration steps.
                switch (connectionManager.UnitHeader.CurrentConfiguration.Hardware)
                {
                    case ConfigurationData.Hardware.C6747:
                        {
                            FirmwareMessage.C6747FirmwareVersion pcFirmwareVersion = new FirmwareMessage.C6747FirmwareVersion();
                            // szProduct is the hardware enum name, such as "C6747".
                            // ReadPCFirmwareVersion matches it against the Product field of each
                            // Firmware.xml found on disk.
                            if (ReadPCFirmwareVersion(szProduct, ref pcFirmwareVersion) == false)
                            {
                                // ERROR READING THE VERSION FILE
                                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ErrorReadingVersionInformation", "Error Reading Version Information");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.PleaseReconnect", "Please Reconnect and Try Again");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
                                return;
                            }

                            // WRITING SOFTWARE
                            szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.Writingsoftware", "Writing Software");
                            SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                            // A nonzero result means the write failed or threw; the helper turns
                            // exceptions into -1.
                            nResult = UpdateSoftware(szProduct, pcFirmwareVersion);
                            if (nResult != 0)
                            {
                                // ERROR WRITING SOFTWARE
                                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ErrorWritingsoftware", "Error Writing Software");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.PleaseReconnect", "Please Reconnect and Try Again");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
                                return;
                            }
                        }
                        break;

                    case ConfigurationData.Hardware.C6748:
                        {
                            FirmwareMessage.C6748FirmwareVersion pcFirmwareVersion = new FirmwareMessage.C6748FirmwareVersion();
                            if (ReadPCFirmwareVersion(szProduct, ref pcFirmwareVersion) == false)
                            {
                                // ERROR READING THE VERSION FILE
                                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ErrorReadingVersionInformation", "Error Reading Version Information");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.PleaseReconnect", "Please Reconnect and Try Again");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
                                return;
                            }

                            // WRITING SOFTWARE
                            szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.Writingsoftware", "Writing Software");
                            SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                            // Set through ref by the C6748 firmware write. It only decides which
                            // warning text is shown below, not whether the step fails.
                            bool b207WarningMessage = false;
                            nResult = UpdateSoftware(szProduct, pcFirmwareVersion, ref b207WarningMessage);
                            if (nResult != 0)
                            {
                                // ERROR WRITING SOFTWARE
                                if (b207WarningMessage == true)
                                {
                                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.SoftwareDownloadProcess.", "207 Firmware");
                                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                }
                                else
                                {
                                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.SoftwareDownloadProcess.ErrorWritingsoftware", "Error Writing Software");
                                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                }
                                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.PleaseReconnect", "Please Reconnect and Try Again");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
                                return;
                            }
                        }
                        break;
                }

                // Read CAT Firmware Version & Update Connection Manager
                ReadCatFirmwareVersion();

                // READING UNIT INFORMATION
                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ReadingUnitInformation", "Reading Unit Information");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                ConfigurationData.UnitConfiguration unitConfiguration = new ConfigurationData.UnitConfiguration();
                ConfigurationData.UnitConfigurationSettings unitConfigurationSettings = new ConfigurationData.UnitConfigurationSettings();
                // Only nResult is used here, as a check that the unit answers. The two objects
                // filled in are replaced at the second read without being stored.
                nResult = CommonMessage.CommonMessage.ReadUnitInformation(ref unitConfiguration, ref unitConfigurationSettings);
                if (nResult != 0)
                {
                    // ERROR READING UNIT INFORMATION
                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ErrorReadingUnitInformation", "Error Reading Unit Information");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.PleaseReconnect", "Please Reconnect and Try Again");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                    ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
                    return;
                }

                // WRITING CONFIGURATION
                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.WritingConfiguration", "Writing Configuration");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                // Writes the header's CurrentConfiguration and CurrentConfigurationSettings back
                // to the unit, with RtcShutdown forced to ENABLED first.
                nResult = UpdateConfiguration();
                if (nResult != 0)
                {
                    // ERROR WRITING CONFIGURATION
                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ErrorWritingConfiguration", "Error Writing Configuration");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.PleaseReconnect", "Please Reconnect and Try Again");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                    ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
                    return;
                }

                // IF THE SBAS STATE HAS CHANGED, WRITE THE NEW STATE TO THE BOARD
                if (connectionManager.NewSbasEnabled != connectionManager.OldSbasEnabled)
                {
                    // WRITING SBAS
                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.WritingSbas", "Writing SBAS");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                    Boolean success = false;
                    String error = String.Empty;
                    int gpsSbas = 0;

                    // The board takes an integer flag. true becomes 1, and false keeps the initial
                    // 0.
                    if (connectionManager.NewSbasEnabled == true)
                        gpsSbas = 1;

                    // Turn on GPS
                    GpsMessage.GpsMessage.On(ref success, ref error);
                    GpsMessage.GpsMessage.WriteSbas(gpsSbas, ref success, ref error);
                    if (success == false)
                    {
                        // ERROR
                        szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ErrorWritingSbas", "Error Occured Updating SBAS");
                        SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                    }
                }

                // READING CONFIGURATION
                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ReadingConfigurationDetails", "Reading Configuration Details");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                // Read from the Web Server
                string szProductType = ConfigurationData.ToProductTypeString(connectionManager.UnitHeader.CurrentConfiguration.ProductType);
                // The bool result is not checked. When offline or on a failed lookup the header
                // fields simply keep their previous values and the upgrade continues.
                GetWebCurrentConfiguration(szProductType, connectionManager.UnitHeader.CurrentConfiguration.ConfigurationID);

                //*****************************************************
                // Return if the thread is cancelled
                //*****************************************************
                if (IsThreadCancelled() == true)
                    return;

                // READING UNIT INFORMATION
                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ReadingUnitInformation", "Reading Unit Information");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                unitConfiguration = new ConfigurationData.UnitConfiguration();
                unitConfigurationSettings = new ConfigurationData.UnitConfigurationSettings();
                // The fresh objects become the header's current configuration before nResult is
                // checked. After a failed read the header holds whatever ReadUnitInformation left
                // in them, and Status is not cleared on this path.
                nResult = CommonMessage.CommonMessage.ReadUnitInformation(ref unitConfiguration, ref unitConfigurationSettings);

                // Update Connection Manager
                connectionManager.UnitHeader.CurrentConfiguration = unitConfiguration;
                connectionManager.UnitHeader.CurrentConfigurationSettings = unitConfigurationSettings;

                if (nResult != 0)
                {
                    // ERROR READING UNIT INFORMATION
                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ErrorReadingUnitInformation", "Error Reading Unit Information");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.PleaseReconnect", "Please Reconnect and Try Again");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                    return;
                }

                // Read SBAS
                uint sbasIndex = 0;
                // Neither sbasResult nor dgpsResult is checked; the indices start at 0 and are
                // passed on as they end up.
                int sbasResult = GpsMessage.GpsMessage.ReadSbas(ref sbasIndex);

                // Read DGPS
                uint dgpsIndex = 0;
                int dgpsResult = GpsMessage.GpsMessage.ReadDgps(ref dgpsIndex);

                // The returned configuration decides whether SBAS can be turned off and whether it
                // is on. Both Old and New take the same value, so the SBAS write above is skipped
                // on the next run until New is changed.
                GpsMessage.SbasConfiguration configuration = GpsMessage.GpsMessage.GetSbasConfiguration(sbasIndex, dgpsIndex);
                connectionManager.IsSbasDisableable = configuration.IsSbasDisableable;

                Boolean isEnabled = configuration.IsSbasEnabled;
                connectionManager.OldSbasEnabled = isEnabled;
                connectionManager.NewSbasEnabled = isEnabled;
            }

            catch (Exception e)
            {
                // Any exception not caught by a helper lands here. Execution then goes to finally,
                // so the form is still notified.
                ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.run", e);
                ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
            }

            finally
            {
                // UPGRADE HAS COMPLETED
                string szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.UpgradeComplete", "Upgrade Complete");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);
                SytemMessageData.Instance.Divider(SytemMessageData.Message.Information);

                // Invoke throws when the form has no window handle yet or has lost it. This check
                // avoids that once the form has been closed.
                if ((mForm != null) && (mForm.IsHandleCreated))
                {
                    // Invoke is synchronous: this worker waits until the form's UI thread has run
                    // mUpgradeThreadFinished.
                    mForm.Invoke(mForm.mUpgradeThreadFinished);
                }
            }
        }

        /// <summary>
        /// Returns the firmware message result, where 0 means success. An exception is logged and
        /// gives a nonzero result.
        /// </summary>
        private int UpdateSoftware(string szProduct, FirmwareMessage.C6747FirmwareVersion firmwareVersion)
        {
            int nResult = 0;

            try
            {
                FirmwareMessage.C6747FirmwareMessage firmwareMessage = new FirmwareMessage.C6747FirmwareMessage();
                nResult = firmwareMessage.UpdateSoftware(firmwareVersion, szProduct);
            }

            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.UpdateSoftware", e);
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Same as the C6747 overload, but passes the warning flag through by ref; the flag is only
        /// ever set by the firmware message class. Exceptions are logged, and -1 is returned.
        /// </summary>
        private int UpdateSoftware(string szProduct, FirmwareMessage.C6748FirmwareVersion firmwareVersion, ref bool b207WarningMessage)
        {
            int nResult = 0;

            try
            {
                FirmwareMessage.C6748FirmwareMessage firmwareMessage = new FirmwareMessage.C6748FirmwareMessage();
                nResult = firmwareMessage.UpdateSoftware(firmwareVersion, szProduct, ref b207WarningMessage);
            }

            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.UpdateSoftware", e);
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Searches the OtherProgramData folder and all its subfolders for files named
        /// Firmware.xml. It copies the versions from the first one whose Product equals szProduct
        /// into firmwareVersion. It returns false when the folder cannot be listed, no file
        /// matches, or the folder holds none.
        /// </summary>
        private bool ReadPCFirmwareVersion(string szProduct, ref FirmwareMessage.C6747FirmwareVersion firmwareVersion)
        {
            try
            {
                string szMessage = String.Empty;

                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ReadingPCSoftwareVersion", "Reading PC Software Version");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                string szFolderPath = FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData);

                string[] files;
                try
                {
                    // Directory.GetFiles does not promise any order, so when several files share a
                    // product the one used is not fixed.
                    files = System.IO.Directory.GetFiles(szFolderPath, "Firmware.xml", System.IO.SearchOption.AllDirectories);
                }
                catch (Exception e)
                {
                    // A listing failure gets its own Error message; the caller then adds its own
                    // warnings on top of it.
                    ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.ReadPCFirmwareVersion", e);
                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ErrorReadingFirmwareFile", "Error Reading Firmware File");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Error);
                    return false;
                }

                foreach (string s in files)
                {
                    FirmwareMessage.C6747FirmwareVersion fv = new FirmwareMessage.C6747FirmwareVersion();
                    // An exception from reading any one file ends the whole search through the
                    // outer catch, even if a later file would have matched.
                    fv.Read(s);

                    // The comparison is exact and case-sensitive: "C6747" matches only a Product
                    // of exactly "C6747".
                    if (fv.Product == szProduct)
                    {
                        firmwareVersion.OverallVersion = fv.OverallVersion;
                        firmwareVersion.CatVersion = fv.CatVersion;
                        firmwareVersion.USB1Version = fv.USB1Version;
                        firmwareVersion.USB2Version = fv.USB2Version;
                        firmwareVersion.BootloaderVersion = fv.BootloaderVersion;

                        return true;
                    }
                }

                return false;
            }

            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.ReadPCFirmwareVersion2", e);
                return false;
            }
        }

        /// <summary>
        /// Works the same as the C6747 overload, with the C6748 version types. It also copies
        /// ReservedVersion, which the C6747 version does not carry.
        /// </summary>
        private bool ReadPCFirmwareVersion(string szProduct, ref FirmwareMessage.C6748FirmwareVersion firmwareVersion)
        {
            try
            {
                string szMessage = String.Empty;

                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ReadingPCSoftwareVersion", "Reading PC Software Version");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                string szFolderPath = FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData);

                string[] files;
                try
                {
                    files = System.IO.Directory.GetFiles(szFolderPath, "Firmware.xml", System.IO.SearchOption.AllDirectories);
                }
                catch (Exception e)
                {
                    ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.ReadPCFirmwareVersion", e);
                    szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ErrorReadingFirmwareFile", "Error Reading Firmware File");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Error);
                    return false;
                }

                foreach (string s in files)
                {
                    FirmwareMessage.C6748FirmwareVersion fv = new FirmwareMessage.C6748FirmwareVersion();
                    fv.Read(s);

                    if (fv.Product == szProduct)
                    {
                        firmwareVersion.OverallVersion = fv.OverallVersion;
                        firmwareVersion.CatVersion = fv.CatVersion;
                        firmwareVersion.USB1Version = fv.USB1Version;
                        firmwareVersion.USB2Version = fv.USB2Version;
                        firmwareVersion.BootloaderVersion = fv.BootloaderVersion;
                        firmwareVersion.ReservedVersion = fv.ReservedVersion;

                        return true;
                    }
                }

                return false;
            }

            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.ReadPCFirmwareVersion2", e);
                return false;
            }
        }

        // Read CAT Firmware Version
        private int ReadCatFirmwareVersion()
        {
            int nResult = 0;
            try
            {
                UInt16 Major = 0;
                UInt16 Minor = 0;

                // For hardware outside these cases, Major and Minor stay 0 and the schema is set
                // to 0.0.
                switch (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware)
                {
                    case ConfigurationData.Hardware.C6747:
                        {
                            FirmwareMessage.C6747FirmwareMessage firmwareMessage = new FirmwareMessage.C6747FirmwareMessage();
                            FirmwareMessage.C6747FirmwareVersion applicationVersion = new FirmwareMessage.C6747FirmwareVersion();

                            firmwareMessage.ReadAppFirmwareVersionSector(ref applicationVersion);

                            // OverallVersion packs both parts in decimal as Major * 100 + Minor.
                            // For example, 315 gives Major 315 / 100 = 3 and Minor 315 - 300 = 15.
                            Major = (UInt16)(applicationVersion.OverallVersion / 100);
                            Minor = (UInt16)(applicationVersion.OverallVersion - (Major * 100));
                        }
                        break;

                    case ConfigurationData.Hardware.C6748:
                        {
                            FirmwareMessage.C6748FirmwareMessage firmwareMessage = new FirmwareMessage.C6748FirmwareMessage();
                            FirmwareMessage.C6748FirmwareVersion applicationVersion = new FirmwareMessage.C6748FirmwareVersion();

                            firmwareMessage.ReadAppFirmwareVersionSector(ref applicationVersion);

                            Major = (UInt16)(applicationVersion.OverallVersion / 100);
                            Minor = (UInt16)(applicationVersion.OverallVersion - (Major * 100));
                        }
                        break;
                }

                // Update ConnectionManager Unit Schema.
                ConnectionManager.ConnectionManager.Instance.UnitSchema.Major = Major;
                ConnectionManager.ConnectionManager.Instance.UnitSchema.Minor = Minor;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.ReadCatFirmwareVersion", e);
            }

            return nResult;
        }

        /// <summary>
        /// Writes the unit header's current configuration and settings to the unit through
        /// WriteUnitInformation and returns that result. An exception is only logged, so the
        /// returned value is whatever nResult held when it was thrown.
        /// </summary>
        private int UpdateConfiguration()
        {
            int nResult = 0;

            try
            {
                string szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.WritingCurrentConfiguration", "Writing Current Configuration");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                // WRITE THE SAME CONFIG TO MEMORY
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.RtcShutdown = ConfigurationData.RtcShutdown.ENABLED;
                nResult = WriteUnitInformation(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration, ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration, ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation);

                // Blocks this worker for five seconds after the write before Run goes on to the
                // next step.
                System.Threading.Thread.Sleep(5000);
            }

            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.UpdateConfiguration", e);
            }

            return nResult;
        }

        /// <summary>
        /// Returns 0 on success, or the first nonzero result from a device call. An exception is
        /// logged, and a nonzero result is returned.
        /// </summary>
        private int WriteUnitInformation(ConfigurationData.UnitConfiguration unitConfiguration, ConfigurationData.UnitConfiguration settingsConfiguration, ConfigurationData.UnitUserInformation settingsUserInformation)
        {
            int nResult = 0;

            try
            {
                // ReadCFI must succeed before any sector access; a nonzero result ends the method
                // with that value.
                ConfigurationMessage.ConfigurationMessage configurationMessage = new ConfigurationMessage.ConfigurationMessage();
                nResult = configurationMessage.ReadCFI();
                if (nResult != 0)
                    return nResult;

                // TEST THAT THE CONFIGURATION IS VALID, IF IT IS NOT VALID, RECOVERY IT
                ConfigurationData.UnitConfiguration testConfiguration = new ConfigurationData.UnitConfiguration();
                ConfigurationData.UnitUserInformation testUserInformation = new ConfigurationData.UnitUserInformation();

                // Reads the UpdatedConfiguration sector only to test it. The result of this read
                // is not checked, and validity is judged by IsValid on whatever was read.
                nResult = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, ref testConfiguration, ref testUserInformation);

                bool bTest = testConfiguration.IsValid();
                // When the updated sector fails IsValid, the factory sector is read and copied
                // over it, so the sector holds a valid image before it is written again below.
                if (bTest == false)
                {
                    string szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.InvalidConfigurationRecovery", "Invalid Configuration Recovery");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Error);

                    nResult = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.FactoryConfiguration, ref testConfiguration, ref testUserInformation);
                    if (nResult != 0)
                        return nResult;

                    nResult = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, testConfiguration, testUserInformation);
                    if (nResult != 0)
                        return nResult;
                }

                // The updated sector always gets unitConfiguration, paired with a new, empty
                // UnitUserInformation. The user information the caller passed goes only to the
                // UserSettings sector.
                nResult = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, unitConfiguration, new ConfigurationData.UnitUserInformation());
                if (nResult != 0)
                    return nResult;

                // Both sectors must be written. A failure writing the first one returns before
                // UserSettings is touched.
                nResult = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UserSettings, settingsConfiguration, settingsUserInformation);
                if (nResult != 0)
                    return nResult;
            }

            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.WriteUnitInformation", e);
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Fills the header's CurrentConfiguration from the web service record for this unit and
        /// product type. It returns true only when every field was applied. It changes memory only;
        /// nothing is written to the unit here.
        /// </summary>
        private bool GetWebCurrentConfiguration(string szProduct, UInt32 nIndex)
        {
            try
            {
                string szMessage = String.Empty;

                // READING CURRENT CONFIGURATION
                szMessage = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ReadingCurrentConfiguration", "Reading Current Configuration");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                // Offline mode skips the web call entirely and leaves every field unchanged.
                if (ConnectionManager.ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Offline)
                    return false;

                int pulsesPerSecond = 0;
                string dataLogging = string.Empty;
                string strikeAlert = string.Empty;
                string depthUnits = string.Empty;
                string calSafe = string.Empty;
                string swingWarning = string.Empty;
                string versionString = string.Empty;

                // Path One - Read from the Web.
                if (WebServiceInterface.Instance.GetConfigurationRecord(Convert.ToInt32(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ConfigurationID), szProduct, ref pulsesPerSecond, ref dataLogging, ref strikeAlert, ref depthUnits, ref calSafe, ref swingWarning, ref versionString) == -1)
                {
                    this.mForm.Invoke(new MethodInvoker(delegate
                    {
                        return;
                    }));
                    return false;
                }

                // Only an exact 50 maps to FIFTYHZ; any other value, including the initial 0 when
                // the record does not set it, maps to SIXTYHZ.
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.PowerFrequency = (pulsesPerSecond == 50) ? ConfigurationData.PowerFrequency.FIFTYHZ : ConfigurationData.PowerFrequency.SIXTYHZ;
                // Enum.Parse is case-sensitive here and throws on an empty or unknown name. The
                // catch then returns false, and any fields assigned before the failing one keep
                // their new values.
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DataLogging = (ConfigurationData.DataLogging)Enum.Parse(typeof(ConfigurationData.DataLogging), dataLogging);
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.StrikeAlert = (ConfigurationData.StrikeAlert)Enum.Parse(typeof(ConfigurationData.StrikeAlert), strikeAlert);
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DepthUnits = (ConfigurationData.DepthUnits)Enum.Parse(typeof(ConfigurationData.DepthUnits), depthUnits);
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.CalSafe = (ConfigurationData.CalSafe)Enum.Parse(typeof(ConfigurationData.CalSafe), calSafe);
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.SwingWarning = (ConfigurationData.SwingWarning)Enum.Parse(typeof(ConfigurationData.SwingWarning), swingWarning);

                // The comparison ignores case, so "cat4bt" also matches. CAT4BT gets Bluetooth
                // without GPS, CAT4GPSBT gets both, and every other product type gets neither.
                if (String.Compare(szProduct, "CAT4BT", true) == 0)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Bluetooth = ConfigurationData.Bluetooth.ENABLED;
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.GPS = ConfigurationData.GPS.DISABLED;
                }

                else if (String.Compare(szProduct, "CAT4GPSBT", true) == 0)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Bluetooth = ConfigurationData.Bluetooth.ENABLED;
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.GPS = ConfigurationData.GPS.ENABLED;
                }

                else
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Bluetooth = ConfigurationData.Bluetooth.DISABLED;
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.GPS = ConfigurationData.GPS.DISABLED;
                }

                // Undoes the ENABLED value set by UpdateConfiguration, but in memory only. The
                // unit keeps what was written to it.
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.RtcShutdown = ConfigurationData.RtcShutdown.DISABLED;

                return true;
            }

            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("ConfigurationUpgradeProcess.GetWebCurrentConfiguration", e);
                return false;
            }
        }

        /// <summary>
        /// Returns true once a stop has been requested, and acknowledges it by setting
        /// mEventStopped. WaitOne with a zero timeout returns at once, so this never blocks.
        /// </summary>
        private bool IsThreadCancelled()
        {
            // The second argument, true, makes WaitOne exit the synchronization context before the
            // wait; with a zero timeout it only tests whether the event is signalled.
            if (mEventStop.WaitOne(0, true))
            {
                mEventStopped.Set();
                return true;
            }

            return false;
        }
    }
}
