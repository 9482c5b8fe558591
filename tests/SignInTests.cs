/*
 * Exercises CatManager's sign-in, registration, account deletion, account links and update check
 * against the web service that CatrosServerFixture provides. CatForm, LoginForm and
 * UserDetailsForm are driven through reflection on their private fields and handlers. Work that
 * finishes off the UI thread is awaited with PumpUntil, while AcceptPrompts answers agreement
 * dialogs from a UI timer and counts them in mnPrompts. The tests share the registry, the settings
 * and the ConnectionManager singleton, so each one sets the user, the agreed versions and the
 * connection status it relies on before acting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CatCommon;
using CatCommon.CatRegistry;
using CatCommon.CommonData;
using CatCommon.LanguageData;
using CatCommon.Properties;
using CatCommon.WebServiceInterface;
using CatManager;
using CatManager.ConnectionManager;
using Xunit;
using Manager = CatManager.ConnectionManager.ConnectionManager;

namespace CatSuite.Tests
{
    /// <summary>CatManager's sign-in, account and update jobs against the server stand-in.</summary>
    [Collection("CatCommon data")]
    public class SignInTests : IClassFixture<CatrosServerFixture>
    {
        private static T Field<T>(object owner, string szName)
        {
            // Public fields are searched as well as private ones; a name that matches nothing
            // returns null and fails the test with a NullReferenceException.
            return (T)owner.GetType().GetField(szName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static void Call(object owner, string szName, params object[] args)
        {
            // An exception thrown by the invoked handler reaches the test wrapped in a
            // TargetInvocationException.
            owner.GetType().GetMethod(szName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        private static CatForm NewCatForm()
        {
            CatRegistry registry = CatRegistry.Instance;
            LanguageData language = LanguageData.Instance;
            CatForm form = new CatForm(WebServiceInterface.Instance);
            // Reading Handle creates the window handle without showing the form, so calls
            // marshalled to it from the web service thread have a target.
            IntPtr handle = form.Handle;
            // Of CatForm's Load: the texts and the web service thread's events (not the sign-in on startup).
            Call(form, "SetLanguages", form, EventArgs.Empty);
            Call(form, "InitializeWebServiceConnectionThread");
            return form;
        }

        /// <summary>
        /// xUnit builds a new instance of this class for each test, so the count starts at zero in
        /// every test.
        /// </summary>
        private int mnPrompts;

        /// <summary>A timer of the UI thread (it ticks in modal loops too) that accepts and counts every agreement prompt shown.</summary>
        private System.Windows.Forms.Timer AcceptPrompts()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The prompt is matched by type name and must be visible, so only a prompt that is
                // actually shown is counted.
                Form prompt = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "AgreementPromptDialog" && f.Visible);
                // The None check keeps a prompt that is already answered, but not yet closed on a
                // later tick, from being counted twice.
                if (prompt != null && prompt.DialogResult == DialogResult.None)
                {
                    mnPrompts++;
                    prompt.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Pumps the UI thread until the condition holds.</summary>
        private static void PumpUntil(Func<bool> condition)
        {
            // Up to 500 rounds of pumping and 20 ms sleeps, about ten seconds in all; the final
            // assertion fails the test if the condition never became true.
            for (int i = 0; i < 500 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static bool Exists(string szUser, string szPassword)
        {
            bool bExists = false;
            string szError = string.Empty;
            // UserExists reports through its ref arguments; only the existence flag is used, and
            // szError is ignored.
            WebServiceInterface.Instance.UserExists(szUser, szPassword, ref bExists, ref szError, false);
            return bExists;
        }

        [Fact]
        public void SignInButtonSignsTheRegisteredUserInWithTheLicenceAcceptedOnceAndSignsOut()
        {
            // The sign-in button signs in with the user stored in the registry, so it is written
            // here before the first click.
            new User { UserName = "super@company.example", Password = "Super1234" }.WriteToRegistry();
            // Clearing the agreed version makes the licence prompt appear; the count of 1 after
            // both runs shows that accepting it once stores the version.
            Settings.Default.EulaVersionLastAgreedTo = string.Empty;
            Manager.Instance.MyWebServiceConnectionStatus = Manager.WebServiceConnectionStatus.Offline;
            using (AcceptPrompts())
            using (CatForm form = NewCatForm())
            {
                ToolStripItem button = Field<ToolStripItem>(form, "mSignInToolStripButton");
                TabControl tabs = Field<TabControl>(form, "mMainTabControl");
                // The second run shows that signing in again after a sign-out works and does not
                // ask for the agreement again.
                for (int nRun = 0; nRun < 2; nRun++)
                {
                    button.PerformClick();
                    // The button is disabled while the connection thread works, so its returning
                    // to enabled marks the end of the job.
                    PumpUntil(() => button.Enabled);
                    Assert.Equal(Manager.WebServiceConnectionStatus.Online, Manager.Instance.MyWebServiceConnectionStatus);
                    // A SUPER user gets Configuration besides eCert and Account.
                    Assert.Equal(new[] { "mSoftwareTabPage", "mDataLogTabPage", "mConfigurationTabPage", "mValidationTabPage", "mUserAccountTabPage" },
                        tabs.TabPages.Cast<TabPage>().Select(page => page.Name));
                    ToolStripItem account = Field<ToolStripItem>(form, "mOnlineStatusToolStripLabel");
                    Assert.Equal("(super@company.example)", account.Text);
                    // Clicking the account name refreshes the Account tab from the server.
                    account.PerformClick();
                    PumpUntil(() => button.Enabled);
                    Assert.Equal("Example Utilities plc", Field<Label>(Field<object>(form, "mUserAccountForm"), "mCompanyValueLabel").Text);

                    button.PerformClick();
                    PumpUntil(() => button.Enabled);
                    Assert.Equal(Manager.WebServiceConnectionStatus.Offline, Manager.Instance.MyWebServiceConnectionStatus);
                    // After sign-out only the two tabs that don't need an account remain.
                    Assert.Equal(2, tabs.TabPages.Count);
                    Assert.Equal("Sign In", button.Text);
                    // Signing out forgets the password: the next sign-in asks for it again.
                    Assert.False(WebServiceInterface.Instance.RegisteredUserExists());
                    // The credentials are written again because signing out removed the password,
                    // and the next run needs it.
                    new User { UserName = "super@company.example", Password = "Super1234" }.WriteToRegistry();
                }
            }
            Assert.Equal(1, mnPrompts);
        }

        [Fact]
        public void LoginDialogRefusesAWrongPasswordAndKeepsTheSignInOfARightOne()
        {
            // The wrong password comes first; it leaves DialogResult at None, so the dialog would
            // stay open.
            foreach (string szPassword in new[] { "Wrong999", "User1234" })
            {
                using (var login = new CatManager.LoginForm.LoginForm())
                {
                    Field<TextBox>(login, "mUsernameTextBox").Text = "user@company.example";
                    Field<TextBox>(login, "mPasswordTextBox").Text = szPassword;
                    Call(login, "mLoginButton_Click", login, EventArgs.Empty);
                    Assert.Equal(szPassword == "User1234" ? DialogResult.OK : DialogResult.None, login.DialogResult);
                }
            }
            // Only the successful sign-in is expected to have stored the username in the registry.
            var user = new User();
            user.ReadFromRegistry();
            Assert.Equal("user@company.example", user.UserName);
            Assert.True(user.GetUserRecord());
            Assert.Equal("Example Surveys Ltd", user.Company);
        }

        [Fact]
        public void UserDetailsRegistersANewUserThenSavesEditsAndDeleteRenamesTheAccount()
        {
            // Clearing the username and password makes the details form open blank, which is the
            // case that adds a new account. Clearing the agreed version makes the privacy prompt
            // appear.
            Settings.Default.PrivacyVersionLastAgreedTo = string.Empty;
            CatRegistry.Instance.SetUsername(string.Empty);
            CatRegistry.Instance.SetPassword(string.Empty);
            // Register: the blank form adds the account (the privacy policy is prompted once) and signs it in.
            foreach (string szCompany in new[] { "New Co", "New Co Group" })
            {
                using (var details = new CatManager.UserDetailsForm.UserDetailsForm())
                {
                    Call(details, "UserDetailsForm_Load", details, EventArgs.Empty);
                    Field<RichTextBox>(details, "mUsernameRichTextBox").Text = "signup@company.example";
                    Field<TextBox>(details, "mPasswordTextBox").Text = "Signup12";
                    Field<TextBox>(details, "mConfirmPasswordTextBox").Text = "Signup12";
                    Field<RichTextBox>(details, "mCompanyRichTextBox").Text = szCompany;
                    Field<RichTextBox>(details, "mAddressLine1RichTextBox").Text = "3 Low Road";
                    Field<RichTextBox>(details, "mPostCodeRichTextBox").Text = "XY1 2AB";
                    Field<RichTextBox>(details, "mCountyRichTextBox").Text = "Shire";
                    Field<RichTextBox>(details, "mCountryRichTextBox").Text = "United Kingdom";
                    // The timer is scoped to the save alone, so any prompt shown then is answered
                    // and counted.
                    using (AcceptPrompts())
                    {
                        Call(details, "mSaveButton_Click", details, EventArgs.Empty);
                    }
                    Assert.Equal(DialogResult.OK, details.DialogResult);
                }
            }
            // One prompt across both saves shows that the privacy agreement is asked for only
            // once.
            Assert.Equal(1, mnPrompts);

            // Refresh reads the edited record (the second save edited the account the first one added).
            var user = new User();
            user.ReadFromRegistry();
            Assert.Equal("signup@company.example", user.UserName);
            Assert.True(user.GetUserRecord());
            // Besides the edited company, the record must hold the access and advanced values
            // asserted here.
            Assert.Equal(new[] { "New Co Group", "STANDARD", "DISABLED" }, new[] { user.Company, user.Access, user.Advanced });

            // Delete (from the Account tab, signed in): signs out and renames the account.
            Manager.Instance.MyWebServiceConnectionStatus = Manager.WebServiceConnectionStatus.Online;
            // RunDelete is called directly on the test thread, without starting a thread, and is
            // given null in place of a form.
            new WebServiceConnectionThread(new ManualResetEvent(false), new ManualResetEvent(false), null).RunDelete();
            Assert.Equal(Manager.WebServiceConnectionStatus.Offline, Manager.Instance.MyWebServiceConnectionStatus);
            Assert.False(Exists("signup@company.example", "Signup12"));
            // The old username no longer signs in, but the same password works with the prefixed
            // username shown here.
            Assert.True(Exists("D37signup@company.example", "Signup12"));
            string szUsername = null;
            // Deleting the account also clears the stored username.
            CatRegistry.Instance.GetUsername(ref szUsername);
            Assert.Equal(string.Empty, szUsername);

            // Saving an existing account keeps the telephone and mobile the form does not show.
            CatRegistry.Instance.SetUsername("user@company.example");
            CatRegistry.Instance.SetPassword("User1234");
            using (var details = new CatManager.UserDetailsForm.UserDetailsForm())
            {
                Call(details, "UserDetailsForm_Load", details, EventArgs.Empty);
                using (AcceptPrompts())
                {
                    Call(details, "mSaveButton_Click", details, EventArgs.Empty);
                }
                Assert.Equal(DialogResult.OK, details.DialogResult);
            }
            user = new User();
            user.ReadFromRegistry();
            Assert.True(user.GetUserRecord());
            Assert.Equal(new[] { "Example Surveys Ltd", "01234 567890", "07700 900123" }, new[] { user.Company, user.Telephone, user.Mobile });
        }

        [Fact]
        public void AccountLinksOpenTheServersContactAddressAndTheShippedPrivacyStatement()
        {
            // Under Mono nothing opens a URL or a file here (no xdg-open): what the links would open is checked.
            string szContact = string.Empty, szError = string.Empty;
            // A return of -1 means the system record could not be read.
            Assert.NotEqual(-1, WebServiceInterface.Instance.GetSystemRecord("CONTACTUS", ref szContact, ref szError));
            Assert.Equal("mailto:product_support@company.example", szContact);
            // The privacy file is looked up in the current language's own folder under Languages.
            Assert.True(File.Exists(Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Languages",
                LanguageData.Instance.CurrentLanguage, Settings.Default.PrivacyPolicyProtectedDataFileFileName)));
        }

        [Fact]
        public void InternetIconOffersUpdatesAndANewerServerVersionStartsTheSoftwareManager()
        {
            // The update check reads CatManager.exe's version and starts the manager from CatManager's own folder;
            // under the test host that is the host's folder, so both are put there for the test.
            string szBuilt = Path.GetDirectoryName(typeof(CatForm).Assembly.Location);
            string szStarted = Path.Combine(Application.StartupPath, "CatSoftwareManager.exe");
            // Only files that are not already in the startup folder are copied, and finally
            // deletes only those, so files that were there before stay.
            string[] copied = new[] { "CatManager.exe", "CatSoftwareManager.exe" }.Where(szFile => !File.Exists(Path.Combine(Application.StartupPath, szFile))).ToArray();
            foreach (string szFile in copied) File.Copy(Path.Combine(szBuilt, szFile), Path.Combine(Application.StartupPath, szFile));
            try
            {
                using (CatForm form = NewCatForm())
                {
                    // Starting from Disconnected means the thread has to see the connection itself
                    // before it enables the web controls.
                    Manager.Instance.MyInternetConnectionStatus = Manager.InternetConnectionStatus.Disconnected;
                    // A background thread does not keep the test process alive, and the test never
                    // stops this thread.
                    var thread = new Thread(new InternetConnectionThread(new ManualResetEvent(false), new ManualResetEvent(false), form).Run) { IsBackground = true };
                    thread.Start();
                    PumpUntil(() => Field<ToolStripItem>(form, "mWebToolStripLabel").Enabled && Field<ToolStripItem>(form, "mCheckForUpdatesToolStripMenuItem").Enabled);
                }

                // The shipped firmware packages are 2.10; the server offers 2.11.
                CatrosServerFixture.Grant("C47D4748453M4N4G3R");
                // The bit width must match this machine's operating system for the version records
                // to describe this machine's software.
                int nBits = CatCommon.Utilities.Utilities.Is64BitOperatingSystem() ? 64 : 32;
                string szError = string.Empty;
                foreach (string szProduct in new[] { "C6747", "C6748" })
                {
                    // A return of -1 means the version record could not be added.
                    Assert.NotEqual(-1, WebServiceInterface.Instance.AddVersionRecord(szProduct, nBits, 2, 11, null, null, 1, 12, 2026, "", szProduct, ref szError));
                }

                UpdateWorker.Send();
                // WaitForProcess waits for a process started from szStarted; it is killed so the
                // manager does not outlive the test.
                Process manager = TestEnvironment.WaitForProcess(szStarted);
                Assert.NotNull(manager);
                manager.Kill();
            }
            finally
            {
                foreach (string szFile in copied) File.Delete(Path.Combine(Application.StartupPath, szFile));
            }
        }
    }
}
