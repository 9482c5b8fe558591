/*
 * Lists the stored factory-calibration and eCert certificate XML files for each instrument serial
 * number, and runs the factory-certificate read and the eCert validation on worker threads.
 * Populate scans the certificates folder into the serial-number combo box. Changing the combo
 * selection fills the list view, and print, delete and double-click rebuild a file name from the
 * selected row's date and type. Each worker run resets its event pair, starts a thread and then
 * blocks on a modal cancel dialog, which the matching Complete method closes. ValidationComplete
 * settles credits through the web service, sends four log messages, writes the eCert block to the
 * instrument, and saves and opens the certificate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using CatCommon;
using CatCommon.ExceptionLog;
using CatCommon.UsbInterface;


namespace CatManager.ValidationForm
{
    /// <summary>
    /// Summary description for ValidationForm.
    /// </summary>
    public class ValidationForm : UserControl
    {
        /// <summary>
        /// Signature of the parameterless callback held in mCalibrationThreadFinished. The
        /// constructor points it at CalibrationComplete, and the field is public, so code holding
        /// this form can invoke it.
        /// </summary>
        public delegate void CalibrationThreadFinished();

        /// <summary>
        /// Same shape as the calibration callback. The constructor binds mValidationThreadFinished
        /// to ValidationComplete.
        /// </summary>
        public delegate void ValidationThreadFinished();

        /// <summary>
        /// User whose credential fields are sent to the web service and whose EcertCount string is
        /// parsed into mEcertCount. Refresh replaces it, and Open reloads it from the registry
        /// before fetching its web record.
        /// </summary>
        private CatCommon.CommonData.User mUser;

        // eCert credits
        private uint mEcertCount;

        // filter
        private string mszCalibrationFilterText;


        // factory calibration
        private Thread mCalibrationThread;

        // control calibration thread
        private ManualResetEvent mEventStopCalibrationThread;
        /// <summary>
        /// The stop and stopped events are handed to CalibrationProcess together with this form.
        /// RunCalibrationThread resets both before every run, so a signal left set by an earlier
        /// run cannot end the new one at once.
        /// </summary>
        private ManualResetEvent mEventCalibrationThreadStopped;

        // completion method if calibration thread has to be aborted
        public CalibrationThreadFinished mCalibrationThreadFinished;

        // form with cancel button
        private CatManager.CancelThreadForm.CancelThreadForm mCancelCalibrationThreadForm;


        // ecert validation
        private Thread mValidationThread;

        // control validation thread
        private ManualResetEvent mEventStopValidationThread;
        /// <summary>
        /// Validation counterpart of the calibration event pair. RunValidationThread resets both
        /// events before each start and passes them to ValidationProcess.
        /// </summary>
        private ManualResetEvent mEventValidationThreadStopped;

        // completion method if validation thread has to be aborted
        public ValidationThreadFinished mValidationThreadFinished;

        // form with cancel button
        private CatManager.CancelThreadForm.CancelThreadForm mCancelValidationThreadForm;


        // filter form
        private CatManager.FilterForm.FilterForm mFilterForm;

        #region Designer generated controls

        private System.Windows.Forms.ToolStrip mToolStrip;
        private System.Windows.Forms.ToolStripButton mFactoryCalibrationToolStripButton;
        private System.Windows.Forms.ToolStripButton mEcertValidationToolStripButton;
        private System.Windows.Forms.ToolStripButton mPrintCertificateToolStripButton;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator2;
        private System.Windows.Forms.ToolStripButton mDeleteCertificateToolStripButton;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator3;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.ToolStrip mCalibration2ToolStrip;
        /// <summary>
        /// Drop-down list of serial numbers in slashed form: the first two characters, a '/', then
        /// the rest. There is one entry per certificate subfolder that passes the filter and holds
        /// at least one CAL or VAL file.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox mCalibrationSerialNumberToolStripComboBox;
        private System.Windows.Forms.ToolStripButton mCalibrationFilterToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel mCalibrationFilterStringToolStripLabel;
        private System.Windows.Forms.ToolStripButton mCalibrationFilterStringClearToolStripButton;
        /// <summary>
        /// Each row holds the certificate date in the registry display format as its text and the
        /// localized type as sub-item 1. Print and delete rebuild file names from these two cells,
        /// so both must stay convertible back to the file-name form.
        /// </summary>
        private System.Windows.Forms.ListView mCalibrationListView;
        private System.Windows.Forms.ColumnHeader mDateColumnHeader;
        private System.Windows.Forms.ColumnHeader mTypeColumnHeader;
        private System.Windows.Forms.Label mEcertInformationLabel;
        private System.Windows.Forms.ToolStripLabel mAvailableEcertsCountToolStripLabel;
        private System.Windows.Forms.ToolStripLabel mAvailableEcertsToolStripLabel;
        private System.ComponentModel.IContainer components;

        #endregion


        public ValidationForm()
        {
            // Required for designer support
            InitializeComponent();

            // Gives the form a user object before Open reads the registry or Refresh replaces it,
            // so early calls that read mUser have an instance.
            mUser = new CatCommon.CommonData.User();

            // available eCert credits
            mEcertCount = 0;

            // factory calibration thread
            mEventStopCalibrationThread = new ManualResetEvent(false);
            mEventCalibrationThreadStopped = new ManualResetEvent(false);

            // points to completion method if a thread is aborted
            mCalibrationThreadFinished = this.CalibrationComplete;

            // cancel calibration thread form
            mCancelCalibrationThreadForm = new CatManager.CancelThreadForm.CancelThreadForm(true);
            // The task name appears on the dialog shown while a factory certificate is read.
            mCancelCalibrationThreadForm.SetTaskName("Reading Certificate");
            // The dialog's cancel action is routed to CancelCalibrationThreadEvent. That handler
            // raises the shared cancel flag and closes this dialog.
            mCancelCalibrationThreadForm.SetCancelThreadEvent(this.CancelCalibrationThreadEvent);


            // ecert validation thread
            mEventStopValidationThread = new ManualResetEvent(false);
            mEventValidationThreadStopped = new ManualResetEvent(false);

            // points to completion method if a thread is aborted
            mValidationThreadFinished = this.ValidationComplete;

            // cancel eCert validation thread form
            mCancelValidationThreadForm = new CatManager.CancelThreadForm.CancelThreadForm();
            mCancelValidationThreadForm.SetTaskName("Running eCert™");
            // Cancel on the validation dialog only raises the shared cancel flag. The dialog
            // itself is not closed by that handler.
            mCancelValidationThreadForm.SetCancelThreadEvent(this.CancelValidationThreadEvent);


            // One filter dialog is reused across clicks. mCalibrationFilterToolStripButton_Click
            // creates a new one only after this instance has been disposed.
            mFilterForm = new CatManager.FilterForm.FilterForm();

            // enable double buffering
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // UserPaint, OptimizedDoubleBuffer and AllPaintingInWmPaint together make the control
            // paint through an off-screen buffer, in addition to DoubleBuffered set by the
            // designer.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);


            // Texts are localized first. ClearScreen then disables the row buttons and runs
            // Populate, so the certificate list is already filled at construction, before Open is
            // ever called.
            SetLanguages(this, new EventArgs());
            ClearScreen();
        }


        #region Methods

        private void ValidationForm_Load(object sender, System.EventArgs e)
        {
        }

        
        /// <summary>
        /// Uses an event-handler signature. The constructor calls it with a new EventArgs. Each
        /// text is looked up by tag with the English text as fallback. An exception part way
        /// through is logged, and the controls not yet reached keep their designer texts.
        /// </summary>
        public void SetLanguages(object sender, System.EventArgs e)
        {
            try
            {
                mFactoryCalibrationToolStripButton.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.FactoryCalibrationToolStripButton.Text", "Retrieve Factory Certificate");
                mFactoryCalibrationToolStripButton.ToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.FactoryCalibrationToolStripButton.ToolTipText", "Retrieve Factory Certificate from Connected C.A.T");

                mEcertValidationToolStripButton.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.EcertValidationToolStripButton.Text", "Run eCert™");
                mEcertValidationToolStripButton.ToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.EcertValidationToolStripButton.ToolTipText", "Run eCert™ on Connected C.A.T");

                mPrintCertificateToolStripButton.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.PrintCertificateToolStripButton.Text", "Print Certificate");
                mPrintCertificateToolStripButton.ToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.PrintCertificateToolStripButton.ToolTipText", "View/Print Selected Certificate in HTML Beowser");

                mDeleteCertificateToolStripButton.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.DeleteCertificateToolStripButton.Text", "Delete");
                mDeleteCertificateToolStripButton.ToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.DeleteCertificateToolStripButton.ToolTipText", "Delete Selected Certificate");

                mCalibrationFilterToolStripButton.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationFilterToolStripButton.Text", "Filter");
                mCalibrationFilterToolStripButton.ToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationFilterToolStripButton.ToolTipText", "Specify Filter for Serial Number");

                mCalibrationSerialNumberToolStripComboBox.ToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationSerialNumberToolStripComboBox.ToolTipText", "Select Serial Number");

                mAvailableEcertsToolStripLabel.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.AvailableEcertsToolStripLabel.Text", "eCert™ Credits");

                mDateColumnHeader.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.DateColumnHeader.Text", "Date");
                mTypeColumnHeader.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.TypeColumnHeader.Text", "Type");

                // The default notice is built with Environment.NewLine between lines. A
                // translation found under this tag replaces the whole block, including its line
                // breaks.
                mEcertInformationLabel.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.EcertInformationLabel.Text", "IMPORTANT INFORMATION !!" + System.Environment.NewLine + "During eCert ensure your C.A.T is not in close proximity to sources of electrical interference" + System.Environment.NewLine + "(e.g. PC, monitor, mobile phone) or large metallic objects and your Genny is switched off");

                mAvailableEcertsCountToolStripLabel.ToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.AvailableEcertsCountToolStripLabel.ToolTipText", "Number of Available eCert Credits");
                mAvailableEcertsToolStripLabel.ToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.AvailableEcertsToolStripLabel.ToolTipText", "Number of Available eCert Credits - Click to Refresh");

                mCalibrationFilterStringClearToolStripButton.ToolTipText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationFilterStringClearToolStripButton.ToolTipText", "Clear Filter");
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.SetLanguages", exception);
            }
        }


        /// <summary>
        /// Replaces the user and recomputes the credit count. The validation button is enabled only
        /// when the count is above zero and the USB instrument is connected. If EcertCount is not a
        /// non-negative whole number, Convert.ToUInt32 throws and the exception is logged; mUser
        /// has already been replaced by then, while the count, button and label keep their old
        /// values.
        /// </summary>
        public void Refresh(CatCommon.CommonData.User user)
        {
            try
            {
                mUser = user;

                // eCert credits
                mEcertCount = System.Convert.ToUInt32(mUser.EcertCount);
                mEcertValidationToolStripButton.Enabled = ((mEcertCount > 0) && (ConnectionManager.ConnectionManager.Instance.MyUSBConnectionStatus == ConnectionManager.ConnectionManager.USBConnectionStatus.Connected));
                mAvailableEcertsCountToolStripLabel.Text = mEcertCount.ToString();

            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.Refresh", exception);
            }
        }


        public void Open()
        {
            try
            {
                // refresh user information since it may have changed
                mUser.ReadFromRegistry();

                // eCert credits
                mEcertCount = 0;
                string szWebErrorMessage = string.Empty;
                // GetUserRecord fills the user's fields through the ref arguments. Only a return
                // other than -1 counts as success. On -1, mEcertCount stays 0, so the validation
                // button below ends up disabled and the label shows 0.
                if (CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetUserRecord(mUser.mszUserName, mUser.mszPassword, ref mUser.mszRealName, ref mUser.mszAccess, ref mUser.mszCompany, ref mUser.mszAddressLine1, ref mUser.mszAddressLine2, ref mUser.mszPostCode, ref mUser.mszCounty, ref mUser.mszCountry, ref mUser.mszTelephone, ref mUser.mszMobile, ref mUser.mszSmtpMailServer, ref mUser.mszEcertCount, ref mUser.mszAdvanced, ref mUser.mszNotification, ref mUser.mszMarketingNotification, ref szWebErrorMessage) != -1)
                {
                    mEcertCount = System.Convert.ToUInt32(mUser.EcertCount);
                }

                mEcertValidationToolStripButton.Enabled = ((mEcertCount > 0) && (ConnectionManager.ConnectionManager.Instance.MyUSBConnectionStatus == ConnectionManager.ConnectionManager.USBConnectionStatus.Connected));
                mAvailableEcertsCountToolStripLabel.Text = mEcertCount.ToString();


                // calibration

                // clear filter
                mszCalibrationFilterText = string.Empty;

                // setup UI
                mCalibrationFilterStringToolStripLabel.Text = string.Empty;
                mCalibrationFilterStringClearToolStripButton.Visible = false;

                // Runs after the filter has been cleared, so every certificate folder is listed.
                // Populate also selects index 0 when there are entries, which fills the list view
                // before the connected serial is chosen below.
                Populate();

                // select connected instrument serial number
                if (ConnectionManager.ConnectionManager.Instance.MyUSBConnectionStatus == ConnectionManager.ConnectionManager.USBConnectionStatus.Connected)
                {
                    // The connected unit's serial bytes are decoded as ASCII and trailing NUL
                    // padding is trimmed. The result is compared with the combo entries as is, so
                    // the selection moves only on an exact match. Setting Text on this drop-down
                    // list selects the item and raises SelectedIndexChanged, which refills the
                    // list view.
                    string szConnectedCatSerialNumber = System.Text.Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');
                    if (mCalibrationSerialNumberToolStripComboBox.Items.Contains(szConnectedCatSerialNumber))
                    {
                        mCalibrationSerialNumberToolStripComboBox.Text = szConnectedCatSerialNumber;
                    }
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.Open", exception);
            }
        }


        public void Close()
        {
        }


        /// <summary>
        /// Clears both the list view and the combo, then rebuilds only the combo. Rows reappear
        /// through the SelectedIndexChanged raised when index 0 is selected at the end. Callers
        /// that need a particular serial afterwards must select it again.
        /// </summary>
        public void Populate()
        {
            try
            {
                mCalibrationListView.Items.Clear();

                mCalibrationSerialNumberToolStripComboBox.Items.Clear();

                // All certificates live in per-serial subfolders under this folder. Files placed
                // directly in it are not scanned.
                string szFolderPath = FileManagement.GetFolderPath(FileManagement.FolderType.Certificates);

                DirectoryInfo validations = new DirectoryInfo(szFolderPath);

                IEnumerable<string> subdirectories;


                // A folder that does not exist yields an empty sequence through the Exists check
                // rather than an exception. Errors raised while starting the enumeration are
                // caught here, reported to the system message panel, and end Populate.
                try
                {
                    // Exit early if there's nothing to open
                    subdirectories = validations.Exists ? validations.EnumerateDirectories().Select(subdirectory => subdirectory.FullName) : Enumerable.Empty<string>();
                }
                catch (System.Exception exception)
                {
                    ExceptionLog.Instance.Write("CalibrationTreeView.Populate1", exception);

                    /// show mesage box
                    string szMessageBoxText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");

                    /// check file exceptions
                    System.Type exceptionType = exception.GetType();
                    // These are exact type comparisons, so a subclass of these exception types
                    // falls through to the generic branch and only its message is shown.
                    if (exceptionType == typeof(System.IO.DirectoryNotFoundException))
                    {
                        string szMessageBoxDirectoryNotFound = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.FolderDoesNotExist", "Folder Does Not Exist");
                        string szMessageBoxDirectoryCreate = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CreatingFolder", "Creating Folder");
                        CatManager.SystemMessageData.SytemMessageData.Instance.Text(szMessageBoxDirectoryNotFound, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                        CatManager.SystemMessageData.SytemMessageData.Instance.Text(szMessageBoxDirectoryCreate, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                        CatManager.SystemMessageData.SytemMessageData.Instance.Divider(CatManager.SystemMessageData.SytemMessageData.Message.Error);

                        // create directory
                        System.IO.Directory.CreateDirectory(szFolderPath);
                    }
                    else if ((exceptionType == typeof(System.Security.SecurityException)) || (exceptionType == typeof(System.UnauthorizedAccessException)))
                    {
                        string szMessageBoxInvalidPermission = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.InsufficientFolderPermissions", "Insufficient Folder Permissions");
                        CatManager.SystemMessageData.SytemMessageData.Instance.Text(szMessageBoxInvalidPermission, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                        CatManager.SystemMessageData.SytemMessageData.Instance.Text(szFolderPath, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                        CatManager.SystemMessageData.SytemMessageData.Instance.Divider(CatManager.SystemMessageData.SytemMessageData.Message.Error);
                    }
                    else
                    {
                        CatManager.SystemMessageData.SytemMessageData.Instance.Text(exception.Message, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                        CatManager.SystemMessageData.SytemMessageData.Instance.Divider(CatManager.SystemMessageData.SytemMessageData.Message.Error);
                    }

                    // After any of these errors, Populate returns with the combo and list view
                    // empty. The combo's Enabled state is left as it was.
                    return;
                }


                // Each subfolder name is a serial number without its slash; for example, a folder
                // "AB1234" becomes the entry "AB/1234". A name shorter than two characters makes
                // Substring throw. The outer catch logs it, and the combo keeps only the entries
                // added so far, with nothing selected.
                foreach (string serialNumber in subdirectories)
                {
                    // folder name is the CAT serial number without the separator
                    string szCatSerialNumber = Path.GetFileName(serialNumber);

                    // Only files in the folder itself whose names contain _CAL_ or _VAL_ are
                    // counted. A folder holding neither kind is not offered, even if it matches
                    // the filter.
                    int nCalFiles = Directory.GetFiles(serialNumber, "*_CAL_*", SearchOption.TopDirectoryOnly).Length;
                    int nEcertFiles = Directory.GetFiles(serialNumber, "*_VAL_*", SearchOption.TopDirectoryOnly).Length;

                
                    // add slash after CAT type number eg. dg05
                    string catSerialNumberString = szCatSerialNumber.Substring(0, 2) + "/" + szCatSerialNumber.Substring(2);
                    
                    // filter serial numbers
                    if (string.IsNullOrEmpty(mszCalibrationFilterText) || CatCommon.Utilities.Utilities.Contains(catSerialNumberString, mszCalibrationFilterText, StringComparison.OrdinalIgnoreCase))
                    {
                        // serial numebers
                        if ((nCalFiles > 0) || (nEcertFiles > 0))
                        {
                            // add to serial number combo box
                            mCalibrationSerialNumberToolStripComboBox.Items.Add(catSerialNumberString);
                        }
                    }
                }

                // Selecting index 0 after Items.Clear moves the selection away from -1, so
                // SelectedIndexChanged fires and the list view is filled for the first serial.
                // With no entries, the combo is disabled and the list view stays empty from the
                // Clear at the start.
                if (mCalibrationSerialNumberToolStripComboBox.Items.Count == 0)
                {
                    mCalibrationSerialNumberToolStripComboBox.SelectedIndex = -1;
                    mCalibrationSerialNumberToolStripComboBox.Enabled = false;
                }
                else
                {
                    mCalibrationSerialNumberToolStripComboBox.SelectedIndex = 0;
                    mCalibrationSerialNumberToolStripComboBox.Enabled = true;
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.Close", exception);
            }
        }


        /// <summary>
        /// Rewrites each row's date text from the old display format to the new one and leaves the
        /// type column as it is. Print and delete convert row text back using the registry format,
        /// so rows must be kept in that format whenever it changes.
        /// </summary>
        public void DateTimeEvent(Object source, CatManager.CatEvent.DateTimeEventArgs e)
        {
            try
            {
                foreach (ListViewItem item in mCalibrationListView.Items)
                {
                    string reformattedDate = CatCommon.CommonData.Date.ConvertStringDateFormat(item.Text, e.mOldFormat, e.mNewFormat);
                    item.Text = reformattedDate;
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.DateTimeEvent", exception);
            }
        }


        private void mFactoryCalibrationToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // RunCalibrationThread blocks inside its modal dialog, so this click handler
                // returns only after that dialog closes.
                RunCalibrationThread();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mFactoryCalibrationToolStripButton_Click", exception);
            }
        }


        /// <summary>
        /// Raises the shared ValidationFormData Cancel flag only while the worker is still alive;
        /// the validation cancel handler uses the same flag. The worker is not stopped here.
        /// Closing the dialog lets ShowDialog in RunCalibrationThread return.
        /// </summary>
        private void CancelCalibrationThreadEvent(object sender, EventArgs e)
        {
            if (mCalibrationThread != null)
            {
                // pass message to thread to cancel
                if (mCalibrationThread.IsAlive)     // if cancel button pressed.
                {
                    ValidationFormData.ValidationFormData.Instance.Cancel = true;
                }
            }

            mCancelCalibrationThreadForm.Close();
        }


        private void mEcertValidationToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // disclaimer
                DisclaimerForm.DisclaimerForm disclaimerForm = new DisclaimerForm.DisclaimerForm();
                // Any result other than OK returns without starting the thread, so no credit is
                // touched and nothing is logged.
                DialogResult response = disclaimerForm.ShowDialog();
                if (response == DialogResult.OK)
                {
                    RunValidationThread();
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mEcertValidationToolStripButton_Click", exception);
            }
        }


        /// <summary>
        /// Raises the same shared Cancel flag as the calibration handler, and only while the
        /// validation worker is alive. Within this file, ValidationComplete is the method that
        /// closes the validation dialog.
        /// </summary>
        private void CancelValidationThreadEvent(object sender, EventArgs e)
        {
            if (mValidationThread != null)
            {
                // pass message to thread to cancel
                if (mValidationThread.IsAlive)     // if cancel button pressed.
                {
                    ValidationFormData.ValidationFormData.Instance.Cancel = true;
                }
            }
        }


        private void mCalibrationListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // key pressed
                if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                {
                    // The Delete key reuses the toolbar handler, so the same selection check and
                    // Yes/No confirmation apply.
                    mDeleteCertificateToolStripButton_Click(this, new System.EventArgs());
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mCalibrationListView_KeyDown", exception);
            }
        }


        private void mDeleteCertificateToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With MultiSelect off, at most one row can be selected. With none selected,
                // nothing happens.
                if (mCalibrationListView.SelectedItems.Count == 0)
                {
                    return;
                }

                // serial number
                int nSelectedSerialNoIndex = mCalibrationSerialNumberToolStripComboBox.SelectedIndex;
                // The combo entry is in slashed form. DeleteCertificate strips the slash again to
                // find the folder and file.
                string szCatSerialNumber = mCalibrationSerialNumberToolStripComboBox.SelectedItem.ToString();

                // uk format because orginal string uses uk format, final string is stored in UTC format
                // no other way around this because two formats can match on two different days.
                // eg. 01/09/2005 and 01/09/2005
                CatCommon.CommonData.DateFormat df = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();
                // Row text is in the user's registry format. Converting it to DDMMYYYY gives the
                // day-first form used in file names, where '/' is later replaced by '-'.
                string szTimestampUsFormat = CatCommon.CommonData.Date.ConvertStringDateFormat(mCalibrationListView.SelectedItems[0].Text, df, CatCommon.CommonData.DateFormat.DDMMYYYY);
                string szType = mCalibrationListView.SelectedItems[0].SubItems[1].Text;

                // type
                string szEcertCertificate = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.EcertCalibrations", "eCert™ Validation");
                string szCalibrationCertificate = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.FactoryCalibrations", "Factory Calibration");
                // The type is recognised by comparing the row text with these localized texts,
                // case-sensitively. This only works while they equal the texts the list view
                // writes from its own column-type tags; the English defaults are identical. With
                // no match, neither branch runs and nothing is deleted.
                if (string.Compare(szType, szEcertCertificate) == 0)
                {
                    // delete validation certificate
                    DeleteCertificate(szCatSerialNumber, "VAL", szTimestampUsFormat);
                }
                else if (string.Compare(szType, szCalibrationCertificate) == 0)
                {
                    // delete calibration certificate
                    DeleteCertificate(szCatSerialNumber, "CAL", szTimestampUsFormat);
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mDeleteCertificateToolStripButton_Click", exception);
            }
        }


        /// <summary>
        /// Builds the file path from the serial, type and timestamp. For example, "AB/1234", "VAL"
        /// and a day-first date give Certificates\AB1234\AB1234_VAL_dd-MM-yyyy.xml. It returns
        /// silently when the serial folder is missing and asks Yes/No before deleting anything.
        /// </summary>
        private void DeleteCertificate(string szSerialNumber, string szCertificateType, string szTimeStamp)
        {
            try
            {
                string szFolderPath = FileManagement.GetFolderPath(FileManagement.FolderType.Certificates);

                // remove '/' from serial number
                string szCatSerialNumber = szSerialNumber.Remove(2, 1);

                string szCatFolderPath = Path.Combine(szFolderPath, szCatSerialNumber);

                if (!System.IO.Directory.Exists(szCatFolderPath))
                {
                    return;
                }

                // certificate file name
                string szFileSavePath = Path.Combine(szFolderPath, szSerialNumber.Remove(2, 1), szSerialNumber.Remove(2, 1) + "_" + szCertificateType + "_" + szTimeStamp.Replace('/', '-') + ".xml");

                // show mesage box
                string szMessageBoxText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");
                string szMessageBoxDeleteCertificate = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.DeleteCertificate", "Are you sure you want to delete this certificate ?");
                if (MessageBox.Show(szMessageBoxDeleteCertificate, szMessageBoxText, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // delete file
                    try
                    {
                        // File.Delete does not raise an error for a file that is already gone, so
                        // a stale row simply disappears after repopulating. Other failures are
                        // reported, and the list is still rebuilt below.
                        File.Delete(szFileSavePath);
                    }
                    catch (System.Exception exception)
                    {
                        ExceptionLog.Instance.Write("ValidationForm.DeleteCertificate2", exception);
                        CatManager.SystemMessageData.SytemMessageData.Instance.Text(exception.Message, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                        CatManager.SystemMessageData.SytemMessageData.Instance.Divider(CatManager.SystemMessageData.SytemMessageData.Message.Error);
                    }


                    // The index is saved before Populate resets the selection to 0.
                    int nSelectedSerialNoIndex = mCalibrationSerialNumberToolStripComboBox.SelectedIndex;
                    Populate();


                    // if other certificates exist, with the deleted instrument serial number, restore it to the combo box
                    // if no certificates exist remove the serial number from the combo box and select an intrument serial number
                    // resulting in changing the entries in the list view
                    int nCatCalFiles = Directory.GetFiles(szCatFolderPath, "*_CAL_*", SearchOption.TopDirectoryOnly).Length;
                    int nCatEcertFiles = Directory.GetFiles(szCatFolderPath, "*_VAL_*", SearchOption.TopDirectoryOnly).Length;
                    // If the folder still holds certificates, the serial is still listed at its
                    // old position, so that index is restored and the list refreshes. Otherwise
                    // the first remaining serial is chosen, or -1 when none is left. If the
                    // restored index is already 0, no event fires, but Populate has already filled
                    // the list for index 0.
                    if ((nCatCalFiles + nCatEcertFiles) > 0)
                    {
                        mCalibrationSerialNumberToolStripComboBox.SelectedIndex = nSelectedSerialNoIndex;
                    }
                    else
                    {
                        mCalibrationSerialNumberToolStripComboBox.SelectedIndex = (mCalibrationSerialNumberToolStripComboBox.Items.Count > 0) ? 0 : -1;
                    }
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.DeleteCertificate", exception);
            }
        }


        private void mPrintCertificateToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same selection guard as delete. The key is rebuilt in the same way from the
                // combo entry, the row's date and the row's type text.
                if (mCalibrationListView.SelectedItems.Count == 0)
                {
                    return;
                }

                // serial number
                string szCatSerialNumber = mCalibrationSerialNumberToolStripComboBox.SelectedItem.ToString();

                // uk format because orginal string uses uk format, final string is stored in UTC format
                // no other way around this because two formats can match on two different days.
                // eg. 01/09/2005 and 01/09/2005
                CatCommon.CommonData.DateFormat df = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();
                string szTimestampUsFormat = CatCommon.CommonData.Date.ConvertStringDateFormat(mCalibrationListView.SelectedItems[0].Text, df, CatCommon.CommonData.DateFormat.DDMMYYYY);
                string szType = mCalibrationListView.SelectedItems[0].SubItems[1].Text;

                // type
                string szEcertCertificate = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.EcertCalibrations", "eCert™ Validation");
                string szCalibrationCertificate = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.FactoryCalibrations", "Factory Calibration");
                // Dispatch depends on the same localized type texts as delete; a row whose type
                // matches neither text opens nothing.
                if (string.Compare(szType, szEcertCertificate) == 0)
                {
                    // print validation certificate
                    PrintValidationCertificate(szCatSerialNumber, szTimestampUsFormat);
                }
                else if (string.Compare(szType, szCalibrationCertificate) == 0)
                {
                    // print calibration certificate
                    PrintCalibrationCertificate(szCatSerialNumber, szTimestampUsFormat);
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mPrintCertificateToolStripButton_Click", exception);
            }
        }


        /// <summary>
        /// Loads the VAL XML for the serial and day-first date, exports it as HTML to a temporary
        /// file in the certificates root, and opens that file. A missing serial folder returns
        /// silently. Read or write failures are only logged.
        /// </summary>
        private void PrintValidationCertificate(string szSerialNumber, string szTimeStamp)
        {
            try
            {
                string szFolderPath = FileManagement.GetFolderPath(FileManagement.FolderType.Certificates);

                // remove '/' from serial number
                string szCatSerialNumber = szSerialNumber.Remove(2, 1);

                string szCatFolderPath = Path.Combine(szFolderPath, szCatSerialNumber);

                if (!System.IO.Directory.Exists(szCatFolderPath))
                {
                    return;
                }

                // Turns the day-first timestamp's slashes into hyphens to match the file name, for
                // example dd/MM/yyyy into dd-MM-yyyy.
                string szTimeStampWithSlashes = string.Copy(szTimeStamp).Replace('/', '-');

                // get validation
                string szValidationFilePath = Path.Combine(szFolderPath, szSerialNumber.Remove(2, 1), szSerialNumber.Remove(2, 1) + "_VAL_" + szTimeStampWithSlashes + ".xml");
                CatManager.ValidationForm.ValidationData.ValidationData validationData = new ValidationData.ValidationData();
                validationData.ReadXML(szValidationFilePath);


                // get unique path
                DateTime expiredTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // Counts seconds from the Unix epoch using the local clock, because DateTime
                // subtraction ignores Kind. Two exports within the same second get the same file
                // name. The file goes into the certificates root, not a serial subfolder, so
                // Populate's subfolder scan never lists it.
                var secondsSince1970 = (ulong)(DateTime.Now - expiredTime).TotalSeconds;
                var tempFileName = string.Format("~t{0}.html", secondsSince1970);
                var szFileSavePath = Path.Combine(szFolderPath, tempFileName);


                // export validation to HTML then save file
                validationData.SaveHtml(szFileSavePath, szSerialNumber);


                // show file; Mono's shell does not open a document, so there xdg-open opens it
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = szFileSavePath;
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    process.StartInfo.FileName = "xdg-open";
                    process.StartInfo.Arguments = "\"" + szFileSavePath + "\"";
                }
                process.Start();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.PrintValidationCertificate", exception);
            }
        }


        /// <summary>
        /// Same steps as the validation export, but it reads the CAL file through CalibrationData.
        /// CalibrationComplete calls it with a timestamp whose slashes are already hyphens, and the
        /// second Replace leaves that unchanged.
        /// </summary>
        private void PrintCalibrationCertificate(string szSerialNumber, string szTimeStamp)
        {
            try
            {
                string szFolderPath = FileManagement.GetFolderPath(FileManagement.FolderType.Certificates);

                // remove '/' from serial number
                string szCatSerialNumber = szSerialNumber.Remove(2, 1);

                string szCatFolderPath = Path.Combine(szFolderPath, szCatSerialNumber);

                if (!System.IO.Directory.Exists(szCatFolderPath))
                {
                    return;
                }

                string szTimeStampWithSlashes = string.Copy(szTimeStamp).Replace('/', '-');

                // get calibration
                string szCalibrationFilePath = Path.Combine(szFolderPath, szSerialNumber.Remove(2, 1), szSerialNumber.Remove(2, 1) + "_CAL_" + szTimeStampWithSlashes + ".xml");
                CatManager.ValidationForm.CalibrationData.CalibrationData calibrationData = new CalibrationData.CalibrationData();
                calibrationData.ReadXML(szCalibrationFilePath);


                // get unique path
                DateTime expiredTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // Same local-clock seconds naming as the validation export, so HTML from both
                // kinds of certificate shares one naming scheme in the certificates root.
                var secondsSince1970 = (ulong)(DateTime.Now - expiredTime).TotalSeconds;
                var tempFileName = string.Format("~t{0}.html", secondsSince1970);
                var szFileSavePath = Path.Combine(szFolderPath, tempFileName);


                // export calibration to HTML then save file
                calibrationData.SaveHtml(szFileSavePath, szSerialNumber);


                // show file; Mono's shell does not open a document, so there xdg-open opens it
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = szFileSavePath;
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    process.StartInfo.FileName = "xdg-open";
                    process.StartInfo.Arguments = "\"" + szFileSavePath + "\"";
                }
                process.Start();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.PrintCalibrationCertificate", exception);
            }
        }


        private void mCalibrationListView_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // print selected certificate
                mPrintCertificateToolStripButton_Click(sender, e);
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mCalibrationListView_DoubleClick", exception);
            }
        }


        /// <summary>
        /// Resets both events, names and starts the worker, then shows the cancel dialog modally on
        /// the UI thread. That dialog closes either through Cancel or through CalibrationComplete.
        /// </summary>
        private void RunCalibrationThread()
        {
            try
            {
                // reset events so calibration thread can run.
                mEventStopCalibrationThread.Reset();
                mEventCalibrationThreadStopped.Reset();

                // start thread
                mCalibrationThread = new Thread(new System.Threading.ThreadStart(CalibrationThreadFunction));
                mCalibrationThread.Name = "Calibration Thread";
                mCalibrationThread.Start();

                // ShowDialog blocks here while the worker runs; the worker keeps running
                // regardless of what happens to the dialog.
                mCancelCalibrationThreadForm.ShowDialog();
            }
            catch (System.ObjectDisposedException exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.RunCalibrationThread", exception);
                // ShowDialog on a disposed dialog throws ObjectDisposedException. A new dialog
                // replaces it and is shown, while the worker that was already started keeps
                // running.
                mCancelCalibrationThreadForm = new CatManager.CancelThreadForm.CancelThreadForm();
                mCancelCalibrationThreadForm.ShowDialog();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.RunCalibrationThread", exception);
            }
        }


        private void CalibrationThreadFunction()
        {
            // call calibration task
            CatManager.ValidationForm.CalibrationProcess.CalibrationProcess calibrationProcess = new CalibrationProcess.CalibrationProcess(mEventStopCalibrationThread, mEventCalibrationThreadStopped, this);
            // Runs on the worker thread. The process receives both events and this form, and Run
            // executes entirely on that thread.
            calibrationProcess.Run();
        }


        /// <summary>
        /// Closes the dialog first, so the UI is released even when the read failed. If
        /// ValidationFormData.Status is false, it stops there. Otherwise it repopulates, selects
        /// the connected serial, and opens the new certificate found by LastFileTimeStamp.
        /// </summary>
        private void CalibrationComplete()
        {
            try
            {
                mCancelCalibrationThreadForm.Close();

                // check factory calibration succeeded

                if(!ValidationFormData.ValidationFormData.Instance.Status)
                {
                    return;
                }
 

                // serial number
                string szCatSerialNumber = System.Text.Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');

                // populate list
                Populate();


                // if the newly downloaded cert is for the selected serial number, refresh list view
                string szSelectedSerialNumber = string.Empty;
                // Remembers the selection Populate left behind, which is index 0 or nothing, so it
                // can tell whether the assignment below actually moves the selection.
                if (mCalibrationSerialNumberToolStripComboBox.SelectedIndex != -1)
                {
                    szSelectedSerialNumber = mCalibrationSerialNumberToolStripComboBox.SelectedItem.ToString();
                }

                // set cat serial number
                mCalibrationSerialNumberToolStripComboBox.SelectedItem = szCatSerialNumber;
                // Setting SelectedItem to the item already selected raises no
                // SelectedIndexChanged. In that case the handler is called directly, so the list
                // is reread from disk. The comparison is ordinal and case-sensitive.
                if (String.Compare(szSelectedSerialNumber, szCatSerialNumber, false) == 0)
                {
                    // refresh
                    mCalibrationSerialNumberToolStripComboBox_SelectedIndexChanged(this, new System.EventArgs());
                }


                // print calibration certificate
                PrintCalibrationCertificate(szCatSerialNumber, CatManager.ValidationForm.ValidationFormData.ValidationFormData.Instance.LastFileTimeStamp.Replace('/', '-'));
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.CalibrationComplete", exception);
            }
        }


        /// <summary>
        /// Same run pattern as RunCalibrationThread: reset both events, start the named worker,
        /// then block in the modal dialog.
        /// </summary>
        private void RunValidationThread()
        {
            try
            {
                // reset events so validation thread can run.
                mEventStopValidationThread.Reset();
                mEventValidationThreadStopped.Reset();

                // start thread
                mValidationThread = new Thread(new System.Threading.ThreadStart(ValidationThreadFunction));
                mValidationThread.Name = "Validation Thread";
                mValidationThread.Start();

                // Cancel on this dialog does not close it. ShowDialog returns once
                // ValidationComplete closes it, or if the dialog is closed in some other way.
                mCancelValidationThreadForm.ShowDialog();
            }
            catch (System.ObjectDisposedException exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.RunValidationThread", exception);
                // A disposed dialog is replaced with a new one and shown; the running validation
                // worker is unaffected.
                mCancelValidationThreadForm = new CatManager.CancelThreadForm.CancelThreadForm();
                mCancelValidationThreadForm.ShowDialog();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.RunValidationThread", exception);
            }
        }


        private void ValidationThreadFunction()
        {
            // call validationn task
            CatManager.ValidationForm.ValidationProcess.ValidationProcess validationProcess = new ValidationProcess.ValidationProcess(mEventStopValidationThread, mEventValidationThreadStopped, this);
            // Runs on the worker thread. ValidationProcess gets the validation event pair and this
            // form.
            validationProcess.Run();
        }


        /// <summary>
        /// The order matters. The dialog closes, then the user record is fetched again. A process
        /// failure is logged and stops here. A passing run needs one credit, which is deducted on
        /// the web service before the eCert block is written to the instrument. After that, a
        /// passing run or an overall failure has its certificate saved, listed and opened.
        /// </summary>
        private void ValidationComplete()
        {
            try
            {
                // credits
                string szWebErrorMessage = string.Empty;

                // serial number
                string szCatSerialNumber = System.Text.Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');

                mCancelValidationThreadForm.Close();
                // The count is zeroed before the fetch. On the early return below, the label and
                // button keep their previous state while mEcertCount is 0.
                mEcertCount = 0;
    
                // refresh user details, ecert count would of been decremented
                if (!this.GetLogedinUserDetailes(mUser, ref szWebErrorMessage))
                {
                    // If the user record cannot be read, the attempt is logged as failed with a
                    // fixed message. No credit changes, nothing is written to the instrument and
                    // no certificate is saved.
                    this.LogEcertResults(mUser, szCatSerialNumber, false, "Unable to get user information from database");
                    return;
                }

                // eCert credits
                mEcertCount = System.Convert.ToUInt32(mUser.EcertCount);
                mAvailableEcertsCountToolStripLabel.Text = mEcertCount.ToString();


                // validation
                if (!ValidationFormData.ValidationFormData.Instance.Status)
                {
                    // Status false means the process itself reported an error. That error is
                    // logged, and no XML is written or opened.
                    LogEcertResults(mUser, szCatSerialNumber, false, ValidationFormData.ValidationFormData.Instance.ErrorMessage);
                    return;
                }

                // Only an overall pass consumes a credit and updates the instrument's eCert block.
                // An overall fail goes to the else branch further down.
                if (ValidationFormData.ValidationFormData.Instance.ValidationData.OverallStatus)
                {
                    // eCert credits
                    if (mEcertCount == 0)
                    {
                        // no carry on
                        string szMessageBoxNoEcertCredit = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationProcess.NoEcertCredits", "No eCert Credits Avaialble");
                        CatManager.SystemMessageData.SytemMessageData.Instance.Text(szMessageBoxNoEcertCredit, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                        CatManager.SystemMessageData.SytemMessageData.Instance.Divider(CatManager.SystemMessageData.SytemMessageData.Message.Error);

                        // With no credit left, even a passing result is neither saved nor written
                        // to the instrument. The run button is disabled until credits are
                        // refreshed.
                        mEcertValidationToolStripButton.Enabled = false;
                        // Log this even if we won't be able to do anything about it
                        LogEcertResults(mUser, szCatSerialNumber, false, "No eCert Credits Avaialble");
                        return;

                    }
                    else
                    {
                        // reduce eCert count
                        mEcertCount--;
                        // For example, 5 credits becomes "4", stored in the user and sent with
                        // EditUserRecord, which resends every user field unchanged. A -1 return
                        // ends the method before logging success, writing to the instrument or
                        // saving the certificate.
                        mUser.mszEcertCount = mEcertCount.ToString();
                        if (CatCommon.WebServiceInterface.WebServiceInterface.Instance.EditUserRecord
                        (mUser.mszUserName, mUser.mszPassword, mUser.mszUserName, mUser.mszPassword, mUser.mszRealName, mUser.mszAccess
                        , mUser.mszCompany, mUser.mszAddressLine1, mUser.mszAddressLine2, mUser.mszPostCode, mUser.mszCounty, mUser.mszCountry
                        , mUser.mszTelephone, mUser.mszMobile, mUser.mszSmtpMailServer, mUser.mszEcertCount, mUser.mszAdvanced, mUser.mszNotification, mUser.mszMarketingNotification, ref szWebErrorMessage) == -1)
                        {
                            // error
                            return;
                        }
                        // Success is logged only after the web service has accepted the deduction.
                        LogEcertResults(mUser, szCatSerialNumber, true);
                        // get date from Internet
                        DateTime localDateTime = new DateTime();
                        // The date used for expiry and for the block timestamps comes from the
                        // time service, not the PC clock. It is filled through the ref argument.
                        CatCommon.TimeServiceInterface.TimeServiceInterface.Instance.UTC(ref localDateTime, ref szWebErrorMessage);

                        // populate validation data block
                        ValidationFormData.ValidationFormData.Instance.ValidationData.ExpiryDate = localDateTime.Date.AddDays(CatManager.ConnectionManager.ConnectionManager.Instance.ECertDataBlock.EcertValidityPeriod).ToString("dd/MM/yyyy");

                        DateTime expirationZero = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                        // Both spans count whole days from the epoch to midnight. For example, a
                        // service date n days after the epoch gives EcertDate = n × 86400 seconds,
                        // and with a period of 365 the valid-to values are (n + 365) × 86400.
                        TimeSpan ecertInSeconds = localDateTime.Date - expirationZero.Date;
                        TimeSpan calibrationValidTo = localDateTime.AddDays(CatManager.ConnectionManager.ConnectionManager.Instance.ECertDataBlock.EcertValidityPeriod).Date - expirationZero.Date;

                        // The period is used in the expiry and valid-to values above before it is
                        // set to 366 here. The block written to the instrument carries 366, while
                        // this run's dates use the earlier period.
                        CatManager.ConnectionManager.ConnectionManager.Instance.ECertDataBlock.EcertValidityPeriod = 366;

                        CatManager.ConnectionManager.ConnectionManager.Instance.ECertDataBlock.EcertDate = (uint)ecertInSeconds.TotalSeconds;
                        CatManager.ConnectionManager.ConnectionManager.Instance.ECertDataBlock.CalSafeDate = (uint)calibrationValidTo.TotalSeconds;
                        CatManager.ConnectionManager.ConnectionManager.Instance.ECertDataBlock.CalibrationValidToDate = (uint)calibrationValidTo.TotalSeconds;
                        // CalSafeDate and CalibrationValidToDate receive the same value, and the
                        // whole block is written through WriteCalSafe. A non-zero code is shown
                        // and logged, but the method carries on and still saves and opens the
                        // certificate.
                        UsbError usbCalSafeWriteError = this.WriteCalSafe(CatManager.ConnectionManager.ConnectionManager.Instance.ECertDataBlock);
                        if (usbCalSafeWriteError.Code != 0)
                        {
                            CatManager.SystemMessageData.SytemMessageData.Instance.Text(usbCalSafeWriteError.ToString(), CatManager.SystemMessageData.SytemMessageData.Message.Error);
                            CatCommon.ExceptionLog.ExceptionLog.Instance.Write(usbCalSafeWriteError.ToString());
                        }


                    }
                }
                else
                {
                    // An overall fail leaves credits untouched and logs the process error. The
                    // certificate is still saved, listed and opened below.
                    LogEcertResults(mUser, szCatSerialNumber, false, ValidationFormData.ValidationFormData.Instance.ErrorMessage);
                }


                // get time stamp
                string szTimeStamp = string.Copy(ValidationFormData.ValidationFormData.Instance.ValidationData.IssueDate);
                // The issue date becomes LastFileTimeStamp, and the file opened below is looked up
                // by this value.
                ValidationFormData.ValidationFormData.Instance.LastFileTimeStamp = szTimeStamp;

                // write xml
                var fullAddress = mUser.FullAddress;
                // WriteXML receives the decoded serial, the user name and the assembled address.
                ValidationFormData.ValidationFormData.Instance.ValidationData.WriteXML(szCatSerialNumber, mUser.UserName, fullAddress);


                // populate list
                Populate();


                // if the newly downloaded cert is for the selected serial number, refresh list view
                string szSelectedSerialNumber = string.Empty;
                // Same selection handling as in CalibrationComplete. The list is refreshed
                // explicitly when the connected serial was already selected.
                if (mCalibrationSerialNumberToolStripComboBox.SelectedIndex != -1)
                {
                    szSelectedSerialNumber = mCalibrationSerialNumberToolStripComboBox.SelectedItem.ToString();
                }

                // set cat serial number
                mCalibrationSerialNumberToolStripComboBox.SelectedItem = szCatSerialNumber;
                if (String.Compare(szSelectedSerialNumber, szCatSerialNumber, false) == 0)
                {
                    // refresh
                    mCalibrationSerialNumberToolStripComboBox_SelectedIndexChanged(this, new System.EventArgs());
                }


                // print validation certificate
                PrintValidationCertificate(szCatSerialNumber, CatManager.ValidationForm.ValidationFormData.ValidationFormData.Instance.LastFileTimeStamp);


                // enable/disable ecert validation button
                mEcertValidationToolStripButton.Enabled = (mEcertCount > 0);


                // eCert credits
                mAvailableEcertsCountToolStripLabel.Text = mEcertCount.ToString();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.ValidationComplete", exception);
            }
        }

        /// <summary>
        /// Creates a fresh User from the registry and fetches its record through the GetUserRecord
        /// overload that takes a User. Returns true unless that call returns -1. webErrorMessage is
        /// cleared before the call.
        /// </summary>
        private bool GetLogedinUserDetailes(CatCommon.CommonData.User userDetailes, ref string webErrorMessage)
        {
            bool result = false;
            userDetailes = new CatCommon.CommonData.User();
            webErrorMessage = string.Empty;
            userDetailes.ReadFromRegistry();

            result = !(CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetUserRecord(userDetailes.UserName, userDetailes.Password, userDetailes, ref webErrorMessage) == -1);

            return result;
        }
        #region Write eCert log Strings to IP log

        /// <summary>
        /// Sends the four log messages for this ecert validation request
        /// </summary>
        /// <param name="catSerialNumber">Used as a request id</param>
        /// <param name="eCertSuccesseded">Pass or Fail</param>
        /// <param name="errorMessage">Only supplied in the case of an unsucceeded validation</param>
        private void LogEcertResults(CatCommon.CommonData.User currentUser, string catSerialNumber, bool eCertSuccesseded, string errorMessage = "")
        {
            // Nothing is sent without a user or when the user name is empty.
            if (currentUser == null || string.IsNullOrEmpty(currentUser.UserName))
            {
                return;
            }
            // A shared tag lets the four messages be matched to each other. For example,
            // "eCert:SN:AB/1234,T:14:05:09.37;" uses UTC time to hundredths of a second, and each
            // message is prefixed "1of4;" through "4of4;".
            string ecertTag = "eCert:SN:" + catSerialNumber + ",T:" + DateTime.UtcNow.ToString("HH:mm:ss.ff") + ";";

            // en-GB formatting keeps '.' as the decimal separator in the results, whatever the PC
            // locale.
            System.Globalization.CultureInfo ukCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");

            // All four messages read the singleton's current validation data, so they describe
            // whatever run last filled it.
            var validationData = ValidationFormData.ValidationFormData.Instance.ValidationData;

            var highFreqData = validationData.HighFrequencyData;
            var lowFreqData = validationData.LowFrequencyData;

            // Send the first message
            CatCommon.WebServiceInterface.LogWorker.Send(CreateEcertLogMessage1(currentUser, validationData, "1of4;" + ecertTag, eCertSuccesseded));
            // Pauses the calling thread for about a millisecond between sends, and the four sends
            // happen in fixed order 1 to 4.
            System.Threading.Thread.Sleep(1);

            // Send the second message
            CatCommon.WebServiceInterface.LogWorker.Send(CreateEcertLogMessage2(validationData, "2of4;" + ecertTag, errorMessage));
            System.Threading.Thread.Sleep(1);

            // Send the third message
            CatCommon.WebServiceInterface.LogWorker.Send(CreateEcertLogMessage3(highFreqData, "3of4;" + ecertTag, ukCulture));
            System.Threading.Thread.Sleep(1);

            // Send the fourth message
            CatCommon.WebServiceInterface.LogWorker.Send(CreateEcertLogMessage4(lowFreqData, "4of4;" + ecertTag, ukCulture));
            System.Threading.Thread.Sleep(1);
        }

        /// <summary>
        /// Generates the first part of the message concerning the user
        /// </summary>
        /// <param name="currentUser">must be populated from the web service</param>
        /// <param name="currentValidation">This is where the operator information is</param>
        /// <param name="eCertSuccesseded">All other parameters have no effect on this element</param>
        /// <param name="prefix">This is the ecert string prefixed with other user identifying items and order information</param>
        /// <returns>A populated log workers message</returns>
        private string CreateEcertLogMessage1(CatCommon.CommonData.User currentUser, ValidationData.ValidationData currentValidation, string prefix, bool eCertSuccesseded)
        {
            // 200 is only the initial capacity. The builder grows if the user name or operator
            // text is longer.
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder(prefix, 200);
            // Pass or fail
            string successTag = (eCertSuccesseded) ? "Passed" : "Failed";

            // Combine building the log string
            messageBuilder.Append("U:" + currentUser.UserName.Trim() + ",");
            // For example, "1of4;<tag>U:<user>,Crd:3,Passed; Op:'<operator>'". Crd is the user's
            // EcertCount string at the time of the call.
            messageBuilder.Append("Crd:" + currentUser.EcertCount + ",");
            messageBuilder.Append(successTag + "; ");
            messageBuilder.Append("Op:'" + currentValidation.OperatorName.Trim() + "'");

            return messageBuilder.ToString();
        }

        // Optional error message is only written if it's not empty
        private string CreateEcertLogMessage2(ValidationData.ValidationData currentValidation, string prefix, string errorMessage = "")
        {
            // Message 2 carries operator title and ID, plus the error when one is given.
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder(prefix, 200);

            messageBuilder.Append("OpT:'" + currentValidation.OperatorTitle.Trim() + "',");
            messageBuilder.Append("Id:'" + currentValidation.OperatorID.Trim() + "'");

            // Whitespace-only errors are omitted. A null errorMessage throws at Trim, so callers
            // pass a string.
            if (!string.IsNullOrEmpty(errorMessage.Trim()))
            {
                messageBuilder.Append("; Er:" + errorMessage.Trim());
            }

            return messageBuilder.ToString();

        }

        private string CreateEcertLogMessage3(ValidationData.ValidationFrequencyData highFreq, string prefix, System.Globalization.CultureInfo ukCulture)
        {
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder(prefix, 200);

            // Result order is fixed: old top, old bottom, new top, new bottom, then Pass or Fail
            // from Status.
            messageBuilder.Append("HighFreq:");
            messageBuilder.Append("FT:" + highFreq.OldTopResult.ToString(ukCulture) + ",");
            messageBuilder.Append("FB:" + highFreq.OldBottomResult.ToString(ukCulture) + ",");
            messageBuilder.Append("MT:" + highFreq.NewTopResult.ToString(ukCulture) + ",");
            messageBuilder.Append("MB:" + highFreq.NewBottomResult.ToString(ukCulture) + ",");
            messageBuilder.Append("P/F:" + ((highFreq.Status) ? "Pass" : "Fail"));

            return messageBuilder.ToString();
        }

        private string CreateEcertLogMessage4(ValidationData.ValidationFrequencyData lowFreq, string prefix, System.Globalization.CultureInfo ukCulture)
        {
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder(prefix, 200);

            // Same layout as message 3, taken from the low-frequency data.
            messageBuilder.Append("LowFreq:");
            messageBuilder.Append("FT:" + lowFreq.OldTopResult.ToString(ukCulture) + ",");
            messageBuilder.Append("FB:" + lowFreq.OldBottomResult.ToString(ukCulture) + ",");
            messageBuilder.Append("MT:" + lowFreq.NewTopResult.ToString(ukCulture) + ",");
            messageBuilder.Append("MB:" + lowFreq.NewBottomResult.ToString(ukCulture) + ",");
            messageBuilder.Append("P/F:" + ((lowFreq.Status) ? "Pass" : "Fail"));

            return messageBuilder.ToString();
        }
        #endregion Write eCert log Strings to IP log


        private void CancelPopulationThreadEvent(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Print and delete start disabled until a row is selected. Populate then rebuilds the
        /// combo and, through its selection, the list.
        /// </summary>
        private void ClearScreen()
        {
            try
            {
                mPrintCertificateToolStripButton.Enabled = false;
                mDeleteCertificateToolStripButton.Enabled = false;

                Populate();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.ClearScreen", exception);
            }
        }


        private void mCalibrationListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // MultiSelect is off, so Count is 0 or 1. This handler is also called after every
                // list refill, so the buttons do not stay enabled for rows that were cleared.
                bool bEnable = mCalibrationListView.SelectedItems.Count > 0;

                mPrintCertificateToolStripButton.Enabled = bEnable;
                mDeleteCertificateToolStripButton.Enabled = bEnable;
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mCalibrationListView_SelectedIndexChanged", exception);
            }
        }
        
        /// <summary>
        /// ReadCFI must return code 0 before WriteSector is attempted; otherwise its error is
        /// returned as is. Exceptions become code -2 with the exception message, so callers only
        /// need to check Code.
        /// </summary>
        private UsbError WriteCalSafe(CatManager.EcertData.EcertData eCertDataBlock)
        {
            try
            {
                CatManager.EcertMessage.EcertMessage eCertMessage = new CatManager.EcertMessage.EcertMessage();

                //read current block
                UsbError error = eCertMessage.ReadCFI();

                // write to instrument
                if (error.Code == 0)
                {
                    error = eCertMessage.WriteSector(CatManager.EcertMessage.EcertMessage.EcertBlock.Ecert, eCertDataBlock);
                }

                return error;
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.WriteCalSafe", exception);
                return new UsbError(-2, exception.Message);
            }
        }


        private void mToolStrip_MouseEnter(object sender, System.EventArgs e)
        {
            // Giving the control focus on mouse entry lets the Ctrl+F2 and Ctrl+F3 shortcuts in
            // ValidationForm_KeyDown reach it without a click.
            this.Focus();
        }

        private void ValidationForm_MouseEnter(object sender, System.EventArgs e)
        {
            // Same focus step as for the tool strip, for the control's own surface.
            this.Focus();
        }

        private void ValidationForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Ctrl+F2 opens help for this control's Tag, "CatManager.ValidationForm" as set by
                // the designer. Ctrl+F3 shows that tag. A null Tag would throw at ToString and be
                // logged.
                if (e.Control)
                {
                    if (e.KeyCode == System.Windows.Forms.Keys.F2)
                    {
                        CatCommon.Utilities.Utilities.LaunchHelp(this.Tag.ToString());
                        e.Handled = true;
                    }
                    else if (e.KeyCode == System.Windows.Forms.Keys.F3)
                    {
                        System.Windows.Forms.MessageBox.Show(this.Tag.ToString(), "Tag", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        e.Handled = true;
                    }
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.ValidationForm_KeyDown", exception);
            }
        }


        private void mCalibrationSerialNumberToolStripComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The list is cleared first, so a failure or an empty selection leaves it empty,
                // never showing another serial's rows.
                mCalibrationListView.Items.Clear();

                if (mCalibrationSerialNumberToolStripComboBox.SelectedIndex == -1)
                {
                    return;
                }

                // date format from regisry
                CatCommon.CommonData.DateFormat df = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();

                // serial number
                string szCatSerialNumber = mCalibrationSerialNumberToolStripComboBox.SelectedItem.ToString();

                // VAL and CAL xml files sit in a folder named after the CAT
                string szFolderPath = FileManagement.GetFolderPath(FileManagement.FolderType.Certificates);
                // Removing index 2 turns the slashed entry back into the folder name, for example
                // "AB/1234" into "AB1234".
                string szCatFolderPath = Path.Combine(szFolderPath, szCatSerialNumber.Remove(2, 1));

                string[] fileArray;
                try
                {
                    // get all certificates for specified CAT
                    string szWildCard = szCatSerialNumber.Remove(2, 1) + "*.xml";
                    // Matches every XML file whose name starts with the serial, CAL and VAL alike.
                    // A missing folder or an access error is logged and leaves the list empty.
                    fileArray = Directory.GetFiles(szCatFolderPath, szWildCard);
                }
                catch (System.Exception exception)
                {
                    ExceptionLog.Instance.Write("ValidationForm.mCalibrationSerialNumberToolStripComboBox_SelectedIndexChanged2", exception);
                    return;
                }


                // regular expression
                var regex = new System.Text.RegularExpressions.Regex(@"(?<Day>\d+).*?(?<Month>\d+).*?(?<Year>\d+)");


                // The date starts after the serial plus five characters. For example, "AB1234"
                // gives index 11, which skips "AB1234_CAL_", and the next 10 characters are
                // dd-MM-yyyy. A shorter name makes Substring throw, and the outer catch keeps the
                // rows added so far.
                foreach (string filePath in fileArray)
                {
                    // extract information from file name
                    var fileName = System.IO.Path.GetFileName(filePath);

                    // position in string that has the timestamp
                    int nIndex = szCatSerialNumber.Remove(2, 1).Length + 5;
                    // The regex takes three digit runs in order as day, month and year and rejoins
                    // them with '/', so dd-MM-yyyy becomes dd/MM/yyyy. Text without three digit
                    // runs matches nothing, and an empty string goes to the date conversion.
                    var timestamp = fileName.Substring(nIndex, 2 + 1 + 2 + 1 + 4);

                    // serial number string in a date format might of been a failed attempt to read a certificate
                    // this is the only way to check if the string contains date information
                    // make string more regular expression friendly
                    timestamp = string.Join("/",
                                            from @group in regex.Match(timestamp).Groups.Cast<System.Text.RegularExpressions.Group>().Skip(1)
                                            where @group.Success
                                            select @group.Value);


                    // reformat date
                    string usTimestampFormat = CatCommon.CommonData.Date.ConvertStringDateFormat(timestamp, CatCommon.CommonData.DateFormat.DDMMYYYY, df);

                    // fill information in column fields
                    if (fileName.Contains("CAL"))
                    {
                        // CAL is tested before VAL, so a name containing both is listed as a
                        // factory calibration. A name with neither produces no row. Calibration
                        // rows are black, and eCert rows use the same green as the filter and
                        // credit labels.
                        System.Windows.Forms.ListViewItem item = mCalibrationListView.Items.Add(usTimestampFormat);
                        item.ForeColor = System.Drawing.Color.Black;
                        string str = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.FactoryCalibrationColumnType.Text", "Factory Calibration");
                        item.SubItems.Add(str);
                    }
                    else if (fileName.Contains("VAL"))
                    {
                        System.Windows.Forms.ListViewItem item = mCalibrationListView.Items.Add(usTimestampFormat);
                        item.ForeColor = Color.FromArgb(63, 156, 53);
                        string str = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.EcertValidationColumnType.Text", "eCert™ Validation");
                        item.SubItems.Add(str);
                    }
                }


                // list items might be deleted cause buttons to appear enabled
                mCalibrationListView_SelectedIndexChanged(this, new System.EventArgs());
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mCalibrationSerialNumberToolStripComboBox_SelectedIndexChanged", exception);
            }
        }


        private void mCalibrationFilterToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A closed dialog is disposed, so a new one is created before it is reused.
                if (mFilterForm.IsDisposed)
                {
                    mFilterForm = new CatManager.FilterForm.FilterForm();
                }

                // The current filter text and the CalibrationFilterEvent callback are passed in on
                // every open.
                mFilterForm.Initialise(mszCalibrationFilterText, new CatManager.CatEvent.FilterEventHandler(this.CalibrationFilterEvent));
                mFilterForm.ShowDialog();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mCalibrationFilterToolStripButton_Click", exception);
            }
        }


        private void CalibrationFilterEvent(object sender, CatManager.CatEvent.FilterEventArgs e)
        {
            try
            {
                // setup UI
                if (string.IsNullOrEmpty(e.mszText))
                {
                    // Empty or null text hides the label and clear button. Any other text is shown
                    // beside the filter button.
                    mCalibrationFilterStringToolStripLabel.Text = string.Empty;
                    mCalibrationFilterStringClearToolStripButton.Visible = false;
                }
                else
                {
                    mCalibrationFilterStringToolStripLabel.Text = e.mszText;
                    mCalibrationFilterStringClearToolStripButton.Visible = true;
                }

                // set filter
                mszCalibrationFilterText = e.mszText;

                // Populate applies the new filter, rebuilds the combo, and selects the first
                // match, which refills the list.
                Populate();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.CalibrationFilterEvent", exception);
            }
        }


        private void mCalibrationFilterStringClearToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Clearing goes through the same path with empty text, so the label, button and
                // list update as they would for an empty filter entry.
                CatManager.CatEvent.FilterEventArgs clearFilterEventArgs = new CatManager.CatEvent.FilterEventArgs(string.Empty);
                this.CalibrationFilterEvent(this, clearFilterEventArgs);
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mCalibrationFilterStringClearToolStripButton_Click", exception);
            }
        }



        public void CloseChildForms()
        {
            try
            {
                // Closes the shared filter dialog. A later filter click recreates it once it has
                // been disposed.
                mFilterForm.Close();
            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.CloseChildForms", exception);
            }
        }

        private void mAvailableEcertsToolStripLabel_Click(object sender, System.EventArgs e)
        {
            try
            {

                string szWebErrorMessage = string.Empty;
                // Fetches the web record again on click. On a -1 return, nothing changes and
                // nothing is reported.
                if (CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetUserRecord(mUser.mszUserName, mUser.mszPassword, ref mUser.mszRealName, ref mUser.mszAccess, ref mUser.mszCompany, ref mUser.mszAddressLine1, ref mUser.mszAddressLine2, ref mUser.mszPostCode, ref mUser.mszCounty, ref mUser.mszCountry, ref mUser.mszTelephone, ref mUser.mszMobile, ref mUser.mszSmtpMailServer, ref mUser.mszEcertCount, ref mUser.mszAdvanced, ref mUser.mszNotification, ref mUser.mszMarketingNotification, ref szWebErrorMessage) != -1)
                {
                    mEcertCount = System.Convert.ToUInt32(mUser.EcertCount);
                    mAvailableEcertsCountToolStripLabel.Text = mEcertCount.ToString();
                    // vista stops modal dialogs
                    string szMessageBoxNoEcertCredit = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.AvailableEcertsToolStripLabel.Click", "eCert Credits Updated");
                    // The updated count goes to the system message panel instead of a modal
                    // message box. Unlike Open and Refresh, this handler leaves the run button's
                    // Enabled state as it is.
                    CatManager.SystemMessageData.SytemMessageData.Instance.Text(szMessageBoxNoEcertCredit + " : " + mEcertCount.ToString(), CatManager.SystemMessageData.SytemMessageData.Message.Information);
                    CatManager.SystemMessageData.SytemMessageData.Instance.Divider(CatManager.SystemMessageData.SytemMessageData.Message.Information);
                }

            }
            catch (System.Exception exception)
            {
                ExceptionLog.Instance.Write("ValidationForm.mAvailableEcertsToolStripLabel_Click", exception);
            }
        }

        #endregion Methods


        public ToolStripButton EcertValidationToolStripButton
        {
            get { return mEcertValidationToolStripButton; }
            // The setter only reassigns the field. The item hosted in the tool strip stays in
            // place unless the caller also puts the new button there.
            set { mEcertValidationToolStripButton = value; }
        }


        public ToolStripButton FactoryCalibrationToolStripButton
        {
            get { return mFactoryCalibrationToolStripButton; }
            // As with the eCert button, assigning replaces only this field's reference, not the
            // tool strip item.
            set { mFactoryCalibrationToolStripButton = value; }
        }


        public ToolStripComboBox CalibrationSerialNumberToolStripComboBox
        {
            get { return mCalibrationSerialNumberToolStripComboBox; }
            // Handlers in this form read the selection through this field, so replacing it
            // redirects them to the new combo box.
            set { mCalibrationSerialNumberToolStripComboBox = value; }
        }


        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components held in components are disposed here. The cancel dialogs,
            // the filter dialog and the events are not released in this method.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationForm));
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mFactoryCalibrationToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mEcertValidationToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mPrintCertificateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mDeleteCertificateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mCalibration2ToolStrip = new System.Windows.Forms.ToolStrip();
            this.mCalibrationSerialNumberToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.mCalibrationFilterToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mCalibrationFilterStringToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.mCalibrationFilterStringClearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mAvailableEcertsCountToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.mAvailableEcertsToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.mCalibrationListView = new System.Windows.Forms.ListView();
            this.mDateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.mTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.mEcertInformationLabel = new System.Windows.Forms.Label();
            this.mToolStrip.SuspendLayout();
            this.mCalibration2ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolStrip
            // 
            this.mToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFactoryCalibrationToolStripButton,
            this.mEcertValidationToolStripButton,
            this.mToolStripSeparator2,
            this.mPrintCertificateToolStripButton,
            this.mDeleteCertificateToolStripButton,
            this.mToolStripSeparator3});
            this.mToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.Size = new System.Drawing.Size(750, 25);
            this.mToolStrip.TabIndex = 2;
            this.mToolStrip.Text = "toolStrip1";
            this.mToolStrip.MouseEnter += new System.EventHandler(this.mToolStrip_MouseEnter);
            // 
            // mFactoryCalibrationToolStripButton
            // 
            this.mFactoryCalibrationToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mFactoryCalibrationToolStripButton.Image")));
            this.mFactoryCalibrationToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mFactoryCalibrationToolStripButton.Name = "mFactoryCalibrationToolStripButton";
            this.mFactoryCalibrationToolStripButton.Size = new System.Drawing.Size(152, 22);
            this.mFactoryCalibrationToolStripButton.Text = "Read Factory Certificate";
            this.mFactoryCalibrationToolStripButton.ToolTipText = "Read Factory Certificate from C.A.T";
            this.mFactoryCalibrationToolStripButton.Click += new System.EventHandler(this.mFactoryCalibrationToolStripButton_Click);
            // 
            // mEcertValidationToolStripButton
            // 
            this.mEcertValidationToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mEcertValidationToolStripButton.Image")));
            this.mEcertValidationToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mEcertValidationToolStripButton.Name = "mEcertValidationToolStripButton";
            this.mEcertValidationToolStripButton.Size = new System.Drawing.Size(88, 22);
            this.mEcertValidationToolStripButton.Text = "Run eCert™";
            this.mEcertValidationToolStripButton.ToolTipText = "Run eCert™ on C.A.T";
            this.mEcertValidationToolStripButton.Click += new System.EventHandler(this.mEcertValidationToolStripButton_Click);
            // 
            // mToolStripSeparator2
            // 
            this.mToolStripSeparator2.Name = "mToolStripSeparator2";
            this.mToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // mPrintCertificateToolStripButton
            // 
            this.mPrintCertificateToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mPrintCertificateToolStripButton.Image")));
            this.mPrintCertificateToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mPrintCertificateToolStripButton.Name = "mPrintCertificateToolStripButton";
            this.mPrintCertificateToolStripButton.Size = new System.Drawing.Size(109, 22);
            this.mPrintCertificateToolStripButton.Text = "Print Certificate";
            this.mPrintCertificateToolStripButton.ToolTipText = "Print Selected Certificate";
            this.mPrintCertificateToolStripButton.Click += new System.EventHandler(this.mPrintCertificateToolStripButton_Click);
            // 
            // mDeleteCertificateToolStripButton
            // 
            this.mDeleteCertificateToolStripButton.Image = global::CatManager.Properties.Resources.Delete;
            this.mDeleteCertificateToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mDeleteCertificateToolStripButton.Name = "mDeleteCertificateToolStripButton";
            this.mDeleteCertificateToolStripButton.Size = new System.Drawing.Size(117, 22);
            this.mDeleteCertificateToolStripButton.Text = "Delete Certificate";
            this.mDeleteCertificateToolStripButton.ToolTipText = "Delete Selected Certificate";
            this.mDeleteCertificateToolStripButton.Click += new System.EventHandler(this.mDeleteCertificateToolStripButton_Click);
            // 
            // mToolStripSeparator3
            // 
            this.mToolStripSeparator3.Name = "mToolStripSeparator3";
            this.mToolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // mCalibration2ToolStrip
            // 
            this.mCalibration2ToolStrip.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mCalibration2ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mCalibration2ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCalibrationSerialNumberToolStripComboBox,
            this.mCalibrationFilterToolStripButton,
            this.toolStripSeparator3,
            this.mCalibrationFilterStringToolStripLabel,
            this.mCalibrationFilterStringClearToolStripButton,
            this.mAvailableEcertsCountToolStripLabel,
            this.mAvailableEcertsToolStripLabel});
            this.mCalibration2ToolStrip.Location = new System.Drawing.Point(0, 25);
            this.mCalibration2ToolStrip.Name = "mCalibration2ToolStrip";
            this.mCalibration2ToolStrip.Size = new System.Drawing.Size(750, 31);
            this.mCalibration2ToolStrip.TabIndex = 24;
            this.mCalibration2ToolStrip.Text = "toolStrip1";
            // 
            // mCalibrationSerialNumberToolStripComboBox
            // 
            this.mCalibrationSerialNumberToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCalibrationSerialNumberToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.mCalibrationSerialNumberToolStripComboBox.Name = "mCalibrationSerialNumberToolStripComboBox";
            this.mCalibrationSerialNumberToolStripComboBox.Size = new System.Drawing.Size(160, 31);
            this.mCalibrationSerialNumberToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.mCalibrationSerialNumberToolStripComboBox_SelectedIndexChanged);
            // 
            // mCalibrationFilterToolStripButton
            // 
            this.mCalibrationFilterToolStripButton.Image = global::CatManager.Properties.Resources.Filter;
            this.mCalibrationFilterToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mCalibrationFilterToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mCalibrationFilterToolStripButton.Name = "mCalibrationFilterToolStripButton";
            this.mCalibrationFilterToolStripButton.Size = new System.Drawing.Size(61, 28);
            this.mCalibrationFilterToolStripButton.Text = "Filter";
            this.mCalibrationFilterToolStripButton.Click += new System.EventHandler(this.mCalibrationFilterToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // mCalibrationFilterStringToolStripLabel
            // 
            this.mCalibrationFilterStringToolStripLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(156)))), ((int)(((byte)(53)))));
            this.mCalibrationFilterStringToolStripLabel.Name = "mCalibrationFilterStringToolStripLabel";
            this.mCalibrationFilterStringToolStripLabel.Size = new System.Drawing.Size(12, 28);
            this.mCalibrationFilterStringToolStripLabel.Text = "-";
            // 
            // mCalibrationFilterStringClearToolStripButton
            // 
            this.mCalibrationFilterStringClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mCalibrationFilterStringClearToolStripButton.Image = global::CatManager.Properties.Resources.Close;
            this.mCalibrationFilterStringClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mCalibrationFilterStringClearToolStripButton.Name = "mCalibrationFilterStringClearToolStripButton";
            this.mCalibrationFilterStringClearToolStripButton.Size = new System.Drawing.Size(23, 28);
            this.mCalibrationFilterStringClearToolStripButton.Text = "Clear Filter";
            this.mCalibrationFilterStringClearToolStripButton.Click += new System.EventHandler(this.mCalibrationFilterStringClearToolStripButton_Click);
            // 
            // mAvailableEcertsCountToolStripLabel
            // 
            this.mAvailableEcertsCountToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mAvailableEcertsCountToolStripLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(156)))), ((int)(((byte)(53)))));
            this.mAvailableEcertsCountToolStripLabel.Name = "mAvailableEcertsCountToolStripLabel";
            this.mAvailableEcertsCountToolStripLabel.Size = new System.Drawing.Size(25, 28);
            this.mAvailableEcertsCountToolStripLabel.Text = "000";
            // 
            // mAvailableEcertsToolStripLabel
            // 
            this.mAvailableEcertsToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mAvailableEcertsToolStripLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAvailableEcertsToolStripLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(128)))), ((int)(((byte)(149)))));
            this.mAvailableEcertsToolStripLabel.IsLink = true;
            this.mAvailableEcertsToolStripLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.mAvailableEcertsToolStripLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(128)))), ((int)(((byte)(149)))));
            this.mAvailableEcertsToolStripLabel.Name = "mAvailableEcertsToolStripLabel";
            this.mAvailableEcertsToolStripLabel.Size = new System.Drawing.Size(75, 28);
            this.mAvailableEcertsToolStripLabel.Text = "eCert Credits";
            this.mAvailableEcertsToolStripLabel.Click += new System.EventHandler(this.mAvailableEcertsToolStripLabel_Click);
            // 
            // mCalibrationListView
            // 
            this.mCalibrationListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mCalibrationListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mDateColumnHeader,
            this.mTypeColumnHeader});
            this.mCalibrationListView.FullRowSelect = true;
            this.mCalibrationListView.HideSelection = false;
            this.mCalibrationListView.Location = new System.Drawing.Point(3, 59);
            this.mCalibrationListView.MultiSelect = false;
            this.mCalibrationListView.Name = "mCalibrationListView";
            this.mCalibrationListView.Size = new System.Drawing.Size(747, 498);
            this.mCalibrationListView.TabIndex = 23;
            this.mCalibrationListView.UseCompatibleStateImageBehavior = false;
            this.mCalibrationListView.View = System.Windows.Forms.View.Details;
            this.mCalibrationListView.SelectedIndexChanged += new System.EventHandler(this.mCalibrationListView_SelectedIndexChanged);
            this.mCalibrationListView.DoubleClick += new System.EventHandler(this.mCalibrationListView_DoubleClick);
            this.mCalibrationListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mCalibrationListView_KeyDown);
            // 
            // mDateColumnHeader
            // 
            this.mDateColumnHeader.Text = "Date";
            this.mDateColumnHeader.Width = 200;
            // 
            // mTypeColumnHeader
            // 
            this.mTypeColumnHeader.Text = "Type";
            this.mTypeColumnHeader.Width = 200;
            // 
            // mEcertInformationLabel
            // 
            this.mEcertInformationLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.mEcertInformationLabel.AutoSize = true;
            this.mEcertInformationLabel.BackColor = System.Drawing.Color.White;
            this.mEcertInformationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mEcertInformationLabel.ForeColor = System.Drawing.Color.Black;
            this.mEcertInformationLabel.Location = new System.Drawing.Point(131, 503);
            this.mEcertInformationLabel.Name = "mEcertInformationLabel";
            this.mEcertInformationLabel.Size = new System.Drawing.Size(495, 45);
            this.mEcertInformationLabel.TabIndex = 25;
            this.mEcertInformationLabel.Text = resources.GetString("mEcertInformationLabel.Text");
            this.mEcertInformationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ValidationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.Controls.Add(this.mEcertInformationLabel);
            this.Controls.Add(this.mCalibration2ToolStrip);
            this.Controls.Add(this.mCalibrationListView);
            this.Controls.Add(this.mToolStrip);
            this.DoubleBuffered = true;
            this.Name = "ValidationForm";
            this.Size = new System.Drawing.Size(750, 560);
            this.Tag = "CatManager.ValidationForm";
            this.Load += new System.EventHandler(this.ValidationForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ValidationForm_KeyDown);
            this.MouseEnter += new System.EventHandler(this.ValidationForm_MouseEnter);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.mCalibration2ToolStrip.ResumeLayout(false);
            this.mCalibration2ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
