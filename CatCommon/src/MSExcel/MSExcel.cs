/*
 * Converts a delimited text file into an Excel workbook saved beside it, by driving a hidden Excel
 * instance through COM interop. ReFormatCSV calls ProcessXL and then forces garbage collection so
 * the runtime wrappers for Excel's COM objects get finalized. ProcessXL picks the output format,
 * opens the text with a delimiter chosen from the current culture, saves under the same base name
 * and directory, then closes the workbook and quits Excel. Both methods log exceptions rather than
 * rethrow them.
 */
using System;
using System.IO;
using System.Reflection;


using Excel = Microsoft.Office.Interop.Excel;

using CatCommon.ExceptionLog;

namespace CatCommon.MSExcel
{
    public static class MSExcel
    {
        public static void ReFormatCSV(string szFileName, bool bIsExcel97_2003)
        {
            try
            {
                ProcessXL(szFileName, bIsExcel97_2003);
                // The first pass queues finalizers, the wait runs them, and the second pass
                // reclaims objects those finalizers released.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "MSExcel.ReFormatCSV",
                    ex);
            }

        }

        private static void ProcessXL(string szFileName, bool bIsExcel97_2003)
        {
            try
            {
                Excel.XlFileFormat nFormatType = Excel.XlFileFormat.xlOpenXMLWorkbook;
                string szExtension = ".xlsx";

                // Example: "report.csv" with the flag true is saved as "report.xls" in Excel
                // 97-2003 format; with false it becomes "report.xlsx".
                if (bIsExcel97_2003)
                {
                    nFormatType = Excel.XlFileFormat.xlExcel8;
                    szExtension = ".xls";
                }
                object misValue = Type.Missing;

                var oFile = new FileInfo(szFileName);

                string szToBeMoved = Path.GetFileNameWithoutExtension(szFileName);
                string szPath = Path.GetDirectoryName(szFileName);

                Excel.Application oExcel = new Excel.Application();
                oExcel.Visible = false;

                string szDirectorySeparator = Path.DirectorySeparatorChar.ToString();
                // Only the extension changes, so "C:\data\report.csv" yields
                // "C:\data\report.xlsx".
                string szNewName = szPath + szDirectorySeparator + szToBeMoved + szExtension;

                // tell excel what it is - semi colon or comma
                bool bSemiColon = false;
                bool bComma     = true;
                // Exactly one delimiter is enabled: semicolon when the culture's list separator is
                // ";", otherwise comma.
                if (System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator == ";")
                {
                    bSemiColon = true;
                    bComma = false;
                }

                // Local: true has Excel parse using local language settings, consistent with the
                // culture-based delimiter choice.
                oExcel.Workbooks.OpenText(szFileName,
                    Origin: Type.Missing,
                    StartRow: Type.Missing,
                    DataType: Excel.XlTextParsingType.xlDelimited,
                    TextQualifier: Excel.XlTextQualifier.xlTextQualifierDoubleQuote,
                    ConsecutiveDelimiter: false,
                    Tab: Type.Missing,
                    Semicolon: bSemiColon,
                    Comma: bComma,
                    Space: Type.Missing,
                    Other: Type.Missing,
                    OtherChar: Type.Missing,
                    FieldInfo: Type.Missing,
                    TextVisualLayout: Type.Missing,
                    DecimalSeparator: Type.Missing,
                    ThousandsSeparator: Type.Missing,
                    TrailingMinusNumbers: Type.Missing,
                    Local: true);

                // The Application was just created, so the opened text is its first workbook;
                // Excel collections are 1-based.
                oExcel.Workbooks[1].SaveAs(szNewName,
                    FileFormat: nFormatType,
                    Password: misValue,
                    WriteResPassword: misValue,
                    ReadOnlyRecommended: misValue,
                    CreateBackup: misValue,
                    AccessMode: Excel.XlSaveAsAccessMode.xlNoChange,
                    ConflictResolution: misValue,
                    AddToMru: misValue,
                    TextCodepage: misValue,
                    TextVisualLayout: misValue,
                    Local: true);          

                oExcel.Workbooks[1].Close(SaveChanges: Type.Missing, Filename: Type.Missing, RouteWorkbook: Type.Missing);
                oExcel.Quit( );
            }
            catch (Exception ex)
            {
                // Logging here lets ProcessXL return normally, so ReFormatCSV still runs its
                // collection passes.
                ExceptionLog.ExceptionLog.Instance.Write(
                    "Excel.ProcessXL",
                    ex);
            }
        }
    }

}
