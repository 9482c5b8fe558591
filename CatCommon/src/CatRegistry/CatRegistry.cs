/*
 * Keeps per-user settings as string values in the current user's registry hive and, on first use,
 * prepares the application's data folders on disk. Reading Instance constructs the single object,
 * and the constructor calls Create. Create first copies an older Log folder if the target has
 * none, then synchronizes the program data folder and its firmware subfolders from the installed
 * source folder, sending IO and security errors to a Retry/Cancel dialog. It then opens or creates
 * a tree of subkeys, parent before child, keeps each handle in a field and writes a default value
 * only when a key is new. Each public getter or setter reads or writes the default value of one
 * cached key, logs any exception and reports success as a bool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;

using CatCommon.Properties;
using Microsoft.Win32;

using Rentadex.Bellelor.ExceptionManagement;
using Rentadex.Bellelor.Assemblies;

using CatCommon.CommonData;
using CatCommon.Encryption;
using CatCommon.ExceptionLog;

namespace CatCommon.CatRegistry

{
    /// <summary>
    /// Per-user settings store under HKEY_CURRENT_USER\CAT Manager. Each setting is a subkey whose
    /// default (unnamed) value holds a string, and every getter and setter reads or writes that
    /// value through the cached key fields. A field left null because Create stopped early makes
    /// its getter and setter return false.
    /// </summary>
    public class CatRegistry
    {
        /// <summary>
        /// Holds the object handed out by Instance. It stays null until the first read of Instance,
        /// and only Instance assigns it, so construction and Create's file work happen once unless
        /// Create is called again directly.
        /// </summary>
        private static CatRegistry mInstance = null;
        /// <summary>
        /// Root of every key below. Create takes it from Registry.CurrentUser, and it is the only
        /// key field that is not filled through CreateKey.
        /// </summary>
        private Microsoft.Win32.RegistryKey mCurrentUserKey = null;
        /// <summary>
        /// Top-level key that every other key field hangs from, either directly or through a group
        /// key. If it cannot be created, every other key field stays null and every accessor
        /// returns false.
        /// </summary>
        private Microsoft.Win32.RegistryKey mCat4Key = null;
        /// <summary>
        /// Group key that only parents the username and password keys. No getter or setter reads or
        /// writes its own value.
        /// </summary>
        private Microsoft.Win32.RegistryKey mUserKey = null;
        /// <summary>
        /// Login name kept as plain text in the default value. Create gives it no default, so a new
        /// key has no value until SetUsername writes one.
        /// </summary>
        private Microsoft.Win32.RegistryKey mUserNameKey = null;
        /// <summary>
        /// Password value as SetPassword wrote it: either encrypted, or a 64-character string
        /// passed through unchanged.
        /// </summary>
        private Microsoft.Win32.RegistryKey mPasswordKey = null;
        /// <summary>
        /// Sign-in flag stored as text. Create seeds a new key with bool.TrueString, which is
        /// "True".
        /// </summary>
        private Microsoft.Win32.RegistryKey mSignInOnStartupKey = null;
        /// <summary>
        /// Another text flag that Create seeds with "True" when the key is new.
        /// </summary>
        private Microsoft.Win32.RegistryKey mSessionIdentifyKey = null;
        /// <summary>
        /// Group key for the operator's name, title and ID subkeys. Nothing reads its own value.
        /// </summary>
        private Microsoft.Win32.RegistryKey mOperatorKey = null;
        private Microsoft.Win32.RegistryKey mOperatorNameKey = null;
        private Microsoft.Win32.RegistryKey mOperatorTitleKey = null;
        private Microsoft.Win32.RegistryKey mOperatorIDKey = null;
        /// <summary>
        /// Delivery address kept as free text with no default. It sits directly under the top-level
        /// key.
        /// </summary>
        private Microsoft.Win32.RegistryKey mDeliveryAddressKey = null;
        /// <summary>
        /// Group key for the three message pad colours. Each colour is itself a group holding Red,
        /// Green and Blue channel subkeys.
        /// </summary>
        private Microsoft.Win32.RegistryKey mMessagePadKey = null;
        /// <summary>
        /// Parent of the information colour's three channel keys. The values are held in the
        /// channel fields, not in this key.
        /// </summary>
        private Microsoft.Win32.RegistryKey mMessagePadInformationColourKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadInformationColourRedKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadInformationColourGreenKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadInformationColourBlueKey = null;
        /// <summary>
        /// Parent of the warning colour channels. It is created after all three information
        /// channels, so a failure here leaves those channels usable.
        /// </summary>
        private Microsoft.Win32.RegistryKey mMessagePadWarningColourKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadWarningColourRedKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadWarningColourGreenKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadWarningColourBlueKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadErrorColourKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadErrorColourRedKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadErrorColourGreenKey = null;
        private Microsoft.Win32.RegistryKey mMessagePadErrorColourBlueKey = null;
        /// <summary>
        /// Holds the date format string. The parsing GetDateFormat overload converts it back into a
        /// DateFormat value.
        /// </summary>
        private Microsoft.Win32.RegistryKey mDateFormatKey = null;
        /// <summary>
        /// Holds the depth format string, which the parsing GetDepthFormat overload reads.
        /// </summary>
        private Microsoft.Win32.RegistryKey mDepthFormatKey = null;
        /// <summary>
        /// Holds a time zone's display text as a plain string, not a TimeZoneInfo object or an Id.
        /// </summary>
        private Microsoft.Win32.RegistryKey mTimeZoneKey = null;
        /// <summary>
        /// Group key for every KML export setting. Each field from here to the RTC flag is created
        /// under it or under one of its colour groups.
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlExportKey = null;
        private Microsoft.Win32.RegistryKey mKmlTagFormatKey = null;
        /// <summary>
        /// Parent of the header colour channels. It is created directly under the KML export key
        /// with the subkey name Header Colour.
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlTagHeaderColourKey = null;
        private Microsoft.Win32.RegistryKey mKmlTagHeaderColourRedKey = null;
        private Microsoft.Win32.RegistryKey mKmlTagHeaderColourGreenKey = null;
        private Microsoft.Win32.RegistryKey mKmlTagHeaderColourBlueKey = null;

        /// <summary>
        /// Parent of the locate data colour channels. It is also a direct child of the KML export
        /// key.
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlTagLocateDataColourKey = null;
        private Microsoft.Win32.RegistryKey mKmlTagLocateDataColourRedKey = null;
        private Microsoft.Win32.RegistryKey mKmlTagLocateDataColourGreenKey = null;
        private Microsoft.Win32.RegistryKey mKmlTagLocateDataColourBlueKey = null;
        private Microsoft.Win32.RegistryKey mKmlIconNameKey = null;
        private Microsoft.Win32.RegistryKey mKmlIconPathKey = null;
        /// <summary>
        /// Parent of six channel keys, Normal and Highlight Red, Green and Blue. All six sit at one
        /// level under this key, with no further nesting.
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlIconColourKey = null;
        private Microsoft.Win32.RegistryKey mKmlIconColourNormalRedKey = null;
        private Microsoft.Win32.RegistryKey mKmlIconColourNormalGreenKey = null;
        private Microsoft.Win32.RegistryKey mKmlIconColourNormalBlueKey = null;
        private Microsoft.Win32.RegistryKey mKmlIconColourHighlightRedKey = null;
        private Microsoft.Win32.RegistryKey mKmlIconColourHighlightGreenKey = null;
        private Microsoft.Win32.RegistryKey mKmlIconColourHighlightBlueKey = null;
        private Microsoft.Win32.RegistryKey mKmlIconScaleKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialNameKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialPathKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialFieldKey = null;
        /// <summary>
        /// Parent of the special marker's six channel keys, laid out the same way as the icon
        /// colour group.
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlSpecialColourKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialColourNormalRedKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialColourNormalGreenKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialColourNormalBlueKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialColourHighlightRedKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialColourHighlightGreenKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialColourHighlightBlueKey = null;
        private Microsoft.Win32.RegistryKey mKmlSpecialScaleKey = null;
        private Microsoft.Win32.RegistryKey mKmlLabelScaleKey = null;
        private Microsoft.Win32.RegistryKey mKmlLabelFormatKey = null;
        /// <summary>
        /// Parent of the label Opacity key and the label's six colour channel keys.
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlLabelColourKey = null;
        /// <summary>
        /// Label opacity stored as a decimal string alongside the label colour channels.
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlLabelColourOpacityKey = null;
        private Microsoft.Win32.RegistryKey mKmlLabelColourNormalRedKey = null;
        private Microsoft.Win32.RegistryKey mKmlLabelColourNormalGreenKey = null;
        private Microsoft.Win32.RegistryKey mKmlLabelColourNormalBlueKey = null;
        private Microsoft.Win32.RegistryKey mKmlLabelColourHighlightRedKey = null;
        private Microsoft.Win32.RegistryKey mKmlLabelColourHighlightGreenKey = null;
        private Microsoft.Win32.RegistryKey mKmlLabelColourHighlightBlueKey = null;
        /// <summary>
        /// Line display flag stored as text. Create seeds a new key with "False".
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlLineDisplayKey = null;
        private Microsoft.Win32.RegistryKey mKmlLineWidthKey = null;
        private Microsoft.Win32.RegistryKey mKmlLineColourKey = null;
        private Microsoft.Win32.RegistryKey mKmlLineColourRedKey = null;
        private Microsoft.Win32.RegistryKey mKmlLineColourGreenKey = null;
        private Microsoft.Win32.RegistryKey mKmlLineColourBlueKey = null;
        /// <summary>
        /// First of four filter settings, all stored as text directly under the KML export key.
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlFilterDataLogsKey = null;
        private Microsoft.Win32.RegistryKey mKmlFilterSatellitesKey = null;
        private Microsoft.Win32.RegistryKey mKmlFilterPrecisionKey = null;
        private Microsoft.Win32.RegistryKey mKmlFilterSampleKey = null;
        /// <summary>
        /// First of the per-field export flags that run through the RTC flag. Each one is a text
        /// value seeded with "True" and has its own getter and setter.
        /// </summary>
        private Microsoft.Win32.RegistryKey mKmlDataDOPStatusKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataBatteryStatusKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataBladeAngleKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataPaddleAngleKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataTiltWarningKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataOverloadWarningKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataUserWarningKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataStrikeAlertWarningKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataPowerAudioIndicatorKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataRadioAudioIndicatorKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataGenny33AudioIndicatorKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataGennyHFAudioIndicatorKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataLineSondeKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataOperatingModeKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataSensitivityControlKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataPowerSignalKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataRadioSignalKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataGenny33SignalKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataGennyHFSignalKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataSignalStrengthKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataDepthKey = null;
        private Microsoft.Win32.RegistryKey mKmlDataRTCUpdatedKey = null;
        /// <summary>
        /// Support contact address stored as text. Create writes its default only when the key is
        /// new.
        /// </summary>
        private Microsoft.Win32.RegistryKey mSupportEmailKey = null;
        /// <summary>
        /// Mail server name stored as text. It is created last, so it is null whenever Create
        /// returned early at any step.
        /// </summary>
        private Microsoft.Win32.RegistryKey mMailServerKey = null;

        /// <summary>
        /// Created on first access, so the first caller pays for the whole of Create: the file
        /// synchronization, any message boxes it raises and the registry setup. There is no locking
        /// around the null check.
        /// </summary>
        public static CatRegistry Instance
        {
            get
            {
                // The check runs on every read. Once the field is set, later reads skip
                // construction and return the same object.
                if (mInstance == null)
                {
                    // Construction runs Create, so any synchronization dialogs appear during this
                    // read, on the thread that first touches Instance.
                    mInstance = new CatRegistry();
                }

                // The object is returned even if Create stopped early. In that case the later key
                // fields are null, and their getters and setters return false.
                return mInstance;
            }
        }

        /// <summary>
        /// Recursively synchronize the contents of the destination directory to the source directory.
        /// Files of the source directory that are missing from the destination directory, or newer than their copies there, are copied to it,
        /// and the subdirectories of the source directory are processed recursively, except those given via <paramref name="applicationGeneratedFolderNames"/> or <paramref name="firmwareFolderNames"/>.
        /// Any files and subdirectories that exist in the destination directory which do not exist in the source directory are deleted, with the exclusion
        /// of the files given via <paramref name="applicationGeneratedFileNames"/> and the subdirectories given via <paramref name="applicationGeneratedFolderNames"/> or <paramref name="firmwareFolderNames"/>.
        /// </summary>
        /// <param name="applicationGeneratedFolderNames">Folders generated by the application that are not part of the embedded resources of the application, neither copied nor deleted.</param>
        /// <param name="applicationGeneratedFileNames">Files generated by the application that are not part of the embedded resources of the application, not deleted from the destination directory.</param>
        private static IEnumerable<FileInfo> SynchronizeDestinationDirectoryToSourceDirectory
                                                (
                                                        DirectoryInfo sourceDirectoryInformation,
                                                        DirectoryInfo destinationDirectoryInformation,
                                                        IEnumerable<string> applicationGeneratedFolderNames,
                                                        IEnumerable<string> applicationGeneratedFileNames,
                                                        IEnumerable<string> firmwareFolderNames,
                                                        Func<SystemException, DialogResult> systemExceptionHandler = null
                                                )
        {
            // Each helper below follows the same retry pattern. Retry or Yes from the handler
            // repeats the operation recursively, and any other result falls back to an empty
            // result or skips the operation. With no handler, the when filter lets the exception
            // propagate.
            Func<DirectoryInfo, FileInfo[]> getDirectoryFileInformations = null;
            // The variable is declared null and assigned afterwards so that the lambda body can
            // call itself through it when the user chooses to retry.
            getDirectoryFileInformations =
                directoryInformation =>
                {
                    try
                    {
                        // GetFiles lists only files directly in this folder. Deeper levels are
                        // handled by the recursive call further down.
                        return directoryInformation.GetFiles();
                    }
                    catch (SystemException systemException) when (systemExceptionHandler != null)
                    {
                        // The handler decides the outcome. The handler that Create passes in shows
                        // a Retry/Cancel box and records that an error occurred.
                        var dialogResult = systemExceptionHandler(systemException);

                        // Yes counts as a retry as well, so a handler built on Yes/No buttons
                        // behaves the same way. Cancel, No or any other result abandons this
                        // listing.
                        if (dialogResult == DialogResult.Retry || dialogResult == DialogResult.Yes)
                        {
                            // Each retry is a nested call, so the dialog can appear for as long as
                            // the user keeps choosing Retry.
                            return getDirectoryFileInformations(directoryInformation);
                        }
                        else
                        {
                            // An unreadable folder is treated as empty. In the destination this
                            // means nothing there is deleted, and every source file counts as
                            // missing.
                            return Enumerable.Empty<FileInfo>().ToArray();
                        }
                    }
                };

            // Same shape as the file listing helper, but it lists the immediate subfolders of the
            // given folder.
            Func<DirectoryInfo, DirectoryInfo[]> getDirectorySubFolderInformations = null;
            getDirectorySubFolderInformations =
                directoryInformation =>
                {
                    try
                    {
                        // Returns only immediate subfolders. The recursion below walks deeper
                        // levels one call at a time.
                        return directoryInformation.GetDirectories();
                    }
                    catch (SystemException systemException) when (systemExceptionHandler != null)
                    {
                        var dialogResult = systemExceptionHandler(systemException);

                        if (dialogResult == DialogResult.Retry || dialogResult == DialogResult.Yes)
                        {
                            return getDirectorySubFolderInformations(directoryInformation);
                        }
                        else
                        {
                            // An abandoned source listing yields no subfolders. Nothing under this
                            // source folder is then copied, and no destination subfolder is
                            // protected by a name match.
                            return Enumerable.Empty<DirectoryInfo>().ToArray();
                        }
                    }
                };

            // Deletes a single file, despite the name. It wraps UnauthorizedAccessException in a
            // message that includes the file path, so the dialog shows which file was locked.
            Action<FileInfo> recursivelyDeleteSubDirectory = null;
            // Only single files go through this helper. Whole subfolders are removed by the next
            // helper.
            recursivelyDeleteSubDirectory =
                fileToDelete =>
                {
                    try
                    {
                        // FileInfo.Delete does nothing when the file is already gone, so a file
                        // removed between listing and deletion does not reach the handler.
                        fileToDelete.Delete();
                    }
                    catch (SystemException systemException) when (systemExceptionHandler != null)
                    {
                        // Starts as the exception that was caught, and is replaced only for access
                        // errors.
                        var handledException = systemException;

                        // Only access-denied failures get the message that names the path. Every
                        // other exception reaches the handler unchanged.
                        if (handledException is UnauthorizedAccessException)
                        {
                            // The new exception keeps the original as its InnerException, so the
                            // underlying cause stays available to the handler and to the log.
                            handledException = new UnauthorizedAccessException(
                                                    string.Format
                                                    (
                                                        Resources.ASecurtiyIssuePreventedTheDeletionOfTheFileFormatStringMessage,
                                                        fileToDelete.FullName
                                                    ),
                                                    systemException
                                              );
                        }

                        // The handler receives the wrapped exception rather than the raw one.
                        var dialogResult = systemExceptionHandler(handledException);

                        // Without Retry or Yes, the file stays in place and the loop moves on to
                        // the next file.
                        if (dialogResult == DialogResult.Retry || dialogResult == DialogResult.Yes)
                        {
                            recursivelyDeleteSubDirectory(fileToDelete);
                        }
                    }
                };

            // Removes whole destination subfolders that have no counterpart in the source and are
            // not on either ignore list.
            Action<DirectoryInfo> recursivelyDeleteNonApplicationGeneratedSubDirectory = null;
            recursivelyDeleteNonApplicationGeneratedSubDirectory =
                directoryToDelete =>
                {
                    try
                    {
                        // Deletes the whole subtree in one call. If it fails partway, the parts
                        // already removed stay removed.
                        directoryToDelete.Delete(recursive: true);
                    }
                    catch (SystemException systemException) when (systemExceptionHandler != null)
                    {
                        // A failed recursive delete reaches the handler once for the whole folder,
                        // not once per file inside it.
                        var dialogResult = systemExceptionHandler(systemException);

                        if (dialogResult == DialogResult.Retry || dialogResult == DialogResult.Yes)
                        {
                            // A retry calls Delete with recursive set to true again, on whatever
                            // remains of the folder.
                            recursivelyDeleteNonApplicationGeneratedSubDirectory(directoryToDelete);
                        }
                    }
                };

            // Read before any deletion. If the user abandons this listing, the source looks empty,
            // and every destination file not on the generated list becomes a deletion candidate.
            var sourceDirectoryFileInformations = getDirectoryFileInformations(sourceDirectoryInformation);
            // Likewise, an abandoned subfolder listing makes every destination subfolder that is
            // not on an ignore list a deletion candidate.
            var sourceDirectorySubDirectoryInformations = getDirectorySubFolderInformations(sourceDirectoryInformation);
            // Folders in either list are never copied from the source and never deleted from the
            // destination. Their contents are left to other code, such as the firmware
            // synchronization.
            var folderNamesToIgnore = applicationGeneratedFolderNames.Concat(firmwareFolderNames);

            // Read once. The later branches use this snapshot, even after the folder has been
            // created.
            bool destinationDirectoryExists = destinationDirectoryInformation.Exists;

            // When the destination is missing, this is empty, so every source file later counts as
            // missing and is copied. Files deleted next are never named in the source, so this
            // earlier snapshot still gives correct matches for the copy test.
            var destinationDirectoryFileInformations =
                destinationDirectoryExists
                    ? getDirectoryFileInformations(destinationDirectoryInformation)
                    : Enumerable.Empty<FileInfo>();

            // Pruning runs only when the destination already existed, since a newly created folder
            // has nothing in it to remove.
            if (destinationDirectoryExists)
            {
                // A destination file survives if its name matches a source file or an
                // application-generated name, compared case-insensitively. For example, with
                // source {a.txt}, generated {user.cfg} and destination {A.TXT, user.cfg, old.bin},
                // only old.bin is deleted.
                var nonApplicationGeneratedFileNames =
                    from FileInfo destinationFileInformation in destinationDirectoryFileInformations
                    where
                        !
                        (
                            from
                                sourceDirectoryFileInformation
                            in
                                sourceDirectoryFileInformations
                            select
                                sourceDirectoryFileInformation.Name
                        )
                        .Concat(applicationGeneratedFileNames)
                        .Any
                            (
                                fileNameToIgnore =>
                                {
                                    // Case is ignored, so a source file a.txt protects a
                                    // destination file A.TXT, and a generated name user.cfg
                                    // protects USER.CFG.
                                    return
                                        string.Equals
                                        (
                                            fileNameToIgnore,
                                            destinationFileInformation.Name,
                                            StringComparison.OrdinalIgnoreCase
                                        );
                                }
                            )
                    select
                        destinationFileInformation;

                // The deletions run here, immediately, before any copying. A file that is removed
                // and still present in the source is copied again later.
                foreach (var destinationFileInformation in nonApplicationGeneratedFileNames)
                {
                    // Each deletion stands alone. A cancelled one leaves its file, and the loop
                    // continues with the rest.
                    recursivelyDeleteSubDirectory(destinationFileInformation);
                }

                // Subfolders are enumerated afresh from disk, without the retry wrapper. An error
                // here is not passed to the handler.
                var nonApplicationGeneratedSubDirectoryInformations =
                    from DirectoryInfo destinationSubDirectoryInformation in destinationDirectoryInformation.EnumerateDirectories()
                    where
                    !
                    (
                        from
                            sourceDirectorySubDirectoryInformation
                        in
                            sourceDirectorySubDirectoryInformations
                        select
                            sourceDirectorySubDirectoryInformation.Name
                    )
                    .Concat(folderNamesToIgnore)
                    .Any
                        (
                            folderNameToIgnore =>
                            {
                                // Case is ignored here as well, so a source folder named Data
                                // protects a destination folder named DATA.
                                return
                                    string.Equals
                                    (
                                        folderNameToIgnore,
                                        destinationSubDirectoryInformation.Name,
                                        StringComparison.OrdinalIgnoreCase
                                    );
                            }
                        )
                    select
                        destinationSubDirectoryInformation;

                // The query runs lazily as this loop advances, while EnumerateDirectories is still
                // walking the folder, and each matching subfolder is deleted as soon as it is
                // reached.
                foreach (var subDirectoryInformationToBeDeleted in nonApplicationGeneratedSubDirectoryInformations)
                {
                    // Only subfolders with no source counterpart are removed, and they are gone
                    // before any file is copied into this folder.
                    recursivelyDeleteNonApplicationGeneratedSubDirectory(subDirectoryInformationToBeDeleted);
                }
            }
            else
            {
                // A missing destination is created before any copy. If creation is cancelled, the
                // copies will fail and reach the handler one by one.
                Action<DirectoryInfo> createDestinationDirectory = null;
                // Uses the same self-referencing lambda pattern as the helpers above, so that a
                // retry can call it again.
                createDestinationDirectory =
                    informationForDirectoryToCreate =>
                    {
                        try
                        {
                            // DirectoryInfo.Create also builds any missing parent folders, and
                            // does nothing if the folder already exists.
                            informationForDirectoryToCreate.Create();
                        }
                        catch (SystemException systemException) when (systemExceptionHandler != null)
                        {
                            var dialogResult = systemExceptionHandler(systemException);

                            // A retry calls Create again on the same DirectoryInfo.
                            if (dialogResult == DialogResult.Retry || dialogResult == DialogResult.Yes)
                            {
                                createDestinationDirectory(informationForDirectoryToCreate);
                            }
                        }
                    };

                createDestinationDirectory(destinationDirectoryInformation);
            }

            // Full path of the destination folder. Each copy target and each child destination
            // path is built from it with Path.Combine.
            var destinationDirectory = destinationDirectoryInformation.FullName;

            // A source file is copied only when the destination has no file of that name, or when
            // the source's LastWriteTimeUtc is strictly later. For example, a source written at
            // 10:05 UTC over a copy from 10:00 is copied, while equal times or a newer destination
            // copy leave the file alone.
            Func<FileInfo, FileInfo> copyFileAndReturnTargetFileInformation = null;
            // Returns the FileInfo of the written file, or null when the user cancelled. The nulls
            // are filtered out before the method returns.
            copyFileAndReturnTargetFileInformation =
                fileToCopyHandler =>
                {
                    var sourceFileInformation = fileToCopyHandler;
                    // The target path uses the source file's name as the source spells it.
                    var destinationFilePath = Path.Combine(destinationDirectory, sourceFileInformation.Name);

                    try
                    {
                        // Overwrites the destination. The return value is the new file's info, and
                        // null means the user cancelled that copy.
                        return sourceFileInformation.CopyTo(destinationFilePath, overwrite: true);
                    }
                    catch (SystemException systemException) when (systemExceptionHandler != null)
                    {
                        // Starts as the exception that was caught. For access errors it is
                        // replaced by one that names the destination path, for example a read-only
                        // target that CopyTo could not overwrite.
                        var handledException = systemException;

                        if (handledException is UnauthorizedAccessException)
                        {
                            handledException = new UnauthorizedAccessException(
                                                    string.Format
                                                    (
                                                        Resources.ASecurtiyIssuePreventedTheOverwritingOfTheFileFormatStringMessage,
                                                        destinationFilePath
                                                    ),
                                                    systemException
                                              );
                        }

                        // The handler receives the wrapped exception, so its dialog can show which
                        // destination file was affected.
                        var dialogResult = systemExceptionHandler(handledException);

                        if (dialogResult == DialogResult.Retry || dialogResult == DialogResult.Yes)
                        {
                            // A retry repeats the whole copy of the same source file.
                            return copyFileAndReturnTargetFileInformation(fileToCopyHandler);
                        }
                        else
                        {
                            // Null marks a skipped copy. The query keeps it until the final filter
                            // drops it.
                            return null;
                        }
                    }
                };

            // Return information about the set of files that have been written in this instance of the recursive function to the destination directory...
            var createdDestinationFileInformations =
                from FileInfo sourceDirectoryFileInformation in sourceDirectoryFileInformations
                let fileInformationPair = new
                {
                    sourceDirectoryFileInformation = sourceDirectoryFileInformation,
                    MatchingDestinationDirectoryFileInformation =
                    (
                        from FileInfo destinationDirectoryFileInformation in destinationDirectoryFileInformations
                        where
                            string.Equals
                            (
                                destinationDirectoryFileInformation.Name,
                                sourceDirectoryFileInformation.Name,
                                StringComparison.OrdinalIgnoreCase
                            )
                        select
                            destinationDirectoryFileInformation
                    ).SingleOrDefault()
                            ??
                            new FileInfo(Path.Combine(destinationDirectory, sourceDirectoryFileInformation.Name))
                }
                where
                    (!fileInformationPair.MatchingDestinationDirectoryFileInformation.Exists)
                    ||
                    (fileInformationPair.sourceDirectoryFileInformation.LastWriteTimeUtc > fileInformationPair.MatchingDestinationDirectoryFileInformation.LastWriteTimeUtc)
                let createdDestinationFileInformation =
                    copyFileAndReturnTargetFileInformation(fileInformationPair.sourceDirectoryFileInformation)
                select createdDestinationFileInformation;

            // Recurses into every non-ignored source subfolder. The child call runs when this
            // query is enumerated, so child folders are deleted and filled only after this
            // folder's own deletions.
            var createdDestinationSubDirectoryFileInformations =
                from
                    sourceDirectorySubDirectoryInformation
                in
                    sourceDirectorySubDirectoryInformations
                where
                    !folderNamesToIgnore.Any
                    (
                        folderNameToIgnore =>
                            string.Equals(folderNameToIgnore, sourceDirectorySubDirectoryInformation.Name, StringComparison.OrdinalIgnoreCase)
                    )
                from
                    createdDestinationSubDirectoryFileInformation
                in SynchronizeDestinationDirectoryToSourceDirectory
                   (
                        sourceDirectorySubDirectoryInformation,
                        new DirectoryInfo(Path.Combine(destinationDirectory, sourceDirectorySubDirectoryInformation.Name)),
                        applicationGeneratedFolderNames.Cast<string>(),
                        applicationGeneratedFileNames.Cast<string>(),
                        firmwareFolderNames.Cast<string>(),
                        systemExceptionHandler
                   )
                select createdDestinationSubDirectoryFileInformation;

            // Files of this folder come before those of its subfolders in the combined sequence.
            // Because both parts are lazy, every copy in this folder runs before the first child
            // folder is processed.
            var allCreatedDestinationFileInformations = createdDestinationFileInformations.Concat(createdDestinationSubDirectoryFileInformations);

            // Cancelled copies return null and are dropped, so the result lists only files that
            // were actually written.
            var allNonNullCreatedDestinationFileInformations = allCreatedDestinationFileInformations.Where(createdFileInformation => createdFileInformation != null);

            // ToArray forces all the copying and recursion to happen now, before the method
            // returns.
            return allNonNullCreatedDestinationFileInformations.ToArray();
        }

        /// <summary>
        /// Copies an old Log folder into the local application data Log folder, and only when the
        /// target does not exist yet. After that first copy the step never runs again. The source
        /// is taken from the Personal folder first and the user documents folder second.
        /// </summary>
        public static void GetLogFolder()
        {
            // Base of the target Log folder. The target is this base plus "Log", with no product
            // subfolder in between.
            string appdata = FileManagement.LocalApplicationDataDirectory;
            string appdataSource = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal); //this is the source data folder
            // Fallback base. Its Log folder is checked only when the Personal location has none.
            string documentdata = FileManagement.UserDocumentsDirectory;

            // Relative path built from the root data directory setting and the product name. It is
            // combined with each base folder below.
            string path = System.IO.Path.Combine(Settings.Default.ManagersRootDataDirectory, AssemblyExtensions.GetProductName(Assembly.GetExecutingAssembly()));
            // Example: with a root data setting of Data and a product name of App, this becomes
            // the Log folder under Personal\Data\App.
            string logPathSource = System.IO.Path.Combine(appdataSource, path, "Log");
            // The target sits directly under the local application data directory.
            string logPath = System.IO.Path.Combine(appdata, "Log");
            // The same relative path placed under the documents base, and checked second.
            string logPathDoc = System.IO.Path.Combine(documentdata, path, "Log");

            // Stays null when neither candidate folder exists, which selects the logging branch
            // below.
            string logPath2 = null;

            // These are existence checks only. A folder that exists but cannot be read makes
            // CopyDirectory throw, and with no catch here the exception passes up through Create
            // into the constructor.
            if (System.IO.Directory.Exists(logPathSource))
            {
                logPath2 = logPathSource;
            }
            else if (System.IO.Directory.Exists(logPathDoc))
            {
                logPath2 = logPathDoc;
            }

            if (logPath2 != null)
            {
                // An existing target, even an empty one, prevents the copy, so later starts never
                // merge files from the old location.
                if (!System.IO.Directory.Exists(logPath))
                {
                    System.IO.Directory.CreateDirectory(logPath);
                    // CreateDirectory has already made the target, and CopyDirectory creates it
                    // again, which has no effect on an existing folder. Files overwrite existing
                    // ones.
                    CopyDirectory(logPath2, logPath, true);
                }
            }
            else
            {
                // Only logged. No folder is created when there is no source.
                ExceptionLog.ExceptionLog.Instance.Write("Source Log folder not found: " + logPathSource);
            }
        }

        /// <summary>
        /// Plain recursive copy with no error handling: the first IO or security exception
        /// propagates to the caller. Subfolders are listed before the target folder is created.
        /// </summary>
        private static void CopyDirectory(string sourceDir, string destinationDir, bool overwrite)
        {
            // The source path is not checked first, so a missing source makes GetDirectories throw
            // DirectoryNotFoundException.
            DirectoryInfo dir = new DirectoryInfo(sourceDir);
            DirectoryInfo[] dirs = dir.GetDirectories();

            // CreateDirectory creates any missing parent folders and returns without error if the
            // folder already exists.
            Directory.CreateDirectory(destinationDir);

            // Copies only the top-level files of this folder. Subfolders are handled after every
            // file here has been copied.
            foreach (FileInfo file in dir.GetFiles())
            {
                string targetFilePath = Path.Combine(destinationDir, file.Name);
                // With overwrite false, an existing target file makes CopyTo throw IOException,
                // which stops the whole copy. GetLogFolder passes true, so existing files are
                // replaced.
                file.CopyTo(targetFilePath, overwrite);
            }

            foreach (DirectoryInfo subDir in dirs)
            {
                string newDestinationDir = Path.Combine(destinationDir, subDir.Name);
                // Depth first: each subfolder is copied completely before the next one starts.
                CopyDirectory(subDir.FullName, newDestinationDir, overwrite);
            }
        }

        /// <summary>
        /// Private so that Instance is the only way in. Constructing the object runs the start-up
        /// file copy as well as the registry setup.
        /// </summary>
        private CatRegistry()
        {
            // Everything Create does, including dialogs that block, runs inside construction and
            // therefore inside the first read of Instance.
            Create();
        }

        /// <summary>
        /// Steps run in this order: copy old logs, synchronize the data folder, synchronize the
        /// firmware folders, then open or create the registry keys. Keys are created parent first,
        /// because each CreateKey call needs the parent key field that an earlier call has filled.
        /// </summary>
        public void Create()
        {
            // Registry.CurrentUser is a static property. The null check returns before any file
            // work is done.
            mCurrentUserKey = Microsoft.Win32.Registry.CurrentUser;

            // If this check ever passes, the method returns with every key field null and no file
            // synchronization, so every getter and setter then returns false.
            if (mCurrentUserKey == null)
            {
                return;
            }

            // Installed copy of the data folder, used as the source by both synchronization
            // passes.
            var sourceDirectory = FileManagement.SourceDataDirectory;
            // Program data folder that both synchronization passes write into.
            var destinationDirectory = FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData);

            // One settings object supplies all three name lists used by the synchronization.
            var managerSettings = Settings.Default;

            // This one array is passed to both synchronizations. The general pass skips these
            // folders, and the firmware pass handles them.
            var firmwareFolders = managerSettings.FirmwareFolderNames.Cast<string>().ToArray();

            // Set by either handler below and read once both synchronizations have finished. It
            // decides whether the summary of written files is logged.
            var wasSystemExceptionThrown = false;

            // Runs before synchronization. The Log folder is created and filled here only when it
            // is missing.
            GetLogFolder();

            // Use the execution of the method below to perform the following...

            //   1.  Create the common application data folder at the destination directory with contents and subfolder structure equal to that of the source directory.
            //   2.  Synchronize the one-way, read-only firmware packages contained in the firmware data subfolder that correspond to the locator/detector that is being used to maintain contents between the source and destination directories, 
            //       thereby enabling locator/detector specific firmware packages potentially added between versions of the user interface software.
            var fileSynchronizationResult =

                SynchronizeDestinationDirectoryToSourceDirectory
                (
                    new DirectoryInfo(sourceDirectory),    // SOURCE.
                    new DirectoryInfo(destinationDirectory),                  // DESTINATION.

                    managerSettings.ApplicationGeneratedFolderNames.Cast<string>(),
                    managerSettings.ApplicationGeneratedFileNames.Cast<string>(),

                    firmwareFolders,

                    systemException =>                                                                                  // Method that scraps access issues that may prevent writing files and subfolders to the destination directory.
                    {
                        // Any result other than Retry makes the sync helper give up on that one
                        // operation and carry on with the rest. Retry repeats the failed
                        // operation, and the box can appear again for the same item.
                        wasSystemExceptionThrown = true;

                        // Logs with a null message, so the entry holds only the exception. Each
                        // failure is logged before the dialog, so the log records it even if a
                        // retry later succeeds.
                        CatCommon.ExceptionLog.ExceptionLog.Instance.Write(null, systemException);

                        // Blocks until the user answers. The returned DialogResult goes straight
                        // back to the retry logic in the helper.
                        return MessageBox.Show
                                (
                                    ExceptionMessageExtracter.GetFullExceptionMessage(systemException, false),
                                    "An IO or Security Exception Occurred",
                                    MessageBoxButtons.RetryCancel,
                                    MessageBoxIcon.Error
                                );
                    }
                )

                .
                    // ADD ON THE FILES THAT WERE WRITTEN TO THE DESTINATION DIRECTORY FROM SYNCHRONIZING THE FIRMWARE SUBFOLDERS...
                Concat
                (
                    FirmwarePackageManagement.SynchronizeTargetFirmwareDirectoryToSource
                    (
                        sourceDirectory,    // SOURCE.
                        destinationDirectory,                   // DESTINATION.

                        firmwareFolders,

                        systemException =>                      // Method that scraps access issues that may prevent writing files and subfolders to the destination directory.
                        {
                            // Same handling as the first handler, for errors raised during the
                            // firmware synchronization.
                            wasSystemExceptionThrown = true;

                            // Each firmware failure is logged before its dialog too, so the log
                            // keeps every attempt, including ones the user later retried.
                            CatCommon.ExceptionLog.ExceptionLog.Instance.Write(null, systemException);

                            // The chosen button goes back to the firmware synchronization as its
                            // decision for the failed operation.
                            return MessageBox.Show
                                    (
                                        ExceptionMessageExtracter.GetFullExceptionMessage(systemException, false),
                                        "An IO or Security Exception Occurred",
                                        MessageBoxButtons.RetryCancel,
                                        MessageBoxIcon.Error
                                    );
                        }
                    )
                )
                .ToArray();

            // Lists every file that was written, one quoted full path per line. If nothing was
            // written, the placeholder resource text is used instead. The summary is logged only
            // when at least one exception went through a handler.
            if (wasSystemExceptionThrown)
            {
                // Format arguments are the exception type name as {0}, then the destination, the
                // source, and the file list or placeholder text. The resource string decides where
                // each one appears. For example, with two files written the list is two quoted
                // paths on separate lines.
                ExceptionLog.ExceptionLog.Instance.Write(
                                                            String.Format
                                                            (
                                                                Resources.FileSynchronizationProcessCreationSummaryExceptionFormatStringMessage,
                                                                $"{nameof(SystemException)}",
                                                                destinationDirectory,
                                                                sourceDirectory,
                                                                fileSynchronizationResult.Any()
                                                                    ?
                                                                        string.Join
                                                                        (
                                                                            Environment.NewLine,

                                                                            from
                                                                                fileWrittenToDataDirectory
                                                                            in
                                                                                fileSynchronizationResult
                                                                            select
                                                                                $"\"{fileWrittenToDataDirectory.FullName}\""
                                                                        )
                                                                    :
                                                                        Resources.NoFilesCreatedOrOverwrittenPlaceholder
                                                            )
                                                        );
            }

            // Every CreateKey failure returns at once, so all keys after the failing one stay
            // null. Keys created earlier stay usable.
            if (!CreateKey(mCurrentUserKey, ref mCat4Key, "CAT Manager"))
            {
                // Without the top-level key nothing else can be created, so every later key field
                // stays null.
                return;
            }

            // User is created before Username and Password because both take mUserKey as their
            // parent.
            if (!CreateKey(mCat4Key, ref mUserKey, "User"))
            {
                return;
            }

            // No default value, so a new Username key has no value until SetUsername writes one.
            if (!CreateKey(mUserKey, ref mUserNameKey, "Username"))
            {
                return;
            }

            // No default here either, so GetPassword returns false on a fresh key.
            if (!CreateKey(mUserKey, ref mPasswordKey, "Password"))
            {
                return;
            }

            // The defaulted overload writes its value only when the subkey is newly created.
            // Values a user has already saved are never reset on a later start.
            if (!CreateKey(mCat4Key, ref mSignInOnStartupKey, "Sign In On Startup", bool.TrueString))
            {
                // Stopping here leaves Session Identify and every key created after it null.
                return;
            }

            // Session Identify also starts as "True". As with every key that has a default, a
            // value saved earlier is kept.
            if (!CreateKey(mCat4Key, ref mSessionIdentifyKey, "Session Identify", bool.TrueString))
            {
                return;
            }

            // The Operator group comes before its Name, Title and ID children, which need
            // mOperatorKey as their parent.
            if (!CreateKey(mCat4Key, ref mOperatorKey, "Operator"))
            {
                return;
            }

            // The operator name, title and ID keys start without values, so their getters return
            // "" with true until something is saved.
            if (!CreateKey(mOperatorKey, ref mOperatorNameKey, "Name"))
            {
                return;
            }

            if (!CreateKey(mOperatorKey, ref mOperatorTitleKey, "Title"))
            {
                return;
            }

            if (!CreateKey(mOperatorKey, ref mOperatorIDKey, "ID"))
            {
                return;
            }

            // Delivery address has no default and hangs directly off the top-level key.
            if (!CreateKey(mCat4Key, ref mDeliveryAddressKey, "Delivery Address"))
            {
                return;
            }

            // The Message Pad group must exist before its three colour groups are created under
            // it.
            if (!CreateKey(mCat4Key, ref mMessagePadKey, "Message Pad"))
            {
                return;
            }

            // Each colour group key is created before its channel keys, which use it as their
            // parent.
            if (!CreateKey(mMessagePadKey, ref mMessagePadInformationColourKey, "Information Colour"))
            {
                return;
            }

            // The default information colour is RGB 63,156,53. Colour channels are stored as
            // decimal strings, one subkey per channel.
            if (!CreateKey(mMessagePadInformationColourKey, ref mMessagePadInformationColourRedKey, "Red", "63"))
            {
                // Returning here leaves the green and blue channels and every later key null.
                return;
            }

            if (!CreateKey(mMessagePadInformationColourKey, ref mMessagePadInformationColourGreenKey, "Green", "156"))
            {
                return;
            }

            if (!CreateKey(mMessagePadInformationColourKey, ref mMessagePadInformationColourBlueKey, "Blue", "53"))
            {
                return;
            }

            // The warning colour group follows the three information channels.
            if (!CreateKey(mMessagePadKey, ref mMessagePadWarningColourKey, "Warning Colour"))
            {
                return;
            }

            // The default warning colour is RGB 230,195,66.
            if (!CreateKey(mMessagePadWarningColourKey, ref mMessagePadWarningColourRedKey, "Red", "230"))
            {
                return;
            }

            if (!CreateKey(mMessagePadWarningColourKey, ref mMessagePadWarningColourGreenKey, "Green", "195"))
            {
                return;
            }

            if (!CreateKey(mMessagePadWarningColourKey, ref mMessagePadWarningColourBlueKey, "Blue", "66"))
            {
                return;
            }

            // Error colour group, the last of the message pad colours.
            if (!CreateKey(mMessagePadKey, ref mMessagePadErrorColourKey, "Error Colour"))
            {
                return;
            }

            // The default error colour is RGB 187,19,26.
            if (!CreateKey(mMessagePadErrorColourKey, ref mMessagePadErrorColourRedKey, "Red", "187"))
            {
                return;
            }

            if (!CreateKey(mMessagePadErrorColourKey, ref mMessagePadErrorColourGreenKey, "Green", "19"))
            {
                return;
            }

            if (!CreateKey(mMessagePadErrorColourKey, ref mMessagePadErrorColourBlueKey, "Blue", "26"))
            {
                return;
            }

            // Stores the format string that the Date helper produces for dd/mm/yyyy.
            // GetDateFormat() parses it back with Date.GetFormat.
            if (!CreateKey(mCat4Key, ref mDateFormatKey, "Date Format", Date.GetFormatString(DateFormat.DDMMYYYY)))
            {
                // A failure here leaves this key and every later one null, including the whole KML
                // export tree.
                return;
            }

            // The default created here is centimetres. Note that the parsing getter falls back to
            // metres when an exception occurs.
            if (!CreateKey(mCat4Key, ref mDepthFormatKey, "Depth Format", Depth.GetFormatString(DepthFormat.centimetres)))
            {
                return;
            }

            // Captures the display name of the machine's time zone at the moment the key is first
            // created. It is not updated if the machine's zone changes later.
            if (!CreateKey(mCat4Key, ref mTimeZoneKey, "Time Zone", TimeZoneInfo.Local.DisplayName))
            {
                // Stopping here leaves the time zone key and the KML export tree unset.
                return;
            }

            // KML export group. Every key from here to the RTC flag is created under it or under
            // one of its colour groups.
            if (!CreateKey(mCat4Key, ref mKmlExportKey, "KML Export"))
            {
                return;
            }

            // Tag format starts as the text TEXT.
            if (!CreateKey(mKmlExportKey, ref mKmlTagFormatKey, "Tag Format", "TEXT"))
            {
                return;
            }

            // Header colour group, the parent of three channels.
            if (!CreateKey(mKmlExportKey, ref mKmlTagHeaderColourKey, "Header Colour"))
            {
                return;
            }

            // The tag header, locate-data, icon, special, label and line colours all default to
            // RGB 0,0,255.
            if (!CreateKey(mKmlTagHeaderColourKey, ref mKmlTagHeaderColourRedKey, "Red", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlTagHeaderColourKey, ref mKmlTagHeaderColourGreenKey, "Green", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlTagHeaderColourKey, ref mKmlTagHeaderColourBlueKey, "Blue", "255"))
            {
                return;
            }

            // Locate data colour group, again with plain Red, Green and Blue channels.
            if (!CreateKey(mKmlExportKey, ref mKmlTagLocateDataColourKey, "Locate Data Colour"))
            {
                return;
            }

            if (!CreateKey(mKmlTagLocateDataColourKey, ref mKmlTagLocateDataColourRedKey, "Red", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlTagLocateDataColourKey, ref mKmlTagLocateDataColourGreenKey, "Green", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlTagLocateDataColourKey, ref mKmlTagLocateDataColourBlueKey, "Blue", "255"))
            {
                return;
            }

            // The icon name and path defaults are stored as plain strings and are not interpreted
            // here.
            if (!CreateKey(mKmlExportKey, ref mKmlIconNameKey, "Icon Name", "wht-pushpin"))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlIconPathKey, "Icon Path", "http://maps.google.com/mapfiles/kml/pushpin/wht-pushpin.png"))
            {
                return;
            }

            // Scales are stored as text, for example "10". The shown code does not convert them.
            if (!CreateKey(mKmlExportKey, ref mKmlIconScaleKey, "Icon Scale", "10"))
            {
                return;
            }

            // Icon colour group. Its six channels use Normal and Highlight prefixes at a single
            // level.
            if (!CreateKey(mKmlExportKey, ref mKmlIconColourKey, "Icon Colour"))
            {
                return;
            }

            // The normal channels default to 0, 0 and 255, and the highlight channels below
            // default to the same values.
            if (!CreateKey(mKmlIconColourKey, ref mKmlIconColourNormalRedKey, "Normal Red", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlIconColourKey, ref mKmlIconColourNormalGreenKey, "Normal Green", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlIconColourKey, ref mKmlIconColourNormalBlueKey, "Normal Blue", "255"))
            {
                return;
            }

            if (!CreateKey(mKmlIconColourKey, ref mKmlIconColourHighlightRedKey, "Highlight Red", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlIconColourKey, ref mKmlIconColourHighlightGreenKey, "Highlight Green", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlIconColourKey, ref mKmlIconColourHighlightBlueKey, "Highlight Blue", "255"))
            {
                return;
            }

            // Special field starts as NONE. The special marker settings that follow use the same
            // defaults as the icon settings.
            if (!CreateKey(mKmlExportKey, ref mKmlSpecialFieldKey, "Special Field", "NONE"))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlSpecialNameKey, "Special Name", "wht-pushpin"))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlSpecialPathKey, "Special Path", "http://maps.google.com/mapfiles/kml/pushpin/wht-pushpin.png"))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlSpecialScaleKey, "Special Scale", "10"))
            {
                return;
            }

            // Special colour group, with the same six-channel layout as the icon colour group.
            if (!CreateKey(mKmlExportKey, ref mKmlSpecialColourKey, "Special Colour"))
            {
                return;
            }

            if (!CreateKey(mKmlSpecialColourKey, ref mKmlSpecialColourNormalRedKey, "Normal Red", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlSpecialColourKey, ref mKmlSpecialColourNormalGreenKey, "Normal Green", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlSpecialColourKey, ref mKmlSpecialColourNormalBlueKey, "Normal Blue", "255"))
            {
                return;
            }

            if (!CreateKey(mKmlSpecialColourKey, ref mKmlSpecialColourHighlightRedKey, "Highlight Red", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlSpecialColourKey, ref mKmlSpecialColourHighlightGreenKey, "Highlight Green", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlSpecialColourKey, ref mKmlSpecialColourHighlightBlueKey, "Highlight Blue", "255"))
            {
                return;
            }

            // Label scale starts as 10, stored as text like the icon and special scales.
            if (!CreateKey(mKmlExportKey, ref mKmlLabelScaleKey, "Label Scale", "10"))
            {
                return;
            }

            // Label format starts as INDEX.
            if (!CreateKey(mKmlExportKey, ref mKmlLabelFormatKey, "Label Format", "INDEX"))
            {
                return;
            }

            // Label colour group. Besides the six channels, it also holds the Opacity key.
            if (!CreateKey(mKmlExportKey, ref mKmlLabelColourKey, "Label Colour"))
            {
                return;
            }

            // Opacity defaults to 255 and, like the colour channels, is stored as a decimal
            // string.
            if (!CreateKey(mKmlLabelColourKey, ref mKmlLabelColourOpacityKey, "Opacity", "255"))
            {
                return;
            }

            if (!CreateKey(mKmlLabelColourKey, ref mKmlLabelColourNormalRedKey, "Normal Red", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlLabelColourKey, ref mKmlLabelColourNormalGreenKey, "Normal Green", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlLabelColourKey, ref mKmlLabelColourNormalBlueKey, "Normal Blue", "255"))
            {
                return;
            }

            if (!CreateKey(mKmlLabelColourKey, ref mKmlLabelColourHighlightRedKey, "Highlight Red", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlLabelColourKey, ref mKmlLabelColourHighlightGreenKey, "Highlight Green", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlLabelColourKey, ref mKmlLabelColourHighlightBlueKey, "Highlight Blue", "255"))
            {
                return;
            }

            // Line display starts as False. Filter Data Logs is the only other KML export flag
            // that also starts as False.
            if (!CreateKey(mKmlExportKey, ref mKmlLineDisplayKey, "Line Display", bool.FalseString))
            {
                return;
            }

            // Line width starts as 1, stored as text.
            if (!CreateKey(mKmlExportKey, ref mKmlLineWidthKey, "Line Width", "1"))
            {
                return;
            }

            // Line colour group, with plain Red, Green and Blue channels.
            if (!CreateKey(mKmlExportKey, ref mKmlLineColourKey, "Line Colour"))
            {
                return;
            }

            if (!CreateKey(mKmlLineColourKey, ref mKmlLineColourRedKey, "Red", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlLineColourKey, ref mKmlLineColourGreenKey, "Green", "0"))
            {
                return;
            }

            if (!CreateKey(mKmlLineColourKey, ref mKmlLineColourBlueKey, "Blue", "255"))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlFilterDataLogsKey, "Filter Data Logs", bool.FalseString))
            {
                return;
            }

            // Satellite filter starts as 1.
            if (!CreateKey(mKmlExportKey, ref mKmlFilterSatellitesKey, "Filter Satellites", "1"))
            {
                return;
            }

            // Filter defaults are stored as text: satellites "1", precision "1000", sample "1".
            // Data logs filtering defaults to False.
            if (!CreateKey(mKmlExportKey, ref mKmlFilterPrecisionKey, "Filter Precision", "1000"))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlFilterSampleKey, "Filter Sample", "1"))
            {
                return;
            }

            // Each of the following per-field export flags defaults to bool.TrueString, "True".
            if (!CreateKey(mKmlExportKey, ref mKmlDataDOPStatusKey, "DOP Status", bool.TrueString))
            {
                return;
            }

            // Battery status, like every flag in this run, is seeded with "True" only when its key
            // is new.
            if (!CreateKey(mKmlExportKey, ref mKmlDataBatteryStatusKey, "Battery Status", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataBladeAngleKey, "Blade Angle", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataPaddleAngleKey, "Paddle Angle", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataTiltWarningKey, "Tilt Warning", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataOverloadWarningKey, "Overload Warning", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataUserWarningKey, "User Warning", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataStrikeAlertWarningKey, "Strike Alert Warning", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataPowerAudioIndicatorKey, "Power Audio Indicator", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataRadioAudioIndicatorKey, "Radio Audio Indicator", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataGenny33AudioIndicatorKey, "Genny 33 Audio Indicator", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataGennyHFAudioIndicatorKey, "Genny HF Audio Indicator", bool.TrueString))
            {
                return;
            }

            // The subkey name contains a forward slash. Registry paths use the backslash as the
            // separator, so the slash stays part of this single name.
            if (!CreateKey(mKmlExportKey, ref mKmlDataLineSondeKey, "Line/Sonde", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataOperatingModeKey, "Operating Mode", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataSensitivityControlKey, "Sensitivity Control", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataPowerSignalKey, "Power Signal", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataRadioSignalKey, "Radio Signal", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataGenny33SignalKey, "Genny 33 Signal", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataGennyHFSignalKey, "Genny HF Signal", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataSignalStrengthKey, "Signal Strength", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataDepthKey, "Depth", bool.TrueString))
            {
                return;
            }

            if (!CreateKey(mKmlExportKey, ref mKmlDataRTCUpdatedKey, "RTC Updated", bool.TrueString))
            {
                return;
            }

            // The support email default is written only for a new key, so an address saved earlier
            // is kept.
            if (!CreateKey(mCat4Key, ref mSupportEmailKey, "Support Email", "product_support@company.example"))
            {
                return;
            }

            // Mail server is the last key. Reaching its creation means every earlier key field has
            // been set.
            if (!CreateKey(mCat4Key, ref mMailServerKey, "Mail Server", "smtprelay.company.example"))
            {
                return;
            }

        }

        /// <summary>
        /// Returns true with an empty string when the key exists but has no default value, because
        /// Convert.ToString(null) gives "".
        /// </summary>
        public bool GetUsername(ref string szUsername)
        {
            try
            {
                // Null when Create returned before it created the Username key.
                if (mUserNameKey == null)
                {
                    return false;
                }

                // The ref argument is written only on the success path. When false is returned, it
                // keeps the value the caller passed in.
                szUsername = Convert.ToString(mUserNameKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                // Logs under a fixed tag and returns false instead of throwing. Every accessor
                // below follows the same pattern.
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetUsername", e);

                return false;
            }
        }

        /// <summary>
        /// Unlike the other getters, an empty stored password returns false. This is how callers
        /// can tell that no password has been saved.
        /// </summary>
        public bool GetPassword(ref string szPassword)
        {
            try
            {
                if (mPasswordKey == null)
                {
                    return false;
                }

                // Returns the value in the form SetPassword stored it. No decryption happens here.
                szPassword = Convert.ToString(mPasswordKey.GetValue(""));

                // An empty value and a missing value both come back as "" from Convert.ToString,
                // so both return false.
                if (szPassword == String.Empty)
                {
                    return false;
                }

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetPassword", e);

                return false;
            }

        }

        /// <summary>
        /// Returns "True" for a key that Create made fresh. The caller has to parse the text.
        /// </summary>
        public bool GetSignInOnStartup(ref string szValue)
        {
            try
            {
                if (mSignInOnStartupKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mSignInOnStartupKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetSignInOnStartup", e);

                return false;
            }
        }

        /// <summary>
        /// Seeded with "True" like the sign-in flag, and returned as stored text.
        /// </summary>
        public bool GetSessionIdentify(ref string szValue)
        {
            try
            {
                if (mSessionIdentifyKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mSessionIdentifyKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetSessionIdentify", e);

                return false;

            }
        }

        /// <summary>
        /// Returns "" with true when no name has been saved, because the key has no default.
        /// </summary>
        public bool GetOperatorName(ref string szName)
        {
            try
            {
                if (mOperatorNameKey == null)
                {
                    return false;
                }

                szName = Convert.ToString(mOperatorNameKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetOperatorName", e);

                return false;

            }
        }

        /// <summary>
        /// Same as the operator name: an unsaved title comes back as "" with true.
        /// </summary>
        public bool GetOperatorTitle(ref string szTitle)
        {
            try
            {
                if (mOperatorTitleKey == null)
                {
                    return false;
                }

                szTitle = Convert.ToString(mOperatorTitleKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetOperatorTitle", e);

                return false;

            }
        }

        /// <summary>
        /// Returns the ID as text, and no number conversion happens here. An unsaved ID is "".
        /// </summary>
        public bool GetOperatorID(ref string szID)
        {
            try
            {
                if (mOperatorIDKey == null)
                {
                    return false;
                }

                szID = Convert.ToString(mOperatorIDKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetOperatorID", e);

                return false;

            }

        }

        /// <summary>
        /// Returns the free-text address as stored. An address that was never saved comes back as
        /// "".
        /// </summary>
        public bool GetDeliveryAddress(ref string szDeliveryAddress)
        {
            try
            {
                if (mDeliveryAddressKey == null)
                {
                    return false;
                }

                szDeliveryAddress = Convert.ToString(mDeliveryAddressKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetDeliveryAddress", e);

                return false;

            }

        }

        /// <summary>
        /// Reads the red channel of the information colour. A key that Create made fresh holds "63"
        /// until SetMessagePadInformationColourRed replaces it.
        /// </summary>
        public bool GetMessagePadInformationColourRed(ref string szValue)
        {
            try
            {
                if (mMessagePadInformationColourRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mMessagePadInformationColourRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetMessagePadInformationColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Green channel of the information colour. A fresh key gives "156".
        /// </summary>
        public bool GetMessagePadInformationColourGreen(ref string szValue)
        {
            try
            {
                if (mMessagePadInformationColourGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mMessagePadInformationColourGreenKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetMessagePadInformationColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Blue channel of the information colour. A fresh key gives "53".
        /// </summary>
        public bool GetMessagePadInformationColourBlue(ref string szValue)
        {
            try
            {
                if (mMessagePadInformationColourBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mMessagePadInformationColourBlueKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetMessagePadInformationColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Red channel of the warning colour. A fresh key gives "230".
        /// </summary>
        public bool GetMessagePadWarningColourRed(ref string szValue)
        {
            try
            {
                if (mMessagePadWarningColourRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mMessagePadWarningColourRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetMessagePadWarningColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Green channel of the warning colour. A fresh key gives "195".
        /// </summary>
        public bool GetMessagePadWarningColourGreen(ref string szValue)
        {
            try
            {
                if (mMessagePadWarningColourGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mMessagePadWarningColourGreenKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetMessagePadWarningColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Blue channel of the warning colour. A fresh key gives "66".
        /// </summary>
        public bool GetMessagePadWarningColourBlue(ref string szValue)
        {
            try
            {
                if (mMessagePadWarningColourBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mMessagePadWarningColourBlueKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetMessagePadWarningColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Red channel of the error colour. A fresh key gives "187".
        /// </summary>
        public bool GetMessagePadErrorColourRed(ref string szValue)
        {
            try
            {
                if (mMessagePadErrorColourRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mMessagePadErrorColourRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetMessagePadErrorColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Green channel of the error colour. A fresh key gives "19".
        /// </summary>
        public bool GetMessagePadErrorColourGreen(ref string szValue)
        {
            try
            {
                if (mMessagePadErrorColourGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mMessagePadErrorColourGreenKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetMessagePadErrorColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Blue channel of the error colour. A fresh key gives "26".
        /// </summary>
        public bool GetMessagePadErrorColourBlue(ref string szValue)
        {
            try
            {
                if (mMessagePadErrorColourBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mMessagePadErrorColourBlueKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetMessagePadErrorColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Raw text reader behind the parsing overload. A fresh key holds the string that
        /// Date.GetFormatString returns for DateFormat.DDMMYYYY.
        /// </summary>
        public bool GetDateFormat(ref string szFormat)
        {
            try
            {
                if (mDateFormatKey == null)
                {
                    return false;
                }

                szFormat = Convert.ToString(mDateFormatKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetDateFormat", e);

                return false;

            }
        }

        /// <summary>
        /// Raw text reader for the depth format. A fresh key holds the centimetres format string.
        /// </summary>
        public bool GetDepthFormat(ref string szFormat)
        {
            try
            {
                if (mDepthFormatKey == null)
                {
                    return false;
                }

                szFormat = Convert.ToString(mDepthFormatKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetDepthFormat", e);

                return false;
            }
        }

        /// <summary>
        /// Returns the zone's display text as stored, not a TimeZoneInfo Id.
        /// </summary>
        public bool GetTimeZone(ref string szZone)
        {
            try
            {
                if (mTimeZoneKey == null)
                {
                    return false;
                }

                szZone = Convert.ToString(mTimeZoneKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetTimeZone", e);

                return false;

            }
        }

        /// <summary>
        /// Any exception while parsing is logged, and the method then returns dd/mm/yyyy. The
        /// result of the ref overload is not checked, so a missing key goes to Date.GetFormat with
        /// an empty string.
        /// </summary>
        public DateFormat GetDateFormat()
        {
            try
            {
                string szFormat = String.Empty;

                // The bool result is not used. When the key is null, szFormat stays "" and is
                // still parsed.
                GetDateFormat(ref szFormat);

                return Date.GetFormat(szFormat);
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetDateFormat2", e);
            }

            // Reached only through the catch, because a successful parse returns from inside the
            // try.
            return DateFormat.DDMMYYYY;
        }

        /// <summary>
        /// Any exception while parsing is logged, and the method then returns metres. An empty
        /// string from a missing key is passed to Depth.GetFormat.
        /// </summary>
        public DepthFormat GetDepthFormat()
        {
            try
            {
                string szFormat = String.Empty;

                // As in the date overload, a null key leaves szFormat as "" before it is parsed.
                GetDepthFormat(ref szFormat);

                return Depth.GetFormat(szFormat);
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetDepthFormat2", e);
            }

            // Reached only after an exception has been logged.
            return DepthFormat.metres;
        }

        /// <summary>
        /// Returns the tag format text. A fresh key gives TEXT.
        /// </summary>
        public bool GetKmlTagFormat(ref string szValue)
        {
            try
            {
                if (mKmlTagFormatKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlTagFormatKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlTagFormat", e);

                return false;

            }
        }

        /// <summary>
        /// Red channel of the header colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlTagHeaderColourRed(ref string szValue)
        {
            try
            {
                if (mKmlTagHeaderColourRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlTagHeaderColourRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlTagHeaderColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Green channel of the header colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlTagHeaderColourGreen(ref string szValue)
        {
            try
            {
                if (mKmlTagHeaderColourGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlTagHeaderColourGreenKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlTagHeaderColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Blue channel of the header colour. A fresh key gives "255".
        /// </summary>
        public bool GetKmlTagHeaderColourBlue(ref string szValue)
        {
            try
            {
                if (mKmlTagHeaderColourBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlTagHeaderColourBlueKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlTagHeaderColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Red channel of the locate data colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlTagLocateDataColourRed(ref string szValue)
        {
            try
            {
                if (mKmlTagLocateDataColourRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlTagLocateDataColourRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlTagLocateDataColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Green channel of the locate data colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlTagLocateDataColourGreen(ref string szValue)
        {
            try
            {
                if (mKmlTagLocateDataColourGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlTagLocateDataColourGreenKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlTagLocateDataColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Blue channel of the locate data colour. A fresh key gives "255".
        /// </summary>
        public bool GetKmlTagLocateDataColourBlue(ref string szValue)
        {
            try
            {
                if (mKmlTagLocateDataColourBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlTagLocateDataColourBlueKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlTagLocateDataColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Returns the icon name. A fresh key gives wht-pushpin.
        /// </summary>
        public bool GetKmlIconName(ref string szPin)
        {
            try
            {
                if (mKmlIconNameKey == null)
                {
                    return false;
                }

                szPin = Convert.ToString(mKmlIconNameKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlIconName", e);

                return false;

            }

        }

        /// <summary>
        /// Returns the icon location string exactly as stored.
        /// </summary>
        public bool GetKmlIconPath(ref string szPin)
        {
            try
            {
                if (mKmlIconPathKey == null)
                {
                    return false;
                }

                szPin = Convert.ToString(mKmlIconPathKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlIconPath", e);

                return false;

            }

        }

        /// <summary>
        /// Scale comes back as text such as "10", and converting it is left to the caller.
        /// </summary>
        public bool GetKmlIconScale(ref string szScale)
        {
            try
            {
                if (mKmlIconScaleKey == null)
                {
                    return false;
                }

                szScale = Convert.ToString(mKmlIconScaleKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlIconScale", e);

                return false;

            }

        }

        /// <summary>
        /// Normal red channel of the icon colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlIconColourNormalRed(ref string szValue)
        {
            try
            {
                if (mKmlIconColourNormalRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlIconColourNormalRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlIconColourNormalRed", e);

                return false;

            }
        }

        /// <summary>
        /// Normal green channel of the icon colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlIconColourNormalGreen(ref string szValue)
        {
            try
            {
                if (mKmlIconColourNormalGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlIconColourNormalGreenKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlIconColourNormalGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Normal blue channel of the icon colour. A fresh key gives "255".
        /// </summary>
        public bool GetKmlIconColourNormalBlue(ref string szValue)
        {
            try
            {
                if (mKmlIconColourNormalBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlIconColourNormalBlueKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlIconColourNormalBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Highlight red channel of the icon colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlIconColourHighlightRed(ref string szValue)
        {
            try
            {
                if (mKmlIconColourHighlightRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlIconColourHighlightRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlIconColourHighlightRed", e);

                return false;

            }
        }

        /// <summary>
        /// Highlight green channel of the icon colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlIconColourHighlightGreen(ref string szValue)
        {
            try
            {
                if (mKmlIconColourHighlightGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlIconColourHighlightGreenKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlIconColourHighlightGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Highlight blue channel of the icon colour. A fresh key gives "255".
        /// </summary>
        public bool GetKmlIconColourHighlightBlue(ref string szValue)
        {
            try
            {
                if (mKmlIconColourHighlightBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlIconColourHighlightBlueKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlIconColourHighlightBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Returns the special field selector text. A fresh key gives NONE.
        /// </summary>
        public bool GetKmlSpecialField(ref string szValue)
        {
            try
            {
                if (mKmlSpecialFieldKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlSpecialFieldKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialField", e);

                return false;

            }
        }

        /// <summary>
        /// Special marker name. A fresh key gives the same text as the icon name.
        /// </summary>
        public bool GetKmlSpecialName(ref string szPin)
        {
            try
            {
                if (mKmlSpecialNameKey == null)
                {
                    return false;
                }

                szPin = Convert.ToString(mKmlSpecialNameKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialName", e);

                return false;

            }

        }

        /// <summary>
        /// Special marker location string, returned as stored.
        /// </summary>
        public bool GetKmlSpecialPath(ref string szPin)
        {
            try
            {
                if (mKmlSpecialPathKey == null)
                {
                    return false;
                }

                szPin = Convert.ToString(mKmlSpecialPathKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialPath", e);

                return false;

            }

        }

        /// <summary>
        /// Special marker scale as text. A fresh key gives "10".
        /// </summary>
        public bool GetKmlSpecialScale(ref string szScale)
        {
            try
            {
                if (mKmlSpecialScaleKey == null)
                {
                    return false;
                }

                szScale = Convert.ToString(mKmlSpecialScaleKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialScale", e);

                return false;

            }

        }

        /// <summary>
        /// Normal red channel of the special colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlSpecialColourNormalRed(ref string szValue)
        {
            try
            {
                if (mKmlSpecialColourNormalRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlSpecialColourNormalRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialColourNormalRed", e);

                return false;

            }
        }

        /// <summary>
        /// Normal green channel of the special colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlSpecialColourNormalGreen(ref string szValue)
        {
            try
            {
                if (mKmlSpecialColourNormalGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlSpecialColourNormalGreenKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialColourNormalGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Normal blue channel of the special colour. A fresh key gives "255".
        /// </summary>
        public bool GetKmlSpecialColourNormalBlue(ref string szValue)
        {
            try
            {
                if (mKmlSpecialColourNormalBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlSpecialColourNormalBlueKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialColourNormalBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Highlight red channel of the special colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlSpecialColourHighlightRed(ref string szValue)
        {
            try
            {
                if (mKmlSpecialColourHighlightRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlSpecialColourHighlightRedKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialColourHighlightRed", e);

                return false;

            }

        }

        /// <summary>
        /// Highlight green channel of the special colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlSpecialColourHighlightGreen(ref string szValue)
        {
            try
            {
                if (mKmlSpecialColourHighlightGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlSpecialColourHighlightGreenKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialColourHighlightGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Highlight blue channel of the special colour. A fresh key gives "255".
        /// </summary>
        public bool GetKmlSpecialColourHighlightBlue(ref string szValue)
        {
            try
            {
                if (mKmlSpecialColourHighlightBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlSpecialColourHighlightBlueKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlSpecialColourHighlightBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Label scale as text. A fresh key gives "10".
        /// </summary>
        public bool GetKmlLabelScale(ref string szScale)
        {
            try
            {
                if (mKmlLabelScaleKey == null)
                {
                    return false;
                }

                szScale = Convert.ToString(mKmlLabelScaleKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLabelScale", e);

                return false;

            }
        }

        /// <summary>
        /// Label format text. A fresh key gives INDEX.
        /// </summary>
        public bool GetKmlLabelFormat(ref string szFormat)
        {
            try
            {
                if (mKmlLabelFormatKey == null)
                {
                    return false;
                }

                szFormat = Convert.ToString(mKmlLabelFormatKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLabelFormat", e);

                return false;

            }

        }

        /// <summary>
        /// Label opacity as a decimal string. A fresh key gives "255".
        /// </summary>
        public bool GetKmlLabelColourOpacity(ref string szValue)
        {
            try
            {
                if (mKmlLabelColourOpacityKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLabelColourOpacityKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLabelColourOpacity", e);

                return false;

            }
        }

        /// <summary>
        /// Normal red channel of the label colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlLabelColourNormalRed(ref string szValue)
        {
            try
            {
                if (mKmlLabelColourNormalRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLabelColourNormalRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLabelColourNormalRed", e);

                return false;

            }
        }

        /// <summary>
        /// Normal green channel of the label colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlLabelColourNormalGreen(ref string szValue)
        {
            try
            {
                if (mKmlLabelColourNormalGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLabelColourNormalGreenKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLabelColourNormalGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Normal blue channel of the label colour. A fresh key gives "255".
        /// </summary>
        public bool GetKmlLabelColourNormalBlue(ref string szValue)
        {
            try
            {
                if (mKmlLabelColourNormalBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLabelColourNormalBlueKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLabelColourNormalBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Highlight red channel of the label colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlLabelColourHighlightRed(ref string szValue)
        {
            try
            {
                if (mKmlLabelColourHighlightRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLabelColourHighlightRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLabelColourHighlightRed", e);

                return false;

            }
        }

        /// <summary>
        /// Highlight green channel of the label colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlLabelColourHighlightGreen(ref string szValue)
        {
            try
            {
                if (mKmlLabelColourHighlightGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLabelColourHighlightGreenKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLabelColourHighlightGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Highlight blue channel of the label colour. A fresh key gives "255".
        /// </summary>
        public bool GetKmlLabelColourHighlightBlue(ref string szValue)
        {
            try
            {
                if (mKmlLabelColourHighlightBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLabelColourHighlightBlueKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLabelColourHighlightBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Line Display key. A fresh key gives "False".
        /// </summary>
        public bool GetKmlDisplayLine(ref string szDisplay)
        {
            try
            {
                if (mKmlLineDisplayKey == null)
                {
                    return false;
                }

                szDisplay = Convert.ToString(mKmlLineDisplayKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDisplayLine", e);

                return false;

            }
        }

        /// <summary>
        /// Line width as text. A fresh key gives "1".
        /// </summary>
        public bool GetKmlLineWidth(ref string szWidth)
        {
            try
            {
                if (mKmlLineWidthKey == null)
                {
                    return false;
                }

                szWidth = Convert.ToString(mKmlLineWidthKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLineWidth", e);

                return false;

            }
        }

        /// <summary>
        /// Red channel of the line colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlLineColourRed(ref string szValue)
        {
            try
            {
                if (mKmlLineColourRedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLineColourRedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLineColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Green channel of the line colour. A fresh key gives "0".
        /// </summary>
        public bool GetKmlLineColourGreen(ref string szValue)
        {
            try
            {
                if (mKmlLineColourGreenKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLineColourGreenKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLineColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Blue channel of the line colour. A fresh key gives "255".
        /// </summary>
        public bool GetKmlLineColourBlue(ref string szValue)
        {
            try
            {
                if (mKmlLineColourBlueKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlLineColourBlueKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlLineColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Data log filter flag. A fresh key gives "False".
        /// </summary>
        public bool GetKmlFilterDataLogs(ref string szValue)
        {
            try
            {
                if (mKmlFilterDataLogsKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlFilterDataLogsKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlFilterDataLogs", e);

                return false;

            }
        }

        /// <summary>
        /// Satellite filter as text. A fresh key gives "1".
        /// </summary>
        public bool GetKmlFilterSatellites(ref string szValue)
        {
            try
            {
                if (mKmlFilterSatellitesKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlFilterSatellitesKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlFilterSatellites", e);

                return false;

            }
        }

        /// <summary>
        /// Precision filter as text. A fresh key gives "1000".
        /// </summary>
        public bool GetKmlFilterPrecision(ref string szValue)
        {
            try
            {
                if (mKmlFilterPrecisionKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlFilterPrecisionKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlFilterPrecision", e);

                return false;

            }
        }

        /// <summary>
        /// Sample filter as text. A fresh key gives "1".
        /// </summary>
        public bool GetKmlFilterSample(ref string szValue)
        {
            try
            {
                if (mKmlFilterSampleKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlFilterSampleKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlFilterSample", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the DOP Status export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataDOPStatus(ref string szValue)
        {
            try
            {
                if (mKmlDataDOPStatusKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataDOPStatusKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataDOPStatus", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Battery Status export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataBatteryStatus(ref string szValue)
        {
            try
            {
                if (mKmlDataBatteryStatusKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataBatteryStatusKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataBatteryStatus", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Blade Angle export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataBladeAngle(ref string szValue)
        {
            try
            {
                if (mKmlDataBladeAngleKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataBladeAngleKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataBladeAngle", e);

                return false;

            }
        }
        /// <summary>
        /// Reads the Paddle Angle export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataPaddleAngle(ref string szValue)
        {
            try
            {
                if (mKmlDataPaddleAngleKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataPaddleAngleKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataPaddleAngle", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Tilt Warning export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataTiltWarning(ref string szValue)
        {
            try
            {
                if (mKmlDataTiltWarningKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataTiltWarningKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataTiltWarning", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Overload Warning export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataOverloadWarning(ref string szValue)
        {
            try
            {
                if (mKmlDataOverloadWarningKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataOverloadWarningKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataOverloadWarning", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the User Warning export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataUserWarning(ref string szValue)
        {
            try
            {
                if (mKmlDataUserWarningKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataUserWarningKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataUserWarning", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Strike Alert Warning export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataStrikeAlertWarning(ref string szValue)
        {
            try
            {
                if (mKmlDataStrikeAlertWarningKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataStrikeAlertWarningKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataStrikeAlertWarning", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Power Audio Indicator flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataPowerAudioIndicator(ref string szValue)
        {
            try
            {
                if (mKmlDataPowerAudioIndicatorKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataPowerAudioIndicatorKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataPowerAudioIndicatorWarning", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Radio Audio Indicator flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataRadioAudioIndicator(ref string szValue)
        {
            try
            {
                if (mKmlDataRadioAudioIndicatorKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataRadioAudioIndicatorKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataRadioAudioIndicatorWarning", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Genny 33 Audio Indicator flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataGenny33AudioIndicator(ref string szValue)
        {
            try
            {
                if (mKmlDataGenny33AudioIndicatorKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataGenny33AudioIndicatorKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataGenny33AudioIndicatorWarning", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Genny HF Audio Indicator flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataGennyHFAudioIndicator(ref string szValue)
        {
            try
            {
                if (mKmlDataGennyHFAudioIndicatorKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataGennyHFAudioIndicatorKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataGennyHFAudioIndicatorWarning", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the flag stored under the Line/Sonde subkey. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataLineSonde(ref string szValue)
        {
            try
            {
                if (mKmlDataLineSondeKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataLineSondeKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataLineSonde", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Operating Mode export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataOperatingMode(ref string szValue)
        {
            try
            {
                if (mKmlDataOperatingModeKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataOperatingModeKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataOperatingMode", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Sensitivity Control export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataSensitivityControl(ref string szValue)
        {
            try
            {
                if (mKmlDataSensitivityControlKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataSensitivityControlKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataSensitivityControl", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Power Signal export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataPowerSignal(ref string szValue)
        {
            try
            {
                if (mKmlDataPowerSignalKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataPowerSignalKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataPowerSignal", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Radio Signal export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataRadioSignal(ref string szValue)
        {
            try
            {
                if (mKmlDataRadioSignalKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataRadioSignalKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataRadioSignal", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Genny 33 Signal export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataGenny33Signal(ref string szValue)
        {
            try
            {
                if (mKmlDataGenny33SignalKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataGenny33SignalKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataGenny33Signal", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Genny HF Signal export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataGennyHFSignal(ref string szValue)
        {
            try
            {
                if (mKmlDataGennyHFSignalKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataGennyHFSignalKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataGennyHFSignal", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Signal Strength export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataSignalStrength(ref string szValue)
        {
            try
            {
                if (mKmlDataSignalStrengthKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataSignalStrengthKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataSignalStrength", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the Depth export flag. A fresh key gives "True".
        /// </summary>
        public bool GetKmlDataDepth(ref string szValue)
        {
            try
            {
                if (mKmlDataDepthKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataDepthKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataDepth", e);

                return false;

            }
        }

        /// <summary>
        /// Reads the RTC Updated export flag, the last key in the KML export run. A fresh key gives
        /// "True".
        /// </summary>
        public bool GetKmlDataRTCUpdated(ref string szValue)
        {
            try
            {
                if (mKmlDataRTCUpdatedKey == null)
                {
                    return false;
                }

                szValue = Convert.ToString(mKmlDataRTCUpdatedKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetKmlDataRTCUpdated", e);

                return false;

            }
        }

        /// <summary>
        /// Returns the support address text. The key is null, and false is returned, if Create
        /// stopped at any earlier step.
        /// </summary>
        public bool GetSupportEmail(ref string szEmail)
        {
            try
            {
                if (mSupportEmailKey == null)
                {
                    return false;
                }

                szEmail = Convert.ToString(mSupportEmailKey.GetValue(""));

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GetSupportEmail", e);

                return false;

            }
        }

        /// <summary>
        /// Returns the mail server text. This is false whenever Create did not reach its last step.
        /// </summary>
        public bool GetMailServer(ref string szServer)
        {
            try
            {
                if (mMailServerKey == null)
                {
                    return false;
                }

                szServer = Convert.ToString(mMailServerKey.GetValue(""));

                return true;

            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.GeMailServer", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the name as plain text. A null argument makes SetValue throw
        /// ArgumentNullException, which is logged and turned into false.
        /// </summary>
        public bool SetUsername(string szUsername)
        {
            try
            {

                if (mUserNameKey == null)
                {
                    return false;
                }

                mUserNameKey.SetValue("", szUsername);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetUsername", e);

                return false;

            }
        }

        /// <summary>
        /// Null or empty input clears the stored value to "". Input exactly 64 characters long is
        /// stored unchanged, without going through EncryptPassword. Any other input is encrypted
        /// first, and the method returns false if encryption fails.
        /// </summary>
        public bool SetPassword(string szPassword)
        {
            try
            {
                // This branch calls mPasswordKey without first checking it for null. A
                // NullReferenceException here is caught below and gives false.
                if (String.IsNullOrEmpty(szPassword))
                {
                    mPasswordKey.SetValue("", "");
                }
                else
                {
                    // Filled by EncryptPassword through its ref parameter, or set to the input on
                    // the 64-character path.
                    string szEncrypted = string.Empty;

                    // Length 64 is the only test used to treat input as already encrypted. Any
                    // 64-character plain password is therefore stored as given.
                    if (szPassword.Length == 64)
                    {
                        // For example, a 64-character string passes straight through, while a 63-
                        // or 65-character one is encrypted first.
                        szEncrypted = szPassword;
                    }
                    else
                    {
                        // A false result from encryption stops here before the key is touched, so
                        // the previously stored value remains.
                        if (!Encryption.Encryption.EncryptPassword(szPassword, ref szEncrypted))
                        {
                            return false;
                        }
                    }

                    // On this branch the key is checked only after encryption has run.
                    if (mPasswordKey == null)
                    {
                        return false;
                    }

                    // The value written here is exactly what GetPassword later returns.
                    mPasswordKey.SetValue("", szEncrypted);
                }

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetPassword", e);

                return false;

            }
        }

        /// <summary>
        /// Writes any text. Nothing here limits it to True or False, and null input returns false
        /// through the catch.
        /// </summary>
        public bool SetSessionIdentify(string szValue)
        {
            try
            {
                if (mSessionIdentifyKey == null)
                {
                    return false;
                }

                mSessionIdentifyKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetSessionIdentify", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the sign-in flag text as given, replacing the "True" default or an earlier value.
        /// </summary>
        public bool SetSignInOnStartup(string szValue)
        {
            try
            {
                if (mSignInOnStartupKey == null)
                {
                    return false;
                }

                mSignInOnStartupKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetSignInOnStartup", e);

                return false;

            }
        }

        /// <summary>
        /// Empty or null input writes "" rather than deleting the value. As in SetPassword, the key
        /// is used before the null check on this branch, and the catch turns a null key into false.
        /// </summary>
        public bool SetOperatorName(string szOperatorName)
        {
            try
            {
                // Clearing writes an empty string, which GetOperatorName then returns with true.
                if (String.IsNullOrEmpty(szOperatorName))
                {
                    mOperatorNameKey.SetValue("", "");
                }
                else
                {
                    if (mOperatorNameKey == null)
                    {
                        return false;
                    }

                    // Replaces any earlier name with the given text.
                    mOperatorNameKey.SetValue("", szOperatorName);
                }

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetOperatorName", e);

                return false;

            }
        }

        /// <summary>
        /// Empty or null input writes "". A null key on this branch is reported through the catch.
        /// </summary>
        public bool SetOperatorTitle(string szOperatorTitle)
        {
            try
            {
                // Clearing writes "", which GetOperatorTitle then returns with true.
                if (String.IsNullOrEmpty(szOperatorTitle))
                {
                    mOperatorTitleKey.SetValue("", "");
                }
                else
                {
                    if (mOperatorTitleKey == null)
                    {
                        return false;
                    }

                    mOperatorTitleKey.SetValue("", szOperatorTitle);
                }

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetOperatorTitle", e);

                return false;

            }
        }

        /// <summary>
        /// Empty or null input writes "". A null key on this branch is reported through the catch.
        /// </summary>
        public bool SetOperatorID(string szOperatorID)
        {
            try
            {
                // Clearing writes "", which GetOperatorID then returns with true.
                if (String.IsNullOrEmpty(szOperatorID))
                {
                    mOperatorIDKey.SetValue("", "");
                }
                else
                {
                    if (mOperatorIDKey == null)
                    {
                        return false;
                    }

                    mOperatorIDKey.SetValue("", szOperatorID);
                }

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetOperatorID", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the address. Null input fails in SetValue and returns false, while "" is stored
        /// as an empty value.
        /// </summary>
        public bool SetDeliveryAddress(string szDeliveryAddress)
        {
            try
            {
                if (mDeliveryAddressKey == null)
                {
                    return false;
                }

                mDeliveryAddressKey.SetValue("", szDeliveryAddress);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetDeliveryAddress", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the red information channel, which is "63" on a fresh key. The text is written
        /// as given, with no range check.
        /// </summary>
        public bool SetMessagePadInformationColourRed(string szValue)
        {
            try
            {
                if (mMessagePadInformationColourRedKey == null)
                {
                    return false;
                }

                mMessagePadInformationColourRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMessagePadInformationColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the green information channel, which is "156" on a fresh key.
        /// </summary>
        public bool SetMessagePadInformationColourGreen(string szValue)
        {
            try
            {
                if (mMessagePadInformationColourGreenKey == null)
                {
                    return false;
                }

                mMessagePadInformationColourGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMessagePadInformationColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the blue information channel, which is "53" on a fresh key.
        /// </summary>
        public bool SetMessagePadInformationColourBlue(string szValue)
        {
            try
            {
                if (mMessagePadInformationColourBlueKey == null)
                {
                    return false;
                }

                mMessagePadInformationColourBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMessagePadInformationColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the red warning channel, which is "230" on a fresh key.
        /// </summary>
        public bool SetMessagePadWarningColourRed(string szValue)
        {
            try
            {
                if (mMessagePadWarningColourRedKey == null)
                {
                    return false;
                }

                mMessagePadWarningColourRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMessagePadWarningColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the green warning channel, which is "195" on a fresh key.
        /// </summary>
        public bool SetMessagePadWarningColourGreen(string szValue)
        {
            try
            {
                if (mMessagePadWarningColourGreenKey == null)
                {
                    return false;
                }

                mMessagePadWarningColourGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMessagePadWarningColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the blue warning channel, which is "66" on a fresh key.
        /// </summary>
        public bool SetMessagePadWarningColourBlue(string szValue)
        {
            try
            {
                if (mMessagePadWarningColourBlueKey == null)
                {
                    return false;
                }

                mMessagePadWarningColourBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMessagePadWarningColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the red error channel, which is "187" on a fresh key.
        /// </summary>
        public bool SetMessagePadErrorColourRed(string szValue)
        {
            try
            {
                if (mMessagePadErrorColourRedKey == null)
                {
                    return false;
                }

                mMessagePadErrorColourRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMessagePadErrorColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the green error channel, which is "19" on a fresh key.
        /// </summary>
        public bool SetMessagePadErrorColourGreen(string szValue)
        {
            try
            {
                if (mMessagePadErrorColourGreenKey == null)
                {
                    return false;
                }

                mMessagePadErrorColourGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMessagePadErrorColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the blue error channel, which is "26" on a fresh key.
        /// </summary>
        public bool SetMessagePadErrorColourBlue(string szValue)
        {
            try
            {
                if (mMessagePadErrorColourBlueKey == null)
                {
                    return false;
                }

                mMessagePadErrorColourBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMessagePadErrorColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// The text stored here is what the parsing GetDateFormat passes to Date.GetFormat. If that
        /// call throws, the getter logs it and returns DDMMYYYY.
        /// </summary>
        public bool SetDateFormat(string szFormat)
        {
            try
            {
                if (mDateFormatKey == null)
                {
                    return false;
                }

                mDateFormatKey.SetValue("", szFormat);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetDateFormat", e);

                return false;

            }
        }

        /// <summary>
        /// The text stored here feeds Depth.GetFormat. If parsing throws, the parsing getter
        /// returns metres.
        /// </summary>
        public bool SetDepthFormat(string szFormat)
        {
            try
            {
                if (mDepthFormatKey == null)
                {
                    return false;
                }

                mDepthFormatKey.SetValue("", szFormat);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetDepthFormat", e);

                return false;

            }
        }

        /// <summary>
        /// Stores the zone text as given, replacing the display name captured when the key was
        /// created.
        /// </summary>
        public bool SetTimeZone(string szZone)
        {
            try
            {
                if (mTimeZoneKey == null)
                {
                    return false;
                }

                mTimeZoneKey.SetValue("", szZone);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetTimeZone", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the tag format text, which is TEXT on a fresh key.
        /// </summary>
        public bool SetKmlTagFormat(string szValue)
        {
            try
            {
                if (mKmlTagFormatKey == null)
                {
                    return false;
                }

                mKmlTagFormatKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlTagFormat", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the header colour's red channel, the key that GetKmlTagHeaderColourRed reads.
        /// </summary>
        public bool SetKmlTagColourHeaderRed(string szValue)
        {
            try
            {
                if (mKmlTagHeaderColourRedKey == null)
                {
                    return false;
                }

                mKmlTagHeaderColourRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlTagColourHeaderRed", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the header colour's green channel.
        /// </summary>
        public bool SetKmlTagColourHeaderGreen(string szValue)
        {
            try
            {
                if (mKmlTagHeaderColourGreenKey == null)
                {
                    return false;
                }

                mKmlTagHeaderColourGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlTagColourHeaderGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the header colour's blue channel, which is "255" on a fresh key.
        /// </summary>
        public bool SetKmlTagColourHeaderBlue(string szValue)
        {
            try
            {
                if (mKmlTagHeaderColourBlueKey == null)
                {
                    return false;
                }

                mKmlTagHeaderColourBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlTagColourHeaderBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the locate data colour's red channel, the key that GetKmlTagLocateDataColourRed
        /// reads.
        /// </summary>
        public bool SetKmlTagColourLocateDataRed(string szValue)
        {
            try
            {
                if (mKmlTagLocateDataColourRedKey == null)
                {
                    return false;
                }

                mKmlTagLocateDataColourRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlTagColourLocateDataRed", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the locate data colour's green channel.
        /// </summary>
        public bool SetKmlTagColourLocateDataGreen(string szValue)
        {
            try
            {
                if (mKmlTagLocateDataColourGreenKey == null)
                {
                    return false;
                }

                mKmlTagLocateDataColourGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlTagColourLocateDataGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the locate data colour's blue channel, which is "255" on a fresh key.
        /// </summary>
        public bool SetKmlTagColourLocateDataBlue(string szValue)
        {
            try
            {
                if (mKmlTagLocateDataColourBlueKey == null)
                {
                    return false;
                }

                mKmlTagLocateDataColourBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlTagColourLocateDataBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the icon name text.
        /// </summary>
        public bool SetKmlIconName(string szPin)
        {
            try
            {
                if (mKmlIconNameKey == null)
                {
                    return false;
                }

                mKmlIconNameKey.SetValue("", szPin);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlIconName", e);

                return false;

            }

        }

        /// <summary>
        /// Replaces the icon location string. No check is made that it names a reachable file.
        /// </summary>
        public bool SetKmlIconPath(string szPin)
        {
            try
            {
                if (mKmlIconPathKey == null)
                {
                    return false;
                }

                mKmlIconPathKey.SetValue("", szPin);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlIconPath", e);

                return false;

            }

        }

        /// <summary>
        /// Stores the icon scale as text, for example "10".
        /// </summary>
        public bool SetKmlIconScale(string szScale)
        {
            try
            {
                if (mKmlIconScaleKey == null)
                {
                    return false;
                }

                mKmlIconScaleKey.SetValue("", szScale);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlIconScale", e);

                return false;

            }

        }

        /// <summary>
        /// Writes the icon's normal red channel.
        /// </summary>
        public bool SetKmlIconColourNormalRed(string szValue)
        {
            try
            {
                if (mKmlIconColourNormalRedKey == null)
                {
                    return false;
                }

                mKmlIconColourNormalRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlIconColourNormalRed", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the icon's normal green channel.
        /// </summary>
        public bool SetKmlIconColourNormalGreen(string szValue)
        {
            try
            {
                if (mKmlIconColourNormalGreenKey == null)
                {
                    return false;
                }

                mKmlIconColourNormalGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlIconColourNormalGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the icon's normal blue channel, which is "255" on a fresh key.
        /// </summary>
        public bool SetKmlIconColourNormalBlue(string szValue)
        {
            try
            {
                if (mKmlIconColourNormalBlueKey == null)
                {
                    return false;
                }

                mKmlIconColourNormalBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlIconColourNormalBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the icon's highlight red channel.
        /// </summary>
        public bool SetKmlIconColourHighlightRed(string szValue)
        {
            try
            {
                if (mKmlIconColourHighlightRedKey == null)
                {
                    return false;
                }

                mKmlIconColourHighlightRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlIconColourHighlightRed", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the icon's highlight green channel.
        /// </summary>
        public bool SetKmlIconColourHighlightGreen(string szValue)
        {
            try
            {
                if (mKmlIconColourHighlightGreenKey == null)
                {
                    return false;
                }

                mKmlIconColourHighlightGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlIconColourHighlightGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the icon's highlight blue channel, which is "255" on a fresh key.
        /// </summary>
        public bool SetKmlIconColourHighlightBlue(string szValue)
        {
            try
            {
                if (mKmlIconColourHighlightBlueKey == null)
                {
                    return false;
                }

                mKmlIconColourHighlightBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlIconColourHighlightBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the special field selector, which is NONE on a fresh key.
        /// </summary>
        public bool SetKmlSpecialField(string szValue)
        {
            try
            {
                if (mKmlSpecialFieldKey == null)
                {
                    return false;
                }

                mKmlSpecialFieldKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialField", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the special marker name.
        /// </summary>
        public bool SetKmlSpecialName(string szPin)
        {
            try
            {
                if (mKmlSpecialNameKey == null)
                {
                    return false;
                }

                mKmlSpecialNameKey.SetValue("", szPin);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialName", e);

                return false;

            }

        }

        /// <summary>
        /// Replaces the special marker location string.
        /// </summary>
        public bool SetKmlSpecialPath(string szPin)
        {
            try
            {
                if (mKmlSpecialPathKey == null)
                {
                    return false;
                }

                mKmlSpecialPathKey.SetValue("", szPin);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialPath", e);

                return false;

            }

        }

        /// <summary>
        /// Stores the special marker scale as text.
        /// </summary>
        public bool SetKmlSpecialScale(string szScale)
        {
            try
            {
                if (mKmlSpecialScaleKey == null)
                {
                    return false;
                }

                mKmlSpecialScaleKey.SetValue("", szScale);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialScale", e);

                return false;

            }

        }

        /// <summary>
        /// Writes the special colour's normal red channel.
        /// </summary>
        public bool SetKmlSpecialColourNormalRed(string szValue)
        {
            try
            {
                if (mKmlSpecialColourNormalRedKey == null)
                {
                    return false;
                }

                mKmlSpecialColourNormalRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialColourNormalRed", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the special colour's normal green channel.
        /// </summary>
        public bool SetKmlSpecialColourNormalGreen(string szValue)
        {
            try
            {
                if (mKmlSpecialColourNormalGreenKey == null)
                {
                    return false;
                }

                mKmlSpecialColourNormalGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialColourNormalGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the special colour's normal blue channel.
        /// </summary>
        public bool SetKmlSpecialColourNormalBlue(string szValue)
        {
            try
            {
                if (mKmlSpecialColourNormalBlueKey == null)
                {
                    return false;
                }

                mKmlSpecialColourNormalBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialColourNormalBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the special colour's highlight red channel.
        /// </summary>
        public bool SetKmlSpecialColourHighlightRed(string szValue)
        {
            try
            {
                if (mKmlSpecialColourHighlightRedKey == null)
                {
                    return false;
                }

                mKmlSpecialColourHighlightRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialColourHighlightRed", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the special colour's highlight green channel.
        /// </summary>
        public bool SetKmlSpecialColourHighlightGreen(string szValue)
        {
            try
            {
                if (mKmlSpecialColourHighlightGreenKey == null)
                {
                    return false;
                }

                mKmlSpecialColourHighlightGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialColourHighlightGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the special colour's highlight blue channel.
        /// </summary>
        public bool SetKmlSpecialColourHighlightBlue(string szValue)
        {
            try
            {
                if (mKmlSpecialColourHighlightBlueKey == null)
                {
                    return false;
                }

                mKmlSpecialColourHighlightBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlSpecialColourHighlightBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Stores the label scale as text.
        /// </summary>
        public bool SetKmlLabelScale(string szScale)
        {
            try
            {
                if (mKmlLabelScaleKey == null)
                {
                    return false;
                }

                mKmlLabelScaleKey.SetValue("", szScale);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLabelScale", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the label format, which is INDEX on a fresh key.
        /// </summary>
        public bool SetKmlLabelFormat(string szFormat)
        {
            try
            {
                if (mKmlLabelFormatKey == null)
                {
                    return false;
                }

                mKmlLabelFormatKey.SetValue("", szFormat);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLabelFormat", e);

                return false;

            }
        }

        /// <summary>
        /// Stores the label opacity as text, replacing "255" on a fresh key.
        /// </summary>
        public bool SetKmlLabelColourOpacity(string szValue)
        {
            try
            {
                if (mKmlLabelColourOpacityKey == null)
                {
                    return false;
                }

                mKmlLabelColourOpacityKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLabelColourOpacity", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the label's normal red channel.
        /// </summary>
        public bool SetKmlLabelColourNormalRed(string szValue)
        {
            try
            {
                if (mKmlLabelColourNormalRedKey == null)
                {
                    return false;
                }

                mKmlLabelColourNormalRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLabelColourNormalRed", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the label's normal green channel.
        /// </summary>
        public bool SetKmlLabelColourNormalGreen(string szValue)
        {
            try
            {
                if (mKmlLabelColourNormalGreenKey == null)
                {
                    return false;
                }

                mKmlLabelColourNormalGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLabelColourNormalGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the label's normal blue channel.
        /// </summary>
        public bool SetKmlLabelColourNormalBlue(string szValue)
        {
            try
            {
                if (mKmlLabelColourNormalBlueKey == null)
                {
                    return false;
                }

                mKmlLabelColourNormalBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLabelColourNormalBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the label's highlight red channel.
        /// </summary>
        public bool SetKmlLabelColourHighlightRed(string szValue)
        {
            try
            {
                if (mKmlLabelColourHighlightRedKey == null)
                {
                    return false;
                }

                mKmlLabelColourHighlightRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLabelColourHighlightRed", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the label's highlight green channel.
        /// </summary>
        public bool SetKmlLabelColourHighlightGreen(string szValue)
        {
            try
            {
                if (mKmlLabelColourHighlightGreenKey == null)
                {
                    return false;
                }

                mKmlLabelColourHighlightGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLabelColourHighlightGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the label's highlight blue channel.
        /// </summary>
        public bool SetKmlLabelColourHighlightBlue(string szValue)
        {
            try
            {
                if (mKmlLabelColourHighlightBlueKey == null)
                {
                    return false;
                }

                mKmlLabelColourHighlightBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLabelColourHighlightBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Line Display key that GetKmlDisplayLine reads, replacing "False" on a fresh
        /// key.
        /// </summary>
        public bool SetKmlDisplayLine(string szValue)
        {
            try
            {
                if (mKmlLineDisplayKey == null)
                {
                    return false;
                }

                mKmlLineDisplayKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlDisplayLine", e);

                return false;

            }
        }

        /// <summary>
        /// Stores the line width as text, for example "1".
        /// </summary>
        public bool SetKmlLineWidth(string szValue)
        {
            try
            {
                if (mKmlLineWidthKey == null)
                {
                    return false;
                }

                mKmlLineWidthKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLineWidth", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the line colour's red channel.
        /// </summary>
        public bool SetKmlLineColourRed(string szValue)
        {
            try
            {
                if (mKmlLineColourRedKey == null)
                {
                    return false;
                }

                mKmlLineColourRedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLineColourRed", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the line colour's green channel.
        /// </summary>
        public bool SetKmlLineColourGreen(string szValue)
        {
            try
            {
                if (mKmlLineColourGreenKey == null)
                {
                    return false;
                }

                mKmlLineColourGreenKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLineColourGreen", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the line colour's blue channel.
        /// </summary>
        public bool SetKmlLineColourBlue(string szValue)
        {
            try
            {
                if (mKmlLineColourBlueKey == null)
                {
                    return false;
                }

                mKmlLineColourBlueKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlLineColourBlue", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the data log filter flag text.
        /// </summary>
        public bool SetKmlFilterDataLogs(string szValue)
        {
            try
            {
                if (mKmlFilterDataLogsKey == null)
                {
                    return false;
                }

                mKmlFilterDataLogsKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlFilterDataLogs", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the satellite filter text.
        /// </summary>
        public bool SetKmlFilterSatellites(string szValue)
        {
            try
            {
                if (mKmlFilterSatellitesKey == null)
                {
                    return false;
                }

                mKmlFilterSatellitesKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlFilterSatellites", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the precision filter text, which is "1000" on a fresh key.
        /// </summary>
        public bool SetKmlFilterPrecision(string szValue)
        {
            try
            {
                if (mKmlFilterPrecisionKey == null)
                {
                    return false;
                }

                mKmlFilterPrecisionKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlFilterPrecision", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the sample filter text.
        /// </summary>
        public bool SetKmlFilterSample(string szValue)
        {
            try
            {
                if (mKmlFilterSampleKey == null)
                {
                    return false;
                }

                mKmlFilterSampleKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetKmlFilterSample", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the DOP Status export flag as given.
        /// </summary>
        public bool SetKmlDataDOPStatus(string szValue)
        {
            try
            {
                if (mKmlDataDOPStatusKey == null)
                {
                    return false;
                }

                mKmlDataDOPStatusKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                // The log tag here is the key field's name, so the log entry reads
                // mKmlDataDOPStatusKey.
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataDOPStatusKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Battery Status export flag.
        /// </summary>
        public bool SetKmlDataBatteryStatus(string szValue)
        {
            try
            {
                if (mKmlDataBatteryStatusKey == null)
                {
                    return false;
                }

                mKmlDataBatteryStatusKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                // Tagged with the field name, like the other flag setters in this run.
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataBatteryStatusKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Blade Angle export flag.
        /// </summary>
        public bool SetKmlDataBladeAngle(string szValue)
        {
            try
            {
                if (mKmlDataBladeAngleKey == null)
                {
                    return false;
                }

                mKmlDataBladeAngleKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataBladeAngleKey", e);

                return false;

            }
        }
        /// <summary>
        /// Writes the Paddle Angle export flag.
        /// </summary>
        public bool SetKmlDataPaddleAngle(string szValue)
        {
            try
            {
                if (mKmlDataPaddleAngleKey == null)
                {
                    return false;
                }

                mKmlDataPaddleAngleKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataPaddleAngleKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Tilt Warning export flag.
        /// </summary>
        public bool SetKmlDataTiltWarning(string szValue)
        {
            try
            {
                if (mKmlDataTiltWarningKey == null)
                {
                    return false;
                }

                mKmlDataTiltWarningKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataTiltWarningKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Overload Warning export flag.
        /// </summary>
        public bool SetKmlDataOverloadWarning(string szValue)
        {
            try
            {
                if (mKmlDataOverloadWarningKey == null)
                {
                    return false;
                }

                mKmlDataOverloadWarningKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataOverloadWarningKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the User Warning export flag.
        /// </summary>
        public bool SetKmlDataUserWarning(string szValue)
        {
            try
            {
                if (mKmlDataUserWarningKey == null)
                {
                    return false;
                }

                mKmlDataUserWarningKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataUserWarningKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Strike Alert Warning export flag.
        /// </summary>
        public bool SetKmlDataStrikeAlertWarning(string szValue)
        {
            try
            {
                if (mKmlDataStrikeAlertWarningKey == null)
                {
                    return false;
                }

                mKmlDataStrikeAlertWarningKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataStrikeAlertWarningKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Power Audio Indicator flag.
        /// </summary>
        public bool SetKmlDataPowerAudioIndicator(string szValue)
        {
            try
            {
                if (mKmlDataPowerAudioIndicatorKey == null)
                {
                    return false;
                }

                mKmlDataPowerAudioIndicatorKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataPowerAudioIndicatorKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Radio Audio Indicator flag.
        /// </summary>
        public bool SetKmlDataRadioAudioIndicator(string szValue)
        {
            try
            {
                if (mKmlDataRadioAudioIndicatorKey == null)
                {
                    return false;
                }

                mKmlDataRadioAudioIndicatorKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataRadioAudioIndicatorKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Genny 33 Audio Indicator flag.
        /// </summary>
        public bool SetKmlDataGenny33AudioIndicator(string szValue)
        {
            try
            {
                if (mKmlDataGenny33AudioIndicatorKey == null)
                {
                    return false;
                }

                mKmlDataGenny33AudioIndicatorKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataGenny33AudioIndicatorKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Genny HF Audio Indicator flag.
        /// </summary>
        public bool SetKmlDataGennyHFAudioIndicator(string szValue)
        {
            try
            {
                if (mKmlDataGennyHFAudioIndicatorKey == null)
                {
                    return false;
                }

                mKmlDataGennyHFAudioIndicatorKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataGennyHFAudioIndicatorKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the flag under the Line/Sonde subkey.
        /// </summary>
        public bool SetKmlDataLineSonde(string szValue)
        {
            try
            {
                if (mKmlDataLineSondeKey == null)
                {
                    return false;
                }

                mKmlDataLineSondeKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataLineSondeKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Operating Mode export flag.
        /// </summary>
        public bool SetKmlDataOperatingMode(string szValue)
        {
            try
            {
                if (mKmlDataOperatingModeKey == null)
                {
                    return false;
                }

                mKmlDataOperatingModeKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataOperatingModeKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Sensitivity Control export flag.
        /// </summary>
        public bool SetKmlDataSensitivityControl(string szValue)
        {
            try
            {
                if (mKmlDataSensitivityControlKey == null)
                {
                    return false;
                }

                mKmlDataSensitivityControlKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataSensitivityControlKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Power Signal export flag.
        /// </summary>
        public bool SetKmlDataPowerSignal(string szValue)
        {
            try
            {
                if (mKmlDataPowerSignalKey == null)
                {
                    return false;
                }

                mKmlDataPowerSignalKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataPowerSignalKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Radio Signal export flag.
        /// </summary>
        public bool SetKmlDataRadioSignal(string szValue)
        {
            try
            {
                if (mKmlDataRadioSignalKey == null)
                {
                    return false;
                }

                mKmlDataRadioSignalKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataRadioSignalKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Genny 33 Signal export flag.
        /// </summary>
        public bool SetKmlDataGenny33Signal(string szValue)
        {
            try
            {
                if (mKmlDataGenny33SignalKey == null)
                {
                    return false;
                }

                mKmlDataGenny33SignalKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataGenny33SignalKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Genny HF Signal export flag.
        /// </summary>
        public bool SetKmlDataGennyHFSignal(string szValue)
        {
            try
            {
                if (mKmlDataGennyHFSignalKey == null)
                {
                    return false;
                }

                mKmlDataGennyHFSignalKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataGennyHFSignalKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Signal Strength export flag.
        /// </summary>
        public bool SetKmlDataSignalStrength(string szValue)
        {
            try
            {
                if (mKmlDataSignalStrengthKey == null)
                {
                    return false;
                }

                mKmlDataSignalStrengthKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataSignalStrengthKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the Depth export flag.
        /// </summary>
        public bool SetKmlDataDepth(string szValue)
        {
            try
            {
                if (mKmlDataDepthKey == null)
                {
                    return false;
                }

                mKmlDataDepthKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataDepthKey", e);

                return false;

            }
        }

        /// <summary>
        /// Writes the RTC Updated export flag.
        /// </summary>
        public bool SetKmlDataRTCUpdated(string szValue)
        {
            try
            {
                if (mKmlDataRTCUpdatedKey == null)
                {
                    return false;
                }

                mKmlDataRTCUpdatedKey.SetValue("", szValue);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.mKmlDataRTCUpdatedKey", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the support address. The value is kept across starts because Create does not
        /// write over an existing key.
        /// </summary>
        public bool SetSupportEmail(string szEmail)
        {
            try
            {
                if (mSupportEmailKey == null)
                {
                    return false;
                }

                mSupportEmailKey.SetValue("", szEmail);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetSupportEmail", e);

                return false;

            }
        }

        /// <summary>
        /// Replaces the mail server text. A later start keeps it, because the default is written
        /// only for a new key.
        /// </summary>
        public bool SetMailServer(string szServer)
        {
            try
            {
                if (mMailServerKey == null)
                {
                    return false;
                }

                mMailServerKey.SetValue("", szServer);

                return true;
            }
            catch (Exception e)
            {
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.SetMailServer", e);

                return false;

            }
        }

        /// <summary>
        /// Opens the subkey writable only to test whether it exists. The handle that is opened is
        /// never disposed.
        /// </summary>
        private bool KeyExists(RegistryKey hKey, string szSubKeyName)
        {
            // There is no try here, so a null hKey or a permissions error from OpenSubKey
            // propagates to the caller.
            if (hKey.OpenSubKey(szSubKeyName, true) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the subkey writable first and creates it only if it is missing, so repeated starts
        /// reuse existing keys. The caller's field gets the handle, which stays open for the life
        /// of the singleton.
        /// </summary>
        private bool CreateKey(RegistryKey hKey, ref RegistryKey hSubKey, string szSubKeyName)
        {
            try
            {
                // Opened writable because the setters write through this same handle. A key that
                // exists but cannot be opened for writing throws SecurityException, which lands in
                // the catch.
                hSubKey = hKey.OpenSubKey(szSubKeyName, true);

                if (hSubKey == null)
                {
                    // CreateSubKey opens the key if it has appeared in the meantime instead of
                    // failing, and the handle it returns is writable.
                    hSubKey = hKey.CreateSubKey(szSubKeyName);
                }

                // On true the caller's field holds an open key. On false the field may be left
                // null.
                return (hSubKey != null);

            }
            catch (Exception e)
            {
                // Every key name is logged under this one tag, so the entry does not say which key
                // failed.
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.CreateKey", e);

                return false;

            }
        }

        /// <summary>
        /// The default value is written only on the creation path. An existing key keeps its stored
        /// value, even an empty one.
        /// </summary>
        private bool CreateKey(RegistryKey hKey, ref RegistryKey hSubKey, string szSubKeyName, string szSubKeyValue)
        {
            try
            {
                // The same writable open as the plain overload. An existing key skips the default
                // entirely.
                hSubKey = hKey.OpenSubKey(szSubKeyName, true);

                if (hSubKey == null)
                {
                    // Only this creation path goes on to write the default value.
                    hSubKey = hKey.CreateSubKey(szSubKeyName);

                    if (hSubKey != null)
                    {
                        // The default is written as a string value. A null default would make
                        // SetValue throw, and the method would report false.
                        hSubKey.SetValue("", szSubKeyValue);
                    }

                }


                // A subkey that was created but whose SetValue call threw ends up in the catch. It
                // then reports false, and the key remains without a value.
                return (hSubKey != null);

            }
            catch (Exception e)
            {
                // Logged under its own tag, separate from the plain overload's tag.
                ExceptionLog.ExceptionLog.Instance.Write("CatRegistry.CreateKey2", e);

                return false;

            }
        }
    }
}
