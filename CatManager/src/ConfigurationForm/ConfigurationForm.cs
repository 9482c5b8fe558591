/*
 * Loads one connected unit's settings into an editing screen, writes the user's edits back into
 * ConnectionManager, and runs three device jobs from the same control. ClearScreen greys every
 * section and shows placeholders. PopulateScreen reads the unit header and sets each control, and
 * the controls' change handlers copy each value into CurrentConfigurationSettings, so loading and
 * editing go through the same handlers. The write, firmware-upgrade and GPS-reset jobs each get a
 * stop/stopped ManualResetEvent pair and this form, and the UI thread waits in a modal cancel
 * dialog. That dialog is closed by DownloadComplete, UpgradeComplete or GpsMessageComplete, or by
 * its cancel button. IsThreadRunning stops a second job from starting while any worker is alive,
 * and a successful upgrade clears and repopulates the screen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using LanguageData = CatCommon.LanguageData;
using CommonData = CatCommon.CommonData;
using Utility = CatCommon.Utilities;

using CatEvent = CatManager.CatEvent;
using ConfigurationForm = CatManager.ConfigurationForm;

namespace CatManager.ConfigurationForm
{
    /// <summary>
    /// Settings screen for one connected unit. Controls are filled from the device header in
    /// ConnectionManager, and most handlers write the user's choice straight back into
    /// CurrentConfigurationSettings. Writing to the device, firmware upgrade and GPS reset each run
    /// on a worker thread while a modal cancel dialog blocks the UI.
    /// </summary>
    public class ConfigurationForm : UserControl
    {
        #region Private Data

        /// <summary>
        /// Worker for the configuration write. RunDownloadThread creates a new one on each run, and
        /// IsThreadRunning reads IsAlive on it.
        /// </summary>
        private Thread mDownloadThread;
        /// <summary>
        /// StopDownloadThread sets this when the user cancels. The event object itself is handed to
        /// ConfigurationDownloadProcess together with its partner below.
        /// </summary>
        private ManualResetEvent mEventStopDownloadThread;
        /// <summary>
        /// Second event of the pair given to the write process. In this class it is only reset,
        /// before each run.
        /// </summary>
        private ManualResetEvent mEventDownloadThreadStopped;

        /// <summary>
        /// Public completion callback that the constructor binds to DownloadComplete. This class
        /// never invokes it. The process is given this form as well as the events.
        /// </summary>
        public DownloadThreadFinished mDownloadThreadFinished;

        /// <summary>
        /// Worker for the firmware upgrade. It is created in mDownloadSoftwareLabel_Click and
        /// checked by IsThreadRunning.
        /// </summary>
        private Thread mUpgradeThread;
        /// <summary>
        /// StopUpgradeThread sets this when the user cancels the upgrade dialog.
        /// </summary>
        private ManualResetEvent mEventStopUpgradeThread;
        /// <summary>
        /// Partner event for the upgrade process. Here it is only reset before each run.
        /// </summary>
        private ManualResetEvent mEventUpgradeThreadStopped;

        /// <summary>
        /// Public completion callback that the constructor binds to UpgradeComplete.
        /// </summary>
        public UpgradeThreadFinished mUpgradeThreadFinished;

        /// <summary>
        /// Worker for the GPS message job. It is created in mGpsResetToolStripButton_Click.
        /// </summary>
        private Thread mGpsMessageThread;
        /// <summary>
        /// StopGpsMessageThread sets this when the GPS dialog is cancelled.
        /// </summary>
        private ManualResetEvent mEventStopGpsMessageThread;
        /// <summary>
        /// Partner event for the GPS message process. It is reset before each run.
        /// </summary>
        private ManualResetEvent mEventGpsMessageThreadStopped;

        /// <summary>
        /// Public completion callback that the constructor binds to GpsMessageComplete.
        /// </summary>
        public GpsMessageThreadFinished mGpsMessageThreadFinished;

        /// <summary>
        /// Modal dialog shown while the write runs. One instance is reused across runs, and it is
        /// replaced only when ShowDialog reports it disposed.
        /// </summary>
        private CancelThreadForm.CancelThreadForm mCancelDownloadThreadForm;
        /// <summary>
        /// Modal dialog shown while the upgrade runs. It is reused in the same way as the write
        /// dialog.
        /// </summary>
        private CancelThreadForm.CancelThreadForm mCancelUpgradeThreadForm;
        /// <summary>
        /// Modal dialog shown while a GPS message is sent.
        /// </summary>
        private CancelThreadForm.CancelThreadForm mCancelGpsMessageThreadForm;

        /// <summary>
        /// Public kind of GPS message. The reset button stores GPS_RESET here before starting the
        /// worker, and GpsMessageProcess receives this form.
        /// </summary>
        public GpsMessage.GpsMessage.GpsMessageType mGpsMessage;

        /// <summary>
        /// Multicast event built up by SetDisplayEvent. UpgradeComplete raises it after a
        /// successful reload.
        /// </summary>
        private event CatEvent.DisplayEventHandler mDisplayEvent;
        /// <summary>
        /// Zone last passed to DateTimeEvent. It is null until that event arrives.
        /// </summary>
        private TimeZoneInfo mTimeZoneInfo;

        /// <summary>
        /// Starts false in the constructor and becomes true on the first SetDisplayEvent call. No
        /// method here sets it back to false.
        /// </summary>
        private bool mbCallback;

        #endregion

        #region Controls

        /// <summary>
        /// Container that owns the image list, tooltip and both repeat timers, and Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStrip mToolStrip;
        /// <summary>
        /// Starts the configuration write. The designer leaves it enabled, and PopulateScreen
        /// enables it again at the end of a complete run.
        /// </summary>
        private ToolStripButton mDownloadToolStripButton;
        /// <summary>
        /// Images by index, as keyed in InitializeComponent: 0 download, 1 plus, 2 minus, 3
        /// warning. Buttons and warning labels refer to these indexes.
        /// </summary>
        private ImageList mImageList;
        private ToolStripSeparator toolStripSeparator2;
        private Label mCalSafeEnabledLabel;
        /// <summary>
        /// Enabled from the unit's CalSafe capability inside PopulateScreen, not by the enable-all
        /// step at the end of that method.
        /// </summary>
        private TableLayoutPanel mCalibrationTableLayoutPanel;
        private Label mCalibrationEndDateValueLabel;
        private Label mCalibrationStartDateValueLabel;
        private Label mCalibrationStartDateLabel;
        private Label mCalibrationEndDateLabel;
        private ToolTip mToolTip;
        private Panel mCalSafeEnabledPanel;
        private RadioButton mCalSafeDisabledRadioButton;
        private RadioButton mCalSafeEnabledRadioButton;
        private Panel mCalSafeLabelPanel;
        private Label mCalSafeRemainingDaysLabel;
        private Label mCalSafeEndDateValueLabel;
        private Label mCalSafeRemainingLabel;
        private Label mCalSafeDateLabel;
        /// <summary>
        /// Due-date offset in days from the dispatch date. PopulateScreen replaces the designer
        /// Maximum of 100 with the calibration period.
        /// </summary>
        private TrackBar mCalSafeTrackBar;
        private TableLayoutPanel mConfigurationTableLayoutPanel;
        private Panel mBluetoothEnabledPanel;
        private RadioButton mBluetoothDisabledRadioButton;
        private RadioButton mBluetoothEnabledRadioButton;
        private Panel mSwingWarningEnabledPanel;
        private RadioButton mSwingWarningDisabledRadioButton;
        private RadioButton mSwingWarningEnabledRadioButton;
        private Panel mStrikeAlertEnabledPanel;
        private RadioButton mStrikeAlertDisabledRadioButton;
        private RadioButton mStrikeAlertEnabledRadioButton;
        private Label mStrikeAlertLabel;
        private Label mSwingWarningLabel;
        private Label mUnitsLabel;
        /// <summary>
        /// DropDownList style, so only the three items added in the constructor can be selected.
        /// </summary>
        private ComboBox mUnitsComboBox;
        private Label mBluetoothLabel;
        private Label mRtcShutdownLabel;
        private Panel mRtcShutdownEnabledPanel;
        private RadioButton mRtcShutdownDisabledRadioButton;
        private RadioButton mRtcShutdownEnabledRadioButton;
        /// <summary>
        /// ClearScreen hides it, and PopulateScreen shows it only together with
        /// mDownloadSoftwareLabel. Its click forwards to the label's handler.
        /// </summary>
        private Button mDownloadSoftwareButton;
        private Label mDownloadSoftwareLabel;
        private Label mGpsRemainOnLabel;
        private Label mGpsLockSeekLabel;
        private Label mGpsEnabledLabel;
        /// <summary>
        /// Disabling this table disables the plant number and text boxes inside it with it.
        /// </summary>
        private TableLayoutPanel mUnitDetailsTableLayoutPanel;
        private Label mPlantNumberLabel;
        /// <summary>
        /// Single-line box limited to 16 characters in the designer. Typed keys pass through
        /// mPlantNumberRichTextBox_KeyPress.
        /// </summary>
        private RichTextBox mPlantNumberRichTextBox;
        private Label mFreeTextLabel;
        /// <summary>
        /// Single-line box limited to 70 characters. The same key filter applies as for the plant
        /// number.
        /// </summary>
        private RichTextBox mFreeTextRichTextBox;
        private TableLayoutPanel mGpsTableLayoutPanel;
        private Panel mGpsEnabledPanel;
        private RadioButton mGpsDisabledRadioButton;
        private RadioButton mGpsEnabledRadioButton;
        private Label mGpsRemainOnValueLabel;
        /// <summary>
        /// Remain-on period in seconds, from 0 to 1800 (30:00). Arrow keys move it by 5 and page
        /// keys by 30.
        /// </summary>
        private TrackBar mGpsRemainOnTrackBar;
        private Label mGpsLockSeekValueLabel;
        /// <summary>
        /// Lock-seek period in seconds, with the same 0 to 1800 range and the same 5 and 30 steps
        /// as the remain-on bar.
        /// </summary>
        private TrackBar mGpsLockSeekTrackBar;
        /// <summary>
        /// Warning icon from image 3. Clicking it adds the battery warning to the system message
        /// area.
        /// </summary>
        private Label mGpsRemainOnWarningLabel;
        /// <summary>
        /// Each Tick moves the CalSafe slider one day later. MouseDown on the plus button starts
        /// it, and MouseUp stops it.
        /// </summary>
        private System.Windows.Forms.Timer mPlusCalSafeTimer;
        /// <summary>
        /// Each Tick moves the CalSafe slider one day earlier, driven by the minus button in the
        /// same way.
        /// </summary>
        private System.Windows.Forms.Timer mMinusCalSafeTimer;
        private Panel mCalSafeRemainingPanel;
        private Label mCalibrationLabel;
        private Label mConfigurationLabel;
        private Label mGpsLabel;
        private Panel mCalSafeTrackBarPanel;
        private Button mCalSafeMinusButton;
        private Button mCalSafePlusButton;
        private Panel mDepthUnitsPanel;
        private Label mGpsLockSeekWarningLabel;
        /// <summary>
        /// Empty white labels such as this one fill unused table cells so each row has a solid
        /// background.
        /// </summary>
        private Label mSpacerLabel;
        private Panel mGpsRemainOnPanel;
        private Panel mGpsLockSeekPanel;
        private Label mSpacerLabel2;
        private Panel mPlantNumberPanel;
        private Panel mTextPanel;
        private Label mGpsSbasLabel;
        private Label mSpacerLabel3;
        private Label mSpacerLabel4;
        private Panel mSbasEnabledPanel;
        private RadioButton mSbasDisabledRadioButton;
        private RadioButton mSbasEnabledRadioButton;
        /// <summary>
        /// The designer leaves this enabled, and no method here disables it. PopulateScreen's
        /// product check can only set it to true.
        /// </summary>
        private ToolStripButton mGpsResetToolStripButton;

        #endregion

        #region Constructor, Destructor and Form Loader

        /// <summary>
        /// Builds the controls, the three stop/stopped event pairs with their completion callbacks
        /// and cancel dialogs, and the depth-unit choices. Any failure is logged, and the control
        /// is left partly built rather than throwing to the caller.
        /// </summary>
        public ConfigurationForm()
        {
            try
            {
                // This must run first, because every field used below is a control it creates.
                InitializeComponent();

                // Both events start unsignalled. Each run resets them again before starting its
                // thread.
                mEventStopDownloadThread = new ManualResetEvent(false);
                mEventDownloadThreadStopped = new ManualResetEvent(false);

                // Binding happens once, before any run, so the field is already set when a process
                // receives this form.
                mDownloadThreadFinished = new DownloadThreadFinished(this.DownloadComplete);

                // A form shown with ShowDialog is hidden, not disposed, by Close, so this one
                // instance can be shown again on later runs.
                mCancelDownloadThreadForm = new CancelThreadForm.CancelThreadForm();
                // The caption is a fixed English string. It does not go through the language table
                // as the other texts do.
                mCancelDownloadThreadForm.SetTaskName("Writing Data");
                // The dialog's cancel button calls CancelDownloadThreadEvent, which sets the stop
                // event and closes this dialog.
                mCancelDownloadThreadForm.SetCancelThreadEvent(new CatEvent.CancelThreadEventHandler(this.CancelDownloadThreadEvent));

                // The firmware upgrade gets the same arrangement: an event pair, a completion
                // callback and its own dialog.
                mEventStopUpgradeThread = new ManualResetEvent(false);
                mEventUpgradeThreadStopped = new ManualResetEvent(false);

                mUpgradeThreadFinished = new UpgradeThreadFinished(this.UpgradeComplete);

                mCancelUpgradeThreadForm = new CancelThreadForm.CancelThreadForm();
                mCancelUpgradeThreadForm.SetTaskName("Upgrading Unit");
                mCancelUpgradeThreadForm.SetCancelThreadEvent(new CatEvent.CancelThreadEventHandler(this.CancelUpgradeThreadEvent));

                // The GPS message job repeats the pattern with its own events, callback and
                // dialog.
                mEventStopGpsMessageThread = new ManualResetEvent(false);
                mEventGpsMessageThreadStopped = new ManualResetEvent(false);

                mGpsMessageThreadFinished = new GpsMessageThreadFinished(this.GpsMessageComplete);

                mCancelGpsMessageThreadForm = new CancelThreadForm.CancelThreadForm();
                mCancelGpsMessageThreadForm.SetTaskName("GPS Message");
                mCancelGpsMessageThreadForm.SetCancelThreadEvent(new CatEvent.CancelThreadEventHandler(this.CancelGpsMessageThreadEvent));

                // This is the default message kind. The GPS reset button sets the same value
                // before each run.
                mGpsMessage = CatManager.GpsMessage.GpsMessage.GpsMessageType.GPS_RESET;

                // User painting, optimized double buffering and painting only in WM_PAINT cut
                // flicker when whole panels are enabled and repopulated.
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);

                // The three depth-unit captions are looked up once, each with an English fallback.
                string mUnitsNoneText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.UnitsNoneRadioButton.Text", "None");
                string mUnitsImperialText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.UnitsImperialRadioButton.Text", "Imperial");
                string mUnitsMetricText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.UnitsMetricRadioButton.Text", "Metric");

                // Each item carries its DepthUnits value as an int. PopulateScreen selects by
                // comparing this Value with the device setting, and the selection handler casts it
                // back. The captions are read only here, so SetLanguages does not relabel these
                // items.
                mUnitsComboBox.Items.Add(new ComboBoxOptionItem(mUnitsNoneText, (int)CatCommon.ConfigurationData.ConfigurationData.DepthUnits.NONE));
                mUnitsComboBox.Items.Add(new ComboBoxOptionItem(mUnitsImperialText, (int)CatCommon.ConfigurationData.ConfigurationData.DepthUnits.IMPERIAL));
                mUnitsComboBox.Items.Add(new ComboBoxOptionItem(mUnitsMetricText, (int)CatCommon.ConfigurationData.ConfigurationData.DepthUnits.METRIC));

                // This runs after the combo items exist but does not touch them.
                SetLanguages(this, new EventArgs());
                
                // No display handler is registered yet. SetDisplayEvent sets this flag, and
                // UpgradeComplete raises the event only when it is true.
                mbCallback = false;
                // The control starts with every section disabled and placeholder values until
                // PopulateScreen runs.
                ClearScreen();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.ConfigurationForm", ex);
            }
        }

        void ConfigurationForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releases the components container, and with it the image list, tooltip and timers, then
        /// lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Reloads captions and tooltips from the language table, each with an English fallback.
        /// The constructor calls it, and its event-handler signature lets it also be attached to a
        /// language-change event.
        /// </summary>
        public void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                // Each lookup pairs a tag name with the English text used as its fallback. A tag
                // name must match its entry in the language table.
                mDownloadToolStripButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.DownloadToolStripButton.Text", "Update Configuration");
                mDownloadToolStripButton.ToolTipText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.DownloadToolStripButton.ToolTipText", "Update Configuration/Calibration Schedule");

                mGpsResetToolStripButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsResetToolStripButton.Text", "GPS Reset");
                mGpsResetToolStripButton.ToolTipText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsResetToolStripButton.ToolTipText", "Reset GPS");

                mStrikeAlertLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.StrikeAlertLabel.Text", "StrikeAlert™");
                mStrikeAlertEnabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.StrikeAlertEnabledRadioButton.Text", "Yes");
                mStrikeAlertDisabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.StrikeAlertDisabledRadioButton.Text", "No");
                mUnitsLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.UnitsLabel.Text", "Depth Units");
                mCalSafeEnabledLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalSafeEnabledLabel.Text", "CALSafe Enabled");
                mCalSafeEnabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalSafeEnabledRadioButton.Text", "Yes");
                mCalSafeDisabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalSafeDisabledRadioButton.Text", "No");
                mSwingWarningLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.SwingWarningLabel.Text", "SWING™ Warning");
                mSwingWarningEnabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.SwingWarningEnabledRadioButton.Text", "Yes");
                mSwingWarningDisabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.SwingWarningDisabledRadioButton.Text", "No");
                mBluetoothLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.BluetoothLabel.Text", "Bluetooth");
                mBluetoothEnabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.BluetoothEnabledRadioButton.Text", "Yes");
                mBluetoothDisabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.BluetoothDisabledRadioButton.Text", "No");
                mGpsLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsLabel.Text", "GPS");
                mGpsEnabledLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsEnabledLabel.Text", "Enabled");
                mGpsEnabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsEnabledRadioButton.Text", "Yes");
                mGpsDisabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsDisabledRadioButton.Text", "No");
                // The mm:ss in these captions is the form the two GPS scroll handlers write, for
                // example 2:05 for 125 seconds.
                mGpsLockSeekLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsLockSeekLabel.Text", "GPS Lock Seek (mm:ss)");
                mGpsRemainOnLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsRemainOnLabel.Text", "GPS Remain On (mm:ss)");
                mGpsSbasLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsSbasLabel.Text", "SBAS");
                mSbasEnabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.SbasEnabledRadioButton.Text", "Yes");
                mSbasDisabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.SbasDisabledRadioButton.Text", "No");
                mRtcShutdownLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.RtcShutdownLabel.Text", "RTC Shutdown");
                mRtcShutdownEnabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.RtcShutdownEnabledRadioButton.Text", "Yes");
                mRtcShutdownDisabledRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.RtcShutdownDisabledRadioButton.Text", "No");
                // This is the text of the upgrade link, which PopulateScreen shows only when the
                // product offers RTC shutdown but the unit's configuration lacks it.
                mDownloadSoftwareLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.DownloadSoftwareLabel.Text", "* Click Here to Upgrade Software to Enable RTC Shutdown");
                mConfigurationLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.ConfigurationLabel.Text", "Configuration");
                mFreeTextLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.FreeTextLabel.Text", "Text");
                mPlantNumberLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.PlantNumberLabel.Text", "Plant Number");
                mCalibrationLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalibrationLabel.Text", "Calibration Schedule");
                mCalibrationStartDateLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalibrationStartDateLabel.Text", "Calibration Start Date");
                // mCalSafeTrackBar_Scroll also writes this label and switches it to the overdue
                // text for a past date, so whichever of the two ran last decides the caption.
                mCalSafeRemainingLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalSafeRemainingLabel.Text", "Days Remaining : ");
                mCalSafeDateLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalSafeDateLabel.Text", "Calibration Due Date");
                mCalibrationEndDateLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalibrationEndDateLabel.Text", "Calibration End Date");

                // These lines put the format pattern itself into the three date labels, the same
                // placeholder ClearScreen shows. DateTimeEvent treats a label equal to the pattern
                // as holding no date. Calling this after PopulateScreen therefore shows the
                // pattern instead of the loaded dates until the next populate.
                CatCommon.CommonData.DateFormat format = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();

                mCalibrationStartDateValueLabel.Text = CommonData.Date.GetFormatString(format);
                mCalibrationEndDateValueLabel.Text = CommonData.Date.GetFormatString(format);
                mCalSafeEndDateValueLabel.Text = CommonData.Date.GetFormatString(format);

                // The 16 and 70 in these tooltip texts match the MaxLength set on the two boxes in
                // InitializeComponent.
                string plantNumberToolTipText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.PlantNumberRichTextBox.ToolTipText", "Enter Plant Number (Maximum 16 characters)");
                // SetToolTip replaces any earlier tip for the same control, so repeated language
                // changes do not stack tips.
                mToolTip.SetToolTip(mPlantNumberRichTextBox, plantNumberToolTipText);

                string freeTextToolTipText = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.FreeTextRichTextBox.ToolTipText", "Enter Free Text (Maximum 70 characters)");
                mToolTip.SetToolTip(mFreeTextRichTextBox, freeTextToolTipText);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.SetLanguages", ex);
            }
        }

        public void Open()
        {
        }

        public void Close()
        {
        }

        /// <summary>
        /// Reacts to a change of date format or time zone. A label still showing the old format
        /// pattern has no date loaded and simply gets the new pattern. Any other text is taken as a
        /// date in the old format and converted. string.Compare here is case-sensitive, so text
        /// that differs from the pattern only in case goes to the converter.
        /// </summary>
        public void DateTimeEvent(object source, CatEvent.DateTimeEventArgs e)
        {
            try
            {
                TimeZoneInfo oldTimeZone = CatCommon.Utilities.Utilities.GetTimeZoneFromString(e.mOldTimeZone);
                TimeZoneInfo newTimeZone = CatCommon.Utilities.Utilities.GetTimeZoneFromString(e.mNewTimeZone);

                // Each of the three labels is tested separately. A label still holding the old
                // pattern gets the new pattern, and one holding a date has that text reformatted.
                if (string.Compare(mCalibrationStartDateValueLabel.Text, CommonData.Date.GetFormatString(e.mOldFormat)) == 0)
                {
                    mCalibrationStartDateValueLabel.Text = CommonData.Date.GetFormatString(e.mNewFormat);
                }
                else
                {
                    // Precondition: the label was last written in e.mOldFormat. This holds when
                    // the registry format that PopulateScreen or the scroll handler used matches
                    // the event's old format.
                    string dt = CommonData.Date.ConvertStringDateFormat(mCalibrationStartDateValueLabel.Text,e.mOldFormat,e.mNewFormat);
                    mCalibrationStartDateValueLabel.Text = dt;
                }

                // The same test applies to the calibration end date.
                if (string.Compare(mCalibrationEndDateValueLabel.Text, CommonData.Date.GetFormatString(e.mOldFormat)) == 0)
                {
                    mCalibrationEndDateValueLabel.Text = CommonData.Date.GetFormatString(e.mNewFormat);
                }
                else
                {
                    string dt = CommonData.Date.ConvertStringDateFormat(mCalibrationEndDateValueLabel.Text, e.mOldFormat, e.mNewFormat);
                    mCalibrationEndDateValueLabel.Text = dt;
                }

                // The same test applies to the due date that the CalSafe slider writes.
                if (string.Compare(mCalSafeEndDateValueLabel.Text, CommonData.Date.GetFormatString(e.mOldFormat)) == 0)
                {
                    mCalSafeEndDateValueLabel.Text = CommonData.Date.GetFormatString(e.mNewFormat);
                }
                else
                {
                    string dt = CommonData.Date.ConvertStringDateFormat(mCalSafeEndDateValueLabel.Text, e.mOldFormat, e.mNewFormat);
                    mCalSafeEndDateValueLabel.Text = dt;
                }

                // The zone is only stored. The displayed dates are not shifted between zones.
                mTimeZoneInfo = newTimeZone;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.DateTimeEvent", ex);
            }
        }

        /// <summary>
        /// Returns the screen to its unpopulated state. Only control values change. Assigning a
        /// TrackBar Value does not raise Scroll, and no radio button is touched, so the settings in
        /// ConnectionManager are left alone. Zero is valid for all three track bars because their
        /// Minimum is 0.
        /// </summary>
        public void ClearScreen()
        {
            try
            {
                //
                // Device Details
                //

                mUnitsComboBox.Enabled = false;

                // The upgrade link stays hidden unless PopulateScreen finds a unit whose product
                // offers RTC shutdown but whose configuration lacks it.
                mDownloadSoftwareButton.Hide();
                mDownloadSoftwareLabel.Hide();

                // A disabled table panel disables every control inside it, so each section's
                // boxes, buttons and sliders go inert together.
                mUnitDetailsTableLayoutPanel.Enabled = false;

                //
                // Configuration
                //

                mConfigurationTableLayoutPanel.Enabled = false;

                //
                // GPS
                //

                mGpsTableLayoutPanel.Enabled = false;

                //
                // Calibration Schedule
                //

                mCalibrationTableLayoutPanel.Enabled = false;

                // Three characters fit within both MaxLength limits.
                mPlantNumberRichTextBox.Text = "...";
                mFreeTextRichTextBox.Text = "...";
                mCalSafeTrackBar.Value = 0;
                mGpsLockSeekTrackBar.Value = 0;
                mGpsRemainOnTrackBar.Value = 0;
                // The m:ss labels keep this placeholder until a GPS Scroll handler rewrites them.
                mGpsLockSeekValueLabel.Text = "...";
                mGpsRemainOnValueLabel.Text = "...";
                CatCommon.CommonData.DateFormat format = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();
                mCalibrationStartDateValueLabel.Text = CommonData.Date.GetFormatString(format);
                mCalibrationEndDateValueLabel.Text = CommonData.Date.GetFormatString(format);
                mCalSafeEndDateValueLabel.Text = CommonData.Date.GetFormatString(format);
                // The caption is reset because the scroll handler may have switched it to the
                // overdue text. The colours that handler set are left as they are.
                mCalSafeRemainingLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalSafeRemainingLabel.Text", "Days Remaining : ");
                mCalSafeRemainingDaysLabel.Text = "...";
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.ClearScreen", ex);
            }
        }

        /// <summary>
        /// Loads the device header into the controls. Checking a radio button or selecting a combo
        /// item raises its handler, which writes the value back into CurrentConfigurationSettings.
        /// So for a feature the device lacks, this method also forces the stored setting off. A
        /// radio handler fires only when the checked state actually changes. Any exception is
        /// logged, and the rest of the method is skipped, leaving later sections as they were.
        /// </summary>
        public void PopulateScreen()
        {
            try
            {
                //
                // Device Details
                //

                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4GPSBT)
                {
                    // Only Tiger turns GPS reset on here, and nothing in this method turns it off
                    // again.
                    mGpsResetToolStripButton.Enabled = true;
                }

                // Most features below follow one pattern. CurrentConfiguration says whether the
                // unit has the feature, and CurrentConfigurationSettings holds the stored choice.
                // With the feature, the controls are enabled and the stored choice is checked.
                // Without it, the controls are greyed and No is checked.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.StrikeAlert == CatCommon.ConfigurationData.ConfigurationData.StrikeAlert.ENABLED)
                {
                    mStrikeAlertEnabledPanel.Enabled = true;

                    mStrikeAlertLabel.Enabled = true;

                    // The setting holds ENABLED/DISABLED, as the two StrikeAlert radio handlers
                    // write it.
                    if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert == CatCommon.ConfigurationData.ConfigurationData.StrikeAlert.ENABLED)
                    {
                        mStrikeAlertEnabledRadioButton.Checked = true;
                    }
                    else
                    {
                        mStrikeAlertDisabledRadioButton.Checked = true;
                    }
                }
                else
                {
                    mStrikeAlertEnabledPanel.Enabled = false;
                    mStrikeAlertLabel.Enabled = false;
                    // Checking No raises the disabled handler, which stores
                    // StrikeAlert.DISABLED.
                    mStrikeAlertDisabledRadioButton.Checked = true;
                }

                // A NONE capability greys the combo. Any other value enables it.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DepthUnits != CatCommon.ConfigurationData.ConfigurationData.DepthUnits.NONE)
                {
                    mUnitsComboBox.Enabled = true;

                    mUnitsLabel.Enabled = true;

                    // Selecting the matching item raises SelectedIndexChanged, which stores the
                    // same value back. If no item matches, the previous selection is left in
                    // place.
                    foreach (ComboBoxOptionItem comboBoxOptionItem in mUnitsComboBox.Items)
                    {
                        // Item Values hold DepthUnits as int, so the stored enum is cast before
                        // comparing.
                        if (comboBoxOptionItem.Value == (int)ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.DepthUnits)
                        {
                            mUnitsComboBox.SelectedItem = comboBoxOptionItem;
                            break;
                        }
                    }
                }
                else
                {
                    // The selection is still made when the device has no depth units, so the
                    // disabled combo shows the stored value.
                    foreach (ComboBoxOptionItem comboBoxOptionItem in mUnitsComboBox.Items)
                    {
                        if (comboBoxOptionItem.Value == (int)ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.DepthUnits)
                        {
                            mUnitsComboBox.SelectedItem = comboBoxOptionItem;
                            break;
                        }
                    }

                    mUnitsComboBox.Enabled = false;

                    mUnitsLabel.Enabled = false;
                }

                //
                // Configuration
                //

                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.CalSafe == CatCommon.ConfigurationData.ConfigurationData.CalSafe.ENABLED)
                {
                    // The whole calibration table follows the unit's capability. The Yes/No pair
                    // inside it toggles only the slider.
                    mCalibrationTableLayoutPanel.Enabled = true;

                    if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.CalSafe == CatCommon.ConfigurationData.ConfigurationData.CalSafe.ENABLED)
                    {
                        mCalSafeEnabledRadioButton.Checked = true;
                    }
                    else
                    {
                        mCalSafeDisabledRadioButton.Checked = true;
                    }
                }
                else
                {
                    mCalibrationTableLayoutPanel.Enabled = false;
                    // Checking No disables the slider through the CalSafe No handler. If No was
                    // already checked, CheckedChanged does not fire and the slider keeps its
                    // earlier Enabled state.
                    mCalSafeDisabledRadioButton.Checked = true;
                }

                // The SWING warning switch follows the common capability and stored-choice
                // pattern.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.SwingWarning == CatCommon.ConfigurationData.ConfigurationData.SwingWarning.ENABLED)
                {
                    mSwingWarningEnabledPanel.Enabled = true;

                    mSwingWarningLabel.Enabled = true;

                    if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.SwingWarning == CatCommon.ConfigurationData.ConfigurationData.SwingWarning.ENABLED)
                    {
                        mSwingWarningEnabledRadioButton.Checked = true;
                    }
                    else
                    {
                        mSwingWarningDisabledRadioButton.Checked = true;
                    }
                }
                else
                {
                    mSwingWarningEnabledPanel.Enabled = false;
                    mSwingWarningLabel.Enabled = false;
                    mSwingWarningDisabledRadioButton.Checked = true;
                }

                // The Bluetooth switch follows the same pattern.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Bluetooth == CatCommon.ConfigurationData.ConfigurationData.Bluetooth.ENABLED)
                {
                    mBluetoothEnabledPanel.Enabled = true;

                    mBluetoothLabel.Enabled = true;

                    if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.Bluetooth == CatCommon.ConfigurationData.ConfigurationData.Bluetooth.ENABLED)
                    {
                        mBluetoothEnabledRadioButton.Checked = true;
                    }
                    else
                    {
                        mBluetoothDisabledRadioButton.Checked = true;
                    }
                }
                else
                {
                    mBluetoothEnabledPanel.Enabled = false;
                    mBluetoothLabel.Enabled = false;
                    mBluetoothDisabledRadioButton.Checked = true;
                }

                // The lock-seek, remain-on and SBAS controls are toggled by the GPS radio handlers
                // this section triggers, not by this method directly.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.GPS == CatCommon.ConfigurationData.ConfigurationData.GPS.ENABLED)
                {
                    mGpsEnabledPanel.Enabled = true;

                    mGpsEnabledLabel.Enabled = true;

                    if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPS == CatCommon.ConfigurationData.ConfigurationData.GPS.ENABLED)
                    {
                        mGpsEnabledRadioButton.Checked = true;
                    }
                    else
                    {
                        mGpsDisabledRadioButton.Checked = true;
                    }

                    #region GPS Values

                    // A value outside the track bar range of 0 to 1800 seconds throws, which ends
                    // PopulateScreen in the catch below. Setting Value does not raise Scroll, so
                    // the handler is called by hand to refresh the m:ss label and write the value
                    // back to the settings.
                    mGpsLockSeekTrackBar.Value = (int)ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPSLockSeekPeriod;
                    mGpsLockSeekTrackBar_Scroll(null, null);

                    mGpsRemainOnTrackBar.Value = (int)ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPSRemainOnPeriod;
                    // Null sender and args are accepted because both handlers read only their
                    // track bars.
                    mGpsRemainOnTrackBar_Scroll(null, null);

                    #endregion
                }
                else
                {
                    // The GPS track bars keep whatever values they already had. The disabled
                    // handler only greys them out.
                    mGpsEnabledPanel.Enabled = false;
                    mGpsEnabledLabel.Enabled = false;
                    // If No was already checked before this populate, its handler does not run
                    // again, and the GPS sliders keep the Enabled state from that earlier change.
                    mGpsDisabledRadioButton.Checked = true;
                }

                // Cat5 hardware always supports RTC shutdown. Other hardware supports it when the
                // unit's schema version is at least the threshold read from the web service system
                // record.
                bool bShutdownSupported = false;

                // Hardware value C6748 sets the flag without consulting the web service.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware == CatCommon.ConfigurationData.ConfigurationData.Hardware.C6748)
                {
                    bShutdownSupported = true;
                }
                else
                {
                    string kickOffVersionText = string.Empty;
                    string kickOffVersionValue = string.Empty;
                    float kickOffVersionFloat = 0.0f;

                    // A return of -1 leaves the threshold at 0, so every version counts as
                    // supported. Invariant culture keeps the decimal point independent of the PC's
                    // locale. A value that does not parse throws and ends the method.
                    if (CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetSystemRecord("C6747_RTC_SHUTDOWN_AVAILABLE", ref kickOffVersionValue, ref kickOffVersionText) != -1)
                    {
                        kickOffVersionFloat = Convert.ToSingle(kickOffVersionValue, System.Globalization.CultureInfo.InvariantCulture);
                    }

                    // Minor is padded to two digits so versions compare as decimals. Major 3,
                    // Minor 5 gives 3.05, and Minor 10 gives 3.10, which is greater. Without
                    // padding, 3.5 would rank above 3.10.
                    string currentVersion = string.Format("{0}.{1}", ConnectionManager.ConnectionManager.Instance.UnitSchema.Major, ConnectionManager.ConnectionManager.Instance.UnitSchema.Minor.ToString("D2"));
                    // Both sides go through Convert.ToSingle with the invariant culture. So a
                    // threshold string "4.02" and unit version 4.02 parse to the same float and
                    // pass the >= test.
                    float currentVersionFloat = Convert.ToSingle(currentVersion, System.Globalization.CultureInfo.InvariantCulture);

                    bShutdownSupported = ((currentVersionFloat >= kickOffVersionFloat) ? true : false);
                }

                // RTC shutdown controls are offered on Cat85 only when the version check passed,
                // and always on SuperCat1 and Tiger.
                if (((ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4LOGGING) && (bShutdownSupported))
               || (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4BT)
               || (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.ProductType == CatCommon.ConfigurationData.ConfigurationData.ProductType.CAT4GPSBT))
                {
                    // The panel is enabled even when its Yes/No buttons are disabled below,
                    // because it also holds the upgrade link and button, which must stay
                    // clickable.
                    mRtcShutdownEnabledPanel.Enabled = true;
                    if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.RtcShutdown == CatCommon.ConfigurationData.ConfigurationData.RtcShutdown.ENABLED)
                    {
                        mRtcShutdownEnabledRadioButton.Enabled = true;
                        mRtcShutdownDisabledRadioButton.Enabled = true;

                        // With shutdown present, the label and both buttons become usable, and the
                        // stored choice selects one of them.
                        mRtcShutdownLabel.Enabled = true;

                        if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.RtcShutdown == CatCommon.ConfigurationData.ConfigurationData.RtcShutdown.ENABLED)
                        {
                            mRtcShutdownEnabledRadioButton.Checked = true;
                        }
                        else
                        {
                            mRtcShutdownDisabledRadioButton.Checked = true;
                        }
                    }
                    else
                    {
                        // The product can do RTC shutdown but this unit's configuration does not
                        // have it. The choice is locked to No and the upgrade link is shown.
                        mRtcShutdownEnabledRadioButton.Enabled = false;
                        mRtcShutdownDisabledRadioButton.Enabled = false;
                        mRtcShutdownLabel.Enabled = false;

                        // This runs after the buttons are disabled. Setting Checked in code on a
                        // disabled RadioButton still raises CheckedChanged, so the stored value
                        // becomes DISABLED.
                        mRtcShutdownDisabledRadioButton.Checked = true;

                        // These are shown only here, and ClearScreen hides them again before the
                        // next populate.
                        mDownloadSoftwareButton.Show();
                        mDownloadSoftwareLabel.Show();
                    }
                }
                else
                {
                    // Checking No raises the disabled handler, which stores RtcShutdown.DISABLED.
                    mRtcShutdownDisabledRadioButton.Checked = true;

                    // The buttons' own Enabled flags stay as an earlier run left them. The
                    // disabled panel greys them in any case.
                    mRtcShutdownEnabledPanel.Enabled = false;
                    mRtcShutdownLabel.Enabled = false;
                }

                //
                // Other Configuration
                //

                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.Schema == 49374)
                {
                    // 49374 is the schema value mDownloadToolStripButton_Click writes. In that
                    // layout each 16-bit word is one UTF-16 code unit. Trailing NUL padding from
                    // the fixed-length arrays is trimmed.
                    byte[] bytes = Utility.Utilities.ConvertArrayU16toU8(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.PlantNumber);
                    // Encoding.Unicode is UTF-16 little-endian, the same encoding
                    // mDownloadToolStripButton_Click uses when it writes these arrays.
                    mPlantNumberRichTextBox.Text = System.Text.Encoding.Unicode.GetString(bytes).Trim('\0');

                    bytes = Utility.Utilities.ConvertArrayU16toU8(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.FreeText);
                    mFreeTextRichTextBox.Text = System.Text.Encoding.Unicode.GetString(bytes).Trim('\0');
                }
                else
                {
                    // In the other layout, the record is flattened to 32-bit words and reread as
                    // OldUnitUserInformation, whose text fields are ASCII bytes. The word count is
                    // the record length in bytes divided by 4.
                    UInt32[] bytes = new UInt32[CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation.Length / 4];
                    // The word array must be sized before ConvertToArray fills it from the current
                    // record.
                    CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation.ConvertToArray(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation, ref bytes);

                    CatCommon.ConfigurationData.ConfigurationData.OldUnitUserInformation oldUserInformation = new CatCommon.ConfigurationData.ConfigurationData.OldUnitUserInformation();
                    // ConvertToRecord reads the same words back using the older field layout.
                    CatCommon.ConfigurationData.ConfigurationData.OldUnitUserInformation.ConvertToRecord(bytes, ref oldUserInformation);

                    // Encoding.ASCII turns any byte above 0x7F into '?', so only 7-bit characters
                    // reach ConvertAsciiToUnicode.
                    string plantText = System.Text.Encoding.ASCII.GetString(oldUserInformation.PlantNumber).Trim('\0');
                    string plantUnicodeText = CatCommon.Utilities.Utilities.ConvertAsciiToUnicode(plantText);
                    string freeText = System.Text.Encoding.ASCII.GetString(oldUserInformation.FreeText).Trim('\0');
                    string freeUnicodeText = CatCommon.Utilities.Utilities.ConvertAsciiToUnicode(freeText);

                    // The free text box allows 70 characters, so longer old text must be cut.
                    // Accepting keeps the first 70. Declining sets Status false and returns before
                    // the SBAS, calibration and enable-all steps, so those sections keep their
                    // previous state.
                    if (freeUnicodeText.Length > 70)
                    {
                        string message1 = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.FreeTextTooLong", "Your Free Text field is too long and will" + Environment.NewLine + "automatically be clipped to 70 characters" + Environment.NewLine + Environment.NewLine + "Do you want to continue?");
                        string caption1 = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");
                        // The prompt is modal on the UI thread, so PopulateScreen waits here until
                        // the user answers.
                        DialogResult result1 = MessageBox.Show(message1, caption1, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (result1 == System.Windows.Forms.DialogResult.Yes)
                        {
                            freeUnicodeText = freeUnicodeText.Remove(70);
                        }
                        else
                        {
                            // UpgradeComplete reads the same Status flag on the shared
                            // ConfigurationFormData instance.
                            ConfigurationFormData.ConfigurationFormData.Instance.Status = false;
                            return;
                        }
                    }

                    // The converted text is only displayed here. The device record changes layout
                    // when the next write stores it with the Unicode schema.
                    mPlantNumberRichTextBox.Text = plantUnicodeText;
                    mFreeTextRichTextBox.Text = freeUnicodeText;
                }

                // When SBAS cannot be disabled, Yes is forced and the No button is disabled,
                // whatever the stored value. Checking a button raises its handler, which sets
                // NewSbasEnabled.
                ConnectionManager.ConnectionManager c = ConnectionManager.ConnectionManager.Instance;
                (c.OldSbasEnabled || !c.IsSbasDisableable ? mSbasEnabledRadioButton : mSbasDisabledRadioButton).Checked = true;
                // Only the No button can be locked out. The Yes button's Enabled flag is never
                // changed here.
                mSbasDisabledRadioButton.Enabled = c.IsSbasDisableable;

                //
                // Calibration Schedule
                //

                TimeSpan ts = ConnectionManager.ConnectionManager.Instance.CalSafeData.CalibrationValidToDate.Date - ConnectionManager.ConnectionManager.Instance.CalSafeData.DispatchDate.Date;
                // The slider range is the calibration period in whole days from dispatch to the
                // valid-to date, with times of day dropped. Example: dispatch on 1 Jan and
                // valid-to on 31 Dec of a non-leap year give a maximum of 364.
                int trackBarMax = ts.Days;

                // The format is read from the registry on each populate, so the labels match the
                // current user setting.
                CatCommon.CommonData.DateFormat format = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();

                CommonData.Date startDate = new CommonData.Date(ConnectionManager.ConnectionManager.Instance.CalSafeData.DispatchDate);
                mCalibrationStartDateValueLabel.Text = startDate.ConvertDateToString(format);

                CommonData.Date calDate = new CommonData.Date(ConnectionManager.ConnectionManager.Instance.CalSafeData.CalibrationValidToDate);
                mCalibrationEndDateValueLabel.Text = calDate.ConvertDateToString(format);

                CommonData.Date calSafeDate = new CommonData.Date(ConnectionManager.ConnectionManager.Instance.CalSafeData.CalSafeDate);
                mCalSafeEndDateValueLabel.Text = calSafeDate.ConvertDateToString(format);

                mCalSafeTrackBar.Minimum = 0;
                // Example: a 364-day period gives a range of 0..364. If valid-to equals dispatch,
                // the range is 0..0, the slider cannot move and TickFrequency becomes 0.
                mCalSafeTrackBar.Maximum = trackBarMax;

                // The slider position is the due date's offset from dispatch, clamped into
                // 0..trackBarMax. Example: with a maximum of 364, a due date 400 days after
                // dispatch gives 364, and one before dispatch gives 0.
                TimeSpan ts2 = ConnectionManager.ConnectionManager.Instance.CalSafeData.CalSafeDate.Date - ConnectionManager.ConnectionManager.Instance.CalSafeData.DispatchDate.Date;
                // Both dates are midnights, so TotalDays is a whole number and the int cast loses
                // nothing.
                int trackBarVal = (int)ts2.TotalDays;

                if (trackBarVal < 0)
                {
                    trackBarVal = 0;
                }

                if (trackBarVal > trackBarMax)
                {
                    trackBarVal = trackBarMax;
                }

                mCalSafeTrackBar.Value = trackBarVal;
                // There is one tick per tenth of the range, e.g. 364 / 10 = 36 by integer
                // division. TickStyle is None, so no ticks are drawn.
                mCalSafeTrackBar.TickFrequency = (trackBarMax / 10);
                // Called by hand because setting Value does not raise Scroll. It also rewrites
                // CalSafeDate as dispatch plus the slider value, so a clamped position replaces
                // the stored due date.
                mCalSafeTrackBar_Scroll(null, null);

                //
                // Enable All...
                //

                mUnitDetailsTableLayoutPanel.Enabled = true;
                // Reached only when every step above completed without an exception or an early
                // return.
                mConfigurationTableLayoutPanel.Enabled = true;
                mGpsTableLayoutPanel.Enabled = true;
                mDownloadToolStripButton.Enabled = true;
            }
            catch (Exception ex)
            {
                // Sections not yet reached keep the disabled state ClearScreen gave them, if it
                // ran first.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.PopulateScreen", ex);
            }
        }

        /// <summary>
        /// Completion callback for the write. Closing the dialog lets ShowDialog in
        /// RunDownloadThread return.
        /// </summary>
        void DownloadComplete()
        {
            try
            {
                // Closing ends the modal loop in RunDownloadThread. Unlike an upgrade, a finished
                // write does not reload the screen.
                mCancelDownloadThreadForm.Close();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.DownloadComplete", ex);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Copies both text boxes into the fixed-size user-information arrays, marks the record
        /// with the Unicode schema, then starts the write. Text longer than an array throws before
        /// the thread starts, and the exception is only logged.
        /// </summary>
        private void mDownloadToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Save User Input
                // Device Plant Number

                byte[] plantNumberBytes = System.Text.Encoding.Unicode.GetBytes(mPlantNumberRichTextBox.Text);
                // The UTF-16 bytes are regrouped into 16-bit words, one per code unit. Example:
                // "AB12" gives 8 bytes and 4 words. The remaining words up to PlantNumberLength
                // are then set to zero.
                UInt16[] plantNumberU16 = CatCommon.Utilities.Utilities.ConvertArrayU8toU16(plantNumberBytes);

                // Words are copied from index 0 into the PlantNumber array of the current settings
                // record, which is changed in place.
                for (int i = 0; i < plantNumberU16.Length; i++)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.PlantNumber[i] = plantNumberU16[i];
                }
                // Zero-filling clears leftovers from a longer previous value. PopulateScreen trims
                // these NULs on the next read.
                for (int i = plantNumberU16.Length; i < CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation.PlantNumberLength; i++)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.PlantNumber[i] = 0x0000;
                }

                // Device Free Text

                byte[] freeTextBytes = System.Text.Encoding.Unicode.GetBytes(mFreeTextRichTextBox.Text);
                // Example: 70 typed characters give 140 bytes and 70 words. A shorter text leaves
                // the remaining words to the zero-fill below.
                UInt16[] freeTextU16 = CatCommon.Utilities.Utilities.ConvertArrayU8toU16(freeTextBytes);

                for (int i = 0; i < freeTextU16.Length; i++)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.FreeText[i] = freeTextU16[i];
                }
                // The same zero-fill as the plant number, up to FreeTextLength.
                for (int i = freeTextU16.Length; i < CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation.FreeTextLength; i++)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.FreeText[i] = 0x0000;
                }

                // Make sure the Schema is the new unicode one

                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.UserInformation.Schema = 49374;

                // Run the Thread..

                RunDownloadThread();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mDownloadToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Starts the write on a worker thread and blocks in the modal cancel dialog until
        /// DownloadComplete or the cancel button closes it.
        /// </summary>
        void RunDownloadThread()
        {
            try
            {
                // A cancelled worker may still be running; a second one would reset its events.
                if (IsThreadRunning())
                {
                    // Returning here also skips ShowDialog, so the click has no visible effect
                    // while another job runs.
                    return;
                }

                // A ManualResetEvent stays signalled until reset, so both are cleared here.
                // Otherwise a signal left from the previous run would reach the new thread at
                // once.
                mEventStopDownloadThread.Reset();
                mEventDownloadThreadStopped.Reset();

                // Each run needs a new Thread, because a Thread cannot be restarted once it has
                // ended.
                mDownloadThread = new Thread(new ThreadStart(DownloadThreadFunction));
                mDownloadThread.Name = "Download Thread";
                // Start must come before ShowDialog, because ShowDialog does not return until the
                // dialog is closed.
                mDownloadThread.Start();

                // The modal loop keeps pumping messages, so the dialog's cancel button and other
                // UI events still run while the caller waits here.
                mCancelDownloadThreadForm.ShowDialog();
            }
            catch (ObjectDisposedException ex)
            {
                // A disposed dialog cannot be shown again, so a new instance replaces it and is
                // shown.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.RunDownloadThread", ex);
                mCancelDownloadThreadForm = new CancelThreadForm.CancelThreadForm();
                mCancelDownloadThreadForm.ShowDialog();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mDownloadToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The process receives the stop/stopped events and this form.
        /// </summary>
        void DownloadThreadFunction()
        {
            // Run is called synchronously, so the worker ends when Run returns, and
            // IsThreadRunning then reports false.
            CatManager.ConfigurationForm.ConfigurationDownloadProcess.ConfigurationDownloadProcess configurationDownloadProcess = new CatManager.ConfigurationForm.ConfigurationDownloadProcess.ConfigurationDownloadProcess(mEventStopDownloadThread, mEventDownloadThreadStopped, this);
            configurationDownloadProcess.Run();
        }

        /// <summary>
        /// Cancelling closes the modal dialog, which lets the blocked ShowDialog call return.
        /// </summary>
        void CancelDownloadThreadEvent(object sender, EventArgs e)
        {
            StopDownloadThread();
        }

        /// <summary>
        /// Wired to the upgrade dialog's cancel button in the constructor.
        /// </summary>
        void CancelUpgradeThreadEvent(object sender, EventArgs e)
        {
            StopUpgradeThread();
        }

        /// <summary>
        /// Wired to the GPS message dialog's cancel button in the constructor.
        /// </summary>
        void CancelGpsMessageThreadEvent(object sender, EventArgs e)
        {
            StopGpsMessageThread();
        }

        /// <summary>
        /// Sets the stop event before closing the dialog, and waits for neither. The worker can
        /// still be alive after this returns, which is why each start checks IsThreadRunning.
        /// </summary>
        void StopDownloadThread()
        {
            mEventStopDownloadThread.Set();
            mCancelDownloadThreadForm.Close();
        }

        /// <summary>
        /// The same stop-then-close order for the upgrade worker.
        /// </summary>
        void StopUpgradeThread()
        {
            mEventStopUpgradeThread.Set();
            mCancelUpgradeThreadForm.Close();
        }

        /// <summary>
        /// The same stop-then-close order for the GPS message worker.
        /// </summary>
        void StopGpsMessageThread()
        {
            mEventStopGpsMessageThread.Set();
            mCancelGpsMessageThreadForm.Close();
        }

        /// <summary>
        /// True while any of the three workers is alive. A null thread means that task has never
        /// been started.
        /// </summary>
        bool IsThreadRunning()
        {
            // Example: if the write has finished but the upgrade thread is alive, the second test
            // fails and true is returned.
            if ((mDownloadThread == null) || (mDownloadThread.IsAlive == false))
            {
                if ((mUpgradeThread == null) || (mUpgradeThread.IsAlive == false))
                {
                    if ((mGpsMessageThread == null) || (mGpsMessageThread.IsAlive == false))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Wired to CheckedChanged in InitializeComponent. PopulateScreen also triggers it by
        /// setting Checked in code.
        /// </summary>
        private void mStrikeAlertEnabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking the partner button also raises CheckedChanged, so each handler of a
                // Yes/No pair writes only when its own button becomes checked.
                if (mStrikeAlertEnabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert = CatCommon.ConfigurationData.ConfigurationData.StrikeAlert.ENABLED;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mStrikeAlertEnabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mStrikeAlertDisabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mStrikeAlertDisabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert = CatCommon.ConfigurationData.ConfigurationData.StrikeAlert.DISABLED;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mStrikeAlertDisabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast needs a selected item. With none, the null reference is logged and
                // nothing is stored.
                ComboBoxOptionItem comboBoxOptionItem = (ComboBoxOptionItem)mUnitsComboBox.SelectedItem;
                // The cast back to the enum does not validate the number. The three items carry
                // defined members.
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.DepthUnits = (CatCommon.ConfigurationData.ConfigurationData.DepthUnits)comboBoxOptionItem.Value;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mUnitsComboBox_SelectedIndexChanged", ex);
            }
        }

        private void mCalSafeEnabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The due-date slider is editable only while CALSafe is on.
                if (mCalSafeEnabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.CalSafe = CatCommon.ConfigurationData.ConfigurationData.CalSafe.ENABLED;
                    // The slider also lies inside the calibration table, so it is usable only
                    // while that panel is enabled as well.
                    mCalSafeTrackBar.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mCalSafeEnabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mCalSafeDisabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mCalSafeDisabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.CalSafe = CatCommon.ConfigurationData.ConfigurationData.CalSafe.DISABLED;
                    // A disabled slider keeps its Value, and the due date already stored in
                    // CalSafeData is not changed here.
                    mCalSafeTrackBar.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mCalSafeEnabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mSwingWarningEnabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mSwingWarningEnabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.SwingWarning = CatCommon.ConfigurationData.ConfigurationData.SwingWarning.ENABLED;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mSwingWarningEnabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mSwingWarningDisabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mSwingWarningDisabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.SwingWarning = CatCommon.ConfigurationData.ConfigurationData.SwingWarning.DISABLED;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mSwingWarningDisabledRadioButton_CheckedChanged", ex);
            }
        }
        
        private void mBluetoothEnabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mBluetoothEnabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.Bluetooth = CatCommon.ConfigurationData.ConfigurationData.Bluetooth.ENABLED;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mBluetoothEnabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mBluetoothDisabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mBluetoothDisabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.Bluetooth = CatCommon.ConfigurationData.ConfigurationData.Bluetooth.DISABLED;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mBluetoothDisabledRadioButton_CheckedChanged", ex);
            }
        }
        
        private void mGpsEnabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The lock-seek, remain-on and SBAS controls follow this switch.
                if (mGpsEnabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPS = CatCommon.ConfigurationData.ConfigurationData.GPS.ENABLED;

                    mGpsLockSeekLabel.Enabled = true;
                    mGpsLockSeekWarningLabel.Enabled = true;
                    mGpsLockSeekTrackBar.Enabled = true;
                    mGpsRemainOnLabel.Enabled = true;
                    mGpsRemainOnWarningLabel.Enabled = true;
                    mGpsRemainOnTrackBar.Enabled = true;
                    mGpsSbasLabel.Enabled = true;
                    // Enabling the panel does not re-enable the SBAS No button when PopulateScreen
                    // disabled it, because that button's own Enabled stays false.
                    mSbasEnabledPanel.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsEnabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mGpsDisabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mGpsDisabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPS = CatCommon.ConfigurationData.ConfigurationData.GPS.DISABLED;

                    mGpsLockSeekLabel.Enabled = false;
                    mGpsLockSeekWarningLabel.Enabled = false;
                    mGpsLockSeekTrackBar.Enabled = false;
                    mGpsRemainOnLabel.Enabled = false;
                    mGpsRemainOnWarningLabel.Enabled = false;
                    mGpsRemainOnTrackBar.Enabled = false;
                    mGpsSbasLabel.Enabled = false;
                    // Disabling the panel greys both SBAS buttons. NewSbasEnabled keeps whatever
                    // was last chosen.
                    mSbasEnabledPanel.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsDisabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mSbasEnabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mSbasEnabledRadioButton.Checked)
                {
                    // Unlike the other switches, SBAS is stored in
                    // ConnectionManager.NewSbasEnabled, not in CurrentConfigurationSettings.
                    ConnectionManager.ConnectionManager.Instance.NewSbasEnabled = true;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mSbasEnabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mSbasDisabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mSbasDisabledRadioButton.Checked)
                {
                    ConnectionManager.ConnectionManager.Instance.NewSbasEnabled = false;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mSbasDisabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mGpsLockSeekTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                // The track bar value is in seconds. Example: 125 gives 2 minutes and 5 seconds,
                // shown as "2:05". The same value is stored as the lock-seek period.
                int minutes = (mGpsLockSeekTrackBar.Value / 60);
                // This is the remainder after whole minutes, equal to Value % 60.
                int seconds = (mGpsLockSeekTrackBar.Value - (minutes * 60));

                // Minutes are not padded and seconds are padded to two digits. For example, 1800
                // gives 30:00 and 59 gives 0:59.
                mGpsLockSeekValueLabel.Text = string.Format("{0}:{1}", minutes.ToString(), seconds.ToString("D2"));

                // The UInt32 cast is lossless because the range is 0..1800.
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPSLockSeekPeriod = (UInt32)mGpsLockSeekTrackBar.Value;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsLockSeekTrackBar_Scroll", ex);
            }
        }

        private void mGpsRemainOnTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                // This uses the same m:ss split as the lock-seek bar. The value is stored as the
                // remain-on period.
                int minutes = (mGpsRemainOnTrackBar.Value / 60);
                int seconds = (mGpsRemainOnTrackBar.Value - (minutes * 60));

                mGpsRemainOnValueLabel.Text = string.Format("{0}:{1}", minutes.ToString(), seconds.ToString("D2"));

                // Remain-on is stored independently, and nothing here ties it to the lock-seek
                // period.
                ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPSRemainOnPeriod = (UInt32)mGpsRemainOnTrackBar.Value;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsRemainOnTrackBar_Scroll", ex);
            }
        }

        /// <summary>
        /// The user can reach this only when PopulateScreen found the capability and enabled both
        /// buttons.
        /// </summary>
        private void mRtcShutdownEnabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mRtcShutdownEnabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.RtcShutdown = CatCommon.ConfigurationData.ConfigurationData.RtcShutdown.ENABLED;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mRtcShutdownEnabledRadioButton_CheckedChanged", ex);
            }
        }

        private void mRtcShutdownDisabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mRtcShutdownDisabledRadioButton.Checked == true)
                {
                    ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.RtcShutdown = CatCommon.ConfigurationData.ConfigurationData.RtcShutdown.DISABLED;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mRtcShutdownDisabledRadioButton_CheckedChanged", ex);
            }
        }

        private void ConfigurationForm_MouseEnter(object sender, EventArgs e)
        {
            // Focus follows the pointer onto the control and its tool strip, so the key shortcuts
            // in ConfigurationForm_KeyDown can be received.
            this.Focus();
        }

        private void mToolStrip_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void ConfigurationForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+F2 opens help for this screen's Tag and Ctrl+F3 shows the Tag. The Tag is
                // set in InitializeComponent.
                if (e.Control == true)
                {
                    if (e.KeyCode == Keys.F2)
                    {
                        Utility.Utilities.LaunchHelp(this.Tag.ToString());
                        // Handled stops the key from being processed further by the control.
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        // Shows the raw Tag string, the same key that Ctrl+F2 passes to
                        // LaunchHelp.
                        MessageBox.Show(this.Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.ConfigurationForm_KeyDown", ex);
            }
        }

        private void mDownloadSoftwareButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The icon button and the link label share one upgrade path.
                mDownloadSoftwareLabel_Click(sender, e);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mDownloadSoftwareLabel_Click", ex);
            }
        }

        /// <summary>
        /// Starts the firmware upgrade on its own worker and blocks in the modal upgrade dialog
        /// until UpgradeComplete or cancel closes it.
        /// </summary>
        private void mDownloadSoftwareLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // The upgrade follows the same one-job-at-a-time rule as the write and the GPS
                // reset.
                if (IsThreadRunning())
                {
                    return;
                }

                // Both events are cleared for the same reason as in RunDownloadThread.
                mEventStopUpgradeThread.Reset();
                mEventUpgradeThreadStopped.Reset();

                mUpgradeThread = new Thread(new ThreadStart(UpgradeThreadFunction));
                mUpgradeThread.Name = "Upgrade Thread";
                // The thread starts before the modal dialog opens, because the dialog blocks until
                // closed.
                mUpgradeThread.Start();

                mCancelUpgradeThreadForm.ShowDialog();
            }
            catch (ObjectDisposedException ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mDownloadSoftwareLabel_Click", ex);
                // The same recovery as in RunDownloadThread: a new dialog replaces the disposed
                // one.
                mCancelUpgradeThreadForm = new CancelThreadForm.CancelThreadForm();
                mCancelUpgradeThreadForm.ShowDialog();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mDownloadSoftwareLabel_Click", ex);
            }
        }

        void UpgradeThreadFunction()
        {
            // As with the write, the worker ends when Run returns.
            CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ConfigurationUpgradeProcess configurationUpgradeProcess = new CatManager.ConfigurationForm.ConfigurationUpgradeProcess.ConfigurationUpgradeProcess(mEventStopUpgradeThread, mEventUpgradeThreadStopped, this);
            configurationUpgradeProcess.Run();
        }

        /// <summary>
        /// After an upgrade reporting success, the screen is cleared and reloaded from the device
        /// header. A false Status stops after closing the dialog, with the old values still shown.
        /// </summary>
        void UpgradeComplete()
        {
            try
            {
                // The dialog is closed first, so the modal wait in mDownloadSoftwareLabel_Click
                // returns whatever Status holds.
                mCancelUpgradeThreadForm.Close();

                if (ConfigurationFormData.ConfigurationFormData.Instance.Status == false)
                {
                    return;
                }

                // Clearing first leaves sections disabled with placeholders if PopulateScreen
                // stops partway.
                ClearScreen();
                // If PopulateScreen asks about clipping the free text, that prompt opens here,
                // after the upgrade dialog has closed.
                PopulateScreen();

                if (mbCallback)
                {
                    // Raised only when SetDisplayEvent has registered a handler, so the event is
                    // never invoked empty.
                    mDisplayEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.UpgradeComplete", ex);
            }
        }

        private void mGpsResetToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A GPS message cannot start while a write or upgrade worker is alive.
                if (IsThreadRunning())
                {
                    return;
                }

                // The message kind is set before the thread starts, and the process is given this
                // form.
                mGpsMessage = CatManager.GpsMessage.GpsMessage.GpsMessageType.GPS_RESET;

                // Both events are cleared so that a signal left from the previous GPS run cannot
                // reach the new thread.
                mEventStopGpsMessageThread.Reset();
                mEventGpsMessageThreadStopped.Reset();

                mGpsMessageThread = new Thread(new ThreadStart(GpsMessageThreadFunction));
                mGpsMessageThread.Name = "Gps Message Thread";
                mGpsMessageThread.Start();

                // Blocks until GpsMessageComplete or the cancel button closes the dialog.
                mCancelGpsMessageThreadForm.ShowDialog();
            }
            catch (ObjectDisposedException ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsResetToolStripButton_Click", ex);
                mCancelGpsMessageThreadForm = new CancelThreadForm.CancelThreadForm();
                mCancelGpsMessageThreadForm.ShowDialog();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsResetToolStripButton_Click", ex);
            }
        }

        void GpsMessageThreadFunction()
        {
            // The process receives this form, through which the public mGpsMessage field can be
            // read.
            CatManager.ConfigurationForm.GpsMessageProcess.GpsMessageProcess gpsMessageProcess = new CatManager.ConfigurationForm.GpsMessageProcess.GpsMessageProcess(mEventStopGpsMessageThread, mEventGpsMessageThreadStopped, this);
            gpsMessageProcess.Run();
        }

        void GpsMessageComplete()
        {
            try
            {
                // Closing ends the modal wait begun in mGpsResetToolStripButton_Click. Nothing is
                // reloaded after a GPS message.
                mCancelGpsMessageThreadForm.Close();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.GpsMessageComplete", ex);
            }
        }

        #region Download Tracebar Buttons

        /// <summary>
        /// MouseDown only starts the timer, so the first step comes on the first Tick, and a click
        /// shorter than one interval moves nothing.
        /// </summary>
        private void mCalSafeMinusButton_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Holding a button repeats one-day steps through its timer until the mouse is
                // released. No Interval is set, so the Forms timer's default of 100 ms applies.
                mMinusCalSafeTimer.Start();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mCalSafeMinusButton_MouseDown", ex);
            }
        }

        /// <summary>
        /// Stopping the timer ends the repeat, and the slider stays at the last stepped day.
        /// </summary>
        private void mCalSafeMinusButton_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                mMinusCalSafeTimer.Stop();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mCalSafeMinusButton_MouseUp", ex);
            }
        }

        /// <summary>
        /// Starts repeating one-day steps later. As with the minus button, nothing moves until the
        /// first Tick.
        /// </summary>
        private void mCalSafePlusButton_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                mPlusCalSafeTimer.Start();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mCalSafePlusButton_MouseDown", ex);
            }
        }

        private void mCalSafePlusButton_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                mPlusCalSafeTimer.Stop();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mCalSafePlusButton_MouseUp", ex);
            }
        }

        /// <summary>
        /// Each Tick is one day, so at the default 100 ms interval a held button moves about ten
        /// days a second.
        /// </summary>
        private void mPlusCalSafeTimer_Tick(object sender, EventArgs e)
        {
            ChangeCalSafeTrackBar(1);
        }

        private void mMinusCalSafeTimer_Tick(object sender, EventArgs e)
        {
            ChangeCalSafeTrackBar(-1);
        }

        /// <summary>
        /// Moves the due date by one day. Any value other than 1 counts as a step down. Steps stop
        /// at the slider's Minimum and Maximum.
        /// </summary>
        private void ChangeCalSafeTrackBar(int nValue)
        {
            try
            {
                if (nValue == 1)
                {
                    // The bound is checked first because assigning Value outside Minimum..Maximum
                    // throws.
                    if (mCalSafeTrackBar.Value < mCalSafeTrackBar.Maximum)
                    {
                        mCalSafeTrackBar.Value += 1;
                        // Programmatic changes do not raise Scroll, so the handler is called to
                        // store the date and refresh the labels.
                        mCalSafeTrackBar_Scroll(null, null);
                    }
                }
                else
                {
                    // The mirror check stops the step at Minimum, which PopulateScreen sets to 0.
                    if (mCalSafeTrackBar.Value > mCalSafeTrackBar.Minimum)
                    {
                        mCalSafeTrackBar.Value -= 1;
                        mCalSafeTrackBar_Scroll(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.ChangeCalSafeTrackBar", ex);
            }
        }

        /// <summary>
        /// Sets the due date to dispatch plus the slider value in days, keeping the dispatch time
        /// of day. It then shows the days left, counted in whole dates from today on the local
        /// clock.
        /// </summary>
        private void mCalSafeTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                CatManager.ConnectionManager.CalSafeData calSafeData = ConnectionManager.ConnectionManager.Instance.CalSafeData;

                // Example: a slider value of 20 puts the due date 20 days after dispatch, at the
                // dispatch time of day.
                calSafeData.CalSafeDate = ConnectionManager.ConnectionManager.Instance.CalSafeData.DispatchDate.AddDays(mCalSafeTrackBar.Value);

                DateTime dt = ConnectionManager.ConnectionManager.Instance.CalSafeData.CalSafeDate;
                // Dropping the time of day keeps the day count independent of the current hour.
                dt = dt.Date;

                // Both sides are midnights, so Days is exact. Example: a due date 45 days ahead
                // gives 45 in black, 10 days ahead gives 10 in orange red, and today gives 0 in
                // orange red.
                TimeSpan ts = dt.Subtract(DateTime.Now.Date);

                int calsafeVal = ts.Days;

                // A negative count means the date is past due. The label switches to overdue text
                // and the count is shown without its sign, all in dark red. Example: due yesterday
                // gives -1, shown as 1 day overdue.
                if (calsafeVal < 0)
                {
                    // The caption is switched to the overdue text here, and the non-negative
                    // branch switches it back.
                    mCalSafeRemainingLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalSafeRemainingLabel.Overdue", "Days Overdue : ");
                    mCalSafeRemainingDaysLabel.Text = Math.Abs(ts.Days).ToString();
                    mCalSafeRemainingDaysLabel.ForeColor = Color.DarkRed;
                    mCalSafeRemainingLabel.ForeColor = Color.DarkRed;
                    mCalSafeEndDateValueLabel.ForeColor = Color.DarkRed;

                }
                else
                {
                    mCalSafeRemainingLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.CalSafeRemainingLabel.Text", "Days Remaining : ");
                    mCalSafeRemainingDaysLabel.Text = ts.Days.ToString();

                    // Fewer than 32 days left, including 0 for due today, shows orange red. 32 or
                    // more shows black.
                    if (calsafeVal < 32)
                    {
                        mCalSafeRemainingDaysLabel.ForeColor = Color.OrangeRed;
                        mCalSafeRemainingLabel.ForeColor = Color.OrangeRed;
                        mCalSafeEndDateValueLabel.ForeColor = Color.OrangeRed;
                    }
                    else
                    {
                        mCalSafeRemainingDaysLabel.ForeColor = Color.Black;
                        mCalSafeRemainingLabel.ForeColor = Color.Black;
                        mCalSafeEndDateValueLabel.ForeColor = Color.Black;
                    }
                }

                // The due-date label is rewritten on every call in the registry's current format.
                CatCommon.CommonData.DateFormat format = CatCommon.CatRegistry.CatRegistry.Instance.GetDateFormat();
                CommonData.Date dt2 = new CommonData.Date(ConnectionManager.ConnectionManager.Instance.CalSafeData.CalSafeDate);
                mCalSafeEndDateValueLabel.Text = dt2.ConvertDateToString(format);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mCalSafeTrackBar_Scroll", ex);
            }
        }

        #endregion

        #region "Plant Number and Free Text"

        private void mPlantNumberRichTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters, digits, space and backspace (char 8) are accepted from the keyboard,
            // and every other key press is swallowed. Char.IsLetterOrDigit also accepts non-Latin
            // letters, which the UTF-16 layout can store.
            if ((Char.IsLetterOrDigit(e.KeyChar) == false) && (e.KeyChar != ' ') && (e.KeyChar != (char)8))
            {
                // Other control keys, such as Enter, are dropped as well. Only backspace passes
                // among them.
                e.Handled = true;
            }
        }

        private void mFreeTextRichTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same filter as the plant number box.
            if ((Char.IsLetterOrDigit(e.KeyChar) == false) && (e.KeyChar != ' ') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        #endregion

        #region "Gps Warnings"

        /// <summary>
        /// A disabled label receives no Click, so the warning cannot be raised while the GPS
        /// controls are greyed.
        /// </summary>
        private void mGpsLockSeekLabel_Click(object sender, EventArgs e)
        {
            try
            {
                ShowGpsPowerWarning();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsLockSeekLabel_Click", ex);
            }
        }

        private void mGpsRemainOnLabel_Click(object sender, EventArgs e)
        {
            try
            {
                ShowGpsPowerWarning();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsRemainOnLabel_Click", ex);
            }
        }

        private void mGpsLockSeekWarningLabel_Click(object sender, EventArgs e)
        {
            try
            {
                ShowGpsPowerWarning();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsLockSeekWarningLabel_Click", ex);
            }
        }

        private void mGpsRemainOnWarningLabel_Click(object sender, EventArgs e)
        {
            try
            {
                ShowGpsPowerWarning();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.mGpsRemainOnWarningLabel_Click", ex);
            }
        }

        /// <summary>
        /// Adds two warning lines and a divider to the system message area each time one of the
        /// four GPS labels is clicked, so repeated clicks repeat the warning.
        /// </summary>
        void ShowGpsPowerWarning()
        {
            try
            {
                string line1 = string.Empty;

                line1 = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsPowerWarning.Line1", "Adjusting the GPS may adversely affect");
                // Each Text call adds one line at Warning level, and the Divider call closes the
                // block.
                SystemMessageData.SytemMessageData.Instance.Text(line1, SystemMessageData.SytemMessageData.Message.Warning);

                line1 = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ConfigurationForm.GpsPowerWarning.Line2", "the lifetime of your batteries");
                SystemMessageData.SytemMessageData.Instance.Text(line1, SystemMessageData.SytemMessageData.Message.Warning);

                SystemMessageData.SytemMessageData.Instance.Divider(SystemMessageData.SytemMessageData.Message.Warning);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.ShowGpsPowerWarning", ex);
            }
        }

        #endregion

        #endregion

        #region Properties and Methods

        /// <summary>
        /// Handlers are added with +=, so each call registers one more handler and all of them run.
        /// It also sets the flag UpgradeComplete checks before raising the event.
        /// </summary>
        public void SetDisplayEvent(CatEvent.DisplayEventHandler displayEvent)
        {
            try
            {
                // The flag only records that a registration happened. Later calls add further
                // handlers.
                mbCallback = true;

                mDisplayEvent += displayEvent;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ConfigurationForm.SetDisplayEvent", ex);
            }
        }
        public void CloseChildForms()
        {
        }

        /// <summary>
        /// Exposes the tool strip buttons to the host. Replacing a button here does not move its
        /// Click wiring or its place on mToolStrip.
        /// </summary>
        public ToolStripButton DownloadToolStripButton
        {
            get { return mDownloadToolStripButton; }
            // The setter only replaces this field. The button on the tool strip stays where it is.
            set { mDownloadToolStripButton = value; }
        }

        public ToolStripButton GpsResetToolStripButton
        {
            get { return mGpsResetToolStripButton; }
            set { mGpsResetToolStripButton = value; }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer-built layout: section tables with fixed 32-pixel rows, GPS sliders from 0 to
        /// 1800 in steps of 5 and 30, text boxes limited to 16 and 70 characters, and the Tag used
        /// for help. The control event handlers are wired here, but SetLanguages and DateTimeEvent
        /// are not.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.mToolStrip = new ToolStrip();
            this.mDownloadToolStripButton = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mGpsResetToolStripButton = new ToolStripButton();
            this.mImageList = new ImageList(this.components);
            this.mCalSafeEnabledLabel = new Label();
            this.mCalibrationTableLayoutPanel = new TableLayoutPanel();
            this.mCalSafeEnabledPanel = new Panel();
            this.mCalSafeDisabledRadioButton = new RadioButton();
            this.mCalSafeEnabledRadioButton = new RadioButton();
            this.mCalibrationStartDateLabel = new Label();
            this.mCalSafeLabelPanel = new Panel();
            this.mCalSafeEndDateValueLabel = new Label();
            this.mCalSafeDateLabel = new Label();
            this.mCalibrationEndDateLabel = new Label();
            this.mCalibrationStartDateValueLabel = new Label();
            this.mCalibrationEndDateValueLabel = new Label();
            this.mCalSafeRemainingPanel = new Panel();
            this.mCalSafeRemainingDaysLabel = new Label();
            this.mCalSafeRemainingLabel = new Label();
            this.mCalSafeTrackBarPanel = new Panel();
            this.mCalSafeTrackBar = new TrackBar();
            this.mCalSafeMinusButton = new Button();
            this.mCalSafePlusButton = new Button();
            this.mToolTip = new ToolTip(this.components);
            this.mConfigurationTableLayoutPanel = new TableLayoutPanel();
            this.mBluetoothEnabledPanel = new Panel();
            this.mBluetoothDisabledRadioButton = new RadioButton();
            this.mBluetoothEnabledRadioButton = new RadioButton();
            this.mSwingWarningEnabledPanel = new Panel();
            this.mSwingWarningDisabledRadioButton = new RadioButton();
            this.mSwingWarningEnabledRadioButton = new RadioButton();
            this.mStrikeAlertEnabledPanel = new Panel();
            this.mStrikeAlertDisabledRadioButton = new RadioButton();
            this.mStrikeAlertEnabledRadioButton = new RadioButton();
            this.mRtcShutdownEnabledPanel = new Panel();
            this.mDownloadSoftwareLabel = new Label();
            this.mRtcShutdownDisabledRadioButton = new RadioButton();
            this.mDownloadSoftwareButton = new Button();
            this.mRtcShutdownEnabledRadioButton = new RadioButton();
            this.mStrikeAlertLabel = new Label();
            this.mSwingWarningLabel = new Label();
            this.mUnitsLabel = new Label();
            this.mBluetoothLabel = new Label();
            this.mRtcShutdownLabel = new Label();
            this.mDepthUnitsPanel = new Panel();
            this.mUnitsComboBox = new ComboBox();
            this.mGpsEnabledLabel = new Label();
            this.mGpsRemainOnLabel = new Label();
            this.mUnitDetailsTableLayoutPanel = new TableLayoutPanel();
            this.mPlantNumberLabel = new Label();
            this.mFreeTextLabel = new Label();
            this.mPlantNumberPanel = new Panel();
            this.mPlantNumberRichTextBox = new RichTextBox();
            this.mTextPanel = new Panel();
            this.mFreeTextRichTextBox = new RichTextBox();
            this.mGpsTableLayoutPanel = new TableLayoutPanel();
            this.mGpsRemainOnPanel = new Panel();
            this.mGpsRemainOnTrackBar = new TrackBar();
            this.mGpsLockSeekPanel = new Panel();
            this.mGpsLockSeekTrackBar = new TrackBar();
            this.mGpsRemainOnValueLabel = new Label();
            this.mGpsEnabledPanel = new Panel();
            this.mGpsDisabledRadioButton = new RadioButton();
            this.mGpsEnabledRadioButton = new RadioButton();
            this.mGpsLockSeekValueLabel = new Label();
            this.mGpsLockSeekLabel = new Label();
            this.mSpacerLabel4 = new Label();
            this.mGpsRemainOnWarningLabel = new Label();
            this.mSpacerLabel3 = new Label();
            this.mGpsLockSeekWarningLabel = new Label();
            this.mSpacerLabel = new Label();
            this.mSpacerLabel2 = new Label();
            this.mGpsSbasLabel = new Label();
            this.mSbasEnabledPanel = new Panel();
            this.mSbasDisabledRadioButton = new RadioButton();
            this.mSbasEnabledRadioButton = new RadioButton();
            this.mPlusCalSafeTimer = new System.Windows.Forms.Timer(this.components);
            this.mMinusCalSafeTimer = new System.Windows.Forms.Timer(this.components);
            this.mCalibrationLabel = new Label();
            this.mConfigurationLabel = new Label();
            this.mGpsLabel = new Label();
            this.mToolStrip.SuspendLayout();
            this.mCalibrationTableLayoutPanel.SuspendLayout();
            this.mCalSafeEnabledPanel.SuspendLayout();
            this.mCalSafeLabelPanel.SuspendLayout();
            this.mCalSafeRemainingPanel.SuspendLayout();
            this.mCalSafeTrackBarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCalSafeTrackBar)).BeginInit();
            this.mConfigurationTableLayoutPanel.SuspendLayout();
            this.mBluetoothEnabledPanel.SuspendLayout();
            this.mSwingWarningEnabledPanel.SuspendLayout();
            this.mStrikeAlertEnabledPanel.SuspendLayout();
            this.mRtcShutdownEnabledPanel.SuspendLayout();
            this.mDepthUnitsPanel.SuspendLayout();
            this.mUnitDetailsTableLayoutPanel.SuspendLayout();
            this.mPlantNumberPanel.SuspendLayout();
            this.mTextPanel.SuspendLayout();
            this.mGpsTableLayoutPanel.SuspendLayout();
            this.mGpsRemainOnPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGpsRemainOnTrackBar)).BeginInit();
            this.mGpsLockSeekPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGpsLockSeekTrackBar)).BeginInit();
            this.mGpsEnabledPanel.SuspendLayout();
            this.mSbasEnabledPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolStrip
            // 
            this.mToolStrip.BackColor = SystemColors.Control;
            this.mToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new ToolStripItem[] {
            this.mDownloadToolStripButton,
            this.toolStripSeparator2,
            this.mGpsResetToolStripButton});
            this.mToolStrip.Location = new Point(0, 0);
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.Size = new Size(823, 31);
            this.mToolStrip.TabIndex = 9;
            this.mToolStrip.Text = "toolStrip1";
            this.mToolStrip.MouseEnter += new EventHandler(this.mToolStrip_MouseEnter);
            // 
            // mDownloadToolStripButton
            // 
            this.mDownloadToolStripButton.Image = ((Image)(resources.GetObject("mDownloadToolStripButton.Image")));
            this.mDownloadToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            this.mDownloadToolStripButton.ImageTransparentColor = Color.Transparent;
            this.mDownloadToolStripButton.Name = "mDownloadToolStripButton";
            this.mDownloadToolStripButton.Size = new Size(166, 28);
            this.mDownloadToolStripButton.Text = "Update Configuration";
            this.mDownloadToolStripButton.Click += new EventHandler(this.mDownloadToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 31);
            // 
            // mGpsResetToolStripButton
            // 
            this.mGpsResetToolStripButton.Image = ((Image)(resources.GetObject("mGpsResetToolStripButton.Image")));
            this.mGpsResetToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            this.mGpsResetToolStripButton.ImageTransparentColor = Color.Transparent;
            this.mGpsResetToolStripButton.Name = "mGpsResetToolStripButton";
            this.mGpsResetToolStripButton.Size = new Size(87, 28);
            this.mGpsResetToolStripButton.Text = "GPS Reset";
            this.mGpsResetToolStripButton.Click += new EventHandler(this.mGpsResetToolStripButton_Click);
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            this.mImageList.TransparentColor = Color.White;
            this.mImageList.Images.SetKeyName(0, "Download.bmp");
            this.mImageList.Images.SetKeyName(1, "Plus.bmp");
            this.mImageList.Images.SetKeyName(2, "Minus.bmp");
            this.mImageList.Images.SetKeyName(3, "Warning.bmp");
            // 
            // mCalSafeEnabledLabel
            // 
            this.mCalSafeEnabledLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalSafeEnabledLabel.AutoSize = true;
            this.mCalSafeEnabledLabel.BackColor = Color.White;
            this.mCalSafeEnabledLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalSafeEnabledLabel.ForeColor = Color.Black;
            this.mCalSafeEnabledLabel.Location = new Point(1, 1);
            this.mCalSafeEnabledLabel.Margin = new Padding(1);
            this.mCalSafeEnabledLabel.Name = "mCalSafeEnabledLabel";
            this.mCalSafeEnabledLabel.Size = new Size(179, 30);
            this.mCalSafeEnabledLabel.TabIndex = 0;
            this.mCalSafeEnabledLabel.Text = "CALSafe Enabled";
            this.mCalSafeEnabledLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mCalibrationTableLayoutPanel
            // 
            this.mCalibrationTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalibrationTableLayoutPanel.BackColor = Color.FromArgb(152, 180, 194);
            this.mCalibrationTableLayoutPanel.ColumnCount = 3;
            this.mCalibrationTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 181F));
            this.mCalibrationTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mCalibrationTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 181F));
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalSafeEnabledPanel, 1, 0);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalSafeEnabledLabel, 0, 0);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalibrationStartDateLabel, 0, 1);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalSafeLabelPanel, 1, 1);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalibrationEndDateLabel, 2, 1);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalibrationStartDateValueLabel, 0, 2);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalibrationEndDateValueLabel, 2, 2);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalSafeRemainingPanel, 2, 0);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalSafeTrackBarPanel, 1, 2);
            this.mCalibrationTableLayoutPanel.Location = new Point(12, 67);
            this.mCalibrationTableLayoutPanel.Name = "mCalibrationTableLayoutPanel";
            this.mCalibrationTableLayoutPanel.RowCount = 3;
            this.mCalibrationTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mCalibrationTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mCalibrationTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mCalibrationTableLayoutPanel.Size = new Size(798, 96);
            this.mCalibrationTableLayoutPanel.TabIndex = 83;
            // 
            // mCalSafeEnabledPanel
            // 
            this.mCalSafeEnabledPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalSafeEnabledPanel.AutoSize = true;
            this.mCalSafeEnabledPanel.BackColor = Color.White;
            this.mCalSafeEnabledPanel.Controls.Add(this.mCalSafeDisabledRadioButton);
            this.mCalSafeEnabledPanel.Controls.Add(this.mCalSafeEnabledRadioButton);
            this.mCalSafeEnabledPanel.Location = new Point(182, 1);
            this.mCalSafeEnabledPanel.Margin = new Padding(1);
            this.mCalSafeEnabledPanel.Name = "mCalSafeEnabledPanel";
            this.mCalSafeEnabledPanel.Size = new Size(434, 30);
            this.mCalSafeEnabledPanel.TabIndex = 84;
            // 
            // mCalSafeDisabledRadioButton
            // 
            this.mCalSafeDisabledRadioButton.AutoSize = true;
            this.mCalSafeDisabledRadioButton.BackColor = Color.Transparent;
            this.mCalSafeDisabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalSafeDisabledRadioButton.ForeColor = Color.Black;
            this.mCalSafeDisabledRadioButton.Location = new Point(122, 8);
            this.mCalSafeDisabledRadioButton.Name = "mCalSafeDisabledRadioButton";
            this.mCalSafeDisabledRadioButton.Size = new Size(41, 19);
            this.mCalSafeDisabledRadioButton.TabIndex = 1;
            this.mCalSafeDisabledRadioButton.TabStop = true;
            this.mCalSafeDisabledRadioButton.Text = "No";
            this.mCalSafeDisabledRadioButton.UseVisualStyleBackColor = false;
            this.mCalSafeDisabledRadioButton.CheckedChanged += new EventHandler(this.mCalSafeDisabledRadioButton_CheckedChanged);
            // 
            // mCalSafeEnabledRadioButton
            // 
            this.mCalSafeEnabledRadioButton.AutoSize = true;
            this.mCalSafeEnabledRadioButton.BackColor = Color.Transparent;
            this.mCalSafeEnabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalSafeEnabledRadioButton.ForeColor = Color.Black;
            this.mCalSafeEnabledRadioButton.Location = new Point(9, 8);
            this.mCalSafeEnabledRadioButton.Name = "mCalSafeEnabledRadioButton";
            this.mCalSafeEnabledRadioButton.Size = new Size(45, 19);
            this.mCalSafeEnabledRadioButton.TabIndex = 0;
            this.mCalSafeEnabledRadioButton.TabStop = true;
            this.mCalSafeEnabledRadioButton.Text = "Yes";
            this.mCalSafeEnabledRadioButton.UseVisualStyleBackColor = false;
            this.mCalSafeEnabledRadioButton.CheckedChanged += new EventHandler(this.mCalSafeEnabledRadioButton_CheckedChanged);
            // 
            // mCalibrationStartDateLabel
            // 
            this.mCalibrationStartDateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalibrationStartDateLabel.AutoSize = true;
            this.mCalibrationStartDateLabel.BackColor = Color.White;
            this.mCalibrationStartDateLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalibrationStartDateLabel.ForeColor = Color.Black;
            this.mCalibrationStartDateLabel.Location = new Point(1, 33);
            this.mCalibrationStartDateLabel.Margin = new Padding(1);
            this.mCalibrationStartDateLabel.Name = "mCalibrationStartDateLabel";
            this.mCalibrationStartDateLabel.Size = new Size(179, 30);
            this.mCalibrationStartDateLabel.TabIndex = 2;
            this.mCalibrationStartDateLabel.Text = "Calibration Start Date";
            this.mCalibrationStartDateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mCalSafeLabelPanel
            // 
            this.mCalSafeLabelPanel.BackColor = Color.White;
            this.mCalSafeLabelPanel.Controls.Add(this.mCalSafeEndDateValueLabel);
            this.mCalSafeLabelPanel.Controls.Add(this.mCalSafeDateLabel);
            this.mCalSafeLabelPanel.Dock = DockStyle.Fill;
            this.mCalSafeLabelPanel.Location = new Point(182, 33);
            this.mCalSafeLabelPanel.Margin = new Padding(1);
            this.mCalSafeLabelPanel.Name = "mCalSafeLabelPanel";
            this.mCalSafeLabelPanel.Size = new Size(434, 30);
            this.mCalSafeLabelPanel.TabIndex = 9;
            // 
            // mCalSafeEndDateValueLabel
            // 
            this.mCalSafeEndDateValueLabel.AutoSize = true;
            this.mCalSafeEndDateValueLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalSafeEndDateValueLabel.ForeColor = Color.Black;
            this.mCalSafeEndDateValueLabel.Location = new Point(141, 7);
            this.mCalSafeEndDateValueLabel.Name = "mCalSafeEndDateValueLabel";
            this.mCalSafeEndDateValueLabel.Size = new Size(92, 15);
            this.mCalSafeEndDateValueLabel.TabIndex = 9;
            this.mCalSafeEndDateValueLabel.Text = "dd / MMM / yyyy";
            this.mCalSafeEndDateValueLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // mCalSafeDateLabel
            // 
            this.mCalSafeDateLabel.AutoSize = true;
            this.mCalSafeDateLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalSafeDateLabel.ForeColor = Color.Black;
            this.mCalSafeDateLabel.Location = new Point(4, 7);
            this.mCalSafeDateLabel.Name = "mCalSafeDateLabel";
            this.mCalSafeDateLabel.Size = new Size(91, 15);
            this.mCalSafeDateLabel.TabIndex = 4;
            this.mCalSafeDateLabel.Text = "CALSafe™ Date";
            // 
            // mCalibrationEndDateLabel
            // 
            this.mCalibrationEndDateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalibrationEndDateLabel.AutoSize = true;
            this.mCalibrationEndDateLabel.BackColor = Color.White;
            this.mCalibrationEndDateLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalibrationEndDateLabel.ForeColor = Color.Black;
            this.mCalibrationEndDateLabel.Location = new Point(618, 33);
            this.mCalibrationEndDateLabel.Margin = new Padding(1);
            this.mCalibrationEndDateLabel.Name = "mCalibrationEndDateLabel";
            this.mCalibrationEndDateLabel.Size = new Size(179, 30);
            this.mCalibrationEndDateLabel.TabIndex = 3;
            this.mCalibrationEndDateLabel.Text = "Calibration End Date";
            this.mCalibrationEndDateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mCalibrationStartDateValueLabel
            // 
            this.mCalibrationStartDateValueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalibrationStartDateValueLabel.AutoSize = true;
            this.mCalibrationStartDateValueLabel.BackColor = Color.White;
            this.mCalibrationStartDateValueLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalibrationStartDateValueLabel.ForeColor = Color.Black;
            this.mCalibrationStartDateValueLabel.Location = new Point(1, 65);
            this.mCalibrationStartDateValueLabel.Margin = new Padding(1);
            this.mCalibrationStartDateValueLabel.Name = "mCalibrationStartDateValueLabel";
            this.mCalibrationStartDateValueLabel.Size = new Size(179, 30);
            this.mCalibrationStartDateValueLabel.TabIndex = 5;
            this.mCalibrationStartDateValueLabel.Text = "dd / MMM / yyyy";
            this.mCalibrationStartDateValueLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mCalibrationEndDateValueLabel
            // 
            this.mCalibrationEndDateValueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalibrationEndDateValueLabel.AutoSize = true;
            this.mCalibrationEndDateValueLabel.BackColor = Color.White;
            this.mCalibrationEndDateValueLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalibrationEndDateValueLabel.ForeColor = Color.Black;
            this.mCalibrationEndDateValueLabel.Location = new Point(618, 65);
            this.mCalibrationEndDateValueLabel.Margin = new Padding(1);
            this.mCalibrationEndDateValueLabel.Name = "mCalibrationEndDateValueLabel";
            this.mCalibrationEndDateValueLabel.Size = new Size(179, 30);
            this.mCalibrationEndDateValueLabel.TabIndex = 6;
            this.mCalibrationEndDateValueLabel.Text = "dd / MMM / yyyy";
            this.mCalibrationEndDateValueLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mCalSafeRemainingPanel
            // 
            this.mCalSafeRemainingPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalSafeRemainingPanel.BackColor = Color.White;
            this.mCalSafeRemainingPanel.Controls.Add(this.mCalSafeRemainingDaysLabel);
            this.mCalSafeRemainingPanel.Controls.Add(this.mCalSafeRemainingLabel);
            this.mCalSafeRemainingPanel.Location = new Point(618, 1);
            this.mCalSafeRemainingPanel.Margin = new Padding(1);
            this.mCalSafeRemainingPanel.Name = "mCalSafeRemainingPanel";
            this.mCalSafeRemainingPanel.Size = new Size(179, 30);
            this.mCalSafeRemainingPanel.TabIndex = 85;
            // 
            // mCalSafeRemainingDaysLabel
            // 
            this.mCalSafeRemainingDaysLabel.AutoSize = true;
            this.mCalSafeRemainingDaysLabel.ForeColor = Color.Black;
            this.mCalSafeRemainingDaysLabel.Location = new Point(109, 7);
            this.mCalSafeRemainingDaysLabel.Name = "mCalSafeRemainingDaysLabel";
            this.mCalSafeRemainingDaysLabel.Size = new Size(10, 13);
            this.mCalSafeRemainingDaysLabel.TabIndex = 10;
            this.mCalSafeRemainingDaysLabel.Text = "-";
            this.mCalSafeRemainingDaysLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mCalSafeRemainingLabel
            // 
            this.mCalSafeRemainingLabel.AutoSize = true;
            this.mCalSafeRemainingLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalSafeRemainingLabel.ForeColor = Color.Black;
            this.mCalSafeRemainingLabel.Location = new Point(4, 7);
            this.mCalSafeRemainingLabel.Margin = new Padding(0);
            this.mCalSafeRemainingLabel.Name = "mCalSafeRemainingLabel";
            this.mCalSafeRemainingLabel.Size = new Size(107, 15);
            this.mCalSafeRemainingLabel.TabIndex = 8;
            this.mCalSafeRemainingLabel.Text = "Days Remaining : ";
            this.mCalSafeRemainingLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mCalSafeTrackBarPanel
            // 
            this.mCalSafeTrackBarPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalSafeTrackBarPanel.BackColor = Color.White;
            this.mCalSafeTrackBarPanel.Controls.Add(this.mCalSafeMinusButton);
            this.mCalSafeTrackBarPanel.Controls.Add(this.mCalSafeTrackBar);
            this.mCalSafeTrackBarPanel.Controls.Add(this.mCalSafePlusButton);
            this.mCalSafeTrackBarPanel.Location = new Point(182, 65);
            this.mCalSafeTrackBarPanel.Margin = new Padding(1);
            this.mCalSafeTrackBarPanel.Name = "mCalSafeTrackBarPanel";
            this.mCalSafeTrackBarPanel.Size = new Size(434, 30);
            this.mCalSafeTrackBarPanel.TabIndex = 86;
            // 
            // mCalSafeTrackBar
            // 
            this.mCalSafeTrackBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mCalSafeTrackBar.AutoSize = false;
            this.mCalSafeTrackBar.BackColor = Color.White;
            this.mCalSafeTrackBar.Location = new Point(27, 3);
            this.mCalSafeTrackBar.Margin = new Padding(1);
            this.mCalSafeTrackBar.Maximum = 100;
            this.mCalSafeTrackBar.MaximumSize = new Size(560, 27);
            this.mCalSafeTrackBar.Name = "mCalSafeTrackBar";
            this.mCalSafeTrackBar.Size = new Size(380, 25);
            this.mCalSafeTrackBar.TabIndex = 8;
            this.mCalSafeTrackBar.TickFrequency = 10;
            this.mCalSafeTrackBar.TickStyle = TickStyle.None;
            this.mCalSafeTrackBar.Scroll += new EventHandler(this.mCalSafeTrackBar_Scroll);
            // 
            // mCalSafeMinusButton
            // 
            this.mCalSafeMinusButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.mCalSafeMinusButton.BackColor = Color.White;
            this.mCalSafeMinusButton.FlatAppearance.BorderSize = 0;
            this.mCalSafeMinusButton.FlatAppearance.MouseDownBackColor = Color.LightBlue;
            this.mCalSafeMinusButton.FlatAppearance.MouseOverBackColor = Color.Gainsboro;
            this.mCalSafeMinusButton.FlatStyle = FlatStyle.Flat;
            this.mCalSafeMinusButton.ImageIndex = 2;
            this.mCalSafeMinusButton.ImageList = this.mImageList;
            this.mCalSafeMinusButton.Location = new Point(1, 2);
            this.mCalSafeMinusButton.Name = "mCalSafeMinusButton";
            this.mCalSafeMinusButton.Size = new Size(24, 26);
            this.mCalSafeMinusButton.TabIndex = 7;
            this.mCalSafeMinusButton.Text = "-";
            this.mCalSafeMinusButton.UseVisualStyleBackColor = false;
            this.mCalSafeMinusButton.MouseDown += new MouseEventHandler(this.mCalSafeMinusButton_MouseDown);
            this.mCalSafeMinusButton.MouseUp += new MouseEventHandler(this.mCalSafeMinusButton_MouseUp);
            // 
            // mCalSafePlusButton
            // 
            this.mCalSafePlusButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mCalSafePlusButton.BackColor = Color.White;
            this.mCalSafePlusButton.FlatAppearance.BorderSize = 0;
            this.mCalSafePlusButton.FlatAppearance.MouseDownBackColor = Color.LightBlue;
            this.mCalSafePlusButton.FlatAppearance.MouseOverBackColor = Color.Gainsboro;
            this.mCalSafePlusButton.FlatStyle = FlatStyle.Flat;
            this.mCalSafePlusButton.ImageIndex = 1;
            this.mCalSafePlusButton.ImageList = this.mImageList;
            this.mCalSafePlusButton.Location = new Point(409, 2);
            this.mCalSafePlusButton.Name = "mCalSafePlusButton";
            this.mCalSafePlusButton.Size = new Size(24, 26);
            this.mCalSafePlusButton.TabIndex = 9;
            this.mCalSafePlusButton.Text = "+";
            this.mCalSafePlusButton.UseVisualStyleBackColor = false;
            this.mCalSafePlusButton.MouseDown += new MouseEventHandler(this.mCalSafePlusButton_MouseDown);
            this.mCalSafePlusButton.MouseUp += new MouseEventHandler(this.mCalSafePlusButton_MouseUp);
            // 
            // mConfigurationTableLayoutPanel
            // 
            this.mConfigurationTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mConfigurationTableLayoutPanel.AutoSize = true;
            this.mConfigurationTableLayoutPanel.BackColor = Color.FromArgb(152, 180, 194);
            this.mConfigurationTableLayoutPanel.ColumnCount = 2;
            this.mConfigurationTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 182F));
            this.mConfigurationTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mConfigurationTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mBluetoothEnabledPanel, 1, 3);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mSwingWarningEnabledPanel, 1, 1);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mStrikeAlertEnabledPanel, 1, 0);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mRtcShutdownEnabledPanel, 1, 4);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mStrikeAlertLabel, 0, 0);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mSwingWarningLabel, 0, 1);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mUnitsLabel, 0, 2);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mBluetoothLabel, 0, 3);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mRtcShutdownLabel, 0, 4);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mDepthUnitsPanel, 1, 2);
            this.mConfigurationTableLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.mConfigurationTableLayoutPanel.Location = new Point(12, 263);
            this.mConfigurationTableLayoutPanel.Name = "mConfigurationTableLayoutPanel";
            this.mConfigurationTableLayoutPanel.RowCount = 5;
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mConfigurationTableLayoutPanel.Size = new Size(798, 163);
            this.mConfigurationTableLayoutPanel.TabIndex = 78;
            // 
            // mBluetoothEnabledPanel
            // 
            this.mBluetoothEnabledPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mBluetoothEnabledPanel.AutoSize = true;
            this.mBluetoothEnabledPanel.BackColor = Color.White;
            this.mBluetoothEnabledPanel.Controls.Add(this.mBluetoothDisabledRadioButton);
            this.mBluetoothEnabledPanel.Controls.Add(this.mBluetoothEnabledRadioButton);
            this.mBluetoothEnabledPanel.Location = new Point(183, 97);
            this.mBluetoothEnabledPanel.Margin = new Padding(1);
            this.mBluetoothEnabledPanel.Name = "mBluetoothEnabledPanel";
            this.mBluetoothEnabledPanel.Size = new Size(614, 30);
            this.mBluetoothEnabledPanel.TabIndex = 97;
            // 
            // mBluetoothDisabledRadioButton
            // 
            this.mBluetoothDisabledRadioButton.AutoSize = true;
            this.mBluetoothDisabledRadioButton.BackColor = Color.Transparent;
            this.mBluetoothDisabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mBluetoothDisabledRadioButton.ForeColor = Color.Black;
            this.mBluetoothDisabledRadioButton.Location = new Point(122, 8);
            this.mBluetoothDisabledRadioButton.Name = "mBluetoothDisabledRadioButton";
            this.mBluetoothDisabledRadioButton.Size = new Size(41, 19);
            this.mBluetoothDisabledRadioButton.TabIndex = 1;
            this.mBluetoothDisabledRadioButton.TabStop = true;
            this.mBluetoothDisabledRadioButton.Text = "No";
            this.mBluetoothDisabledRadioButton.UseVisualStyleBackColor = false;
            this.mBluetoothDisabledRadioButton.CheckedChanged += new EventHandler(this.mBluetoothDisabledRadioButton_CheckedChanged);
            // 
            // mBluetoothEnabledRadioButton
            // 
            this.mBluetoothEnabledRadioButton.AutoSize = true;
            this.mBluetoothEnabledRadioButton.BackColor = Color.Transparent;
            this.mBluetoothEnabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mBluetoothEnabledRadioButton.ForeColor = Color.Black;
            this.mBluetoothEnabledRadioButton.Location = new Point(9, 8);
            this.mBluetoothEnabledRadioButton.Name = "mBluetoothEnabledRadioButton";
            this.mBluetoothEnabledRadioButton.Size = new Size(45, 19);
            this.mBluetoothEnabledRadioButton.TabIndex = 0;
            this.mBluetoothEnabledRadioButton.TabStop = true;
            this.mBluetoothEnabledRadioButton.Text = "Yes";
            this.mBluetoothEnabledRadioButton.UseVisualStyleBackColor = false;
            this.mBluetoothEnabledRadioButton.CheckedChanged += new EventHandler(this.mBluetoothEnabledRadioButton_CheckedChanged);
            // 
            // mSwingWarningEnabledPanel
            // 
            this.mSwingWarningEnabledPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mSwingWarningEnabledPanel.AutoSize = true;
            this.mSwingWarningEnabledPanel.BackColor = Color.White;
            this.mSwingWarningEnabledPanel.Controls.Add(this.mSwingWarningDisabledRadioButton);
            this.mSwingWarningEnabledPanel.Controls.Add(this.mSwingWarningEnabledRadioButton);
            this.mSwingWarningEnabledPanel.Location = new Point(183, 33);
            this.mSwingWarningEnabledPanel.Margin = new Padding(1);
            this.mSwingWarningEnabledPanel.Name = "mSwingWarningEnabledPanel";
            this.mSwingWarningEnabledPanel.Size = new Size(614, 30);
            this.mSwingWarningEnabledPanel.TabIndex = 95;
            // 
            // mSwingWarningDisabledRadioButton
            // 
            this.mSwingWarningDisabledRadioButton.AutoSize = true;
            this.mSwingWarningDisabledRadioButton.BackColor = Color.Transparent;
            this.mSwingWarningDisabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mSwingWarningDisabledRadioButton.ForeColor = Color.Black;
            this.mSwingWarningDisabledRadioButton.Location = new Point(122, 8);
            this.mSwingWarningDisabledRadioButton.Name = "mSwingWarningDisabledRadioButton";
            this.mSwingWarningDisabledRadioButton.Size = new Size(41, 19);
            this.mSwingWarningDisabledRadioButton.TabIndex = 1;
            this.mSwingWarningDisabledRadioButton.TabStop = true;
            this.mSwingWarningDisabledRadioButton.Text = "No";
            this.mSwingWarningDisabledRadioButton.UseVisualStyleBackColor = false;
            this.mSwingWarningDisabledRadioButton.CheckedChanged += new EventHandler(this.mSwingWarningDisabledRadioButton_CheckedChanged);
            // 
            // mSwingWarningEnabledRadioButton
            // 
            this.mSwingWarningEnabledRadioButton.AutoSize = true;
            this.mSwingWarningEnabledRadioButton.BackColor = Color.Transparent;
            this.mSwingWarningEnabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mSwingWarningEnabledRadioButton.ForeColor = Color.Black;
            this.mSwingWarningEnabledRadioButton.Location = new Point(9, 8);
            this.mSwingWarningEnabledRadioButton.Name = "mSwingWarningEnabledRadioButton";
            this.mSwingWarningEnabledRadioButton.Size = new Size(45, 19);
            this.mSwingWarningEnabledRadioButton.TabIndex = 0;
            this.mSwingWarningEnabledRadioButton.TabStop = true;
            this.mSwingWarningEnabledRadioButton.Text = "Yes";
            this.mSwingWarningEnabledRadioButton.UseVisualStyleBackColor = false;
            this.mSwingWarningEnabledRadioButton.CheckedChanged += new EventHandler(this.mSwingWarningEnabledRadioButton_CheckedChanged);
            // 
            // mStrikeAlertEnabledPanel
            // 
            this.mStrikeAlertEnabledPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mStrikeAlertEnabledPanel.AutoSize = true;
            this.mStrikeAlertEnabledPanel.BackColor = Color.White;
            this.mStrikeAlertEnabledPanel.Controls.Add(this.mStrikeAlertDisabledRadioButton);
            this.mStrikeAlertEnabledPanel.Controls.Add(this.mStrikeAlertEnabledRadioButton);
            this.mStrikeAlertEnabledPanel.Location = new Point(183, 1);
            this.mStrikeAlertEnabledPanel.Margin = new Padding(1);
            this.mStrikeAlertEnabledPanel.Name = "mStrikeAlertEnabledPanel";
            this.mStrikeAlertEnabledPanel.Size = new Size(614, 30);
            this.mStrikeAlertEnabledPanel.TabIndex = 94;
            // 
            // mStrikeAlertDisabledRadioButton
            // 
            this.mStrikeAlertDisabledRadioButton.AutoSize = true;
            this.mStrikeAlertDisabledRadioButton.BackColor = Color.Transparent;
            this.mStrikeAlertDisabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mStrikeAlertDisabledRadioButton.ForeColor = Color.Black;
            this.mStrikeAlertDisabledRadioButton.Location = new Point(122, 8);
            this.mStrikeAlertDisabledRadioButton.Name = "mStrikeAlertDisabledRadioButton";
            this.mStrikeAlertDisabledRadioButton.Size = new Size(41, 19);
            this.mStrikeAlertDisabledRadioButton.TabIndex = 1;
            this.mStrikeAlertDisabledRadioButton.TabStop = true;
            this.mStrikeAlertDisabledRadioButton.Text = "No";
            this.mStrikeAlertDisabledRadioButton.UseVisualStyleBackColor = false;
            this.mStrikeAlertDisabledRadioButton.CheckedChanged += new EventHandler(this.mStrikeAlertDisabledRadioButton_CheckedChanged);
            // 
            // mStrikeAlertEnabledRadioButton
            // 
            this.mStrikeAlertEnabledRadioButton.AutoSize = true;
            this.mStrikeAlertEnabledRadioButton.BackColor = Color.Transparent;
            this.mStrikeAlertEnabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mStrikeAlertEnabledRadioButton.ForeColor = Color.Black;
            this.mStrikeAlertEnabledRadioButton.Location = new Point(9, 8);
            this.mStrikeAlertEnabledRadioButton.Name = "mStrikeAlertEnabledRadioButton";
            this.mStrikeAlertEnabledRadioButton.Size = new Size(45, 19);
            this.mStrikeAlertEnabledRadioButton.TabIndex = 0;
            this.mStrikeAlertEnabledRadioButton.TabStop = true;
            this.mStrikeAlertEnabledRadioButton.Text = "Yes";
            this.mStrikeAlertEnabledRadioButton.UseVisualStyleBackColor = false;
            this.mStrikeAlertEnabledRadioButton.CheckedChanged += new EventHandler(this.mStrikeAlertEnabledRadioButton_CheckedChanged);
            // 
            // mRtcShutdownEnabledPanel
            // 
            this.mRtcShutdownEnabledPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mRtcShutdownEnabledPanel.AutoSize = true;
            this.mRtcShutdownEnabledPanel.BackColor = Color.White;
            this.mRtcShutdownEnabledPanel.Controls.Add(this.mDownloadSoftwareLabel);
            this.mRtcShutdownEnabledPanel.Controls.Add(this.mRtcShutdownDisabledRadioButton);
            this.mRtcShutdownEnabledPanel.Controls.Add(this.mDownloadSoftwareButton);
            this.mRtcShutdownEnabledPanel.Controls.Add(this.mRtcShutdownEnabledRadioButton);
            this.mRtcShutdownEnabledPanel.Location = new Point(183, 129);
            this.mRtcShutdownEnabledPanel.Margin = new Padding(1);
            this.mRtcShutdownEnabledPanel.Name = "mRtcShutdownEnabledPanel";
            this.mRtcShutdownEnabledPanel.Size = new Size(614, 33);
            this.mRtcShutdownEnabledPanel.TabIndex = 96;
            // 
            // mDownloadSoftwareLabel
            // 
            this.mDownloadSoftwareLabel.Anchor = AnchorStyles.Left;
            this.mDownloadSoftwareLabel.AutoSize = true;
            this.mDownloadSoftwareLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.mDownloadSoftwareLabel.ForeColor = Color.Black;
            this.mDownloadSoftwareLabel.Location = new Point(255, 9);
            this.mDownloadSoftwareLabel.Name = "mDownloadSoftwareLabel";
            this.mDownloadSoftwareLabel.Size = new Size(326, 15);
            this.mDownloadSoftwareLabel.TabIndex = 77;
            this.mDownloadSoftwareLabel.Text = "* Click Here to Upgrade Software to Enable RTC Shutdown";
            this.mDownloadSoftwareLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.mDownloadSoftwareLabel.Click += new EventHandler(this.mDownloadSoftwareLabel_Click);
            // 
            // mRtcShutdownDisabledRadioButton
            // 
            this.mRtcShutdownDisabledRadioButton.AutoSize = true;
            this.mRtcShutdownDisabledRadioButton.BackColor = Color.Transparent;
            this.mRtcShutdownDisabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mRtcShutdownDisabledRadioButton.ForeColor = Color.Black;
            this.mRtcShutdownDisabledRadioButton.Location = new Point(122, 8);
            this.mRtcShutdownDisabledRadioButton.Name = "mRtcShutdownDisabledRadioButton";
            this.mRtcShutdownDisabledRadioButton.Size = new Size(41, 19);
            this.mRtcShutdownDisabledRadioButton.TabIndex = 1;
            this.mRtcShutdownDisabledRadioButton.TabStop = true;
            this.mRtcShutdownDisabledRadioButton.Text = "No";
            this.mRtcShutdownDisabledRadioButton.UseVisualStyleBackColor = false;
            this.mRtcShutdownDisabledRadioButton.CheckedChanged += new EventHandler(this.mRtcShutdownDisabledRadioButton_CheckedChanged);
            // 
            // mDownloadSoftwareButton
            // 
            this.mDownloadSoftwareButton.BackColor = Color.White;
            this.mDownloadSoftwareButton.FlatAppearance.BorderSize = 0;
            this.mDownloadSoftwareButton.FlatAppearance.MouseDownBackColor = Color.LightBlue;
            this.mDownloadSoftwareButton.FlatAppearance.MouseOverBackColor = Color.Gainsboro;
            this.mDownloadSoftwareButton.FlatStyle = FlatStyle.Flat;
            this.mDownloadSoftwareButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.mDownloadSoftwareButton.ImageIndex = 0;
            this.mDownloadSoftwareButton.ImageList = this.mImageList;
            this.mDownloadSoftwareButton.Location = new Point(220, -1);
            this.mDownloadSoftwareButton.Name = "mDownloadSoftwareButton";
            this.mDownloadSoftwareButton.Size = new Size(29, 31);
            this.mDownloadSoftwareButton.TabIndex = 76;
            this.mDownloadSoftwareButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.mDownloadSoftwareButton.UseVisualStyleBackColor = false;
            this.mDownloadSoftwareButton.Click += new EventHandler(this.mDownloadSoftwareButton_Click);
            // 
            // mRtcShutdownEnabledRadioButton
            // 
            this.mRtcShutdownEnabledRadioButton.AutoSize = true;
            this.mRtcShutdownEnabledRadioButton.BackColor = Color.Transparent;
            this.mRtcShutdownEnabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mRtcShutdownEnabledRadioButton.ForeColor = Color.Black;
            this.mRtcShutdownEnabledRadioButton.Location = new Point(9, 8);
            this.mRtcShutdownEnabledRadioButton.Name = "mRtcShutdownEnabledRadioButton";
            this.mRtcShutdownEnabledRadioButton.Size = new Size(45, 19);
            this.mRtcShutdownEnabledRadioButton.TabIndex = 0;
            this.mRtcShutdownEnabledRadioButton.TabStop = true;
            this.mRtcShutdownEnabledRadioButton.Text = "Yes";
            this.mRtcShutdownEnabledRadioButton.UseVisualStyleBackColor = false;
            this.mRtcShutdownEnabledRadioButton.CheckedChanged += new EventHandler(this.mRtcShutdownEnabledRadioButton_CheckedChanged);
            // 
            // mStrikeAlertLabel
            // 
            this.mStrikeAlertLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mStrikeAlertLabel.AutoSize = true;
            this.mStrikeAlertLabel.BackColor = Color.White;
            this.mStrikeAlertLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mStrikeAlertLabel.ForeColor = Color.Black;
            this.mStrikeAlertLabel.Location = new Point(1, 1);
            this.mStrikeAlertLabel.Margin = new Padding(1);
            this.mStrikeAlertLabel.Name = "mStrikeAlertLabel";
            this.mStrikeAlertLabel.Size = new Size(180, 30);
            this.mStrikeAlertLabel.TabIndex = 0;
            this.mStrikeAlertLabel.Text = "StrikeAlert™";
            this.mStrikeAlertLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mSwingWarningLabel
            // 
            this.mSwingWarningLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mSwingWarningLabel.AutoSize = true;
            this.mSwingWarningLabel.BackColor = Color.White;
            this.mSwingWarningLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mSwingWarningLabel.ForeColor = Color.Black;
            this.mSwingWarningLabel.Location = new Point(1, 33);
            this.mSwingWarningLabel.Margin = new Padding(1);
            this.mSwingWarningLabel.Name = "mSwingWarningLabel";
            this.mSwingWarningLabel.Size = new Size(180, 30);
            this.mSwingWarningLabel.TabIndex = 0;
            this.mSwingWarningLabel.Text = "SWING™ Warning";
            this.mSwingWarningLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mUnitsLabel
            // 
            this.mUnitsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mUnitsLabel.AutoSize = true;
            this.mUnitsLabel.BackColor = Color.White;
            this.mUnitsLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mUnitsLabel.ForeColor = Color.Black;
            this.mUnitsLabel.Location = new Point(1, 65);
            this.mUnitsLabel.Margin = new Padding(1);
            this.mUnitsLabel.Name = "mUnitsLabel";
            this.mUnitsLabel.Size = new Size(180, 30);
            this.mUnitsLabel.TabIndex = 0;
            this.mUnitsLabel.Text = "Depth Units";
            this.mUnitsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mBluetoothLabel
            // 
            this.mBluetoothLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mBluetoothLabel.AutoSize = true;
            this.mBluetoothLabel.BackColor = Color.White;
            this.mBluetoothLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mBluetoothLabel.ForeColor = Color.Black;
            this.mBluetoothLabel.Location = new Point(1, 97);
            this.mBluetoothLabel.Margin = new Padding(1);
            this.mBluetoothLabel.Name = "mBluetoothLabel";
            this.mBluetoothLabel.Size = new Size(180, 30);
            this.mBluetoothLabel.TabIndex = 84;
            this.mBluetoothLabel.Text = "Bluetooth";
            this.mBluetoothLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mRtcShutdownLabel
            // 
            this.mRtcShutdownLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mRtcShutdownLabel.AutoSize = true;
            this.mRtcShutdownLabel.BackColor = Color.White;
            this.mRtcShutdownLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mRtcShutdownLabel.ForeColor = Color.Black;
            this.mRtcShutdownLabel.Location = new Point(1, 129);
            this.mRtcShutdownLabel.Margin = new Padding(1);
            this.mRtcShutdownLabel.Name = "mRtcShutdownLabel";
            this.mRtcShutdownLabel.Size = new Size(180, 33);
            this.mRtcShutdownLabel.TabIndex = 91;
            this.mRtcShutdownLabel.Text = "RTC Shutdown";
            this.mRtcShutdownLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mDepthUnitsPanel
            // 
            this.mDepthUnitsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mDepthUnitsPanel.BackColor = Color.White;
            this.mDepthUnitsPanel.Controls.Add(this.mUnitsComboBox);
            this.mDepthUnitsPanel.Location = new Point(183, 65);
            this.mDepthUnitsPanel.Margin = new Padding(1);
            this.mDepthUnitsPanel.Name = "mDepthUnitsPanel";
            this.mDepthUnitsPanel.Size = new Size(614, 30);
            this.mDepthUnitsPanel.TabIndex = 98;
            // 
            // mUnitsComboBox
            // 
            this.mUnitsComboBox.Anchor = AnchorStyles.Left;
            this.mUnitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mUnitsComboBox.FormattingEnabled = true;
            this.mUnitsComboBox.Location = new Point(9, 3);
            this.mUnitsComboBox.Name = "mUnitsComboBox";
            this.mUnitsComboBox.Size = new Size(141, 21);
            this.mUnitsComboBox.TabIndex = 74;
            this.mUnitsComboBox.SelectedIndexChanged += new EventHandler(this.mUnitsComboBox_SelectedIndexChanged);
            // 
            // mGpsEnabledLabel
            // 
            this.mGpsEnabledLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsEnabledLabel.AutoSize = true;
            this.mGpsEnabledLabel.BackColor = Color.White;
            this.mGpsEnabledLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mGpsEnabledLabel.ForeColor = Color.Black;
            this.mGpsEnabledLabel.Location = new Point(1, 1);
            this.mGpsEnabledLabel.Margin = new Padding(1);
            this.mGpsEnabledLabel.Name = "mGpsEnabledLabel";
            this.mGpsEnabledLabel.Size = new Size(157, 30);
            this.mGpsEnabledLabel.TabIndex = 83;
            this.mGpsEnabledLabel.Text = "GPS";
            this.mGpsEnabledLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mGpsRemainOnLabel
            // 
            this.mGpsRemainOnLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsRemainOnLabel.AutoSize = true;
            this.mGpsRemainOnLabel.BackColor = Color.White;
            this.mGpsRemainOnLabel.Cursor = Cursors.Help;
            this.mGpsRemainOnLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.mGpsRemainOnLabel.ForeColor = Color.Black;
            this.mGpsRemainOnLabel.Location = new Point(1, 65);
            this.mGpsRemainOnLabel.Margin = new Padding(1);
            this.mGpsRemainOnLabel.Name = "mGpsRemainOnLabel";
            this.mGpsRemainOnLabel.Size = new Size(157, 30);
            this.mGpsRemainOnLabel.TabIndex = 93;
            this.mGpsRemainOnLabel.Text = "GPS Remain On  (mm:ss)";
            this.mGpsRemainOnLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.mGpsRemainOnLabel.Click += new EventHandler(this.mGpsRemainOnLabel_Click);
            // 
            // mUnitDetailsTableLayoutPanel
            // 
            this.mUnitDetailsTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mUnitDetailsTableLayoutPanel.AutoSize = true;
            this.mUnitDetailsTableLayoutPanel.BackColor = Color.FromArgb(152, 180, 194);
            this.mUnitDetailsTableLayoutPanel.ColumnCount = 2;
            this.mUnitDetailsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 181F));
            this.mUnitDetailsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mUnitDetailsTableLayoutPanel.Controls.Add(this.mPlantNumberLabel, 0, 0);
            this.mUnitDetailsTableLayoutPanel.Controls.Add(this.mFreeTextLabel, 0, 1);
            this.mUnitDetailsTableLayoutPanel.Controls.Add(this.mPlantNumberPanel, 1, 0);
            this.mUnitDetailsTableLayoutPanel.Controls.Add(this.mTextPanel, 1, 1);
            this.mUnitDetailsTableLayoutPanel.Location = new Point(12, 198);
            this.mUnitDetailsTableLayoutPanel.Name = "mUnitDetailsTableLayoutPanel";
            this.mUnitDetailsTableLayoutPanel.RowCount = 2;
            this.mUnitDetailsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.mUnitDetailsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.mUnitDetailsTableLayoutPanel.Size = new Size(798, 59);
            this.mUnitDetailsTableLayoutPanel.TabIndex = 81;
            // 
            // mPlantNumberLabel
            // 
            this.mPlantNumberLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mPlantNumberLabel.AutoSize = true;
            this.mPlantNumberLabel.BackColor = Color.White;
            this.mPlantNumberLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mPlantNumberLabel.ForeColor = Color.Black;
            this.mPlantNumberLabel.Location = new Point(1, 1);
            this.mPlantNumberLabel.Margin = new Padding(1);
            this.mPlantNumberLabel.Name = "mPlantNumberLabel";
            this.mPlantNumberLabel.Size = new Size(179, 26);
            this.mPlantNumberLabel.TabIndex = 0;
            this.mPlantNumberLabel.Text = "Plant Number";
            this.mPlantNumberLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mFreeTextLabel
            // 
            this.mFreeTextLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mFreeTextLabel.AutoSize = true;
            this.mFreeTextLabel.BackColor = Color.White;
            this.mFreeTextLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mFreeTextLabel.ForeColor = Color.Black;
            this.mFreeTextLabel.Location = new Point(1, 29);
            this.mFreeTextLabel.Margin = new Padding(1);
            this.mFreeTextLabel.Name = "mFreeTextLabel";
            this.mFreeTextLabel.Size = new Size(179, 29);
            this.mFreeTextLabel.TabIndex = 0;
            this.mFreeTextLabel.Text = "Text";
            this.mFreeTextLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mPlantNumberPanel
            // 
            this.mPlantNumberPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mPlantNumberPanel.BackColor = Color.White;
            this.mPlantNumberPanel.Controls.Add(this.mPlantNumberRichTextBox);
            this.mPlantNumberPanel.Location = new Point(182, 1);
            this.mPlantNumberPanel.Margin = new Padding(1);
            this.mPlantNumberPanel.Name = "mPlantNumberPanel";
            this.mPlantNumberPanel.Size = new Size(615, 26);
            this.mPlantNumberPanel.TabIndex = 1;
            // 
            // mPlantNumberRichTextBox
            // 
            this.mPlantNumberRichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mPlantNumberRichTextBox.BackColor = Color.WhiteSmoke;
            this.mPlantNumberRichTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.mPlantNumberRichTextBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mPlantNumberRichTextBox.Location = new Point(3, 4);
            this.mPlantNumberRichTextBox.Margin = new Padding(1);
            this.mPlantNumberRichTextBox.MaximumSize = new Size(631, 22);
            this.mPlantNumberRichTextBox.MaxLength = 16;
            this.mPlantNumberRichTextBox.Multiline = false;
            this.mPlantNumberRichTextBox.Name = "mPlantNumberRichTextBox";
            this.mPlantNumberRichTextBox.Size = new Size(609, 22);
            this.mPlantNumberRichTextBox.TabIndex = 5;
            this.mPlantNumberRichTextBox.Text = "";
            this.mPlantNumberRichTextBox.KeyPress += new KeyPressEventHandler(this.mPlantNumberRichTextBox_KeyPress);
            // 
            // mTextPanel
            // 
            this.mTextPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mTextPanel.BackColor = Color.White;
            this.mTextPanel.Controls.Add(this.mFreeTextRichTextBox);
            this.mTextPanel.Location = new Point(182, 29);
            this.mTextPanel.Margin = new Padding(1);
            this.mTextPanel.Name = "mTextPanel";
            this.mTextPanel.Size = new Size(615, 29);
            this.mTextPanel.TabIndex = 2;
            // 
            // mFreeTextRichTextBox
            // 
            this.mFreeTextRichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mFreeTextRichTextBox.BackColor = Color.WhiteSmoke;
            this.mFreeTextRichTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.mFreeTextRichTextBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mFreeTextRichTextBox.Location = new Point(3, 5);
            this.mFreeTextRichTextBox.Margin = new Padding(1);
            this.mFreeTextRichTextBox.MaximumSize = new Size(631, 22);
            this.mFreeTextRichTextBox.MaxLength = 70;
            this.mFreeTextRichTextBox.Multiline = false;
            this.mFreeTextRichTextBox.Name = "mFreeTextRichTextBox";
            this.mFreeTextRichTextBox.Size = new Size(610, 22);
            this.mFreeTextRichTextBox.TabIndex = 17;
            this.mFreeTextRichTextBox.Text = "";
            this.mFreeTextRichTextBox.KeyPress += new KeyPressEventHandler(this.mFreeTextRichTextBox_KeyPress);
            // 
            // mGpsTableLayoutPanel
            // 
            this.mGpsTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsTableLayoutPanel.AutoSize = true;
            this.mGpsTableLayoutPanel.BackColor = Color.FromArgb(152, 180, 194);
            this.mGpsTableLayoutPanel.ColumnCount = 4;
            this.mGpsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 159F));
            this.mGpsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.mGpsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mGpsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsRemainOnPanel, 2, 2);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsLockSeekPanel, 2, 1);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsRemainOnValueLabel, 3, 2);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsEnabledPanel, 2, 0);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsLockSeekValueLabel, 3, 1);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsEnabledLabel, 0, 0);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsLockSeekLabel, 0, 1);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsRemainOnLabel, 0, 2);
            this.mGpsTableLayoutPanel.Controls.Add(this.mSpacerLabel4, 3, 3);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsRemainOnWarningLabel, 1, 2);
            this.mGpsTableLayoutPanel.Controls.Add(this.mSpacerLabel3, 1, 3);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsLockSeekWarningLabel, 1, 1);
            this.mGpsTableLayoutPanel.Controls.Add(this.mSpacerLabel, 3, 0);
            this.mGpsTableLayoutPanel.Controls.Add(this.mSpacerLabel2, 1, 0);
            this.mGpsTableLayoutPanel.Controls.Add(this.mGpsSbasLabel, 0, 3);
            this.mGpsTableLayoutPanel.Controls.Add(this.mSbasEnabledPanel, 2, 3);
            this.mGpsTableLayoutPanel.Location = new Point(12, 461);
            this.mGpsTableLayoutPanel.Name = "mGpsTableLayoutPanel";
            this.mGpsTableLayoutPanel.RowCount = 4;
            this.mGpsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mGpsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mGpsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mGpsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mGpsTableLayoutPanel.Size = new Size(798, 130);
            this.mGpsTableLayoutPanel.TabIndex = 82;
            // 
            // mGpsRemainOnPanel
            // 
            this.mGpsRemainOnPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsRemainOnPanel.BackColor = Color.White;
            this.mGpsRemainOnPanel.Controls.Add(this.mGpsRemainOnTrackBar);
            this.mGpsRemainOnPanel.Location = new Point(183, 65);
            this.mGpsRemainOnPanel.Margin = new Padding(1);
            this.mGpsRemainOnPanel.Name = "mGpsRemainOnPanel";
            this.mGpsRemainOnPanel.Size = new Size(564, 30);
            this.mGpsRemainOnPanel.TabIndex = 89;
            // 
            // mGpsRemainOnTrackBar
            // 
            this.mGpsRemainOnTrackBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsRemainOnTrackBar.AutoSize = false;
            this.mGpsRemainOnTrackBar.LargeChange = 30;
            this.mGpsRemainOnTrackBar.Location = new Point(3, 4);
            this.mGpsRemainOnTrackBar.Maximum = 1800;
            this.mGpsRemainOnTrackBar.MaximumSize = new Size(560, 27);
            this.mGpsRemainOnTrackBar.Name = "mGpsRemainOnTrackBar";
            this.mGpsRemainOnTrackBar.Size = new Size(558, 27);
            this.mGpsRemainOnTrackBar.SmallChange = 5;
            this.mGpsRemainOnTrackBar.TabIndex = 9;
            this.mGpsRemainOnTrackBar.TickFrequency = 10;
            this.mGpsRemainOnTrackBar.TickStyle = TickStyle.None;
            this.mGpsRemainOnTrackBar.Scroll += new EventHandler(this.mGpsRemainOnTrackBar_Scroll);
            // 
            // mGpsLockSeekPanel
            // 
            this.mGpsLockSeekPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsLockSeekPanel.BackColor = Color.White;
            this.mGpsLockSeekPanel.Controls.Add(this.mGpsLockSeekTrackBar);
            this.mGpsLockSeekPanel.Location = new Point(183, 33);
            this.mGpsLockSeekPanel.Margin = new Padding(1);
            this.mGpsLockSeekPanel.Name = "mGpsLockSeekPanel";
            this.mGpsLockSeekPanel.Size = new Size(564, 30);
            this.mGpsLockSeekPanel.TabIndex = 89;
            // 
            // mGpsLockSeekTrackBar
            // 
            this.mGpsLockSeekTrackBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsLockSeekTrackBar.AutoSize = false;
            this.mGpsLockSeekTrackBar.BackColor = Color.White;
            this.mGpsLockSeekTrackBar.LargeChange = 30;
            this.mGpsLockSeekTrackBar.Location = new Point(3, 3);
            this.mGpsLockSeekTrackBar.Maximum = 1800;
            this.mGpsLockSeekTrackBar.MaximumSize = new Size(560, 27);
            this.mGpsLockSeekTrackBar.Name = "mGpsLockSeekTrackBar";
            this.mGpsLockSeekTrackBar.Size = new Size(558, 26);
            this.mGpsLockSeekTrackBar.SmallChange = 5;
            this.mGpsLockSeekTrackBar.TabIndex = 9;
            this.mGpsLockSeekTrackBar.TickFrequency = 10;
            this.mGpsLockSeekTrackBar.TickStyle = TickStyle.None;
            this.mGpsLockSeekTrackBar.Scroll += new EventHandler(this.mGpsLockSeekTrackBar_Scroll);
            // 
            // mGpsRemainOnValueLabel
            // 
            this.mGpsRemainOnValueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsRemainOnValueLabel.AutoSize = true;
            this.mGpsRemainOnValueLabel.BackColor = Color.White;
            this.mGpsRemainOnValueLabel.Location = new Point(749, 65);
            this.mGpsRemainOnValueLabel.Margin = new Padding(1);
            this.mGpsRemainOnValueLabel.Name = "mGpsRemainOnValueLabel";
            this.mGpsRemainOnValueLabel.Size = new Size(48, 30);
            this.mGpsRemainOnValueLabel.TabIndex = 16;
            this.mGpsRemainOnValueLabel.Text = "...";
            this.mGpsRemainOnValueLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mGpsEnabledPanel
            // 
            this.mGpsEnabledPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsEnabledPanel.AutoSize = true;
            this.mGpsEnabledPanel.BackColor = Color.White;
            this.mGpsEnabledPanel.Controls.Add(this.mGpsDisabledRadioButton);
            this.mGpsEnabledPanel.Controls.Add(this.mGpsEnabledRadioButton);
            this.mGpsEnabledPanel.Location = new Point(183, 1);
            this.mGpsEnabledPanel.Margin = new Padding(1);
            this.mGpsEnabledPanel.Name = "mGpsEnabledPanel";
            this.mGpsEnabledPanel.Size = new Size(564, 30);
            this.mGpsEnabledPanel.TabIndex = 94;
            // 
            // mGpsDisabledRadioButton
            // 
            this.mGpsDisabledRadioButton.AutoSize = true;
            this.mGpsDisabledRadioButton.BackColor = Color.Transparent;
            this.mGpsDisabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mGpsDisabledRadioButton.ForeColor = Color.Black;
            this.mGpsDisabledRadioButton.Location = new Point(122, 8);
            this.mGpsDisabledRadioButton.Name = "mGpsDisabledRadioButton";
            this.mGpsDisabledRadioButton.Size = new Size(41, 19);
            this.mGpsDisabledRadioButton.TabIndex = 1;
            this.mGpsDisabledRadioButton.TabStop = true;
            this.mGpsDisabledRadioButton.Text = "No";
            this.mGpsDisabledRadioButton.UseVisualStyleBackColor = false;
            this.mGpsDisabledRadioButton.CheckedChanged += new EventHandler(this.mGpsDisabledRadioButton_CheckedChanged);
            // 
            // mGpsEnabledRadioButton
            // 
            this.mGpsEnabledRadioButton.AutoSize = true;
            this.mGpsEnabledRadioButton.BackColor = Color.Transparent;
            this.mGpsEnabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mGpsEnabledRadioButton.ForeColor = Color.Black;
            this.mGpsEnabledRadioButton.Location = new Point(9, 8);
            this.mGpsEnabledRadioButton.Name = "mGpsEnabledRadioButton";
            this.mGpsEnabledRadioButton.Size = new Size(45, 19);
            this.mGpsEnabledRadioButton.TabIndex = 0;
            this.mGpsEnabledRadioButton.TabStop = true;
            this.mGpsEnabledRadioButton.Text = "Yes";
            this.mGpsEnabledRadioButton.UseVisualStyleBackColor = false;
            this.mGpsEnabledRadioButton.CheckedChanged += new EventHandler(this.mGpsEnabledRadioButton_CheckedChanged);
            // 
            // mGpsLockSeekValueLabel
            // 
            this.mGpsLockSeekValueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsLockSeekValueLabel.AutoSize = true;
            this.mGpsLockSeekValueLabel.BackColor = Color.White;
            this.mGpsLockSeekValueLabel.Location = new Point(749, 33);
            this.mGpsLockSeekValueLabel.Margin = new Padding(1);
            this.mGpsLockSeekValueLabel.Name = "mGpsLockSeekValueLabel";
            this.mGpsLockSeekValueLabel.Size = new Size(48, 30);
            this.mGpsLockSeekValueLabel.TabIndex = 14;
            this.mGpsLockSeekValueLabel.Text = "...";
            this.mGpsLockSeekValueLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mGpsLockSeekLabel
            // 
            this.mGpsLockSeekLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsLockSeekLabel.AutoSize = true;
            this.mGpsLockSeekLabel.BackColor = Color.White;
            this.mGpsLockSeekLabel.Cursor = Cursors.Help;
            this.mGpsLockSeekLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.mGpsLockSeekLabel.ForeColor = Color.Black;
            this.mGpsLockSeekLabel.ImageAlign = ContentAlignment.TopCenter;
            this.mGpsLockSeekLabel.Location = new Point(1, 33);
            this.mGpsLockSeekLabel.Margin = new Padding(1);
            this.mGpsLockSeekLabel.Name = "mGpsLockSeekLabel";
            this.mGpsLockSeekLabel.Size = new Size(157, 30);
            this.mGpsLockSeekLabel.TabIndex = 92;
            this.mGpsLockSeekLabel.Text = "GPS Lock Seek  (mm:ss)";
            this.mGpsLockSeekLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.mGpsLockSeekLabel.Click += new EventHandler(this.mGpsLockSeekLabel_Click);
            // 
            // mSpacerLabel4
            // 
            this.mSpacerLabel4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mSpacerLabel4.AutoSize = true;
            this.mSpacerLabel4.BackColor = Color.White;
            this.mSpacerLabel4.Location = new Point(749, 97);
            this.mSpacerLabel4.Margin = new Padding(1);
            this.mSpacerLabel4.Name = "mSpacerLabel4";
            this.mSpacerLabel4.Size = new Size(48, 32);
            this.mSpacerLabel4.TabIndex = 103;
            this.mSpacerLabel4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mGpsRemainOnWarningLabel
            // 
            this.mGpsRemainOnWarningLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsRemainOnWarningLabel.AutoSize = true;
            this.mGpsRemainOnWarningLabel.BackColor = Color.White;
            this.mGpsRemainOnWarningLabel.Cursor = Cursors.Help;
            this.mGpsRemainOnWarningLabel.ImageIndex = 3;
            this.mGpsRemainOnWarningLabel.ImageList = this.mImageList;
            this.mGpsRemainOnWarningLabel.Location = new Point(160, 65);
            this.mGpsRemainOnWarningLabel.Margin = new Padding(1);
            this.mGpsRemainOnWarningLabel.Name = "mGpsRemainOnWarningLabel";
            this.mGpsRemainOnWarningLabel.Size = new Size(21, 30);
            this.mGpsRemainOnWarningLabel.TabIndex = 98;
            this.mGpsRemainOnWarningLabel.Click += new EventHandler(this.mGpsRemainOnWarningLabel_Click);
            // 
            // mSpacerLabel3
            // 
            this.mSpacerLabel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mSpacerLabel3.AutoSize = true;
            this.mSpacerLabel3.BackColor = Color.White;
            this.mSpacerLabel3.Location = new Point(160, 97);
            this.mSpacerLabel3.Margin = new Padding(1);
            this.mSpacerLabel3.Name = "mSpacerLabel3";
            this.mSpacerLabel3.Size = new Size(21, 32);
            this.mSpacerLabel3.TabIndex = 102;
            this.mSpacerLabel3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // mGpsLockSeekWarningLabel
            // 
            this.mGpsLockSeekWarningLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsLockSeekWarningLabel.AutoSize = true;
            this.mGpsLockSeekWarningLabel.BackColor = Color.White;
            this.mGpsLockSeekWarningLabel.Cursor = Cursors.Help;
            this.mGpsLockSeekWarningLabel.ImageIndex = 3;
            this.mGpsLockSeekWarningLabel.ImageList = this.mImageList;
            this.mGpsLockSeekWarningLabel.Location = new Point(160, 33);
            this.mGpsLockSeekWarningLabel.Margin = new Padding(1);
            this.mGpsLockSeekWarningLabel.Name = "mGpsLockSeekWarningLabel";
            this.mGpsLockSeekWarningLabel.Size = new Size(21, 30);
            this.mGpsLockSeekWarningLabel.TabIndex = 99;
            this.mGpsLockSeekWarningLabel.Click += new EventHandler(this.mGpsLockSeekWarningLabel_Click);
            // 
            // mSpacerLabel
            // 
            this.mSpacerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mSpacerLabel.AutoSize = true;
            this.mSpacerLabel.BackColor = Color.White;
            this.mSpacerLabel.Location = new Point(749, 1);
            this.mSpacerLabel.Margin = new Padding(1);
            this.mSpacerLabel.Name = "mSpacerLabel";
            this.mSpacerLabel.Size = new Size(48, 30);
            this.mSpacerLabel.TabIndex = 100;
            this.mSpacerLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // mSpacerLabel2
            // 
            this.mSpacerLabel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mSpacerLabel2.AutoSize = true;
            this.mSpacerLabel2.BackColor = Color.White;
            this.mSpacerLabel2.Location = new Point(160, 1);
            this.mSpacerLabel2.Margin = new Padding(1);
            this.mSpacerLabel2.Name = "mSpacerLabel2";
            this.mSpacerLabel2.Size = new Size(21, 30);
            this.mSpacerLabel2.TabIndex = 101;
            this.mSpacerLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mGpsSbasLabel
            // 
            this.mGpsSbasLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mGpsSbasLabel.AutoSize = true;
            this.mGpsSbasLabel.BackColor = Color.White;
            this.mGpsSbasLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mGpsSbasLabel.ForeColor = Color.Black;
            this.mGpsSbasLabel.Location = new Point(1, 97);
            this.mGpsSbasLabel.Margin = new Padding(1);
            this.mGpsSbasLabel.Name = "mGpsSbasLabel";
            this.mGpsSbasLabel.Size = new Size(157, 32);
            this.mGpsSbasLabel.TabIndex = 104;
            this.mGpsSbasLabel.Text = "SBAS";
            this.mGpsSbasLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mSbasEnabledPanel
            // 
            this.mSbasEnabledPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mSbasEnabledPanel.AutoSize = true;
            this.mSbasEnabledPanel.BackColor = Color.White;
            this.mSbasEnabledPanel.Controls.Add(this.mSbasDisabledRadioButton);
            this.mSbasEnabledPanel.Controls.Add(this.mSbasEnabledRadioButton);
            this.mSbasEnabledPanel.Location = new Point(183, 97);
            this.mSbasEnabledPanel.Margin = new Padding(1);
            this.mSbasEnabledPanel.Name = "mSbasEnabledPanel";
            this.mSbasEnabledPanel.Size = new Size(564, 32);
            this.mSbasEnabledPanel.TabIndex = 105;
            // 
            // mSbasDisabledRadioButton
            // 
            this.mSbasDisabledRadioButton.AutoSize = true;
            this.mSbasDisabledRadioButton.BackColor = Color.Transparent;
            this.mSbasDisabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mSbasDisabledRadioButton.ForeColor = Color.Black;
            this.mSbasDisabledRadioButton.Location = new Point(122, 8);
            this.mSbasDisabledRadioButton.Name = "mSbasDisabledRadioButton";
            this.mSbasDisabledRadioButton.Size = new Size(41, 19);
            this.mSbasDisabledRadioButton.TabIndex = 1;
            this.mSbasDisabledRadioButton.TabStop = true;
            this.mSbasDisabledRadioButton.Text = "No";
            this.mSbasDisabledRadioButton.UseVisualStyleBackColor = false;
            this.mSbasDisabledRadioButton.CheckedChanged += new EventHandler(this.mSbasDisabledRadioButton_CheckedChanged);
            // 
            // mSbasEnabledRadioButton
            // 
            this.mSbasEnabledRadioButton.AutoSize = true;
            this.mSbasEnabledRadioButton.BackColor = Color.Transparent;
            this.mSbasEnabledRadioButton.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mSbasEnabledRadioButton.ForeColor = Color.Black;
            this.mSbasEnabledRadioButton.Location = new Point(9, 8);
            this.mSbasEnabledRadioButton.Name = "mSbasEnabledRadioButton";
            this.mSbasEnabledRadioButton.Size = new Size(45, 19);
            this.mSbasEnabledRadioButton.TabIndex = 0;
            this.mSbasEnabledRadioButton.TabStop = true;
            this.mSbasEnabledRadioButton.Text = "Yes";
            this.mSbasEnabledRadioButton.UseVisualStyleBackColor = false;
            this.mSbasEnabledRadioButton.CheckedChanged += new EventHandler(this.mSbasEnabledRadioButton_CheckedChanged);
            // 
            // mPlusCalSafeTimer
            // 
            this.mPlusCalSafeTimer.Tick += new EventHandler(this.mPlusCalSafeTimer_Tick);
            // 
            // mMinusCalSafeTimer
            // 
            this.mMinusCalSafeTimer.Tick += new EventHandler(this.mMinusCalSafeTimer_Tick);
            // 
            // mCalibrationLabel
            // 
            this.mCalibrationLabel.BackColor = Color.DimGray;
            this.mCalibrationLabel.BorderStyle = BorderStyle.FixedSingle;
            this.mCalibrationLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mCalibrationLabel.ForeColor = Color.WhiteSmoke;
            this.mCalibrationLabel.Location = new Point(12, 39);
            this.mCalibrationLabel.Margin = new Padding(1);
            this.mCalibrationLabel.Name = "mCalibrationLabel";
            this.mCalibrationLabel.Size = new Size(280, 21);
            this.mCalibrationLabel.TabIndex = 86;
            this.mCalibrationLabel.Text = "Calibration Schedule";
            this.mCalibrationLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mConfigurationLabel
            // 
            this.mConfigurationLabel.BackColor = Color.DimGray;
            this.mConfigurationLabel.BorderStyle = BorderStyle.FixedSingle;
            this.mConfigurationLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mConfigurationLabel.ForeColor = Color.WhiteSmoke;
            this.mConfigurationLabel.Location = new Point(12, 170);
            this.mConfigurationLabel.Margin = new Padding(1);
            this.mConfigurationLabel.Name = "mConfigurationLabel";
            this.mConfigurationLabel.Size = new Size(280, 21);
            this.mConfigurationLabel.TabIndex = 87;
            this.mConfigurationLabel.Text = "Configuration";
            this.mConfigurationLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mGpsLabel
            // 
            this.mGpsLabel.BackColor = Color.DimGray;
            this.mGpsLabel.BorderStyle = BorderStyle.FixedSingle;
            this.mGpsLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mGpsLabel.ForeColor = Color.WhiteSmoke;
            this.mGpsLabel.Location = new Point(12, 433);
            this.mGpsLabel.Margin = new Padding(1);
            this.mGpsLabel.Name = "mGpsLabel";
            this.mGpsLabel.Size = new Size(280, 21);
            this.mGpsLabel.TabIndex = 88;
            this.mGpsLabel.Text = "GPS";
            this.mGpsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ConfigurationForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(152, 180, 194);
            this.Controls.Add(this.mGpsLabel);
            this.Controls.Add(this.mGpsTableLayoutPanel);
            this.Controls.Add(this.mConfigurationLabel);
            this.Controls.Add(this.mConfigurationTableLayoutPanel);
            this.Controls.Add(this.mUnitDetailsTableLayoutPanel);
            this.Controls.Add(this.mCalibrationLabel);
            this.Controls.Add(this.mCalibrationTableLayoutPanel);
            this.Controls.Add(this.mToolStrip);
            this.DoubleBuffered = true;
            this.Name = "ConfigurationForm";
            this.Size = new Size(823, 607);
            this.Tag = "CatManager.ConfigurationForm";
            this.Load += new EventHandler(this.ConfigurationForm_Load);
            this.KeyDown += new KeyEventHandler(this.ConfigurationForm_KeyDown);
            this.MouseEnter += new EventHandler(this.ConfigurationForm_MouseEnter);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.mCalibrationTableLayoutPanel.ResumeLayout(false);
            this.mCalibrationTableLayoutPanel.PerformLayout();
            this.mCalSafeEnabledPanel.ResumeLayout(false);
            this.mCalSafeEnabledPanel.PerformLayout();
            this.mCalSafeLabelPanel.ResumeLayout(false);
            this.mCalSafeLabelPanel.PerformLayout();
            this.mCalSafeRemainingPanel.ResumeLayout(false);
            this.mCalSafeRemainingPanel.PerformLayout();
            this.mCalSafeTrackBarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mCalSafeTrackBar)).EndInit();
            this.mConfigurationTableLayoutPanel.ResumeLayout(false);
            this.mConfigurationTableLayoutPanel.PerformLayout();
            this.mBluetoothEnabledPanel.ResumeLayout(false);
            this.mBluetoothEnabledPanel.PerformLayout();
            this.mSwingWarningEnabledPanel.ResumeLayout(false);
            this.mSwingWarningEnabledPanel.PerformLayout();
            this.mStrikeAlertEnabledPanel.ResumeLayout(false);
            this.mStrikeAlertEnabledPanel.PerformLayout();
            this.mRtcShutdownEnabledPanel.ResumeLayout(false);
            this.mRtcShutdownEnabledPanel.PerformLayout();
            this.mDepthUnitsPanel.ResumeLayout(false);
            this.mUnitDetailsTableLayoutPanel.ResumeLayout(false);
            this.mUnitDetailsTableLayoutPanel.PerformLayout();
            this.mPlantNumberPanel.ResumeLayout(false);
            this.mTextPanel.ResumeLayout(false);
            this.mGpsTableLayoutPanel.ResumeLayout(false);
            this.mGpsTableLayoutPanel.PerformLayout();
            this.mGpsRemainOnPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGpsRemainOnTrackBar)).EndInit();
            this.mGpsLockSeekPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGpsLockSeekTrackBar)).EndInit();
            this.mGpsEnabledPanel.ResumeLayout(false);
            this.mGpsEnabledPanel.PerformLayout();
            this.mSbasEnabledPanel.ResumeLayout(false);
            this.mSbasEnabledPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Signatures of the completion callbacks bound in the constructor.
        /// </summary>
        public delegate void DownloadThreadFinished();

        /// <summary>
        /// Callback type for the firmware upgrade, bound to UpgradeComplete.
        /// </summary>
        public delegate void UpgradeThreadFinished();

        /// <summary>
        /// Callback type for the GPS message job, bound to GpsMessageComplete.
        /// </summary>
        public delegate void GpsMessageThreadFinished();
    }
}
