/*
 * Runs a firmware download to the connected unit and reports progress as system messages. Run
 * passes the security check, reads the unit's version sector, and may re-treat a C6747 unit as a
 * C6748. It then finds the matching Firmware.xml on the PC, sends the update through the firmware
 * message class for that hardware, and stores the unit's new major and minor version in
 * UnitSchema. If the RTC shutdown flag is enabled, Run clears it, writes the configuration sectors
 * back and rereads the unit information. SoftwareFormData.Status carries the outcome, and the
 * finally block notifies the form once a window handle exists.
 */
using CatCommon.ConfigurationData;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatManager.CommonMessage;
using CatManager.ConfigurationMessage;
using CatManager.ConnectionManager;
using CatManager.FirmwareMessage;
using CatManager.SoftwareForm.SoftwareFormData;
using CatManager.SystemMessageData;
using System;
using System.IO;
using System.Threading;

namespace CatManager.SoftwareForm.SoftwareDownloadProcess
{
    using ConnectionManager = global::CatManager.ConnectionManager.ConnectionManager;
    using FileManagement = global::CatCommon.FileManagement;
    using SoftwareFormData = global::CatManager.SoftwareForm.SoftwareFormData.SoftwareFormData;
    using UnitConfiguration = global::CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration;
    using UnitConfigurationSettings = global::CatCommon.ConfigurationData.ConfigurationData.UnitConfigurationSettings;
    using UnitUserInformation = global::CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation;

    public class SoftwareDownloadProcess
    {
        /// <summary>
        /// Signalled by the owner to ask for a stop; it is polled only in IsThreadCancelled.
        /// </summary>
        private ManualResetEvent mEventStop;
        /// <summary>
        /// Set by IsThreadCancelled to acknowledge that a stop request was seen.
        /// </summary>
        private ManualResetEvent mEventStopped;
        /// <summary>
        /// Form that receives the finished callback at the end of Run; it may be null, and the
        /// callback is then skipped.
        /// </summary>
        private CatManager.SoftwareForm.SoftwareForm mForm;

        public SoftwareDownloadProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, CatManager.SoftwareForm.SoftwareForm form)
        {
            this.mEventStop = eventStop;
            this.mEventStopped = eventStopped;
            this.mForm = form;
        }

        /// <summary>
        /// Returns the result code from C6747FirmwareMessage.UpdateSoftware. If that call throws,
        /// the exception is logged and -1 is returned.
        /// </summary>
        private int UpdateSoftware(String szProduct, C6747FirmwareVersion firmwareVersion)
        {
            int result = 0;

            try
            {
                C6747FirmwareMessage firmwareMessage = new C6747FirmwareMessage();

                result = firmwareMessage.UpdateSoftware(firmwareVersion, szProduct);
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("SoftwareDownloadProcess.UpdateSoftware", e);
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Same pattern as the C6747 overload, returning 0, the message's code, or -1 after a
        /// logged exception. b207WarningMessage is whatever the firmware message call leaves in it;
        /// Run reads it only to choose the warning text when the result is nonzero.
        /// </summary>
        private int UpdateSoftware(String szProduct, C6748FirmwareVersion firmwareVersion, ref bool b207WarningMessage)
        {
            int result = 0;

            try
            {
                C6748FirmwareMessage firmwareMessage = new C6748FirmwareMessage();

                result = firmwareMessage.UpdateSoftware(firmwareVersion, szProduct, ref b207WarningMessage);
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("SoftwareDownloadProcess.UpdateSoftware", e);
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Searches the program-data folder and all its subfolders with a pattern built from
        /// szProduct and Firmware.xml. It copies the versions from the first file whose Product
        /// equals szProduct into firmwareVersion and returns true. It returns false when the search
        /// throws, nothing matches, or reading a file throws; the last case is logged by the outer
        /// catch.
        /// </summary>
        private bool ReadPCFirmwareVersion(String szProduct, ref C6747FirmwareVersion firmwareVersion)
        {
            try
            {
                String szMessage = String.Empty;

                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ReadingPCSoftwareVersion", "Reading PC Software Version");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                String szFolderPath = FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData);

                String[] files;

                try
                {
                    // For example, szProduct "C6747" gives the pattern C6747\Firmware.xml when the
                    // directory separator is a backslash.
                    files = Directory.GetFiles(szFolderPath, Path.Combine(szProduct, "Firmware.xml"), SearchOption.AllDirectories);
                }
                catch (Exception e)
                {
                    ExceptionLog.Instance.Write("SoftwareDownloadProcess.ReadPCFirmwareVersion", e);

                    szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ErrorReadingFirmwareFile", "Error Reading Firmware File");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Error);

                    // A failed search is reported to the user as well as logged, whereas a failure
                    // inside the file loop is only logged by the outer catch.
                    return false;
                }

                foreach (String szFilePath in files)
                {
                    C6747FirmwareVersion tmpFirmwareVersion = new C6747FirmwareVersion();

                    tmpFirmwareVersion.Read(szFilePath);

                    // The Product recorded inside the file must match as well as the folder name,
                    // and the first match ends the loop. An exception from Read on any file ends
                    // the whole search with false.
                    if (tmpFirmwareVersion.Product == szProduct)
                    {
                        // Only these five fields are copied; any other member of the caller's
                        // object keeps its earlier value.
                        firmwareVersion.OverallVersion = tmpFirmwareVersion.OverallVersion;
                        firmwareVersion.CatVersion = tmpFirmwareVersion.CatVersion;
                        firmwareVersion.USB1Version = tmpFirmwareVersion.USB1Version;
                        firmwareVersion.USB2Version = tmpFirmwareVersion.USB2Version;
                        firmwareVersion.BootloaderVersion = tmpFirmwareVersion.BootloaderVersion;

                        return true;
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("SoftwareUploadProcess.ReadPCFirmwareVersion2", e);

                return false;
            }
        }

        /// <summary>
        /// C6748 counterpart of the search above. The search and matching work the same way, but
        /// ReservedVersion and BleVersion are copied too.
        /// </summary>
        private bool ReadPCFirmwareVersion(String szProduct, ref C6748FirmwareVersion firmwareVersion)
        {
            try
            {
                String szMessage = String.Empty;

                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ReadingPCSoftwareVersion", "Reading PC Software Version");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                String szFolderPath = FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData);

                String[] files;

                try
                {
                    String tmpSZ = Path.Combine(szProduct, "Firmware.xml");

                    files = Directory.GetFiles(szFolderPath, tmpSZ, SearchOption.AllDirectories);
                }
                catch (Exception e)
                {
                    ExceptionLog.Instance.Write("SoftwareDownloadProcess.ReadPCFirmwareVersion", e);

                    szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ErrorReadingFirmwareFile", "Error Reading Firmware File");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Error);

                    return false;
                }

                foreach (String szFilePath in files)
                {
                    C6748FirmwareVersion tmpFirmwareVersion = new C6748FirmwareVersion();

                    tmpFirmwareVersion.Read(szFilePath);

                    if (tmpFirmwareVersion.Product == szProduct)
                    {
                        firmwareVersion.OverallVersion = tmpFirmwareVersion.OverallVersion;
                        firmwareVersion.CatVersion = tmpFirmwareVersion.CatVersion;
                        firmwareVersion.USB1Version = tmpFirmwareVersion.USB1Version;
                        firmwareVersion.USB2Version = tmpFirmwareVersion.USB2Version;
                        firmwareVersion.BootloaderVersion = tmpFirmwareVersion.BootloaderVersion;
                        firmwareVersion.ReservedVersion = tmpFirmwareVersion.ReservedVersion;
                        firmwareVersion.BleVersion = tmpFirmwareVersion.BleVersion;

                        return true;
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("SoftwareUploadProcess.ReadPCFirmwareVersion2", e);

                return false;
            }
        }

        /// <summary>
        /// Reads the app version sector with the message class for the current hardware and splits
        /// OverallVersion into a major part (hundreds) and a minor part (the rest). For example,
        /// 315 gives major 3 and minor 15.
        /// </summary>
        private int ReadCatFirmwareVersion()
        {
            int result = 0;

            try
            {
                ushort usMajor = 0;
                ushort usMinor = 0;

                switch (ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware)
                {
                    case CatCommon.ConfigurationData.ConfigurationData.Hardware.C6747:
                        {
                            C6747FirmwareMessage firmwareMessage = new C6747FirmwareMessage();

                            C6747FirmwareVersion firmwareVersion = new C6747FirmwareVersion();

                            firmwareMessage.ReadAppFirmwareVersionSector(ref firmwareVersion);

                            usMajor = (ushort)(firmwareVersion.OverallVersion / 100);
                            // Minor is the remainder after removing major hundreds, so it ranges
                            // from 0 to 99 for a non-negative version.
                            usMinor = (ushort)(firmwareVersion.OverallVersion - (usMajor * 100));
                        }
                        break;
                    case CatCommon.ConfigurationData.ConfigurationData.Hardware.C6748:
                        {
                            C6748FirmwareMessage firmwareMessage = new C6748FirmwareMessage();

                            C6748FirmwareVersion firmwareVersion = new C6748FirmwareVersion();

                            firmwareMessage.ReadAppFirmwareVersionSector(ref firmwareVersion);

                            usMajor = (ushort)(firmwareVersion.OverallVersion / 100);
                            usMinor = (ushort)(firmwareVersion.OverallVersion - (usMajor * 100));
                        }
                        break;
                }

                // This also runs for hardware values outside the two cases, which then store 0 and
                // 0.
                ConnectionManager.Instance.UnitSchema.Major = usMajor;
                ConnectionManager.Instance.UnitSchema.Minor = usMinor;
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("SoftwareDownloadProcess.ReadCatFirmwareVersion", e);
            }

            // result is never reassigned, so this always returns 0; a failure shows up only in the
            // exception log.
            return result;
        }

        /// <summary>
        /// Writes configuration back to the unit in a fixed order. First it reads the CFI, then
        /// checks the updated-configuration sector. It then writes unitConfiguration to that sector
        /// and the settings to the UserSettings sector. The first nonzero code is returned at once.
        /// An exception is logged and returns the code of the last step that completed, which can
        /// be 0.
        /// </summary>
        private int WriteUnitInformation(UnitConfiguration unitConfiguration, UnitConfiguration settingsConfiguration, UnitUserInformation settingsUserInformation)
        {
            int result = 0;

            try
            {
                ConfigurationMessage.ConfigurationMessage configurationMessage = new ConfigurationMessage.ConfigurationMessage();

                result = configurationMessage.ReadCFI();

                if (result != 0)
                {
                    return result;
                }

                UnitConfiguration updatedConfiguration = new UnitConfiguration();
                UnitUserInformation updatedUserInformation = new UnitUserInformation();

                // Whether recovery is needed depends on IsValid of the data read, not on this
                // call's return code.
                result = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, ref updatedConfiguration, ref updatedUserInformation);

                if (updatedConfiguration.IsValid() == false)
                {
                    String szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".InvalidConfigurationRecovery", "Invalid Configuration Recovery");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Error);

                    // Recovery copies the factory sector over the updated sector before the
                    // caller's data is written. If the later writes fail, the unit is left holding
                    // the factory configuration.
                    result = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.FactoryConfiguration, ref updatedConfiguration, ref updatedUserInformation);

                    if (result != 0)
                    {
                        return result;
                    }

                    result = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, updatedConfiguration, updatedUserInformation);

                    if (result != 0)
                    {
                        return result;
                    }
                }

                // The updated sector is written with a newly constructed UnitUserInformation, not
                // with any user information passed in.
                UnitUserInformation unitUserInformation = new UnitUserInformation();

                result = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, unitConfiguration, unitUserInformation);

                if (result != 0)
                {
                    return result;
                }

                // The settings go to a separate sector together with their own user information.
                result = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UserSettings, settingsConfiguration, settingsUserInformation);

                if (result != 0)
                {
                    return result;
                }
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("SoftwareDownloadProcess.WriteUnitInformation", e);
            }

            return result;
        }

        public void Run()
        {
            try
            {
                String szMessage = String.Empty;

                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".DownloadStarted", "Download Started");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                // Status is true from here on. Each early return below and the catch set it back
                // to false. A failed write or reread in the RTC shutdown branch leaves it true.
                SoftwareFormData.Instance.Status = true;

                int result = 0;

                // On a failed security check, Run returns without messages of its own, but the
                // finally block still posts the completion message and the callback.
                if (ConnectionManager.Instance.SecurityCheck() == false)
                {
                    SoftwareFormData.Instance.Status = false;
                    
                    return;
                }

                // The hardware enum name, such as "C6747", serves both as the search folder and as
                // the Product the firmware file must name.
                String szProduct = ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware.ToString();
                
                // The version sector is read through the C6747 message class whatever the current
                // hardware is, because its result feeds the check below.
                C6747FirmwareMessage firmwareMessage = new CatManager.FirmwareMessage.C6747FirmwareMessage();

                C6747FirmwareVersion firmwareVersion = new C6747FirmwareVersion();

                firmwareMessage.ReadAppFirmwareVersionSector(ref firmwareVersion);

                // A unit reported as C6747 whose bootloader and both USB versions read 0 is
                // treated as a C6748. The in-memory hardware and szProduct switch to C6748, so the
                // switch below takes the C6748 branch.
                if ((ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware == ConfigurationData.Hardware.C6747) &&
                      (firmwareVersion.BootloaderVersion == 0) && 
                      (firmwareVersion.USB1Version == 0) && 
                      (firmwareVersion.USB2Version == 0))
                {
                    ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware = ConfigurationData.Hardware.C6748;
                  
                    szProduct = ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware.ToString();

                    UnitUserInformation factoryUserInformation = new UnitUserInformation();                  
                    UnitConfiguration factoryConfiguration = new UnitConfiguration();

                    ConfigurationMessage.ConfigurationMessage configurationMessage = new ConfigurationMessage.ConfigurationMessage();
                    
                    // The factory sector is copied into the updated sector with Hardware forced to
                    // C6748. Only a failed read aborts the run.
                    result = configurationMessage.ReadSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.FactoryConfiguration, ref factoryConfiguration, ref factoryUserInformation);

                    if (result != 0)
                    {
                        SoftwareFormData.Instance.Status = false;

                        return;
                    }

                    factoryConfiguration.Hardware = ConfigurationData.Hardware.C6748;

                    // This write's result is not checked before continuing, and result is
                    // reassigned later.
                    result = configurationMessage.WriteSector(ConfigurationMessage.ConfigurationMessage.ConfigurationBlock.UpdatedConfiguration, factoryConfiguration, factoryUserInformation);
                }

                // Reads the hardware value again, so a unit reclassified above is handled as a
                // C6748.
                switch (ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware)
                {
                    case ConfigurationData.Hardware.C6747:
                        {
                            C6747FirmwareVersion firmwareVer = new C6747FirmwareVersion();

                            // A missing or unreadable firmware file on the PC ends the run before
                            // anything is written to the unit.
                            if (ReadPCFirmwareVersion(szProduct, ref firmwareVer) == false)
                            {
                                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ErrorReadingVersionInformation", "Error Reading Version Information");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".PleaseReconnect", "Please Reconnect and Try Again");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                                SoftwareFormData.Instance.Status = false;

                                return;
                            }

                            szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".WritingSoftware", "Writing Software");
                            SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                            // Any nonzero result, including the -1 from a caught exception, ends
                            // the run with a write warning.
                            result = UpdateSoftware(szProduct, firmwareVer);

                            if (result != 0)
                            {
                                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ErrorWritingSoftware", "Error Writing Software");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".PleaseReconnect", "Please Reconnect and Try Again");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                                SoftwareFormData.Instance.Status = false;

                                return;
                            }
                        }
                        break;
                    case ConfigurationData.Hardware.C6748:
                        {
                            C6748FirmwareVersion firmwareVersion6748 = new C6748FirmwareVersion();

                            if (ReadPCFirmwareVersion(szProduct, ref firmwareVersion6748) == false)
                            {
                                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ErrorReadingVersionInformation", "Error Reading Version Information");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".PleaseReconnect", "Please Reconnect and Try Again");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                                SoftwareFormData.Instance.Status = false;

                                return;
                            }

                            szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".Writingsoftware", "Writing Software");
                            SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                            bool b207WarningMessage = false;
                            // The flag starts false, so only the firmware message call can select
                            // the alternate warning.
                            result = UpdateSoftware(szProduct, firmwareVersion6748, ref b207WarningMessage);

                            if (result != 0)
                            {
                                // The flag picks one of two warnings, and both are followed by the
                                // same reconnect prompt.
                                if (b207WarningMessage)
                                {
                                    szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".", "207 Firmware");
                                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                }
                                else
                                {
                                    szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ErrorWritingsoftware", "Error Writing Software");
                                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                                }

                                szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".PleaseReconnect", "Please Reconnect and Try Again");
                                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                                SoftwareFormData.Instance.Status = false;

                                return;
                            }
                        }
                        break;
                }

                // Stores the new major and minor version in UnitSchema after a successful write;
                // its return value is not used.
                ReadCatFirmwareVersion();

                //clear shutdown reason
                if (ConnectionManager.Instance.UnitHeader.CurrentConfiguration.RtcShutdown == ConfigurationData.RtcShutdown.ENABLED)
                {
                    // The header is changed before the write so that WriteUnitInformation sends
                    // the DISABLED value in the updated configuration sector.
                    ConnectionManager.Instance.UnitHeader.CurrentConfiguration.RtcShutdown = ConfigurationData.RtcShutdown.DISABLED;

                    // This result is overwritten by the reread below, so a failed write produces
                    // no message of its own.
                    result = WriteUnitInformation(ConnectionManager.Instance.UnitHeader.CurrentConfiguration, ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration, ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation);


                    szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ReadingUnitInformation", "Reading Unit Information");
                    SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                    UnitConfiguration currentConfiguration = new UnitConfiguration();
                    UnitConfigurationSettings currentConfigurationSettings = new UnitConfigurationSettings();

                    // Rereads the configuration and settings from the unit into fresh objects.
                    result = CommonMessage.CommonMessage.ReadUnitInformation(ref currentConfiguration, ref currentConfigurationSettings);

                    // The header takes the reread data before result is checked, so a failed read
                    // still replaces the cached configuration.
                    ConnectionManager.Instance.UnitHeader.CurrentConfiguration = currentConfiguration;
                    ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings = currentConfigurationSettings;

                    // A failed reread only warns and leaves Status true.
                    if (result != 0)
                    {
                        szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".ErrorReadingUnitInformation", "Error Reading Unit Information");
                        SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);

                        szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".PleaseReconnect", "Please Reconnect and Try Again");
                        SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("SoftwareDownloadProcess.Run", e);

                // Any exception that reaches here marks the download as failed. Exceptions inside
                // the helper methods are caught there and turn into return codes instead.
                SoftwareFormData.Instance.Status = false;
            }
            finally
            {
                // The finally block runs on every exit, including early returns, so "Download
                // Complete" and the divider appear after failures too.
                String szMessage = LanguageData.Instance.GetTagFromName(typeof(SoftwareDownloadProcess).Namespace + ".DownloadComplete", "Download Complete");
                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Information);

                SytemMessageData.Instance.Divider(SytemMessageData.Message.Information);

                // The callback needs the form and its window handle. Control.Invoke runs the
                // delegate on the UI thread and blocks this thread until it returns.
                if (this.mForm != null)
                {
                    if (this.mForm.IsHandleCreated == true)
                    {                       
                        this.mForm.Invoke(this.mForm.mDownloadThreadFinished, null);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the stop event without waiting, since the timeout is 0. When the event is
        /// signalled, it sets mEventStopped as an acknowledgement and returns true; otherwise it
        /// returns false.
        /// </summary>
        private bool IsThreadCancelled()
        {
            if (mEventStop.WaitOne(0, true))
            {				
                mEventStopped.Set();
                
                return true;
            }

            return false;
        }
    }
}
