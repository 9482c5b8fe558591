/*
 * Shows the connected unit's configuration, software versions, calibration dates and clocks in a
 * user control, and runs the software update on a worker thread behind a modal cancel dialog. Open
 * checks the USB connection and calls PopulateScreen, which reads everything from the
 * ConnectionManager singleton and writes it into the value labels, while ClearScreen resets those
 * labels to the "..." placeholder that DateTimeEvent later uses to decide which labels hold real
 * dates. The update button starts DownloadThreadFunction on a new thread and then blocks in
 * ShowDialog. The worker gets the two reset events and this form, and DownloadComplete or the
 * cancel path closes the dialog again. A display event registered through SetDisplayEvent is
 * raised after a successful update.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CatCommon.CatRegistry;
using CatCommon.CommonData;
using CatCommon.ConfigurationData;
using static CatCommon.ConfigurationData.ConfigurationData;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.Utilities;
using CatManager.CancelThreadForm;
using CatManager.CatEvent;
using CatManager.ConnectionManager;
using CatManager.Properties;
using CatManager.SoftwareForm.SoftwareDownloadProcess;
using CatManager.SoftwareForm.SoftwareFormData;


namespace CatManager.SoftwareForm
{
    public partial class SoftwareForm : UserControl
    {
        /// <summary>
        /// Parameterless callback type; mDownloadThreadFinished holds one that points at
        /// DownloadComplete, so code holding this form can report that the update has ended.
        /// </summary>
        public delegate void DownloadThreadFinished();

        /// <summary>
        /// Worker thread of the current update run; it stays null until the first run, and
        /// IsThreadRunning reads it to refuse a second run while this one is alive.
        /// </summary>
        private Thread mDownloadThread = null;
        /// <summary>
        /// Manual-reset event passed to the worker; StopDownloadThread sets it to ask for a stop,
        /// and because it stays set, RunDownloadThread resets it before each new run.
        /// </summary>
        private ManualResetEvent mEventStopDownloadThread = null;
        /// <summary>
        /// Second manual-reset event passed to the worker process, reset at the start of every run
        /// so a signal from an earlier run does not carry over.
        /// </summary>
        private ManualResetEvent mEventDownloadThreadStopped = null;
        /// <summary>
        /// Public so holders of this form can invoke the completion callback; it is assigned once
        /// in the constructor.
        /// </summary>
        public DownloadThreadFinished mDownloadThreadFinished = null;

        /// <summary>
        /// Modal dialog shown for the whole update run; its cancel handler is wired to
        /// CancelDownloadThreadEvent in the constructor.
        /// </summary>
        private CancelThreadForm.CancelThreadForm mCancelDownloadThreadForm = null;

        /// <summary>
        /// Builds the controls first, because SetLanguages and ClearScreen write into the labels
        /// that InitializeComponent creates; any failure is logged and leaves the control partly
        /// set up instead of throwing.
        /// </summary>
        public SoftwareForm()
        {
            try
            {
                this.InitializeComponent();

                // Both events start unsignalled, so a worker that checks the stop event sees no
                // stop request until Cancel sets it.
                mEventStopDownloadThread = new ManualResetEvent(false);
                mEventDownloadThreadStopped = new ManualResetEvent(false);
                mDownloadThreadFinished = new DownloadThreadFinished(this.DownloadComplete);

                // One dialog instance is created here and reused for every run; ShowDialog is
                // called on it again each time.
                mCancelDownloadThreadForm = new CancelThreadForm.CancelThreadForm();
                mCancelDownloadThreadForm.SetTaskName("Writing Data");
                mCancelDownloadThreadForm.SetCancelThreadEvent(new CatEvent.CancelThreadEventHandler(CancelDownloadThreadEvent));

                // UserPaint, OptimizedDoubleBuffer and AllPaintingInWmPaint together make the
                // control paint into a back buffer, which reduces flicker when many labels change
                // at once.
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

                // Called with this control and empty arguments; the method has the EventHandler
                // shape, so the same method can also be subscribed to a language-change event.
                this.SetLanguages(this, new EventArgs());
                mbCallback = false;
                
                // Starts every value label at the "..." placeholder until a unit is read.
                this.ClearScreen();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.SoftwareForm", ex);
            }
        }

        private void SoftwareForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each call passes a tag name built from the form and control names plus the English
        /// default text; the result becomes the control text, so adding a label means adding a
        /// matching tag line here.
        /// </summary>
        public void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                this.mDownloadToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.DownloadToolStripButton.Text", "Update Software");
                // The tooltip is only ever set here, not in the designer code.
                this.mDownloadToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.DownloadToolStripButton.ToolTipText", "Update C.A.T-4 Software");

                this.mClockTimeServerLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.ClockTimeServerLabel.Text", "Time Server (UTC)");
                this.mClockCatLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.ClockCatLabel.Text", "C.A.T (UTC)");
                this.mClockLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.ClockLabel.Text", "Clock");

                this.mCalibrationEndDateLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.CalibrationEndDateLabel.Text", "End Date");
                this.mCalSafeDateLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.CalSafeDateLabel.Text", "CALSafe™");
                this.mCalibrationStartDateLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.CalibrationStartDateLabel.Text", "Start Date");
                this.mCalibrationLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.CalibrationLabel.Text", "Calibration");

                this.mAvailableSoftwareLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.AvailableSoftwareLabel.Text", "Available");
                this.mCurrentSoftwareLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.CurrentSoftwareLabel.Text", "Current");
                this.mSoftwareLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.SoftwareLabel.Text", "Software");

                this.mConfigurationLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.ConfigurationLabel.Text", "Configuration");
                this.mGpsLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.GpsLabel.Text", "GPS");
                this.mBluetoothLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.BluetoothLabel.Text", "Bluetooth");
                this.mStrikeAlertLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.StrikeAlertLabel.Text", "StrikeAlert™");
                this.mPowerFrequencyLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.PowerFrequencyLabel.Text", "Power Frequency (Hz)");
                this.mDataLoggingLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.DataLoggingLabel.Text", "Data Logging");
                this.mSwingWarningLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.SwingWarningLabel.Text", "SWING™ Warning");
                this.mCalSafeLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.CalSafeLabel.Text", "CALSafe™");
                this.mDepthUnitsLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.DepthUnitsLabel.Text", "Depth Units");
                this.mGpsLockSeekLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.GpsLockSeekLabel.Text", "GPS Lock Seek (mm:ss)");
                this.mGpsRemainOnLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.GpsRemainOnLabel.Text", "GPS Remain On (mm:ss)");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.SetLanguages", ex);
            }
        }

        /// <summary>
        /// Reads the unit only while the USB status is Connected; otherwise the labels keep
        /// whatever they showed before, such as the "..." placeholders from ClearScreen.
        /// </summary>
        public void Open()
        {
            try
            {
                if (ConnectionManager.ConnectionManager.Instance.MyUSBConnectionStatus == ConnectionManager.ConnectionManager.USBConnectionStatus.Connected)
                {
                    this.PopulateScreen();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.Open", ex);
            }
        }

        /// <summary>
        /// Reads every value from ConnectionManager, so it needs a connected unit whose header,
        /// schema and CalSafe data are already loaded; a missing piece throws, is logged, and
        /// leaves the later labels unchanged.
        /// </summary>
        public void PopulateScreen()
        {
            try
            {
                // The yes, no and unit words are looked up once per call and reused for every flag
                // below.
                String yesString = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.Yes.Text", "Yes");
                String noString = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.No.Text", "No");
                String metricString = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.Metric.Text", "Metric");
                String imperialString = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.Imperial.Text", "Imperial");
                String noDepthString = LanguageData.Instance.GetTagFromName("CatManager.SoftwareForm.NoDepth.Text", "No Depth");

                // The PC software's version is turned into a Schema so it can be compared with the
                // unit's schema; for example PC 4.03 against unit 4.02 enables the update button.
                Schema pcSoftwareSchmema = new Schema((UInt16)(ConnectionManager.ConnectionManager.Instance.PCVersion.Major), (UInt16)(ConnectionManager.ConnectionManager.Instance.PCVersion.Minor));
                if (pcSoftwareSchmema > ConnectionManager.ConnectionManager.Instance.UnitSchema)
                {
                    // This method only ever enables the button; DownloadComplete is where it is
                    // set either way after an update.
                    this.DownloadToolStripButton.Enabled = true;
                }

                // The power frequency comes from CurrentConfiguration, while the flags below come
                // from CurrentConfigurationSettings.Configuration.
                this.mPowerFrequencyValueLabel.Text = UnitConfiguration.AsPowerFrequency(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.PowerFrequency).ToString();
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.DataLogging == CatCommon.ConfigurationData.ConfigurationData.DataLogging.ENABLED)
                {
                    this.mDataLoggingValueLabel.Text = yesString;
                }
                else
                {
                    this.mDataLoggingValueLabel.Text = noString;
                }

                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert == CatCommon.ConfigurationData.ConfigurationData.StrikeAlert.ENABLED)
                {
                    this.mStrikeAlertValueLabel.Text = yesString;
                }
                else
                {
                    this.mStrikeAlertValueLabel.Text = noString;
                }

                // Depth units have three outcomes: IMPERIAL, METRIC, and any other value shown as
                // the "No Depth" text.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.DepthUnits == CatCommon.ConfigurationData.ConfigurationData.DepthUnits.IMPERIAL)
                {
                    this.mDepthUnitsValueLabel.Text = imperialString;
                }
                else if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.DepthUnits == CatCommon.ConfigurationData.ConfigurationData.DepthUnits.METRIC)
                {
                    this.mDepthUnitsValueLabel.Text = metricString;
                } 
                else
                {
                    this.mDepthUnitsValueLabel.Text = noDepthString;
                }

                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.CalSafe == CatCommon.ConfigurationData.ConfigurationData.CalSafe.ENABLED)
                {
                    this.mCalSafeValueLabel.Text = yesString;
                }
                else
                {
                    this.mCalSafeValueLabel.Text = noString;
                }

                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.SwingWarning == CatCommon.ConfigurationData.ConfigurationData.SwingWarning.ENABLED)
                {
                    this.mSwingWarningValueLabel.Text = yesString;
                }
                else
                {
                    this.mSwingWarningValueLabel.Text = noString;
                }

                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.Bluetooth == CatCommon.ConfigurationData.ConfigurationData.Bluetooth.ENABLED)
                {
                    this.mBluetoothValueLabel.Text = yesString;
                }
                else
                {
                    this.mBluetoothValueLabel.Text = noString;
                }

                // The two GPS timing rows only get a value when GPS is enabled; otherwise they are
                // cleared to an empty string, not to the "..." placeholder.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPS == CatCommon.ConfigurationData.ConfigurationData.GPS.ENABLED)
                {
                    this.mGpsValueLabel.Text = yesString;

                    // Periods are whole seconds split into minutes and leftover seconds; for
                    // example 125 gives 2 minutes and 125 - 120 = 5 seconds.
                    uint remainOnMinutes = ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPSRemainOnPeriod / 60;
                    uint remainOnSeconds = ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPSRemainOnPeriod - remainOnMinutes * 60;
                    // Seconds are padded to two digits with D2 and minutes are not, so 125 seconds
                    // shows as "2:05" and 600 seconds as "10:00".
                    mGpsRemainOnValueLabel.Text = string.Format("{0}:{1}", remainOnMinutes.ToString(), remainOnSeconds.ToString("D2"));

                    uint lockSeekMinutes = ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPSLockSeekPeriod / 60;
                    uint lockSeekSeconds = ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.GPSLockSeekPeriod - lockSeekMinutes * 60;
                    mGpsLockSeekValueLabel.Text = string.Format("{0}:{1}", lockSeekMinutes.ToString(), lockSeekSeconds.ToString("D2"));
                }
                else
                {
                    this.mGpsValueLabel.Text = noString;
                    mGpsRemainOnValueLabel.Text = string.Empty;
                    mGpsLockSeekValueLabel.Text = string.Empty;
                }

                // Versions are shown as major, a dot, then the minor padded to two digits, so
                // major 4 with minor 3 reads "4.03".
                this.mCurrentSoftwareValueLabel.Text = string.Format("{0}.{1}", ConnectionManager.ConnectionManager.Instance.UnitSchema.Major, ConnectionManager.ConnectionManager.Instance.UnitSchema.Minor.ToString("D2"));
                this.mAvilableSoftwareValueLabel.Text = string.Format("{0}.{1}", ConnectionManager.ConnectionManager.Instance.PCVersion.Major, ConnectionManager.ConnectionManager.Instance.PCVersion.Minor.ToString("D2"));

                // All dates on the form use the date format stored in the registry; DateTimeEvent
                // later rewrites them when that format changes.
                DateFormat dateFormat = CatRegistry.Instance.GetDateFormat();

                // The start date shown is the CalSafe dispatch date and the end date is the
                // calibration valid-to date.
                Date DispatchDate = new Date(ConnectionManager.ConnectionManager.Instance.CalSafeData.DispatchDate);
                this.mCalibrationStartDateValueLabel.Text = DispatchDate.ConvertDateToString(dateFormat);

                Date ExpireDate = new Date(ConnectionManager.ConnectionManager.Instance.CalSafeData.CalibrationValidToDate);
                this.mCalibrationEndDateValueLabel.Text = ExpireDate.ConvertDateToString(dateFormat);

                Date CalSafeDate = new Date(ConnectionManager.ConnectionManager.Instance.CalSafeData.CalSafeDate);
                this.mCalSafeDateValueLabel.Text = CalSafeDate.ConvertDateToString(dateFormat);

                // Server time is only shown while the web service is Online; otherwise the label
                // holds "...", which DateTimeEvent then skips.
                if (ConnectionManager.ConnectionManager.Instance.MyWebServiceConnectionStatus == ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Online)
                {
                    Date serverDate = new Date(ConnectionManager.ConnectionManager.Instance.ServerDateTime);
                    // Hour, minute and second are cast to byte to build the Time value used for
                    // display.
                    Time serverTime = new Time((byte)(ConnectionManager.ConnectionManager.Instance.ServerDateTime.Hour), (byte)(ConnectionManager.ConnectionManager.Instance.ServerDateTime.Minute), (byte)(ConnectionManager.ConnectionManager.Instance.ServerDateTime.Second));
                    this.mClockTimeServerValueLabel.Text = serverDate.ConvertDateToString(dateFormat) + " " + serverTime.AsString();
                }
                else
                {
                    this.mClockTimeServerValueLabel.Text = "...";
                }

                // The unit clock is shown only when CurrentConfiguration has data logging enabled;
                // otherwise a fixed dashed pattern is shown instead.
                if (ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.DataLogging == CatCommon.ConfigurationData.ConfigurationData.DataLogging.ENABLED)
                {
                    this.mClockCatValueLabel.Text = ConnectionManager.ConnectionManager.Instance.RealTimeClock.Date.ConvertDateToString(dateFormat) + " " + ConnectionManager.ConnectionManager.Instance.RealTimeClock.Time.AsString();
                }
                else
                {
                    this.mClockCatValueLabel.Text = "--/---/---- --:--:--";
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.PopulateScreen", ex);
            }
        }

        /// <summary>
        /// Rewrites the shown dates when the date format changes; labels still at "..." are skipped
        /// so the placeholder is never parsed as a date.
        /// </summary>
        public void DateTimeEvent(Object source, DateTimeEventArgs e)
        {
            try
            {
                TimeZoneInfo timezoneInfoFrom = Utilities.GetTimeZoneFromString(e.mOldTimeZone);
                TimeZoneInfo timezoneInfoTo = Utilities.GetTimeZoneFromString(e.mNewTimeZone);

                if (String.Compare(this.mCalibrationStartDateValueLabel.Text, "...") != 0)
                {
                    // The calibration and CalSafe labels are converted from their own text, from
                    // the old format to the new one, instead of being read from the unit again.
                    String CalibrationStartSrt = Date.ConvertStringDateFormat(this.mCalibrationStartDateValueLabel.Text, e.mOldFormat, e.mNewFormat);
                    this.mCalibrationStartDateValueLabel.Text = CalibrationStartSrt;
                }

                if (String.Compare(this.mCalibrationEndDateValueLabel.Text, "...") != 0)
                {
                    String CalibrationEndStrt = Date.ConvertStringDateFormat(this.mCalibrationEndDateValueLabel.Text, e.mOldFormat, e.mNewFormat);
                    this.mCalibrationEndDateValueLabel.Text = CalibrationEndStrt;
                }

                if (String.Compare(this.mCalSafeDateValueLabel.Text, "...") != 0)
                {
                    String CalSafeStrt = Date.ConvertStringDateFormat(this.mCalSafeDateValueLabel.Text, e.mOldFormat, e.mNewFormat);
                    this.mCalSafeDateValueLabel.Text = CalSafeStrt;
                }

                // Only "..." is skipped here, so a label holding the dashed pattern from
                // PopulateScreen passes the check and is rebuilt from the unit's real-time clock.
                if (String.Compare(this.mClockCatValueLabel.Text, "...") != 0)
                {
                    // The two clock labels are rebuilt from ConnectionManager values in the new
                    // format, because their text also holds a time part.
                    this.mClockCatValueLabel.Text = ConnectionManager.ConnectionManager.Instance.RealTimeClock.Date.ConvertDateToString(e.mNewFormat) + " " + ConnectionManager.ConnectionManager.Instance.RealTimeClock.Time.AsString();
                }

                if (String.Compare(this.mClockTimeServerValueLabel.Text, "...") != 0)
                {
                    Date serverDate = new Date(ConnectionManager.ConnectionManager.Instance.ServerDateTime);
                    Time serverTime = new Time((byte)(ConnectionManager.ConnectionManager.Instance.ServerDateTime.Hour), (byte)(ConnectionManager.ConnectionManager.Instance.ServerDateTime.Minute), (byte)(ConnectionManager.ConnectionManager.Instance.ServerDateTime.Second));
                    this.mClockTimeServerValueLabel.Text = serverDate.ConvertDateToString(e.mNewFormat) + " " + serverTime.AsString();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.DateTimeEvent", ex);
            }
        }

        public void Close()
        {
        }

        /// <summary>
        /// Sets every value label to "...", the same placeholder string that DateTimeEvent compares
        /// against; a different placeholder here would make that method try to convert it as a
        /// date.
        /// </summary>
        public void ClearScreen()
        {
            try
            {
                this.mPowerFrequencyValueLabel.Text = "...";
                this.mDataLoggingValueLabel.Text = "...";
                this.mStrikeAlertValueLabel.Text = "...";
                this.mDepthUnitsValueLabel.Text = "...";
                this.mCalSafeValueLabel.Text = "...";
                this.mSwingWarningValueLabel.Text = "...";
                this.mBluetoothValueLabel.Text = "...";
                this.mGpsValueLabel.Text = "...";
                this.mGpsRemainOnValueLabel.Text = "...";
                this.mGpsLockSeekValueLabel.Text = "...";

                this.mCurrentSoftwareValueLabel.Text = "...";
                this.mAvilableSoftwareValueLabel.Text = "...";
                this.mCalibrationStartDateValueLabel.Text = "...";
                this.mCalibrationEndDateValueLabel.Text = "...";
                this.mCalSafeDateValueLabel.Text = "...";

                this.mClockCatValueLabel.Text = "...";
                this.mClockTimeServerValueLabel.Text = "...";
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.ClearScreen", ex);
            }
        }


        #region Download

        /// <summary>
        /// Closes the cancel dialog first, which lets RunDownloadThread return from ShowDialog; the
        /// rest only runs when SoftwareFormData reports a successful update.
        /// </summary>
        private void DownloadComplete()
        {
            try
            {
                mCancelDownloadThreadForm.Close();

                if (SoftwareFormData.SoftwareFormData.Instance.Status == true)
                {
                    // The unit schema is read again after the update, so the button stays enabled
                    // only while the PC version is still newer than the unit's.
                    Schema pcSoftwareSchmema = new Schema((UInt16)(ConnectionManager.ConnectionManager.Instance.PCVersion.Major), (UInt16)(ConnectionManager.ConnectionManager.Instance.PCVersion.Minor));

                    if (pcSoftwareSchmema > ConnectionManager.ConnectionManager.Instance.UnitSchema)
                    {
                        this.DownloadToolStripButton.Enabled = true;
                    }
                    else
                    {
                        this.DownloadToolStripButton.Enabled = false;
                    }

                    this.mCurrentSoftwareValueLabel.Text = string.Format("{0}.{1}", ConnectionManager.ConnectionManager.Instance.UnitSchema.Major, ConnectionManager.ConnectionManager.Instance.UnitSchema.Minor.ToString("D2"));

                    // The flag is set only by SetDisplayEvent, so the event is raised only after
                    // at least one handler has been added.
                    if (mbCallback == true)
                    {
                        mDisplayEvent(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.DownloadComplete", ex);
            }
        }

        /// <summary>
        /// Any exception from starting the run is logged here instead of reaching the tool strip.
        /// </summary>
        private void mDownloadToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.RunDownloadThread();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.mDownloadConfigurationToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Starts one update run and blocks in a modal dialog until it is closed, either by
        /// DownloadComplete or by Cancel through StopDownloadThread.
        /// </summary>
        private void RunDownloadThread()
        {
            try
            {
                // A second click while the worker is alive does nothing, so only one worker runs
                // at a time.
                if (IsThreadRunning())
                {
                    return;
                }

                // Both events are manual-reset and stay signalled after a run, so they are cleared
                // before the new worker starts.
                mEventStopDownloadThread.Reset();
                mEventDownloadThreadStopped.Reset();

                mDownloadThread = new Thread(this.DownloadThreadFunction);
                mDownloadThread.Name = "Download Thread";
                // The thread is started before ShowDialog, because ShowDialog does not return
                // until the dialog is closed.
                mDownloadThread.Start();

                mCancelDownloadThreadForm.ShowDialog();
            }
            catch (ObjectDisposedException ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.RunDownloadThread", ex);

                // When the dialog object cannot be shown, a new CancelThreadForm instance replaces
                // it and is shown.
                mCancelDownloadThreadForm = new CancelThreadForm.CancelThreadForm();
                mCancelDownloadThreadForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.mDownloadToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread; the process gets the stop event, the stopped event and this
        /// form, and Run works through the whole update on this thread.
        /// </summary>
        private void DownloadThreadFunction()
        {
            SoftwareDownloadProcess.SoftwareDownloadProcess process = new SoftwareDownloadProcess.SoftwareDownloadProcess(this.mEventStopDownloadThread, this.mEventDownloadThreadStopped, this);
            process.Run();
        }

        /// <summary>
        /// Cancelling signals the worker to stop and closes the dialog, which lets RunDownloadThread return from ShowDialog.
        /// </summary>
        private void CancelDownloadThreadEvent(Object sender, EventArgs e)
        {
            StopDownloadThread();
        }

        /// <summary>
        /// Sets the stop event for the worker and then closes the dialog; the event stays set until
        /// the next RunDownloadThread resets it.
        /// </summary>
        private void StopDownloadThread()
        {
            mEventStopDownloadThread.Set();
            mCancelDownloadThreadForm.Close();
        }

        /// <summary>
        /// False when no thread was ever started or the last one has ended; true only while the
        /// worker is alive.
        /// </summary>
        private Boolean IsThreadRunning()
        {
            return ((this.mDownloadThread == null) || (this.mDownloadThread.IsAlive == false)) ? false : true;
        }
        #endregion Download


        #region CallBack
        /// <summary>
        /// Set to true by SetDisplayEvent; DownloadComplete checks it before raising mDisplayEvent.
        /// </summary>
        private Boolean mbCallback = false;

        private event DisplayEventHandler mDisplayEvent = null;
        /// <summary>
        /// Each call adds another handler, so registering the same handler twice makes it run twice
        /// after every successful update.
        /// </summary>
        public void SetDisplayEvent(DisplayEventHandler displayEvent)
        {
            try
            {
                this.mbCallback = true;
                this.mDisplayEvent += new DisplayEventHandler(displayEvent);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("SoftwareForm.SetDisplayEvent", ex);
            }
        }

        /// <summary>
        /// Exposes the designer's update button; the setter swaps only the field, while the button
        /// already added to the tool strip stays in place.
        /// </summary>
        public ToolStripButton DownloadToolStripButton
        {
            get
            {
                return mDownloadToolStripButton;
            }
            set
            {
                mDownloadToolStripButton = value;
            }
        }
        #endregion CallBack
    }
}
