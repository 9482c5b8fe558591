using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CatCommon.AssemblyManager
{
    public static class VersionXmlFinder
    {
        /// <summary>
        ///     Enumerates the version XML files present in a given folder hierarchy.
        /// </summary>
        /// <param name="rootSearchDirectory">The root search directory.</param>
        /// <param name="isRootVersionXmlFileExcluded">
        ///     if set to <see langword="true" />, the "Version.xml" file present in the root search
        ///     directory is excluded from the search. This file is supposed to store the Ediggerpro version.
        /// </param>
        public static IEnumerable<string> EnumerateVersionXmlFiles(string rootSearchDirectory,
                                                                   bool isRootVersionXmlFileExcluded = true)
        {
            // The search covers all subfolders. The root match compares directory strings exactly,
            // ignoring only case, so rootSearchDirectory must be given without a trailing
            // separator and in the same form the enumeration returns.
            return Directory.EnumerateFiles(rootSearchDirectory, "Version.xml", SearchOption.AllDirectories)
                            .Where(filePath => !isRootVersionXmlFileExcluded ||
                                               !string.Equals(Path.GetDirectoryName(filePath), rootSearchDirectory, StringComparison.OrdinalIgnoreCase));
        }
    }
}
