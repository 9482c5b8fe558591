using System.Diagnostics;
using System.Reflection;
using CatCommon.Exceptions;

namespace CatCommon.AssemblyManager
{
    public static class CopyrightTextGenerator
    {
        public enum CopyrightFormat
        {
            Block,
            SingleLine
        }

        private static string GenerateSingleLineCopyright(FileVersionInfo fileVersionInfo)
        {
            return fileVersionInfo.LegalCopyright + ".  " + Properties.Resources.AllRightsReserved +
                   "  " +
                   string.Format(Properties.Resources.XIsASubsidiaryOfYFormatString,
                       fileVersionInfo.CompanyName,
                       Properties.Resources.RentadexFullName);
        }

        /// <summary>
        /// Uses CRLF breaks, with a blank line before the subsidiary sentence.
        /// </summary>
        private static string GenerateBlockCopyright(FileVersionInfo fileVersionInfo)
        {
            return fileVersionInfo.LegalCopyright + "\r\n" +
                   Properties.Resources.AllRightsReserved + "\r\n\r\n" +
                   string.Format(Properties.Resources.XIsASubsidiaryOfYFormatString, fileVersionInfo.CompanyName,
                       Properties.Resources.RentadexFullName);
        }

        /// <summary>
        ///     Generates the copyright text.
        /// </summary>
        /// <param name="copyrightFormat">The copyright format.</param>
        /// <param name="executingAssembly">The assembly for which the copyright is generated.</param>
        public static string GenerateCopyrightText(CopyrightFormat copyrightFormat, Assembly executingAssembly = null)
        {
            // With no assembly given, this resolves to the assembly holding this class, not the
            // caller's assembly.
            executingAssembly = executingAssembly ?? Assembly.GetExecutingAssembly();
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(executingAssembly.Location);

            switch (copyrightFormat)
            {
                case CopyrightFormat.Block:
                    return GenerateBlockCopyright(fileVersionInfo);
                case CopyrightFormat.SingleLine:
                    return GenerateSingleLineCopyright(fileVersionInfo);
                default:
                    // Reached only for values outside the two named members, such as an integer
                    // cast to the enum.
                    throw new EnumValueNotSupportedException(copyrightFormat);
            }
        }
    }
}
