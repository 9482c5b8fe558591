// Stand-in for Microsoft Excel (Microsoft.Office.Interop.Excel): a workbook and its sheets. SaveAs
// and Save write the cells and the column number formats as SpreadsheetML XML, whatever the
// extension or file format asked for; Load reads that XML back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        #region Member Variables

        private const string mszSpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";

        private readonly Workbooks mOwner;
        private readonly Sheets mSheets = new Sheets();
        private string mszFullName;

        #endregion

        #region Constructors

        internal Workbook(Workbooks owner, string szFullName)
        {
            mOwner = owner;
            mszFullName = szFullName;
        }

        #endregion

        #region Properties

        public Sheets Sheets
        {
            get { return mSheets; }
        }

        #endregion

        #region Methods

        /// <summary>Writes the workbook to a file and makes it the workbook's file; only the file name is used.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // Only the file name is used here, and the file always holds this XML, whereas Excel
            // writes the FileFormat asked for (a zipped package for xlOpenXMLWorkbook, a binary
            // file for xlExcel8).
            mszFullName = Path.GetFullPath(Convert.ToString(Filename));
            Write(mszFullName);
        }

        /// <summary>Writes the workbook to the file it was opened from or last saved as.</summary>
        public void Save()
        {
            Write(mszFullName);
        }

        /// <summary>Closes the workbook, saving it first when SaveChanges is true (to Filename when given).</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // When SaveChanges is omitted or null, the workbook closes unsaved and no one is
            // asked, whereas Excel asks the user whether to save a changed workbook.
            if (SaveChanges is bool bSaveChanges && bSaveChanges)
            {
                if (Filename is string szFileName && szFileName.Length > 0)
                {
                    mszFullName = Path.GetFullPath(szFileName);
                }

                Write(mszFullName);
            }

            mOwner.Remove(this);
        }

        private void Write(string szFileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize };
            using (XmlWriter writer = XmlWriter.Create(szFileName, settings))
            {
                writer.WriteStartDocument();
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("Workbook", mszSpreadsheetNamespace);
                writer.WriteAttributeString("xmlns", "ss", null, mszSpreadsheetNamespace);

                // One style per column number format, named after its sheet and column.
                writer.WriteStartElement("Styles", mszSpreadsheetNamespace);
                for (int nSheet = 1; nSheet <= mSheets.Count; nSheet++)
                {
                    foreach (KeyValuePair<int, string> columnFormat in mSheets.WorksheetAt(nSheet).ColumnFormats)
                    {
                        writer.WriteStartElement("Style", mszSpreadsheetNamespace);
                        writer.WriteAttributeString("ID", mszSpreadsheetNamespace, StyleId(nSheet, columnFormat.Key));
                        writer.WriteStartElement("NumberFormat", mszSpreadsheetNamespace);
                        writer.WriteAttributeString("Format", mszSpreadsheetNamespace, columnFormat.Value);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();

                for (int nSheet = 1; nSheet <= mSheets.Count; nSheet++)
                {
                    Worksheet worksheet = mSheets.WorksheetAt(nSheet);
                    writer.WriteStartElement("Worksheet", mszSpreadsheetNamespace);
                    writer.WriteAttributeString("Name", mszSpreadsheetNamespace, worksheet.Name);
                    writer.WriteStartElement("Table", mszSpreadsheetNamespace);

                    foreach (KeyValuePair<int, string> columnFormat in worksheet.ColumnFormats)
                    {
                        writer.WriteStartElement("Column", mszSpreadsheetNamespace);
                        writer.WriteAttributeString("Index", mszSpreadsheetNamespace, columnFormat.Key.ToString(CultureInfo.InvariantCulture));
                        writer.WriteAttributeString("StyleID", mszSpreadsheetNamespace, StyleId(nSheet, columnFormat.Key));
                        writer.WriteEndElement();
                    }

                    foreach (KeyValuePair<int, SortedDictionary<int, object>> row in worksheet.Rows)
                    {
                        writer.WriteStartElement("Row", mszSpreadsheetNamespace);
                        writer.WriteAttributeString("Index", mszSpreadsheetNamespace, row.Key.ToString(CultureInfo.InvariantCulture));
                        foreach (KeyValuePair<int, object> cell in row.Value)
                        {
                            // DateTime and bool values are not on this list, so they are written
                            // as String data and Load gives them back as text, whereas Excel
                            // stores a date as a number and a bool as Boolean.
                            bool bIsNumber = cell.Value is double || cell.Value is float || cell.Value is decimal ||
                                             cell.Value is int || cell.Value is long || cell.Value is short ||
                                             cell.Value is uint || cell.Value is ushort || cell.Value is byte;
                            writer.WriteStartElement("Cell", mszSpreadsheetNamespace);
                            writer.WriteAttributeString("Index", mszSpreadsheetNamespace, cell.Key.ToString(CultureInfo.InvariantCulture));
                            writer.WriteStartElement("Data", mszSpreadsheetNamespace);
                            writer.WriteAttributeString("Type", mszSpreadsheetNamespace, bIsNumber ? "Number" : "String");
                            writer.WriteString(Convert.ToString(cell.Value, CultureInfo.InvariantCulture));
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>Reads a SpreadsheetML workbook; rows, cells and columns without an index follow the one before.</summary>
        internal static Workbook Load(Workbooks owner, string szFileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(szFileName);
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace("ss", mszSpreadsheetNamespace);

            Dictionary<string, string> styleFormats = new Dictionary<string, string>();
            foreach (XmlElement style in document.SelectNodes("/ss:Workbook/ss:Styles/ss:Style", namespaceManager))
            {
                XmlElement numberFormat = style.SelectSingleNode("ss:NumberFormat", namespaceManager) as XmlElement;
                if (numberFormat != null)
                {
                    styleFormats[style.GetAttribute("ID", mszSpreadsheetNamespace)] = numberFormat.GetAttribute("Format", mszSpreadsheetNamespace);
                }
            }

            Workbook workbook = new Workbook(owner, szFileName);
            foreach (XmlElement worksheetElement in document.SelectNodes("/ss:Workbook/ss:Worksheet", namespaceManager))
            {
                Worksheet worksheet = new Worksheet(worksheetElement.GetAttribute("Name", mszSpreadsheetNamespace));

                int nColumn = 0;
                foreach (XmlElement column in worksheetElement.SelectNodes("ss:Table/ss:Column", namespaceManager))
                {
                    nColumn = NextIndex(column, nColumn);
                    if (styleFormats.TryGetValue(column.GetAttribute("StyleID", mszSpreadsheetNamespace), out string szFormat))
                    {
                        worksheet.ColumnFormats[nColumn] = szFormat;
                    }
                }

                int nRow = 0;
                foreach (XmlElement row in worksheetElement.SelectNodes("ss:Table/ss:Row", namespaceManager))
                {
                    nRow = NextIndex(row, nRow);
                    int nCell = 0;
                    foreach (XmlElement cell in row.SelectNodes("ss:Cell", namespaceManager))
                    {
                        nCell = NextIndex(cell, nCell);
                        XmlElement data = cell.SelectSingleNode("ss:Data", namespaceManager) as XmlElement;
                        if (data == null)
                        {
                            continue;
                        }

                        object value = data.GetAttribute("Type", mszSpreadsheetNamespace) == "Number"
                            ? (object)double.Parse(data.InnerText, CultureInfo.InvariantCulture)
                            : data.InnerText;
                        worksheet.SetCell(nRow, nCell, value);
                    }
                }

                workbook.Sheets.Add(worksheet);
            }

            return workbook;
        }

        private static int NextIndex(XmlElement element, int nPrevious)
        {
            string szIndex = element.GetAttribute("Index", mszSpreadsheetNamespace);
            return string.IsNullOrEmpty(szIndex) ? nPrevious + 1 : int.Parse(szIndex, CultureInfo.InvariantCulture);
        }

        private static string StyleId(int nSheet, int nColumn)
        {
            return string.Format(CultureInfo.InvariantCulture, "s{0}c{1}", nSheet, nColumn);
        }

        #endregion
    }

    /// <summary>The sheets of a workbook, 1-based.</summary>
    public class Sheets
    {
        private readonly List<Worksheet> mWorksheetList = new List<Worksheet>();

        public object this[object Index]
        {
            // Only a numeric index works here: a sheet name makes Convert.ToInt32 throw, whereas
            // Excel also finds a sheet by its name.
            get { return WorksheetAt(Convert.ToInt32(Index)); }
        }

        /// <summary>
        /// Count is internal, so code outside this assembly cannot read it, unlike Excel's public
        /// Sheets.Count.
        /// </summary>
        internal int Count
        {
            get { return mWorksheetList.Count; }
        }

        internal Worksheet WorksheetAt(int nIndex)
        {
            return mWorksheetList[nIndex - 1];
        }

        internal void Add(Worksheet worksheet)
        {
            mWorksheetList.Add(worksheet);
        }
    }
}
