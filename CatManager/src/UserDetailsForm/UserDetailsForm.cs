/*
 * Shows and edits the account whose credentials are stored in the registry. On load the form reads
 * those credentials and asks the web service whether they match an account. If they do, it fills
 * the controls through SetUser; if not, it stays blank and acts as a new-user form. Save checks
 * the fields in a fixed order, checks whether the name is free, then edits or adds the record
 * through the service. After that it writes the result to the registry and raises the update event
 * for handlers registered with SetUpdateUserEvent. The loaded credentials, and the values the form
 * has no controls for, are kept in fields between SetUser and Save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CatCommon;
using CatCommon.DataValidation;
using CatCommon.ExceptionLog;
using CatManager.CatEvent;
using CatCommon.CommonData;
using CatCommon.WebServiceInterface;
using CatCommon.LanguageData;
using CatCommon.Utilities;
using CatManager.SystemMessageData;
using System.Diagnostics;
using System.IO;

namespace CatManager.UserDetailsForm
{
	/// <summary>
	/// Dialog for creating or editing the stored account. Nothing reaches the service, the registry
	/// or subscribers until every required field passes and the terms have been accepted.
	/// </summary>
	public class UserDetailsForm : Form
	{
		#region Constructor

		/// <summary>
		/// Any exception in the body is logged and not rethrown, so the caller still receives a
		/// form object, though it may be only partly set up.
		/// </summary>
		public UserDetailsForm()
		{
			try
			{
				// This must run first, because it creates every control that the following lines
				// and the handlers touch.
				InitializeComponent();

				// Save asks the service whether these empty credentials match an account. Unless
				// the service says they do, a save from a form that loaded nothing takes the add
				// path.
				mszUsername = string.Empty;
				mszPassword = string.Empty;
				// These defaults stay in place when no existing record is loaded, and they are
				// what a new account is sent with, because the form has no controls for them.
				mszAccess = "STANDARD";
				mszEcertCount = "0";
				mszAdvanced = "DISABLED";
				mszNotification = "YES";
				mszMarketingNotification = "YES";

				// Set only by SetUpdateUserEvent. It guards the raise of mUpdateUserEvent after a
				// save.
				mbCallback = false;
				// Cleared only in the Load handler, and only after the stored account's record has
				// been fetched.
				mNewUser = true;

				// Masks both password boxes at start; the password label's MouseDown and MouseUp
				// handlers switch this off and on.
				mPasswordTextBox.UseSystemPasswordChar = true;
				mConfirmPasswordTextBox.UseSystemPasswordChar = true;
			}
			catch (Exception excep)
			{
				ExceptionLog.Instance.Write( "UserDetailsForm.UserDetailsForm", excep );
			}
		}

		#endregion

		#region Private Method

		/// <summary>
		/// Fills the form from the service when the credentials held in the registry still match an
		/// account. Otherwise the fields stay blank and the form acts as a new-user form.
		/// </summary>
		private void UserDetailsForm_Load(object sender, EventArgs e)
		{
			// An exception anywhere here is logged. If it happens before mNewUser is cleared, the
			// form keeps its blank new-user state.
			try
			{
				// WEBSERVICE
				SetLanguages(this, new EventArgs());

				// Only the name and password read here are used for the lookup. The fields passed
				// by ref to GetUserRecord are then filled from the service before anything is
				// shown.
				User user = new User();
				user.ReadFromRegistry();

				bool bUserExists = false;
				string errorMessage = string.Empty;
				// Any errorMessage from this call is not displayed, so credentials that do not
				// match simply leave the form blank.
				WebServiceInterface.Instance.UserExists(user.UserName, user.Password, ref bUserExists, ref errorMessage, false);
				if (bUserExists)
				{
					// Reset so that only GetUserRecord's own message can reach the error output.
					errorMessage = string.Empty;
					// GetUserRecord fills the user's fields through the ref arguments, and -1
					// signals failure. The return comes before mNewUser is cleared, so a failed
					// fetch leaves the form treated as a new user.
					if (WebServiceInterface.Instance.GetUserRecord(user.mszUserName, user.mszPassword, ref user.mszRealName, ref user.mszAccess, ref user.mszCompany, ref user.mszAddressLine1, ref user.mszAddressLine2, ref user.mszPostCode, ref user.mszCounty, ref user.mszCountry, ref user.mszTelephone, ref user.mszMobile, ref user.mszSmtpMailServer, ref user.mszEcertCount, ref user.mszAdvanced, ref user.mszNotification, ref user.mszMarketingNotification, ref errorMessage) == -1)
					{
						SytemMessageData.Instance.Text(errorMessage, SytemMessageData.Message.Error);
						SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);

						return;
					}
					mNewUser = false;
					// The record passed on holds the registry's name and password plus the fields
					// GetUserRecord filled.
					SetUser(ref user);
				}
			}
			catch (Exception excep)
			{
				ExceptionLog.Instance.Write("UserDetailsForm.UserDetailsForm_Load", excep);
			}
		}

		/// <summary>
		/// Sets the title, button and label captions, both checkbox texts and the tooltips from
		/// LanguageData. Each lookup takes a tag name and a default text. Its signature fits an
		/// event handler, and the Load handler calls it directly with the form as sender.
		/// </summary>
		private void SetLanguages(Object sender, EventArgs e)
		{
			try
			{
				Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.Text", "User Details" );

				mQuitButton.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.QuitButton.Text", "Quit" );
				mSaveButton.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.SaveButton.Text", "Save" );

				// The asterisk prefix marks the fields Save insists on, matching the order of
				// checks in mSaveButton_Click.
				mUsernameLabel.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.UsernameLabel.Text", "*Username (Email Address)" );
				mPasswordLabel.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.PasswordLabel.Text", "*Password" );
				mConfirmPasswordLabel.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.ConfirmPasswordLabel.Text", "*Confirm Password" );
				mCountryRegionLabel.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CountryRegionLabel.Text", "*Country / Region" );
				mCountyStateLabel.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CountyStateLabel.Text", "*County / State" );
				mPostZipLabel.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.PostZipLabel.Text", "*Post Code / Zip Code" );
				mAddressLabel.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.AddressLabel.Text", "*Address" );
				mCompanyLabel.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CompanyLabel.Text", "*Company" );
				mCompulsoryLabel.Text = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CompulsoryLabel.Text", "* Denotes compulsory fields" );
				mNotificationsCheckBox.Text = LanguageData.Instance.GetTagFromName("CatManager.UserDetailsForm.NotificationsCheckBox.Text", "Do you wish to receive technical notifications from Bellelor Ltd?");
				mMarketingNotificationsCheckBox.Text = LanguageData.Instance.GetTagFromName("CatManager.UserDetailsForm.MarketingNotificationsCheckBox.Text", "Do you wish to receive marketing notifications from Bellelor Ltd?");

				// One string is reused for every tooltip; SetToolTip stores each text against its
				// control before the string is replaced.
				string szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.UsernameRichTextBox.ToolTipText", "Enter Username (Your Email Address)" );
				mToolTip.SetToolTip(mUsernameRichTextBox, szToolTip);

				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.PasswordTextBox.ToolTipText", "Enter Password" );
				mToolTip.SetToolTip(mPasswordTextBox, szToolTip);

				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.ConfirmPasswordTextBox.ToolTipText", "Enter Password Again" );
				mToolTip.SetToolTip(mConfirmPasswordTextBox, szToolTip);

				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CompanyRichTextBox.ToolTipText", "Enter Company Name" );
				mToolTip.SetToolTip(mCompanyRichTextBox, szToolTip);

				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.AddressLine1RichTextBox.ToolTipText", "Enter First Line of Address" );
				mToolTip.SetToolTip(mAddressLine1RichTextBox, szToolTip);

				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.AddressLine2RichTextBox.ToolTipText", "Enter Second Line of Address" );
				mToolTip.SetToolTip(mAddressLine2RichTextBox, szToolTip);

				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.PostCodeRichTextBox.ToolTipText", "Enter Post Code / Zip Code" );
				mToolTip.SetToolTip(mPostCodeRichTextBox, szToolTip);

				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CountyRichTextBox.ToolTipText", "Enter County / State" );
				mToolTip.SetToolTip(mCountyRichTextBox, szToolTip);

				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CountryRichTextBox.ToolTipText", "Enter Country / Region" );
				mToolTip.SetToolTip(mCountryRichTextBox, szToolTip);

				// The Save tooltip promises a close, but the form closes only after a save that
				// the service and the terms check allow. Quit always closes.
				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.SaveButton.ToolTipText", "Close Window and Save Changes" );
				mToolTip.SetToolTip(mSaveButton, szToolTip);

				szToolTip = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.QuitButton.ToolTipText", "Close Window and Discard Changes" );
				mToolTip.SetToolTip(mQuitButton, szToolTip);
			}
			catch (Exception excep)
			{
				ExceptionLog.Instance.Write("UserDetailsForm.SetLanguages", excep);
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Copies the record into the controls. mszUsername and mszPassword keep the credentials as
		/// loaded, and Save uses them to find the record even after the boxes are edited.
		/// </summary>
		public void SetUser(ref User user)
		{
			try
			{
				mszUsername = user.UserName;
				mszPassword = user.Password;
				mszAccess = user.Access;
				// Real name, telephone and mobile have no boxes on this form. Save copies these
				// three fields into the record only on the edit path.
				mszRealName = user.mszRealName;
				mszTelephone = user.mszTelephone;
				mszMobile = user.mszMobile;

				mUsernameRichTextBox.Text = user.UserName;
				// Both password boxes receive the stored password, so the confirmation check in
				// Save passes when the user leaves the password alone.
				mPasswordTextBox.Text = user.Password;
				mConfirmPasswordTextBox.Text = user.Password;
				mCompanyRichTextBox.Text = user.Company;
				mAddressLine1RichTextBox.Text = user.AddressLine1;
				mAddressLine2RichTextBox.Text = user.AddressLine2;
				mPostCodeRichTextBox.Text = user.PostCode;
				mCountyRichTextBox.Text = user.County;
				mCountryRichTextBox.Text = user.Country;
				// The form cannot edit these two values. They are held here so a save sends them
				// back unchanged.
				mszEcertCount = user.EcertCount;
				mszAdvanced = user.Advanced;

				// The comparison ignores case. Any other value, including null, leaves the box
				// unchecked.
				if (string.Compare(user.Notification, "YES", true) == 0)
				{
					mNotificationsCheckBox.Checked = true;
				}
				else
				{
					mNotificationsCheckBox.Checked = false;
				}

				if (string.Compare(user.MarketingNotification, "YES", true) == 0)
				{
					mMarketingNotificationsCheckBox.Checked = true;
				}
				else
				{
					mMarketingNotificationsCheckBox.Checked = false;
				}

				mszNotification = user.Notification;
				mszMarketingNotification = user.MarketingNotification;
			}
			catch (Exception excep)
			{
				ExceptionLog.Instance.Write("UserDetailsForm.SetUser", excep);
			}
		}

		/// <summary>
		/// Each call adds another handler. All of them are raised after a successful save.
		/// </summary>
		public void SetUpdateUserEvent(UpdateUserEventHandler updateUserEvent)
		{
			try
			{
				// Once set, this flag stays true for the life of the form.
				mbCallback = true;
				mUpdateUserEvent += new UpdateUserEventHandler(updateUserEvent);
			}
			catch (Exception excep)
			{
				ExceptionLog.Instance.Write("UserDetailsForm.SetUpdateUserEvent", excep);
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Private, so handlers can only be added through SetUpdateUserEvent. Save invokes it with
		/// a UserEventArgs wrapping the saved User.
		/// </summary>
		private event UpdateUserEventHandler mUpdateUserEvent;

		#endregion

		#region Private Methods


        /// <summary>
        /// Checks the name alone, without a password. Save uses it to see whether an email address
        /// is already taken.
        /// </summary>
        private bool UserNameExists(string userName)
        {
            // The result starts as false and only the service can set it through the ref argument.
            // If the call leaves it untouched, the name is treated as free.
            bool exists = false;
            WebServiceInterface.Instance.UserNameExists(userName, ref exists);
            return exists;
        }

        /// <summary>
        /// True only when this name and password pair matches an account.
        /// </summary>
        private bool UserExists(string userName, string password, out string errorMessage)
        {
            // errorMessage starts as null and is handed back as the service leaves it. The result
            // alone decides the caller's branch.
            bool ok = false;
            errorMessage = null;
            WebServiceInterface.Instance.UserExists(userName, password, ref ok, ref errorMessage, false);
            return (ok);
        }
		

		#endregion

		#region Control Events

		/// <summary>
		/// Nothing is sent to the service or written to the registry from here.
		/// </summary>
		private void mQuitButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Runs the checks in order and stops at the first failure. Each failure posts one warning
		/// to the system message output and leaves the form open with the user's edits. Only when
		/// every check passes does it build a User and choose between editing and adding a record.
		/// </summary>
		private void mSaveButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Built fresh, so any User field the steps below do not set keeps whatever a new
				// User holds when it is sent.
				User user = new User();
				string szMessageBoxTitle = LanguageData.Instance.GetTagFromName( "CatManager.MessageBox.Text", "C.A.T Manager™" );

				// The username and both passwords are judged by DataValidation. The later required
				// fields only need to be non-empty, so a value of a single space passes those
				// checks.
				if (!DataValidation.IsUsernameValid(mUsernameRichTextBox.Text) )
				{
					string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.UsernameNotSpecified", "Username Not Specified" );
					SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
					SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
				}
				else if ( !DataValidation.IsPasswordValid( mPasswordTextBox.Text ) )
				{
					string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.PasswordNotSpecified", "Password Not Specified" );
					SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
					SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
				}
				else if ( !DataValidation.IsPasswordValid( mConfirmPasswordTextBox.Text ) )
				{
					string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.PasswordConfirmationNotSpecified", "Password Confirmation Not Specified" );
					SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
					SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
				}
				else if ( string.Compare( mPasswordTextBox.Text, mConfirmPasswordTextBox.Text, false ) != 0 )
				{
					string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.PasswordConfirmationNotMatch", "Password Confirmation Does Not Match" );
					SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
					SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
				}
				else if ( string.IsNullOrEmpty( mCompanyRichTextBox.Text ) )
				{
					string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CompanyNotSpecified", "Company Not Specified" );
					SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
					SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
				}
				else if ( string.IsNullOrEmpty( mAddressLine1RichTextBox.Text ) )
				{
					string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.AddressLine1NotSpecified", "Address Not Specified" );
					SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
					SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
				}
				else if ( string.IsNullOrEmpty( mPostCodeRichTextBox.Text ) )
				{
					string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.PostCodeNotSpecified", "Post Code / Zip Code Not Specified" );
					SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
					SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
				}
				else if ( string.IsNullOrEmpty( mCountyRichTextBox.Text ) )
				{
					string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CountyNotSpecified", "County / State Not Specified" );
					SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
					SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
				}
				else if ( string.IsNullOrEmpty( mCountryRichTextBox.Text ) )
				{
					string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.CountryNotSpecified", "Country / Region Not Specified" );
					SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
					SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
				}
				else
				{
					// Values are taken from the boxes exactly as typed, with no trimming.
					user.UserName = mUsernameRichTextBox.Text;
					user.Password = mPasswordTextBox.Text;
					// Access, EcertCount and Advanced come from SetUser or the constructor
					// defaults, so they round-trip untouched.
					user.Access = mszAccess;

                    user.Company = mCompanyRichTextBox.Text;
					user.AddressLine1 = mAddressLine1RichTextBox.Text;
					user.AddressLine2 = mAddressLine2RichTextBox.Text;
					user.PostCode = mPostCodeRichTextBox.Text;
					user.County = mCountyRichTextBox.Text;
					user.Country = mCountryRichTextBox.Text;
					// The SMTP server is always sent as empty, whatever the loaded record held.
					user.SmtpMailServer = string.Empty;
					user.EcertCount = mszEcertCount;
					user.Advanced = mszAdvanced;

					// The YES/NO values sent come only from the checkboxes, not from the strings
					// kept by SetUser.
					if (mNotificationsCheckBox.Checked)
					{
						user.Notification = "YES";
					}
					else
					{
						user.Notification = "NO";
					}

					if (mMarketingNotificationsCheckBox.Checked)
					{
						user.MarketingNotification = "YES";
					}
					else
					{
						user.MarketingNotification = "NO";
					}

					string errorMessage = string.Empty;

					// This stays false on the taken-name path. That keeps the registry write and
					// the event raise at the end from running, so the form stays open.
					bool agreementAccepted = false;

					// Only a new user is stopped here for a taken name. For an existing user their
					// own name would always match, so that case is handled below.
					if ((mNewUser) && (UserNameExists(user.UserName)))
					{
						string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.EmailAddressExists", "Username Already Exists" );
						SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
						SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
					}
					else
					{
                        // The message this check returns is not used; only its true or false
                        // result picks the path.
                        string errorMsg;
						// The choice between edit and add rests on whether the credentials
						// captured at load still match an account, not on mNewUser.
						if (UserExists(mszUsername, mszPassword, out errorMsg)) // *** EDIT_USER ***
						{
							// Availability is re-checked only when the username changed.
							if (!string.Equals(user.UserName, mszUsername))
							{
								// Example: the account was loaded as name A and is being saved as
								// name B. B is looked up here, and if it is taken the method
								// returns with nothing sent.
								if (UserNameExists(user.UserName))
								{
									// Requested Email Address is not the current and the requested Email Address has already been registered.
									string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.EmailAddressExists", "Email Address Exists" );
									SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
									SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
									return;
								}
							}

							// The terms are checked just before the service call. If they are not
							// accepted, nothing is sent or written and the form stays open.
							agreementAccepted = AgreementManager.IsAgreementAccepted( AgreementManager.AgreementType.PrivacyPolicy );

							if (agreementAccepted)
							{
								errorMessage = string.Empty;
								// Restores the three values SetUser kept, so the edit sends back
								// what was loaded rather than what a new User holds.
								user.mszRealName = mszRealName;
								user.mszTelephone = mszTelephone;
								user.mszMobile = mszMobile;
                                // The old credentials identify the record and the rest are the new
                                // values, so the username and password can both change in one
                                // call.
                                if (WebServiceInterface.Instance.EditUserRecord(mszUsername, mszPassword,
											user.mszUserName, user.mszPassword, user.mszRealName, user.mszAccess, user.mszCompany, user.mszAddressLine1, user.mszAddressLine2, user.mszPostCode, user.mszCounty, user.mszCountry, user.mszTelephone, user.mszMobile, user.mszSmtpMailServer, user.mszEcertCount, user.mszAdvanced, user.mszNotification, user.mszMarketingNotification,
											ref errorMessage) == -1)
								{
									SytemMessageData.Instance.Text(errorMessage, SytemMessageData.Message.Error);
									SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);

									return;
								}
							}
						}
						else
						{
							// The add path asks the same question. A refusal here also leaves the
							// form open with nothing sent.
							agreementAccepted = AgreementManager.IsAgreementAccepted( AgreementManager.AgreementType.PrivacyPolicy );

							if (agreementAccepted)
							{
								errorMessage = string.Empty;
                                // On this path real name, telephone and mobile are not copied from
                                // the form's fields. The record is added with whatever the new
                                // User held for them.
                                if (WebServiceInterface.Instance.AddUserRecord(user.mszUserName, user.mszPassword, user.mszRealName, user.mszAccess, user.mszCompany, user.mszAddressLine1, user.mszAddressLine2, user.mszPostCode, user.mszCounty, user.mszCountry, user.mszTelephone, user.mszMobile, user.mszSmtpMailServer, user.mszEcertCount, user.mszAdvanced, user.mszNotification, user.mszMarketingNotification, ref errorMessage) == -1)
								{
									SytemMessageData.Instance.Text(errorMessage, SytemMessageData.Message.Error);
									SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);

									return;
								}
							}
						}

						// Every service failure has already returned, so the registry and
						// subscribers only ever see data the service accepted.
						if (agreementAccepted)
						{
							// The registry now holds the saved name and password, so the next Load
							// looks the account up by these.
							user.WriteToRegistry();
							if (mbCallback)
							{
								// Subscribers receive the same User instance that was just written
								// to the registry.
								UserEventArgs e1 = new UserEventArgs(user);
								// Handlers run synchronously before the form closes. If one
								// throws, the exception is caught and logged below, and the result
								// is not set and the form does not close.
								mUpdateUserEvent(this, e1);
							}
							// OK is set only on this path. Quit and the Cancel button leave the
							// form's result as Cancel.
							DialogResult = DialogResult.OK;
							Close();
						}
					}
				}
			}
			catch (Exception excep)
			{
				ExceptionLog.Instance.Write("UserDetailsForm.mRegisterButton_Click", excep);
			}
		}

		private void mPasswordTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Typed characters are limited to letters, digits and backspace (char 8). Text put
			// into the box from code, as in SetUser, does not pass through this filter.
			if ((!char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8))
				e.Handled = true;
		}

		/// <summary>
		/// The same filter as the password box, so both boxes accept the same characters.
		/// </summary>
		private void mConfirmPasswordTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((!char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8))
				e.Handled = true;
		}

		/// <summary>
		/// The same character rule as mCompanyRichTextBox_KeyPress.
		/// </summary>
		private void mRealNameRichTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((!char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8) && (e.KeyChar != ' ') && (e.KeyChar != ',') && (e.KeyChar != '-') && (e.KeyChar != '.'))
				e.Handled = true;
		}

		private void mCompanyRichTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Besides letters, digits and backspace, this accepts only space, comma, hyphen and
			// full stop. The address, post code, county and country boxes share this same rule.
			if ((!char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8) && (e.KeyChar != ' ') && (e.KeyChar != ',') && (e.KeyChar != '-') && (e.KeyChar != '.'))
				e.Handled = true;
		}

		private void mAddressLine1RichTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((!char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8) && (e.KeyChar != ' ') && (e.KeyChar != ',') && (e.KeyChar != '-') && (e.KeyChar != '.'))
				e.Handled = true;
		}

		private void mAddressLine2RichTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((!char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8) && (e.KeyChar != ' ') && (e.KeyChar != ',') && (e.KeyChar != '-') && (e.KeyChar != '.'))
				e.Handled = true;
		}

		/// <summary>
		/// Under the shared rule a post code such as "AB1 2CD" can be typed, while symbols such as
		/// "/" are refused.
		/// </summary>
		private void mPostCodeRichTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((!char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8) && (e.KeyChar != ' ') && (e.KeyChar != ',') && (e.KeyChar != '-') && (e.KeyChar != '.'))
				e.Handled = true;
		}

		private void mCountyRichTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((!char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8) && (e.KeyChar != ' ') && (e.KeyChar != ',') && (e.KeyChar != '-') && (e.KeyChar != '.'))
				e.Handled = true;
		}

		private void mCountryRichTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((!char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8) && (e.KeyChar != ' ') && (e.KeyChar != ',') && (e.KeyChar != '-') && (e.KeyChar != '.'))
				e.Handled = true;
		}

		/// <summary>
		/// Ctrl+F2 opens help for the form's tag and Ctrl+F3 shows the tag itself. Setting Handled
		/// stops the key going on to the focused control.
		/// </summary>
		private void UserDetailsForm_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// KeyPreview is on, so the form sees these keys before the focused control. Tag
				// supplies the help key.
				if (e.Control)
				{
					if (e.KeyCode == Keys.F2)
					{
						// Tag is assigned in InitializeComponent, so ToString is called on a set
						// value here.
						Utilities.LaunchHelp(Tag.ToString());
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F3)
					{
						MessageBox.Show(Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						e.Handled = true;
					}
				}
			}
			catch (Exception excep)
			{
				ExceptionLog.Instance.Write("UserDetailsForm.UserDetailsForm_KeyDown", excep);
			}
		}

		/// <summary>
		/// The passwords are shown only while a mouse button is held down on the label. MouseUp
		/// masks both boxes again.
		/// </summary>
		private void mPasswordLabel_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Both boxes are unmasked together so the user can compare the two entries.
				mPasswordTextBox.UseSystemPasswordChar = false;
				mConfirmPasswordTextBox.UseSystemPasswordChar = false;
			}
			catch (Exception excep)
			{
				ExceptionLog.Instance.Write("UserDetailsForm.mPasswordLabel_MouseDown", excep);
			}
		}

		private void mPasswordLabel_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				mPasswordTextBox.UseSystemPasswordChar = true;
				mConfirmPasswordTextBox.UseSystemPasswordChar = true;
			}
			catch (Exception excep)
			{
				ExceptionLog.Instance.Write("UserDetailsForm.mPasswordLabel_MouseUp", excep);
			}
		}



		/// <summary>
		/// Starts a process on a path built from the OtherProgramData folder, then "Languages",
		/// then the current language name, then the file name from settings. For example, a current
		/// language of "English" gives a path ending in Languages\English followed by that file
		/// name.
		/// </summary>
		private void mPrivacyStatementLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process privacyStatementFileProcess = new Process();
				privacyStatementFileProcess.StartInfo = new ProcessStartInfo(Path.Combine(FileManagement.GetFolderPath( FileManagement.FolderType.OtherProgramData ),"Languages", LanguageData.Instance.CurrentLanguage,CatCommon.Properties.Settings.Default.PrivacyPolicyProtectedDataFileFileName));
				privacyStatementFileProcess.Start();
			}
			catch (Exception excep)
			{
				// A missing file or a failure to start a viewer lands here and is both logged and
				// shown to the user.
				ExceptionLog.Instance.Write("UserDetailsForm.mPrivacyStatementLinkLabel_LinkClicked", excep);
				string szMessage = LanguageData.Instance.GetTagFromName( "CatManager.UserDetailsForm.ErrorReadingPrivacyStatement", "Error Reading Privacy Statement" );
				SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Error);
				SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);
			}
		}

		#region Fields

		/// <summary>
		/// Credentials as loaded by SetUser, or empty for a new user. Save identifies the record to
		/// edit by these two fields, not by the text boxes.
		/// </summary>
		private string mszUsername;
		private string mszPassword;
		/// <summary>
		/// These three have no controls. They hold the constructor defaults until SetUser replaces
		/// them, and Save sends them as they stand.
		/// </summary>
		private string mszAccess;
		private string mszEcertCount;
		private string mszAdvanced;
		/// <summary>
		/// The notification strings as loaded. Save takes its YES or NO values from the checkboxes
		/// instead.
		/// </summary>
		private string mszNotification;
		private string mszMarketingNotification;
		/// <summary>
		/// Assigned only in SetUser, so they stay null for a form that loaded no record.
		/// </summary>
		private string mszRealName;
		private string mszTelephone;
		private string mszMobile;

		private bool mbCallback;
		/// <summary>
		/// Read only by Save, to reject an existing name before the edit-or-add decision.
		/// </summary>
		private bool mNewUser;
		#endregion

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Holds the tooltip component, so Dispose releases it along with the form.
		/// </summary>
		private IContainer components;
		private RichTextBox mCompanyRichTextBox;
		private RichTextBox mPostCodeRichTextBox;
		private RichTextBox mCountyRichTextBox;
		private RichTextBox mCountryRichTextBox;
		private Button mQuitButton;
		private Button mSaveButton;
		private RichTextBox mAddressLine1RichTextBox;
		private RichTextBox mAddressLine2RichTextBox;
		/// <summary>
		/// A TextBox, which, unlike RichTextBox, has the UseSystemPasswordChar property that the
		/// label's mouse handlers toggle.
		/// </summary>
		private TextBox mPasswordTextBox;
		private TextBox mConfirmPasswordTextBox;
		/// <summary>
		/// The only input box without a KeyPress filter, so its contents are checked only by
		/// DataValidation in Save.
		/// </summary>
		private RichTextBox mUsernameRichTextBox;
		private Label mCountryRegionLabel;
		private Label mCountyStateLabel;
		private Label mPostZipLabel;
		private Label mAddressLabel;
		private Label mCompanyLabel;
		private Label mConfirmPasswordLabel;
		private Label mPasswordLabel;
		private Label mUsernameLabel;
		/// <summary>
		/// Two columns split 40/60 between labels and inputs, with each row pairing a caption with
		/// its box.
		/// </summary>
		private TableLayoutPanel mTableLayoutPanel;
		private Label mCompulsoryLabel;
		private ToolTip mToolTip;
		private LinkLabel mPrivacyStatementLinkLabel;
		/// <summary>
		/// The Checked state of these two boxes alone decides the YES or NO values that Save sends.
		/// </summary>
		private CheckBox mMarketingNotificationsCheckBox;
		private CheckBox mNotificationsCheckBox;
		/// <summary>
		/// Fills the label cell beside the second address line, which has no caption of its own.
		/// </summary>
		private Label mSpacerLabel;

		/// <summary>
		/// Disposes the component container first, then lets the base form dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The length limits live here: 45 characters for the username and 30 for every other
		/// field.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UserDetailsForm));
			this.mCompanyRichTextBox = new RichTextBox();
			this.mAddressLine1RichTextBox = new RichTextBox();
			this.mPostCodeRichTextBox = new RichTextBox();
			this.mCountyRichTextBox = new RichTextBox();
			this.mCountryRichTextBox = new RichTextBox();
			this.mQuitButton = new Button();
			this.mSaveButton = new Button();
			this.mAddressLine2RichTextBox = new RichTextBox();
			this.mPasswordTextBox = new TextBox();
			this.mConfirmPasswordTextBox = new TextBox();
			this.mUsernameRichTextBox = new RichTextBox();
			this.mCountryRegionLabel = new Label();
			this.mCountyStateLabel = new Label();
			this.mPostZipLabel = new Label();
			this.mAddressLabel = new Label();
			this.mCompanyLabel = new Label();
			this.mConfirmPasswordLabel = new Label();
			this.mPasswordLabel = new Label();
			this.mUsernameLabel = new Label();
			this.mTableLayoutPanel = new TableLayoutPanel();
			this.mSpacerLabel = new Label();
			this.mCompulsoryLabel = new Label();
			this.mToolTip = new ToolTip(this.components);
			this.mPrivacyStatementLinkLabel = new LinkLabel();
			this.mMarketingNotificationsCheckBox = new CheckBox();
			this.mNotificationsCheckBox = new CheckBox();
			this.mTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mCompanyRichTextBox
			// 
			this.mCompanyRichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mCompanyRichTextBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mCompanyRichTextBox.Location = new Point(216, 95);
			this.mCompanyRichTextBox.Margin = new Padding(1);
			this.mCompanyRichTextBox.MaxLength = 30;
			this.mCompanyRichTextBox.Multiline = false;
			this.mCompanyRichTextBox.Name = "mCompanyRichTextBox";
			this.mCompanyRichTextBox.Size = new Size(319, 24);
			this.mCompanyRichTextBox.TabIndex = 6;
			this.mCompanyRichTextBox.Text = "";
			this.mCompanyRichTextBox.KeyPress += new KeyPressEventHandler(this.mCompanyRichTextBox_KeyPress);
			// 
			// mAddressLine1RichTextBox
			// 
			this.mAddressLine1RichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mAddressLine1RichTextBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mAddressLine1RichTextBox.Location = new Point(216, 126);
			this.mAddressLine1RichTextBox.Margin = new Padding(1);
			this.mAddressLine1RichTextBox.MaxLength = 30;
			this.mAddressLine1RichTextBox.Name = "mAddressLine1RichTextBox";
			this.mAddressLine1RichTextBox.Size = new Size(319, 24);
			this.mAddressLine1RichTextBox.TabIndex = 7;
			this.mAddressLine1RichTextBox.Text = "";
			this.mAddressLine1RichTextBox.KeyPress += new KeyPressEventHandler(this.mAddressLine1RichTextBox_KeyPress);
			// 
			// mPostCodeRichTextBox
			// 
			this.mPostCodeRichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mPostCodeRichTextBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mPostCodeRichTextBox.Location = new Point(216, 188);
			this.mPostCodeRichTextBox.Margin = new Padding(1);
			this.mPostCodeRichTextBox.MaxLength = 30;
			this.mPostCodeRichTextBox.Multiline = false;
			this.mPostCodeRichTextBox.Name = "mPostCodeRichTextBox";
			this.mPostCodeRichTextBox.Size = new Size(319, 24);
			this.mPostCodeRichTextBox.TabIndex = 9;
			this.mPostCodeRichTextBox.Text = "";
			this.mPostCodeRichTextBox.KeyPress += new KeyPressEventHandler(this.mPostCodeRichTextBox_KeyPress);
			// 
			// mCountyRichTextBox
			// 
			this.mCountyRichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mCountyRichTextBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mCountyRichTextBox.Location = new Point(216, 219);
			this.mCountyRichTextBox.Margin = new Padding(1);
			this.mCountyRichTextBox.MaxLength = 30;
			this.mCountyRichTextBox.Multiline = false;
			this.mCountyRichTextBox.Name = "mCountyRichTextBox";
			this.mCountyRichTextBox.Size = new Size(319, 24);
			this.mCountyRichTextBox.TabIndex = 10;
			this.mCountyRichTextBox.Text = "";
			this.mCountyRichTextBox.KeyPress += new KeyPressEventHandler(this.mCountyRichTextBox_KeyPress);
			// 
			// mCountryRichTextBox
			// 
			this.mCountryRichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mCountryRichTextBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mCountryRichTextBox.Location = new Point(216, 250);
			this.mCountryRichTextBox.Margin = new Padding(1);
			this.mCountryRichTextBox.MaxLength = 30;
			this.mCountryRichTextBox.Multiline = false;
			this.mCountryRichTextBox.Name = "mCountryRichTextBox";
			this.mCountryRichTextBox.Size = new Size(319, 24);
			this.mCountryRichTextBox.TabIndex = 11;
			this.mCountryRichTextBox.Text = "";
			this.mCountryRichTextBox.KeyPress += new KeyPressEventHandler(this.mCountryRichTextBox_KeyPress);
			// 
			// mQuitButton
			// 
			this.mQuitButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.mQuitButton.AutoSize = true;
			this.mQuitButton.DialogResult = DialogResult.Cancel;
			this.mQuitButton.Location = new Point(453, 471);
			this.mQuitButton.Name = "mQuitButton";
			this.mQuitButton.Size = new Size(96, 23);
			this.mQuitButton.TabIndex = 16;
			this.mQuitButton.Text = "Quit";
			this.mQuitButton.UseVisualStyleBackColor = true;
			this.mQuitButton.Click += new EventHandler(this.mQuitButton_Click);
			// 
			// mSaveButton
			// 
			this.mSaveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.mSaveButton.AutoSize = true;
			this.mSaveButton.Location = new Point(345, 471);
			this.mSaveButton.Name = "mSaveButton";
			this.mSaveButton.Size = new Size(96, 23);
			this.mSaveButton.TabIndex = 15;
			this.mSaveButton.Text = "Save";
			this.mSaveButton.UseVisualStyleBackColor = true;
			this.mSaveButton.Click += new EventHandler(this.mSaveButton_Click);
			// 
			// mAddressLine2RichTextBox
			// 
			this.mAddressLine2RichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mAddressLine2RichTextBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mAddressLine2RichTextBox.Location = new Point(216, 157);
			this.mAddressLine2RichTextBox.Margin = new Padding(1);
			this.mAddressLine2RichTextBox.MaxLength = 30;
			this.mAddressLine2RichTextBox.Name = "mAddressLine2RichTextBox";
			this.mAddressLine2RichTextBox.Size = new Size(319, 24);
			this.mAddressLine2RichTextBox.TabIndex = 8;
			this.mAddressLine2RichTextBox.Text = "";
			this.mAddressLine2RichTextBox.KeyPress += new KeyPressEventHandler(this.mAddressLine2RichTextBox_KeyPress);
			// 
			// mPasswordTextBox
			// 
			this.mPasswordTextBox.AcceptsReturn = true;
			this.mPasswordTextBox.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.mPasswordTextBox.Location = new Point(216, 33);
			this.mPasswordTextBox.Margin = new Padding(1);
			this.mPasswordTextBox.MaxLength = 30;
			this.mPasswordTextBox.Name = "mPasswordTextBox";
			this.mPasswordTextBox.Size = new Size(319, 22);
			this.mPasswordTextBox.TabIndex = 2;
			this.mPasswordTextBox.UseSystemPasswordChar = true;
			this.mPasswordTextBox.KeyPress += new KeyPressEventHandler(this.mPasswordTextBox_KeyPress);
			// 
			// mConfirmPasswordTextBox
			// 
			this.mConfirmPasswordTextBox.AcceptsReturn = true;
			this.mConfirmPasswordTextBox.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.mConfirmPasswordTextBox.Location = new Point(216, 64);
			this.mConfirmPasswordTextBox.Margin = new Padding(1);
			this.mConfirmPasswordTextBox.MaxLength = 30;
			this.mConfirmPasswordTextBox.Name = "mConfirmPasswordTextBox";
			this.mConfirmPasswordTextBox.Size = new Size(319, 22);
			this.mConfirmPasswordTextBox.TabIndex = 4;
			this.mConfirmPasswordTextBox.UseSystemPasswordChar = true;
			this.mConfirmPasswordTextBox.KeyPress += new KeyPressEventHandler(this.mConfirmPasswordTextBox_KeyPress);
			// 
			// mUsernameRichTextBox
			// 
			this.mUsernameRichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mUsernameRichTextBox.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.mUsernameRichTextBox.Location = new Point(216, 2);
			this.mUsernameRichTextBox.Margin = new Padding(1);
			this.mUsernameRichTextBox.MaxLength = 45;
			this.mUsernameRichTextBox.Multiline = false;
			this.mUsernameRichTextBox.Name = "mUsernameRichTextBox";
			this.mUsernameRichTextBox.Size = new Size(319, 24);
			this.mUsernameRichTextBox.TabIndex = 1;
			this.mUsernameRichTextBox.Text = "";
			// 
			// mCountryRegionLabel
			// 
			this.mCountryRegionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mCountryRegionLabel.AutoSize = true;
			this.mCountryRegionLabel.BackColor = Color.FromArgb(82, 128, 149);
			this.mCountryRegionLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mCountryRegionLabel.ForeColor = Color.White;
			this.mCountryRegionLabel.Location = new Point(4, 252);
			this.mCountryRegionLabel.Margin = new Padding(3);
			this.mCountryRegionLabel.Name = "mCountryRegionLabel";
			this.mCountryRegionLabel.Size = new Size(207, 24);
			this.mCountryRegionLabel.TabIndex = 0;
			this.mCountryRegionLabel.Text = "*Country / Region";
			this.mCountryRegionLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// mCountyStateLabel
			// 
			this.mCountyStateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mCountyStateLabel.AutoSize = true;
			this.mCountyStateLabel.BackColor = Color.FromArgb(82, 128, 149);
			this.mCountyStateLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mCountyStateLabel.ForeColor = Color.White;
			this.mCountyStateLabel.Location = new Point(4, 221);
			this.mCountyStateLabel.Margin = new Padding(3);
			this.mCountyStateLabel.Name = "mCountyStateLabel";
			this.mCountyStateLabel.Size = new Size(207, 24);
			this.mCountyStateLabel.TabIndex = 0;
			this.mCountyStateLabel.Text = "*County / State";
			this.mCountyStateLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// mPostZipLabel
			// 
			this.mPostZipLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mPostZipLabel.AutoSize = true;
			this.mPostZipLabel.BackColor = Color.FromArgb(82, 128, 149);
			this.mPostZipLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mPostZipLabel.ForeColor = Color.White;
			this.mPostZipLabel.Location = new Point(4, 190);
			this.mPostZipLabel.Margin = new Padding(3);
			this.mPostZipLabel.Name = "mPostZipLabel";
			this.mPostZipLabel.Size = new Size(207, 24);
			this.mPostZipLabel.TabIndex = 0;
			this.mPostZipLabel.Text = "*Post Code / Zip Code";
			this.mPostZipLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// mAddressLabel
			// 
			this.mAddressLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mAddressLabel.AutoSize = true;
			this.mAddressLabel.BackColor = Color.FromArgb(82, 128, 149);
			this.mAddressLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mAddressLabel.ForeColor = Color.White;
			this.mAddressLabel.Location = new Point(4, 128);
			this.mAddressLabel.Margin = new Padding(3);
			this.mAddressLabel.Name = "mAddressLabel";
			this.mAddressLabel.Size = new Size(207, 24);
			this.mAddressLabel.TabIndex = 0;
			this.mAddressLabel.Text = "*Address";
			this.mAddressLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// mCompanyLabel
			// 
			this.mCompanyLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mCompanyLabel.AutoSize = true;
			this.mCompanyLabel.BackColor = Color.FromArgb(82, 128, 149);
			this.mCompanyLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mCompanyLabel.ForeColor = Color.White;
			this.mCompanyLabel.Location = new Point(4, 97);
			this.mCompanyLabel.Margin = new Padding(3);
			this.mCompanyLabel.Name = "mCompanyLabel";
			this.mCompanyLabel.Size = new Size(207, 24);
			this.mCompanyLabel.TabIndex = 0;
			this.mCompanyLabel.Text = "*Company";
			this.mCompanyLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// mConfirmPasswordLabel
			// 
			this.mConfirmPasswordLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mConfirmPasswordLabel.AutoSize = true;
			this.mConfirmPasswordLabel.BackColor = Color.FromArgb(82, 128, 149);
			this.mConfirmPasswordLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mConfirmPasswordLabel.ForeColor = Color.White;
			this.mConfirmPasswordLabel.Location = new Point(4, 66);
			this.mConfirmPasswordLabel.Margin = new Padding(3);
			this.mConfirmPasswordLabel.Name = "mConfirmPasswordLabel";
			this.mConfirmPasswordLabel.Size = new Size(207, 24);
			this.mConfirmPasswordLabel.TabIndex = 0;
			this.mConfirmPasswordLabel.Text = "*Confirm Password";
			this.mConfirmPasswordLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// mPasswordLabel
			// 
			this.mPasswordLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mPasswordLabel.AutoSize = true;
			this.mPasswordLabel.BackColor = Color.FromArgb(82, 128, 149);
			this.mPasswordLabel.Cursor = Cursors.Help;
			this.mPasswordLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
			this.mPasswordLabel.ForeColor = Color.White;
			this.mPasswordLabel.Location = new Point(4, 35);
			this.mPasswordLabel.Margin = new Padding(3);
			this.mPasswordLabel.Name = "mPasswordLabel";
			this.mPasswordLabel.Size = new Size(207, 24);
			this.mPasswordLabel.TabIndex = 0;
			this.mPasswordLabel.Text = "*Password";
			this.mPasswordLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.mPasswordLabel.MouseDown += new MouseEventHandler(this.mPasswordLabel_MouseDown);
			this.mPasswordLabel.MouseUp += new MouseEventHandler(this.mPasswordLabel_MouseUp);
			// 
			// mUsernameLabel
			// 
			this.mUsernameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mUsernameLabel.AutoSize = true;
			this.mUsernameLabel.BackColor = Color.FromArgb(82, 128, 149);
			this.mUsernameLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mUsernameLabel.ForeColor = Color.White;
			this.mUsernameLabel.Location = new Point(4, 4);
			this.mUsernameLabel.Margin = new Padding(3);
			this.mUsernameLabel.Name = "mUsernameLabel";
			this.mUsernameLabel.Size = new Size(207, 24);
			this.mUsernameLabel.TabIndex = 0;
			this.mUsernameLabel.Text = "*Username (Email Address)";
			this.mUsernameLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// mTableLayoutPanel
			// 
			this.mTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mTableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
			this.mTableLayoutPanel.ColumnCount = 2;
			this.mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
			this.mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
			this.mTableLayoutPanel.Controls.Add(this.mPasswordTextBox, 1, 1);
			this.mTableLayoutPanel.Controls.Add(this.mCountryRegionLabel, 0, 8);
			this.mTableLayoutPanel.Controls.Add(this.mCountyStateLabel, 0, 7);
			this.mTableLayoutPanel.Controls.Add(this.mPostZipLabel, 0, 6);
			this.mTableLayoutPanel.Controls.Add(this.mAddressLabel, 0, 4);
			this.mTableLayoutPanel.Controls.Add(this.mCompanyLabel, 0, 3);
			this.mTableLayoutPanel.Controls.Add(this.mConfirmPasswordLabel, 0, 2);
			this.mTableLayoutPanel.Controls.Add(this.mPasswordLabel, 0, 1);
			this.mTableLayoutPanel.Controls.Add(this.mUsernameLabel, 0, 0);
			this.mTableLayoutPanel.Controls.Add(this.mUsernameRichTextBox, 1, 0);
			this.mTableLayoutPanel.Controls.Add(this.mCountryRichTextBox, 1, 8);
			this.mTableLayoutPanel.Controls.Add(this.mAddressLine2RichTextBox, 1, 5);
			this.mTableLayoutPanel.Controls.Add(this.mCompanyRichTextBox, 1, 3);
			this.mTableLayoutPanel.Controls.Add(this.mCountyRichTextBox, 1, 7);
			this.mTableLayoutPanel.Controls.Add(this.mAddressLine1RichTextBox, 1, 4);
			this.mTableLayoutPanel.Controls.Add(this.mPostCodeRichTextBox, 1, 6);
			this.mTableLayoutPanel.Controls.Add(this.mConfirmPasswordTextBox, 1, 2);
			this.mTableLayoutPanel.Controls.Add(this.mSpacerLabel, 0, 5);
			this.mTableLayoutPanel.Location = new Point(13, 36);
			this.mTableLayoutPanel.Name = "mTableLayoutPanel";
			this.mTableLayoutPanel.RowCount = 9;
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.mTableLayoutPanel.Size = new Size(537, 280);
			this.mTableLayoutPanel.TabIndex = 29;
			// 
			// mSpacerLabel
			// 
			this.mSpacerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mSpacerLabel.AutoSize = true;
			this.mSpacerLabel.BackColor = Color.FromArgb(82, 128, 149);
			this.mSpacerLabel.ForeColor = Color.White;
			this.mSpacerLabel.Location = new Point(4, 159);
			this.mSpacerLabel.Margin = new Padding(3);
			this.mSpacerLabel.Name = "mSpacerLabel";
			this.mSpacerLabel.Size = new Size(207, 24);
			this.mSpacerLabel.TabIndex = 14;
			// 
			// mCompulsoryLabel
			// 
			this.mCompulsoryLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.mCompulsoryLabel.AutoSize = true;
			this.mCompulsoryLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mCompulsoryLabel.ForeColor = Color.White;
			this.mCompulsoryLabel.Location = new Point(350, 11);
			this.mCompulsoryLabel.Name = "mCompulsoryLabel";
			this.mCompulsoryLabel.Size = new Size(159, 15);
			this.mCompulsoryLabel.TabIndex = 30;
			this.mCompulsoryLabel.Text = "* Denotes compulsory fields";
			// 
			// mPrivacyStatementLinkLabel
			// 
			this.mPrivacyStatementLinkLabel.AutoSize = true;
			this.mPrivacyStatementLinkLabel.Cursor = Cursors.Help;
			this.mPrivacyStatementLinkLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mPrivacyStatementLinkLabel.ForeColor = Color.White;
			this.mPrivacyStatementLinkLabel.LinkColor = Color.White;
			this.mPrivacyStatementLinkLabel.Location = new Point(16, 11);
			this.mPrivacyStatementLinkLabel.Name = "mPrivacyStatementLinkLabel";
			this.mPrivacyStatementLinkLabel.Size = new Size(104, 15);
			this.mPrivacyStatementLinkLabel.TabIndex = 32;
			this.mPrivacyStatementLinkLabel.TabStop = true;
			this.mPrivacyStatementLinkLabel.Text = "Privacy Statement";
			this.mPrivacyStatementLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.mPrivacyStatementLinkLabel_LinkClicked);
			// 
			// mMarketingNotificationsCheckBox
			// 
			this.mMarketingNotificationsCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.mMarketingNotificationsCheckBox.AutoSize = true;
			this.mMarketingNotificationsCheckBox.CheckAlign = ContentAlignment.MiddleRight;
			this.mMarketingNotificationsCheckBox.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mMarketingNotificationsCheckBox.ForeColor = Color.White;
			this.mMarketingNotificationsCheckBox.Location = new Point(134, 440);
			this.mMarketingNotificationsCheckBox.Name = "mMarketingNotificationsCheckBox";
			this.mMarketingNotificationsCheckBox.Size = new Size(414, 19);
			this.mMarketingNotificationsCheckBox.TabIndex = 35;
			this.mMarketingNotificationsCheckBox.Text = "Do you wish to receive marketing notifications from Bellelor Ltd?";
			this.mMarketingNotificationsCheckBox.UseVisualStyleBackColor = true;
			// 
			// mNotificationsCheckBox
			// 
			this.mNotificationsCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.mNotificationsCheckBox.AutoSize = true;
			this.mNotificationsCheckBox.CheckAlign = ContentAlignment.MiddleRight;
			this.mNotificationsCheckBox.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.mNotificationsCheckBox.ForeColor = Color.White;
			this.mNotificationsCheckBox.Location = new Point(140, 417);
			this.mNotificationsCheckBox.Name = "mNotificationsCheckBox";
			this.mNotificationsCheckBox.Size = new Size(408, 19);
			this.mNotificationsCheckBox.TabIndex = 34;
			this.mNotificationsCheckBox.Text = "Do you wish to receive technical notifications from Bellelor Ltd?";
			this.mNotificationsCheckBox.UseVisualStyleBackColor = true;
			// 
			// UserDetailsForm
			// 
			this.AcceptButton = this.mSaveButton;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(152, 180, 194);
			this.CancelButton = this.mQuitButton;
			this.ClientSize = new Size(562, 503);
			this.Controls.Add(this.mMarketingNotificationsCheckBox);
			this.Controls.Add(this.mNotificationsCheckBox);
			this.Controls.Add(this.mPrivacyStatementLinkLabel);
			this.Controls.Add(this.mCompulsoryLabel);
			this.Controls.Add(this.mTableLayoutPanel);
			this.Controls.Add(this.mSaveButton);
			this.Controls.Add(this.mQuitButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserDetailsForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Tag = "CatManager.UserDetailsForm";
			this.Text = "Update User Details ...";
			this.Load += new EventHandler(this.UserDetailsForm_Load);
			this.KeyDown += new KeyEventHandler(this.UserDetailsForm_KeyDown);
			this.mTableLayoutPanel.ResumeLayout(false);
			this.mTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
