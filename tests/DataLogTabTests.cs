/*
 * Runs the Data Log tab's jobs end to end. The tab is hosted in a shown Form, and the unit is
 * described by CatUnit.xml and identified through IdentifyThread. The constructor deletes the
 * serial's PC data and index files and identifies the unit. It then opens the tab, so each test
 * starts with three unit days and an empty PC store. Expected records come from the XML through
 * Seeded and are compared with what Stored reads back from the PC file. Private fields, private
 * methods and CatManager's internal ConnectionManager are reached by reflection, and Dispose
 * resets the connection statuses that later tests share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CatCommon.CatLoggingData;
using CatCommon.CatRegistry;
using CatCommon.UsbInterface;
using CatDataCollector;
using CatManager.CatEvent;
using CatManager.ConnectionManager;
using CatManager.DataLogForm;
using Xunit;

namespace CatSuite.Tests
{
    /// <summary>The USB unit, the web role and the PC store are shared: these tests run alone.</summary>
    [CollectionDefinition("Data log tab", DisableParallelization = true)]
    public class DataLogTabCollection
    {
    }

    /// <summary>
    /// The Data Log tab's jobs from CatManager, on the tab as CatForm hosts it, against the CAT unit
    /// stand-in seeded from CatUnit.xml (three days of logs), identified as CatManager identifies it,
    /// and the PC store of the run's home folder.
    /// </summary>
    [Collection("Data log tab")]
    public class DataLogTabTests : IClassFixture<CatrosServerFixture>, IDisposable
    {
        /// <summary>
        /// Must be the serial the unit in CatUnit.xml reports: the PC file names and the serial
        /// combo are checked against it.
        /// </summary>
        private const string SERIAL = "10/C4AB01-12345";
        /// <summary>
        /// CatUnit.xml is looked for next to the test assembly.
        /// </summary>
        private static readonly string UnitFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml");
        private readonly Form mHost = new Form();
        private readonly DataLogForm mTab = new DataLogForm();

        public DataLogTabTests()
        {
            // Set before Identify, so the unit plugged in there is the one CatUnit.xml describes.
            Environment.SetEnvironmentVariable("CAT_UNIT", UnitFile);
            // The list texts such as "04/03/2025" and the Stored strings both depend on this date
            // format being set.
            CatRegistry.Instance.SetDateFormat("dd/MM/yyyy");
            CatRegistry.Instance.SetTimeZone(TimeZoneInfo.Local.DisplayName);
            // File.Delete does nothing for a missing file, so the first run needs no check; both
            // files go, so no index is left pointing at deleted records.
            File.Delete(CatLoggingData.FileName(SERIAL));
            File.Delete(CatLoggingIndexData.FileName(SERIAL));
            Identify();

            // The tab is docked in a shown form before Open, as CatForm hosts it.
            mTab.Dock = DockStyle.Fill;
            mHost.Controls.Add(mTab);
            mHost.Show();
            mTab.Open();
        }

        public void Dispose()
        {
            // Disposing the host also disposes the tab inside it. The connection statuses live in
            // a singleton, so they are reset for the next test.
            mHost.Dispose();
            SetConnection("MyUSBConnectionStatus", "Disconnected");
            SetConnection("MyWebServiceConnectionStatus", "Offline");
        }

        /// <summary>Plugs the unit in and identifies it as CatForm's identify thread does.</summary>
        private static void Identify()
        {
            UsbInterface.New();
            // Initialise returns 0 on success.
            Assert.Equal(0, UsbInterface.Initialise());
            // The status is set to Connected before the identify run, as USB detection does in
            // CatForm.
            SetConnection("MyUSBConnectionStatus", "Connected");
            // Run is called directly, so identification finishes on this thread before the assert
            // below.
            new IdentifyThread(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            // MyIdentifyStatus must read Success, or every later step would work without an
            // identified unit.
            Assert.Equal("Success", Connection.GetProperty("MyIdentifyStatus").GetValue(Connection.GetProperty("Instance").GetValue(null)).ToString());
        }

        /// <summary>CatManager's ConnectionManager (internal to it), as sign-in and USB detection set it.</summary>
        private static readonly Type Connection = typeof(IdentifyThread).Assembly.GetType("CatManager.ConnectionManager.ConnectionManager");

        /// <summary>
        /// The status name is parsed into the property's own enum type; a misspelt name makes
        /// Enum.Parse throw.
        /// </summary>
        private static void SetConnection(string szProperty, string szStatus)
        {
            PropertyInfo property = Connection.GetProperty(szProperty);
            property.SetValue(Connection.GetProperty("Instance").GetValue(null), Enum.Parse(property.PropertyType, szStatus));
        }

        /// <summary>
        /// Looks on the object's runtime type only; a private field declared on a base class is not
        /// found this way.
        /// </summary>
        private static T Get<T>(object owner, string szName) =>
            (T)owner.GetType().GetField(szName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// Any exception thrown by the invoked method arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static void Call(object owner, string szName, params object[] args) =>
            owner.GetType().GetMethod(szName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        /// <summary>The unit's records as "dd/MM/yyyy HH:mm:ss", from its description file.</summary>
        private static string[] Seeded(params string[] szDays) =>
            XDocument.Load(UnitFile).Root.Elements("DataLog")
                .Select(day => new { Day = DateTime.Parse((string)day.Attribute("Date")).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), Times = day.Elements("Record").Select(r => (string)r.Attribute("Time")) })
                .Where(day => szDays.Length == 0 || szDays.Contains(day.Day))
                .SelectMany(day => day.Times.Select(time => day.Day + " " + time)).OrderBy(s => s).ToArray();

        /// <summary>The records of the PC store for the unit, as Seeded gives them.</summary>
        private static string[] Stored()
        {
            // Re-reads the file on each call, so the result reflects what the last transfer or
            // delete wrote.
            CatData.Instance.ReadLoggingFile(CatLoggingData.FileName(SERIAL));
            return CatData.Instance.LoggingData.UnitLoggingData
                .Select(r => r.LocatorData.DateRTC.ConvertDateToString(CatRegistry.Instance.GetDateFormat()) + " " + string.Format("{0:00}:{1:00}:{2:00}", r.LocatorData.TimeRTC.Hour, r.LocatorData.TimeRTC.Minute, r.LocatorData.TimeRTC.Second))
                .OrderBy(s => s).ToArray();
        }

        private static string[] Texts(ListView list) => list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();

        private static void Select(ListView list, params string[] szTexts)
        {
            // Every item is set, so a day not named is deselected; a name not in the list selects
            // nothing.
            foreach (ListViewItem item in list.Items)
                item.Selected = szTexts.Contains(item.Text);
        }

        /// <summary>Transfer with nothing selected, as after identify: every day of the unit.</summary>
        private void TransferAll()
        {
            // The three unit days must be listed before the click; with none selected, Transfer
            // takes every day.
            Assert.Equal(3, mTab.PopulateCatListView());
            mTab.CatTransferToolStripButton.PerformClick();
        }

        [Fact]
        public void UnitDaysAreListedAndTransferStoresTheSelectedDayThenEveryDayOnce()
        {
            Assert.Equal(3, mTab.PopulateCatListView());
            // 5 March has no logs in the XML, so it does not appear.
            Assert.Equal(new[] { "03/03/2025", "04/03/2025", "06/03/2025" }, Texts(mTab.CatListView));

            Select(mTab.CatListView, "04/03/2025");
            mTab.CatTransferToolStripButton.PerformClick();
            // Only the selected day reaches the store.
            Assert.Equal(Seeded("04/03/2025"), Stored());

            // A day transferred again replaces its stored records.
            TransferAll();
            // 4 March was transferred twice but is stored once, since a new transfer replaces that
            // day's records rather than adding to them.
            Assert.Equal(Seeded(), Stored());
            Assert.Equal(new[] { "03/03/2025", "04/03/2025", "06/03/2025" }, Texts(Get<ListView>(mTab, "mPCListView")));
        }

        [Fact]
        public void PcPaneFiltersSerialsAndDeleteRemovesOnlyTheSelectedDays()
        {
            TransferAll();
            ListView pc = Get<ListView>(mTab, "mPCListView");
            // After a transfer the serial combo selects the unit's serial.
            Assert.Equal(SERIAL, mTab.SerialNumberToolStripComboBox.SelectedItem);

            // "zz" matches no serial, so the combo is emptied.
            Call(mTab, "DataLoggingFilterEvent", this, new FilterEventArgs("zz"));
            Assert.Empty(mTab.SerialNumberToolStripComboBox.Items);
            // "c4ab" matches "C4AB", so the filter ignores case.
            Call(mTab, "DataLoggingFilterEvent", this, new FilterEventArgs("c4ab"));
            Assert.Equal(new object[] { SERIAL }, mTab.SerialNumberToolStripComboBox.Items.Cast<object>());

            Select(pc, "04/03/2025");
            Call(mTab, "RunDeleteDataLogThread");
            // Only 4 March is removed; the other two days keep all their records.
            Assert.Equal(Seeded("03/03/2025", "06/03/2025"), Stored());
            Assert.Equal(new[] { "03/03/2025", "06/03/2025" }, Texts(pc));

            // The last days take the serial's files with them.
            Select(pc, "03/03/2025", "06/03/2025");
            Call(mTab, "RunDeleteDataLogThread");
            // Deleting the last days removes both the data file and the index file.
            Assert.False(File.Exists(CatLoggingData.FileName(SERIAL)) || File.Exists(CatLoggingIndexData.FileName(SERIAL)));
            Assert.DoesNotContain(SERIAL, mTab.SerialNumberToolStripComboBox.Items.Cast<object>());
        }

        [Fact]
        public void ClearIsOfferedToASuperUserAndErasesTheUnitsLogs()
        {
            // The web service is set Online, since the Clear check below runs while it is online.
            SetConnection("MyWebServiceConnectionStatus", "Online");
            Assert.Equal(3, mTab.PopulateCatListView());
            CatRegistry.Instance.SetUsername("user@company.example");
            CatRegistry.Instance.SetPassword("User1234");
            mTab.UpdateUser();
            // An ordinary user is not offered Clear.
            Assert.False(mTab.ClearLogsEnabled);

            CatRegistry.Instance.SetUsername("super@company.example");
            CatRegistry.Instance.SetPassword("Super1234");
            mTab.UpdateUser();
            // A super user gets both the flag and an enabled button.
            Assert.True(mTab.ClearLogsEnabled && mTab.ClearToolStripButton.Enabled);

            // What the Clear button starts once its Yes/No box is answered Yes.
            Call(mTab, "ClearThreadFunction");
            // After the erase, the tab's shared data reports Status true and Transfer is disabled.
            Assert.True(CatManager.DataLogForm.DataLogFormData.DataLogFormData.Instance.Status);
            Assert.False(mTab.CatTransferToolStripButton.Enabled);

            // The unit was not plugged in again: the erase is on it.
            new IdentifyThread(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            // Identifying the unit again finds no days, which shows the erase happened on the unit
            // itself.
            Assert.Equal(0, mTab.PopulateCatListView());
        }

        [Fact]
        public void ViewWritesTheSelectedDaysThatTheDataCollectorShows()
        {
            TransferAll();
            // Two days apart are selected, so the 4 March records lying between them must not
            // appear in the view.
            Select(Get<ListView>(mTab, "mPCListView"), "03/03/2025", "06/03/2025");
            // What the View button writes before it starts CatDataCollector.exe.
            Call(mTab, "CreateSelectionXML");

            // The collector's form is run in this process; it reads the selection XML that
            // CreateSelectionXML has just written.
            using (CatDataForm collector = new CatDataForm())
            {
                collector.Show();
                // Lets the messages queued by Show run before the grid is read.
                Application.DoEvents();
                DataGridView grid = Get<DataGridView>(collector, "mDataGridView");
                IEnumerable<DataGridViewRow> rows = grid.Rows.Cast<DataGridViewRow>();
                Assert.Equal(new[] { SERIAL }, rows.Select(r => (string)r.Cells["Serial Number"].Value).Distinct());
                Assert.Equal(new[] { "03/03/2025", "06/03/2025" }, rows.Select(r => r.Cells["Date"].Value.ToString()).Distinct().OrderBy(s => s));
                // The grid has one row per record of the two selected days.
                Assert.Equal(Seeded("03/03/2025", "06/03/2025").Length, grid.Rows.Count);
            }
        }
    }
}
