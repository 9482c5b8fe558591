/*
 * Builds and runs an about dialog. On load, CreateVersionList fills the list with one row for the
 * running program and one row for each version XML file found in the program data folder.
 * SetLanguages then swaps the visible texts, tooltips and the two stored error messages for
 * translated strings. The licence link opens a PDF from a per-language folder. Ctrl+F2 opens help
 * for the form's Tag and Ctrl+F3 shows that Tag. Each handler catches its own exceptions and
 * writes them to the exception log, and the version-file and licence failures also post an error
 * message plus a divider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using CatCommon;

namespace CatManager.AboutForm
{
    /// <summary>
    /// Summary description for AboutForm.
    /// </summary>
    public partial class AboutForm : Form
    {
        /// <summary>
        /// Error text posted when version files cannot be enumerated; starts empty and is filled
        /// with a translated string by SetLanguages.
        /// </summary>
        private string mszErrorReadingVersionXML;
        /// <summary>
        /// Error text posted when the licence PDF cannot be opened; filled by SetLanguages like the
        /// field above.
        /// </summary>
        private string mszErrorReadingEULA;

        public AboutForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Both messages stay empty until SetLanguages runs from the Load handler.
            mszErrorReadingVersionXML = string.Empty;
            mszErrorReadingEULA = string.Empty;

            this.BackColor = Color.FromArgb(152, 180, 194);
        }

        private void AboutForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The list is built before the texts are translated, and CreateVersionList catches
                // its own exceptions, so a failed listing still lets SetLanguages run.
                CreateVersionList();
                // Called directly rather than from an event; neither argument is read inside.
                SetLanguages(this, new EventArgs());
            }
            catch (Exception ex)
            {
                
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("AboutForm.AboutForm_Load", ex);
            }
        }

        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                // Each call pairs a key under "CatManager.AboutForm." with an English default that
                // matches the designer's text for the same control.
                this.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.AboutForm.Text",
                    "About C.A.T Manager™");
                mExitButton.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.ExitButton.Text", "Exit");
                mSoftwareLicenceLinkLabel.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.SoftwareLicenceLinkLabel.Text", "Software Licence Agreement (PDF)");
                mComponentHdr.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.ComponentHdr.Text", "Product");
                mVersionHdr.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.VersionHdr.Text", "Version");
                mDateHdr.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.DateHdr.Text", "Date");
                mDescriptionHdr.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.DescriptionHdr.Text", "Description");
                mCopyrightLabel.Text = CatCommon.AssemblyManager.CopyrightTextGenerator.GenerateCopyrightText(CatCommon.AssemblyManager.CopyrightTextGenerator.CopyrightFormat.Block);

                // One local string is reused for all three tooltips.
                string mszToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.ComponentListView.ToolTipText", "List of Installed Components");
                mToolTip.SetToolTip(mComponentListView, mszToolTipText);

                mszToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.SoftwareLicenceLinkLabel.ToolTipText", "Open Software License Agreement");
                mToolTip.SetToolTip(mSoftwareLicenceLinkLabel, mszToolTipText);

                mszToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.ExitButton.ToolTipText", "Close Window");
                mToolTip.SetToolTip(mExitButton, mszToolTipText);

                // Kept in fields because the version listing and the licence link handler post
                // them later.
                mszErrorReadingVersionXML = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.ErrorReadingVersionFile", "Error Reading Version File");
                mszErrorReadingEULA = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.AboutForm.ErrorReadingEULA", "Error Reading End User License Agreement");
            }
            catch (Exception ex)
            {
                
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("AboutForm.SetLanguages", ex);
            }
        }

        private void mExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CreateVersionList()
        {
            try
            {
                // Version files are searched for under the program data folder that also holds the
                // Languages folder used for the licence PDF.
                string exePath = FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData);
                IEnumerable<string> files;

                // The inner try separates a failure to enumerate: it logs, posts the error text
                // and a divider, then returns with the list left empty.
                try
                {
                    files = CatCommon.AssemblyManager.VersionXmlFinder.EnumerateVersionXmlFiles(exePath);
                }
                catch (Exception exception)
                {
                    CatCommon.ExceptionLog.ExceptionLog.Instance.Write("AboutForm.CreateVersionList", exception);
                    SystemMessageData.SytemMessageData.Instance.Text(mszErrorReadingVersionXML,
                        SystemMessageData.SytemMessageData.Message.Error);
                    SystemMessageData.SytemMessageData.Instance.Divider(
                        SystemMessageData.SytemMessageData.Message.Error);
                    return;
                }

                // The date format is read once and applied to every row's date.
                CatCommon.CommonData.DateFormat df = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();

                // The entry assembly's row always comes first, followed by one row per file in the
                // order the finder yields them.
                foreach (CatCommon.CommonData.SoftwareVersion sVersion in
                    new[] { new CatCommon.CommonData.SoftwareVersion(System.Reflection.Assembly.GetEntryAssembly()) }.Concat(
                        files.Select(file => new CatCommon.CommonData.SoftwareVersion(file))
                        ))
                {
                    ListViewItem lvItem = new ListViewItem(sVersion.Description);
                    // Subitems follow the header order after the Description item text: Product,
                    // Version, Date.
                    lvItem.SubItems.AddRange(new[]
                    {
                        sVersion.Product,

                        string.Join(".",
                            new[]
                            {
                                (int?) sVersion.Major,
                                (int?) sVersion.Minor,
                                sVersion.build,
                                sVersion.revision
                            }.
                                Where(versionComponent => versionComponent.HasValue)
                            ),
                        sVersion.Date.ConvertDateToString(df)
                    });
                    // Rows are added one at a time, so rows added before an exception stay
                    // visible.
                    mComponentListView.Items.Add(lvItem);
                }
            }
            catch (Exception exception)
            {
                // Errors here are only logged, and no message is posted.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("AboutForm.CreateVersionList", exception);
            }

        }

        private void mSoftwareLicenceLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The path is program data\Languages\<current language>\CatManagerEULA.pdf, so
                // each language needs its own copy of the PDF.
                string szEulaFilePath = Path.Combine(
                    FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData),
                    "Languages",
                    CatCommon.LanguageData.LanguageData.Instance.CurrentLanguage,
                    "CatManagerEULA.pdf");

                // The PDF path itself is the file name given to the process start info.
                var processEula = new System.Diagnostics.Process
                {
                    StartInfo = new System.Diagnostics.ProcessStartInfo(szEulaFilePath)
                };
                processEula.Start();
            }
            catch (Exception exception)
            {
                // A missing file or a failed start is logged and posts the licence error text and
                // a divider.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("AboutForm.mSoftwareLicenceLinkLabel_LinkClicked", exception);
                SystemMessageData.SytemMessageData.Instance.Text(mszErrorReadingEULA,
                    SystemMessageData.SytemMessageData.Message.Error);
                SystemMessageData.SytemMessageData.Instance.Divider(
                    SystemMessageData.SytemMessageData.Message.Error);
            }
        }

        /// <summary>
        /// When one column is resized the form expands to fit. The purpose of this function is to cancel the
        /// column resize event.
        /// </summary>
        private void mComponentListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            e.Cancel = true;
            // Setting NewWidth back to the column's current width keeps each column at its
            // designer width (200, 120, 80, 97 pixels).
            e.NewWidth = mComponentListView.Columns[e.ColumnIndex].Width;
        }

        private void AboutForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set in the designer, so the form sees these keys before the
                // focused control does.
                if (e.Control)
                {
                    if (e.KeyCode == Keys.F2)
                    {
                        // Tag is set in the designer to "CatManager.AboutForm", and that value is
                        // the key passed to help.
                        CatCommon.Utilities.Utilities.LaunchHelp(Tag.ToString());
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        // Ctrl+F3 shows the form's Tag in a message box; setting Handled stops
                        // further processing of that key.
                        MessageBox.Show(Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception exception)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("AboutForm.AboutForm_KeyDown", exception);
            }
        }
    }
}
