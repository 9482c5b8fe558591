/*
 * Drives CatManager's main form through reflection. Each test builds a hidden form with the same
 * start steps a program runs, reaches private controls and handlers by field and method name,
 * clicks menu items and buttons, and checks the texts, files, registry values and logs that
 * change. A click that opens a modal dialog does not return until the dialog closes, so dialogs
 * are found and answered from a WinForms timer that ticks inside the modal loop. Tests that change
 * shared settings, such as the date format and the current language, restore them in finally
 * blocks so later tests in the collection start from the same values.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CatCommon;
using CatCommon.AccessProtection;
using CatCommon.CatLoggingData;
using CatCommon.CatRegistry;
using CatCommon.CommonData;
using CatCommon.Encryption;
using CatCommon.LanguageData;
using CatCommon.WebServiceInterface;
using CatManager;
using CatManager.SystemMessageData;
using Xunit;

namespace CatSuite.Tests
{
    /// <summary>CatManager's Tools menu, About, Import and the message pane, run through CatForm's own handlers.</summary>
    [Collection("CatCommon data")]
    public class ToolsTests
    {
        /// <summary>
        /// Reads a field by name, public or not, from the runtime type of owner and casts it to T.
        /// A wrong name makes GetField return null, so the GetValue call throws and a renamed
        /// control fails the test here.
        /// </summary>
        private static T Field<T>(object owner, string szName)
        {
            return (T)owner.GetType().GetField(szName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Invokes a non-public instance method by name with the given arguments, for handlers that
        /// CatForm's Load would otherwise run. GetMethod throws if more than one overload has that
        /// name.
        /// </summary>
        private static object Call(object owner, string szName, params object[] args)
        {
            return owner.GetType().GetMethod(szName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// Follows the order of a program's start: an access token from the encrypted role text,
        /// then the registry and language singletons, then the form, which is given the web service
        /// interface.
        /// </summary>
        private static CatForm NewCatForm()
        {
            string szToken = string.Empty;
            // Encrypt fills szToken through ref, and the encrypted role text, not the plain text,
            // is what AccessToken receives.
            Encryption.Encrypt("C47U53R", ref szToken);
            AccessProtection.Instance.AccessToken(szToken);
            // The locals are not used again; reading Instance only makes the singletons exist, in
            // this order, before the form is built.
            CatRegistry registry = CatRegistry.Instance;
            LanguageData language = LanguageData.Instance;
            CatForm form = new CatForm(WebServiceInterface.Instance);
            // Reading Handle creates the window handle while the form stays hidden; the value
            // itself is not used.
            IntPtr handle = form.Handle;
            // The texts of CatForm's Load (its other Load work, the sign-in on startup, is not run here).
            Call(form, "SetLanguages", form, EventArgs.Empty);
            return form;
        }

        /// <summary>Clicks a CatForm menu item or button that opens a modal dialog; the dialog of type T is answered by
        /// <paramref name="answer"/>, which must close it (a timer of the modal loop finds it).</summary>
        private static void ClickAndAnswer<T>(CatForm form, string szItem, Action<T> answer) where T : Form
        {
            // Records whether the timer found a dialog, so a click that opened nothing fails the
            // assertion below instead of passing.
            bool bAnswered = false;
            // A WinForms timer, not a threading one: its Tick runs on the UI thread from the
            // message loop, including the modal loop the clicked dialog runs, so the answer can
            // touch the dialog's controls directly.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Only a visible dialog counts, so a T form that exists but is not shown yet is
                // skipped until a later tick.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    // Stopped first so that a tick during answer cannot handle the same dialog a
                    // second time.
                    timer.Stop();
                    bAnswered = true;
                    // The finally closes the dialog if answer did not, so the modal loop ends even
                    // when an assertion in answer throws.
                    try { answer(dialog); }
                    finally { if (!dialog.IsDisposed) dialog.Close(); }
                }
            };
            timer.Start();
            // Blocks until the modal dialog closes, which is why the timer is started before it.
            Field<ToolStripItem>(form, szItem).PerformClick();
            // Also stops the timer when no dialog appeared and it is still ticking.
            timer.Stop();
            Assert.True(bAnswered, typeof(T).Name + " was not shown");
        }

        [Fact]
        public void OptionsSavesTheDateFormatAndConvertsTheDatesOfTheOpenTab()
        {
            using (CatForm form = NewCatForm())
            {
                // Day-first is set first so the label text below is in a known format before the
                // change.
                CatRegistry.Instance.SetDateFormat("dd/MM/yyyy");
                // The CalSafe date label belongs to the nested mSoftwareForm object and is reached
                // by two reflected reads.
                Label calSafe = Field<Label>(Field<object>(form, "mSoftwareForm"), "mCalSafeDateValueLabel");
                calSafe.Text = "14/12/2026";
                try
                {
                    ClickAndAnswer<CatManager.OptionsForm.OptionsForm>(form, "mOptionsToolStripMenuItem", options =>
                    {
                        ComboBox dateFormat = Field<ComboBox>(options, "mDateFormatComboBox");
                        // Items are matched by Tag, the format string, rather than by display
                        // text; Single throws if no item or more than one item matches.
                        dateFormat.SelectedItem = dateFormat.Items.Cast<CatManager.OptionsForm.ComboBoxItem>().Single(item => item.Tag == "yyyy-MM-dd");
                    });

                    // The answer only selects the item and never saves; the dialog is closed by
                    // ClickAndAnswer, so these checks cover what the selection and the close leave
                    // behind: the stored format and the label rewritten from day-first to
                    // year-first order.
                    Assert.Equal(DateFormat.YYYY_MM_DD, CatRegistry.Instance.GetDateFormat());
                    Assert.Equal("2026-12-14", calSafe.Text);
                }
                finally
                {
                    // Puts back the day-first format so that other tests in the collection see the
                    // format this test started from.
                    CatRegistry.Instance.SetDateFormat("dd/MM/yyyy");
                }
            }
        }

        [Fact]
        public void SetCurrentLanguageChangesTheTextsAndTheStoredLanguage()
        {
            using (CatForm form = NewCatForm())
            {
                ToolStripDropDownItem languages = Field<ToolStripDropDownItem>(form, "mSetCurrentLanguageToolStripMenuItem");
                TabPage dataLog = Field<TabPage>(form, "mDataLogTabPage");
                // The language menu CatForm's Load builds.
                Call(form, "CreateLanguageWidgets", languages.DropDownItems, LanguageData.Instance);
                try
                {
                    // Items are matched by display text. Clicking one is expected both to rename
                    // the Data Log tab and to store the choice in LanguageData.
                    languages.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Deutsch").PerformClick();
                    Assert.Equal("Datenprotokoll", dataLog.Text);
                    Assert.Equal("Deutsch", LanguageData.Instance.CurrentLanguage);
                }
                finally
                {
                    // Switched back in finally so that a failed assertion does not leave the
                    // shared LanguageData set to German; the assertion after the block checks that
                    // the switch back worked.
                    languages.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "English").PerformClick();
                }
                Assert.Equal("Data Log", dataLog.Text);
            }
        }

        [Fact]
        public void OperationManualWithoutABrowserSaysItCouldNotOpenTheManual()
        {
            using (CatForm form = NewCatForm())
            {
                // No program opens URLs here (no xdg-open): the pane says so instead of the program failing.
                Field<ToolStripItem>(form, "mOperationManualToolStripMenuItem").PerformClick();
                // The message pane is a child control, and its rich text box is read through two
                // reflected fields.
                Assert.Contains("Error Opening Operation Manual", Field<RichTextBox>(Field<Control>(form, "mMessageControl"), "mMessageRichTextBox").Text);
            }
        }

        [Fact]
        public void AboutListsTheVersionFilesAndTheCopyrightAndShipsTheLicenceItLinks()
        {
            using (CatForm form = NewCatForm())
            {
                ClickAndAnswer<CatManager.AboutForm.AboutForm>(form, "mAboutToolStripMenuItem", about =>
                {
                    ListView versions = Field<ListView>(about, "mComponentListView");
                    // SubItems[1] is the second column of each component row; both product codes
                    // are expected among those values.
                    string[] products = versions.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
                    Assert.Contains("C6747", products);
                    Assert.Contains("C6748", products);
                    // The assembly's copyright comes first, above the rights line.
                    string[] copyright = Field<Label>(about, "mCopyrightLabel").Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    Assert.Contains("Rentadex", copyright[0]);
                    Assert.Equal("All rights reserved.", copyright[1]);
                });

                // The link opens <data>/Languages/<current language>/CatManagerEULA.pdf through the shell.
                Assert.True(File.Exists(Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Languages", LanguageData.Instance.CurrentLanguage, "CatManagerEULA.pdf")));
            }
        }

        [Fact]
        public void UsbHelpWizardStartsTheHelpWizardProgram()
        {
            // CatManager starts the wizard from its own folder; under the test host that is the host's folder, so the
            // stand-in built beside CatManager.exe is put there for the test.
            string szBuilt = Path.Combine(Path.GetDirectoryName(typeof(CatForm).Assembly.Location), "CatHelpWizard.exe");
            // Application.StartupPath is the folder of the running executable, which here is the
            // test host's folder.
            string szStarted = Path.Combine(Application.StartupPath, "CatHelpWizard.exe");
            // The file is copied only if it is absent, and only a copy made here is deleted
            // afterwards, so an existing file at that path is left alone.
            bool bCopied = !File.Exists(szStarted);
            if (bCopied) File.Copy(szBuilt, szStarted);
            try
            {
                using (CatForm form = NewCatForm())
                {
                    // A failed start shows a message box: it is answered and reported.
                    string szBox = null;
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (sender, e) =>
                    {
                        // Any other visible modal form counts as the failure box. Its title is
                        // kept for the assertion, and the box is closed so that PerformClick can
                        // return.
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible && f.Modal);
                        if (box != null) { szBox = box.Text; box.Close(); }
                    };
                    timer.Start();
                    Field<ToolStripItem>(form, "mUsbHelpWizardToolStripMenuItem").PerformClick();
                    timer.Stop();
                    // A null title means no box appeared, so the start was not reported as
                    // failing.
                    Assert.Null(szBox);

                    // Finds the process by the full path in its command line, which WaitForProcess
                    // reads from /proc, retrying every 100 ms for up to ten seconds.
                    Process wizard = TestEnvironment.WaitForProcess(szStarted);
                    Assert.NotNull(wizard);
                    // Killed so that the started program does not outlive the test.
                    wizard.Kill();
                }
            }
            finally
            {
                if (bCopied) File.Delete(szStarted);
            }
        }

        [Fact]
        public void ImportStoresTheChosenDaysOfTheExportFilesAndArchivesThem()
        {
            // The serial contains a slash. The export folder and the file names use it without the
            // slash, and the tree is expected to show it with the slash.
            const string szSerial = "10/C4IMP01";
            string szFolder = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.Export), "10C4IMP01");
            Directory.CreateDirectory(szFolder);
            string szChosen = Path.Combine(szFolder, "10C4IMP01_2026-11-02-10-00-00.csv");
            string szOther = Path.Combine(szFolder, "10C4IMP01_2026-11-03-10-00-00.csv");
            // Two files for two days of one unit. Only one day is chosen, so the other file shows
            // that unchosen files stay where they are.
            foreach (string szFile in new[] { szChosen, szOther })
            {
                // Each file holds the header row and one record whose day comes from the file
                // name. Substring(18, 2) skips the nine-character serial, the underscore, the year
                // and the month, which gives 02 for the first file and 03 for the second.
                File.WriteAllLines(szFile, new[]
                {
                    "Version;Date;Time;Depth;Signal;Power;Radio;Genny33;GennyHF;Sensitivity;Mode;LineSonde;StrikeAlert;Swing;StrikeWarning;Battery;DOP;Overload;Blade;Paddle;PowerAudio;RadioAudio;Genny33Audio;GennyHFAudio;R1;R2;R3;R4",
                    "1.2;" + Path.GetFileName(szFile).Substring(18, 2) + "-11-2026;10:00:00;150;12;1;2;3;4;5;-;-;-;-;-;-;-;-;0;0;1;2;3;4;0;0;0;0"
                });
            }

            using (CatForm form = NewCatForm())
            {
                ClickAndAnswer<CatManager.DataImportForm.DataImportForm>(form, "mImportToolStripButton", import =>
                {
                    TreeView tree = Field<TreeView>(import, "mDataTreeView");
                    // Nodes[0] is the root. Its children are the units, labelled by serial, and
                    // each unit has one child per day.
                    TreeNode unit = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == szSerial);
                    // OrderBy makes the check independent of the order in which the form listed
                    // the days.
                    Assert.Equal(new[] { "02/11/2026", "03/11/2026" }, unit.Nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(text => text));
                    // Checking a single day node selects only that file for import.
                    unit.Nodes.Cast<TreeNode>().Single(node => node.Text == "02/11/2026").Checked = true;
                    // Import shows the cancel dialog until the worker's ImportComplete closes it and the form.
                    Field<ToolStripItem>(import, "mImportToolStripButton").PerformClick();
                });
            }

            // The chosen file is expected to have moved into an Archive subfolder, while the
            // unchosen file stays in place.
            Assert.False(File.Exists(szChosen));
            Assert.True(File.Exists(Path.Combine(szFolder, "Archive", Path.GetFileName(szChosen))));
            Assert.True(File.Exists(szOther));
            // The imported records are read back from the unit's logging file, whose name
            // CatLoggingData.FileName builds from the serial.
            CatData.Instance.ReadLoggingFile(CatLoggingData.FileName(szSerial));
            // Assert.Single also shows that the unchosen day was not imported.
            UnitLoggingData record = Assert.Single(CatData.Instance.LoggingData.UnitLoggingData);
            // The date and the depth of 150 both come from the row of the chosen file.
            Assert.Equal("02/11/2026", record.LocatorData.DateRTC.ConvertDateToString(DateFormat.DDMMYYYY));
            Assert.Equal(150, record.LocatorData.Depth);
        }

        [Fact]
        public void MessagePaneShowsLogsCopiesAndClearsTheMessages()
        {
            using (CatForm form = NewCatForm())
            {
                Control pane = Field<Control>(form, "mMessageControl");
                RichTextBox text = Field<RichTextBox>(pane, "mMessageRichTextBox");
                // A GUID makes the text unique, so the check of the log file cannot match a
                // message left by an earlier run.
                string szMessage = "Tools test message " + Guid.NewGuid();

                SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
                Assert.Contains(szMessage, text.Text);
                // The same message is expected in the pane and also appended to SystemMessage.Log
                // in the error-log folder.
                Assert.Contains(szMessage, File.ReadAllText(Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.ErrorLogs), "SystemMessage.Log")));

                Field<ToolStripItem>(pane, "mCopyAllToolStripButton").PerformClick();
                // Copy All is expected to put the pane's text on the clipboard.
                Assert.Contains(szMessage, Clipboard.GetText());

                Field<ToolStripItem>(pane, "mClearToolStripButton").PerformClick();
                Assert.Equal(string.Empty, text.Text);
            }
        }
    }
}
