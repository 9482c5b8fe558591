/*
 * Drives the language editor's forms end to end against a Languages folder that the fixture
 * rebuilds before each test. LanguagesFolder moves any existing Languages folder aside under a
 * unique name, then writes English and Deutsch Language.xml files and a Control.xml naming the
 * current language. Each test starts LanguageForm and reaches its private controls and handlers
 * through reflection. Modal dialogs are answered by a WinForms timer that ticks inside the
 * dialog's message loop. Results are checked both on the grid and in the XML files the editor
 * writes to disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CatCommon;
using CatCommon.LanguageData;
using CatLanguage.LanguageEvent;
using Xunit;

namespace CatSuite.Tests
{
    /// <summary>
    /// Puts two small languages in the user's Languages folder for the duration of the tests, then
    /// puts the folder that was there back and reloads LanguageData from it.
    /// </summary>
    public sealed class LanguagesFolder : IDisposable
    {
        /// <summary>
        /// Names, English and Deutsch are parallel arrays: index i in each language holds the text
        /// for Names[i], and the tests refer to rows by these indices. The first two dot-separated
        /// parts of a name are what the level 1 and level 2 filters list.
        /// </summary>
        public static readonly string[] Names =
        {
            "CatDataCollector.CatDataForm.Text", "CatDataCollector.CatDataForm.mExportButton.Text",
            "CatDataCollector.OptionsForm.Text", "CatManager.CatForm.mSaveAsButton.Text", "CatManager.CatForm.mSaveButton.Text"
        };
        public static readonly string[] English = { "C.A.T Data Collector", "Export", "Options", "Save As", "Save" };
        public static readonly string[] Deutsch = { "C.A.T Datensammler", "Exportieren", "Optionen", "Speichern unter", "Speichern" };

        /// <summary>
        /// This is a fixed location on the machine, shared by every test, which is why the test
        /// class is put in a named xUnit collection so its tests don't run in parallel with the
        /// others there.
        /// </summary>
        public readonly string Folder = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Languages");
        private readonly string mszSaved;

        public LanguagesFolder()
        {
            // A GUID suffix keeps the moved-aside folder from colliding with any folder of an
            // earlier run, since Directory.Move fails if its target already exists.
            mszSaved = Folder + "." + Guid.NewGuid().ToString("N");
            if (Directory.Exists(Folder)) Directory.Move(Folder, mszSaved);
            Reset();
        }

        public void Reset()
        {
            // Deleting the whole folder also removes any language a test added, such as Francais,
            // and any text a test saved.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Write("English", English);
            Write("Deutsch", Deutsch);
            // Setting English as the current language is what makes the editor's title read
            // "Language Editor: English".
            new XDocument(new XElement("Control", new XElement("Current", "English"))).Save(Path.Combine(Folder, "Control.xml"));
        }

        private void Write(string szLanguage, string[] texts)
        {
            Directory.CreateDirectory(Path.Combine(Folder, szLanguage));
            // Each Field element holds a name attribute and its text; the Language element gives
            // the language's own name.
            new XDocument(new XElement("Fields", new XElement("Language", szLanguage),
                Names.Select((name, i) => new XElement("Field", new XAttribute("name", name), texts[i]))))
                .Save(Path.Combine(Folder, szLanguage, "Language.xml"));
        }

        /// <summary>
        /// ToDictionary throws on a duplicate name, so reading a saved file back also checks that
        /// saving wrote no field twice.
        /// </summary>
        public Dictionary<string, string> Read(string szLanguage) =>
            XDocument.Load(Path.Combine(Folder, szLanguage, "Language.xml")).Root.Elements("Field")
                .ToDictionary(field => (string)field.Attribute("name"), field => field.Value);

        public void Dispose()
        {
            // The test folder is deleted before the saved one is moved back, because
            // Directory.Move needs its target to be absent.
            Directory.Delete(Folder, true);
            if (Directory.Exists(mszSaved)) Directory.Move(mszSaved, Folder);
            // Reloading with "ALL", "ALL" keeps LanguageData from holding tables built from the
            // test languages.
            LanguageData.Instance.CreateDataTable("ALL", "ALL");
        }
    }

    /// <summary>The editor's jobs, through its forms as a person would use them.</summary>
    [Collection("CatCommon data")]
    public class LanguageEditorTests : IClassFixture<LanguagesFolder>
    {
        /// <summary>
        /// IClassFixture creates one LanguagesFolder for the whole class, but xUnit builds this
        /// class again for each test, so Reset runs before every test.
        /// </summary>
        private readonly LanguagesFolder mFolder;

        public LanguageEditorTests(LanguagesFolder folder)
        {
            mFolder = folder;
            mFolder.Reset();
        }

        /// <summary>
        /// Only instance non-public fields are searched; if a field is renamed, GetField returns
        /// null and the test fails with a NullReferenceException.
        /// </summary>
        private static T Get<T>(object owner, string szName) =>
            (T)owner.GetType().GetField(szName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>Starts the editor as Program.Main does and lets its first table load finish.</summary>
        private static LanguageForm.LanguageForm Start(params string[] args)
        {
            // The arguments are passed as the program's command-line arguments would be; a
            // "Level1.Level2" argument preselects both filters.
            var form = new LanguageForm.LanguageForm("Language Editor", args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Answers the next modal window (an editor dialog or a message box) as a person would.</summary>
        private static void Answer(Action<Form> answer)
        {
            // System.Windows.Forms.Timer ticks on the UI thread, including inside ShowDialog's
            // modal loop. That is why Answer must be called before the action that opens the
            // dialog, since that action blocks until the dialog closes.
            var timer = new Timer { Interval = 20 };
            timer.Tick += (sender, e) =>
            {
                // The please-wait form is skipped so the answer goes to the dialog the test is
                // waiting for and not to the progress window.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !(f is CatCommon.PleaseWaitForm.PleaseWaitForm));
                if (dialog != null)
                {
                    // The timer is disposed before the answer runs, so a later tick can't answer
                    // the same dialog a second time while the answer's own clicks pump messages.
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        private static DataGridView Grid(LanguageForm.LanguageForm form) => Get<DataGridView>(form, "mLanguageDataGridView");

        /// <summary>
        /// Rows are found by their Name cell and not by index, so the grid's row order does not
        /// affect which cell is returned.
        /// </summary>
        private static DataGridViewCell Cell(LanguageForm.LanguageForm form, int nName, string szColumn) =>
            Grid(form).Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Name"].Value.ToString() == LanguagesFolder.Names[nName]).Cells[szColumn];

        [Fact]
        public void TableLoadsWithAllLanguagesSideBySide()
        {
            using (var form = Start())
            {
                DataGridView grid = Grid(form);
                // Both lists are sorted because only the set of columns is asserted, not their
                // order.
                Assert.Equal(new[] { "Name", "Deutsch", "English" }.OrderBy(s => s), grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).OrderBy(s => s));
                Assert.Equal(LanguagesFolder.Names.Length, grid.Rows.Count);
                Assert.Equal("Language Editor: English", form.Text);
                // Names[4] is the save button's name, and its Deutsch text is "Speichern".
                Assert.Equal("Speichern", Cell(form, 4, "Deutsch").Value);
            }
        }

        [Fact]
        public void FiltersAndStartArgument()
        {
            using (var form = Start("CatDataCollector.CatDataForm"))
            {
                var level1 = Get<ToolStripComboBox>(form, "mLevel1FilterToolStripComboBox");
                var level2 = Get<ToolStripComboBox>(form, "mLevel2FilterToolStripComboBox");
                // Only Names[0] and Names[1] begin with the start argument's two parts.
                Assert.Equal(2, Grid(form).Rows.Count);
                Assert.Equal("CatDataCollector", level1.SelectedItem);
                // The level 2 list has "ALL" first, then the second parts of the names under the
                // selected level 1 entry.
                Assert.Equal(new[] { "ALL", "CatDataForm", "OptionsForm" }, level2.Items.Cast<string>());
                Assert.Equal("CatDataForm", level2.SelectedItem);

                // Level 1 builds the level 2 list; Apply (answering No to saving) reloads filtered.
                level1.SelectedItem = "CatManager";
                // Both CatManager names share the second part CatForm, so the list holds "ALL" and
                // one entry.
                Assert.Equal(new[] { "ALL", "CatForm" }, level2.Items.Cast<string>());
                level2.SelectedItem = "CatForm";
                // Apply asks whether to save first; the answer is queued before the click because
                // the click blocks while the question is shown.
                Answer(dialog => dialog.DialogResult = DialogResult.No);
                Get<ToolStripButton>(form, "mApplyFilterToolStripButton").PerformClick();
                Assert.Equal(new[] { LanguagesFolder.Names[3], LanguagesFolder.Names[4] }, Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value));
                Assert.Equal("CatManager", level1.SelectedItem);
            }
        }

        [Fact]
        public void NewLanguageRefusesAnEmptyNameAndAddsOneHoldingEveryName()
        {
            using (var form = Start())
            {
                bool bRefused = false;
                Answer(dialog =>
                {
                    Get<TextBox>(dialog, "mLanguageTextBox").Text = "  ";
                    Get<Button>(dialog, "mOkButton").PerformClick();
                    // A refused name leaves the dialog open and creates no new language folder, so
                    // only the two fixture languages exist.
                    bRefused = dialog.Visible && Directory.GetDirectories(mFolder.Folder).Length == 2;
                    Get<TextBox>(dialog, "mLanguageTextBox").Text = "Francais";
                    Get<Button>(dialog, "mOkButton").PerformClick();
                });
                // The click blocks inside the new-language dialog until the queued answer closes
                // it.
                Get<ToolStripMenuItem>(form, "mFileNewToolStripMenuItem").PerformClick();

                Assert.True(bRefused);
                // The new language's file must hold every name, not only those shown by a filter.
                Assert.Equal(LanguagesFolder.Names.OrderBy(s => s), mFolder.Read("Francais").Keys.OrderBy(s => s));
                Assert.Contains("Francais", Grid(form).Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                Assert.Equal(LanguagesFolder.Names.Length, Grid(form).Rows.Count);
                // Named as application generated, so the start-up synchronisation keeps it.
                Assert.True(CatCommon.Properties.Settings.Default.ApplicationGeneratedFolderNames.Contains("Francais"));
                // The name is removed again so the setting does not carry this test's language
                // into later tests.
                CatCommon.Properties.Settings.Default.ApplicationGeneratedFolderNames.Remove("Francais");
            }
        }

        [Fact]
        public void EditedCellsAreSavedWithoutLosingRowsOutsideTheFilter()
        {
            using (var form = Start("CatDataCollector.CatDataForm"))
            {
                // Edit button on the current cell, then a double click on another cell.
                Grid(form).CurrentCell = Cell(form, 1, "English");
                // The edit button opens the cell editor on the current cell; setting CellText and
                // OK is how the dialog returns its text.
                Answer(dialog => { ((CatLanguage.CellEditorForm.CellEditorForm)dialog).CellText = "Export File"; dialog.DialogResult = DialogResult.OK; });
                Get<ToolStripButton>(form, "mEditToolStripButton").PerformClick();
                DataGridViewCell cell = Cell(form, 0, "Deutsch");
                // The double click also opens the grid's own editor on the cell.
                Grid(form).CurrentCell = cell;
                Grid(form).BeginEdit(false);
                Answer(dialog => { ((CatLanguage.CellEditorForm.CellEditorForm)dialog).CellText = "Datensammler"; dialog.DialogResult = DialogResult.OK; });
                // The handler is invoked through reflection with the cell's column and row index,
                // as the grid would raise it.
                form.GetType().GetMethod("mLanguageDataGridView_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { Grid(form), new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex) });
                // Leaving the cell ends any edit still open on it.
                Grid(form).EndEdit();

                // Saving writes every language's file, including the rows hidden by the filter.
                Get<ToolStripMenuItem>(form, "mFileSaveToolStripMenuItem").PerformClick();
            }

            Dictionary<string, string> english = mFolder.Read("English"), deutsch = mFolder.Read("Deutsch");
            Assert.Equal("Export File", english[LanguagesFolder.Names[1]]);
            Assert.Equal("Datensammler", deutsch[LanguagesFolder.Names[0]]);
            // Every name is still in the English file, although the filter showed only two rows.
            Assert.Equal(LanguagesFolder.Names.Length, english.Count);
            // Names[4] was outside the filter, and its Deutsch text must come back unchanged from
            // the fixture.
            Assert.Equal(LanguagesFolder.Deutsch[4], deutsch[LanguagesFolder.Names[4]]);
        }

        [Fact]
        public void SwitchingTheLanguageWritesControlXml()
        {
            using (var form = Start())
            {
                var button = Get<ToolStripDropDownButton>(form, "mLanguageToolStripDropDownButton");
                // The drop-down opens tall enough for its items.
                button.ShowDropDown();
                // Requiring more than 10 pixels per item is a loose check that the drop-down
                // opened at a usable height.
                Assert.True(button.DropDown.Visible && button.DropDown.Height > button.DropDownItems.Count * 10);
                var item = (ToolStripMenuItem)button.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Deutsch");
                item.PerformClick();
                Assert.True(item.Checked);
            }
            // Control.xml is read after the form is disposed, so the new choice has been written
            // to disk by then.
            Assert.Equal("Deutsch", (string)XDocument.Load(Path.Combine(mFolder.Folder, "Control.xml")).Root.Element("Current"));
        }

        [Fact]
        public void FindNextAndPreviousWithMatchCaseAndWholeWord()
        {
            using (var form = Start())
            {
                DataGridView grid = Grid(form);
                // The search starts from the first cell and moves on from whichever cell is
                // current.
                grid.CurrentCell = grid[0, 0];
                Get<ToolStripButton>(form, "mFindToolStripButton").PerformClick();
                using (var find = Application.OpenForms.OfType<CatLanguage.FindForm.FindForm>().Single())
                {
                    void Find(string szText, bool bMatchCase, bool bWholeWord, string szButton)
                    {
                        Get<TextBox>(find, "mFindStringTextBox").Text = szText;
                        Get<CheckBox>(find, "mMatchCaseCheckBox").Checked = bMatchCase;
                        Get<CheckBox>(find, "mMatchWholeWordCheckBox").Checked = bWholeWord;
                        Get<Button>(find, szButton).PerformClick();
                    }

                    // Any case, part of a cell: the name "...mSaveAsButton..." is the first match.
                    Find("save", false, false, "mFindNextButton");
                    Assert.Equal(Cell(form, 3, "Name"), grid.CurrentCell);
                    // With match case nothing matches, so the current cell stays.
                    Find("save", true, false, "mFindNextButton");
                    Assert.Equal(Cell(form, 3, "Name"), grid.CurrentCell);
                    // A whole cell "Save" (not "Save As"), then back to "Save As".
                    Find("Save", true, true, "mFindNextButton");
                    Assert.Equal(Cell(form, 4, "English"), grid.CurrentCell);
                    // Whole word with any case matches the English "Save As" row, found by
                    // searching backward from Names[4].
                    Find("SAVE AS", false, true, "mFindPreviousButton");
                    Assert.Equal(Cell(form, 3, "English"), grid.CurrentCell);
                }
            }
        }

        [Fact]
        public void ExportedXlsImportsBackIntoTheLanguageFiles()
        {
            string szFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                using (var form = Start())
                {
                    // An emptied cell checks that an empty string survives the export and import
                    // round trip.
                    Cell(form, 2, "Deutsch").Value = "";
                    LanguageData.Instance.WriteXLS(szFile);
                }

                // Reset puts the original texts back, so the blank can only come from the imported
                // XLS.
                mFolder.Reset();
                LanguageData.Instance.ReadXLS(szFile);
                // WriteXML writes the imported table back to the Language.xml files that Read then
                // checks.
                LanguageData.Instance.WriteXML();

                Dictionary<string, string> deutsch = mFolder.Read("Deutsch");
                Assert.Equal("", deutsch[LanguagesFolder.Names[2]]);
                Assert.Equal(LanguagesFolder.Deutsch[4], deutsch[LanguagesFolder.Names[4]]);
                Assert.Equal(LanguagesFolder.Names.Length, mFolder.Read("English").Count);
            }
            finally
            {
                File.Delete(szFile);
            }
        }

        [Fact]
        public void ExitAsksAndSaves()
        {
            // The form is not in a using block because Exit closes and disposes it, which is
            // asserted below.
            var form = Start();
            Cell(form, 0, "English").Value = "Collector";
            // Yes answers the exit question about saving, so the edited English text must be on
            // disk afterwards.
            Answer(dialog => dialog.DialogResult = DialogResult.Yes);
            Get<ToolStripMenuItem>(form, "mFileExitToolStripMenuItem").PerformClick();

            Assert.True(form.IsDisposed);
            Assert.Equal("Collector", mFolder.Read("English")[LanguagesFolder.Names[0]]);
        }
    }
}
