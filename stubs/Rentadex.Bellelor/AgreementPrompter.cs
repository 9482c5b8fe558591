// Stand-in for the maker's Rentadex.Bellelor.Desktop.WinForms.AgreementPrompter library: only the
// members CatCommon calls. It shows the agreement file with Accept and Decline when the current
// version setting differs from the version last agreed to, and stores that version on Accept.
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Rentadex.Bellelor.Desktop.WinForms.AgreementPrompter
{
    /// <summary>A dialog that shows an agreement (rich text or plain text) with Accept and Decline buttons.</summary>
    public class AgreementPromptDialog : Form
    {
        private readonly RichTextBox mAgreementRichTextBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly Button mAcceptButton = new Button { Text = "Accept", DialogResult = DialogResult.Yes, AutoSize = true };
        private readonly Button mDeclineButton = new Button { Text = "Decline", DialogResult = DialogResult.No, AutoSize = true };
        private string mszAgreementFilePath;

        public AgreementPromptDialog()
        {
            var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttonPanel.Controls.Add(mDeclineButton);
            buttonPanel.Controls.Add(mAcceptButton);
            Controls.Add(mAgreementRichTextBox);
            Controls.Add(buttonPanel);
            AcceptButton = mAcceptButton;
            CancelButton = mDeclineButton;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(640, 480);
        }

        public string AcceptButtonText { get { return mAcceptButton.Text; } set { mAcceptButton.Text = value; } }

        public string DeclineButtonText { get { return mDeclineButton.Text; } set { mDeclineButton.Text = value; } }

        public string AgreementFilePath
        {
            get { return mszAgreementFilePath; }
            set
            {
                mszAgreementFilePath = value;
                var text = File.Exists(value) ? File.ReadAllText(value) : value;
                if (text.StartsWith(@"{\rtf"))
                {
                    mAgreementRichTextBox.Rtf = text;
                }
                else
                {
                    mAgreementRichTextBox.Text = text;
                }
            }
        }
    }

    public static class AgreementManager
    {
        /// <summary>
        /// True when the version named by currentVersionSettingName was agreed to before, or is agreed to now in the
        /// dialog; an acceptance stores that version in the setting named by lastAgreedSettingName.
        /// </summary>
        public static bool IsAgreementAccepted(AgreementPromptDialog dialog, ApplicationSettingsBase settings,
            string currentVersionSettingName, string lastAgreedSettingName)
        {
            var currentVersion = Convert.ToString(settings[currentVersionSettingName]);
            if (currentVersion == Convert.ToString(settings[lastAgreedSettingName]))
            {
                dialog.Dispose();
                return true;
            }

            using (dialog)
            {
                if (dialog.ShowDialog() != DialogResult.Yes)
                {
                    return false;
                }
            }

            settings[lastAgreedSettingName] = currentVersion;
            settings.Save();
            return true;
        }
    }
}
