/*
 * Shows and saves three display preferences held in the CatRegistry singleton: time zone, date
 * format and depth format. On load the form fills each drop-down, selects the entry matching the
 * stored value and shows that zone's UTC offset. Each SelectedIndexChanged handler then writes the
 * new choice back only when it differs from what is stored. When a caller has registered a handler
 * through SetDisplayEvent, a real change also raises that display event so the caller can refresh.
 * The constructor and each event handler log exceptions to ExceptionLog instead of rethrowing
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CatCommon.LanguageData;
using CatCommon.CatRegistry;
using CatCommon.CommonData;
using CatCommon.ExceptionLog;
using CatDataCollector.CatDataEvent;

namespace CatDataCollector.OptionsForm
{
    public class OptionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays false until SetDisplayEvent supplies a handler; every change handler checks it
        /// before invoking mDisplayEvent, so the form also works with no listener.
        /// </summary>
        bool mbMessageCallback;
        private CatDataEvent.CatDataEvent.DisplayEventHandler mDisplayEvent = null;
        #region Constructor

        public OptionsForm()
        {
            try
            {
                mbMessageCallback = false;
                InitializeComponent();

            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed, so the caller still receives the form
                // instance.
                ExceptionLog.Instance.Write("OptionsForm.OptionsForm", ex);
            }
        }
        #endregion

        #region Event Handlers


        /// <summary>
        /// Event handler executed when the form loades.
        /// </summary>
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Captions are translated first, before any list is filled.
                SetLanguages(this, new EventArgs());
                string szDateFormat = string.Empty;
                CatRegistry.Instance.GetDateFormat(ref szDateFormat);
                // Clearing first keeps the list at exactly these seven entries, whatever was there
                // before.
                mDateFormatComboBox.Items.Clear();

                // The displayed text uses lowercase mm, while the tag follows .NET custom date
                // format casing, where MM is month and mm is minutes; only the tag is compared and
                // stored.
                mDateFormatComboBox.Items.Add(new ComboBoxItem("dd/mm/yy", "dd/MM/yy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("mm/dd/yy", "MM/dd/yy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("dd/mm/yyyy", "dd/MM/yyyy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("mm/dd/yyyy", "MM/dd/yyyy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("dd/mmm/yy", "dd/MMM/yy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("dd/mmm/yyyy", "dd/MMM/yyyy"));
                mDateFormatComboBox.Items.Add(new ComboBoxItem("yyyy-mm-dd", "yyyy-MM-dd"));

                // Selection needs an exact tag match with the stored string; with no match nothing
                // is selected. Setting SelectedItem raises SelectedIndexChanged, and the handler's
                // comparison with the registry keeps this initial selection from being written
                // back or reported.
                foreach (ComboBoxItem item in mDateFormatComboBox.Items)
                {
                    if (item.Tag == szDateFormat)
                    {
                        mDateFormatComboBox.SelectedItem = item;
                        break;
                    }
                }

                string szDepthFormat = string.Empty;
                CatRegistry.Instance.GetDepthFormat(ref szDepthFormat);
                mDepthFormatComboBox.Items.Clear();
                mDepthFormatComboBox.Items.Add(new ComboBoxItem("Metres", "metres"));
                mDepthFormatComboBox.Items.Add(new ComboBoxItem("Centimetres", "centimetres"));
                mDepthFormatComboBox.Items.Add(new ComboBoxItem("Inches", "inches"));
                mDepthFormatComboBox.Items.Add(new ComboBoxItem("Feet and Inches", "feetinches"));
                foreach (ComboBoxItem item in mDepthFormatComboBox.Items)
                {
                    if (item.Tag == szDepthFormat)
                    {
                        mDepthFormatComboBox.SelectedItem = item;
                        break;
                    }
                }

                // Items are zone DisplayName strings, the same strings stored in the registry and
                // matched in the time zone handler.
                mTimeZoneComboBox.Items.Clear();
                foreach (TimeZoneInfo timeZone in TimeZoneInfo.GetSystemTimeZones())
                {
                    mTimeZoneComboBox.Items.Add(timeZone.DisplayName);
                }

                string szTimeZone = string.Empty;
                CatRegistry.Instance.GetTimeZone(ref szTimeZone);

                // This matches a string item by equality and raises the time zone handler, which
                // fills in the UTC label and daylight-saving label for the stored zone.
                mTimeZoneComboBox.SelectedItem = szTimeZone;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("OptionsForm.OptionsForm_Load", ex);
            }
        }



        #endregion Event Handlers.
        #region Windows Generated Code

        /// <summary>
        /// Sets the language translation strings.
        /// </summary>
        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                Text = LanguageData.Instance.GetTagFromName("CatDataCollector.OptionsForm.Text", "Options");
                mTimeZoneGroupBox.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.OptionsForm.TimeZoneGroupBox.Text", "Time Zone"); ;
                mDateFormatGroupBox.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.OptionsForm.DateFormatGroupBox.Text", "Date Format");
                mDepthFormatGroupBox.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.OptionsForm.DepthFormatGroupBox.Text", "Depth Format");
                mCloseButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.OptionsForm.CloseButton.Text", "Close");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("OptionsForm.SetLanguages", ex);
            }
        }


        #region Private Methods

        private void mDateFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast holds because Load only adds ComboBoxItem entries to this list.
                ComboBoxItem item = (ComboBoxItem)mDateFormatComboBox.SelectedItem;

                DateFormat oCurrentDateFormat = CatRegistry.Instance.GetDateFormat();
                DateFormat oNewDateFormat = CatCommon.CommonData.Date.GetFormat(item.Tag);

                // Parsed formats are compared, not tag strings. For example, stored "dd/MM/yy" and
                // a newly picked "yyyy-MM-dd" differ, so the tag is saved and, if a listener is
                // set, the display event fires.
                if (oCurrentDateFormat != oNewDateFormat)
                {
                    CatRegistry.Instance.SetDateFormat(item.Tag);

                    if (mbMessageCallback == true)
                    {
                        // No zone is selected when the stored one is not in the list (Mono's
                        // local zone), so ?. keeps this from throwing before the grid reloads.
                        string szTimeZone = mTimeZoneComboBox.SelectedItem?.ToString();
                        mDisplayEvent(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("OptionsForm.mDateFormatComboBox_SelectedIndexChanged", ex);
            }
        }

        private void mDepthFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBoxItem item = (ComboBoxItem)mDepthFormatComboBox.SelectedItem;

                DepthFormat oCurrentDepthFormat = CatRegistry.Instance.GetDepthFormat();
                // The depth tags are lowercase keys such as "feetinches", and these are what the
                // registry receives.
                DepthFormat oNewDepthFormat = CatCommon.CommonData.Depth.GetFormat(item.Tag);

                // An unchanged format writes nothing and raises no event, which is what keeps
                // Load's initial selection silent.
                if (oCurrentDepthFormat != oNewDepthFormat)
                {
                    CatRegistry.Instance.SetDepthFormat(item.Tag);

                    if (mbMessageCallback == true)
                    {
                        // No zone is selected when the stored one is not in the list (Mono's
                        // local zone), so ?. keeps this from throwing before the grid reloads.
                        string szTimeZone = mTimeZoneComboBox.SelectedItem?.ToString();
                        mDisplayEvent(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("OptionsForm.mDepthFormatComboBox_SelectedIndexChanged", ex);
            }
        }

        private void mTimeZoneComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string szCurrentTimeZone = string.Empty;
                // The stored value is read before saving, so the later event check can still tell
                // whether the zone really changed.
                CatRegistry.Instance.GetTimeZone(ref szCurrentTimeZone);

                string szNewTimeZone = mTimeZoneComboBox.SelectedItem.ToString();

                if (szCurrentTimeZone != szNewTimeZone)
                {
                    CatRegistry.Instance.SetTimeZone(szNewTimeZone);
                }

                TimeZoneInfo localZone = TimeZoneInfo.Local;

                // The selected display name is looked up again among the system zones to get its
                // offset and daylight-saving support; the loop stops at the first equal name.
                foreach (TimeZoneInfo timeZone in TimeZoneInfo.GetSystemTimeZones())
                {
                    if (string.Compare(szNewTimeZone, timeZone.DisplayName) == 0)
                    {
                        labelDaylight.Visible = timeZone.SupportsDaylightSavingTime;
                        // Duration drops the sign, so the sign comes from Ticks. For example, an
                        // offset of -03:30 gives iHours 3, iMinutes 30 and bPlus false, so the
                        // label reads "UTC-03:30"; +05:45 reads "UTC+05:45".
                        int iHours = timeZone.BaseUtcOffset.Duration().Hours;
                        bool bPlus = timeZone.BaseUtcOffset.Ticks > 0 ? true : false;
                        int iMinutes = timeZone.BaseUtcOffset.Duration().Minutes;

                        // A zero offset shows plain "UTC" with no sign or digits.
                        if (iHours == 0 && iMinutes == 0)
                        {
                            mUTCLabel.Text = "UTC";
                        }
                        else
                        {
                            mUTCLabel.Text = string.Format("UTC{0}{1}:{2}", bPlus == true ? "+" : "-", iHours.ToString("D2"), iMinutes.ToString("D2"));
                        }
                        break;
                    }
                }

                // This runs after the labels are updated and only for a real change, so the
                // initial selection in Load raises nothing.
                if (mbMessageCallback == true && szCurrentTimeZone != szNewTimeZone)
                {
                    mDisplayEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("OptionsForm.mTimeZoneComboBox_SelectedIndexChanged", ex);
            }
        }

        /// <summary>
        /// May be called before or after the form is shown; selections made before the call save to
        /// the registry but raise no event.
        /// </summary>
        public void SetDisplayEvent(CatDataEvent.CatDataEvent.DisplayEventHandler displayEvent)
        {
            try
            {
                mbMessageCallback = true;
                // The handler is wrapped in a new delegate of the same type, and the change
                // handlers invoke this stored copy.
                mDisplayEvent = new CatDataEvent.CatDataEvent.DisplayEventHandler(displayEvent);

            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("OptionsForm.SetDisplayEvent", ex);
            }
        }

        private void mCloseButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Close also covers a form opened with Show, where the button's DialogResult alone
                // would not close it; Escape reaches this through CancelButton.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("OptionsForm.mCloseButton_Click", ex);
            }
        }
        #endregion

            /// <summary>
            /// This container owns the tooltip, so Dispose releases the tooltip through it.
            /// </summary>
            private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox         mDepthFormatComboBox;
        private System.Windows.Forms.ComboBox         mDateFormatComboBox;
        private System.Windows.Forms.Label            mUTCLabel;
        private System.Windows.Forms.ComboBox         mTimeZoneComboBox;
        private System.Windows.Forms.Button           mCloseButton;
        private System.Windows.Forms.ToolTip          mToolTip;
        private System.Windows.Forms.GroupBox         mDepthFormatGroupBox;
        private System.Windows.Forms.GroupBox         mDateFormatGroupBox;
        private System.Windows.Forms.GroupBox         mTimeZoneGroupBox;
        /// <summary>
        /// Shown only while the selected zone supports daylight saving time.
        /// </summary>
        private System.Windows.Forms.Label            labelDaylight;

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from the finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.mDepthFormatComboBox = new System.Windows.Forms.ComboBox();
            this.mDateFormatComboBox = new System.Windows.Forms.ComboBox();
            this.mUTCLabel = new System.Windows.Forms.Label();
            this.mTimeZoneComboBox = new System.Windows.Forms.ComboBox();
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mDepthFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.mDateFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.mTimeZoneGroupBox = new System.Windows.Forms.GroupBox();
            this.labelDaylight = new System.Windows.Forms.Label();
            this.mDepthFormatGroupBox.SuspendLayout();
            this.mDateFormatGroupBox.SuspendLayout();
            this.mTimeZoneGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDepthFormatComboBox
            // 
            this.mDepthFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDepthFormatComboBox.FormattingEnabled = true;
            this.mDepthFormatComboBox.Location = new System.Drawing.Point(16, 24);
            this.mDepthFormatComboBox.Name = "mDepthFormatComboBox";
            this.mDepthFormatComboBox.Size = new System.Drawing.Size(173, 21);
            this.mDepthFormatComboBox.TabIndex = 30;
            this.mDepthFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.mDepthFormatComboBox_SelectedIndexChanged);
            // 
            // mDateFormatComboBox
            // 
            this.mDateFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDateFormatComboBox.FormattingEnabled = true;
            this.mDateFormatComboBox.Location = new System.Drawing.Point(16, 26);
            this.mDateFormatComboBox.Name = "mDateFormatComboBox";
            this.mDateFormatComboBox.Size = new System.Drawing.Size(131, 21);
            this.mDateFormatComboBox.TabIndex = 28;
            this.mDateFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.mDateFormatComboBox_SelectedIndexChanged);
            // 
            // mUTCLabel
            // 
            this.mUTCLabel.AutoSize = true;
            this.mUTCLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUTCLabel.ForeColor = System.Drawing.Color.Black;
            this.mUTCLabel.Location = new System.Drawing.Point(17, 25);
            this.mUTCLabel.Name = "mUTCLabel";
            this.mUTCLabel.Size = new System.Drawing.Size(31, 15);
            this.mUTCLabel.TabIndex = 27;
            this.mUTCLabel.Text = "UTC";
            // 
            // mTimeZoneComboBox
            // 
            this.mTimeZoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mTimeZoneComboBox.FormattingEnabled = true;
            this.mTimeZoneComboBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.mTimeZoneComboBox.Location = new System.Drawing.Point(17, 48);
            this.mTimeZoneComboBox.Name = "mTimeZoneComboBox";
            this.mTimeZoneComboBox.Size = new System.Drawing.Size(339, 21);
            this.mTimeZoneComboBox.TabIndex = 26;
            this.mTimeZoneComboBox.SelectedIndexChanged += new System.EventHandler(this.mTimeZoneComboBox_SelectedIndexChanged);
            // 
            // mCloseButton
            // 
            this.mCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCloseButton.Location = new System.Drawing.Point(283, 186);
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.Size = new System.Drawing.Size(100, 23);
            this.mCloseButton.TabIndex = 32;
            this.mCloseButton.Text = "Close";
            this.mCloseButton.UseVisualStyleBackColor = true;
            this.mCloseButton.Click += new System.EventHandler(this.mCloseButton_Click);
            // 
            // mDepthFormatGroupBox
            // 
            this.mDepthFormatGroupBox.Controls.Add(this.mDepthFormatComboBox);
            this.mDepthFormatGroupBox.Location = new System.Drawing.Point(177, 109);
            this.mDepthFormatGroupBox.Name = "mDepthFormatGroupBox";
            this.mDepthFormatGroupBox.Size = new System.Drawing.Size(205, 63);
            this.mDepthFormatGroupBox.TabIndex = 33;
            this.mDepthFormatGroupBox.TabStop = false;
            this.mDepthFormatGroupBox.Text = "DepthFormat";
            // 
            // mDateFormatGroupBox
            // 
            this.mDateFormatGroupBox.Controls.Add(this.mDateFormatComboBox);
            this.mDateFormatGroupBox.Location = new System.Drawing.Point(12, 109);
            this.mDateFormatGroupBox.Name = "mDateFormatGroupBox";
            this.mDateFormatGroupBox.Size = new System.Drawing.Size(159, 63);
            this.mDateFormatGroupBox.TabIndex = 34;
            this.mDateFormatGroupBox.TabStop = false;
            this.mDateFormatGroupBox.Text = "Date Format";
            // 
            // mTimeZoneGroupBox
            // 
            this.mTimeZoneGroupBox.Controls.Add(this.labelDaylight);
            this.mTimeZoneGroupBox.Controls.Add(this.mUTCLabel);
            this.mTimeZoneGroupBox.Controls.Add(this.mTimeZoneComboBox);
            this.mTimeZoneGroupBox.Location = new System.Drawing.Point(12, 12);
            this.mTimeZoneGroupBox.Name = "mTimeZoneGroupBox";
            this.mTimeZoneGroupBox.Size = new System.Drawing.Size(371, 90);
            this.mTimeZoneGroupBox.TabIndex = 35;
            this.mTimeZoneGroupBox.TabStop = false;
            this.mTimeZoneGroupBox.Text = "Time Zone";
            // 
            // labelDaylight
            // 
            this.labelDaylight.AutoSize = true;
            this.labelDaylight.Location = new System.Drawing.Point(95, 27);
            this.labelDaylight.Name = "labelDaylight";
            this.labelDaylight.Size = new System.Drawing.Size(259, 13);
            this.labelDaylight.TabIndex = 28;
            this.labelDaylight.Text = "Automatically adjusted clock for Daylight Saving Time";
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.CancelButton = this.mCloseButton;
            this.ClientSize = new System.Drawing.Size(400, 221);
            this.Controls.Add(this.mTimeZoneGroupBox);
            this.Controls.Add(this.mDateFormatGroupBox);
            this.Controls.Add(this.mDepthFormatGroupBox);
            this.Controls.Add(this.mCloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences ...";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.mDepthFormatGroupBox.ResumeLayout(false);
            this.mDateFormatGroupBox.ResumeLayout(false);
            this.mTimeZoneGroupBox.ResumeLayout(false);
            this.mTimeZoneGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }    
}
