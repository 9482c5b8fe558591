/*
 * Runs the login dialog. On load it translates every caption and tooltip, then fills in the
 * username stored in the registry. The login button asks the web service whether the username and
 * password match. If they do, it fetches the full user record, saves it to the registry and closes
 * with OK. If they do not, it posts a warning to the system message area and the form stays open.
 * The sign-up link opens the user details dialog and passes that dialog's result back as this
 * form's own. Holding the mouse on the password label shows the password, and Ctrl+F2 or Ctrl+F3
 * open help or show the form tag.
 */
using System;
using System.Windows.Forms;
using CatManager.SystemMessageData;
using CatCommon.ExceptionLog;
using CatCommon.Utilities;
using CatCommon.CommonData;
using CatCommon.CatRegistry;
using CatCommon.LanguageData;
using System.Net.Mail;
using CatCommon.WebServiceInterface;

namespace CatManager.LoginForm
{
    public partial class LoginForm : Form
    {
        /// <summary>
        /// Any error from building the controls is logged, not thrown, so the caller still gets a
        /// form object.
        /// </summary>
        public LoginForm()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("LoginForm.LoginForm", ex);
            }
        }

        /// <summary>
        /// Captions are translated first. The stored username is copied in only when it is
        /// non-empty, so otherwise the text box keeps its designer value.
        /// </summary>
        private void LoginForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.SetLanguages(this, new EventArgs());
                string szUsername = string.Empty;

                CatRegistry.Instance.GetUsername(ref szUsername);
                if (!string.IsNullOrEmpty(szUsername))
                {
                    this.mUsernameTextBox.Text = szUsername;
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("LoginForm.LoginForm_Load", ex);
            }
        }

        /// <summary>
        /// Each lookup passes the English text as a fallback, so a missing language entry keeps the
        /// default caption. An exception is logged and stops the remaining captions and tooltips
        /// from being set.
        /// </summary>
        private void SetLanguages(object sender, System.EventArgs e)
        {
            try
            {
                this.Text = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.Text", "C.A.T Manager™");
                this.mRegisterLinkLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.RegisterLinkLabel.Text", "Sign Up Here");
                this.mNewUsersLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.NewUsersLabel.Text", "New Users");
                this.mPasswordLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.PasswordLabel.Text", "Password");
                this.mUsernameLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.UsernameLabel.Text", "Username");
                this.mLoginButton.Text = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.LoginButton.Text", "Login");
                this.mExistingUsersLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.ExistingUsersLabel.Text", "Registered Users");
                this.mForgottenPasswordLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.ForgottenPasswordLabel.Text", "Forgotten Password ? contact help@vendor.example");
                
                string szToolTip = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.UsernameTextBox.ToolTipText", "Enter Username (Your Email Address)");
                this.mToolTip.SetToolTip(this.mUsernameTextBox, szToolTip);

                szToolTip = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.PasswordTextBox.ToolTipText", "Enter Password");
                this.mToolTip.SetToolTip(this.mPasswordTextBox, szToolTip);

                szToolTip = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.LoginButton.ToolTipText", "Login to Your Account");
                this.mToolTip.SetToolTip(this.mLoginButton, szToolTip);

                szToolTip = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.RegisterLinkLabel.ToolTipText", "Sign Up Here");
                this.mToolTip.SetToolTip(this.mRegisterLinkLabel, szToolTip);     
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("LoginForm.SetLanguages", ex);
            }
        }

        private void mRegisterLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                CatManager.UserDetailsForm.UserDetailsForm oUserDetailsForm = new CatManager.UserDetailsForm.UserDetailsForm();
                // Copying the registration dialog's result into this form's DialogResult lets the
                // code that opened the login form see how the sign-up ended.
                this.DialogResult = oUserDetailsForm.ShowDialog(); //Intentinal       
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("LoginForm.mRegisterLinkLabel_LinkClicked", ex);
            }
        }

        private void mLoginButton_Click(object sender, EventArgs e)
        {
            //Create new user record.
            User oUser = new User();
            oUser.UserName = this.mUsernameTextBox.Text;
            oUser.Password = this.mPasswordTextBox.Text;
            //Check if user exists.
            string szError = string.Empty;
            bool bUserExists = false;
            string capMessage = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");

            // bUserExists starts false and is set through ref. szError receives any message from
            // the service. The final false is passed through unchanged.
            WebServiceInterface.Instance.UserExists(oUser.UserName, oUser.Password, ref bUserExists, ref szError, false);
            if (bUserExists)
            {
                // The record fields are written through ref straight into the User object. A
                // return of -1 puts szError up as a warning and skips saving to the registry.
                if (WebServiceInterface.Instance.GetUserRecord(oUser.mszUserName, oUser.mszPassword, ref oUser.mszRealName, ref oUser.mszAccess, ref oUser.mszCompany, ref oUser.mszAddressLine1, ref oUser.mszAddressLine2, ref oUser.mszPostCode, ref oUser.mszCounty, ref oUser.mszCountry, ref oUser.mszTelephone, ref oUser.mszMobile, ref oUser.mszSmtpMailServer, ref oUser.mszEcertCount, ref oUser.mszAdvanced, ref oUser.mszNotification, ref oUser.mszMarketingNotification, ref szError) == -1)
                {
                    SytemMessageData.Instance.Text(szError, SytemMessageData.Message.Warning);
                    SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);

                }
                else
                {
                    oUser.WriteToRegistry();
                }
                // This runs whether or not the record was read, so the dialog closes with OK as
                // soon as the credentials are confirmed.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // The form stays open with the entered text kept, so the user can correct it and
                // try again.
                string capLoginFailedMessage = LanguageData.Instance.GetTagFromName("CatManager.LoginForm.LoginFailed", "Login Failed");
                SytemMessageData.Instance.Text(capLoginFailedMessage, SytemMessageData.Message.Warning);
                SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);


            }
        }

        /// <summary>
        /// The password stays visible only while the mouse button is held on the label. MouseUp
        /// masks it again.
        /// </summary>
        private void mPasswordLabel_MouseDown(object sender, MouseEventArgs e)
        {
            this.mPasswordTextBox.UseSystemPasswordChar = false;
        }

        private void mPasswordLabel_MouseUp(object sender, MouseEventArgs e)
        {
            this.mPasswordTextBox.UseSystemPasswordChar = true;
        }

        /// <summary>
        /// KeyPreview is set on the form, so these shortcuts work whichever control has focus. Tag
        /// holds "CatManager.LoginForm"; Ctrl+F2 passes it to the help launcher and Ctrl+F3 shows
        /// it as is.
        /// </summary>
        private void LoginForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control == true)
                {
                    if (e.KeyCode == Keys.F2)
                    {
                        Utilities.LaunchHelp(this.Tag.ToString());
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        MessageBox.Show(this.Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("LoginForm.LoginForm_KeyDown", ex);
            }
        }
    }
}
