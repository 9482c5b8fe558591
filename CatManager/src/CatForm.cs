/*
 * Runs the main window: it hosts five tab pages of sub-forms, a message pane on the right, and
 * status items for internet, USB and the signed-in account. The constructor builds the sub-forms
 * and hides the Configuration, Validation and Account pages; Load creates the stop/stopped event
 * pairs and completion delegates; Shown then starts the internet and USB monitor workers. Each
 * worker gets this form, and the form reacts through the public UpdateInternetConnectionStatus,
 * UpdateUSBConnectionStatus and completion delegates. A successful sign-in adds the hidden pages
 * and a sign-out removes them again. The field mszCatScreen records which sub-form is open, so tab
 * changes can close one form and open the next, and routed events reach the right one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CatCommon;
using CatCommon.CatRegistry;
using CatCommon.CommonData;
using CatCommon.ConfigurationData;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.TimeServiceInterface;
using CatCommon.Utilities;
using CatCommon.WebServiceInterface;
using CatManager.AboutForm;
using CatManager.CancelThreadForm;
using CatManager.CatEvent;
using CatManager.ConfigurationForm;
using CatManager.ConnectionManager;
using CatManager.DataImportForm;
using CatManager.DataLogForm;
using CatManager.Diagnostic;
using CatManager.MessageControl;
using CatManager.OptionsForm;
using CatManager.Properties;
using CatManager.SoftwareForm;
using CatManager.SystemMessageData;
using CatManager.UserAccountForm;
using CatManager.ValidationForm;
using Settings = CatManager.Properties.Settings;

namespace CatManager
{
  /// <summary>
  /// Owns the sub-forms, the background workers and the ManualResetEvents that control them. Nearly
  /// every handler wraps its body in try/catch and writes failures to ExceptionLog without
  /// rethrowing, so an error leaves the UI as far as it got rather than closing the window.
  /// </summary>
  public class CatForm : Form
  {
    private readonly WebServiceInterface _webServiceInterface;
    private MessageControl.MessageControl mMessageControl;

    /// <summary>
    /// Name of the tab page whose sub-form is currently open. It is compared with each TabPage.Name
    /// to choose which sub-form to Close on a tab change and which one receives DateTimeEvent and
    /// DisplayEvent. It starts as the Software page's name because that page is selected first.
    /// </summary>
    private string mszCatScreen;
    /// <summary>
    /// Localized texts filled in by SetLanguages. They stay empty until Load calls it, so the
    /// import button's count text and the error messages depend on SetLanguages running first.
    /// </summary>
    private string mszErrorOpeningOperationManual;
    private string mszErrorRunningCatSoftwareManager;
    private string mszImportText;

    /// <summary>
    /// Sub-forms created in the constructor and docked into the tab pages. They keep living while
    /// their page is removed from the tab control, so their state survives a sign-out and sign-in.
    /// </summary>
    private ConfigurationForm.ConfigurationForm mConfigurationForm;
    private SoftwareForm.SoftwareForm mSoftwareForm;
    private DataLogForm.DataLogForm mDataLogForm;
    private ValidationForm.ValidationForm mValidationForm;
    private UserAccountForm.UserAccountForm mUserAccountForm;

    private System.ComponentModel.IContainer components;
    private ToolStrip mToolStrip;
    private ToolStripButton mSignInToolStripButton;
    private ToolStripLabel mOnlineStatusToolStripLabel;
    private ToolStripSeparator mToolStripSeparator3;
    private StatusStrip mStatusStrip;
    private SplitContainer mMainSplitContainer;
    private TabControl mMainTabControl;
    private TabPage mValidationTabPage;
    private TabPage mDataLogTabPage;
    private TabPage mUserAccountTabPage;
    private ToolTip mToolTip;
    private System.Windows.Forms.Timer mClockTimer;
    private System.Windows.Forms.Timer mPlusCalSafeTimer;
    private System.Windows.Forms.Timer mMinusCalSafeTimer;
    private ToolStripDropDownButton mToolsToolStripDropDownButton;
    private ToolStripMenuItem mOptionsToolStripMenuItem;
    private ToolStripMenuItem mCheckForUpdatesToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem mSetCurrentLanguageToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem mOperationManualToolStripMenuItem;
    private ToolStripMenuItem mAboutToolStripMenuItem;
    private TabPage mConfigurationTabPage;
    private ToolStripLabel mWebToolStripLabel;
    private ToolStripLabel mUSBToolStripLabel;
    private ToolStripStatusLabel mSerialNumberToolStripStatusLabel;
    private TabPage mSoftwareTabPage;
    private ToolStripButton mImportToolStripButton;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem mUsbHelpWizardToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;

    /// <summary>
    /// Identify worker state. The two events are reset before each run and handed to the worker
    /// with this form.
    /// </summary>
    private Thread mIdentifyThread = null;
    private ManualResetEvent mEventStopIdentifyThread = null;
    private ManualResetEvent mEventIdentifyThreadStopped = null;
    /// <summary>
    /// Bound to IdentifyComplete in InitializeIdentifyThread and null before Load runs.
    /// </summary>
    public IdentifyThreadFinished mIdentifyThreadFinished;
    public delegate void IdentifyThreadFinished();
    /// <summary>
    /// Modal progress dialog created once and reused for every identify run. RunIdentifyThread
    /// shows it and IdentifyComplete closes it.
    /// </summary>
    private CancelThreadForm.CancelThreadForm mCancelIdentityThreadForm;

    /// <summary>
    /// Each worker has a pair of events. The first is passed as the stop request and the second as
    /// the stopped signal. Both are reset before each start.
    /// </summary>
    private Thread mInternetConnectionThread = null;
    private ManualResetEvent mEventStopInternetConnectionThread = null;
    private ManualResetEvent mEventInternetConnectionThreadStopped = null;

    private Thread mUSBConnectionThread = null;
    private ManualResetEvent mEventStopUSBConnectionThread = null;
    private ManualResetEvent mEventUSBConnectionThreadStopped = null;

    private Thread mWebServiceConnectionThread = null;
    private ManualResetEvent mEventStopWebServiceConnectionThread = null;
    private ManualResetEvent mEventWebServiceConnectionThreadStopped = null;
    /// <summary>
    /// Completion delegates for the web service worker. The first is bound to
    /// WebServiceConnectionThreadComplete (used for connect and for losing the internet), the
    /// second to WebServiceRefreshConnectionThreadComplete. The bool tells the sign-out path
    /// whether to clear the saved password.
    /// </summary>
    public WebServiceConnectionThreadFinished mWebServiceConnectionThreadFinished;
    public WebServiceConnectionThreadFinished mWebServiceRefreshConnectionThreadFinished;
    public delegate void WebServiceConnectionThreadFinished(bool bSignInOut);

    /// <summary>
    /// Builds every sub-form and wires its callbacks before placing it in its tab page. It then
    /// removes the three account-dependent pages, so before sign-in only Software and Data Log are
    /// shown.
    /// </summary>
    public CatForm(WebServiceInterface webServiceInterface)
    {
      try
      {
        _webServiceInterface = webServiceInterface;

        InitializeComponent();

        Diagnostic.Diagnostic.Run();

        // The message handler uses Invoke, which throws when the window handle does not exist yet.
        // The handler's catch only logs that, so a message raised before the form is created is
        // dropped from the pane.
        SytemMessageData.Instance.SetMessageEvent(MessageTextEventHandler);

        mMessageControl = new MessageControl.MessageControl();
        mMessageControl.Dock = DockStyle.Fill;
        mMainSplitContainer.Panel2.Controls.Add(mMessageControl);

        // UserPaint, OptimizedDoubleBuffer and AllPaintingInWmPaint together make the form paint
        // through a back buffer in WM_PAINT only.
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);

        mSoftwareForm = new SoftwareForm.SoftwareForm();
        mSoftwareForm.Dock = DockStyle.Fill;
        // Cross-wiring: a display event from the Software form repopulates the Configuration form
        // (RedrawConfigurationForm), and the Configuration form's event at the next block
        // repopulates the Software form.
        mSoftwareForm.SetDisplayEvent(RedrawConfigurationForm);

        mDataLogForm = new DataLogForm.DataLogForm();
        mDataLogForm.Dock = DockStyle.Fill;

        mConfigurationForm = new ConfigurationForm.ConfigurationForm();
        mConfigurationForm.Dock = DockStyle.Fill;
        mConfigurationForm.SetDisplayEvent(RedrawSoftwareForm);

        mValidationForm = new ValidationForm.ValidationForm();
        mValidationForm.Dock = DockStyle.Fill;

        mUserAccountForm = new UserAccountForm.UserAccountForm();
        // Account changes update the user-name label. A delete request starts the web service
        // worker in DELETE mode.
        mUserAccountForm.SetEvent(UpdateUserEvent, DeleteAccountEvent);
        mUserAccountForm.Dock = DockStyle.Fill;

        mSoftwareTabPage.Controls.Add(mSoftwareForm);
        mDataLogTabPage.Controls.Add(mDataLogForm);
        mConfigurationTabPage.Controls.Add(mConfigurationForm);
        mValidationTabPage.Controls.Add(mValidationForm);
        mUserAccountTabPage.Controls.Add(mUserAccountForm);

        // Removing a page only detaches it from the tab control; the page and its sub-form stay
        // alive. WebServiceConnectionThreadComplete adds them back after a successful sign-in.
        mMainTabControl.TabPages.Remove(mConfigurationTabPage);
        mMainTabControl.TabPages.Remove(mValidationTabPage);
        mMainTabControl.TabPages.Remove(mUserAccountTabPage);

        mszErrorOpeningOperationManual = string.Empty;
        mszErrorRunningCatSoftwareManager = string.Empty;
        mszImportText = string.Empty;

        // After the three removals, Software is the selected page. The tracker is set to it and
        // the Software form is opened so the two stay in step.
        mszCatScreen = mSoftwareTabPage.Name; // From beginning

        mSoftwareForm.Open();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.CatForm", ex);
      }
    }

    #region CONTROL_EVENTS

    /// <summary>
    /// Shows the user name in parentheses, the same format WebServiceConnectionThreadComplete uses
    /// after sign-in.
    /// </summary>
    public void UpdateUserEvent(object source, UserEventArgs e)
    {
      try
      {
        mOnlineStatusToolStripLabel.Text = "(" + e.mUser.UserName + ")";
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.UpdateUserEvent", ex);
      }
    }

    /// <summary>
    /// Runs the web service worker in DELETE mode; the sign-in button is disabled until a
    /// completion handler enables it again.
    /// </summary>
    public void DeleteAccountEvent(object source, EventArgs e)
    {
      try
      {
        RunWebServiceConnectionThread(WebServiceConnectionMode.DELETE);
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.DeleteAccountEvent", ex);
      }
    }

    #endregion

    #region FORM_EVENTS

    /// <summary>
    /// Puts the window into its disconnected, signed-out state: every device button is off and the
    /// serial label is hidden until an identify succeeds. It creates the language menu and labels,
    /// then the thread events and delegates, before anything can start a worker.
    /// </summary>
    private void mCat4Form_Load(object sender, EventArgs e)
    {
      try
      {
        mSignInToolStripButton.Enabled = false;

        // CreateLanguageWidgets throws if the menu already has items. The throw lands in this
        // method's catch and skips everything below it, including the thread initialization.
        CreateLanguageWidgets(mSetCurrentLanguageToolStripMenuItem.DropDownItems,
          LanguageData.Instance);
        // Must run before the import count below, because it fills mszImportText, which the button
        // text is built from.
        SetLanguages(this, new EventArgs());

        mToolStripSeparator3.Visible = false;

        mOnlineStatusToolStripLabel.Text = string.Empty;

        mWebToolStripLabel.Enabled = false;
        mUSBToolStripLabel.Enabled = false;

        mSoftwareForm.DownloadToolStripButton.Enabled = false;

        mDataLogForm.CatTransferToolStripButton.Enabled = false;
        mDataLogForm.ClearToolStripButton.Enabled = false;

        mConfigurationForm.DownloadToolStripButton.Enabled = false;
        mConfigurationForm.GpsResetToolStripButton.Enabled = false;

        mValidationForm.EcertValidationToolStripButton.Enabled = false;
        mValidationForm.FactoryCalibrationToolStripButton.Enabled = false;

        mSerialNumberToolStripStatusLabel.Text = string.Empty;
        mSerialNumberToolStripStatusLabel.Visible = false;

        // The Initialize calls must come before any Run call. The startup sign-in a few lines down
        // already needs the web service events and delegates created here.
        InitializeInternetConnectionThread();
        InitializeUSBConnectionThread();
        InitializeWebServiceConnectionThread();
        InitializeIdentifyThread();

        // With 3 import files waiting the button reads the localized word plus " (3)". With none
        // the button is hidden.
        int importFileCount = DataImportForm.DataImportForm.CountImportFiles();
        if (importFileCount > 0)
        {
          mImportToolStripButton.Text = mszImportText + " (" + importFileCount + ")";
        }
        else
        {
          mImportToolStripButton.Visible = false;
        }

        // The stored value is compared with "True" ignoring case. Anything else, including an
        // empty or missing value, leaves the sign-in button enabled for a manual sign-in.
        string szSignInOnStartup = string.Empty;
        CatRegistry.Instance.GetSignInOnStartup(ref szSignInOnStartup);
        if (string.Equals(szSignInOnStartup, bool.TrueString, StringComparison.OrdinalIgnoreCase))
        {
          // Starts a CONNECT run at once. The sign-in button stays disabled until the completion
          // handler enables it.
          mSignIntoolStripButton_Click(this, new EventArgs());
        }
        else
        {
          mSignInToolStripButton.Enabled = true;
        }
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mCat4Form_Load", ex);
      }
    }

    /// <summary>
    /// The internet and USB monitors start only once the window is shown, so the form and its
    /// handle exist before they report back. The web service and identify workers start on demand.
    /// </summary>
    private void CatForm_Shown(object sender, System.EventArgs e)
    {
      try
      {
        RunInternetConnectionThread();
        RunUSBConnectionThread();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.MRXManagerForm_Shown", ex);
      }
    }

    /// <summary>
    /// Adds one menu item per language index from 0 to LanguageCount - 1 and checks the item
    /// matching the current language, ignoring case. With one stray item the exception text reads
    /// "contains 1 entry", with two "contains 2 entries". Clicking an item stores the language,
    /// saves it with WriteXML and relabels this form and all five sub-forms.
    /// </summary>
    private void CreateLanguageWidgets(ToolStripItemCollection dropDownItems, LanguageData languageDataInstance)
    {
      int count = dropDownItems.Count;
      if (count > 0)
      {
        throw new ArgumentException(
          String.Format(
            "{0} was expected to be empty but instead contains {1} entr{2}.",
            "dropDownItems",
            count,
            count == 1 ? "y" : "ies"
            ),
          "dropDownItems"
          );
      }

      // Captured by every item's click lambda. Each click overwrites it, so all items compare
      // their check mark against the latest choice rather than the language at startup.
      string currentLanguage = languageDataInstance.CurrentLanguage;

      dropDownItems.AddRange(
        Enumerable.Range(0, languageDataInstance.LanguageCount)
          .Select(index => languageDataInstance.LanguageAtIndex(index))
          .Select(
            languageAtIndex =>
              new ToolStripMenuItem(
                languageAtIndex,
                null,
                (sender, eventArguments) =>
                  {
                    // ToolStripItem.ToString returns the item's Text, which is the language name.
                    // The name is assigned to LanguageData and to the shared local in one
                    // statement, then persisted.
                    currentLanguage = languageDataInstance.CurrentLanguage = sender.ToString();
                    languageDataInstance.WriteXML();

                    // don't want to use (ToolStripMenuItem)sender.Checked because the sender may not be the language that just became current
                    // it just so happens that clicking on the unchecked language widget is basically the same as the above
                    // and then here below the clicked language, AND ONLY THE CLICKED LANGUAGE is checked
                    foreach (ToolStripMenuItem toolStripMenuItem in dropDownItems)
                    {
                      toolStripMenuItem.Checked = string.Equals(toolStripMenuItem.Text, currentLanguage, StringComparison.OrdinalIgnoreCase);
                    }

                    // The hidden pages' sub-forms are relabelled too, so they show the new
                    // language when sign-in brings them back.
                    SetLanguages(sender, eventArguments);
                    mSoftwareForm.SetLanguages(sender, eventArguments);
                    mDataLogForm.SetLanguages(sender, eventArguments);
                    mConfigurationForm.SetLanguages(sender, eventArguments);
                    mValidationForm.SetLanguages(sender, eventArguments);
                    mUserAccountForm.SetLanguages(sender, eventArguments);
                  }
                )
              {
                // Turns off the automatic tooltip that would repeat the language name.
                AutoToolTip = false,
                Checked = string.Equals(languageAtIndex, currentLanguage, StringComparison.OrdinalIgnoreCase)
              }
          )
          .ToArray()
        );
    }

    /// <summary>
    /// Each lookup passes a resource key and the English text to use with it. The import button
    /// text itself is rebuilt from mszImportText only in Load and DisplayEvent, and the eCert page
    /// title and Options item keep their designer text.
    /// </summary>
    private void SetLanguages(object sender, System.EventArgs e)
    {
      try
      {
        mSoftwareTabPage.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.SoftwareTab.Text", "Software");

        mDataLogTabPage.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.DataLoggingTab.Text", "Data Log");

        mConfigurationTabPage.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.ConfigurationTab.Text", "Configuration");

        mUserAccountTabPage.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.AccountTab.Text", "My Account");

        mSignInToolStripButton.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.SignInToolStripButton.Text", "Sign In");

        mSignInToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.SignInToolStripButton.ToolTipText", "Open/Close Your Online Account");

        mUsbHelpWizardToolStripMenuItem.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.UsbHelpWizardToolStripMenuItem.Text", "C.A.T USB Help Wizard");

        mSerialNumberToolStripStatusLabel.ToolTipText = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.SerialNumberToolStripStatusLabel.ToolTipText", "Click to Refresh C.A.T4 details");

        mWebToolStripLabel.ToolTipText = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.WebToolStripLabel.ToolTipText", "Internet Connection Status");

        mUSBToolStripLabel.ToolTipText = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.USBToolStripLabel.ToolTipText", "USB Connection Status");

        mUsbHelpWizardToolStripMenuItem.ToolTipText = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.UsbHelpWizardToolStripMenuItem.ToolTipText", "Open C.A.T USB Help Wizard");

        mSetCurrentLanguageToolStripMenuItem.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.SetLanguageToolStripMenuItem.Text", "Select Current Language");

        mOperationManualToolStripMenuItem.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.OperationManualToolStripMenuItem.Text", "Online Manual");

        mOperationManualToolStripMenuItem.ToolTipText = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.OperationManualToolStripMenuItem.ToolTipText", "Opens your default browser and navigates to the online Operations Manual for C.A.T. Manager.");

        mCheckForUpdatesToolStripMenuItem.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.CheckForUpdatesToolStripMenuItem.Text", "Check For Updates");

        mCheckForUpdatesToolStripMenuItem.ToolTipText = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.CheckForUpdatesToolStripMenuItem.ToolTipText", "Check For Latest Updates");

        mAboutToolStripMenuItem.Text = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.AboutToolStripMenuItem.Text", "About C.A.T Manager™ ...");

        mOnlineStatusToolStripLabel.ToolTipText = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.OnlineStatusToolStripLabel.ToolTipText", "Click to Refresh Account Details");

        mszImportText = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.ImportToolStripButton.Import", "Import");

        mszErrorOpeningOperationManual = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.OpenOperationManualError", "Error Opening Operation Manual");

        mszErrorRunningCatSoftwareManager = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.ErrorRunningCatSoftwareManager", "Error Running C.A.T Software Manager");
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.SetLanguages", ex);
      }
    }

    /// <summary>
    /// Can be raised from worker threads. Invoke runs the append on the UI thread and blocks the
    /// caller until the text is in the box.
    /// </summary>
    private void MessageTextEventHandler(object source, MessageTextEventArgs e)
    {
      try
      {
        Invoke(new MethodInvoker(() =>
        {
          // Putting an empty selection at the end first makes SelectionColor apply to the text
          // appended next, not to existing text. Moving the caret to the end again lets
          // ScrollToCaret show the newest line.
          mMessageControl.MessageTextBox.SelectionStart = mMessageControl.MessageTextBox.TextLength;
          mMessageControl.MessageTextBox.SelectionLength = 0;

          mMessageControl.MessageTextBox.SelectionColor = e.mColor;
          mMessageControl.MessageTextBox.AppendText(e.mszText + Environment.NewLine);
          mMessageControl.MessageTextBox.SelectionStart = mMessageControl.MessageTextBox.TextLength;
          mMessageControl.MessageTextBox.ScrollToCaret();
        }));
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.MessageTextEventHandler", ex);
      }
    }

    /// <summary>
    /// Starts the updater executable from the application folder. With UseShellExecute false the
    /// path is run directly as a program. If the start fails, for example because the file is
    /// missing, the failure is logged and a localized error plus a divider is written to the
    /// message pane.
    /// </summary>
    private void mCheckForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      string szApplicationFullPath = Path.Combine(Application.StartupPath, "CatSoftwareManager.exe");

      try
      {
        // Configure the process using the StartInfo properties.
        Process process = new Process();
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.FileName = szApplicationFullPath;

        process.Start();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mCheckForUpdatesToolStripMenuItem_Click", ex);

        SytemMessageData.Instance.Text(this.mszErrorRunningCatSoftwareManager,
          SytemMessageData.Message.Error);
        SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);
      }
    }

    /// <summary>
    /// The options dialog is modal. Date and time changes made in it come back through
    /// DateTimeEvent and go to whichever sub-form is open.
    /// </summary>
    private void mOptionsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        OptionsForm.OptionsForm optionsForm = new OptionsForm.OptionsForm();
        optionsForm.SetDateTimeEvent(DateTimeEvent);
        optionsForm.ShowDialog();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mOptionsToolStripMenuItem_Click", ex);
      }
    }

    /// <summary>
    /// The import dialog reports changes through DisplayEvent, which recounts the import files and
    /// refreshes the Data Log form if it is open.
    /// </summary>
    private void mImportToolStripButton_Click(object sender, EventArgs e)
    {
      try
      {
        DataImportForm.DataImportForm dataImportForm = new DataImportForm.DataImportForm();
        dataImportForm.SetDisplayEvent(DisplayEvent);
        dataImportForm.ShowDialog();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mImportToolStripButton_Click", ex);
      }
    }

    /// <summary>
    /// Sends the event only to the sub-form named by mszCatScreen. The Account page has no branch,
    /// so nothing receives the event while it is the open page.
    /// </summary>
    private void DateTimeEvent(object source, DateTimeEventArgs e)
    {
      try
      {
        if (String.Compare(this.mszCatScreen, this.mSoftwareTabPage.Name) == 0)
        {
          mSoftwareForm.DateTimeEvent(source, e);
        }
        else if (String.Compare(this.mszCatScreen, this.mDataLogTabPage.Name) == 0)
        {
          mDataLogForm.DateTimeEvent(source, e);
        }
        else if (String.Compare(this.mszCatScreen, this.mConfigurationTabPage.Name) == 0)
        {
          mConfigurationForm.DateTimeEvent(source, e);
        }
        else if (String.Compare(this.mszCatScreen, this.mValidationTabPage.Name) == 0)
        {
          mValidationForm.DateTimeEvent(source, e);
        }
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.DateTimeEvent", ex);
      }
    }

    /// <summary>
    /// Rebuilds the count text and visibility together. With 0 files the text becomes "... (0)" but
    /// the button is hidden. The Data Log form is refreshed only when it is the open page.
    /// </summary>
    private void DisplayEvent(object source, EventArgs e)
    {
      try
      {
        int importFileCount = DataImportForm.DataImportForm.CountImportFiles();
        mImportToolStripButton.Text = mszImportText + " (" + importFileCount + ")";
        mImportToolStripButton.Visible = importFileCount > 0;

        if (String.Compare(this.mszCatScreen, this.mDataLogTabPage.Name) == 0)
        {
          mDataLogForm.DisplayEvent(source, e);
        }
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.DisplayEvent", ex);
      }
    }

    private void mExitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Application.Exit();
    }

    private void mAboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        AboutForm.AboutForm aboutForm = new AboutForm.AboutForm();
        aboutForm.ShowDialog();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mAboutToolStripMenuItem_Click", ex);
      }
    }

    /// <summary>
    /// Always starts CONNECT mode, whether the button currently reads Sign In or Sign Out.
    /// </summary>
    private void mSignIntoolStripButton_Click(object sender, EventArgs e)
    {
      try
      {
        RunWebServiceConnectionThread(WebServiceConnectionMode.CONNECT);
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mSignIntoolStripButton_Click", ex);
      }	
    }

    /// <summary>
    /// Clicking the user name starts REFRESH mode, which finishes through
    /// mWebServiceRefreshConnectionThreadFinished.
    /// </summary>
    private void mOnlineStatusToolStripLabel_Click(object sender, EventArgs e)
    {
      try
      {
        RunWebServiceConnectionThread(WebServiceConnectionMode.REFRESH);
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mSignIntoolStripButton_Click", ex);
      }	
    }

    /// <summary>
    /// Updates the web icon and the updates menu item from ConnectionManager's internet status. It
    /// touches controls directly, so a caller on another thread has to marshal to the UI thread
    /// first.
    /// </summary>
    public void UpdateInternetConnectionStatus()
    {
      try
      {
        if (ConnectionManager.ConnectionManager.Instance.MyInternetConnectionStatus == ConnectionManager.ConnectionManager.InternetConnectionStatus.Connected)
        {
          mWebToolStripLabel.Enabled = true;

          mCheckForUpdatesToolStripMenuItem.Enabled = true;
        }
        else
        {
          // Losing the internet while signed in forces the web status to Offline and runs the
          // sign-out path. It passes false so the saved password is kept for the next sign-in.
          if (ConnectionManager.ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Online)
          {
            ConnectionManager.ConnectionManager.Instance.MyWebServiceConnectionStatus = ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Offline;
            WebServiceConnectionThreadComplete(false);
          }

          mWebToolStripLabel.Enabled = false;

          mCheckForUpdatesToolStripMenuItem.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.UpdateInternetConnectionStatus", ex);
      }
    }

    /// <summary>
    /// A connected unit triggers an identify run. A disconnect disables every device button, clears
    /// the Software, Data Log and Configuration screens and hides the serial number.
    /// </summary>
    public void UpdateUSBConnectionStatus()
    {
      try
      {
        if (ConnectionManager.ConnectionManager.Instance.MyUSBConnectionStatus == ConnectionManager.ConnectionManager.USBConnectionStatus.Connected)
        {
          // RunIdentifyThread does not return until IdentifyComplete closes the modal dialog.
          RunIdentifyThread();
        }
        else
        {
          mUSBToolStripLabel.Enabled = false;

          mSoftwareForm.DownloadToolStripButton.Enabled = false;
          mSoftwareForm.ClearScreen();

          mDataLogForm.CatTransferToolStripButton.Enabled = false;
          mDataLogForm.ClearToolStripButton.Enabled = false;
          mDataLogForm.ClearCatTree();

          mConfigurationForm.DownloadToolStripButton.Enabled = false;
          mConfigurationForm.GpsResetToolStripButton.Enabled = false;
          mConfigurationForm.ClearScreen();

          mValidationForm.EcertValidationToolStripButton.Enabled = false;
          mValidationForm.FactoryCalibrationToolStripButton.Enabled = false;

          mSerialNumberToolStripStatusLabel.Text = string.Empty;
          mSerialNumberToolStripStatusLabel.Visible = false;
        }
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.UpdateUSBConnectionStatus", ex);
      }
    }

    /// <summary>
    /// Re-identifies the unit on demand. It checks the USB status first because the label could be
    /// clicked during a disconnect.
    /// </summary>
    private void mSerialNumberToolStripStatusLabel_Click(object sender, EventArgs e)
    {
      try
      {
        if (ConnectionManager.ConnectionManager.Instance.MyUSBConnectionStatus == ConnectionManager.ConnectionManager.USBConnectionStatus.Connected)
        {
          RunIdentifyThread();
        }
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mSerialNumberToolStripStatusLabel_Click", ex);
      }
    }

    private void mOperationManualToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Opens the manual URL through the shell, which uses the default browser. A failure (no
      // browser) is shown in the message pane as well as logged.
      try
      {
        Process.Start(Settings.Default.SupportWebsiteUrl + "/" + Properties.Resources.UserManualUrlPath);
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mOperationManualToolStripMenuItem_Click", ex);
        SytemMessageData.Instance.Text(this.mszErrorOpeningOperationManual, SytemMessageData.Message.Error);
        SytemMessageData.Instance.Divider(SytemMessageData.Message.Error);
      }
    }

    /// <summary>
    /// Deletes the temporary "~t*.html" files in the certificates folder. If one delete throws, the
    /// remaining files are left, but the close still goes ahead because the exception is only
    /// logged and e.Cancel is never set.
    /// </summary>
    private void CatForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        DirectoryInfo directoryInfo = new DirectoryInfo(FileManagement.GetFolderPath(FileManagement.FolderType.Certificates));

        // Delete the temp files
        FileInfo[] fileInfos = directoryInfo.GetFiles("~t*.html");
        foreach (FileInfo fileInfo in fileInfos)
        {
          fileInfo.Delete();
        }
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.CatForm_FormClosing", ex);
      }
    }

    /// <summary>
    /// Hovering over the form or its tool strip gives the form focus. With KeyPreview on,
    /// CatForm_KeyDown then sees Ctrl+F2 and Ctrl+F3 first.
    /// </summary>
    private void CatForm_MouseEnter(object sender, EventArgs e)
    {
      Focus();
    }

    private void mToolStrip_MouseEnter(object sender, EventArgs e)
    {
      Focus();
    }

    /// <summary>
    /// Ctrl+F2 opens help for the form's Tag ("CatManager.CatForm" from the designer) and Ctrl+F3
    /// shows that tag in a message box. Setting Handled stops the key from reaching the focused
    /// control.
    /// </summary>
    private void CatForm_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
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
        ExceptionLog.Instance.Write("CatForm.CatForm_KeyDown", ex);
      }
    }

    /// <summary>
    /// Closes the previously open sub-form and opens the newly selected one, then records the new
    /// name. The early return prevents a close/open pair when the selection lands on the page
    /// already open.
    /// </summary>
    private void mMainTabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // The Software and Data Log pages are never removed, so the control always has a selected
        // page here.
        TabControl mainTabControl = (TabControl)sender;

        TabPage tabPage = mainTabControl.SelectedTab;
        string currentScreen = tabPage.Name;

        if (currentScreen == mszCatScreen) return;

        // Close the previous tab page
        if (string.Compare(this.mszCatScreen, this.mSoftwareTabPage.Name) == 0)
        {
          mSoftwareForm.Close();
        }
        else if (string.Compare(this.mszCatScreen, this.mDataLogTabPage.Name) == 0)
        {
          mDataLogForm.Close();
        }
        else if (string.Compare(this.mszCatScreen, this.mConfigurationTabPage.Name) == 0)
        {
          mConfigurationForm.Close();
        }
        else if (string.Compare(this.mszCatScreen, this.mValidationTabPage.Name) == 0)
        {
          mValidationForm.Close();
        }
        else if (string.Compare(this.mszCatScreen, this.mUserAccountTabPage.Name) == 0)
        {
          mUserAccountForm.Close();
        }

        // Open new tab page
        if (string.Compare(currentScreen, mSoftwareTabPage.Name) == 0)
        {
          mSoftwareForm.Open();
        }
        else if (string.Compare(currentScreen, mDataLogTabPage.Name) == 0)
        {
          mDataLogForm.Open();
        }
        else if (string.Compare(currentScreen, mConfigurationTabPage.Name) == 0)
        {
          mConfigurationForm.Open();
        }
        else if (string.Compare(currentScreen, mValidationTabPage.Name) == 0)
        {
          mValidationForm.Open();
        }
        else if (string.Compare(currentScreen, mUserAccountTabPage.Name) == 0)
        {
          mUserAccountForm.Open();
        }

        mszCatScreen = currentScreen;
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mMainTabControl_SelectedIndexChanged", ex);
      }
    }
    #endregion

    /// <summary>
    /// Advances the server clock by one second per tick, matching the 1000 ms interval.
    /// ServerDateTime thus keeps running from the UTC value fetched at sign-in. The timer runs only
    /// while signed in.
    /// </summary>
    private void mClockTimer_Tick(object sender, EventArgs e)
    {
      try
      {
        TimeSpan timeSpan = new TimeSpan();
        timeSpan = TimeSpan.FromMilliseconds(1000);

        ConnectionManager.ConnectionManager.Instance.ServerDateTime += timeSpan;
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mClockTimer_Tick", ex);
      }
    }

    #region PUBLIC_EVENTS
    /// <summary>
    /// Callbacks wired in the constructor so that a change on the Software form repopulates the
    /// Configuration form, and the reverse.
    /// </summary>
    public void RedrawConfigurationForm(object sender, EventArgs e)
    {
      try
      {
        mConfigurationForm.PopulateScreen();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.RedrawConfigurationForm", ex);
      }
    }

    public void RedrawSoftwareForm(object sender, EventArgs e)
    {
      try
      {
        mSoftwareForm.PopulateScreen();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.RedrawSofwtareForm", ex);
      }
    }
    #endregion

    /// <summary>
    /// Starts the USB help wizard executable from the application folder. A start failure shows a
    /// localized message box. The outer catch logs anything thrown while building or showing that
    /// error.
    /// </summary>
    private void mUsbHelpWizardToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        try
        {
          string szApplicationFullPath = Path.Combine(Application.StartupPath, "CatHelpWizard.exe");

          // Configure the process using the StartInfo properties.
          Process process = new Process();
          process.StartInfo.UseShellExecute = false;
          process.StartInfo.FileName = szApplicationFullPath;
          process.Start();
        }
        catch (Exception ex)
        {
          ExceptionLog.Instance.Write("CatForm.mUsbHelpWizardToolStripMenuItem_Click", ex);

          String szErrorMessage = LanguageData.Instance.GetTagFromName(
                  "CatManager.MessageBox.ErrorRunningUsbHelpWizard",
                  "Error running C.A.T USB Wizard");

          String szTitle = LanguageData.Instance.GetTagFromName(
            "CatManager.MessageBox.Text",
            "C.A.T Manager™");

          MessageBox.Show(szErrorMessage, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.mUsbHelpWizardToolStripMenuItem_Click", ex);
      }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// components owns the tooltip and the three timers, so disposing it disposes them.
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
    /// Designer-built layout. The texts here are replaced by SetLanguages at Load. Pages are added
    /// in the order Software, Data Log, Configuration, Validation, Account, which the refresh
    /// handler relies on when it inserts Configuration at index 2.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatForm));
      this.mToolStrip = new System.Windows.Forms.ToolStrip();
      this.mSignInToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.mToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.mOnlineStatusToolStripLabel = new System.Windows.Forms.ToolStripLabel();
      this.mToolsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
      this.mOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mCheckForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.mUsbHelpWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.mSetCurrentLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
      this.mOperationManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.mImportToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.mStatusStrip = new System.Windows.Forms.StatusStrip();
      this.mWebToolStripLabel = new System.Windows.Forms.ToolStripLabel();
      this.mUSBToolStripLabel = new System.Windows.Forms.ToolStripLabel();
      this.mSerialNumberToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.mMainSplitContainer = new System.Windows.Forms.SplitContainer();
      this.mMainTabControl = new System.Windows.Forms.TabControl();
      this.mSoftwareTabPage = new System.Windows.Forms.TabPage();
      this.mDataLogTabPage = new System.Windows.Forms.TabPage();
      this.mConfigurationTabPage = new System.Windows.Forms.TabPage();
      this.mValidationTabPage = new System.Windows.Forms.TabPage();
      this.mUserAccountTabPage = new System.Windows.Forms.TabPage();
      this.mClockTimer = new System.Windows.Forms.Timer(this.components);
      this.mPlusCalSafeTimer = new System.Windows.Forms.Timer(this.components);
      this.mMinusCalSafeTimer = new System.Windows.Forms.Timer(this.components);
      this.mToolStrip.SuspendLayout();
      this.mStatusStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mMainSplitContainer)).BeginInit();
      this.mMainSplitContainer.Panel1.SuspendLayout();
      this.mMainSplitContainer.SuspendLayout();
      this.mMainTabControl.SuspendLayout();
      this.SuspendLayout();
      // 
      // mToolStrip
      // 
      this.mToolStrip.BackColor = System.Drawing.SystemColors.Control;
      this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mSignInToolStripButton,
        this.mToolStripSeparator3,
        this.mOnlineStatusToolStripLabel,
        this.mToolsToolStripDropDownButton,
        this.toolStripSeparator2,
        this.mImportToolStripButton});
      this.mToolStrip.Location = new System.Drawing.Point(0, 0);
      this.mToolStrip.Name = "mToolStrip";
      this.mToolStrip.Size = new System.Drawing.Size(1142, 25);
      this.mToolStrip.TabIndex = 1;
      this.mToolStrip.Text = "toolStrip1";
      this.mToolStrip.MouseEnter += new System.EventHandler(this.mToolStrip_MouseEnter);
      // 
      // mSignInToolStripButton
      // 
      this.mSignInToolStripButton.ForeColor = System.Drawing.Color.Black;
      this.mSignInToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mSignInToolStripButton.Image")));
      this.mSignInToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.mSignInToolStripButton.Name = "mSignInToolStripButton";
      this.mSignInToolStripButton.Size = new System.Drawing.Size(63, 22);
      this.mSignInToolStripButton.Text = "Sign In";
      this.mSignInToolStripButton.ToolTipText = "Sign In/Out to Your Online Account";
      this.mSignInToolStripButton.Click += new System.EventHandler(this.mSignIntoolStripButton_Click);
      // 
      // mToolStripSeparator3
      // 
      this.mToolStripSeparator3.Name = "mToolStripSeparator3";
      this.mToolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      // 
      // mOnlineStatusToolStripLabel
      // 
      this.mOnlineStatusToolStripLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.mOnlineStatusToolStripLabel.ForeColor = System.Drawing.Color.FromArgb(63, 156, 53);
      this.mOnlineStatusToolStripLabel.IsLink = true;
      this.mOnlineStatusToolStripLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.mOnlineStatusToolStripLabel.LinkColor = System.Drawing.Color.FromArgb(63, 156, 53);
      this.mOnlineStatusToolStripLabel.Name = "mOnlineStatusToolStripLabel";
      this.mOnlineStatusToolStripLabel.Size = new System.Drawing.Size(77, 22);
      this.mOnlineStatusToolStripLabel.Text = "Online Status";
      this.mOnlineStatusToolStripLabel.Click += new System.EventHandler(this.mOnlineStatusToolStripLabel_Click);
      // 
      // mToolsToolStripDropDownButton
      // 
      this.mToolsToolStripDropDownButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.mToolsToolStripDropDownButton.AutoToolTip = false;
      this.mToolsToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.mToolsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mOptionsToolStripMenuItem,
        this.mCheckForUpdatesToolStripMenuItem,
        this.toolStripSeparator1,
        this.mUsbHelpWizardToolStripMenuItem,
        this.toolStripSeparator6,
        this.mSetCurrentLanguageToolStripMenuItem,
        this.toolStripSeparator8,
        this.mOperationManualToolStripMenuItem,
        this.mAboutToolStripMenuItem});
      this.mToolsToolStripDropDownButton.Image = Properties.Resources.Tools;
      this.mToolsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.mToolsToolStripDropDownButton.Name = "mToolsToolStripDropDownButton";
      this.mToolsToolStripDropDownButton.Size = new System.Drawing.Size(29, 22);
      this.mToolsToolStripDropDownButton.Text = "toolStripDropDownButton1";
      // 
      // mOptionsToolStripMenuItem
      // 
      this.mOptionsToolStripMenuItem.Name = "mOptionsToolStripMenuItem";
      this.mOptionsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
      this.mOptionsToolStripMenuItem.Text = "Options ...";
      this.mOptionsToolStripMenuItem.Click += new System.EventHandler(this.mOptionsToolStripMenuItem_Click);
      // 
      // mCheckForUpdatesToolStripMenuItem
      // 
      this.mCheckForUpdatesToolStripMenuItem.Name = "mCheckForUpdatesToolStripMenuItem";
      this.mCheckForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
      this.mCheckForUpdatesToolStripMenuItem.Text = "Check For Updates";
      this.mCheckForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.mCheckForUpdatesToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(206, 6);
      // 
      // mUsbHelpWizardToolStripMenuItem
      // 
      this.mUsbHelpWizardToolStripMenuItem.Image = Properties.Resources.Usb;
      this.mUsbHelpWizardToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.mUsbHelpWizardToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.mUsbHelpWizardToolStripMenuItem.Name = "mUsbHelpWizardToolStripMenuItem";
      this.mUsbHelpWizardToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
      this.mUsbHelpWizardToolStripMenuItem.Text = "C.A.T USB Help Wizard";
      this.mUsbHelpWizardToolStripMenuItem.Click += new System.EventHandler(this.mUsbHelpWizardToolStripMenuItem_Click);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.ForeColor = System.Drawing.SystemColors.ControlText;
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(206, 6);
      // 
      // mSetCurrentLanguageToolStripMenuItem
      // 
      this.mSetCurrentLanguageToolStripMenuItem.Name = "mSetCurrentLanguageToolStripMenuItem";
      this.mSetCurrentLanguageToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
      this.mSetCurrentLanguageToolStripMenuItem.Text = "Set Current Language";
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name = "toolStripSeparator8";
      this.toolStripSeparator8.Size = new System.Drawing.Size(206, 6);
      // 
      // mOperationManualToolStripMenuItem
      // 
      this.mOperationManualToolStripMenuItem.Image = Properties.Resources.Manual;
      this.mOperationManualToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.mOperationManualToolStripMenuItem.Name = "mOperationManualToolStripMenuItem";
      this.mOperationManualToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
      this.mOperationManualToolStripMenuItem.Text = "Online Manual";
      this.mOperationManualToolStripMenuItem.ToolTipText = "Opens your default browser and navigates to the online Operations Manual for C.A.T. Manager.";
      this.mOperationManualToolStripMenuItem.Click += new System.EventHandler(this.mOperationManualToolStripMenuItem_Click);
      // 
      // mAboutToolStripMenuItem
      // 
      this.mAboutToolStripMenuItem.Name = "mAboutToolStripMenuItem";
      this.mAboutToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
      this.mAboutToolStripMenuItem.Text = "&About C.A.T Manager™ ...";
      this.mAboutToolStripMenuItem.Click += new System.EventHandler(this.mAboutToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      // 
      // mImportToolStripButton
      // 
      this.mImportToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.mImportToolStripButton.BackColor = System.Drawing.SystemColors.Control;
      this.mImportToolStripButton.ForeColor = System.Drawing.Color.Black;
      this.mImportToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mImportToolStripButton.Image")));
      this.mImportToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.mImportToolStripButton.Name = "mImportToolStripButton";
      this.mImportToolStripButton.Size = new System.Drawing.Size(80, 22);
      this.mImportToolStripButton.Text = "Import (0)";
      this.mImportToolStripButton.Click += new System.EventHandler(this.mImportToolStripButton_Click);
      // 
      // mStatusStrip
      // 
      this.mStatusStrip.BackColor = System.Drawing.SystemColors.Control;
      this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mWebToolStripLabel,
        this.mUSBToolStripLabel,
        this.mSerialNumberToolStripStatusLabel});
      this.mStatusStrip.Location = new System.Drawing.Point(0, 714);
      this.mStatusStrip.Name = "mStatusStrip";
      this.mStatusStrip.ShowItemToolTips = true;
      this.mStatusStrip.Size = new System.Drawing.Size(1142, 28);
      this.mStatusStrip.SizingGrip = false;
      this.mStatusStrip.TabIndex = 3;
      this.mStatusStrip.Text = "statusStrip1";
      // 
      // mWebToolStripLabel
      // 
      this.mWebToolStripLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mWebToolStripLabel.ForeColor = System.Drawing.Color.Black;
      this.mWebToolStripLabel.Image = Properties.Resources.WebConnected;
      this.mWebToolStripLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.mWebToolStripLabel.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.mWebToolStripLabel.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
      this.mWebToolStripLabel.Name = "mWebToolStripLabel";
      this.mWebToolStripLabel.Size = new System.Drawing.Size(37, 24);
      this.mWebToolStripLabel.Text = "www";
      this.mWebToolStripLabel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
      // 
      // mUSBToolStripLabel
      // 
      this.mUSBToolStripLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mUSBToolStripLabel.ForeColor = System.Drawing.Color.Black;
      this.mUSBToolStripLabel.Image = Properties.Resources.USBConnected;
      this.mUSBToolStripLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.mUSBToolStripLabel.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.mUSBToolStripLabel.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
      this.mUSBToolStripLabel.Name = "mUSBToolStripLabel";
      this.mUSBToolStripLabel.Size = new System.Drawing.Size(48, 24);
      this.mUSBToolStripLabel.Text = "usb";
      this.mUSBToolStripLabel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
      // 
      // mSerialNumberToolStripStatusLabel
      // 
      this.mSerialNumberToolStripStatusLabel.BackColor = System.Drawing.Color.LemonChiffon;
      this.mSerialNumberToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
      this.mSerialNumberToolStripStatusLabel.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mSerialNumberToolStripStatusLabel.ForeColor = System.Drawing.Color.Navy;
      this.mSerialNumberToolStripStatusLabel.IsLink = true;
      this.mSerialNumberToolStripStatusLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.mSerialNumberToolStripStatusLabel.LinkColor = System.Drawing.Color.RoyalBlue;
      this.mSerialNumberToolStripStatusLabel.Name = "mSerialNumberToolStripStatusLabel";
      this.mSerialNumberToolStripStatusLabel.Size = new System.Drawing.Size(4, 23);
      this.mSerialNumberToolStripStatusLabel.ToolTipText = "alex";
      this.mSerialNumberToolStripStatusLabel.Click += new System.EventHandler(this.mSerialNumberToolStripStatusLabel_Click);
      // 
      // mMainSplitContainer
      // 
      this.mMainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mMainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.mMainSplitContainer.IsSplitterFixed = true;
      this.mMainSplitContainer.Location = new System.Drawing.Point(0, 25);
      this.mMainSplitContainer.Name = "mMainSplitContainer";
      // 
      // mMainSplitContainer.Panel1
      // 
      this.mMainSplitContainer.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.mMainSplitContainer.Panel1.Controls.Add(this.mMainTabControl);
      // 
      // mMainSplitContainer.Panel2
      // 
      this.mMainSplitContainer.Panel2.BackColor = System.Drawing.Color.White;
      this.mMainSplitContainer.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.mMainSplitContainer.Size = new System.Drawing.Size(1142, 689);
      this.mMainSplitContainer.SplitterDistance = 870;
      this.mMainSplitContainer.TabIndex = 4;
      // 
      // mMainTabControl
      // 
      this.mMainTabControl.Controls.Add(this.mSoftwareTabPage);
      this.mMainTabControl.Controls.Add(this.mDataLogTabPage);
      this.mMainTabControl.Controls.Add(this.mConfigurationTabPage);
      this.mMainTabControl.Controls.Add(this.mValidationTabPage);
      this.mMainTabControl.Controls.Add(this.mUserAccountTabPage);
      this.mMainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mMainTabControl.Location = new System.Drawing.Point(0, 0);
      this.mMainTabControl.Multiline = true;
      this.mMainTabControl.Name = "mMainTabControl";
      this.mMainTabControl.SelectedIndex = 0;
      this.mMainTabControl.Size = new System.Drawing.Size(870, 689);
      this.mMainTabControl.TabIndex = 0;
      this.mMainTabControl.SelectedIndexChanged += new System.EventHandler(this.mMainTabControl_SelectedIndexChanged);
      // 
      // mSoftwareTabPage
      // 
      this.mSoftwareTabPage.Location = new System.Drawing.Point(4, 22);
      this.mSoftwareTabPage.Name = "mSoftwareTabPage";
      this.mSoftwareTabPage.Size = new System.Drawing.Size(862, 663);
      this.mSoftwareTabPage.TabIndex = 5;
      this.mSoftwareTabPage.Text = "Software";
      this.mSoftwareTabPage.UseVisualStyleBackColor = true;
      // 
      // mDataLogTabPage
      // 
      this.mDataLogTabPage.Location = new System.Drawing.Point(4, 22);
      this.mDataLogTabPage.Name = "mDataLogTabPage";
      this.mDataLogTabPage.Size = new System.Drawing.Size(862, 663);
      this.mDataLogTabPage.TabIndex = 3;
      this.mDataLogTabPage.Text = "Data Log";
      this.mDataLogTabPage.UseVisualStyleBackColor = true;
      // 
      // mConfigurationTabPage
      // 
      this.mConfigurationTabPage.Location = new System.Drawing.Point(4, 22);
      this.mConfigurationTabPage.Name = "mConfigurationTabPage";
      this.mConfigurationTabPage.Size = new System.Drawing.Size(862, 663);
      this.mConfigurationTabPage.TabIndex = 0;
      this.mConfigurationTabPage.Text = "Configuration";
      this.mConfigurationTabPage.UseVisualStyleBackColor = true;
      // 
      // mValidationTabPage
      // 
      this.mValidationTabPage.Location = new System.Drawing.Point(4, 22);
      this.mValidationTabPage.Name = "mValidationTabPage";
      this.mValidationTabPage.Size = new System.Drawing.Size(862, 663);
      this.mValidationTabPage.TabIndex = 2;
      this.mValidationTabPage.Text = "eCert™";
      this.mValidationTabPage.UseVisualStyleBackColor = true;
      // 
      // mUserAccountTabPage
      // 
      this.mUserAccountTabPage.Location = new System.Drawing.Point(4, 22);
      this.mUserAccountTabPage.Name = "mUserAccountTabPage";
      this.mUserAccountTabPage.Size = new System.Drawing.Size(862, 663);
      this.mUserAccountTabPage.TabIndex = 4;
      this.mUserAccountTabPage.Text = "My Account";
      this.mUserAccountTabPage.UseVisualStyleBackColor = true;
      // 
      // mClockTimer
      // 
      this.mClockTimer.Interval = 1000;
      this.mClockTimer.Tick += new System.EventHandler(this.mClockTimer_Tick);
      // 
      // CatForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(152, 180, 194);
      this.ClientSize = new System.Drawing.Size(1142, 742);
      this.Controls.Add(this.mMainSplitContainer);
      this.Controls.Add(this.mStatusStrip);
      this.Controls.Add(this.mToolStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MinimumSize = new System.Drawing.Size(900, 664);
      this.Name = "CatForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Tag = "CatManager.CatForm";
      this.Text = "C.A.T Manager™";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CatForm_FormClosing);
      this.Load += new System.EventHandler(this.mCat4Form_Load);
      this.Shown += new System.EventHandler(this.CatForm_Shown);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CatForm_KeyDown);
      this.MouseEnter += new System.EventHandler(this.CatForm_MouseEnter);
      this.mToolStrip.ResumeLayout(false);
      this.mToolStrip.PerformLayout();
      this.mStatusStrip.ResumeLayout(false);
      this.mStatusStrip.PerformLayout();
      this.mMainSplitContainer.Panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mMainSplitContainer)).EndInit();
      this.mMainSplitContainer.ResumeLayout(false);
      this.mMainTabControl.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region IDENIFY_THREAD

    /// <summary>
    /// Creates the identify events, binds the completion delegate and builds the reusable progress
    /// dialog. The dialog's task name is localized only here, so a later language change does not
    /// rename it.
    /// </summary>
    private void InitializeIdentifyThread()
    {
      try
      {
        mEventStopIdentifyThread = new ManualResetEvent(false);
        mEventIdentifyThreadStopped = new ManualResetEvent(false);
        mIdentifyThreadFinished = new IdentifyThreadFinished(IdentifyComplete);

        mCancelIdentityThreadForm = new CancelThreadForm.CancelThreadForm();

        string szTaskName = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.IdentifyingUnit",
          "Identifying Unit");

        mCancelIdentityThreadForm.SetTaskName(szTaskName);
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.InitializeIdentifyThread", ex);
      }
    }

    /// <summary>
    /// Resets both events, starts the worker as a background thread so it cannot keep the process
    /// alive, then blocks the UI in the modal dialog. The wait ends when IdentifyComplete sets the
    /// dialog result and closes the dialog.
    /// </summary>
    private void RunIdentifyThread()
    {
      try
      {
        mEventStopIdentifyThread.Reset();
        mEventIdentifyThreadStopped.Reset();

        mIdentifyThread = new Thread(IdentifyThreadFunction);
        mIdentifyThread.Name = "Identify";
        mIdentifyThread.IsBackground = true;
        mIdentifyThread.Start();

        mCancelIdentityThreadForm.ShowDialog();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.RunIdentifyThread", ex);
      }
    }

    private bool IsIdentifyThreadRunning()
    {
      return (mIdentifyThread != null && mIdentifyThread.IsAlive);
    }

    /// <summary>
    /// Worker body. Exceptions here are logged on the worker thread and do not reach the UI.
    /// </summary>
    private void IdentifyThreadFunction()
    {
      try
      {
        IdentifyThread identifyThread = new IdentifyThread(mEventStopIdentifyThread, mEventIdentifyThreadStopped, this);
        identifyThread.Run();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.IdentifyThreadFunction", ex);
      }
    }

    private void StopIdentifyThread()
    {
      mCancelIdentityThreadForm.Close();
    }

    /// <summary>
    /// Runs after the worker reports. The serial number is the unit's byte field read as ASCII with
    /// trailing zero bytes trimmed, so a 10-byte field holding six characters gives a six-character
    /// string. On a failed identify or an empty serial it returns early and leaves the device
    /// buttons disabled, while finally still closes the dialog.
    /// </summary>
    private void IdentifyComplete()
    {
      try
      {
        string szSerialNumber = System.Text.Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');

        if (ConnectionManager.ConnectionManager.Instance.MyIdentifyStatus == ConnectionManager.ConnectionManager.IdentifyStatus.Failure)
        {
          return;
        }

        if (string.IsNullOrEmpty(szSerialNumber))
        {
          return;
        }

        SerialNumberDescription();

        mUSBToolStripLabel.Enabled = true;

        mSerialNumberToolStripStatusLabel.Text = szSerialNumber;
        mSerialNumberToolStripStatusLabel.Visible = true;

        UInt32 ecertCount = 0;
        bool bSuper = false;

        // Account data is read only while online. Offline, ecertCount stays 0 and bSuper false,
        // which keeps the eCert button disabled.
        bool bWebStatus = (ConnectionManager.ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Online);
        if (bWebStatus == true)
        {
          // Get user count 
          User user = new User();
          user.ReadFromRegistry();

          if (user.GetUserRecord() == true)
          {

            // "SUPER" is matched ignoring case. EcertCount goes through Convert.ToUInt32, so a
            // value that does not convert throws into the catch, skipping the rest of the UI
            // update.
            bSuper = (String.Compare(user.Advanced, "SUPER", true) == 0);
            ecertCount = Convert.ToUInt32(user.EcertCount);
          }
        }

        mSoftwareForm.PopulateScreen();

        // Selects the unit in the Data Log serial list only if it is already listed; an unknown
        // serial leaves the list as it was.
        if (mDataLogForm.SerialNumberToolStripComboBox.Items.Contains(szSerialNumber))
        {
          mDataLogForm.SerialNumberToolStripComboBox.Text = szSerialNumber;
        }


        if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DataLogging == ConfigurationData.DataLogging.ENABLED)
        {
          // The list view is disabled while it is filled. Transfer is enabled when at least one
          // log file is found. The Clear button's final state comes from ClearLogsEnabled after
          // the fill, not from the web and SUPER test just before it.
          mDataLogForm.ClearToolStripButton.Enabled = (bWebStatus == true && bSuper == true);
          mDataLogForm.CatListView.Enabled = false;
          int logFileCount = mDataLogForm.PopulateCatListView();
          mDataLogForm.CatTransferToolStripButton.Enabled = logFileCount > 0;
          mDataLogForm.CatListView.Enabled = true;
          mDataLogForm.ClearToolStripButton.Enabled = mDataLogForm.ClearLogsEnabled;
        }

        mConfigurationForm.PopulateScreen();

        // As in the Data Log list, the calibration serial is selected only when already present.
        if (mValidationForm.CalibrationSerialNumberToolStripComboBox.Items.Contains(szSerialNumber) == true)
        {
          mValidationForm.CalibrationSerialNumberToolStripComboBox.Text = szSerialNumber;
        }

        // After any successful identify, factory calibration is available. eCert validation needs
        // a non-zero eCert count, which needs an online account.
        mValidationForm.FactoryCalibrationToolStripButton.Enabled = true;
        mValidationForm.EcertValidationToolStripButton.Enabled = (ecertCount != 0);

      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.IdentifyComplete", ex);
      }
      finally
      {
        // Mono drops Close while another modal form is active (the sign-in dialog of the start,
        // shown over this one); the dialog result ends the modal loop when it runs again.
        mCancelIdentityThreadForm.DialogResult = DialogResult.OK;
        mCancelIdentityThreadForm.Close();
      }
    }

    /// <summary>
    /// Writes the identified unit's details to the message pane as a block ended by a divider. The
    /// model name comes from the product type, with "+" appended when the depth units are not
    /// metric. For example, CAT4LOGGING with non-metric units prints "Model : eC.A.T-4+".
    /// </summary>
    private void SerialNumberDescription()
    {
      try
      {
        string szSerialNumber = System.Text.Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');
        string szMessage = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.SerialNumber",
          "Serial Number");

        SytemMessageData.Instance.Text(szMessage + " : " + szSerialNumber, SytemMessageData.Message.Information);

        // Model
        szMessage = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.Model",
          "Model");

        switch (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType)
        {
          case ConfigurationData.ProductType.CAT4BASIC:
          if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DepthUnits == ConfigurationData.DepthUnits.METRIC)
          {
              SytemMessageData.Instance.Text(szMessage + " : C.A.T-4", SytemMessageData.Message.Information);
          }
          else
          {
            SytemMessageData.Instance.Text(szMessage + " : C.A.T-4+", SytemMessageData.Message.Information);
          }
          break;

          case ConfigurationData.ProductType.CAT4LOGGING:
          if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DepthUnits == ConfigurationData.DepthUnits.METRIC)
          {
            SytemMessageData.Instance.Text(szMessage + " : eC.A.T-4", SytemMessageData.Message.Information);
          }
          else
          {
            SytemMessageData.Instance.Text(szMessage + " : eC.A.T-4+", SytemMessageData.Message.Information);
          }
          break;

        case ConfigurationData.ProductType.CAT4BT :
          if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DepthUnits == ConfigurationData.DepthUnits.METRIC)
          {
            SytemMessageData.Instance.Text(szMessage + " : bC.A.T-4", SytemMessageData.Message.Information);
          }
          else
          {
            SytemMessageData.Instance.Text(szMessage + " : bC.A.T-4+", SytemMessageData.Message.Information);
          }
          break;

        case ConfigurationData.ProductType.CAT4GPSBT:
          if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DepthUnits == ConfigurationData.DepthUnits.METRIC)
          {
            SytemMessageData.Instance.Text(szMessage + " : gC.A.T-4", SytemMessageData.Message.Information);
          }
          else
          {
            SytemMessageData.Instance.Text(szMessage + " : gC.A.T-4+", SytemMessageData.Message.Information);
          }
          break;

          // Any product type outside the four cases prints a localized "Model : Unknown" as a
          // warning instead of information.
          default:
          SytemMessageData.Instance.Text(LanguageData.Instance.GetTagFromName("CatManager.CatForm.IdentifyThread.ModelUnknown", "Model : Unknown"), SytemMessageData.Message.Warning);
          break;
        }

        // Power Frequency
        szMessage = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.PowerFrequency",
          "Power Frequency");

        // Only the two listed frequencies print a line; any other value prints nothing for power
        // frequency.
        switch (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.PowerFrequency)
        {
          case ConfigurationData.PowerFrequency.FIFTYHZ :
            {
              SytemMessageData.Instance.Text(szMessage + " : 50Hz", SytemMessageData.Message.Information);
              break;
            }
          case ConfigurationData.PowerFrequency.SIXTYHZ :
            {
              SytemMessageData.Instance.Text(szMessage + " : 60Hz", SytemMessageData.Message.Information);
              break;
            }
        }


        // Strike Alert
        szMessage = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.StrikeAlert",
          "StrikeAlert");

        string stringResourceAvailableRef = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.Available",
          "Available");

        string stringResourceUnavailableRef = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.Unavailable",
          "Unavailable");

        switch (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.StrikeAlert)
        {
          case ConfigurationData.StrikeAlert.DISABLED:
            SytemMessageData.Instance.Text(szMessage + " : " + stringResourceUnavailableRef, SytemMessageData.Message.Information);
            break;
          case ConfigurationData.StrikeAlert.ENABLED:
            SytemMessageData.Instance.Text(szMessage + " : " + stringResourceAvailableRef, SytemMessageData.Message.Information);
            break;
        }

        // CALSafe
        szMessage = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.CalSafe",
          "CALSafe");

        switch (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.CalSafe)
        {
          case ConfigurationData.CalSafe.DISABLED:
            SytemMessageData.Instance.Text(szMessage + " : " + stringResourceUnavailableRef, SytemMessageData.Message.Information);
            break;
          case ConfigurationData.CalSafe.ENABLED:
            SytemMessageData.Instance.Text(szMessage + " : " + stringResourceAvailableRef, SytemMessageData.Message.Information);
            break;
        }

        // SWING Warning
        szMessage = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.SwingWarning",
          "SWING Warning");

        switch (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.SwingWarning)
        {
          case ConfigurationData.SwingWarning.DISABLED:
            SytemMessageData.Instance.Text(szMessage + " : " + stringResourceUnavailableRef, SytemMessageData.Message.Information);
            break;
          case ConfigurationData.SwingWarning.ENABLED:
            SytemMessageData.Instance.Text(szMessage + " : " + stringResourceAvailableRef, SytemMessageData.Message.Information);
            break;
        }

        // RTC Shutdown
        szMessage = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.RTCShutdown",
          "RTC Shutdown");

        // Unlike the three features above, RTC shutdown prints a line only when enabled and stays
        // silent when disabled.
        switch (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.RtcShutdown)
        {
          case ConfigurationData.RtcShutdown.DISABLED:
            break;
          case ConfigurationData.RtcShutdown.ENABLED:
            SytemMessageData.Instance.Text(szMessage + " : " + stringResourceAvailableRef, SytemMessageData.Message.Information);
            break;
        }

        // Builds the PC's schema from the application version's major and minor numbers so it can
        // be compared with the unit's schema. If the PC has 2.5 and the unit 2.3, the comparison
        // is true and an update warning follows.
        ConfigurationData.Schema pcSchema = new ConfigurationData.Schema((UInt16)ConnectionManager.ConnectionManager.Instance.PCVersion.Major, (UInt16)ConnectionManager.ConnectionManager.Instance.PCVersion.Minor);

        // Software version
        szMessage = LanguageData.Instance.GetTagFromName(
          "CatManager.CatForm.IdentifyThread.Software",
          "Software");

        // The minor number is padded to two digits, so major 2 and minor 5 print as "2.05".
        String msgTemp = String.Format("{0}.{1}", ConnectionManager.ConnectionManager.Instance.UnitSchema.Major,
          ConnectionManager.ConnectionManager.Instance.UnitSchema.Minor.ToString("D2"));

        SytemMessageData.Instance.Text(szMessage + " : " + msgTemp, SytemMessageData.Message.Information);
        if (pcSchema > ConnectionManager.ConnectionManager.Instance.UnitSchema)
        {
          szMessage = LanguageData.Instance.GetTagFromName("CatManager.CatForm.IdentifyThread.SoftwareUpdateAvailable",
            "Software Update Available");

          SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
        }

        SytemMessageData.Instance.Divider(SytemMessageData.Message.Information);
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.IdentifyComplete", ex);
      }
    }

    #endregion

    //Internet Connection Thread

    #region INTERNET_CONNECTION_THREAD
    private void InitializeInternetConnectionThread()
    {
      try
      {
        // Internet Connection
        mEventStopInternetConnectionThread = new ManualResetEvent(false);
        mEventInternetConnectionThreadStopped = new ManualResetEvent(false);
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.InitializeInternetConnectionThread", ex);
      }
    }

    /// <summary>
    /// Resets both events and starts the internet monitor as a background thread. It is called from
    /// Shown after InitializeInternetConnectionThread has run in Load.
    /// </summary>
    private void RunInternetConnectionThread()
    {
      try
      {
        mEventStopInternetConnectionThread.Reset();
        mEventInternetConnectionThreadStopped.Reset();

        mInternetConnectionThread = new Thread(InternetConnectionThreadFunction);
        mInternetConnectionThread.Name = "Internet Connection";
        mInternetConnectionThread.IsBackground = true;
        mInternetConnectionThread.Start();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.RunInternetConnectionThread", ex);
      }
    }

    /// <summary>
    /// Worker body; the monitor receives the event pair and this form and reports through
    /// UpdateInternetConnectionStatus.
    /// </summary>
    private void InternetConnectionThreadFunction()
    {
      try
      {
        InternetConnectionThread internetConnectionThread = new InternetConnectionThread(mEventStopInternetConnectionThread, mEventInternetConnectionThreadStopped, this);
        internetConnectionThread.Run();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.InternetConnectionThreadFunction", ex);
      }
    }

    #endregion

    #region USB_CONNECTION_THREAD
    private void InitializeUSBConnectionThread()
    {
      try
      {
        // USB Connection
        mEventStopUSBConnectionThread = new ManualResetEvent(false);
        mEventUSBConnectionThreadStopped = new ManualResetEvent(false);
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.InitializeUSBConnectionThread", ex);
      }
    }

    /// <summary>
    /// Resets both events and starts the USB monitor as a background thread, after
    /// InitializeUSBConnectionThread has created them in Load.
    /// </summary>
    private void RunUSBConnectionThread()
    {
      try
      {
        mEventStopUSBConnectionThread.Reset();
        mEventUSBConnectionThreadStopped.Reset();

        mUSBConnectionThread = new Thread(USBConnectionThreadFunction);
        mUSBConnectionThread.Name = "USB Connection";
        mUSBConnectionThread.IsBackground = true;
        mUSBConnectionThread.Start();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.RunUSBConnectionThread", ex);
      }
    }

    /// <summary>
    /// Worker body; the monitor receives the event pair and this form and reports through
    /// UpdateUSBConnectionStatus.
    /// </summary>
    private void USBConnectionThreadFunction()
    {
      try
      {
        USBConnectionThread usbConnectionThread = new USBConnectionThread(mEventStopUSBConnectionThread, mEventUSBConnectionThreadStopped, this);
        usbConnectionThread.Run();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.USBConnectionThreadFunction", ex);
      }
    }

    #endregion

    #region WEB_SERVICE_CONNECTION_THREAD

    /// <summary>
    /// Creates the shared event pair and binds the two completion delegates. All three web service
    /// modes reuse the same events and the same thread field.
    /// </summary>
    private void InitializeWebServiceConnectionThread()
    {
      try
      {
        // Web Service Connection
        mEventStopWebServiceConnectionThread = new ManualResetEvent(false);
        mEventWebServiceConnectionThreadStopped = new ManualResetEvent(false);
        mWebServiceConnectionThreadFinished = new WebServiceConnectionThreadFinished(WebServiceConnectionThreadComplete);
        mWebServiceRefreshConnectionThreadFinished = new WebServiceConnectionThreadFinished(WebServiceRefreshConnectionThreadComplete);
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.InitializeWebServiceConnectionThread", ex);
      }
    }

    /// <summary>
    /// Picks the worker entry point for the requested mode, then disables the sign-in button before
    /// starting it. Both completion handlers end by enabling the button again, so only one web run
    /// is normally in progress.
    /// </summary>
    private void RunWebServiceConnectionThread(WebServiceConnectionMode connectionMode)
    {
      try
      {
        mEventStopWebServiceConnectionThread.Reset();
        mEventWebServiceConnectionThreadStopped.Reset();

        switch (connectionMode)
        {
          case WebServiceConnectionMode.CONNECT:
            mWebServiceConnectionThread = new Thread(WebServiceConnectionThreadFunction);
            mWebServiceConnectionThread.Name = "Web Service Connection";
            break;
          case WebServiceConnectionMode.DELETE:
            mWebServiceConnectionThread = new Thread(WebServiceDeleteConnectionThreadFunction);
            mWebServiceConnectionThread.Name = "Web Service Delete Connection";
            break;
          case WebServiceConnectionMode.REFRESH:
            mWebServiceConnectionThread = new Thread(WebServiceRefreshConnectionThreadFunction);
            mWebServiceConnectionThread.Name = "Web Service Refresh Connection";
            break;
        }

        mWebServiceConnectionThread.IsBackground = true;

        mSignInToolStripButton.Enabled = false;
        mWebServiceConnectionThread.Start();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.RunWebServiceConnectionThread", ex);
      }
    }

    /// <summary>
    /// The three entry points differ only in which Run method they call on a new
    /// WebServiceConnectionThread built with the shared events and this form.
    /// </summary>
    private void WebServiceConnectionThreadFunction()
    {
      try
      {
        WebServiceConnectionThread webServiceConnectionThread = new WebServiceConnectionThread(mEventStopWebServiceConnectionThread, mEventWebServiceConnectionThreadStopped, this);
        webServiceConnectionThread.RunConnect();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.WebServiceConnectionThreadFunction", ex);
      }
    }

    private void WebServiceDeleteConnectionThreadFunction()
    {
      try
      {
        WebServiceConnectionThread webServiceConnectionThread = new WebServiceConnectionThread(mEventStopWebServiceConnectionThread, mEventWebServiceConnectionThreadStopped, this);
        webServiceConnectionThread.RunDelete();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.WebServiceDeleteConnectionThreadFunction", ex);
      }
    }

    private void WebServiceRefreshConnectionThreadFunction()
    {
      try
      {
        WebServiceConnectionThread webServiceConnectionThread = new WebServiceConnectionThread(mEventStopWebServiceConnectionThread, mEventWebServiceConnectionThreadStopped, this);
        webServiceConnectionThread.RunRefresh();
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.WebServiceRefreshConnectionThreadFunction", ex);
      }
    }

    /// <summary>
    /// Brings the UI in line with the web service status. Online with a readable user record, it
    /// adds the account pages, labels the button Sign Out, shows the user name and prints "Login
    /// Successful". Online in any case, it fetches UTC time and starts the clock. Offline, it stops
    /// the clock, closes child forms, removes the pages and resets the button text.
    /// </summary>
    private void WebServiceConnectionThreadComplete(bool bSignInOut)
    {
      try
      {
        if (ConnectionManager.ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Online)
        {
          User user = new User();
          user.ReadFromRegistry();

          string szErrorMessage = string.Empty;
          if (user.GetUserRecord() == true)
          {
            if (String.Compare(user.Advanced, "ENABLED", true) == 0 || String.Compare(user.Advanced, "SUPER", true) == 0)
            {
              // Add appends pages, so they follow Software and Data Log in the order
              // Configuration, Validation, Account. Configuration appears only for users whose
              // Advanced value is ENABLED or SUPER, matched ignoring case.
              mMainTabControl.TabPages.Add(mConfigurationTabPage);
            }

            mMainTabControl.TabPages.Add(mValidationTabPage);
            mMainTabControl.TabPages.Add(mUserAccountTabPage);

            bool bWebServiceConnectionStatus = true;
            bool bUSBConnectionStatus = (ConnectionManager.ConnectionManager.Instance.MyUSBConnectionStatus == ConnectionManager.ConnectionManager.USBConnectionStatus.Connected);
            // Clearing the unit's logs needs all three conditions: online, a connected unit and a
            // SUPER account.
            mDataLogForm.ClearToolStripButton.Enabled = (bWebServiceConnectionStatus == true && bUSBConnectionStatus == true && String.Compare(user.Advanced, "SUPER", true) == 0);

            mSignInToolStripButton.Text = LanguageData.Instance.GetTagFromName(
              "CatManager.CatForm.SignInToolStripButton.SignOut",
              "Sign Out");

            mSignInToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName(
              "CatManager.CatForm.SignInToolStripButton.ToolTipText.SignOut",
              "Sign Out of your Online Account");

            mOnlineStatusToolStripLabel.Text = "(" + user.UserName + ")";

            szErrorMessage = LanguageData.Instance.GetTagFromName(
              "CatManager.CatForm.LoginSuccessful",
              "Login Successful");

            SytemMessageData.Instance.Text(szErrorMessage, SytemMessageData.Message.Information);
            SytemMessageData.Instance.Divider(SytemMessageData.Message.Information);
          }

          DateTime dateTime = new DateTime();
          string szErrorMessage1 = string.Empty;
          // ServerDateTime takes whatever UTC leaves in dateTime. The error text is not checked
          // here, and the clock timer advances the value every second from then on.
          TimeServiceInterface.Instance.UTC(ref dateTime, ref szErrorMessage1);
          ConnectionManager.ConnectionManager.Instance.ServerDateTime = dateTime;

          mClockTimer.Enabled = true;
        }
        else
        {
          mClockTimer.Enabled = false;

          // The child forms are closed before their pages are removed, so no dialog from a hidden
          // page stays open after sign-out.
          mConfigurationForm.CloseChildForms();
          mValidationForm.CloseChildForms();
          mUserAccountForm.CloseChildForms();

          mMainTabControl.TabPages.Remove(mConfigurationTabPage);
          mMainTabControl.TabPages.Remove(mValidationTabPage);
          mMainTabControl.TabPages.Remove(mUserAccountTabPage);

          mDataLogForm.ClearToolStripButton.Enabled = false;

          mSignInToolStripButton.Text = LanguageData.Instance.GetTagFromName(
            "CatManager.CatForm.SignInToolStripButton.Text",
            "Sign In");

          mSignInToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName(
            "CatManager.CatForm.SignInToolStripButton.ToolTipText",
            "Open/Close Your Online Account");

          // true clears the stored password so the next sign-in has to supply it. The
          // internet-loss path passes false and keeps it.
          if (bSignInOut == true)
          {
            CatRegistry.Instance.SetPassword(string.Empty);
          }
          mOnlineStatusToolStripLabel.Text = string.Empty;
        }

        mSignInToolStripButton.Enabled = true;
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.WebServiceConnectionThreadComplete", ex);
      }
    }

    /// <summary>
    /// Re-reads the user after a refresh and keeps the Configuration page in step with the Advanced
    /// level. Gaining ENABLED or SUPER inserts it at index 2, after Software and Data Log; losing
    /// it removes the page. The updated user is then passed to the Data Log, Validation and Account
    /// forms. Offline, it only enables the sign-in button again.
    /// </summary>
    private void WebServiceRefreshConnectionThreadComplete(bool bSignInOut)
    {
      try
      {
        if (ConnectionManager.ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Online)
        {
          User user = new User();
          user.ReadFromRegistry();

          string szErrorMessage = string.Empty;
          if (user.GetUserRecord() == true)
          {
            if (String.Compare(user.Advanced, "ENABLED", true) == 0 || String.Compare(user.Advanced, "SUPER", true) == 0)
            {
              if (mMainTabControl.TabPages.Contains(mConfigurationTabPage) == false)
              {
                mMainTabControl.TabPages.Insert(2, mConfigurationTabPage);
              }
            }
            else
            {
              if (mMainTabControl.TabPages.Contains(mConfigurationTabPage) == true)
              {
                mMainTabControl.TabPages.Remove(mConfigurationTabPage);
              }
            }

            mDataLogForm.Refresh(user);
            mValidationForm.Refresh(user);
            mUserAccountForm.Refresh(user);

            szErrorMessage = LanguageData.Instance.GetTagFromName(
              "CatManager.CatForm.UserUpdateComplete",
              "User Update Complete");

            SytemMessageData.Instance.Text(szErrorMessage, SytemMessageData.Message.Information);
            SytemMessageData.Instance.Divider(SytemMessageData.Message.Information);
          }
        }

        mSignInToolStripButton.Enabled = true;
      }
      catch (Exception ex)
      {
        ExceptionLog.Instance.Write("CatForm.WebServiceRefreshConnectionThreadComplete", ex);
      }
    }

    #endregion WEB_SERVICE_CONNECTION_THREAD
  }
}
