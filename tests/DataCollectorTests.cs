/*
 * Drives CatDataCollector's main form and its child forms in-process, against the log store that
 * DataLogSeed writes, and reaches their private controls and methods by reflection. xUnit makes a
 * new instance for each test, so the constructor reseeds the store and resets the registry
 * settings and the collection data before every test. Start opens CatDataForm, whose Load fills
 * the grid. Helpers read grid rows and columns, pick combo-box items by tag, answer modal dialogs
 * from a timer, and run the export directly on a chosen file. Each test then checks the grid, the
 * files written or the selection saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CatCommon.CatLoggingData;
using CatCommon.CatRegistry;
using CatCommon.SelectionData;
using CatDataCollector;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace CatSuite.Tests
{
    /// <summary>
    /// The Data Collector's jobs on the store examples/DataLogSeed writes (serials 10/123456 and
    /// 10/654321, readings at 09:0n:05 and 09:1n:05 UTC on 13, 14 and 25 March 2024, all selected),
    /// through the main form and its child forms as a person would use them.
    /// </summary>
    [Collection("CatCommon data")]
    public class DataCollectorTests
    {
        /// <summary>
        /// Runs before every test, so a change to the selection, the settings or the log files made
        /// by one test does not reach the next.
        /// </summary>
        public DataCollectorTests()
        {
            DataLogSeed.Program.Seed();
            // The expected values depend on these settings. INDEX labels number the KML placemarks
            // 1, 2, …, and with the display line off no Path placemark is written.
            CatRegistry.Instance.SetDateFormat("dd/MM/yyyy");
            CatRegistry.Instance.SetDepthFormat("centimetres");
            CatRegistry.Instance.SetTimeZone(TimeZoneInfo.Local.DisplayName);
            CatRegistry.Instance.SetKmlLabelFormat("INDEX");
            CatRegistry.Instance.SetKmlDisplayLine(bool.FalseString);
            // WriteXML saves the reset state, so its file matches the data in memory.
            CatDataCollector.DataCollectionData.DataCollectionData.Instance.Reset();
            CatDataCollector.DataCollectionData.DataCollectionData.Instance.WriteXML();
        }

        /// <summary>
        /// Reads a private instance field by name from the owner's runtime type. A wrong name makes
        /// GetField return null, and the call then throws.
        /// </summary>
        private static T Get<T>(object owner, string szName) =>
            (T)owner.GetType().GetField(szName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// Invokes a private instance method by name with the given arguments. An exception it
        /// throws comes back wrapped in TargetInvocationException.
        /// </summary>
        private static void Call(object owner, string szName, params object[] args) =>
            owner.GetType().GetMethod(szName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        /// <summary>Starts the program's main window; its Load fills the grid before Show returns.</summary>
        private static CatDataForm Start()
        {
            var form = new CatDataForm();
            form.Show();
            // DoEvents runs the messages queued while the form was shown before the test reads it.
            Application.DoEvents();
            return form;
        }

        private static DataGridView Grid(CatDataForm form) => Get<DataGridView>(form, "mDataGridView");

        private static IEnumerable<DataGridViewRow> Rows(CatDataForm form, string szSerial) =>
            Grid(form).Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["Serial Number"].Value == szSerial);

        /// <summary>
        /// The distinct values of one column as sorted text, so the checks depend on neither row
        /// order nor repeats.
        /// </summary>
        private static string[] Column(CatDataForm form, string szColumn) =>
            Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[szColumn].Value.ToString()).Distinct().OrderBy(s => s).ToArray();

        [Fact]
        public void GridShowsTheSelectedSerialsAndDays()
        {
            var first = new Selection { SerialNumber = "10/123456" };
            first.Dates.AddRange(new[] { "13/03/24", "25/03/24" });
            var second = new Selection { SerialNumber = "10/654321" };
            second.Dates.Add("14/03/24");
            SelectionData.Write(new List<Selection> { first, second });

            using (CatDataForm form = Start())
            {
                // Three serial-and-day pairs are selected, with 4 readings each, giving 12 rows.
                Assert.Equal(12, Grid(form).Rows.Count);
                // Selection dates are stored with two-digit years, and the grid shows them in the
                // registry's dd/MM/yyyy format.
                Assert.Equal(new[] { "13/03/2024", "25/03/2024" }, Rows(form, "10/123456").Select(r => r.Cells["Date"].Value.ToString()).Distinct().OrderBy(s => s));
                Assert.Equal(new[] { "14/03/2024" }, Rows(form, "10/654321").Select(r => r.Cells["Date"].Value.ToString()).Distinct());
                Assert.Equal(new[] { "09:00:05", "09:01:05", "09:02:05", "09:03:05", "09:10:05", "09:11:05", "09:12:05", "09:13:05" }, Column(form, "Time"));
                Assert.Equal(new[] { "100", "101", "102", "103" }, Column(form, "Depth Measured"));
                // The label shows rows x columns: 12 rows and 49 columns, the full field set that
                // the field chooser test also counts.
                Assert.Equal("12 x 49", Get<ToolStripStatusLabel>(form, "mLogCellsToolStripStatusLabel").Text);
            }
        }

        [Fact]
        public void OptionsReloadTheGridInTheChosenDateFormatDepthUnitAndTimeZone()
        {
            using (CatDataForm form = Start())
            {
                Form options = Get<Form>(form, "mOptionsForm");
                options.Show();
                // Setting SelectedItem alone reloads the grid; no OK is pressed before the check.
                Select(options, "mDateFormatComboBox", "yyyy-MM-dd");
                Assert.Equal(new[] { "2024-03-13", "2024-03-14", "2024-03-25" }, Column(form, "Date"));
                Select(options, "mDepthFormatComboBox", "inches");
                // Centimetres to inches at one decimal: 100 / 2.54 = 39.37 gives 39.4, and 103 /
                // 2.54 = 40.55 gives 40.6.
                Assert.Equal(new[] { "39.4", "39.8", "40.2", "40.6" }, Column(form, "Depth Measured"));

                // The zone is found by its display name, the first zone of that name as the grid does.
                string szZone = TimeZoneInfo.GetSystemTimeZones().First(z => z.BaseUtcOffset == TimeSpan.FromHours(9)).DisplayName;
                TimeZoneInfo zone = TimeZoneInfo.GetSystemTimeZones().First(z => z.DisplayName == szZone);
                Get<ComboBox>(options, "mTimeZoneComboBox").SelectedItem = szZone;
                // Column is sorted, so [0] is the earliest time: the first UTC reading converted
                // to the chosen zone, which is 18:00:05 at a fixed +9 hours.
                Assert.Equal(TimeZoneInfo.ConvertTimeFromUtc(new DateTime(2024, 3, 13, 9, 0, 5), zone).ToString("HH:mm:ss"), Column(form, "Time")[0]);
                options.Close();

                // Opened again, the form shows the saved zone's offset.
                using (var reopened = new CatDataCollector.OptionsForm.OptionsForm())
                {
                    reopened.Show();
                    // A new form reads the saved setting and shows the base offset of that zone.
                    Assert.Equal("UTC+09:00", Get<Label>(reopened, "mUTCLabel").Text);
                }
            }
        }

        private static void Select(Form options, string szComboBox, string szTag)
        {
            ComboBox comboBox = Get<ComboBox>(options, szComboBox);
            // Single picks the item whose Tag matches and throws if no item, or more than one, has
            // that tag.
            comboBox.SelectedItem = comboBox.Items.Cast<CatDataCollector.OptionsForm.ComboBoxItem>().Single(item => item.Tag == szTag);
        }

        [Fact]
        public void FieldChooserHidesReordersAndResetsTheColumns()
        {
            using (CatDataForm form = Start())
            {
                // The handler is set up before the click because the chooser opens modally.
                // PerformClick does not return until the chooser closes, and the timer ticks
                // inside its message loop.
                Answer("FieldChooserForm", chooser =>
                {
                    // The list takes a tick only from a mouse press on the box itself.
                    CheckedListBox list = Get<CheckedListBox>(chooser, "mCheckedListBox");
                    // Both the cursor and the mouse event point 4 pixels into the Version row,
                    // half-way down.
                    System.Drawing.Rectangle box = list.GetItemRectangle(list.Items.IndexOf("Version"));
                    Cursor.Position = list.PointToScreen(new System.Drawing.Point(box.X + 4, box.Y + box.Height / 2));
                    Call(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, box.X + 4, box.Y + box.Height / 2, 0));
                    // Selecting Time and pressing Top moves Time to the first place.
                    list.SelectedItem = "Time";
                    Get<ToolStripButton>(chooser, "mTopToolStripButton").PerformClick();
                    Get<Button>(chooser, "mOkButton").PerformClick();
                });
                Get<ToolStripButton>(form, "mFieldChooserToolStripButton").PerformClick();
                // Version was unticked, so it is gone from the grid: Serial Number and Log
                // Reference follow Time, and 48 of the 49 columns remain.
                Assert.Equal(new[] { "Time", "Serial Number", "Log Reference" }, Columns(form).Take(3));
                Assert.Equal(48, Columns(form).Length);

                // Reset asks first; the answer Yes restores every field in its first order.
                Answer("FieldChooserForm", chooser =>
                {
                    // This handler is set up from inside the chooser's loop, so it waits for the
                    // message box that Reset opens. Setting DialogResult to Yes closes that box.
                    Answer("MessageBoxForm", message => message.DialogResult = DialogResult.Yes);
                    Get<Button>(chooser, "mResetButton").PerformClick();
                });
                Get<ToolStripButton>(form, "mFieldChooserToolStripButton").PerformClick();
                Assert.Equal(new[] { "Serial Number", "Version", "Log Reference" }, Columns(form).Take(3));
                Assert.Equal(49, Columns(form).Length);
            }
        }

        /// <summary>
        /// Column names in on-screen order, by DisplayIndex rather than by collection order.
        /// </summary>
        private static string[] Columns(CatDataForm form) =>
            Grid(form).Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.Name).ToArray();

        /// <summary>Answers the next modal window of the named type (a dialog or a message box) as a person would.</summary>
        private static void Answer(string szType, Action<Form> answer)
        {
            // A WinForms timer ticks on the UI thread, also inside a modal dialog's message loop,
            // so it can find that dialog and answer it. It polls every 20 ms. It is disposed
            // before answer runs, so a nested Answer starts its own timer.
            var timer = new Timer { Interval = 20 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name == szType);
                if (dialog != null)
                {
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        [Fact]
        public void DataFilterSavesTheCheckedDaysAsTheSelection()
        {
            using (CatDataForm form = Start())
            {
                Form filter = Get<Form>(form, "mDataFilterForm");
                filter.Show();
                TreeNode root = Get<TreeView>(filter, "mDataTreeView").Nodes[0];
                // Unchecking every day of 10/654321 and one day of 10/123456 leaves two days of
                // one serial.
                foreach (TreeNode day in root.Nodes.Cast<TreeNode>().Single(n => n.Text == "10/654321").Nodes)
                {
                    day.Checked = false;
                }
                root.Nodes.Cast<TreeNode>().Single(n => n.Text == "10/123456").Nodes.Cast<TreeNode>().Single(n => n.Text == "25/03/2024").Checked = false;
                // OK saves the checked days and reloads the grid: 2 days × 4 readings gives the 8
                // rows checked below.
                Get<Button>(filter, "mOKButton").PerformClick();

                var selections = new List<Selection>();
                SelectionData.Read(ref selections);
                Assert.Equal("10/123456", selections.Single().SerialNumber);
                // The saved dates keep the short form with two-digit years.
                Assert.Equal(new[] { "13/03/24", "14/03/24" }, selections[0].Dates);
                Assert.Equal(8, Grid(form).Rows.Count);
                Assert.Equal(new[] { "13/03/2024", "14/03/2024" }, Column(form, "Date"));
            }
        }

        private static string Export(CatDataForm form, string szExtension)
        {
            string szFolder = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.Export);
            Directory.CreateDirectory(szFolder);
            string szFile = Path.Combine(szFolder, "DataCollectorTests" + szExtension);
            // Deleting first means the checks read only this export. File.Delete does nothing when
            // the file is absent.
            File.Delete(szFile);
            form.GetType().GetField("mszFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, szFile);
            // The test reads the file right after, so RunExportThread is run here as an ordinary
            // call on the test thread. The extension of mszFile decides the format.
            Call(form, "RunExportThread");
            return szFile;
        }

        [Fact]
        public void ExportWritesTheSelectedRowsToCsvXlsXlsxAndKml()
        {
            using (CatDataForm form = Start())
            {
                // Only the selected rows are exported: the 12 rows of 10/123456.
                Grid(form).ClearSelection();
                foreach (DataGridViewRow row in Rows(form, "10/123456"))
                {
                    row.Selected = true;
                }
                // A reference holding the separator and quotes stays in its own column.
                Rows(form, "10/123456").First().Cells["Log Reference"].Value = "Job, \"7\"";

                string[] csv = File.ReadAllLines(Export(form, ".csv"));
                // The sep= hint comes first, then the header. A field holding a comma is quoted
                // and its quotes are doubled, so Job, "7" is written as "Job, ""7""".
                Assert.Equal("sep=,", csv[0]);
                Assert.StartsWith("Serial Number,Version,Log Reference,", csv[1]);
                Assert.Contains(",\"Job, \"\"7\"\"\",", csv[2]);
                // Skip(2) drops the sep= and header lines, and all 12 data lines start with the
                // serial.
                Assert.Equal(12, csv.Skip(2).Count(line => line.StartsWith("10/123456,")));
                // The last line is the last reading of the last selected day. Its date is in the
                // culture's short date format, not the registry format.
                Assert.Contains("," + new DateTime(2024, 3, 25).ToShortDateString() + ",09:03:05,", csv.Last());

                foreach (string szExtension in new[] { ".xls", ".xlsx" })
                {
                    string szFile = Export(form, szExtension);
                    // No .tmp file of the same name may be left beside the workbook.
                    Assert.False(File.Exists(Path.ChangeExtension(szFile, ".tmp")));
                    var excel = new Excel.Application();
                    Excel.Workbook book = excel.Workbooks.Open(szFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    Excel.Range used = ((Excel.Worksheet)book.Sheets[1]).UsedRange;
                    // The header plus the 12 exported readings gives 13 rows.
                    Assert.Equal(13, used.Rows.Count);
                    Assert.Equal("Serial Number", (string)used.Cells[1, 1].Value2);
                    Assert.Equal("10/123456", (string)used.Cells[13, 1].Value2);
                    // Row 2, column 3 is the first data row's Log Reference, read back whole with
                    // its comma and quotes.
                    Assert.Equal("Job, \"7\"", (string)used.Cells[2, 3].Value2);
                    excel.Quit();
                }

                XNamespace kml = "http://www.opengis.net/kml/2.2";
                XElement[] placemarks = XDocument.Load(Export(form, ".kml")).Descendants(kml + "Placemark").ToArray();
                // INDEX labels number the placemarks 1 to 12 in export order, and with the line
                // turned off there is no extra placemark.
                Assert.Equal(Enumerable.Range(1, 12).Select(n => n.ToString()), placemarks.Select(p => (string)p.Element(kml + "name")));
                // KML coordinates are longitude, latitude and altitude, so the first reading is at
                // longitude -0.12 and latitude 51.5.
                Assert.Equal("-0.12,51.5,0", (string)placemarks[0].Element(kml + "Point").Element(kml + "coordinates"));
            }
        }

        [Fact]
        public void KmlOptionsChangeTheKmlExport()
        {
            var options = new CatCommon.KMLOptionsForm.KMLOptionsForm();
            options.Show();
            Get<RadioButton>(options, "mTimeStampFormatRadioButton").Checked = true;
            Get<CheckBox>(options, "mDisplayLineCheckBox").Checked = true;
            // OK saves time-stamp labels and the display line before the main form starts, and the
            // export reads those settings.
            Get<Button>(options, "mOKButton").PerformClick();

            using (CatDataForm form = Start())
            {
                Grid(form).ClearSelection();
                Rows(form, "10/654321").First().Selected = true;
                XNamespace kml = "http://www.opengis.net/kml/2.2";
                XElement[] placemarks = XDocument.Load(Export(form, ".kml")).Descendants(kml + "Placemark").ToArray();
                // The one selected row gives one placemark named by its date and time, followed by
                // the line placemark named Path.
                Assert.Equal(new[] { Rows(form, "10/654321").First().Cells["Date"].Value + " " + Rows(form, "10/654321").First().Cells["Time"].Value, "Path" },
                    placemarks.Select(p => (string)p.Element(kml + "name")));
            }
        }

        [Fact]
        public void ReferenceIsWrittenToTheLogFilesOfTheSelectedRows()
        {
            using (CatDataForm form = Start())
            {
                Grid(form).ClearSelection();
                // The 4 rows of 10/654321 on one day plus one row of 10/123456 give the 5 rows
                // that are counted afterwards.
                foreach (DataGridViewRow row in Rows(form, "10/654321").Where(r => (string)r.Cells["Date"].Value == "14/03/2024").Concat(Rows(form, "10/123456").Take(1)))
                {
                    row.Selected = true;
                }
                // The pass runs on a worker thread: the grid must be changed on its own thread.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    // The handler is invoked directly, with the form as sender and the three
                    // reference texts.
                    Call(form, "ReferenceToolStripDropDownOKEvent", form, new CatDataCollector.CatDataEvent.CatDataEvent.ReferenceEventArgs("Job 7", "P-42", "Trench"));
                }
                finally
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                }

                // Each serial's log file is read back: 4 records changed for 10/654321 and 1 for
                // 10/123456, the rows that were selected.
                foreach (string szSerial in DataLogSeed.Program.SerialNumbers)
                {
                    var log = new CatLoggingData();
                    CatLoggingData.Read(CatLoggingData.FileName(szSerial), ref log);
                    Assert.Equal(szSerial == "10/654321" ? 4 : 1, log.UnitLoggingData.Count(r => r.UserData.Description == "Job 7" && r.UserData.PlantNumber == "P-42" && r.UserData.FreeText == "Trench"));
                }
                // The grid shows the new reference on the same 5 rows.
                Assert.Equal(5, Grid(form).Rows.Cast<DataGridViewRow>().Count(r => (string)r.Cells["Log Reference"].Value == "Job 7"));
            }
        }

        [Fact]
        public void ExportIsOfferedOnlyWhenThereAreRows()
        {
            // An empty selection list leaves the grid with no rows.
            SelectionData.Write(new List<Selection>());
            using (CatDataForm form = Start())
            {
                Assert.Equal(0, Grid(form).Rows.Count);
                foreach (string szItem in new[] { "mExportToCSVToolStripMenuItem", "mExportToXLSToolStripMenuItem", "mExportToKMLToolStripMenuItem" })
                {
                    Assert.False(Get<ToolStripMenuItem>(form, szItem).Enabled);
                    Assert.EndsWith(" : No Data", Get<ToolStripMenuItem>(form, szItem).Text);
                }
            }
        }
    }
}
