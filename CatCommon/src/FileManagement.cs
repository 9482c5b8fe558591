namespace CatCommon
{
    using CatCommon.Exceptions;
    using CatCommon.Properties;
    using Rentadex.Bellelor.Assemblies;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Reflection;
    using System.ComponentModel;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Provides means for dictating the location of certain locations used throughout the application.
    /// </summary>
    public static class FileManagement
    {
        /// <summary>Stores the settings for the current assembly.</summary>
        private static readonly Settings settings = Settings.Default;

        /// <summary>Stores the product name for the executing assembly.</summary>
        private static readonly string productName = Assembly.GetExecutingAssembly().GetProductName();

        /// <summary>Specifies where the data directory is located inside a particular root data directory.</summary>
        internal static string DataFolderSubDirectory { get; } =
            Path.Combine(settings.ManagersRootDataDirectory, productName);

        /// <summary>The directory of where the program is installed. Note that this is not for storing data.</summary>
        public static string ProgramDirectory { get; } =
            Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
                DataFolderSubDirectory);

        /// <summary>The directory containing data that can be modified and is shared amoung all users.</summary>
        public static string SourceDataDirectory { get; } =
            Path.Combine(Environment
                .GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.Create),
                DataFolderSubDirectory);

        /// <summary>The directory containing un-shared data that is associated with a user and is moved between computers.</summary>
        public static string RoamingApplicationDataDirectory { get; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData,
                Environment.SpecialFolderOption.DoNotVerify),
                DataFolderSubDirectory);

        /// <summary>The directory containing un-shared data that is associated with a user and is not moved between computers.</summary>
        public static string LocalApplicationDataDirectory { get; } =
            LicenseManager.UsageMode == LicenseUsageMode.Designtime
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                    Environment.SpecialFolderOption.DoNotVerify), DataFolderSubDirectory)
                :
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                    Environment.SpecialFolderOption.DoNotVerify), DataFolderSubDirectory);

        /// <summary>A data directory that is synchronized to the user's performance record via OneDrive.</summary>
        public static string UserDocumentsDirectory { get; } =
            Environment.GetEnvironmentVariable(settings.OneDriveRootDirectoryEnvironmentVariableName,
                EnvironmentVariableTarget.User) == null
                ? Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                : Path.Combine(Environment.GetEnvironmentVariable(
                    settings.OneDriveRootDirectoryEnvironmentVariableName, EnvironmentVariableTarget.User),
                    settings.OneDriveDocumentsFolderName);

        /// <summary>Specifies where the "Documents" directory is located.</summary>
        public static string UserApplicationDataDirectory { get; } = Path.Combine(UserDocumentsDirectory, DataFolderSubDirectory);

        /// <summary>Utilizes the data directory setting to determine which root directory is being referenced.</summary>
        private static IDictionary<DataDirectory, string> DataDirectories { get; } =
            new Dictionary<DataDirectory, string>
            {
                {DataDirectory.Documents, LocalApplicationDataDirectory},
                {DataDirectory.LocalApplicationData, LocalApplicationDataDirectory},
                {DataDirectory.RoamingApplicationData, RoamingApplicationDataDirectory}
            };

        /// <summary>Returns the file data directory.</summary>
        [return: NotNull]
        private static DataDirectory GetFileDataDirectory(FileType fileType) =>
            fileType switch
            {
                FileType.Configuration => settings.ConfigurationFileDataDirectory,
                FileType.SetupTabSettings => settings.SetupTabSettingsFileDataDirectory,
                FileType.Calibration => settings.CalibrationFileDataDirectory,
                _ => throw new EnumValueNotSupportedException(fileType)
            };

        /// <summary>Returns the folder data directory.</summary>
        [return: NotNull]
        private static DataDirectory GetFolderDataDirectory(FolderType folderType)
        {
            // At design time every folder resolves to local application data, so the designer
            // never depends on the configured settings.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return DataDirectory.LocalApplicationData;
            }

            // Other program data and certificate resources share one configured data directory, so
            // moving one moves the other.
            return
                folderType switch
                {
                    FolderType.OtherProgramData or FolderType.CertificateResources =>
                        settings.OtherProgramDataFilesDataDirectory,
                    FolderType.Certificates => settings.CertificatePdfsDataDirectory,
                    FolderType.SerializedLogRecords => settings.SerializedLogRecordsDataDirectory,
                    FolderType.ErrorLogs => settings.ErrorLogsDataDirectory,
                    FolderType.Export => settings.ExportFilesDataDirectory,
                    _ => throw new EnumValueNotSupportedException(folderType)
                };
        }

        /// <summary>Returns the directory of the specified file type.</summary>
        [return: NotNull]
        private static string GetFileDirectory(FileType fileType) => DataDirectories[GetFileDataDirectory(fileType)];

        /// <summary>Returns the file's path relative to <see cref="SourceDataDirectory" />.</summary>
        [return: NotNull]
        private static string GetDataDirectoryRelativeFilePath(FileType fileType)
        {
            // The file name from settings is used both under the source data directory and under
            // the target directory, so the file keeps the same relative path in both places.
            return fileType switch
            {
                FileType.Configuration => settings.ConfigurationFileName,
                FileType.SetupTabSettings => settings.SetupTabSettingsFileName,
                FileType.Calibration => settings.CalibrationFileName,
                _ => throw new EnumValueNotSupportedException(fileType)
            };
        }

        /// <summary>Returns the folder's path relative to its data directory.</summary>
        [return: NotNull]
        private static string GetDataDirectoryRelativeFolderPath(FolderType folderType)
        {
            // "." places the folder at the root of its data directory; other program data and
            // error logs therefore share that root.
            return
                folderType switch
                {
                    FolderType.OtherProgramData or FolderType.ErrorLogs => ".",
                    FolderType.CertificateResources => settings.CertificateResourcesFolderName,
                    FolderType.Certificates => settings.ElectronicCertificatesFolderName,
                    FolderType.SerializedLogRecords => settings.SerializedDataFolderName,
                    FolderType.Export => settings.ExportFolderName,
                    _ => throw new EnumValueNotSupportedException(folderType)
                };
        }

        /// <summary>Returns the path for the specified file type.</summary>
        /// <param name="fileType">The type of file being referenced.</param>
        /// <param name="copyFromSourceLocationIfNotPresent">
        ///     Defines whether the file should be copied from <see cref="SourceDataDirectory"/> to the file's new location.
        /// </param>
        [return: NotNull]
        public static string GetFilePath(FileType fileType, bool copyFromSourceLocationIfNotPresent = true)
        {
            // The value from settings is the path relative to either root, which is what lets the
            // copy below mirror the source layout.
            string dataDirectoryRelativeFilePath = GetDataDirectoryRelativeFilePath(fileType);
            string filePath = Path.Combine(GetFileDirectory(fileType), dataDirectoryRelativeFilePath);

            // The copy only happens when the file is missing, so an existing user copy is never
            // overwritten; the target folder is created first, and File.Copy throws if the source
            // file is absent.
            if (copyFromSourceLocationIfNotPresent && !File.Exists(filePath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.Copy(Path.Combine(SourceDataDirectory, dataDirectoryRelativeFilePath), filePath);
            }

            return filePath;
        }

        /// <summary>Retrieves the specified folder by first finding the folder data directory then getting the relative folder path within said directory.</summary>
        [return: NotNull]
        public static string GetFolderPath(FolderType folderType) =>
            Path.Combine(DataDirectories[GetFolderDataDirectory(folderType)], GetDataDirectoryRelativeFolderPath(folderType));

        /// <summary>Specifies the different data directory types.</summary>
        public enum DataDirectory
        {
            /// <summary>Specifies that the folder type uses a roaming application data folder.</summary>
            RoamingApplicationData,

            /// <summary>Specifies that the folder type uses a local application data folder.</summary>
            LocalApplicationData,

            /// <summary>Specifies that the folder type uses a documents folder.</summary>
            Documents
        }

        /// <summary>Specifies the different folder types.</summary>
        public enum FolderType
        {
            /// <summary>Specifies that the folder being referenced is not specific to any particular program.</summary>
            OtherProgramData,

            /// <summary>Indicates that the folder type is holding the certificate images and the ledger XML file, which are considered 'raw' data.</summary>
            CertificateResources,

            /// <summary>Indicates that the folder type is holding the certificates and serialized certificate records.</summary>
            Certificates,

            /// <summary>Indicates that the folder type is holding the serialized log records.</summary>
            SerializedLogRecords,

            /// <summary>Indicates that the folder type is holding the error logs.</summary>
            ErrorLogs,

            /// <summary>Indicates that the folder type is holding the export and import files.</summary>
            Export
        }

        /// <summary>Specifies the different file types.</summary>
        public enum FileType
        {
            /// <summary>Specifies that the file being referenced is the configuration file.</summary>
            Configuration,

            /// <summary>Specifies that the file being referenced is the setup tab settings file.</summary>
            SetupTabSettings,
            
            /// <summary>Specifies that the file being referenced is the calibration file.</summary>
            Calibration
        }
    }
}
