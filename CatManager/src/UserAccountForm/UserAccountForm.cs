/*
 * Shows the current user's account details as read-only label pairs and routes the tab's links to
 * editing, the privacy PDF, a contact page and account deletion. The constructor translates the
 * captions and creates one details dialog wired back to UpdateUserEvent. Open or Refresh then fill
 * the value labels through PopulateHomePageDetails. A parent form must call SetEvent to receive
 * update and delete notifications; after that, edits reported by the dialog are passed up first
 * and then redrawn here. The password is kept in a field and shown only while the mouse is held on
 * its caption.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using CatManager.ConnectionManager;
using CatManager.CatEvent;
using CatManager.UserDetailsForm;
using CatManager.SystemMessageData;

using CatCommon;
using CatCommon.Utilities;
using CatCommon.CommonData;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.WebServiceInterface;
using CatCommon.Properties;

#endregion

namespace CatManager.UserAccountForm
{
    /// <summary>
    /// Class which handles the My Account tab on User Interface
    /// </summary>
    public partial class UserAccountForm : UserControl
    {
        /// <summary>
        /// Instance flag
        /// </summary>
        private bool mbCallback;

        /// <summary>
        /// Variable for password
        /// </summary>
        private string mszPassword;

        /// <summary>
        /// Variable for blank password
        /// </summary>
        private string mszBlankPassword;

        /// <summary>
        /// Variablr for UserDetailForm 
        /// </summary>
        private UserDetailsForm.UserDetailsForm mUserDetailsForm;

        /// <summary>
        /// Event Handler for UpdateUserEvent
        /// </summary>
        private event UpdateUserEventHandler mUpdateUserEvent;

        /// <summary>
        /// Event Handler for DeleteAccountEvent
        /// </summary>
        private event DeleteAccountEventHandler mDeleteAccountEvent;

        /// <summary>
        /// Class Constructor
        /// </summary>
        public UserAccountForm()
        {
            // Initialize components
            InitializeComponent();

            // Set property for events that will be handled in the OnPaint event
            SetStyle(ControlStyles.UserPaint, true);
            // These three styles work together: the control paints itself in WM_PAINT only and
            // into an off-screen buffer, so rewriting many labels at once does not flicker.
            // DoubleBuffered is also set in InitializeComponent.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            
            // Set the instance flag 
            mbCallback = false;

            // Initialize mUserDetailsForm
            mUserDetailsForm = new UserDetailsForm.UserDetailsForm();
            // The dialog is created once here and reused. Registering UpdateUserEvent lets it call
            // back into this control, but that handler does nothing until SetEvent has set
            // mbCallback.
            mUserDetailsForm.SetUpdateUserEvent(new UpdateUserEventHandler(UpdateUserEvent));

            // Initialize password
            mszPassword = string.Empty;

            // Initialize Blank password
            mszBlankPassword = "**********";

            // We need to handle the setting of languages here not in the tabpage event as this form has not been added yet
            SetLanguages(this, new EventArgs());
        }

        /// <summary>
        /// This handler is wired in InitializeComponent but has an empty body; the labels get their
        /// data only through Open or Refresh.
        /// </summary>
        private void UserAccountForm_Load(object sender, EventArgs e)
        {
        }

        #region Set Language

        /// <summary>
        /// Sets the language of this user control at run time.
        /// </summary>
        public void SetLanguages(object sender, EventArgs e)
        {
            // Each lookup passes a resource key and an English fallback text. All lookups share
            // one try, so if one throws, the captions after it keep their designer text and the
            // error is only logged. The method must run after InitializeComponent because it
            // writes to the designer's controls. Its (object, EventArgs) signature also lets it be
            // attached as an event handler.
            try
            {
                this.mEditUserDetailsLinkLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.EditUserDetailsLinkLabel.Text", 
                    "Edit User Details");

                this.mUsernameLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.UsernameLabel.Text", 
                    "Username (e-mail address)");

                this.mPasswordLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.PasswordLabel.Text", 
                    "Password");

                this.mEcertCreditsLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.EcertCreditsLabel.Text", 
                    "eCert Credits");

                this.mCompanyLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.CompanyLabel.Text", 
                    "Company");

                this.mAddressLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.AddressLabel.Text", 
                    "Address");

                this.mAdvancedLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.AdvancedLabel.Text", 
                    "Advanced Account");

                this.mNotificationLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.NotificationLabel.Text", 
                    "Notifications");

                this.mMarketingNotificationLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.MarketingNotificationLabel.Text",
                    "Marketing Notifications");

                this.mPrivacyStatementLinkLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.PrivacyStatementLinkLabel.Text", 
                    "Privacy Statement (PDF)");

                this.mContactLinkLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.ContactLinkLabel.Text", 
                    "Contact Us Here");

                this.mDeleteAccountLinkLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.DeleteAccountLinkLabel.Text",
                    "Delete My Account");
             
                // All tips go through the single mToolTip created in InitializeComponent. The
                // password caption's tip pairs with the MouseDown and MouseUp handlers below,
                // which reveal the password.
                mToolTip.SetToolTip(mEditUserDetailsLinkLabel,
                    LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.EditUserDetailsLinkLabel.ToolTipText",
                        "Edit Your User Account Details"));

                mToolTip.SetToolTip(mPrivacyStatementLinkLabel,
                    LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.PrivacyStatementLinkLabel.ToolTipText",
                        "View Customer Privacy Policy"));      

                mToolTip.SetToolTip(mPasswordLabel, LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.PasswordLabel.ToolTipText", 
                    "View Password"));

                mToolTip.SetToolTip(mContactLinkLabel, LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.ContactLinkLabel.ToolTipText", 
                    "Contact Bellelor"));

                mToolTip.SetToolTip(mDeleteAccountLinkLabel, LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.DeleteAccountLinkLabel.ToolTipText",
                    "Delete C.A.T Manager Account"));
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.SetLanguages", ex);
            }
        }

        #endregion

        #region User Interface Functions

        /// <summary>
        /// Function to populate UI on opening this form
        /// </summary>
        public void Open()
        {
            // Calls ReadFromRegistry and then GetUserRecord on a new User and renders the result.
            // If either call throws, the catch logs it and the value labels keep what they showed
            // before, which on a first open is the designer's "..." placeholder.
            try
            {
                User user = new User();
                user.ReadFromRegistry();
                user.GetUserRecord();
                PopulateHomePageDetails(user);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.Open", ex);
            }
        }

        /// <summary>
        /// Function to refresh the UI
        /// </summary>
        /// <param name="user">User Details</param>
        public void Refresh(User user)
        {
            // Takes a user the caller has already loaded, so it skips the two reads that Open
            // performs. Because it has a parameter, it is an overload beside Control.Refresh() and
            // does not replace it.
            try
            {
                PopulateHomePageDetails(user);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.Refresh", ex);
            }
        }

        /// <summary>
        /// Retrieve and populates user details on UI
        /// </summary>
        /// <param name="user">User Details</param>
        private void PopulateHomePageDetails(User user)
        {
            // Writes every value label from the given user; a null user throws on the first
            // property read and is only logged. The five address fields are joined with
            // Environment.NewLine, which fills the 104-pixel fifth table row. A null field adds an
            // empty line rather than failing, because string concatenation treats null as empty.
            try
            {
                // Username
                mUsernameValueLabel.Text = user.UserName;

                // Password
                mszPassword = user.Password;
                // Only the mask is written to the label. The real password stays in mszPassword
                // until the Password caption is pressed.
                mPasswordValueLabel.Text = mszBlankPassword;

                // eCert Count
                mEcertCreditsValueLabel.Text = user.EcertCount;

                // Company
                mCompanyValueLabel.Text = user.Company;

                // Address
                mAddressValueLabel.Text = user.AddressLine1 + Environment.NewLine +
                                             user.AddressLine2 + Environment.NewLine +
                                             user.County + Environment.NewLine +
                                             user.Country + Environment.NewLine +
                                             user.PostCode;

                // Advanced
                if (string.Compare(user.Advanced, "SUPER", true) == 0)
                {
                    // string.Compare with ignoreCase true matches "SUPER", "super" and "Super"
                    // alike. "ENABLED" in any casing shows Yes, and any other value, including
                    // empty or null, falls through to No. For example, "Enabled" shows Yes and
                    // "DISABLED" shows No.
                    mAdvancedValueLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.AdvancedValueLabel.Super",
                        "Super"); 
                }
                else if (string.Compare(user.Advanced, "ENABLED", true) == 0)
                {
                    mAdvancedValueLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.AdvancedValueLabel.Yes",
                        "Yes");
                }
                else
                {
                    mAdvancedValueLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.AdvancedValueLabel.No",
                        "No");
                }

                // Notification
                if (string.Compare(user.Notification, "YES", true) == 0)
                {
                    // Only "YES" in any casing shows Yes. Values such as "Y", "true", empty or
                    // null all show No.
                    mNotificationValueLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.NotificationValueLabel.Yes",
                        "Yes");
                }
                else
                {
                    mNotificationValueLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.NotificationValueLabel.No",
                        "No");
                }

                // Marketing Notification
                if (string.Compare(user.MarketingNotification, "YES", true) == 0)
                {
                    // Marketing notifications follow the same case-insensitive rule, with
                    // translation keys that are separate from the notification row.
                    mMarketingNotificationValueLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.MarketingNotificationValueLabel.Yes",
                        "Yes");
                }
                else
                {
                    mMarketingNotificationValueLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.MarketingNotificationValueLabel.No",
                        "No");
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.PopulateHomePageDetails", ex);
            }
        }

        /// <summary>
        /// Fucntion to close UI and handle any cleanup
        /// </summary>
        public void Close()
        {
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Sets the event that is called back in the main form
        /// </summary>
        /// <param name="updateUserEvent">Update User Event</param>
        /// <param name="deleteAccountEvent">Delete Account Event</param>
        public void SetEvent(UpdateUserEventHandler updateUserEvent, DeleteAccountEventHandler deleteAccountEvent)
        {
            try
            {
                // mbCallback is raised before the handlers are added. UpdateUserEvent checks this
                // flag, but the delete link handler invokes mDeleteAccountEvent directly. SetEvent
                // therefore has to run before the delete link is used; otherwise that call throws
                // and the exception is only logged.
                mbCallback = true;
                // Handlers are added with +=, so calling SetEvent twice subscribes each handler
                // twice, and each event then reaches the parent twice.
                mUpdateUserEvent += new UpdateUserEventHandler(updateUserEvent);
                mDeleteAccountEvent += new DeleteAccountEventHandler(deleteAccountEvent);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.SetEvent", ex);
            }
        }

        /// <summary>
        /// Fired from the user update form and sets the event callback which calls back to the parent form
        /// update user function 
        /// </summary>
        /// <param name="source">source of event</param>
        /// <param name="e">data sent with event</param>
        public void UpdateUserEvent(object source, UserEventArgs e)
        {
            try
            {
                // The parent is notified before this panel redraws from e.mUser. If the parent's
                // handler throws, the catch skips the redraw and the labels keep their old values.
                if (mbCallback)
                {
                    // Call Parent Form User Update Event
                    mUpdateUserEvent(source, e);

                    // Update Home Page Details
                    PopulateHomePageDetails(e.mUser);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.UpdateUserEvent", ex);
            }
        }
        #endregion

        private void UserAccountForm_MouseEnter(object sender, EventArgs e)
        {
            // Taking focus when the pointer enters lets this control receive KeyDown, so the
            // shortcuts work without a click first.
            this.Focus();
        }

        private void UserAccountForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Ctrl combinations are handled. Tag is set in InitializeComponent to
                // "CatManager.UserAccountForm". Ctrl+F2 passes it to Utilities.LaunchHelp, and
                // Ctrl+F3 shows it in a message box. Setting Handled marks the key as consumed so
                // later handlers skip it.
                if (e.Control)
                {
                    if (e.KeyCode == Keys.F2)
                    {
                        Utilities.LaunchHelp(Tag.ToString());
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        MessageBox.Show(Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.UserAccountForm_KeyDown", ex);
            }
        }

        private void mEditUserDetailsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Editing is blocked only when the web service status is Offline; the user gets a
                // warning box and the dialog is not opened. Every other status continues to the
                // dialog.
                if (ConnectionManager.ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Offline)
                {
                    string msg = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.SignInEditUserAccount",
                            "Please Sign-In to Edit Your User Account Details");
                    string Caption = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", 
                            "C.A.T Manager™");

                    MessageBox.Show(msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // A disposed form cannot be shown again, so a new dialog is created and its
                // callback re-registered exactly as in the constructor. ShowDialog then blocks
                // this handler until the dialog closes.
                if (mUserDetailsForm.IsDisposed)
                {
                    mUserDetailsForm = new UserDetailsForm.UserDetailsForm();
                    mUserDetailsForm.SetUpdateUserEvent(new UpdateUserEventHandler(UpdateUserEvent));
                }

                mUserDetailsForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.mEditUserDetailsLinkLabel_LinkClicked", ex);
            }
        }

        private void mPrivacyStatementLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The path is built from the program-data folder for other data, then "Languages",
                // then the current language, then the file name from settings, so each language
                // folder holds its own copy of the statement.
                Process prc = new Process();
                prc.StartInfo = new ProcessStartInfo(Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Languages", LanguageData.Instance.CurrentLanguage, Settings.Default.PrivacyPolicyProtectedDataFileFileName));
                // Any failure to start the process, such as a missing file, is logged. It is then
                // reported in the system message area as an error text followed by a divider at
                // the same Error level.
                prc.Start();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.mPrivacyStatementLinkLabel_LinkClicked", ex);
                string msg = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.ErrorReadingPrivacyStatement",
                    "Error Reading Privacy Statement");
                SytemMessageData.Instance.Text(msg, SytemMessageData.Message.Error);
                SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);
            }
        }

        /// <summary>
        /// While the mouse button is held on the Password caption, the stored value replaces the
        /// mask. Any mouse button triggers this handler.
        /// </summary>
        private void mPasswordLabel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Set password
                mPasswordValueLabel.Text = mszPassword;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.mPasswordLabel_MouseDown", ex);
            }
        }

        /// <summary>
        /// Releasing the button puts back the fixed ten-asterisk mask, whatever the password's
        /// length, so the length is not revealed either.
        /// </summary>
        private void mPasswordLabel_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                //Reset password
                mPasswordValueLabel.Text = mszBlankPassword;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.mPasswordLabel_MouseUp", ex);
            }
        }

        private void mContactLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Get the contact URL
                string szTargetPage = string.Empty;
                string szValue = string.Empty;
                // GetSystemRecord fills szTargetPage through the ref argument. A return of -1
                // means the lookup failed: the same error text used by the catch below is posted,
                // and the method returns without starting a process. Any other return value goes
                // on to open szTargetPage.
                if (WebServiceInterface.Instance.GetSystemRecord("CONTACTUS", ref szTargetPage, ref szValue) == -1)
                {
                    // Error Retrieving Data
                    string msg = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.ErrorOpeningContactPage",
                        "Error Opening Contact Page");
                    SytemMessageData.Instance.Text(msg, SytemMessageData.Message.Error);
                    SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);

                    return;
                }

                // Open the web page
                Process prc = new Process();
                // The retrieved value is used as the process file name exactly as the record holds
                // it. The same error message appears whether the lookup returns -1 or the start
                // throws.
                prc.StartInfo.FileName = szTargetPage;
                prc.Start();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.mContactLinkLabel_LinkClicked", ex);
                string msg = LanguageData.Instance.GetTagFromName("CatManager.UserAccountForm.ErrorOpeningContactPage",
                    "Error Opening Contact Page");
                SytemMessageData.Instance.Text(msg, SytemMessageData.Message.Error);
                SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);
            }
        }

        private void mDeleteAccountLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // ASK if the user really wants to delete the account
                string msg = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.DeleteAccount", "Do you really Want to Delete your Account?");
                string Caption = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");

                // Only an explicit Yes raises the event; choosing No leaves everything unchanged.
                // No deletion work happens here: this control only raises mDeleteAccountEvent,
                // with itself as sender and empty EventArgs.
                if (MessageBox.Show(msg, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Fire the Delete Account Event in Parent form
                    mDeleteAccountEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.mDeleteAccountLinkLabel_LinkClicked", ex);
            }
        }

        /// <summary>
        /// Public so the owner can close the edit dialog held in mUserDetailsForm. Any exception
        /// from Close is logged rather than passed to the caller.
        /// </summary>
        public void CloseChildForms()
        {
            try
            {
                // Call to close any open child forms
                mUserDetailsForm.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("UserAccountForm.CloseChildForms", ex);
            }
        }
    }
}
