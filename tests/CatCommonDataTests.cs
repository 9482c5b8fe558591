/*
 * Checks CatCommon's data handling against the data folder the test environment prepares. It
 * covers the start-up copy of the shipped data into the user's folder and the registry defaults,
 * the lookup in the language files and their XLS and CSV round trips, the reformat of a CSV into a
 * workbook, and the e-mail worker sending to a local SMTP listener. The tests share CatCommon's
 * singletons (CatRegistry, LanguageData) and one data folder, so the class belongs to the
 * "CatCommon data" collection, and xUnit does not run it in parallel with the other classes of
 * that collection. Two helpers give each test a new temp folder and a text snapshot of a DataTable
 * that sets can compare.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CatCommon;
using CatCommon.CatRegistry;
using CatCommon.CommonData;
using CatCommon.Email;
using CatCommon.LanguageData;
using Excel = Microsoft.Office.Interop.Excel;
using Xunit;

namespace CatSuite.Tests
{
    /// <summary>Start-up data sync, language files and the Excel jobs; they share CatCommon's data folder and singletons.</summary>
    [Collection("CatCommon data")]
    public class CatCommonDataTests
    {
        /// <summary>
        /// The folder the programs write their data to. Shipped files are checked under it by their
        /// path relative to SourceDataDirectory.
        /// </summary>
        private static readonly string UserDataFolder = FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData);

        [Fact]
        public void StartUpCopiesTheShippedDataKeepsWhatTheProgramsWriteAndCreatesRegistryDefaults()
        {
            // TestEnvironment installed the data and started on an empty home folder, as a first
            // start of a program does.
            string source = FileManagement.SourceDataDirectory;
            Assert.True(Directory.Exists(source), "scripts/install-data.sh did not install " + source);
            CatRegistry registry = CatRegistry.Instance;
            // Each shipped file must exist at the same relative path. Substring(source.Length + 1)
            // drops the source folder and the separator after it, so source +
            // "/Languages/English/Language.xml" maps to "Languages/English/Language.xml" under the
            // user folder.
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                Assert.True(File.Exists(Path.Combine(UserDataFolder, file.Substring(source.Length + 1))), file);
            }
            // A file could exist and still be empty, so one binary file is compared byte for byte
            // with its shipped copy.
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "C6748", "bt.bin")), File.ReadAllBytes(Path.Combine(UserDataFolder, "C6748", "bt.bin")));

            // Each Get call below takes text by ref, returns true when it finds the setting, and
            // writes the stored value into text.
            string text = null;
            Assert.Equal(DateFormat.DDMMYYYY, registry.GetDateFormat());
            Assert.Equal(DepthFormat.centimetres, registry.GetDepthFormat());
            Assert.True(registry.GetKmlIconName(ref text));
            Assert.Equal("wht-pushpin", text);
            Assert.True(registry.GetMessagePadInformationColourGreen(ref text));
            Assert.Equal("156", text);

            // A later start keeps what the programs wrote (listed files and folders, a language file
            // rewritten since), deletes anything else, and brings back a shipped file that is gone.
            string english = Path.Combine(UserDataFolder, "Languages", "English", "Language.xml");
            // Each change sets up one case that the assertions check after Create: a kept file
            // that was edited, a listed file at the top level, a file in a listed folder, a stray
            // file, a stray folder, and a shipped file that was deleted.
            File.AppendAllText(english, "<!-- edited -->");
            File.WriteAllText(Path.Combine(UserDataFolder, "DataImport.xml"), "<Data />");
            Directory.CreateDirectory(Path.Combine(UserDataFolder, "Logs"));
            File.WriteAllText(Path.Combine(UserDataFolder, "Logs", "10C4AB12.log"), "log");
            File.WriteAllText(Path.Combine(UserDataFolder, "Stray.txt"), "stray");
            Directory.CreateDirectory(Path.Combine(UserDataFolder, "Languages", "Stray"));
            File.Delete(Path.Combine(UserDataFolder, "Png.xml"));
            // A newer firmware package whose version file has no whitespace between elements stays.
            string firmware = Path.Combine(UserDataFolder, "C6747", "Version.xml");
            // Minor 11 is the marker the assertion after Create looks for. If the shipped copy had
            // replaced this file, the marker would be gone.
            File.WriteAllText(firmware, "<ProductDetails><ProductName>C6747</ProductName><Version><Major>2</Major><Minor>11</Minor></Version>" +
                "<Date><Year>2024</Year><Month>3</Month><Day>1</Day></Date></ProductDetails>");

            // Create runs the start-up sync again on the same folder, as a later start of a
            // program does.
            registry.Create();

            Assert.Contains("<Minor>11</Minor>", File.ReadAllText(firmware));

            // The appended comment is still at the end, so the edited language file was kept and
            // not recopied.
            Assert.EndsWith("<!-- edited -->", File.ReadAllText(english));
            Assert.True(File.Exists(Path.Combine(UserDataFolder, "DataImport.xml")));
            Assert.True(File.Exists(Path.Combine(UserDataFolder, "Logs", "10C4AB12.log")));
            Assert.False(File.Exists(Path.Combine(UserDataFolder, "Stray.txt")));
            Assert.False(Directory.Exists(Path.Combine(UserDataFolder, "Languages", "Stray")));
            Assert.True(File.Exists(Path.Combine(UserDataFolder, "Png.xml")));
        }

        [Fact]
        public void GetTagFromNameReturnsTheStoredTextAndAddsAnUnknownNameToEveryLanguageFile()
        {
            // Instance is shared with the other tests. The expected text is the English one, so
            // the current language is asserted first.
            LanguageData languageData = LanguageData.Instance;
            Assert.Equal("English", languageData.CurrentLanguage);
            // A name that is already stored returns its stored text, and the default passed with
            // it is ignored.
            Assert.Equal("KML Options", languageData.GetTagFromName("CatManager.KMLOptionsForm.Text", "Other default"));

            // The GUID suffix makes the name new on every run, so the add path is taken even
            // though the language files remain from earlier tests.
            string name = "CatSuite.Tests.Unknown" + Guid.NewGuid().ToString("N");
            Assert.Equal("Default text", languageData.GetTagFromName(name, "Default text"));
            foreach (string language in new[] { "English", "Deutsch" })
            {
                // Each language file is read back from disk, so the checks see what was written
                // and not the table in memory.
                var languageXml = new LanguageXml();
                languageXml.Read(Path.Combine(UserDataFolder, "Languages", language, "Language.xml"));
                var names = Enumerable.Range(0, languageXml.TranslationCount).Select(index => languageXml.TranslationAtIndex(index)).ToList();
                Assert.Contains(names, translation => translation.Name == name && translation.Tag == "Default text");
                Assert.Contains(names, translation => translation.Name == "CatManager.KMLOptionsForm.Text");
                // The names in the file must be in current-culture order, so the new name sits in
                // its sorted place among the others.
                Assert.Equal(names.Select(translation => translation.Name).OrderBy(text => text, StringComparer.CurrentCulture), names.Select(translation => translation.Name));
            }
        }

        [Fact]
        public void XlsAndCsvExportsReadBackAsTheSameTranslations()
        {
            LanguageData languageData = LanguageData.Instance;
            // A text holding commas and quotes stays one field of the CSV file.
            languageData.GetTagFromName("CatSuite.Tests.CsvText", "Depth, \"cm\", m");
            // Other tests' forms and their worker threads add names of their own meanwhile, so the
            // rows compared are those of the shipped names: every one must come back.
            var shipped = new CatCommon.LanguageData.LanguageXml();
            shipped.Read(Path.Combine(FileManagement.SourceDataDirectory, "Languages", "English", "Language.xml"));
            // The trailing "|" makes each entry a prefix of its own snapshot row only: "A|"
            // matches "A|text|..." but not a row named "AB".
            var names = new HashSet<string>(Enumerable.Range(0, shipped.TranslationCount).Select(index => shipped.TranslationAtIndex(index).Name + "|"));
            HashSet<string> before = new HashSet<string>(Snapshot(languageData.DataTable).Where(row => names.Any(row.StartsWith)));
            Assert.Contains(before, row => row.StartsWith("CatManager.KMLOptionsForm.Text|KML Options|"));

            string folder = NewFolder();
            // Writing and then reading replaces DataTable with what the file holds. Subset allows
            // rows that other tests added, but it fails when any shipped row is lost or changed.
            languageData.WriteXLS(Path.Combine(folder, "Languages.xls"));
            languageData.ReadXLS(Path.Combine(folder, "Languages.xls"));
            Assert.Subset(Snapshot(languageData.DataTable), before);

            languageData.WriteCSV(Path.Combine(folder, "Languages.csv"));
            languageData.ReadCSV(Path.Combine(folder, "Languages.csv"));
            Assert.Subset(Snapshot(languageData.DataTable), before);
            // Rows.Find looks up by the table's primary key. Column 1 holds the text, which must
            // come back with its commas and quotes as they were.
            Assert.Equal("Depth, \"cm\", m", languageData.DataTable.Rows.Find("CatSuite.Tests.CsvText")[1]);
        }

        [Fact]
        public void ReFormatCsvGivesAWorkbookWithTheCellsOfTheCsv()
        {
            string folder = NewFolder();
            // The reformat has to split on the culture's list separator, so the CSV is written
            // with that separator.
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string csv = Path.Combine(folder, "Export.tmp");
            // As CatDataForm writes it: a "sep=" line, and a separator after every field.
            File.WriteAllLines(csv, new[]
            {
                "sep=" + separator,
                "Serial Number" + separator + "Depth" + separator,
                "10/C4AB12" + separator + "1.25" + separator,
                "10/C4AB13" + separator + separator,
            });

            // false makes Export.xlsx and true makes Export.xls beside the CSV, which is the name
            // the Open below uses.
            foreach (bool isExcel97To2003 in new[] { false, true })
            {
                CatCommon.MSExcel.MSExcel.ReFormatCSV(csv, isExcel97To2003);

                var excel = new Excel.Application();
                Excel.Workbook workbook = excel.Workbooks.Open(Path.Combine(folder, isExcel97To2003 ? "Export.xls" : "Export.xlsx"),
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // UsedRange covers only filled cells. The sep= line is not data, and the trailing
                // separator adds no third column, so the range is 3 rows by 2 columns.
                Excel.Range cells = ((Excel.Worksheet)workbook.Sheets[1]).UsedRange;
                Assert.Equal(3, cells.Rows.Count);
                Assert.Equal(2, cells.Columns.Count);
                // Cells are counted from 1 at the range's first cell. Values come back as text, so
                // the depth is the string "1.25".
                Assert.Equal("Serial Number", cells.Cells[1, 1].Value);
                Assert.Equal("Depth", cells.Cells[1, 2].Value);
                Assert.Equal("10/C4AB12", cells.Cells[2, 1].Value);
                Assert.Equal("1.25", cells.Cells[2, 2].Value);
                Assert.Equal("10/C4AB13", cells.Cells[3, 1].Value);
                // The empty field between two separators leaves its cell empty, so Value is null.
                Assert.Null(cells.Cells[3, 2].Value);
                excel.Quit();
            }
        }

        [Fact]
        public void EmailWorkerSendsTheMessageToTheMailServer()
        {
            string attachment = Path.Combine(NewFolder(), "Certificate.html");
            File.WriteAllText(attachment, "<html></html>");

            // EmailWorker names only the server, so the message goes to the SMTP port, 25.
            var listener = new TcpListener(IPAddress.Loopback, 25);
            listener.Start();
            try
            {
                // The server side runs as a task so that this thread is free to call Send. The
                // listener was started first, so the client's connection is queued even before
                // AcceptTcpClient runs.
                Task<string> received = Task.Run(() => ReceiveOneMessage(listener));
                EmailWorker.Send("127.0.0.1", "unit@example.com", "support@example.com", "Calibration due", "<p>Unit 10/C4AB12</p>", attachment);

                // Wait returns false instead of throwing when the session does not end within 30
                // seconds, and the assertion then reports it.
                Assert.True(received.Wait(TimeSpan.FromSeconds(30)), "no message arrived");
                string message = received.Result;
                // The session text holds both the commands and the DATA lines, so the envelope
                // addresses, the subject header, the body and the attachment's file name can all
                // be searched in one string.
                Assert.Contains("MAIL FROM:<unit@example.com>", message);
                Assert.Contains("RCPT TO:<support@example.com>", message);
                Assert.Contains("Subject: Calibration due", message);
                Assert.Contains("<p>Unit 10/C4AB12</p>", message);
                Assert.Contains("Certificate.html", message);
            }
            finally
            {
                // Stop in finally frees port 25 even when an assertion fails.
                listener.Stop();
            }
        }

        /// <summary>Answers one SMTP session and returns everything the client sent.</summary>
        private static string ReceiveOneMessage(TcpListener listener)
        {
            // ASCII with CRLF line ends and AutoFlush, so each reply reaches the client as soon as
            // it is written.
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var session = new StringBuilder();
                // The 220 greeting is sent first, because the SMTP client waits for it before its
                // first command.
                writer.WriteLine("220 localhost");
                bool inData = false;
                string line;
                // A loop with two states. Outside DATA, every command gets 250 except DATA, which
                // gets 354 and switches state, and QUIT, which gets 221 and stops. Inside DATA,
                // lines are only recorded until the lone dot.
                while ((line = reader.ReadLine()) != null)
                {
                    session.AppendLine(line);
                    if (inData)
                    {
                        // A line holding only "." ends the message. SMTP doubles a leading dot in
                        // the body, so a body line never equals ".".
                        if (line == ".")
                        {
                            inData = false;
                            writer.WriteLine("250 OK");
                        }
                    }
                    else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                    {
                        inData = true;
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    }
                    else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                    {
                        writer.WriteLine("221 Bye");
                        break;
                    }
                    else
                    {
                        // Any other command, such as EHLO, MAIL FROM or RCPT TO, is accepted with
                        // 250.
                        writer.WriteLine("250 OK");
                    }
                }

                // Returned after QUIT, or when the client closes the stream and ReadLine gives
                // null.
                return session.ToString();
            }
        }

        private static HashSet<string> Snapshot(DataTable table)
        {
            // One string per row, with the fields joined by "|", plus one line of column names
            // joined by commas. A change in the column layout therefore also shows up when the
            // sets are compared.
            return new HashSet<string>(table.Rows.Cast<DataRow>().Select(row => string.Join("|", row.ItemArray)))
            {
                string.Join(",", table.Columns.Cast<DataColumn>().Select(column => column.ColumnName))
            };
        }

        private static string NewFolder()
        {
            // A new GUID-named folder under the temp path on each call, so no two tests share
            // export files.
            string folder = Path.Combine(Path.GetTempPath(), "catsuite-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
