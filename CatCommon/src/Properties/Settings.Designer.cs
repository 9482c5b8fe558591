//------------------------------------------------------------------------------
// The settings of CatCommon. Every setting carries its default here, so no configuration file is
// needed; user-scoped settings are stored by the settings provider.
//------------------------------------------------------------------------------

namespace CatCommon.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.6.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Rentadex")]
        public string ManagersRootDataDirectory {
            get {
                return ((string)(this["ManagersRootDataDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OneDrive")]
        public string OneDriveRootDirectoryEnvironmentVariableName {
            get {
                return ((string)(this["OneDriveRootDirectoryEnvironmentVariableName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Documents")]
        public string OneDriveDocumentsFolderName {
            get {
                return ((string)(this["OneDriveDocumentsFolderName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LocalApplicationData")]
        public global::CatCommon.FileManagement.DataDirectory ConfigurationFileDataDirectory {
            get {
                return ((global::CatCommon.FileManagement.DataDirectory)(this["ConfigurationFileDataDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LocalApplicationData")]
        public global::CatCommon.FileManagement.DataDirectory SetupTabSettingsFileDataDirectory {
            get {
                return ((global::CatCommon.FileManagement.DataDirectory)(this["SetupTabSettingsFileDataDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LocalApplicationData")]
        public global::CatCommon.FileManagement.DataDirectory CalibrationFileDataDirectory {
            get {
                return ((global::CatCommon.FileManagement.DataDirectory)(this["CalibrationFileDataDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LocalApplicationData")]
        public global::CatCommon.FileManagement.DataDirectory OtherProgramDataFilesDataDirectory {
            get {
                return ((global::CatCommon.FileManagement.DataDirectory)(this["OtherProgramDataFilesDataDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Documents")]
        public global::CatCommon.FileManagement.DataDirectory CertificatePdfsDataDirectory {
            get {
                return ((global::CatCommon.FileManagement.DataDirectory)(this["CertificatePdfsDataDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LocalApplicationData")]
        public global::CatCommon.FileManagement.DataDirectory SerializedLogRecordsDataDirectory {
            get {
                return ((global::CatCommon.FileManagement.DataDirectory)(this["SerializedLogRecordsDataDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LocalApplicationData")]
        public global::CatCommon.FileManagement.DataDirectory ErrorLogsDataDirectory {
            get {
                return ((global::CatCommon.FileManagement.DataDirectory)(this["ErrorLogsDataDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Documents")]
        public global::CatCommon.FileManagement.DataDirectory ExportFilesDataDirectory {
            get {
                return ((global::CatCommon.FileManagement.DataDirectory)(this["ExportFilesDataDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Configuration.xml")]
        public string ConfigurationFileName {
            get {
                return ((string)(this["ConfigurationFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SetupTabSettings.xml")]
        public string SetupTabSettingsFileName {
            get {
                return ((string)(this["SetupTabSettingsFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Calibration.xml")]
        public string CalibrationFileName {
            get {
                return ((string)(this["CalibrationFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Certificate")]
        public string CertificateResourcesFolderName {
            get {
                return ((string)(this["CertificateResourcesFolderName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Certificates")]
        public string ElectronicCertificatesFolderName {
            get {
                return ((string)(this["ElectronicCertificatesFolderName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Logs")]
        public string SerializedDataFolderName {
            get {
                return ((string)(this["SerializedDataFolderName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Export")]
        public string ExportFolderName {
            get {
                return ((string)(this["ExportFolderName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>C6747</string>\r\n  <string>C6748</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection FirmwareFolderNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["FirmwareFolderNames"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>Log</string>\r\n  <string>Logs</string>\r\n  <string>Certificates</string>\r\n  <string>Export</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ApplicationGeneratedFolderNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ApplicationGeneratedFolderNames"]));
            }
            set {
                this["ApplicationGeneratedFolderNames"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>CatManagerException.Log</string>\r\n  <string>SystemMessage.Log</string>\r\n  <string>DataImport.xml</string>\r\n  <string>Selections.xml</string>\r\n  <string>DataCollection.xml</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ApplicationGeneratedFileNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ApplicationGeneratedFileNames"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Version.xml")]
        public string VersionXmlFileName {
            get {
                return ((string)(this["VersionXmlFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ProductDetails")]
        public string VersionXmlProductDetailsElementName {
            get {
                return ((string)(this["VersionXmlProductDetailsElementName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ProductName")]
        public string VersionXmlProductNameElementName {
            get {
                return ((string)(this["VersionXmlProductNameElementName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Version")]
        public string VersionXmlVersionElementName {
            get {
                return ((string)(this["VersionXmlVersionElementName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Major")]
        public string VersionXmlVersionMajorComponentElementName {
            get {
                return ((string)(this["VersionXmlVersionMajorComponentElementName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Minor")]
        public string VersionXmlVersionMinorComponentElementName {
            get {
                return ((string)(this["VersionXmlVersionMinorComponentElementName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Date")]
        public string VersionXmlDateElementName {
            get {
                return ((string)(this["VersionXmlDateElementName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Year")]
        public string VersionXmlDateYearElementName {
            get {
                return ((string)(this["VersionXmlDateYearElementName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Month")]
        public string VersionXmlDateMonthElementName {
            get {
                return ((string)(this["VersionXmlDateMonthElementName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Day")]
        public string VersionXmlDateDayElementName {
            get {
                return ((string)(this["VersionXmlDateDayElementName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CatManager.exe")]
        public string CatManagerExecutableFileName {
            get {
                return ((string)(this["CatManagerExecutableFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EndUserLicenseAgreement.rtf")]
        public string EndUserLicenseAgreementRichTextFileName {
            get {
                return ((string)(this["EndUserLicenseAgreementRichTextFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PrivacyPolicy.rtf")]
        public string PrivacyPolicyRichTextFileName {
            get {
                return ((string)(this["PrivacyPolicyRichTextFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PrivacyStatement.html")]
        public string PrivacyPolicyProtectedDataFileFileName {
            get {
                return ((string)(this["PrivacyPolicyProtectedDataFileFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.0")]
        public string CurrentEulaVersion {
            get {
                return ((string)(this["CurrentEulaVersion"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.0")]
        public string CurrentPrivacyAgreementVersion {
            get {
                return ((string)(this["CurrentPrivacyAgreementVersion"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EulaVersionLastAgreedTo {
            get {
                return ((string)(this["EulaVersionLastAgreedTo"]));
            }
            set {
                this["EulaVersionLastAgreedTo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PrivacyVersionLastAgreedTo {
            get {
                return ((string)(this["PrivacyVersionLastAgreedTo"]));
            }
            set {
                this["PrivacyVersionLastAgreedTo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/CatrosService.asmx")]
        public string CatCommon_CatrosService_CatrosService {
            get {
                return ((string)(this["CatCommon_CatrosService_CatrosService"]));
            }
            set {
                this["CatCommon_CatrosService_CatrosService"] = value;
            }
        }
    }
}
