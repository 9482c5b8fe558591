using System;
using System.IO;
using System.Windows.Forms;

using CatCommon;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatLanguage.LanguageEvent;

namespace CatLanguage.NewLanguageForm
{
    /// <summary>
    /// Asks for the name of a new language, creates Languages\&lt;name&gt;\Language.xml holding
    /// every name of the current language with an empty text, and then raises the handed event so
    /// that the editor reloads its table with the new column.
    /// </summary>
    public partial class NewLanguageForm : Form
    {
        /// <summary>
        /// Raising an event with no subscriber throws, so OK only raises it once a handler has
        /// been added.
        /// </summary>
        private bool mbCreateDataTableThreadEventSet;

        public NewLanguageForm()
        {
            InitializeComponent();
            mbCreateDataTableThreadEventSet = false;
        }

        private void NewLanguageForm_Load(object sender, EventArgs e)
        {
            // The name box starts empty, so OK starts disabled.
            mOkButton.Enabled = false;

            mToolTip.SetToolTip(mLanguageTextBox, "Enter New Language Name Here");
            mToolTip.SetToolTip(mOkButton, "Add the Language and Close Window");
            mToolTip.SetToolTip(mCancelButton, "Close Window Without Adding a Language");
        }

        private event CreateDataTableEventHandler mCreateDataTableThreadEvent;

        public void SetCreateDataTableThreadEvent(CreateDataTableEventHandler createDataTableThreadEvent)
        {
            try
            {
                mbCreateDataTableThreadEventSet = true;
                mCreateDataTableThreadEvent += new CreateDataTableEventHandler(createDataTableThreadEvent);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("NewLanguageForm.SetCreateDataTableThreadEvent", ex);
            }
        }

        private void mLanguageTextBox_TextChanged(object sender, EventArgs e)
        {
            // Don't allow an empty language name
            mOkButton.Enabled = (mLanguageTextBox.Text.Trim().Length > 0);
        }

        private void mOkButton_Click(object sender, EventArgs e)
        {
            try
            {
                string szLanguage = mLanguageTextBox.Text.Trim();
                string szLanguagesFolder = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Languages");
                string szLanguageFileName = Path.Combine(szLanguagesFolder, szLanguage, "Language.xml");

                // An empty name, or one whose file exists already, adds nothing and leaves the
                // window open.
                if ((szLanguage.Length == 0) || File.Exists(szLanguageFileName))
                {
                    return;
                }

                // The names are read from the current language's file rather than from the table,
                // which holds only the rows of the active filter.
                LanguageXml currentLanguageXml = new LanguageXml();
                currentLanguageXml.Read(Path.Combine(szLanguagesFolder, LanguageData.Instance.CurrentLanguage, "Language.xml"));

                LanguageXml languageXml = new LanguageXml();
                languageXml.Language = szLanguage;
                for (int nTranslation = 0; nTranslation < currentLanguageXml.TranslationCount; nTranslation++)
                {
                    languageXml.Add(new LanguageTranslation(currentLanguageXml.TranslationAtIndex(nTranslation).Name, string.Empty));
                }

                Directory.CreateDirectory(Path.GetDirectoryName(szLanguageFileName));
                languageXml.Write(szLanguageFileName);
                languageXml.Sort(szLanguageFileName);

                // The start-up synchronisation deletes data folders that are not shipped unless
                // they are named as application generated, so the new language is named there.
                CatCommon.Properties.Settings.Default.ApplicationGeneratedFolderNames.Add(szLanguage);
                CatCommon.Properties.Settings.Default.Save();

                DialogResult = DialogResult.OK;
                Close();

                if (mbCreateDataTableThreadEventSet)
                {
                    mCreateDataTableThreadEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("NewLanguageForm.mOkButton_Click", ex);
            }
        }
    }
}
