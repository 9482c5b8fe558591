/*
 * Loads translation strings from the Language.xml files under a Languages folder into one
 * DataTable, with the dotted Name key in the first column and one column per language, and answers
 * lookups from it. The single shared Instance builds the table unfiltered when first used, and
 * CreateDataTable rebuilds it when a filter on the first two dot-separated parts of the name is
 * chosen, gathering the filter lists as it goes. GetTagFromName reads the current language's
 * column and adds any name it cannot find. WriteXML writes each language column back to its file
 * and keeps the entries a filter hid. The CSV and Excel methods replace the whole table from a
 * file or write the whole table out to one.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System;
using System.Text;

namespace CatCommon.LanguageData
{
	public class LanguageData
	{
		#region Member Variables

		/// <summary>
		/// Set from Control.xml by CreateDataTable or through CurrentLanguage; names the column
		/// GetTagFromName reads and the folder AddMissingTranslation writes to.
		/// </summary>
		private string mszCurrentLanguage;
		/// <summary>
		/// Language names in table column order, skipping the key column; cleared and refilled
		/// whenever the table is rebuilt.
		/// </summary>
		List<string> mszLanguageList;
		/// <summary>
		/// Distinct first name segments in first-seen order, compared ignoring case.
		/// </summary>
		List<string> mszLevel1FilterList;
		/// <summary>
		/// Distinct second name segments of names whose first segment matches the chosen level-1
		/// filter.
		/// </summary>
		List<string> mszLevel2FilterList;

		#endregion

		#region Constructors

		/// <summary>
		/// Column 0 holds the name and the rest hold languages; CreateDataTable always keys the
		/// table on Name, but the imports key it only when a header reads "Name".
		/// </summary>
		private DataTable mDataTable;

		private static LanguageData mInstance;

		/// <summary>
		/// Created on first read, so the first caller pays for the folder scan and the file reads
		/// in the constructor.
		/// </summary>
		public static LanguageData Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new LanguageData();
				}

				return mInstance;
			}
		}

		private LanguageData()
		{
			mDataTable = new DataTable();
			mszLanguageList = new List<string>();
			mszLevel1FilterList = new List<string>();
			mszLevel2FilterList = new List<string>();
			// "ALL" at both levels loads every entry with no filter.
			CreateDataTable("ALL", "ALL");
		}

		#endregion

		#region Properties

		public int RowCount
		{
			get { return mDataTable.Rows.Count; }
		}

		public int ColumnCount
		{
			get { return mDataTable.Columns.Count; }
		}

		/// <summary>
		/// In a table built by CreateDataTable, index 0 is "Name" and later indexes are language
		/// names.
		/// </summary>
		public string ColumnAtIndex(int nIndex)
		{
			return mDataTable.Columns[nIndex].ColumnName;
		}

		#endregion

		#region Methods

		private static readonly object mGetTagLock = new object();

		/// <summary>
		/// Finds the current language's column and the row whose name matches ignoring case, then
		/// returns that cell. If the language has no column, it returns szDefault and adds nothing.
		/// If the name is missing, it adds a row, saves it and returns szDefault.
		/// </summary>
		public string GetTagFromName(string szName, string szDefault)
		{
			// Forms call this from worker threads too; one caller at a time changes the table and
			// rewrites the files.
			lock (mGetTagLock)
			{
				var languageColumn = mDataTable
					.Columns
					.Cast<DataColumn>()
					.SingleOrDefault(column => string.Equals(column.ColumnName, mszCurrentLanguage, StringComparison.OrdinalIgnoreCase));
				if (languageColumn == null)
				{
					return szDefault;
				}

				var sourceRow = mDataTable
					.Rows
					.Cast<DataRow>()
					.SingleOrDefault(row => string.Equals(row[0]?.ToString(), szName, StringComparison.OrdinalIgnoreCase));
				if (sourceRow == null)
				{
					var columns = mDataTable.Columns;
					// With columns Name, English and French, a missing "Main.Title" becomes
					// {"Main.Title", def, def}, one default for each language column.
					var rowValues = new[] { szName }
						.Concat(Enumerable.Range(1, columns.Count - 1).Select(columnIndex => szDefault))
						.ToArray();
					sourceRow = mDataTable.Rows.Add(rowValues);
					// Saves the new row to every language's file at once, so the name persists
					// before anyone translates it.
					WriteXML();
				}

				// A language that lacked this name when the table was loaded holds DBNull, which
				// ToString turns into "".
				return sourceRow[languageColumn].ToString();
			}
		}

		/// <summary>
		/// Adds one name and value to Missing.xml in the current language's folder, first creating
		/// a file that holds only the language header. Failures are logged rather than thrown.
		/// </summary>
		private void AddMissingTranslation(string szName, string szValue)
		{
			try
			{
				string szFileName = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Languages") + @"\" + mszCurrentLanguage + @"\" + "Missing.xml";
				if (!File.Exists(szFileName))
				{
					string szContents = string.Format(@"<?xml version=""1.0"" encoding=""utf-8""?>" + Environment.NewLine + @"<Fields>" + Environment.NewLine + @"<Language><![CDATA[{0}]]></Language>" + Environment.NewLine + @"</Fields>", mszCurrentLanguage);
					File.WriteAllText(szFileName, szContents); //$NON-NLS-1$
				}

				LanguageXml languageXml = new LanguageXml();
				languageXml.Read(szFileName);
				languageXml.Add(new LanguageTranslation(szName, szValue));
				languageXml.Write(szFileName);
				// Sort gets the file path after Write, so it works on what was just written.
				languageXml.Sort(szFileName);
			}
			catch (Exception ex)
			{
				ExceptionLog.ExceptionLog.Instance.Write("LanguageData.AddMissingTranslation", ex);
			}
		}

		/// <summary>
		/// Rebuilds the table and the filter lists from disk. An empty text or "ALL" at a level
		/// means no filter at that level. Only the first Language.xml found supplies rows, so names
		/// that exist only in later files are dropped. Which file comes first depends on
		/// Directory.GetFiles order, not on the current language.
		/// </summary>
		public void CreateDataTable(string szLevel1Text, string szLevel2Text)
		{
			try
			{
				bool blLevel1Text = string.IsNullOrEmpty(szLevel1Text) || string.Compare(szLevel1Text, "ALL", true) == 0;
				bool blLevel2Text = string.IsNullOrEmpty(szLevel2Text) || string.Compare(szLevel2Text, "ALL", true) == 0;

				// The key is cleared before the columns, because a column that is part of the
				// primary key cannot be removed.
				mDataTable.PrimaryKey = null;
				mDataTable.Clear();
				mDataTable.Columns.Clear();
				mszLanguageList.Clear();
				mszLevel1FilterList.Clear();
				mszLevel2FilterList.Clear();

				string szLanguagesFolder = System.IO.Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Languages");

				ControlXml controlXml = new ControlXml();
				string szControlFileName = Path.Combine(szLanguagesFolder, "Control.xml"); //$NON-NLS-1$
				controlXml.Read(szControlFileName);
				mszCurrentLanguage = controlXml.Current;
				string szCurrentLanguageFolder = Path.Combine(szLanguagesFolder, mszCurrentLanguage);

				if (!System.IO.Directory.Exists(szCurrentLanguageFolder))
				{
					System.IO.Directory.CreateDirectory(szCurrentLanguageFolder);
				}

				// An empty Language.xml for the current language is created so the search below
				// always finds at least one file for it.
				if (!File.Exists(Path.Combine(szCurrentLanguageFolder, "Language.xml")))
				{
					string szContents = string.Format(@"<?xml version=""1.0"" encoding=""utf-8""?>" + Environment.NewLine + @"<Fields>" + Environment.NewLine + @"<Language>{0}</Language>" + Environment.NewLine + @"</Fields>", mszCurrentLanguage);
					File.WriteAllText(Path.Combine(szCurrentLanguageFolder, "Language.xml"), szContents); //$NON-NLS-1$
				}

				string[] lstFiles;

				try
				{
					// Searches every subfolder, so each language folder adds one column.
					lstFiles = System.IO.Directory.GetFiles(szLanguagesFolder, "Language.xml", System.IO.SearchOption.AllDirectories);
				}
				catch (Exception ex)
				{
					ExceptionLog.ExceptionLog.Instance.Write("LanguageData.CreateDataTable2", ex);
					return;
				}

				bool blIsFirstFile = true;

				foreach (string szFile in lstFiles)
				{
					LanguageXml languageXml = new LanguageXml();
					languageXml.Read(szFile);

					if (blIsFirstFile)
					{
						var dataColumn = new DataColumn("Name");
						var dataColumn1 = new DataColumn(languageXml.Language);
						mDataTable.Columns.Add(dataColumn);
						mDataTable.Columns.Add(dataColumn1);
						mszLanguageList.Add(languageXml.Language);
						// Keying on Name lets later files find rows with Rows.Find.
						mDataTable.PrimaryKey = new DataColumn[] { dataColumn };

						for (int nTranslation = 0; nTranslation < languageXml.TranslationCount; nTranslation++)
						{
							try
							{
								// "Main.Title.Text" gives level 1 "Main" and level 2 "Title"; a
								// name with no dot throws on index 1 and is logged and skipped.
								string szLevel1 = languageXml.TranslationAtIndex(nTranslation).Name.Split('.')[0];
								string szLevel2 = languageXml.TranslationAtIndex(nTranslation).Name.Split('.')[1];

								if (!mszLevel1FilterList.Contains(szLevel1, StringComparer.CurrentCultureIgnoreCase))
								{
									mszLevel1FilterList.Add(szLevel1);
								}

								// With filter "Main", names under "Help" still add to the level-1
								// list but produce no row.
								if (string.Compare(szLevel1Text, szLevel1, true) == 0 || blLevel1Text)
								{
									// Only the literal "ALL" skips this step; an empty or null
									// level-1 text fails the comparison and so gathers every
									// level-2 part.
									if (string.Compare(szLevel1Text, "ALL", true) != 0)
									{
										if (!mszLevel2FilterList.Contains(szLevel2, StringComparer.CurrentCultureIgnoreCase))
										{
											mszLevel2FilterList.Add(szLevel2);
										}
									}

									// A row is added only if both levels match or are unfiltered.
									if (string.Compare(szLevel2Text, szLevel2, true) == 0 || blLevel2Text)
									{
										System.Data.DataRow drRow = mDataTable.NewRow();
										drRow[dataColumn] = languageXml.TranslationAtIndex(nTranslation).Name;
										drRow[dataColumn1] = languageXml.TranslationAtIndex(nTranslation).Tag;
										mDataTable.Rows.Add(drRow);
									}
								}
							}
							catch (Exception ex)
							{
								ExceptionLog.ExceptionLog.Instance.Write("LanguageData.CreateDataTable3", ex);
							}
						}

						blIsFirstFile = false;
					}
					else
					{
						var dataColumn = new DataColumn(languageXml.Language);
						mDataTable.Columns.Add(dataColumn);
						mszLanguageList.Add(languageXml.Language);

						// Later files only fill cells for rows the first file created.
						for (int nTranslation = 0; nTranslation < languageXml.TranslationCount; nTranslation++)
						{
							try
							{
								string szTranslation = languageXml.TranslationAtIndex(nTranslation).Name;
								// Find matches on the Name key and ignores case, since the table
								// keeps the default case-insensitive setting.
								var row = mDataTable.Rows.Find(szTranslation);
								if (row == null)
								{
									// Names absent from the table, whether never in the first file
									// or left out by the filter, are skipped.
									continue;
								}

								row[dataColumn] = languageXml.TranslationAtIndex(nTranslation).Tag;
							}
							catch (Exception ex)
							{
								ExceptionLog.ExceptionLog.Instance.Write("LanguageData.CreateDataTable4", ex);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.ExceptionLog.Instance.Write("LanguageData.CreateDataTable", ex);
			}
		}

		/// <summary>
		/// Saves the current language to Control.xml, then writes each language column to
		/// Languages/&lt;column&gt;/Language.xml. Errors are logged, not thrown.
		/// </summary>
		public void WriteXML()
		{
			try
			{
				string szLanguagesFolder = System.IO.Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Languages");

				ControlXml controlXml = new ControlXml();
				controlXml.Current = mszCurrentLanguage;
				string szControlFileName = Path.Combine(szLanguagesFolder, "Control.xml"); //$NON-NLS-1$
				controlXml.Write(szControlFileName);

				for (int nColumn = 1; nColumn < mDataTable.Columns.Count; nColumn++)
				{
					LanguageXml languageXml = new LanguageXml();
					string szLanguageName = mDataTable.Columns[nColumn].ColumnName;
					languageXml.Language = szLanguageName;
					string szLanguageNameFileName = Path.Combine(szLanguagesFolder, szLanguageName, "Language.xml"); //$NON-NLS-1$

					// Compares ignoring case, so a file entry differing from a table name only in
					// case is not added a second time.
					HashSet<string> lstTableNames = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
					foreach (DataRow drRow in mDataTable.Rows)
					{
						// A DBNull cell is written as "".
						languageXml.Add(new LanguageTranslation(drRow[0].ToString(), drRow[nColumn].ToString()));
						lstTableNames.Add(drRow[0].ToString());
					}

					// With a filter active the table holds only the matching rows, so the file's other
					// entries are read back and kept.
					if (File.Exists(szLanguageNameFileName))
					{
						LanguageXml fileLanguageXml = new LanguageXml();
						fileLanguageXml.Read(szLanguageNameFileName);
						for (int nTranslation = 0; nTranslation < fileLanguageXml.TranslationCount; nTranslation++)
						{
							if (!lstTableNames.Contains(fileLanguageXml.TranslationAtIndex(nTranslation).Name))
							{
								languageXml.Add(fileLanguageXml.TranslationAtIndex(nTranslation));
							}
						}
					}

					languageXml.Write(szLanguageNameFileName);
					languageXml.Sort(szLanguageNameFileName);
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.ExceptionLog.Instance.Write("LanguageData.WriteXML", ex);
			}
		}

		/// <summary>
		/// Reads every line before touching the table, so a file that fails to parse leaves the
		/// current table as it was. The file is decoded as code page 1252.
		/// </summary>
		public void ReadCSV(string szFileName)
		{
			try
			{
				List<string[]> lstLines = new List<string[]>();
				using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(szFileName, System.Text.Encoding.GetEncoding(1252)) { Delimiters = new[] { "," }, HasFieldsEnclosedInQuotes = true, TrimWhiteSpace = false })
				{
					while (!parser.EndOfData)
					{
						lstLines.Add(parser.ReadFields());
					}
				}
				bool blFirstLine = true;

				// The table is rebuilt from the CSV alone; the header row sets the columns.
				mDataTable.PrimaryKey = null;
				mDataTable.Clear();
				mDataTable.Columns.Clear();
				mszLanguageList.Clear();
				mszLevel1FilterList.Clear();

				// Fields are split on commas outside quotes, as WriteCSV quotes them; a line with
				// more fields than headers throws and aborts the rest of the import.
				foreach (string[] szFields in lstLines)
				{
					if (blFirstLine)
					{
						foreach (string szField in szFields)
						{
							var dataColumn = new DataColumn(szField);
							mDataTable.Columns.Add(dataColumn);

							if (string.Compare(szField, "Name", true) == 0)
							{
								// A "Name" header becomes the key, so a later duplicate name
								// throws and stops the import.
								mDataTable.PrimaryKey = new DataColumn[] { dataColumn };
							}
							else
							{
								mszLanguageList.Add(szField);
							}
						}

						blFirstLine = false;
					}
					else
					{
						// A row with fewer fields than headers leaves its remaining cells DBNull.
						DataRow drRow = mDataTable.NewRow();
						int nFieldCount = 0;

						foreach (string szField in szFields)
						{
							if (nFieldCount == 0)
							{
								// Only the first field, the name, adds to the level-1 list.
								string szLevel1Text = szField.Split('.')[0];
								if (!mszLevel1FilterList.Contains(szLevel1Text, StringComparer.CurrentCultureIgnoreCase))
								{
									mszLevel1FilterList.Add(szLevel1Text);
								}
							}

							drRow[nFieldCount] = szField;
							nFieldCount++;
						}

						mDataTable.Rows.Add(drRow);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.ExceptionLog.Instance.Write("LanguageData.ReadCSV", ex);
			}
		}

		/// <summary>
		/// Uses Excel through COM automation: the first worksheet's used range, with row 1 as
		/// headers and the later rows as data. Header handling matches ReadCSV.
		/// </summary>
		public void ReadXLS(string szFileName)
		{
			try
			{
				Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
				excelApp.Visible = false;
				excelApp.DisplayAlerts = false;

				Microsoft.Office.Interop.Excel.Workbook excelWorkBook = null;
				excelWorkBook = excelApp.Workbooks.Open(szFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

				// Excel collections count from 1, so Sheets[1] is the first sheet.
				Microsoft.Office.Interop.Excel.Worksheet excelWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excelWorkBook.Sheets[1];
				Microsoft.Office.Interop.Excel.Range excelRange = excelWorkSheet.UsedRange;

				mDataTable.PrimaryKey = null;
				mDataTable.Clear();
				mDataTable.Columns.Clear();
				mszLanguageList.Clear();
				mszLevel1FilterList.Clear();

				// Create Columns
				for (int nColumn = 1; nColumn <= excelRange.Columns.Count; nColumn++)
				{
					// An empty header cell has a null Value, so ToString throws and the whole import
					// stops, leaving the table partly filled.
					string szField = excelRange.Cells[1, nColumn].Value.ToString();
					var dataColumn = new DataColumn(szField);
					mDataTable.Columns.Add(dataColumn);

					if (string.Compare(szField, "Name", true) == 0)
					{
						mDataTable.PrimaryKey = new DataColumn[] { dataColumn };
					}
					else
					{
						mszLanguageList.Add(szField);
					}

					Console.WriteLine("Header [{0},{1}] = {2}", 1, nColumn, excelRange.Cells[1, nColumn].Value.ToString());
				}

				// Create Rows
				for (int nRow = 2; nRow <= excelRange.Rows.Count; nRow++)
				{
					DataRow drRow = mDataTable.NewRow();
					int nFieldCount = 0;

					for (int nColumn = 1; nColumn <= excelRange.Columns.Count; nColumn++)
					{
						// An empty data cell (an empty translation) has a null Value and reads as "".
						string szField = Convert.ToString(excelRange.Cells[nRow, nColumn].Value);

						if (nFieldCount == 0)
						{
							string szLevel1Text = szField.Split('.')[0];
							if (!mszLevel1FilterList.Contains(szLevel1Text, StringComparer.CurrentCultureIgnoreCase))
							{
								mszLevel1FilterList.Add(szLevel1Text);
							}
						}

						drRow[nFieldCount] = szField;
						nFieldCount++;

						Console.WriteLine("Data [{0},{1}] = {2}", nRow, nColumn, szField);
					}

					mDataTable.Rows.Add(drRow);
				}

				// Closing the workbook and quitting Excel ends the hidden instance this method
				// started.
				excelWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
				excelApp.Quit();
			}
			catch (Exception ex)
			{
				ExceptionLog.ExceptionLog.Instance.Write("LanguageData.ReadXLS", ex);
			}
		}

		/// <summary>
		/// Writes a header line of column names and then one line per row. Every line ends with
		/// Environment.NewLine and the file is UTF-8.
		/// </summary>
		public void WriteCSV(string szFileName)
		{
			try
			{
				string szContents = string.Empty;

				foreach (DataColumn dcColumn in mDataTable.Columns)
				{
					szContents = szContents + ToCsvField(dcColumn.ColumnName);

					// With three columns, ordinals 0 and 1 are followed by a comma and ordinal 2
					// by a line break.
					if (dcColumn.Ordinal < mDataTable.Columns.Count - 1)
					{
						szContents = szContents + ",";
					}
					else
					{
						szContents = szContents + Environment.NewLine;
					}
				}

				foreach (DataRow drRow in mDataTable.Rows)
				{
					foreach (DataColumn dcColumn in mDataTable.Columns)
					{
						// A DBNull cell is written as an empty field.
						szContents = szContents + ToCsvField(drRow[dcColumn.Ordinal].ToString());

						if (dcColumn.Ordinal < mDataTable.Columns.Count - 1)
						{
							szContents = szContents + ",";
						}
						else
						{
							szContents = szContents + Environment.NewLine;
						}
					}
				}

				File.WriteAllText(szFileName, szContents, Encoding.UTF8);
			}
			catch (Exception ex)
			{
				ExceptionLog.ExceptionLog.Instance.Write("LanguageData.WriteCSV", ex);
			}
		}

		/// <summary>
		/// A field holding a comma, a quote or a line break is quoted, with its quotes doubled, so
		/// that ReadCSV reads it back as one field.
		/// </summary>
		private static string ToCsvField(string szField)
		{
			// a,b becomes "a,b" and say "hi" becomes "say ""hi"""; text with none of the four
			// characters is returned unchanged.
			return szField.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? szField : "\"" + szField.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// Fills a new workbook's first sheet through COM, with headers in row 1 and data from row
		/// 2 in column order, then saves it in the classic workbook format.
		/// </summary>
		public void WriteXLS(string szFileName)
		{
			try
			{
				Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
				excelApp.Visible = false;
				excelApp.DisplayAlerts = false;

				Microsoft.Office.Interop.Excel.Workbook excelWorkBook = null;
				excelWorkBook = excelApp.Workbooks.Add(Type.Missing);
				Microsoft.Office.Interop.Excel.Worksheet excelWorkSheet = null;
				excelWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excelWorkBook.Sheets[1];

				int nColumnCount = 1;
				int nRowCount = 1;

				// Create Columns
				foreach (DataColumn dcColumn in mDataTable.Columns)
				{
					excelWorkSheet.Cells[nRowCount, nColumnCount] = dcColumn.ColumnName;
					nColumnCount++;
				}

				nRowCount = 2;

				// Create Rows
				foreach (DataRow drRow in mDataTable.Rows)
				{
					nColumnCount = 1;
					foreach (DataColumn dcColumn in mDataTable.Columns)
					{
						// Cells are written as text, so every value lands in Excel as a string.
						excelWorkSheet.Cells[nRowCount, nColumnCount] = drRow[dcColumn.Ordinal].ToString();
						nColumnCount++;
					}

					nRowCount++;
				}

				excelWorkBook.SaveAs(szFileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal,
					null, null, false, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlShared, false, false,
					null, null, null);
				excelWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
				excelApp.Quit();
			}
			catch (Exception ex)
			{
				ExceptionLog.ExceptionLog.Instance.Write("LanguageData.WriteXLS", ex);
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The setter only changes which column GetTagFromName reads; the table is not reloaded,
		/// and WriteXML later stores the value in Control.xml.
		/// </summary>
		public string CurrentLanguage
		{
			get { return mszCurrentLanguage; }
			set { mszCurrentLanguage = value; }
		}

		/// <summary>
		/// The setter swaps the table without rebuilding the language or filter lists.
		/// </summary>
		public DataTable DataTable
		{
			get { return mDataTable; }
			set { mDataTable = value; }
		}

		#endregion

		/// <summary>
		/// Counts the language columns, not counting the Name key column.
		/// </summary>
		public int LanguageCount
		{
			get { return mszLanguageList.Count; }
		}

		public string Level1FilterAtIndex(int nIndex)
		{
			return mszLevel1FilterList[nIndex];
		}

		public int Level1FilterCount
		{
			get { return mszLevel1FilterList.Count; }
		}

		public string Level2FilterAtIndex(int nIndex)
		{
			return mszLevel2FilterList[nIndex];
		}

		public int Level2FilterCount
		{
			get { return mszLevel2FilterList.Count; }
		}

		/// <summary>
		/// Rebuilds only the level-2 list, from the first Language.xml found rather than from the
		/// table. An empty or "ALL" item takes every second segment. If no file is found, indexing
		/// lstFiles[0] throws and the outer catch logs it.
		/// </summary>
		public void CreateLevel2Filter(string szFilterItem)
		{
			try
			{
				mszLevel2FilterList.Clear();

				bool blLevel1Text = string.IsNullOrEmpty(szFilterItem) || string.Compare(szFilterItem, "ALL", true) == 0;

				string szLanguagesFolder = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Languages");

				string[] lstFiles;

				try
				{
					lstFiles = System.IO.Directory.GetFiles(szLanguagesFolder, "Language.xml", System.IO.SearchOption.AllDirectories);
				}
				catch (Exception ex)
				{
					ExceptionLog.ExceptionLog.Instance.Write("LanguageData.CreateDataTable2", ex);
					return;
				}

				LanguageXml languageXml = new LanguageXml();
				languageXml.Read(lstFiles[0]);

				for (int nTranslation = 0; nTranslation < languageXml.TranslationCount; nTranslation++)
				{
					try
					{
						// A name with no dot throws on index 1 and is logged and skipped.
						string[] szTranslationStrings = languageXml.TranslationAtIndex(nTranslation).Name.Split('.');

						if (string.Compare(szFilterItem, szTranslationStrings[0], true) == 0 || blLevel1Text)
						{
							if (!mszLevel2FilterList.Contains(szTranslationStrings[1], StringComparer.CurrentCultureIgnoreCase))
							{
								mszLevel2FilterList.Add(szTranslationStrings[1]);
							}

						}
					}
					catch (Exception ex)
					{
						ExceptionLog.ExceptionLog.Instance.Write("LanguageData.CreateDataTable3", ex);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.ExceptionLog.Instance.Write("LanguageData.CreateLevel2Filter", ex);
			}
		}

		/// <summary>
		/// Index 0 is the first language column, which is table column 1 in a table built by
		/// CreateDataTable.
		/// </summary>
		public string LanguageAtIndex(int nIndex)
		{
			return mszLanguageList[nIndex];
		}
	}
}
