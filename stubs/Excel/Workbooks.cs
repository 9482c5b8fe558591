// Stand-in for Microsoft Excel (Microsoft.Office.Interop.Excel): the collection of open workbooks,
// with Open (SpreadsheetML XML written by SaveAs), Add and OpenText (delimited text).
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        #region Member Variables

        private readonly List<Workbook> mWorkbookList = new List<Workbook>();

        #endregion

        #region Properties

        /// <summary>The workbook at a 1-based index, in the order the books were opened.</summary>
        public Workbook this[object Index]
        {
            get { return mWorkbookList[Convert.ToInt32(Index) - 1]; }
        }

        #endregion

        #region Methods

        /// <summary>Opens a workbook saved by <see cref="Workbook.SaveAs"/>; the other arguments are not used.</summary>
        public Workbook Open(object Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            string szFileName = Path.GetFullPath(Convert.ToString(Filename));
            Workbook workbook = Workbook.Load(this, szFileName);
            mWorkbookList.Add(workbook);
            return workbook;
        }

        /// <summary>Adds a new workbook with one empty sheet; a template is not used.</summary>
        public Workbook Add(object Template)
        {
            Workbook workbook = new Workbook(this, null);
            workbook.Sheets.Add(new Worksheet("Sheet1"));
            mWorkbookList.Add(workbook);
            return workbook;
        }

        /// <summary>
        /// Opens a delimited text file as a new workbook: each line is a row and each field a cell,
        /// split on the delimiters whose flags are true (Tab, Semicolon, Comma, Space, Other with
        /// OtherChar). Fields are kept as text; with the double-quote qualifier a field in quotes is
        /// read whole. Empty fields leave their cells empty. A first line "sep=..." is the
        /// delimiter hint of a CSV file, not data, and is skipped.
        /// </summary>
        public void OpenText(string Filename, object Origin, object StartRow, XlTextParsingType DataType,
            XlTextQualifier TextQualifier, object ConsecutiveDelimiter, object Tab, object Semicolon, object Comma,
            object Space, object Other, object OtherChar, object FieldInfo, object TextVisualLayout,
            object DecimalSeparator, object ThousandsSeparator, object TrailingMinusNumbers, object Local)
        {
            List<char> delimiterList = new List<char>();
            if (IsTrue(Tab)) delimiterList.Add('\t');
            if (IsTrue(Semicolon)) delimiterList.Add(';');
            if (IsTrue(Comma)) delimiterList.Add(',');
            if (IsTrue(Space)) delimiterList.Add(' ');
            if (IsTrue(Other) && OtherChar is string szOtherChar && szOtherChar.Length > 0) delimiterList.Add(szOtherChar[0]);

            StringSplitOptions splitOptions = IsTrue(ConsecutiveDelimiter) ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None;

            string szFileName = Path.GetFullPath(Filename);
            string[] lstLines = File.ReadAllLines(szFileName);
            int nFirstLine = lstLines.Length > 0 && lstLines[0].StartsWith("sep=", StringComparison.OrdinalIgnoreCase) ? 1 : 0;

            Worksheet worksheet = new Worksheet(Path.GetFileNameWithoutExtension(szFileName));
            for (int nLine = nFirstLine; nLine < lstLines.Length; nLine++)
            {
                string[] szFields = TextQualifier == XlTextQualifier.xlTextQualifierDoubleQuote
                    ? SplitQuoted(lstLines[nLine], delimiterList)
                    : lstLines[nLine].Split(delimiterList.ToArray(), splitOptions);
                for (int nField = 0; nField < szFields.Length; nField++)
                {
                    worksheet.SetCell(nLine - nFirstLine + 1, nField + 1, szFields[nField]);
                }
            }

            Workbook workbook = new Workbook(this, szFileName);
            workbook.Sheets.Add(worksheet);
            mWorkbookList.Add(workbook);
        }

        internal void Remove(Workbook workbook)
        {
            mWorkbookList.Remove(workbook);
        }

        internal void CloseAll()
        {
            mWorkbookList.Clear();
        }

        /// <summary>The fields of one line, where a field in double quotes keeps its delimiters.</summary>
        private static string[] SplitQuoted(string szLine, List<char> delimiterList)
        {
            using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(szLine))
                   { Delimiters = delimiterList.ConvertAll(cDelimiter => cDelimiter.ToString()).ToArray(), HasFieldsEnclosedInQuotes = true, TrimWhiteSpace = false })
            {
                return parser.ReadFields() ?? new string[0];
            }
        }

        private static bool IsTrue(object value)
        {
            return value is bool bValue && bValue;
        }

        #endregion
    }
}
