/*
 * Runs the Options dialog over the settings kept in CatRegistry. On Load, captions come from
 * LanguageData first; then the two check boxes, the date and depth lists, the three message
 * colours and the zone list are each filled from the registry. Selecting a value in code raises
 * the same change handler as a user click, so every loaded value is written straight back. The
 * date and zone handlers also build DateTimeEventArgs with old and new values and call the
 * delegate given to SetDateTimeEvent. If that call comes before Load, the load-time selections
 * raise the event as well. Every method catches and logs its own exceptions, naming itself in the
 * log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using CatCommon;
using CatCommon.CatRegistry;
using CatCommon.CommonData;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;

using CatManager.CatEvent;

namespace CatManager.OptionsForm
{
    /// <summary>
    /// Options dialog. Every control writes to CatRegistry as soon as it changes, so closing the
    /// form needs no save step. Date and time zone changes can also be raised to one listener.
    /// </summary>
    public class OptionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// False until SetDateTimeEvent runs. While it is false, mDateTimeEvent is still null, so
        /// each handler checks this flag before calling the delegate.
        /// </summary>
        private bool mbMessageCallback;
        /// <summary>
        /// The one listener for date-format and time-zone changes. It is replaced, not added to, by
        /// each SetDateTimeEvent call.
        /// </summary>
        private DatetimeEventHandler mDateTimeEvent;
        /// <summary>
        /// Owns the ToolTip created in InitializeComponent, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mCloseButton;
        private System.Windows.Forms.TabControl mTabControl;
        private System.Windows.Forms.TabPage mPreferencesTabPage;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.TabPage mMessagePadTabPage;
        private System.Windows.Forms.GroupBox mErrorGroupBox;
        private System.Windows.Forms.Label mErrorColourLabel;
        private System.Windows.Forms.Button mErrorColourButton;
        private System.Windows.Forms.GroupBox mInformationGroupBox;
        private System.Windows.Forms.Label mInformationColourLabel;
        private System.Windows.Forms.Button mInformationColourButton;
        private System.Windows.Forms.GroupBox mWarningGroupBox;
        private System.Windows.Forms.Label mWarningColourLabel;
        private System.Windows.Forms.Button mWarningColourButton;
        /// <summary>
        /// Each colour dialog holds the last chosen colour for its message type. The designer
        /// colours are replaced by the registry values during Load.
        /// </summary>
        private System.Windows.Forms.ColorDialog mInformationColorDialog;
        private System.Windows.Forms.ColorDialog mWarningColorDialog;
        private System.Windows.Forms.ColorDialog mErrorColorDialog;
        /// <summary>
        /// Holds plain DisplayName strings, not TimeZoneInfo objects. The zone handler looks the
        /// TimeZoneInfo up again by that name.
        /// </summary>
        private System.Windows.Forms.ComboBox mTimeZoneComboBox;
        /// <summary>
        /// Shows the chosen zone's standard offset, set by the zone handler.
        /// </summary>
        private System.Windows.Forms.Label mUTCLabel;
        private System.Windows.Forms.CheckBox mAutoSignInCheckBox;
        private System.Windows.Forms.ComboBox mDateFormatComboBox;
        private System.Windows.Forms.ComboBox mDepthFormatComboBox;
        private System.Windows.Forms.GroupBox mDepthFormatGroupBox;
        private System.Windows.Forms.GroupBox mDateFormatGroupBox;
        private System.Windows.Forms.GroupBox mLoginDetailsGroupBox;
        private System.Windows.Forms.GroupBox mTimeZoneGroupBox;
        private System.Windows.Forms.GroupBox mSessionIdentifyGroupBox;
        private System.Windows.Forms.CheckBox mSessionIdentifyCheckBox;

        /// <summary>
        /// Any exception from InitializeComponent is logged and swallowed, so the constructor still
        /// returns a form.
        /// </summary>
        public OptionsForm()
        {
            try
            {
                // No date-time listener is attached until SetDateTimeEvent is called.
                mbMessageCallback = false;

                // Wires Load and every change handler. No handler can run before this call.
                InitializeComponent();
            }
            catch (Exception excep)
            {
                // The log source name gives the class and method, as in every catch in this form.
                ExceptionLog.Instance.Write("OptionsForm.OptionsForm", excep);
            }
        }

        private void mDateFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Load adds only ComboBoxItem objects to this list, which is what this cast
                // depends on.
                ComboBoxItem item = (ComboBoxItem)mDateFormatComboBox.SelectedItem;
                // The old format must be read before SetDateFormat overwrites it, so listeners get
                // both the old and new formats.
                DateFormat currentFormat = CatRegistry.Instance.GetDateFormat();
                // The DateFormat value is built only for the event arguments. The registry is
                // given the tag string itself.
                DateFormat newFormat = Date.GetFormat(item.Tag);
                // The tag is the .NET format string from Load, for example "dd/MM/yyyy".
                CatRegistry.Instance.SetDateFormat(item.Tag);

                //  update the MessgePad ...
                if (mbMessageCallback)
                {
                    // The stored zone is passed, as the zone list may select none (under Mono the
                    // local zone's name is not in the list). During Load the initial selection
                    // raises the event with the old and new formats the same.
                    string timeZone = string.Empty;
                    // GetTimeZone fills the string through ref. It stays empty if nothing is
                    // stored.
                    CatRegistry.Instance.GetTimeZone(ref timeZone);

                    // The time zone does not change here, so the same zone is passed as both
                    // old and new.
                    mDateTimeEvent(this, new DateTimeEventArgs(currentFormat, newFormat, timeZone, timeZone));
                }
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.mDateFormatComboBox_SelectedIndexChanged", excep);
            }
        }

        /// <summary>
        /// Runs on user changes and once during Load when the stored depth format is selected.
        /// </summary>
        private void mDepthFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the registry is updated here. No listener is told about depth changes.
                ComboBoxItem item = (ComboBoxItem)mDepthFormatComboBox.SelectedItem;
                DepthFormat currentFormat = CatRegistry.Instance.GetDepthFormat();
                DepthFormat newFormat = Depth.GetFormat(item.Tag);
                // The registry gets the tag string, for example "feetinches", which is the value
                // Load compares against next time.
                CatRegistry.Instance.SetDepthFormat(item.Tag);
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.mDepthFormatComboBox_SelectedIndexChanged", excep);
            }
        }

        #region Dispose
        /// <summary>
        /// Child controls are disposed through base.Dispose. Only the components container, which
        /// holds the tooltip, needs disposing here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Buttons

        /// <summary>
        /// No save step is needed here, since each handler has already written its value to the
        /// registry.
        /// </summary>
        private void mCloseButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.mCloseButton_Click", excep);
            }
        }

        #endregion

        #region Sign-In
        /// <summary>
        /// Applies the language text first, then fills and selects every control from the registry.
        /// Each selection also runs its change handler.
        /// </summary>
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Captions are set before the lists are filled, and they do not depend on the
                // lists.
                this.SetLanguages(this, new EventArgs());

                //  login details ...
                string signInOnStartup = string.Empty;
                // The value is read as a string through ref. An empty value leaves the box
                // unchecked.
                CatRegistry.Instance.GetSignInOnStartup(ref signInOnStartup);
                // Matching is case-insensitive against "True". Any other value leaves the box
                // unchecked. Checking it raises CheckedChanged, which writes "True" back.
                if (string.Compare(signInOnStartup, bool.TrueString, true) == 0)
                {
                    mAutoSignInCheckBox.Checked = true;
                }

                //  session identify ...
                string sessionIdentify = string.Empty;
                CatRegistry.Instance.GetSessionIdentify(ref sessionIdentify);
                // The same case-insensitive "True" rule as the sign-in box. Checking the box
                // writes "True" back through its handler.
                if (string.Compare(sessionIdentify, bool.TrueString, true) == 0)
                {
                    mSessionIdentifyCheckBox.Checked = true;
                }

                //  date format ...
                string dateFormat = string.Empty;
                // Read before the list is filled, because filling does not raise a selection
                // change and the match below needs the stored value.
                CatRegistry.Instance.GetDateFormat(ref dateFormat);

                // The first string is shown to the user and the tag is the .NET format string. MM
                // is the month and mm would be minutes, and MMM is the abbreviated month name.
                mDateFormatComboBox.Items.Add(new ComboBoxItem("dd/mm/yy", "dd/MM/yy"));
                // The handler reads the selected item, not its index, so the order of these Adds
                // sets only the display order.
                mDateFormatComboBox.Items.Add(new ComboBoxItem("mm/dd/yy", "MM/dd/yy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("dd/mm/yyyy", "dd/MM/yyyy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("mm/dd/yyyy", "MM/dd/yyyy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("dd/mmm/yy", "dd/MMM/yy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("dd/mmm/yyyy", "dd/MMM/yyyy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("yyyy-mm-dd", "yyyy-MM-dd"));

                // Setting SelectedItem raises SelectedIndexChanged, which writes the same tag back
                // to the registry. If no tag equals the stored value, nothing is selected and the
                // registry is left as it was.
                foreach (ComboBoxItem item in mDateFormatComboBox.Items)
                {
                    // Only the tag is matched. The display text, such as "dd/mm/yy", is never
                    // stored.
                    if (item.Tag == dateFormat)
                    {
                        mDateFormatComboBox.SelectedItem = item;
                        // Stopping at the first match means the list's change handler runs at most
                        // once here.
                        break;
                    }
                }

                //  depth format ...
                string depthFormat = string.Empty;
                // The depth tags are the values kept in the registry. The first strings are
                // display text only.
                CatRegistry.Instance.GetDepthFormat(ref depthFormat);
                
                mDepthFormatComboBox.Items.Add(new ComboBoxItem("Metres", "metres"));
                mDepthFormatComboBox.Items.Add(new ComboBoxItem("Centimetres", "centimetres"));
                mDepthFormatComboBox.Items.Add(new ComboBoxItem("Inches", "inches"));
                mDepthFormatComboBox.Items.Add(new ComboBoxItem("Feet and Inches", "feetinches"));

                // Same selection rule as the date list: a match selects the item and runs the
                // depth handler, and no match selects nothing.
                foreach (ComboBoxItem item in mDepthFormatComboBox.Items)
                {
                    if (item.Tag == depthFormat)
                    {
                        mDepthFormatComboBox.SelectedItem = item;
                        break;
                    }
                }

                //  information colour ...
                string infoRed = string.Empty;
                // The red, green and blue parts of each colour are kept as three separate strings.
                CatRegistry.Instance.GetMessagePadInformationColourRed(ref infoRed);
                
                string infoGreen = string.Empty;
                CatRegistry.Instance.GetMessagePadInformationColourGreen(ref infoGreen);
                
                string infoBlue = string.Empty;
                CatRegistry.Instance.GetMessagePadInformationColourBlue(ref infoBlue);

                // An empty or non-numeric stored value throws here. Load then stops, so the later
                // colours and the time zone list are not loaded. FromArgb also throws for
                // components outside 0 to 255.
                int infoRedColour = Convert.ToInt32(infoRed);
                int infoGreenColour = Convert.ToInt32(infoGreen);
                int infoBlueColour = Convert.ToInt32(infoBlue);

                // For example, stored strings "0", "128" and "0" give Color.FromArgb(0, 128, 0).
                // This three-argument form always sets alpha to 255.
                this.mInformationColorDialog.Color = Color.FromArgb(infoRedColour, infoGreenColour, infoBlueColour);
                // The label text is drawn in the colour and the button is filled with it, matching
                // what the click handler does after a new choice.
                this.mInformationColourLabel.ForeColor = this.mInformationColorDialog.Color;
                this.mInformationColourButton.BackColor = this.mInformationColorDialog.Color;

                //  warning colour ...
                string warnRed = string.Empty;
                // Same three-part read and conversion as the information colour, with its own
                // registry keys.
                CatRegistry.Instance.GetMessagePadWarningColourRed(ref warnRed);
                
                string warnGreen = string.Empty;
                CatRegistry.Instance.GetMessagePadWarningColourGreen(ref warnGreen);
                
                string warnBlue = string.Empty;
                CatRegistry.Instance.GetMessagePadWarningColourBlue(ref warnBlue);

                int warnRedColour = Convert.ToInt32(warnRed);
                int warnGreenColour = Convert.ToInt32(warnGreen);
                int warnBlueColour = Convert.ToInt32(warnBlue);

                // A bad warning value throws before this line, so neither the error colour nor the
                // zone list is loaded.
                this.mWarningColorDialog.Color = Color.FromArgb(warnRedColour, warnGreenColour, warnBlueColour);
                this.mWarningColourLabel.ForeColor = this.mWarningColorDialog.Color;
                this.mWarningColourButton.BackColor = this.mWarningColorDialog.Color;

                //  error colour ...
                string errRed = string.Empty;
                // Same three-part read and conversion as the other two colours.
                CatRegistry.Instance.GetMessagePadErrorColourRed(ref errRed);
                
                string errGreen = string.Empty;
                CatRegistry.Instance.GetMessagePadErrorColourGreen(ref errGreen);
                
                string errBlue = string.Empty;
                CatRegistry.Instance.GetMessagePadErrorColourBlue(ref errBlue);

                int errRedColour = Convert.ToInt32(errRed);
                int errGreenColour = Convert.ToInt32(errGreen);
                int errBlueColour = Convert.ToInt32(errBlue);

                // Last colour step. The zone list is loaded only if all nine colour values
                // converted.
                this.mErrorColorDialog.Color = Color.FromArgb(errRedColour, errGreenColour, errBlueColour);
                this.mErrorColourLabel.ForeColor = this.mErrorColorDialog.Color;
                this.mErrorColourButton.BackColor = this.mErrorColorDialog.Color;

                //  time zone ...
                this.LoadTimeZones();
            }
            catch (Exception excep)
            {
                // Whatever was set before an exception stays on the controls, and the rest keep
                // their designer values.
                ExceptionLog.Instance.Write("OptionsForm.OptionsForm_Load", excep);
            }
        }

        /// <summary>
        /// Each lookup supplies the English text used when no translation is found.
        /// </summary>
        private void SetLanguages(object sender, EventArgs e)
        {
            // Each caption is looked up separately, so a missing key affects only that control.
            try
            {
                //  sign-in ...
                this.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.Text", "Options");

                // Keys follow the pattern "CatManager.OptionsForm.<control>.Text" for each
                // control.
                this.mLoginDetailsGroupBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.LoginDetailsGroupBox.Text", "Login Details");
                this.mAutoSignInCheckBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.AutoSignInCheckBox.Text", "Auto Sign-In On Startup ?");

                this.mSessionIdentifyGroupBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.SessionIdentifyGroupBox.Text", "Data Log Session Identifier");
                this.mSessionIdentifyCheckBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.SessionIdentifyCheckBox.Text", "Auto Populate ?");

                this.mTimeZoneGroupBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.TimeZoneGroupBox.Text", "Time Zone");

                //  Preferences ...
                this.mPreferencesTabPage.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.PreferencesTabPage.Text", "Preferences");

                this.mDateFormatGroupBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.DateFormatGroupBox.Text", "Date Format");
                this.mDepthFormatGroupBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.DepthFormatGroupBox.Text", "Depth Format");

                //  controls ...
                this.mCloseButton.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.CloseButton.Text", "Close");
                // The tooltip text has its own key, ending in ToolTipText instead of Text.
                string strCloseButtonToolTip = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.CloseButton.ToolTipText", "Close Window");
                // The tooltip is bound to the close button through the shared ToolTip component.
                this.mToolTip.SetToolTip(this.mCloseButton, strCloseButtonToolTip);

                //  information labels ...
                this.mInformationGroupBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.InformationGroupBox.Text", "Information Messages");
                // The three colour labels share one language key.
                this.mInformationColourLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.LabelColourLabel.Text", "Current Colour");

                // The label reuses the shared LabelColourLabel key, as the information label does.
                this.mWarningGroupBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.WarningGroupBox.Text", "Warning Messages");
                this.mWarningColourLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.LabelColourLabel.Text", "Current Colour");

                this.mErrorGroupBox.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.ErrorGroupBox.Text", "Error Messages");
                this.mErrorColourLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.OptionsForm.LabelColourLabel.Text", "Current Colour");
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.SetLanguages", excep);
            }
        }

        /// <summary>
        /// Runs on user clicks and once from Load when the stored value is "True".
        /// </summary>
        private void mAutoSignInCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.mAutoSignInCheckBox.Checked)
                {
                    // The bool strings "True" and "False" are stored. Load reads them back with a
                    // case-insensitive compare.
                    CatRegistry.Instance.SetSignInOnStartup(bool.TrueString);
                }
                else
                {
                    CatRegistry.Instance.SetSignInOnStartup(bool.FalseString);
                }
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.mAutoSignInCheckBox_CheckedChanged", excep);
            }
        }

        /// <summary>
        /// Same store rule as the sign-in box, for the session identifier setting.
        /// </summary>
        private void mSessionIdentifyCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.mSessionIdentifyCheckBox.Checked)
                {
                    CatRegistry.Instance.SetSessionIdentify(bool.TrueString);
                }
                else
                {
                    CatRegistry.Instance.SetSessionIdentify(bool.FalseString);
                }
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.mSessionIdentifyCheckBox_CheckedChanged", excep);
            }
        }
        #endregion

        #region Time Zone
        /// <summary>
        /// Public, but items are added without clearing, so a second call lists every zone twice.
        /// </summary>
        public void LoadTimeZones()
        {
            try
            {
                // Every zone the system reports is listed. Only the display name of each is kept.
                System.Collections.ObjectModel.ReadOnlyCollection<TimeZoneInfo> tzCollection = TimeZoneInfo.GetSystemTimeZones();
                foreach (TimeZoneInfo item in tzCollection)
                {
                    // Zones are listed and stored by DisplayName, not Id, so the stored value only
                    // matches when it equals a display name of this machine's zone list.
                    this.mTimeZoneComboBox.Items.Add(item.DisplayName);
                }

                string timeZone = string.Empty;
                // The stored value is a display name written by the zone handler, or empty if none
                // has been stored yet.
                CatRegistry.Instance.GetTimeZone(ref timeZone);
                // Selecting the stored zone here raises SelectedIndexChanged, which writes the
                // same value back, sets the UTC label and may raise the date-time event. If the
                // stored name matches no display name, nothing is selected and the label keeps its
                // designer text.
                this.mTimeZoneComboBox.SelectedItem = timeZone;
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.LoadTimeZones", excep);
            }
        }

        /// <summary>
        /// Stores the chosen zone, shows its UTC offset and tells the listener about the change.
        /// </summary>
        private void mTimeZoneComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The old zone must be read before SetTimeZone overwrites it. On the selection
                // made during Load, both zones are the same stored value.
                string currentZone = string.Empty;
                // GetTimeZone fills currentZone through ref, giving the old value for the event.
                CatRegistry.Instance.GetTimeZone(ref currentZone);

                // Items are strings, so ToString returns the display name.
                string newZone = this.mTimeZoneComboBox.SelectedItem.ToString();
                // The display name, not the zone Id, is what the registry keeps.
                CatRegistry.Instance.SetTimeZone(newZone);

                TimeZoneInfo tz = TimeZoneInfo.Local;
                // The system list is enumerated again to turn the chosen name back into a
                // TimeZoneInfo with its offset.
                foreach (TimeZoneInfo item in TimeZoneInfo.GetSystemTimeZones())
                {
                    // string.Compare is case-sensitive here, and zero means equal. If no zone
                    // matches, the label keeps its previous text.
                    if (string.Compare(newZone, item.DisplayName) == 0)
                    {
                        // BaseUtcOffset ignores daylight saving, so the label shows the standard
                        // offset. Duration() drops the sign, which is kept in plus instead: an
                        // offset of -3:30 gives "UTC-03:30", +5:45 gives "UTC+05:45".
                        bool plus = (item.BaseUtcOffset.Ticks > 0);

                        // Duration makes the offset positive, so a -3:30 offset gives 3 hours and
                        // 30 minutes, with the sign kept in plus.
                        int nHours = item.BaseUtcOffset.Duration().Hours;
                        int nMinutes = item.BaseUtcOffset.Duration().Minutes;

                        // D2 pads to two digits, so 5 becomes "05" and 45 stays "45".
                        string strHours = nHours.ToString("D2");
                        string strMinutes = nMinutes.ToString("D2");

                        // A zero offset is handled here because plus is false for zero ticks,
                        // which would otherwise show "UTC-00:00".
                        if (nHours == 0 && nMinutes == 0)
                        {
                            this.mUTCLabel.Text = "UTC";
                        }
                        else
                        {
                            this.mUTCLabel.Text = string.Format("UTC{0}{1}:{2}", plus ? "+" : "-", strHours, strMinutes);
                        }
                        // Display names are expected to be unique, so the first match ends the
                        // search.
                        break;
                    }
                }

                // Read after the zone is stored and passed unchanged, since only the zone changed
                // in this handler.
                DateFormat dateFormat = CatRegistry.Instance.GetDateFormat();

                //  update the MessagePad ...
                if (mbMessageCallback)
                {
                    // Only the zone changes here, so the current date format is passed as both old
                    // and new.
                    this.mDateTimeEvent(this, new DateTimeEventArgs(dateFormat, dateFormat, currentZone, newZone));
                }
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.mTimeZoneComboBox_SelectedIndexChanged", excep);
            }
        }
        #endregion

        /// <summary>
        /// The date and time zone handlers raise events only after this call, because the flag
        /// guards the delegate.
        /// </summary>
        public void SetDateTimeEvent(DatetimeEventHandler dateTimeEvent)
        {
            try
            {
                // The flag is set before the delegate. If the delegate construction throws, the
                // flag stays true while the delegate is unset.
                this.mbMessageCallback = true;
                // Assignment replaces any earlier listener, so only the most recent caller is
                // notified.
                this.mDateTimeEvent = new DatetimeEventHandler(dateTimeEvent);
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.SetDateTimeEvent", excep);
            }
        }

        #region Message Pad
        /// <summary>
        /// The label and button show the chosen colour before it is stored.
        /// </summary>
        private void mInformationColourButton_Click(object sender, EventArgs e)
        {
            // The dialog opens with the colour currently shown, since Load or an earlier click set
            // its Color.
            try
            {
                // The dialog result is ignored. On Cancel the dialog keeps its previous Color, so
                // the same components are written again.
                this.mInformationColorDialog.ShowDialog();
                // The label and button take the colour first, and the registry values are then
                // read back from the button.
                this.mInformationColourLabel.ForeColor = this.mInformationColorDialog.Color;
                this.mInformationColourButton.BackColor = this.mInformationColorDialog.Color;

                // The components are stored as decimal strings from 0 to 255, the form that Load
                // reads back with Convert.ToInt32.
                CatRegistry.Instance.SetMessagePadInformationColourRed(this.mInformationColourButton.BackColor.R.ToString());
                // R, G and B are bytes, so each string is a number from 0 to 255. For example,
                // Color.Goldenrod gives "218", "165" and "32".
                CatRegistry.Instance.SetMessagePadInformationColourGreen(this.mInformationColourButton.BackColor.G.ToString());
                CatRegistry.Instance.SetMessagePadInformationColourBlue(this.mInformationColourButton.BackColor.B.ToString());
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.mInformationColourButton_Click", excep);
            }
        }

        /// <summary>
        /// Same flow as the information button, using the warning dialog and warning registry keys.
        /// </summary>
        private void mWarningColourButton_Click(object sender, EventArgs e)
        {
            try
            {
                // As with the information dialog, the result is not checked, so Cancel writes the
                // previous colour again.
                this.mWarningColorDialog.ShowDialog();
                this.mWarningColourLabel.ForeColor = this.mWarningColorDialog.Color;
                this.mWarningColourButton.BackColor = this.mWarningColorDialog.Color;

                CatRegistry.Instance.SetMessagePadWarningColourRed(this.mWarningColourButton.BackColor.R.ToString());
                CatRegistry.Instance.SetMessagePadWarningColourGreen(this.mWarningColourButton.BackColor.G.ToString());
                CatRegistry.Instance.SetMessagePadWarningColourBlue(this.mWarningColourButton.BackColor.B.ToString());
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.mWarningColourButton_Click", excep);
            }
        }

        /// <summary>
        /// Same flow as the information button, using the error dialog and error registry keys.
        /// </summary>
        private void mErrorColourButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.mErrorColorDialog.ShowDialog();
                this.mErrorColourLabel.ForeColor = this.mErrorColorDialog.Color;
                this.mErrorColourButton.BackColor = this.mErrorColorDialog.Color;

                // Stored as decimal strings, the form Load converts with Convert.ToInt32 on the
                // next open.
                CatRegistry.Instance.SetMessagePadErrorColourRed(this.mErrorColourButton.BackColor.R.ToString());
                CatRegistry.Instance.SetMessagePadErrorColourGreen(this.mErrorColourButton.BackColor.G.ToString());
                CatRegistry.Instance.SetMessagePadErrorColourBlue(this.mErrorColourButton.BackColor.B.ToString());
            }
            catch (Exception excep)
            {
                ExceptionLog.Instance.Write("OptionsForm.mErrorColourButton_Click", excep);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mPreferencesTabPage = new System.Windows.Forms.TabPage();
            this.mSessionIdentifyGroupBox = new System.Windows.Forms.GroupBox();
            this.mSessionIdentifyCheckBox = new System.Windows.Forms.CheckBox();
            this.mLoginDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.mAutoSignInCheckBox = new System.Windows.Forms.CheckBox();
            this.mTimeZoneGroupBox = new System.Windows.Forms.GroupBox();
            this.mTimeZoneComboBox = new System.Windows.Forms.ComboBox();
            this.mUTCLabel = new System.Windows.Forms.Label();
            this.mDateFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.mDateFormatComboBox = new System.Windows.Forms.ComboBox();
            this.mDepthFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.mDepthFormatComboBox = new System.Windows.Forms.ComboBox();
            this.mMessagePadTabPage = new System.Windows.Forms.TabPage();
            this.mErrorGroupBox = new System.Windows.Forms.GroupBox();
            this.mErrorColourLabel = new System.Windows.Forms.Label();
            this.mErrorColourButton = new System.Windows.Forms.Button();
            this.mInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.mInformationColourLabel = new System.Windows.Forms.Label();
            this.mInformationColourButton = new System.Windows.Forms.Button();
            this.mWarningGroupBox = new System.Windows.Forms.GroupBox();
            this.mWarningColourLabel = new System.Windows.Forms.Label();
            this.mWarningColourButton = new System.Windows.Forms.Button();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mInformationColorDialog = new System.Windows.Forms.ColorDialog();
            this.mWarningColorDialog = new System.Windows.Forms.ColorDialog();
            this.mErrorColorDialog = new System.Windows.Forms.ColorDialog();
            this.mTabControl.SuspendLayout();
            this.mPreferencesTabPage.SuspendLayout();
            this.mSessionIdentifyGroupBox.SuspendLayout();
            this.mLoginDetailsGroupBox.SuspendLayout();
            this.mTimeZoneGroupBox.SuspendLayout();
            this.mDateFormatGroupBox.SuspendLayout();
            this.mDepthFormatGroupBox.SuspendLayout();
            this.mMessagePadTabPage.SuspendLayout();
            this.mErrorGroupBox.SuspendLayout();
            this.mInformationGroupBox.SuspendLayout();
            this.mWarningGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mCloseButton
            // 
            this.mCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCloseButton.Location = new System.Drawing.Point(387, 337);
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.Size = new System.Drawing.Size(100, 23);
            this.mCloseButton.TabIndex = 0;
            this.mCloseButton.Text = "Close";
            this.mCloseButton.UseVisualStyleBackColor = true;
            this.mCloseButton.Click += new System.EventHandler(this.mCloseButton_Click);
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mPreferencesTabPage);
            this.mTabControl.Controls.Add(this.mMessagePadTabPage);
            this.mTabControl.Location = new System.Drawing.Point(11, 10);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new System.Drawing.Size(472, 320);
            this.mTabControl.TabIndex = 5;
            // 
            // mPreferencesTabPage
            // 
            this.mPreferencesTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.mPreferencesTabPage.Controls.Add(this.mSessionIdentifyGroupBox);
            this.mPreferencesTabPage.Controls.Add(this.mLoginDetailsGroupBox);
            this.mPreferencesTabPage.Controls.Add(this.mTimeZoneGroupBox);
            this.mPreferencesTabPage.Controls.Add(this.mDateFormatGroupBox);
            this.mPreferencesTabPage.Controls.Add(this.mDepthFormatGroupBox);
            this.mPreferencesTabPage.Location = new System.Drawing.Point(4, 22);
            this.mPreferencesTabPage.Name = "mPreferencesTabPage";
            this.mPreferencesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mPreferencesTabPage.Size = new System.Drawing.Size(464, 294);
            this.mPreferencesTabPage.TabIndex = 0;
            this.mPreferencesTabPage.Text = "Preferences";
            // 
            // mSessionIdentifyGroupBox
            // 
            this.mSessionIdentifyGroupBox.Controls.Add(this.mSessionIdentifyCheckBox);
            this.mSessionIdentifyGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSessionIdentifyGroupBox.Location = new System.Drawing.Point(18, 70);
            this.mSessionIdentifyGroupBox.Name = "mSessionIdentifyGroupBox";
            this.mSessionIdentifyGroupBox.Size = new System.Drawing.Size(431, 60);
            this.mSessionIdentifyGroupBox.TabIndex = 28;
            this.mSessionIdentifyGroupBox.TabStop = false;
            this.mSessionIdentifyGroupBox.Text = "Data Log Session Identifier";
            // 
            // mSessionIdentifyCheckBox
            // 
            this.mSessionIdentifyCheckBox.AutoSize = true;
            this.mSessionIdentifyCheckBox.ForeColor = System.Drawing.Color.Black;
            this.mSessionIdentifyCheckBox.Location = new System.Drawing.Point(18, 25);
            this.mSessionIdentifyCheckBox.Name = "mSessionIdentifyCheckBox";
            this.mSessionIdentifyCheckBox.Size = new System.Drawing.Size(112, 19);
            this.mSessionIdentifyCheckBox.TabIndex = 20;
            this.mSessionIdentifyCheckBox.Text = "Auto Populate ?";
            this.mSessionIdentifyCheckBox.UseVisualStyleBackColor = true;
            this.mSessionIdentifyCheckBox.CheckedChanged += new System.EventHandler(this.mSessionIdentifyCheckBox_CheckedChanged);
            // 
            // mLoginDetailsGroupBox
            // 
            this.mLoginDetailsGroupBox.Controls.Add(this.mAutoSignInCheckBox);
            this.mLoginDetailsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLoginDetailsGroupBox.Location = new System.Drawing.Point(18, 7);
            this.mLoginDetailsGroupBox.Name = "mLoginDetailsGroupBox";
            this.mLoginDetailsGroupBox.Size = new System.Drawing.Size(431, 60);
            this.mLoginDetailsGroupBox.TabIndex = 27;
            this.mLoginDetailsGroupBox.TabStop = false;
            this.mLoginDetailsGroupBox.Text = "Login Details";
            // 
            // mAutoSignInCheckBox
            // 
            this.mAutoSignInCheckBox.AutoSize = true;
            this.mAutoSignInCheckBox.ForeColor = System.Drawing.Color.Black;
            this.mAutoSignInCheckBox.Location = new System.Drawing.Point(18, 25);
            this.mAutoSignInCheckBox.Name = "mAutoSignInCheckBox";
            this.mAutoSignInCheckBox.Size = new System.Drawing.Size(163, 19);
            this.mAutoSignInCheckBox.TabIndex = 20;
            this.mAutoSignInCheckBox.Text = "Auto Sign-In On Startup ?";
            this.mAutoSignInCheckBox.UseVisualStyleBackColor = true;
            this.mAutoSignInCheckBox.CheckedChanged += new System.EventHandler(this.mAutoSignInCheckBox_CheckedChanged);
            // 
            // mTimeZoneGroupBox
            // 
            this.mTimeZoneGroupBox.Controls.Add(this.mTimeZoneComboBox);
            this.mTimeZoneGroupBox.Controls.Add(this.mUTCLabel);
            this.mTimeZoneGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTimeZoneGroupBox.Location = new System.Drawing.Point(18, 133);
            this.mTimeZoneGroupBox.Name = "mTimeZoneGroupBox";
            this.mTimeZoneGroupBox.Size = new System.Drawing.Size(431, 82);
            this.mTimeZoneGroupBox.TabIndex = 26;
            this.mTimeZoneGroupBox.TabStop = false;
            this.mTimeZoneGroupBox.Text = "Time Zone";
            // 
            // mTimeZoneComboBox
            // 
            this.mTimeZoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mTimeZoneComboBox.FormattingEnabled = true;
            this.mTimeZoneComboBox.Location = new System.Drawing.Point(18, 45);
            this.mTimeZoneComboBox.Name = "mTimeZoneComboBox";
            this.mTimeZoneComboBox.Size = new System.Drawing.Size(405, 23);
            this.mTimeZoneComboBox.TabIndex = 18;
            this.mTimeZoneComboBox.SelectedIndexChanged += new System.EventHandler(this.mTimeZoneComboBox_SelectedIndexChanged);
            // 
            // mUTCLabel
            // 
            this.mUTCLabel.AutoSize = true;
            this.mUTCLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUTCLabel.ForeColor = System.Drawing.Color.Black;
            this.mUTCLabel.Location = new System.Drawing.Point(15, 21);
            this.mUTCLabel.Name = "mUTCLabel";
            this.mUTCLabel.Size = new System.Drawing.Size(31, 15);
            this.mUTCLabel.TabIndex = 19;
            this.mUTCLabel.Text = "UTC";
            // 
            // mDateFormatGroupBox
            // 
            this.mDateFormatGroupBox.Controls.Add(this.mDateFormatComboBox);
            this.mDateFormatGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDateFormatGroupBox.Location = new System.Drawing.Point(18, 218);
            this.mDateFormatGroupBox.Name = "mDateFormatGroupBox";
            this.mDateFormatGroupBox.Size = new System.Drawing.Size(212, 60);
            this.mDateFormatGroupBox.TabIndex = 25;
            this.mDateFormatGroupBox.TabStop = false;
            this.mDateFormatGroupBox.Text = "Date Format";
            // 
            // mDateFormatComboBox
            // 
            this.mDateFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDateFormatComboBox.FormattingEnabled = true;
            this.mDateFormatComboBox.Location = new System.Drawing.Point(18, 22);
            this.mDateFormatComboBox.Name = "mDateFormatComboBox";
            this.mDateFormatComboBox.Size = new System.Drawing.Size(184, 23);
            this.mDateFormatComboBox.TabIndex = 21;
            this.mDateFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.mDateFormatComboBox_SelectedIndexChanged);
            // 
            // mDepthFormatGroupBox
            // 
            this.mDepthFormatGroupBox.Controls.Add(this.mDepthFormatComboBox);
            this.mDepthFormatGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDepthFormatGroupBox.Location = new System.Drawing.Point(243, 219);
            this.mDepthFormatGroupBox.Name = "mDepthFormatGroupBox";
            this.mDepthFormatGroupBox.Size = new System.Drawing.Size(207, 59);
            this.mDepthFormatGroupBox.TabIndex = 24;
            this.mDepthFormatGroupBox.TabStop = false;
            this.mDepthFormatGroupBox.Text = "DepthFormat";
            // 
            // mDepthFormatComboBox
            // 
            this.mDepthFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDepthFormatComboBox.FormattingEnabled = true;
            this.mDepthFormatComboBox.Location = new System.Drawing.Point(18, 23);
            this.mDepthFormatComboBox.Name = "mDepthFormatComboBox";
            this.mDepthFormatComboBox.Size = new System.Drawing.Size(175, 23);
            this.mDepthFormatComboBox.TabIndex = 23;
            this.mDepthFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.mDepthFormatComboBox_SelectedIndexChanged);
            // 
            // mMessagePadTabPage
            // 
            this.mMessagePadTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.mMessagePadTabPage.Controls.Add(this.mErrorGroupBox);
            this.mMessagePadTabPage.Controls.Add(this.mInformationGroupBox);
            this.mMessagePadTabPage.Controls.Add(this.mWarningGroupBox);
            this.mMessagePadTabPage.Location = new System.Drawing.Point(4, 22);
            this.mMessagePadTabPage.Name = "mMessagePadTabPage";
            this.mMessagePadTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mMessagePadTabPage.Size = new System.Drawing.Size(464, 294);
            this.mMessagePadTabPage.TabIndex = 2;
            this.mMessagePadTabPage.Text = "Message Pad";
            // 
            // mErrorGroupBox
            // 
            this.mErrorGroupBox.Controls.Add(this.mErrorColourLabel);
            this.mErrorGroupBox.Controls.Add(this.mErrorColourButton);
            this.mErrorGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mErrorGroupBox.ForeColor = System.Drawing.Color.Black;
            this.mErrorGroupBox.Location = new System.Drawing.Point(15, 148);
            this.mErrorGroupBox.Name = "mErrorGroupBox";
            this.mErrorGroupBox.Size = new System.Drawing.Size(434, 63);
            this.mErrorGroupBox.TabIndex = 7;
            this.mErrorGroupBox.TabStop = false;
            this.mErrorGroupBox.Text = "Error Messages";
            // 
            // mErrorColourLabel
            // 
            this.mErrorColourLabel.AutoSize = true;
            this.mErrorColourLabel.Location = new System.Drawing.Point(19, 29);
            this.mErrorColourLabel.Name = "mErrorColourLabel";
            this.mErrorColourLabel.Size = new System.Drawing.Size(86, 15);
            this.mErrorColourLabel.TabIndex = 1;
            this.mErrorColourLabel.Text = "Current Colour";
            // 
            // mErrorColourButton
            // 
            this.mErrorColourButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mErrorColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mErrorColourButton.Location = new System.Drawing.Point(387, 24);
            this.mErrorColourButton.Name = "mErrorColourButton";
            this.mErrorColourButton.Size = new System.Drawing.Size(27, 23);
            this.mErrorColourButton.TabIndex = 0;
            this.mErrorColourButton.UseVisualStyleBackColor = true;
            this.mErrorColourButton.Click += new System.EventHandler(this.mErrorColourButton_Click);
            // 
            // mInformationGroupBox
            // 
            this.mInformationGroupBox.Controls.Add(this.mInformationColourLabel);
            this.mInformationGroupBox.Controls.Add(this.mInformationColourButton);
            this.mInformationGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mInformationGroupBox.ForeColor = System.Drawing.Color.Black;
            this.mInformationGroupBox.Location = new System.Drawing.Point(15, 11);
            this.mInformationGroupBox.Name = "mInformationGroupBox";
            this.mInformationGroupBox.Size = new System.Drawing.Size(434, 63);
            this.mInformationGroupBox.TabIndex = 6;
            this.mInformationGroupBox.TabStop = false;
            this.mInformationGroupBox.Text = "Information Messages";
            // 
            // mInformationColourLabel
            // 
            this.mInformationColourLabel.AutoSize = true;
            this.mInformationColourLabel.ForeColor = System.Drawing.Color.Black;
            this.mInformationColourLabel.Location = new System.Drawing.Point(19, 29);
            this.mInformationColourLabel.Name = "mInformationColourLabel";
            this.mInformationColourLabel.Size = new System.Drawing.Size(86, 15);
            this.mInformationColourLabel.TabIndex = 1;
            this.mInformationColourLabel.Text = "Current Colour";
            // 
            // mInformationColourButton
            // 
            this.mInformationColourButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mInformationColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mInformationColourButton.Location = new System.Drawing.Point(387, 24);
            this.mInformationColourButton.Name = "mInformationColourButton";
            this.mInformationColourButton.Size = new System.Drawing.Size(27, 23);
            this.mInformationColourButton.TabIndex = 0;
            this.mInformationColourButton.UseVisualStyleBackColor = true;
            this.mInformationColourButton.Click += new System.EventHandler(this.mInformationColourButton_Click);
            // 
            // mWarningGroupBox
            // 
            this.mWarningGroupBox.Controls.Add(this.mWarningColourLabel);
            this.mWarningGroupBox.Controls.Add(this.mWarningColourButton);
            this.mWarningGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mWarningGroupBox.ForeColor = System.Drawing.Color.Black;
            this.mWarningGroupBox.Location = new System.Drawing.Point(15, 79);
            this.mWarningGroupBox.Name = "mWarningGroupBox";
            this.mWarningGroupBox.Size = new System.Drawing.Size(434, 63);
            this.mWarningGroupBox.TabIndex = 5;
            this.mWarningGroupBox.TabStop = false;
            this.mWarningGroupBox.Text = "Warning Messages";
            // 
            // mWarningColourLabel
            // 
            this.mWarningColourLabel.AutoSize = true;
            this.mWarningColourLabel.Location = new System.Drawing.Point(19, 29);
            this.mWarningColourLabel.Name = "mWarningColourLabel";
            this.mWarningColourLabel.Size = new System.Drawing.Size(86, 15);
            this.mWarningColourLabel.TabIndex = 1;
            this.mWarningColourLabel.Text = "Current Colour";
            // 
            // mWarningColourButton
            // 
            this.mWarningColourButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mWarningColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mWarningColourButton.Location = new System.Drawing.Point(387, 24);
            this.mWarningColourButton.Name = "mWarningColourButton";
            this.mWarningColourButton.Size = new System.Drawing.Size(27, 23);
            this.mWarningColourButton.TabIndex = 0;
            this.mWarningColourButton.UseVisualStyleBackColor = true;
            this.mWarningColourButton.Click += new System.EventHandler(this.mWarningColourButton_Click);
            // 
            // mInformationColorDialog
            // 
            this.mInformationColorDialog.Color = System.Drawing.Color.Green;
            // 
            // mWarningColorDialog
            // 
            this.mWarningColorDialog.Color = System.Drawing.Color.Goldenrod;
            // 
            // mErrorColorDialog
            // 
            this.mErrorColorDialog.Color = System.Drawing.Color.Red;
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.ClientSize = new System.Drawing.Size(499, 368);
            this.Controls.Add(this.mTabControl);
            this.Controls.Add(this.mCloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options ...";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.mTabControl.ResumeLayout(false);
            this.mPreferencesTabPage.ResumeLayout(false);
            this.mSessionIdentifyGroupBox.ResumeLayout(false);
            this.mSessionIdentifyGroupBox.PerformLayout();
            this.mLoginDetailsGroupBox.ResumeLayout(false);
            this.mLoginDetailsGroupBox.PerformLayout();
            this.mTimeZoneGroupBox.ResumeLayout(false);
            this.mTimeZoneGroupBox.PerformLayout();
            this.mDateFormatGroupBox.ResumeLayout(false);
            this.mDepthFormatGroupBox.ResumeLayout(false);
            this.mMessagePadTabPage.ResumeLayout(false);
            this.mErrorGroupBox.ResumeLayout(false);
            this.mErrorGroupBox.PerformLayout();
            this.mInformationGroupBox.ResumeLayout(false);
            this.mInformationGroupBox.PerformLayout();
            this.mWarningGroupBox.ResumeLayout(false);
            this.mWarningGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
