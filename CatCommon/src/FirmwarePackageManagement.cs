/*
 * Keeps firmware package folders in a target data directory in step with the matching folders in a
 * source directory. Parse reads a package's version XML into a FirmwarePackageInformation, two
 * parsed packages are compared, and UpdateFirmwarePackage empties and recopies a target that is
 * older. SynchronizeTargetFirmwareDirectoryToSource runs this for each named folder and deletes a
 * target folder whose source folder is gone. Each file-system step takes an optional handler that
 * maps a SystemException to a DialogResult: Retry or Yes repeats the step, any other answer gives
 * up, and with no handler the exception propagates to the caller.
 */
namespace CatCommon
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using CatCommon.Properties;
    using static Properties.Resources;

    /// <summary>
    /// Holds no state between calls; the XML element names are read from settings each time a
    /// comparison is made.
    /// </summary>
    internal static class FirmwarePackageManagement
    {
        /// <summary>
        /// Builds package information from the version XML inside firmwareDirectory. Any part the
        /// file does not supply falls back to the folder name for the product name, a null version,
        /// or the folder's UTC last write time for the release date. The last write time is read
        /// first, so a failing read reaches the handler even when no XML file exists.
        /// </summary>
        internal static FirmwarePackageInformation Parse([NotNull] string firmwareDirectory,
            VersionXmlParserInformation firmwareVersionXmlParserInformation,
            Func<SystemException, DialogResult> systemExceptionHandler = null)
        {
            #region Method-level Variable Declarations

            // For example, directory C:\Firmware\Widget with file name version.xml gives
            // C:\Firmware\Widget\version.xml.
            string firmwareVersionFilePath = Path.Combine(firmwareDirectory, firmwareVersionXmlParserInformation.FileName);

            #endregion

            #region Anonymous Functions

            // Retries by recursion for as long as the handler answers Retry or Yes; any other
            // answer rethrows the original exception, so Parse fails instead of inventing a date.
            DateTime GetFirmwareDirectoryLastMoifiedDateTime()
            {
                try
                {
                    return Directory.GetLastWriteTimeUtc(firmwareDirectory);
                }
                catch (SystemException systemException) when (systemExceptionHandler != null)
                {
                    var userResponse = systemExceptionHandler(systemException);
                    if (userResponse == DialogResult.Retry || userResponse== DialogResult.Yes)
                    {
                        return GetFirmwareDirectoryLastMoifiedDateTime();
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // Uses the same retry rule as the date lookup; declining rethrows out of Parse.
            XmlReader CreateFirmwareVersionXmlReader()
            {
                try
                {
                    return XmlReader.Create(firmwareVersionFilePath);
                }
                catch (SystemException systemException) when(systemExceptionHandler != null)
                {
                    var userResponse =systemExceptionHandler(systemException);
                    if (userResponse == DialogResult.Retry || userResponse == DialogResult.Yes)
                    {
                        return CreateFirmwareVersionXmlReader();
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            #endregion

            #region Variable Instantiations

            // Path.GetFileName takes the last path segment, so C:\Firmware\Widget yields Widget.
            string productName = Path.GetFileName(firmwareDirectory);
            DateTime lastModified = GetFirmwareDirectoryLastMoifiedDateTime();
            // Returned when the XML file or its product details element is missing; its null
            // version counts as 0.0 in CompareTo, so any package with a parsed version ranks above
            // it.
            FirmwarePackageInformation defaultFirmwarePackageInformation = new FirmwarePackageInformation(
                productName, null, lastModified);

            #endregion

            #region Main Method Body

            // Checked before the reader is opened, so a package without a version file is not
            // treated as an error and never reaches the handler.
            if (!File.Exists(firmwareVersionFilePath))
            {
                // Return the default information if the firmware directory does not have the version XML file.
                return defaultFirmwarePackageInformation;
            }

            using (XmlReader xmlReader = CreateFirmwareVersionXmlReader())
            {
                // The scan moves forward node by node, so anything before the product details
                // element is ignored and the field loop below starts on that element.
                bool productDetailsElementFound = false;

                // Continually read until the product details element is found.
                while (xmlReader.Read())
                {
                    if (xmlReader.Name == firmwareVersionXmlParserInformation.ProductDetailsElementName)
                    {
                        productDetailsElementFound = true;
                        break;
                    }
                }

                // Reaching the end of the document without a match yields the default information.
                if (!productDetailsElementFound)
                {
                    // Close the reader if the product details element isn't found. The dispose method will be called subsequently, but this is done to ensure closure takes place.
                    xmlReader.Close();
                    return defaultFirmwarePackageInformation;
                }

                // Variable instantiations are done here because some fields may not be present in the XML file.
                string productNameRead = null;
                // Nullables let the loop tell a field that was never found from one that was read.
                DateTime? releaseDate = null;
                Version overallFirmwareVersion = null;
                bool readerAdvanced;

                // Each pass inspects the current node. The Read...Content calls move the reader
                // past the element themselves, so readerAdvanced skips the extra Read that would
                // otherwise pass over the next node. The loop ends at the end of the document or
                // once the product name, date and version are all known.
                do
                {
                    readerAdvanced = false;
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // Pattern guards are used because the element names come from settings and
                        // are not constants.
                        switch (xmlReader.Name)
                        {
                            case string productNameElementName
                                when productNameElementName == firmwareVersionXmlParserInformation.ProductNameElementName:
                                {
                                    // This will move the cursor after the read.
                                    productNameRead = xmlReader.ReadElementContentAsString();
                                    // Marks that the reader already sits on the node after the
                                    // product name element.
                                    readerAdvanced = true;
                                    break;
                                }
                            case string dateElementName
                                when dateElementName == firmwareVersionXmlParserInformation.DateElementName:
                                {
                                    // The year, month and day may appear in any order; each is
                                    // stored when its element is met.
                                    int? year = null;
                                    int? month = null;
                                    int? day = null;

                                    bool dateReaderAdvanced;
                                    // Runs until all three date parts are known or the reader
                                    // reaches the end of the document; it does not check for the
                                    // date element's end tag.
                                    do
                                    {
                                        dateReaderAdvanced = false;
                                        if (xmlReader.NodeType == XmlNodeType.Element)
                                        {
                                            switch (xmlReader.Name)
                                            {
                                                case string dateYearElementName
                                                    when dateYearElementName ==
                                                         firmwareVersionXmlParserInformation.DateYearElementName:
                                                    {
                                                        year = xmlReader.ReadElementContentAsInt();
                                                        dateReaderAdvanced = true;
                                                        break;
                                                    }
                                                case string dateMonthElementName
                                                    when dateMonthElementName ==
                                                         firmwareVersionXmlParserInformation.DateMonthElementName:
                                                    {
                                                        month = xmlReader.ReadElementContentAsInt();
                                                        dateReaderAdvanced = true;
                                                        break;
                                                    }
                                                case string dateDayElementName
                                                    when dateDayElementName ==
                                                         firmwareVersionXmlParserInformation.DateDayElementName:
                                                    {
                                                        day = xmlReader.ReadElementContentAsInt();
                                                        dateReaderAdvanced = true;
                                                        break;
                                                    }
                                            }
                                        }
                                    } while ((!year.HasValue || !month.HasValue || !day.HasValue) && (dateReaderAdvanced || xmlReader.Read()));

                                    // new DateTime throws ArgumentOutOfRangeException for an
                                    // impossible combination such as month 13 or day 30 in
                                    // February; if any part is missing, the folder's last write
                                    // time is used.
                                    releaseDate = year.HasValue && month.HasValue && day.HasValue
                                        ? new DateTime(year.Value, month.Value, day.Value)
                                        : lastModified;

                                    break;
                                }
                            case string versionElementName
                                when versionElementName == firmwareVersionXmlParserInformation.VersionElementName:
                                {
                                    // Only the major and minor components are read.
                                    int? major = null;
                                    int? minor = null;

                                    bool versionReaderAdvanced;
                                    // Runs until both components are known or the reader reaches
                                    // the end of the document, in the same way as the date loop.
                                    do
                                    {
                                        versionReaderAdvanced = false;
                                        if (xmlReader.NodeType == XmlNodeType.Element)
                                        {
                                            switch (xmlReader.Name)
                                            {
                                                case string versionMajorComponentElementName
                                                    when versionMajorComponentElementName ==
                                                         firmwareVersionXmlParserInformation
                                                             .VersionMajorComponentElementName:
                                                    {
                                                        major = xmlReader.ReadElementContentAsInt();
                                                        versionReaderAdvanced = true;
                                                        break;
                                                    }
                                                case string versionMinorComponentElementName
                                                    when versionMinorComponentElementName ==
                                                         firmwareVersionXmlParserInformation
                                                             .VersionMinorComponentElementName:
                                                    {
                                                        minor = xmlReader.ReadElementContentAsInt();
                                                        versionReaderAdvanced = true;
                                                        break;
                                                    }
                                            }
                                        }
                                    } while ((!major.HasValue || !minor.HasValue) && (versionReaderAdvanced || xmlReader.Read()));

                                    // With either component missing the version stays null. Major
                                    // 3 and minor 1 give Version 3.1, whose build and revision are
                                    // undefined, so it compares below 3.1.0.
                                    if (major.HasValue && minor.HasValue)
                                    {
                                        overallFirmwareVersion = new Version(major.Value, minor.Value);
                                    }

                                    break;
                                }
                        }
                    }
                } while ((readerAdvanced || xmlReader.Read()) && (productNameRead == null || !releaseDate.HasValue ||
                                                                         overallFirmwareVersion == null));

                // Closed explicitly here; the using block disposes the reader again afterwards.
                xmlReader.Close();

                // The folder name replaces a missing product name, and the last write time
                // replaces a missing date.
                return new FirmwarePackageInformation(productNameRead ?? productName,
                    overallFirmwareVersion, releaseDate.HasValue ? releaseDate.Value : lastModified);
            }

            #endregion
        }

        /// <summary>
        /// An update is needed only when the source compares strictly greater. A higher version
        /// wins first; with equal versions, a later source release date still wins, and equal
        /// packages leave the target alone.
        /// </summary>
        [return: NotNull]
        private static bool DoesTargetFirmwarePackageNeedUpdating(
            in FirmwarePackageInformation sourceFirmwarePackageInformation,
            in FirmwarePackageInformation targetFirmwarePackageInformation) =>
            sourceFirmwarePackageInformation > targetFirmwarePackageInformation;

        /// <summary>Checks to see if the target firmware directory needs to be updated.</summary>
        /// <param name="sourceFirmwarePackageDirectory">The path pointing to the source firmware directory.</param>
        /// <param name="targetFirmwarePackageDirectory">The path pointing to the target firmware directory.</param>
        /// <param name="systemExceptionHandler">Default if null passed in.</param>
        [return: NotNull]
        private static bool DoesTargetFirmwarePackageNeedUpdating([NotNull] string sourceFirmwarePackageDirectory,
            [NotNull] string targetFirmwarePackageDirectory,
            Func<SystemException, DialogResult> systemExceptionHandler = null)
        {
            // Both packages are parsed with the same element names, so source and target are read
            // the same way.
            var firmwareVersionXmlParserInformation = VersionXmlParserInformation.CreateFromSettings();

            // The source is parsed before the target; either Parse can throw if the handler
            // declines a retry.
            return DoesTargetFirmwarePackageNeedUpdating(Parse(sourceFirmwarePackageDirectory, firmwareVersionXmlParserInformation, systemExceptionHandler), Parse(targetFirmwarePackageDirectory, firmwareVersionXmlParserInformation, systemExceptionHandler));
        }

        /// <summary>Updates the target firmware package at the specified directory if it is out-of-date.</summary>
        /// <returns>The files that were copied from the update.</returns>
        private static IEnumerable<FileInfo> UpdateFirmwarePackage(
            [NotNull] DirectoryInfo sourceFirmwareDirectoryInformation,
            [NotNull] DirectoryInfo targetFirmwareDirectoryInformation,
            Func<SystemException, DialogResult> systemExceptionHandler = null)
        {
            // An existing target is replaced only when it is older. Every subdirectory and then
            // every file is deleted; All stops at the first deletion the user gives up on, and
            // copying happens only if every deletion succeeded. ToArray runs the deletions and
            // copies now instead of when the result is enumerated.
            if (targetFirmwareDirectoryInformation.Exists)
            {
                return DoesTargetFirmwarePackageNeedUpdating(sourceFirmwareDirectoryInformation.FullName,
                    targetFirmwareDirectoryInformation.FullName, systemExceptionHandler)
                    // Start the chain of updating here by attempting to delete the destination directories first. If it fails to delete, we would abort copying the source files over to it.
                    ? (targetFirmwareDirectoryInformation.EnumerateDirectories()
                                .All(targetFolderInformation =>
                                    DeleteDirectoryWhileHandlingSystemExceptions(targetFolderInformation)) &&
                            targetFirmwareDirectoryInformation.EnumerateFiles().All(targetFileInformation =>
                                DeleteFileWhileHandlingSystemExceptions(targetFileInformation))
                        ? CopyDirectory(sourceFirmwareDirectoryInformation, targetFirmwareDirectoryInformation.FullName)
                        : Enumerable.Empty<FileInfo>()).ToArray()
                    : Enumerable.Empty<FileInfo>();
            }
            else
            {
                // Only IOException is routed to the handler here; other exceptions propagate.
                // Declining returns false, so nothing is copied.
                bool CreateTargetDataDriectoruWhileHandlingSystemExceptions()
                {
                    try
                    {
                        targetFirmwareDirectoryInformation.Create();
                        return true;
                    }
                    catch (IOException ioException) when (systemExceptionHandler != null)
                    {
                        DialogResult userResponse = systemExceptionHandler(ioException);
                        if (userResponse == DialogResult.Retry || userResponse == DialogResult.Yes)
                        {
                            return CreateTargetDataDriectoruWhileHandlingSystemExceptions();
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                // A missing target is created and then filled; an empty array is returned if
                // creation is abandoned.
                return (CreateTargetDataDriectoruWhileHandlingSystemExceptions() ?
                    CopyDirectory(sourceFirmwareDirectoryInformation, targetFirmwareDirectoryInformation.FullName) :
                    Enumerable.Empty<FileInfo>()).ToArray();
            }

            // Deletes the whole subtree. Declining returns false, which stops the All chain and
            // blocks the copy.
            bool DeleteDirectoryWhileHandlingSystemExceptions(DirectoryInfo directoryInformation)
            {
                try
                {
                    directoryInformation.Delete(true);
                    return true;
                }
                catch (SystemException systemException) when (systemExceptionHandler != null)
                {
                    var userResponse = systemExceptionHandler(systemException);
                    if (userResponse == DialogResult.Retry || userResponse == DialogResult.Yes)
                    {
                        return DeleteDirectoryWhileHandlingSystemExceptions(directoryInformation);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // Retries by recursion like the other helpers, but declining returns false instead of
            // throwing.
            bool DeleteFileWhileHandlingSystemExceptions(FileInfo fileInformation)
            {
                try
                {
                    fileInformation.Delete();
                    return true;
                }
                catch (SystemException systemException) when (systemExceptionHandler != null)
                {
                    // An access failure is rewrapped with a message naming the file and explaining
                    // why it must be deleted, and the original exception is kept as the inner
                    // exception, so the handler can show it to the user.
                    if (systemException is UnauthorizedAccessException)
                    {
                        systemException = new UnauthorizedAccessException(
                            $"{string.Format(ASecurtiyIssuePreventedTheDeletionOfTheFileFormatStringMessage, fileInformation.FullName)}\r\n\r\n{FirmwareFileDeletionRequirementExplanationMessage}",
                            systemException);
                    }

                    var userResponse = systemExceptionHandler(systemException);
                    if (userResponse == DialogResult.Retry || userResponse == DialogResult.Yes)
                    {
                        return DeleteFileWhileHandlingSystemExceptions(fileInformation);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // CopyTo without an overwrite flag throws IOException if the destination exists, which
            // is why the target is emptied first. Declining returns null, and CopyDirectory
            // filters that out.
            FileInfo CopyFileWhileHandlingSystemExceptions(FileInfo sourceFileInformation, string destinationFilePath)
            {
                try
                {
                    return sourceFileInformation.CopyTo(destinationFilePath);
                }
                catch (SystemException systemException) when (systemExceptionHandler != null)
                {
                    var userResponse = systemExceptionHandler(systemException);
                    if (userResponse == DialogResult.Retry || userResponse == DialogResult.Yes)
                    {
                        return CopyFileWhileHandlingSystemExceptions(sourceFileInformation, destinationFilePath);
                    }

                    return null;
                }
            }

            // Directly copies the files within a folder information instance to the desintation folder.
            IEnumerable<FileInfo> CopyDirectory(DirectoryInfo sourceDirectoryInformation,
                [NotNull] string targetDirectory)
            {
                // Subdirectories are created and filled depth first, before the files at this
                // level are copied. Failures in Directory.CreateDirectory here are not routed
                // through the handler.
                foreach (var sourceDirectory in sourceDirectoryInformation.EnumerateDirectories())
                {
                    string targetSubdirectory = Path.Combine(targetDirectory, sourceDirectory.Name);
                    Directory.CreateDirectory(targetSubdirectory);
                    CopyDirectory(sourceDirectory, targetSubdirectory);
                }

                // Returns a file information instance for each reference to show what files were copied.
                return sourceDirectoryInformation.EnumerateFiles().Select(sourceFileInformation =>
                    CopyFileWhileHandlingSystemExceptions(sourceFileInformation,
                        Path.Combine(targetDirectory, sourceFileInformation.Name)))
                    .Where(destinationFileInformation => destinationFileInformation != null).ToArray();
            }
        }

        /// <summary>
        /// For each folder name, pairs the folder under the source directory with the one under the
        /// target directory, updates or removes the target, and returns every copied file as one
        /// array. ToArray makes all of the work happen during this call, because SelectMany is
        /// lazy.
        /// </summary>
        internal static IEnumerable<FileInfo> SynchronizeTargetFirmwareDirectoryToSource(string sourceDataDirectory, string targetDataDirectory, IEnumerable<string> firmwareFolders, Func<SystemException, DialogResult> systemExceptionHandler = null)
        {
            // The DirectoryInfo constructor only checks the form of the path, for example invalid
            // characters, and does not touch the disk; a declined retry returns null, and that
            // folder is skipped.
            DirectoryInfo AttemptDirectoryInfoConstruction(string directory)
            {
                try
                {
                    return new DirectoryInfo(directory);
                }
                catch (SystemException systemException) when (systemExceptionHandler != null)
                {
                    var userResponse = systemExceptionHandler(systemException);
                    if (userResponse == DialogResult.Retry || userResponse == DialogResult.Yes)
                    {
                        return AttemptDirectoryInfoConstruction(directory);
                    }

                    return null;
                }
            }

            return firmwareFolders.SelectMany(firmwareFolder =>
            {
                DirectoryInfo sourceFirmwareDirectoryInformation = AttemptDirectoryInfoConstruction(Path.Combine(sourceDataDirectory, firmwareFolder)),
                    targetFirmwareDirectoryInformation =
                        AttemptDirectoryInfoConstruction(Path.Combine(targetDataDirectory, firmwareFolder));

                // A source folder that exists is always pushed to the target, whether or not the
                // target exists yet.
                if (sourceFirmwareDirectoryInformation?.Exists == true && targetFirmwareDirectoryInformation != null)
                {
                    return UpdateFirmwarePackage(sourceFirmwareDirectoryInformation, 
                        targetFirmwareDirectoryInformation, systemExceptionHandler);
                }

                // Reached with a non-null target only when the source folder does not exist; the
                // target folder, if present, is then deleted recursively.
                if (sourceFirmwareDirectoryInformation != null && targetFirmwareDirectoryInformation?.Exists == true)
                {
                    // Declining a retry leaves the folder in place without rethrowing.
                    void AttemptToDeleteDirectoryDueToSourceLacking()
                    {
                        try
                        {
                            targetFirmwareDirectoryInformation.Delete(true);
                        }
                        catch (SystemException systemException) when (systemExceptionHandler != null)
                        {
                            DialogResult userResponse = systemExceptionHandler(systemException);
                            if (userResponse == DialogResult.Retry || userResponse == DialogResult.Yes)
                            {
                                AttemptToDeleteDirectoryDueToSourceLacking();
                            }
                        }
                    }

                    AttemptToDeleteDirectoryDueToSourceLacking();
                }

                // Deletions and skipped folders add no files to the result.
                return Enumerable.Empty<FileInfo>();
            }).ToArray();
        }
    }
}
