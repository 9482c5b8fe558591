/*
 * Shows a tabbed options dialog whose controls mirror KML export settings kept as strings in the
 * CatRegistry singleton. On Load the form first applies translated captions, then reads each
 * setting, converts it (flags through Convert.ToBoolean, colours from three 0–255 component
 * strings, scales and counts as track-bar integers) and pushes it into the matching control. While
 * the dialog is open, most handlers only refresh previews and value labels. The icon, special icon
 * and special field combo boxes are the exception: they write their selection to the registry as
 * soon as it changes. OK converts every other control back to text, writes it and closes the form,
 * while Cancel only closes it; every handler catches all exceptions and passes them to
 * ExceptionLog under its own method name.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;

using CatCommon.CatRegistry;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;

#endregion

namespace CatCommon.KMLOptionsForm
{
    /// <summary>
    /// The form keeps no settings of its own outside its controls. The colour dialogs remember the
    /// chosen colours, the colour buttons' BackColor holds the value that OK saves, and the track
    /// bars hold integer scales. The registry is the only place values persist between openings of
    /// the dialog.
    /// </summary>
    public class KMLOptionsForm : Form
    {
        #region Constructors

        /// <summary>
        /// Builds every control and wires every event through InitializeComponent. If that throws,
        /// the exception is logged and construction still completes, so later handlers run against
        /// whatever controls were created before the failure.
        /// </summary>
        public KMLOptionsForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exception)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.KMLOptionsForm", exception);
            }
        }

        /// <summary>
        /// Runs once when the form is first shown, with tabs handled in order: Data, Tag, Icon,
        /// Special, Label, Line, Filter. Captions are applied first so that they replace the
        /// designer texts before any item lists are built. The whole body shares one try block, so
        /// the first failing conversion skips every later tab, which then keeps its designer
        /// defaults. For example, a stored colour component of "300" or a stored flag of "yes"
        /// stops loading at that point, and the exception is logged.
        /// </summary>
        private void KMLOptionsForm_Load(object sender, EventArgs e)
        {
            try
            {
                SetLanguages(this, new EventArgs());

                // These locals are reused by every section. Each Get call receives one of them by
                // ref, and the conversion that follows reads whatever the call left there.
                string value = string.Empty;
                string valueRed = string.Empty;
                string valueGreen = string.Empty;
                string valueBlue = string.Empty;
                string valueFormat = string.Empty;
                int redValue = 0;
                int greenValue = 0;
                int blueValue = 0;

                //***********************************
                //--> Data Tab

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataDOPStatus(ref value);
                // Each Data tab flag is stored as text and parsed with Convert.ToBoolean. That
                // accepts "True" or "False" in any letter case, which covers the bool.ToString()
                // text that mOKButton_Click writes; other text throws FormatException, and a null
                // string gives false.
                mDOPStatusCheckbox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataBatteryStatus(ref value);
                mBatteryStatusCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataBladeAngle(ref value);
                mBladeAngleCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataPaddleAngle(ref value);
                mPaddleAngleCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataTiltWarning(ref value);
                mTiltWarningCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataOverloadWarning(ref value);
                mOverloadWarningCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataUserWarning(ref value);
                mUserWarningCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataStrikeAlertWarning(ref value);
                mStrikeAlertWarningCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataPowerAudioIndicator(ref value);
                mPowerAudioIndicatorCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataRadioAudioIndicator(ref value);
                mRadioAudioIndicatorCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataGenny33AudioIndicator(ref value);
                mGenny33AudioIndicatorCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataGennyHFAudioIndicator(ref value);
                mGennyHFAudioIndicatorCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataLineSonde(ref value);
                mLineSondeCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataOperatingMode(ref value);
                mOperatingModeCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataSensitivityControl(ref value);
                mSensitivityControlCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataPowerSignal(ref value);
                mPowerSignalCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataRadioSignal(ref value);
                mRadioSignalCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataGenny33Signal(ref value);
                mGenny33SignalCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataGennyHFSignal(ref value);
                mGennyHFSignalCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataSignalStrength(ref value);
                mSignalStrengthCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataDepth(ref value);
                mDepthCheckBox.Checked = Convert.ToBoolean(value);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDataRTCUpdated(ref value);
                // This is the last of the 22 Data tab flags. They are read here in a different
                // order from the one mOKButton_Click saves them in, which is harmless because each
                // flag has its own Get and Set pair.
                mRTCUpdatedCheckBox.Checked = Convert.ToBoolean(value);

                //***********************************
                //--> Tag

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlTagFormat(ref valueFormat);

                // Only an exact, case-sensitive "TEXT" selects plain text; any other stored value
                // selects HTML. Checking either radio button raises its CheckedChanged handler,
                // which enables the HTML colour group only when HTML is chosen.
                if (string.Compare(valueFormat, "TEXT") == 0)
                {
                    mPlainTextTagRadioButton.Checked = true;
                }
                else
                {
                    mHTMLTagRadioButton.Checked = true;
                }

                // Each colour is stored as three separate decimal strings. For example, "0", "128"
                // and "255" become Color.FromArgb(0, 128, 255). A component outside 0–255 makes
                // FromArgb throw ArgumentException, and non-numeric text makes Convert.ToInt32
                // throw FormatException.
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlTagHeaderColourRed(ref valueRed);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlTagHeaderColourGreen(ref valueGreen);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlTagHeaderColourBlue(ref valueBlue);

                redValue = Convert.ToInt32(valueRed);
                greenValue = Convert.ToInt32(valueGreen);
                blueValue = Convert.ToInt32(valueBlue);

                // The dialog keeps this colour so that it opens on it next time. The label's
                // ForeColor and the button's BackColor act as the preview, and the button's
                // BackColor is what mOKButton_Click saves later.
                mHTMLHeaderColorDialog.Color = Color.FromArgb(redValue, greenValue, blueValue);
                mHTMLHeaderColourLabel.ForeColor = mHTMLHeaderColorDialog.Color;
                mHTMLHeaderColourButton.BackColor = mHTMLHeaderColorDialog.Color;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlTagLocateDataColourRed(ref valueRed);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlTagLocateDataColourGreen(ref valueGreen);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlTagLocateDataColourBlue(ref valueBlue);

                redValue = Convert.ToInt32(valueRed);
                greenValue = Convert.ToInt32(valueGreen);
                blueValue = Convert.ToInt32(valueBlue);

                mHTMLLocateDataColorDialog.Color = Color.FromArgb(redValue, greenValue, blueValue);
                mHTMLLocateDataColourLabel.ForeColor = mHTMLLocateDataColorDialog.Color;
                mHTMLLocateDataColourButton.BackColor = mHTMLLocateDataColorDialog.Color;

                //***********************************
                //--> Icon

                string XMLICONFile = Path.Combine(FileManagement.GetFolderPath(
                    FileManagement.FolderType.OtherProgramData), "Png.xml");

                // Fills both the icon and the special icon combo boxes from the XML file. This
                // must run before the stored icon and special names are looked up below, because
                // the lookups can only match items that already exist.
                ReadIconXML(XMLICONFile);

                string name = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlIconName(ref name);
                mIconComboBox.SelectedIndex = mIconComboBox.Items.IndexOf(name);

                // Selects the first item whose Text equals the stored name exactly. Setting
                // SelectedItem raises mIconComboBox_SelectedIndexChanged, which writes that name
                // and its path back to the registry and loads the preview image. If no item
                // matches, the selection is left as the IndexOf line set it.
                foreach (ComboBoxItem item in mIconComboBox.Items)
                {
                    if (item.Text == name)
                    {
                        mIconComboBox.SelectedItem = item;
                        break;
                    }
                }

                string scale = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlIconScale(ref scale);
                // The scale is stored as the raw track-bar integer, in tenths. The track bar
                // accepts 5–25, so a stored "15" displays as 1.5 next to the fixed ": 1.0" label,
                // using the current culture's decimal separator. A value outside 5–25 makes the
                // Value setter throw ArgumentOutOfRangeException.
                mScaleIconTrackBar.Value = Convert.ToInt32(scale);
                mScaleIconLabel.Text = string.Format("{0}", mScaleIconTrackBar.Value / 10.0f);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlIconColourNormalRed(ref valueRed);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlIconColourNormalGreen(ref valueGreen);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlIconColourNormalBlue(ref valueBlue);

                redValue = Convert.ToInt32(valueRed);
                greenValue = Convert.ToInt32(valueGreen);
                blueValue = Convert.ToInt32(valueBlue);

                // The normal and highlight colours of the icon follow the same three-string
                // pattern as the tag colours. The dialog, label and button are kept in step so
                // that the preview matches what OK will save.
                mIconNormalColorDialog.Color = Color.FromArgb(redValue, greenValue, blueValue);
                mIconColourNormalLabel.ForeColor = mIconNormalColorDialog.Color;
                mIconColourNormalButton.BackColor = mIconNormalColorDialog.Color;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlIconColourHighlightRed(ref valueRed);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlIconColourHighlightGreen(ref valueGreen);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlIconColourHighlightBlue(ref valueBlue);

                redValue = Convert.ToInt32(valueRed);
                greenValue = Convert.ToInt32(valueGreen);
                blueValue = Convert.ToInt32(valueBlue);

                mIconHighlightColorDialog.Color = Color.FromArgb(redValue, greenValue, blueValue);
                mIconColourHighlightLabel.ForeColor = mIconHighlightColorDialog.Color;
                mIconColourHighlightButton.BackColor = mIconHighlightColorDialog.Color;

                //***********************************
                //--> Special

                string szField = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlSpecialField(ref szField);

                // The three field choices are built in code, not in the designer, so their display
                // text can be translated.
                string szNone = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SpecialFieldComboBox.None",
                    "None");
                string szDepth = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SpecialFieldComboBox.Depth",
                    "Depth");
                string szWarning = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SpecialFieldComboBox.Warning",
                    "Warning");

                // The Tag strings "NONE", "DEPTH" and "WARNING" are the values the registry
                // stores. Matching on Tag therefore works whatever language the display text is
                // in.
                ComboBoxItem item0 = new ComboBoxItem(szNone, "NONE");
                ComboBoxItem item1 = new ComboBoxItem(szDepth, "DEPTH");
                ComboBoxItem item2 = new ComboBoxItem(szWarning, "WARNING");
                mSpecialFieldComboBox.Items.Add(item0);
                mSpecialFieldComboBox.Items.Add(item1);
                mSpecialFieldComboBox.Items.Add(item2);

                // Selecting the matching item raises mSpecialFieldComboBox_SelectedIndexChanged,
                // which writes the same Tag back to the registry. If no Tag matches, nothing is
                // selected and nothing is written.
                foreach (ComboBoxItem item in mSpecialFieldComboBox.Items)
                {
                    if (item.Tag == szField)
                    {
                        mSpecialFieldComboBox.SelectedItem = item;
                        break;
                    }
                }

                string szIcon = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlSpecialName(ref szIcon);
                // The special icon list holds the same ComboBoxItem objects as the icon list,
                // because ReadIconXML adds each item to both. The name is matched on Text exactly
                // as it is for the ordinary icon.
                mSpecialComboBox.SelectedIndex = mSpecialComboBox.Items.IndexOf(szIcon);

                foreach (ComboBoxItem item in mSpecialComboBox.Items)
                {
                    if (item.Text == szIcon)
                    {
                        mSpecialComboBox.SelectedItem = item;
                        break;
                    }
                }

                string szScale = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlSpecialScale(ref szScale);
                // This uses the same tenths encoding and the same 5–25 range as the icon scale.
                mScaleSpecialTrackBar.Value = Convert.ToInt32(szScale);
                mScaleSpecialLabel.Text = string.Format("{0}", mScaleSpecialTrackBar.Value / 10.0f);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlSpecialColourNormalRed(ref valueRed);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlSpecialColourNormalGreen(ref valueGreen);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlSpecialColourNormalBlue(ref valueBlue);

                redValue = Convert.ToInt32(valueRed);
                greenValue = Convert.ToInt32(valueGreen);
                blueValue = Convert.ToInt32(valueBlue);

                mSpecialNormalColorDialog.Color = Color.FromArgb(redValue, greenValue, blueValue);
                mSpecialColourNormalLabel.ForeColor = mSpecialNormalColorDialog.Color;
                mSpecialColourNormalButton.BackColor = mSpecialNormalColorDialog.Color;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlSpecialColourHighlightRed(ref valueRed);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlSpecialColourHighlightGreen(ref valueGreen);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlSpecialColourHighlightBlue(ref valueBlue);

                redValue = Convert.ToInt32(valueRed);
                greenValue = Convert.ToInt32(valueGreen);
                blueValue = Convert.ToInt32(valueBlue);

                mSpecialHighlightColorDialog.Color = Color.FromArgb(redValue, greenValue, blueValue);
                mSpecialColourHighlightLabel.ForeColor = mSpecialHighlightColorDialog.Color;
                mSpecialColourHighlightButton.BackColor = mSpecialHighlightColorDialog.Color;

                //***********************************
                //--> Label

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLabelFormat(ref valueFormat);

                // Only an exact "INDEX" selects index labels; anything else selects date and time.
                // mOKButton_Click writes either "INDEX" or "DATE".
                if (string.Compare(valueFormat, "INDEX") == 0)
                {
                    mIndexFormatRadioButton.Checked = true;
                }
                else
                {
                    mTimeStampFormatRadioButton.Checked = true;
                }

                string szOpacity = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLabelColourOpacity(ref szOpacity);
                // Opacity is the raw 0–255 value later used as the alpha channel. No text label is
                // set here, because mOpacityGroupBox_Paint draws the number itself.
                mLabelOpacityTrackBar.Value = Convert.ToInt32(szOpacity);

                string szLabelScale = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLabelScale(ref szLabelScale);
                mScaleLabelTrackBar.Value = Convert.ToInt32(szLabelScale);
                // The label scale uses the same tenths encoding as the icon scale. For example, 10
                // displays as 1 (the float 1.0 formats without a decimal part).
                mScaleLabelLabel.Text = string.Format("{0}", mScaleLabelTrackBar.Value / 10.0f);

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLabelColourNormalRed(ref valueRed);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLabelColourNormalGreen(ref valueGreen);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLabelColourNormalBlue(ref valueBlue);

                redValue = Convert.ToInt32(valueRed);
                greenValue = Convert.ToInt32(valueGreen);
                blueValue = Convert.ToInt32(valueBlue);

                mLabelNormalColorDialog.Color = Color.FromArgb(redValue, greenValue, blueValue);
                mLabelColourNormalLabel.ForeColor = mLabelNormalColorDialog.Color;
                mLabelColourNormalButton.BackColor = mLabelNormalColorDialog.Color;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLabelColourHighlightRed(ref valueRed);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLabelColourHighlightGreen(ref valueGreen);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLabelColourHighlightBlue(ref valueBlue);

                redValue = Convert.ToInt32(valueRed);
                greenValue = Convert.ToInt32(valueGreen);
                blueValue = Convert.ToInt32(valueBlue);

                mLabelHighlightColorDialog.Color = Color.FromArgb(redValue, greenValue, blueValue);
                mLabelColourHighlightLabel.ForeColor = mLabelHighlightColorDialog.Color;
                mLabelColourHighlighButton.BackColor = mLabelHighlightColorDialog.Color;

                //***********************************
                //--> Line

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlDisplayLine(ref value);
                mDisplayLineCheckBox.Checked = Convert.ToBoolean(value);

                // The enabled state is copied explicitly because CheckedChanged fires only when
                // Checked actually changes. When the stored value is False, the checkbox is
                // already unchecked, so no event would fire and both groups would stay enabled.
                mLineColourGroupBox.Enabled = mDisplayLineCheckBox.Checked;
                mLineWidthGroupBox.Enabled = mDisplayLineCheckBox.Checked;

                string szLineWidth = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLineWidth(ref szLineWidth);

                // Line width is a plain integer from 1 to 5, shown as-is. Any other stored value
                // throws when it is assigned.
                mLineWidthTrackBar.Value = Convert.ToInt32(szLineWidth);
                mLineWidthLabel.Text = mLineWidthTrackBar.Value.ToString();

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLineColourRed(ref valueRed);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLineColourGreen(ref valueGreen);
                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlLineColourBlue(ref valueBlue);

                redValue = Convert.ToInt32(valueRed);
                greenValue = Convert.ToInt32(valueGreen);
                blueValue = Convert.ToInt32(valueBlue);

                mLineNormalColorDialog.Color = Color.FromArgb(redValue, greenValue, blueValue);
                mLineColourLabel.ForeColor = mLineNormalColorDialog.Color;
                mLineColourButton.BackColor = mLineNormalColorDialog.Color;

                //***********************************
                //--> Filter

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlFilterDataLogs(ref value);
                mFilterDataLogsCheckBox.Checked = Convert.ToBoolean(value);

                string szPrecision = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlFilterPrecision(ref szPrecision);

                string szIdeal = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterPrecisionComboBox.Ideal",
                    "Ideal");

                // The precision choices carry the integer strings "1", "2", "5", "10", "20" and
                // "1000" as Tags, listed from Ideal to Poor. The stored value is matched against
                // these Tags below. If the stored text matches none of them, no item is selected,
                // and mOKButton_Click later depends on a selection being present.
                int iIdeal = 1;
                ComboBoxItem item3 = new ComboBoxItem(szIdeal, iIdeal.ToString());
                mFilterPrecisionComboBox.Items.Add(item3);

                string szExcellent = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterPrecisionComboBox.Excellent",
                    "Excellent");

                int iExcellent = 2;
                ComboBoxItem item4 = new ComboBoxItem(szExcellent, iExcellent.ToString());
                mFilterPrecisionComboBox.Items.Add(item4);

                string szGood = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterPrecisionComboBox.Good",
                    "Good");

                int iGood = 5;
                ComboBoxItem item5 = new ComboBoxItem(szGood, iGood.ToString());
                mFilterPrecisionComboBox.Items.Add(item5);

                string szModerate = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterPrecisionComboBox.Moderate",
                    "Moderate");

                int iModerate = 10;
                ComboBoxItem item6 = new ComboBoxItem(szModerate, iModerate.ToString());
                mFilterPrecisionComboBox.Items.Add(item6);

                string szFair = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterPrecisionComboBox.Fair",
                    "Fair");

                int iFair = 20;
                ComboBoxItem item7 = new ComboBoxItem(szFair, iFair.ToString());
                mFilterPrecisionComboBox.Items.Add(item7);

                string szPoor = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterPrecisionComboBox.Poor",
                    "Poor");

                int iPoor = 1000;
                ComboBoxItem item8 = new ComboBoxItem(szPoor, iPoor.ToString());
                mFilterPrecisionComboBox.Items.Add(item8);

                // Unlike the special field combo box, this one has no SelectedIndexChanged
                // handler. Its choice therefore reaches the registry only when OK is clicked.
                foreach (ComboBoxItem item in mFilterPrecisionComboBox.Items)
                {
                    if (item.Tag == szPrecision)
                    {
                        mFilterPrecisionComboBox.SelectedItem = item;
                        break;
                    }
                }

                string szSatellites = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlFilterSatellites(ref szSatellites);
                // The satellite count must lie in 1–20 and the sampling step in 1–100, as set in
                // InitializeComponent. Each label is given the stored string verbatim rather than
                // the track bar's value.
                mFilterSatellitesTrackBar.Value = Convert.ToInt32(szSatellites);
                mFilterSatellitesLabel.Text = szSatellites;

                string szSample = string.Empty;

                CatCommon.CatRegistry.CatRegistry.Instance.GetKmlFilterSample(ref szSample);
                mFilterSampleTrackBar.Value = Convert.ToInt32(szSample);
                mFilterSampleLabel.Text = szSample;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.KMLOptionsForm_Load", ex);
            }
        }

        /// <summary>
        /// Sets each caption and tooltip from LanguageData.GetTagFromName. Each call passes a key
        /// of the form "CatManager.KMLOptionsForm.&lt;control&gt;.Text" together with English text.
        /// The keys are literal strings, so they must match the language data exactly, including
        /// the m prefix some of them carry. The signature matches EventHandler, and Load calls the
        /// method directly. A failure partway through stops the remaining captions, which keep
        /// their designer text.
        /// </summary>
        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                this.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.Text",
                    "KML Options");

                mOKButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.OKButton.Text",
                    "OK");
                mCancelButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.CancelButton.Text",
                    "Cancel");

                // Tooltips are attached through the shared mToolTip component. Setting a tooltip
                // again on the same control replaces the earlier text.
                string szOKButtonText = LanguageData.LanguageData.Instance.GetTagFromName
                    ("CatManager.KMLOptionsForm.OKButton.ToolTipText", "Close Window and Save Changes");
                mToolTip.SetToolTip(mOKButton, szOKButtonText);
                string szCancelButtonText = LanguageData.LanguageData.Instance.GetTagFromName
                    ("CatManager.KMLOptionsForm.CancelButton.ToolTipText", "Close Window and Ignore Changes");
                mToolTip.SetToolTip(mCancelButton, szCancelButtonText);

                mDataTabPage.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.DataTabPage.Text",
                    "Data");
                mTagTabPage.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.TagTabPage.Text",
                    "Tag");
                mIconTabPage.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.IconTabPage.Text",
                    "Icons");
                mLabelTabPage.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.LabelTabPage.Text",
                    "Labels");
                mLineTabPage.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.LineTabPage.Text",
                    "Line");
                mFilterTabPage.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterTabPage.Text",
                    "Filter");
                mSpecialTabPage.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SpecialTabPage.Text",
                    "Special");

                // The Data tab captions are set in a different order from their layout on the tab.
                // Each assignment is independent, so the order has no effect.
                mDOPStatusCheckbox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.DOPStatusCheckbox.Text",
                    "DOP Status");
                mBatteryStatusCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.BatteryStatusCheckBox.Text",
                    "Battery Status");
                mBladeAngleCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.BladeAngleCheckBox.Text",
                    "Blade Angle");
                mPaddleAngleCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.PaddleAngleCheckBox.Text",
                    "PaddleAngle");
                mPowerAudioIndicatorCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.PowerAudioIndicatorCheckBox.Text",
                    "Power Audio Indicator");
                mTiltWarningCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.TiltWarningCheckBox.Text",
                    "Tilt Warning");
                mOverloadWarningCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.OverloadWarningCheckBox.Text",
                    "Overload Warning");
                mRadioAudioIndicatorCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.RadioAudioIndicatorCheckBox.Text",
                    "Radio Audio Indicators");
                mGenny33AudioIndicatorCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.Genny33AudioIndicatorCheckBox.Text",
                    "Genny 33KHz Audio Indicator");
                mGennyHFAudioIndicatorCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.GennyHFAudioIndicatorCheckBox.Text",
                    "Genny HF Audio Indicator");
                mLineSondeCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.LineSondeCheckBox.Text",
                    "Line/Sonde");
                mUserWarningCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.UserWarningCheckBox.Text",
                    "User Warning");
                mStrikeAlertWarningCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.StrikeAlertWarningCheckBox.Text",
                    "Strike Alert Warning");
                mOperatingModeCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.OperatingModeCheckBox.Text",
                    "Operating Mode");
                mSensitivityControlCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SensitivityControlCheckBox.Text",
                    "Sensitivity Control");
                mPowerSignalCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.PowerSignalCheckBox.Text",
                    "Power Signal");
                mRadioSignalCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.RadioSignalCheckBox.Text",
                    "Radio Signal");
                mGenny33SignalCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.Genny33SignalCheckBox.Text",
                    "Genny 33KHz Signal");
                mGennyHFSignalCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.GennyHFSignalCheckBox.Text",
                    "Genny HF Signal");
                mSignalStrengthCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SignalStrengthCheckBox.Text",
                    "Signal Strength");
                mDepthCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.DepthCheckBox.Text",
                    "Depth");
                mRTCUpdatedCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.RTCUpdatedCheckBox.Text",
                    "RTC Updated");

                mTagFormatGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.TagFormatGroupBox.Text",
                    "Format");
                mPlainTextTagRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.PlainTextTagRadioButton.Text",
                    "Plain Text");
                mHTMLTagRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.HTMLTagRadioButton.Text",
                    "HTML");
                mHTMLPropertiesGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.HTMLPropertiesGroupBox.Text",
                    "HTMLProperties");
                mHTMLHeaderColourLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.HTMLHeaderColourLabel.Text",
                    "Headers");
                mHTMLLocateDataColourLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.HTMLLocateDataColourLabel.Text",
                    "Locate Data");

                // The Icon and Special tabs reuse the same "Normal", "Highlight" and "Colour"
                // English text, but each control has its own key, so they can be translated
                // separately.
                mIconColourNormalGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.mIconColourNormalGroupBox.Text",
                    "Normal");
                mIconColourNormalLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.IconColourNormalLabel.Text",
                    "Colour");
                mIconColourHighlightGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.mIconColourHighlightGroupBox.Text",
                    "Highlight");
                mIconColourHighlightLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.IconColourHighlightLabel.Text",
                    "Colour");
                mSelectIconGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SelectIconGroupBox.Text",
                    "Select Icon");
                mScaleIconGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.ScaleIconGroupBox.Text",
                    "Scale");

                mSelectFieldGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SelectFieldGroupBox.Text",
                    "Select Field");
                mSpecialColourNormalGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.mSpecialColourNormalGroupBox.Text",
                    "Normal");
                mSpecialColourNormalLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SpecialColourNormalLabel.Text",
                    "Colour");
                mSpecialColourHighlightGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.mSpecialColourHighlightGroupBox.Text",
                    "Highlight");
                mSpecialColourHighlightLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SpecialColourHighlightLabel.Text",
                    "Colour");
                mSelectSpecialGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.SelectSpecialGroupBox.Text",
                    "Select Icon");
                mScaleSpecialGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.ScaleSpecialGroupBox.Text",
                    "Scale");

                mFormatGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FormatGroupBox.Text",
                    "Format");
                mIndexFormatRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.IndexFormatRadioButton.Text",
                    "Index (1, 2, 3, ...)");
                mTimeStampFormatRadioButton.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.TimeStampFormatRadioButton.Text",
                    "Date and Time");

                mLabelColourNormalGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.mLabelColourNormalGroupBox.Text",
                    "Normal");
                mLabelColourNormalLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.LabelColourNormalLabel.Text",
                    "Colour");
                mLabelColourHighlightGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.mLabelColourHighlightGroupBox.Text",
                    "Highlight");
                mLabelColourHighlightLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.LabelColourHighlightLabel.Text",
                    "Colour");
                // The opacity group box is captioned "Transparency" here, replacing the designer's
                // "Opacity".
                mOpacityGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.OpacityGroupBox.Text",
                    "Transparency");
                mScaleLabelGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.ScaleLabelGroupBox.Text",
                    "Scale");

                string szScaleIconTrackBarText = LanguageData.LanguageData.Instance.GetTagFromName
                    ("CatManager.KMLOptionsForm.ScaleIconTrackBar.ToolTipText", "Resize the Icon (Default Scale 1:1)");
                mToolTip.SetToolTip(mScaleIconTrackBar, szScaleIconTrackBarText);

                mDisplayLineCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.DisplayLineCheckBox.Text",
                    "Display Line");
                mLineColourGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.LineColourGroupBox.Text",
                    "Colour");
                mLineColourLabel.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.LineColourLabel.Text",
                    "Current Colour");
                mLineWidthGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.LineWidthGroupBox.Text",
                    "Line Width");
                string szLineWidthTrackBarText = LanguageData.LanguageData.Instance.GetTagFromName
                    ("CatManager.KMLOptionsForm.LineWidthTrackBar.ToolTipText", "Set Line Width");
                mToolTip.SetToolTip(mLineWidthTrackBar, szLineWidthTrackBarText);

                mFilterDataLogsCheckBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterDataLogsCheckBox.Text",
                    "Enable Filter for Data Logs");
                mFilterSatellitesGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterSatellitesGroupBox.Text",
                    "Minimum Satellites");
                mFilterPrecisionGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterPrecisionGroupBox.Text",
                    "Minimum Precision");
                mFilterSampleGroupBox.Text = LanguageData.LanguageData.Instance.GetTagFromName("CatManager.KMLOptionsForm.FilterSampleGroupBox.Text",
                    "Sampling Rate (every n-th point)");

                // These tooltips are attached to the Filter tab's group boxes rather than to the
                // track bars and combo box inside them.
                string szSatellitesText = LanguageData.LanguageData.Instance.GetTagFromName
                    ("CatManager.KMLOptionsForm.FilterSatellitesGroupBox.ToolTipText", "Set Minuimum Number of Satellites");
                mToolTip.SetToolTip(mFilterSatellitesGroupBox, szSatellitesText);
                string szFilterOptionsText = LanguageData.LanguageData.Instance.GetTagFromName
                    ("CatManager.KMLOptionsForm.FilterDataLogsCheckBox.ToolTipText", "Enable Filter for Data Logs");
                mToolTip.SetToolTip(mFilterDataLogsCheckBox, szFilterOptionsText);
                string szPrecisionText = LanguageData.LanguageData.Instance.GetTagFromName
                    ("CatManager.KMLOptionsForm.FilterPrecisionGroupBox.ToolTipText", "Set Minimum Precision (Based on GDOP)");
                mToolTip.SetToolTip(mFilterPrecisionGroupBox, szPrecisionText);
                string szSamplingText = LanguageData.LanguageData.Instance.GetTagFromName
                    ("CatManager.KMLOptionsForm.FilterSampleGroupBox.ToolTipText", "Set Data Sampling Rate");
                mToolTip.SetToolTip(mFilterSampleGroupBox, szSamplingText);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.SetLanguages", ex);
            }
        }
        #endregion

        #region Tag Tab Callback Methods

        /// <summary>
        /// Checking one radio button unchecks the other, so both CheckedChanged events fire on each
        /// change. Both handlers read mHTMLTagRadioButton, so the group's enabled state comes out
        /// the same whichever event fires last.
        /// </summary>
        private void mPlainTextTagRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                mHTMLPropertiesGroupBox.Enabled = mHTMLTagRadioButton.Checked;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mPlainTextTagRadioButton_CheckedChanged", ex);
            }
        }

        private void mHTMLTagRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                mHTMLPropertiesGroupBox.Enabled = mHTMLTagRadioButton.Checked;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mHTMLTagRadioButton_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// ShowDialog's result is not checked; the label and button simply copy the dialog's Color
        /// afterward. After Cancel the dialog keeps its previous Color, so the copy changes
        /// nothing. The new colour reaches the registry only when OK saves the button's BackColor.
        /// The other colour buttons below follow the same pattern.
        /// </summary>
        private void mHTMLHeaderColourButton_Click(object sender, EventArgs e)
        {
            try
            {
                mHTMLHeaderColorDialog.ShowDialog();
                mHTMLHeaderColourLabel.ForeColor = mHTMLHeaderColorDialog.Color;
                mHTMLHeaderColourButton.BackColor = mHTMLHeaderColorDialog.Color;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mHTMLHeaderColourButton_Click", ex);
            }
        }

        /// <summary>
        /// This handles the locate-data colour of the HTML tag, using its own dialog so that it
        /// stays independent of the header colour.
        /// </summary>
        private void mHTMLLocateDataColourButton_Click(object sender, EventArgs e)
        {
            try
            {
                mHTMLLocateDataColorDialog.ShowDialog();
                mHTMLLocateDataColourLabel.ForeColor = mHTMLLocateDataColorDialog.Color;
                mHTMLLocateDataColourButton.BackColor = mHTMLLocateDataColorDialog.Color;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mHTMLLocateDataColourButton_Click", ex);
            }
        }
        #endregion

        #region Icon Tab Callback Methods

        /// <summary>
        /// Rebuilds both icon lists from the XML file. Each item has the icon's name as Text and
        /// the text of its Path element as Tag. Both lists are cleared first, so calling the method
        /// again does not leave duplicate items.
        /// </summary>
        public void ReadIconXML(string szFile)
        {
            try
            {
                mIconComboBox.Items.Clear();
                mSpecialComboBox.Items.Clear();

                // The file is opened read-only. A missing or unreadable file throws, the exception
                // is logged, and both combo boxes stay empty.
                XPathDocument xDoc = new XPathDocument(new FileStream(szFile, FileMode.Open, FileAccess.Read));

                XPathNavigator xNav = xDoc.CreateNavigator();
                // "//@name" selects every name attribute on any element anywhere in the document,
                // in document order.
                XPathExpression xpath = xNav.Compile("//@name");

                XPathNodeIterator xNodes = xNav.Select(xpath);

                while (xNodes.MoveNext())
                {
                    string name = xNodes.Current.Clone().Value;
                    // For example, the name Flag gives /Icons/Icon[@name='Flag']/Path, and the
                    // first matching node supplies the path text. If no Path node is found,
                    // SelectSingleNode returns null and reading Value throws. The loop then stops,
                    // the items added so far remain, and the exception is logged.
                    string szPath = string.Format("/Icons/Icon[@name='{0}']/Path", name);
                    string szFullPath = xNav.SelectSingleNode(szPath).Value;

                    // The same item object goes into both combo boxes. Each ComboBox keeps its own
                    // selection, so choosing an icon in one list does not change the other.
                    ComboBoxItem item = new ComboBoxItem(name, szFullPath);
                    mIconComboBox.Items.Add(item);
                    mSpecialComboBox.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.ReadIconXML", ex);
            }
        }

        /// <summary>
        /// Writes the icon name and path to the registry as soon as the selection changes,
        /// including when Load restores the selection. Cancel therefore does not undo these two
        /// values. A selected item is required; with none, the cast yields null and the exception
        /// is logged. The preview is loaded after the registry writes, so a bad image path still
        /// leaves the name and path saved.
        /// </summary>
        private void mIconComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBoxItem item = (ComboBoxItem)mIconComboBox.SelectedItem;
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlIconName(item.Text);
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlIconPath(item.Tag);

                mIconPictureBox.Load(item.Tag);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mIconComboBox_SelectedIndexChanged", ex);

            }
        }

        /// <summary>
        /// Only the readout is refreshed while the user drags. The integer value itself is saved by
        /// mOKButton_Click; for example, 7 displays as 0.7.
        /// </summary>
        private void mScaleIconTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                mScaleIconLabel.Text = string.Format("{0}", mScaleIconTrackBar.Value / 10.0f);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mScaleIconTrackBar_Scroll", ex);
            }
        }

        private void mIconColourNormalButton_Click(object sender, EventArgs e)
        {
            try
            {
                mIconNormalColorDialog.ShowDialog();
                mIconColourNormalLabel.ForeColor = mIconNormalColorDialog.Color;
                mIconColourNormalButton.BackColor = mIconNormalColorDialog.Color;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mIconColourNormalButton_Click", ex);
            }
        }

        private void mIconColourHighlightButton_Click(object sender, EventArgs e)
        {
            try
            {
                mIconHighlightColorDialog.ShowDialog();
                mIconColourHighlightLabel.ForeColor = mIconHighlightColorDialog.Color;
                mIconColourHighlightButton.BackColor = mIconHighlightColorDialog.Color;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mIconColourHighlightButton_Click", ex);
            }
        }

        /// <summary>
        /// Mirrors the icon handler for the special icon. The name and path are saved immediately
        /// and the preview is loaded from the item's Tag path.
        /// </summary>
        private void mSpecialComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBoxItem item = (ComboBoxItem)mSpecialComboBox.SelectedItem;
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialName(item.Text);
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialPath(item.Tag);

                mSpecialPictureBox.Load(item.Tag);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mSpecialComboBox_SelectedIndexChanged", ex);
            }
        }

        private void mScaleSpecialTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                mScaleSpecialLabel.Text = string.Format("{0}", mScaleSpecialTrackBar.Value / 10.0f);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mScaleSpecialTrackBar_Scroll", ex);
            }
        }

        private void mSpecialColourNormalButton_Click(object sender, EventArgs e)
        {
            try
            {
                mSpecialNormalColorDialog.ShowDialog();
                mSpecialColourNormalLabel.ForeColor = mSpecialNormalColorDialog.Color;
                mSpecialColourNormalButton.BackColor = mSpecialNormalColorDialog.Color;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mSpecialColourNormalButton_Click", ex);
            }
        }

        private void mSpecialColourHighlightButton_Click(object sender, EventArgs e)
        {
            try
            {
                mSpecialHighlightColorDialog.ShowDialog();
                mSpecialColourHighlightLabel.ForeColor = mSpecialHighlightColorDialog.Color;
                mSpecialColourHighlightButton.BackColor = mSpecialHighlightColorDialog.Color;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mSpecialColourHighlightButton_Click", ex);
            }
        }

        /// <summary>
        /// Saves the field's language-independent Tag ("NONE", "DEPTH" or "WARNING") immediately,
        /// not on OK.
        /// </summary>
        private void mSpecialFieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBoxItem item = (ComboBoxItem)mSpecialFieldComboBox.SelectedItem;
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialField(item.Tag);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mSpecialFieldComboBox_SelectedIndexChanged", ex);
            }
        }
        #endregion

        #region Label Tab Callback Methods

        private void mLabelColourNormalButton_Click(object sender, EventArgs e)
        {
            try
            {
                mLabelNormalColorDialog.ShowDialog();
                mLabelColourNormalLabel.ForeColor = mLabelNormalColorDialog.Color;
                mLabelColourNormalButton.BackColor = mLabelNormalColorDialog.Color;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mLabelColourNormalButton_Click", ex);
            }
        }

        private void mLabelColourHighlighButton_Click(object sender, EventArgs e)
        {
            try
            {
                mLabelHighlightColorDialog.ShowDialog();
                mLabelColourHighlightLabel.ForeColor = mLabelHighlightColorDialog.Color;
                mLabelColourHighlighButton.BackColor = mLabelHighlightColorDialog.Color;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mLabelColourHighlighButton_Click", ex);
            }
        }

        /// <summary>
        /// Invalidating the group box makes Windows raise its Paint event, so
        /// mOpacityGroupBox_Paint redraws the number with the new alpha.
        /// </summary>
        private void mLabelOpacityTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                mOpacityGroupBox.Invalidate();
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mLabelOpacityTrackBar_Scroll", ex);
            }
        }

        /// <summary>
        /// Draws the current opacity value as text whose own transparency equals that value. The
        /// text is placed at (292, 27) in group-box coordinates, just right of the track bar, which
        /// starts at x = 19 and is 270 wide.
        /// </summary>
        private void mOpacityGroupBox_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // For example, a value of 64 gives black at alpha 64/255, about a quarter opaque,
                // so the text fades as the value drops. At 0 it is invisible. The brush is
                // disposed by the using block after drawing.
                using (Brush labelBrush = new SolidBrush(Color.FromArgb(mLabelOpacityTrackBar.Value, Color.Black)))
                {
                    e.Graphics.DrawString(mLabelOpacityTrackBar.Value.ToString(), new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold),
                        labelBrush, new PointF(292, 27));
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mOpacityGroupBox_Paint", ex);
            }
        }

        /// <summary>
        /// The label scale readout uses the same tenths display as the icon and special scales.
        /// </summary>
        private void mScaleLabelTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                mScaleLabelLabel.Text = string.Format("{0}", mScaleLabelTrackBar.Value / 10.0f);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mScaleLabelTrackBar_Scroll", ex);
            }
        }
        #endregion

        #region Line Tab Callback Methods

        /// <summary>
        /// Enables or disables the colour and width groups so that they are usable only while a
        /// line is displayed. Load sets the same state directly, for the case where no change event
        /// fires.
        /// </summary>
        private void mDisplayLineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool working = mDisplayLineCheckBox.Checked;

                mLineColourGroupBox.Enabled = working;
                mLineWidthGroupBox.Enabled = working;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mDisplayLineCheckBox_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// The line has a single colour, with no highlight variant. It follows the same dialog,
        /// label and button pattern as the other colour pickers.
        /// </summary>
        private void mLineColourButton_Click(object sender, EventArgs e)
        {
            try
            {
                mLineNormalColorDialog.ShowDialog();
                mLineColourLabel.ForeColor = mLineNormalColorDialog.Color;
                mLineColourButton.BackColor = mLineNormalColorDialog.Color;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mLineColourButton_Click", ex);
            }
        }

        /// <summary>
        /// Line width is shown as the bare integer from 1 to 5, with no scaling.
        /// </summary>
        private void mLineWidthTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                mLineWidthLabel.Text = mLineWidthTrackBar.Value.ToString();
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mLineWidthTrackBar_Scroll", ex);
            }
        }

        #endregion

        #region Filter Tab Callback Methods

        /// <summary>
        /// Shows the minimum satellite count (1–20) as the user drags the bar. The value is saved
        /// only on OK.
        /// </summary>
        private void mFilterSatellitesTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                mFilterSatellitesLabel.Text = mFilterSatellitesTrackBar.Value.ToString();
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mFilterSatellitesTrackBar_Scroll", ex);
            }
        }

        /// <summary>
        /// Shows the sampling step (1–100) as the user drags the bar. The value is saved only on
        /// OK.
        /// </summary>
        private void mFilterSampleTrackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                mFilterSampleLabel.Text = mFilterSampleTrackBar.Value.ToString();
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mFilterSampleTrackBar_Scroll", ex);
            }
        }
        #endregion

        #region Action Callback Methods

        /************ OK/CANCEL BUTTONS ***********/
        private void mOKButton_Click(object sender, EventArgs e)
        {
            // Writes every remaining setting back as text, in tab order, and then closes the form.
            // The icon name and path and the special name, path and field are not written here,
            // because their combo handlers have already saved them. The writes happen one by one,
            // so an exception partway through leaves the earlier values written, skips Close and
            // logs the error.
            try
            {
                // This is reused for each flag. bool.ToString() gives "True" or "False", which
                // Convert.ToBoolean parses back in Load.
                string value = string.Empty;

                //************************************
                //--> Data Tab

                value = mDOPStatusCheckbox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataDOPStatus(value);

                value = mBatteryStatusCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataBatteryStatus(value);

                value = mBladeAngleCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataBladeAngle(value);

                value = mPaddleAngleCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataPaddleAngle(value);

                value = mPowerAudioIndicatorCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataPowerAudioIndicator(value);

                value = mRadioAudioIndicatorCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataRadioAudioIndicator(value);

                value = mGenny33AudioIndicatorCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataGenny33AudioIndicator(value);

                value = mGennyHFAudioIndicatorCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataGennyHFAudioIndicator(value);

                value = mTiltWarningCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataTiltWarning(value);

                value = mOverloadWarningCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataOverloadWarning(value);

                value = mUserWarningCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataUserWarning(value);

                value = mStrikeAlertWarningCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataStrikeAlertWarning(value);

                value = mLineSondeCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataLineSonde(value);

                value = mOperatingModeCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataOperatingMode(value);

                value = mSensitivityControlCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataSensitivityControl(value);

                value = mPowerSignalCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataPowerSignal(value);

                value = mRadioSignalCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataRadioSignal(value);

                value = mGenny33SignalCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataGenny33Signal(value);

                value = mGennyHFSignalCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataGennyHFSignal(value);

                value = mSignalStrengthCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataSignalStrength(value);

                value = mDepthCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataDepth(value);

                value = mRTCUpdatedCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDataRTCUpdated(value);

                //************************************
                //--> Tag Tab

                if (mPlainTextTagRadioButton.Checked)
                {
                    // These literals must stay in step with the "TEXT" comparison in Load, where
                    // anything other than "TEXT" reads back as HTML.
                    CatCommon.CatRegistry.CatRegistry.Instance.SetKmlTagFormat("TEXT");
                }
                else
                {
                    CatCommon.CatRegistry.CatRegistry.Instance.SetKmlTagFormat("HTML");
                }

                // Each colour is saved from the button's BackColor as three decimal byte strings.
                // For example, (0, 128, 255) is saved as "0", "128" and "255", matching what Load
                // parses. Alpha is not saved, and Load rebuilds every colour as fully opaque.
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlTagColourHeaderRed(mHTMLHeaderColourButton.BackColor.R.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlTagColourHeaderGreen(mHTMLHeaderColourButton.BackColor.G.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlTagColourHeaderBlue(mHTMLHeaderColourButton.BackColor.B.ToString());

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlTagColourLocateDataRed(mHTMLLocateDataColourButton.BackColor.R.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlTagColourLocateDataGreen(mHTMLLocateDataColourButton.BackColor.G.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlTagColourLocateDataBlue(mHTMLLocateDataColourButton.BackColor.B.ToString());

                //************************************
                //--> Icon Tab

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlIconScale(mScaleIconTrackBar.Value.ToString());

                // Icon colours use the same R, G, B decomposition. The icon scale above is saved
                // as the raw 5–25 track-bar integer, not as the tenths value shown on screen.
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlIconColourNormalRed(mIconColourNormalButton.BackColor.R.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlIconColourNormalGreen(mIconColourNormalButton.BackColor.G.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlIconColourNormalBlue(mIconColourNormalButton.BackColor.B.ToString());

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlIconColourHighlightRed(mIconColourHighlightButton.BackColor.R.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlIconColourHighlightGreen(mIconColourHighlightButton.BackColor.G.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlIconColourHighlightBlue(mIconColourHighlightButton.BackColor.B.ToString());

                //**************************************
                //--> Special

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialScale(mScaleSpecialTrackBar.Value.ToString());

                // The special icon's scale and colours are saved the same way as the ordinary
                // icon's.
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialColourNormalRed(mSpecialColourNormalButton.BackColor.R.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialColourNormalGreen(mSpecialColourNormalButton.BackColor.G.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialColourNormalBlue(mSpecialColourNormalButton.BackColor.B.ToString());

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialColourHighlightRed(mSpecialColourHighlightButton.BackColor.R.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialColourHighlightGreen(mSpecialColourHighlightButton.BackColor.G.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlSpecialColourHighlightBlue(mSpecialColourHighlightButton.BackColor.B.ToString());

                //************************************
                //--> Label

                if (mIndexFormatRadioButton.Checked)
                {
                    // Load only checks for "INDEX", so "DATE" and any other text both read back as
                    // the date-and-time format.
                    CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelFormat("INDEX");
                }
                else
                {
                    CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelFormat("DATE");
                }

                // Opacity is saved as the raw 0–255 alpha. The label scale on the next line is
                // saved in tenths, 5–25.
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelColourOpacity(mLabelOpacityTrackBar.Value.ToString());

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelScale(mScaleLabelTrackBar.Value.ToString());

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelColourNormalRed(mLabelColourNormalButton.BackColor.R.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelColourNormalGreen(mLabelColourNormalButton.BackColor.G.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelColourNormalBlue(mLabelColourNormalButton.BackColor.B.ToString());

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelColourHighlightRed(mLabelColourHighlighButton.BackColor.R.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelColourHighlightGreen(mLabelColourHighlighButton.BackColor.G.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLabelColourHighlightBlue(mLabelColourHighlighButton.BackColor.B.ToString());

                //*****************************************
                //--> Line Tab

                value = mDisplayLineCheckBox.Checked.ToString();
                // The line settings are saved even when Display Line is unchecked, so the width
                // and colour are kept for the next time it is enabled.
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlDisplayLine(value);

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLineWidth(mLineWidthTrackBar.Value.ToString());

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLineColourRed(mLineColourButton.BackColor.R.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLineColourGreen(mLineColourButton.BackColor.G.ToString());
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlLineColourBlue(mLineColourButton.BackColor.B.ToString());

                //*****************************************
                //--> Filter Tab

                value = mFilterDataLogsCheckBox.Checked.ToString();
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlFilterDataLogs(value);

                // The precision value is the selected item's Tag, for example "5" for Good. This
                // line needs a selected item; with none, the exception is logged after the earlier
                // settings have already been written, and the form stays open.
                ComboBoxItem item = (ComboBoxItem)mFilterPrecisionComboBox.SelectedItem;
                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlFilterPrecision(item.Tag);

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlFilterSatellites(mFilterSatellitesTrackBar.Value.ToString());

                CatCommon.CatRegistry.CatRegistry.Instance.SetKmlFilterSample(mFilterSampleTrackBar.Value.ToString());

                // Close runs only after every write has succeeded.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mOKButton_Click", ex);
            }
        }

        private void mCancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel writes nothing here. Values the combo box handlers saved while the dialog
                // was open stay in the registry.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("KMLOptionsForm.mCancelButton_Click", ex);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// components owns the tooltip, which is created with this container in
        /// InitializeComponent, and is disposed in Dispose. The fields below are the form's
        /// controls and colour dialogs. Each colour dialog pairs with one button and one label.
        /// </summary>
        private IContainer components;
        private Button mCancelButton;
        private Button mOKButton;
        private ToolTip mToolTip;
        private TabPage mLabelTabPage;
        private GroupBox mFormatGroupBox;
        private RadioButton mTimeStampFormatRadioButton;
        private RadioButton mIndexFormatRadioButton;
        private GroupBox mOpacityGroupBox;
        private TrackBar mLabelOpacityTrackBar;
        private TabPage mIconTabPage;
        private TabPage mDataTabPage;
        private TabControl mTabControl;
        private GroupBox mSelectIconGroupBox;
        private GroupBox mScaleIconGroupBox;
        private Label mScaleIconLabel;
        private TrackBar mScaleIconTrackBar;
        private Label mIconRatioLabel;
        private GroupBox mScaleLabelGroupBox;
        private Label mLabelRatioLabel;
        private Label mScaleLabelLabel;
        private TrackBar mScaleLabelTrackBar;
        private TabPage mLineTabPage;
        private GroupBox mLineColourGroupBox;
        private Label mLineColourLabel;
        private Button mLineColourButton;
        private GroupBox mLineWidthGroupBox;
        private Label mLineWidthLabel;
        private TrackBar mLineWidthTrackBar;
        private CheckBox mDisplayLineCheckBox;
        private GroupBox mIconColourHighlightGroupBox;
        private Label mIconColourHighlightLabel;
        private Button mIconColourHighlightButton;
        private GroupBox mIconColourNormalGroupBox;
        private Label mIconColourNormalLabel;
        private Button mIconColourNormalButton;
        private GroupBox mLabelColourHighlightGroupBox;
        private Label mLabelColourHighlightLabel;
        private Button mLabelColourHighlighButton;
        private GroupBox mLabelColourNormalGroupBox;
        private Label mLabelColourNormalLabel;
        private Button mLabelColourNormalButton;
        private ColorDialog mLineNormalColorDialog;
        private ColorDialog mLabelHighlightColorDialog;
        private ColorDialog mLabelNormalColorDialog;
        private ColorDialog mIconNormalColorDialog;
        private ColorDialog mIconHighlightColorDialog;
        private TabPage mTagTabPage;
        private GroupBox mHTMLPropertiesGroupBox;
        private Button mHTMLLocateDataColourButton;
        private Label mHTMLLocateDataColourLabel;
        private Label mHTMLHeaderColourLabel;
        private Button mHTMLHeaderColourButton;
        private GroupBox mTagFormatGroupBox;
        private RadioButton mPlainTextTagRadioButton;
        private RadioButton mHTMLTagRadioButton;
        private ColorDialog mHTMLHeaderColorDialog;
        private ColorDialog mHTMLLocateDataColorDialog;
        private ColorDialog mHTMLMarkerDataColorDialog;
        private PictureBox mIconPictureBox;
        private ComboBox mIconComboBox;
        private TabPage mFilterTabPage;
        private GroupBox mFilterPrecisionGroupBox;
        private ComboBox mFilterPrecisionComboBox;
        private GroupBox mFilterSatellitesGroupBox;
        private Label mFilterSatellitesLabel;
        private TrackBar mFilterSatellitesTrackBar;
        private GroupBox mFilterSampleGroupBox;
        private Label mFilterSampleLabel;
        private TrackBar mFilterSampleTrackBar;
        private CheckBox mFilterDataLogsCheckBox;
        private CheckBox mDOPStatusCheckbox;
        private CheckBox mBatteryStatusCheckBox;
        private CheckBox mBladeAngleCheckBox;
        private CheckBox mPaddleAngleCheckBox;
        private CheckBox mPowerAudioIndicatorCheckBox;
        private CheckBox mTiltWarningCheckBox;
        private CheckBox mOverloadWarningCheckBox;
        private CheckBox mRadioAudioIndicatorCheckBox;
        private CheckBox mGenny33AudioIndicatorCheckBox;
        private CheckBox mGennyHFAudioIndicatorCheckBox;
        private CheckBox mLineSondeCheckBox;
        private CheckBox mUserWarningCheckBox;
        private CheckBox mStrikeAlertWarningCheckBox;
        private CheckBox mOperatingModeCheckBox;
        private CheckBox mSensitivityControlCheckBox;
        private CheckBox mPowerSignalCheckBox;
        private CheckBox mRadioSignalCheckBox;
        private CheckBox mGenny33SignalCheckBox;
        private CheckBox mGennyHFSignalCheckBox;
        private CheckBox mSignalStrengthCheckBox;
        private CheckBox mDepthCheckBox;
        private CheckBox mRTCUpdatedCheckBox;
        private TabPage mSpecialTabPage;
        private GroupBox mSpecialColourHighlightGroupBox;
        private Label mSpecialColourHighlightLabel;
        private Button mSpecialColourHighlightButton;
        private GroupBox mSpecialColourNormalGroupBox;
        private Label mSpecialColourNormalLabel;
        private Button mSpecialColourNormalButton;
        private ColorDialog mSpecialNormalColorDialog;
        private ColorDialog mSpecialHighlightColorDialog;
        private GroupBox mSelectFieldGroupBox;
        private ComboBox mSpecialFieldComboBox;
        private GroupBox mScaleSpecialGroupBox;
        private Label mSpecialRatioLabel;
        private Label mScaleSpecialLabel;
        private TrackBar mScaleSpecialTrackBar;
        private GroupBox mSelectSpecialGroupBox;
        private PictureBox mSpecialPictureBox;
        private ComboBox mSpecialComboBox;

        /// <summary>
        /// Disposes the components container, and with it the tooltip, only on an explicit dispose.
        /// Disposing the child controls is left to base.Dispose.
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
        /// Creates every control, adds it to its parent tab or group, and wires the event handlers.
        /// Layout is suspended during setup so that it is computed once at the end. The value
        /// ranges that Load and the handlers rely on are set here. The three scale bars take 5–25
        /// starting at 5, opacity takes 0–255 with a tick every 17 (15 intervals), line width takes
        /// 1–5, satellites take 1–20 and sampling takes 1–100. The OK and Cancel buttons also carry
        /// DialogResult.OK and DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mCancelButton = new Button();
            this.mOKButton = new Button();
            this.mToolTip = new ToolTip(this.components);
            this.mLabelTabPage = new TabPage();
            this.mLabelColourHighlightGroupBox = new GroupBox();
            this.mLabelColourHighlightLabel = new Label();
            this.mLabelColourHighlighButton = new Button();
            this.mLabelColourNormalGroupBox = new GroupBox();
            this.mLabelColourNormalLabel = new Label();
            this.mLabelColourNormalButton = new Button();
            this.mScaleLabelGroupBox = new GroupBox();
            this.mLabelRatioLabel = new Label();
            this.mScaleLabelLabel = new Label();
            this.mScaleLabelTrackBar = new TrackBar();
            this.mFormatGroupBox = new GroupBox();
            this.mTimeStampFormatRadioButton = new RadioButton();
            this.mIndexFormatRadioButton = new RadioButton();
            this.mOpacityGroupBox = new GroupBox();
            this.mLabelOpacityTrackBar = new TrackBar();
            this.mIconTabPage = new TabPage();
            this.mIconColourHighlightGroupBox = new GroupBox();
            this.mIconColourHighlightLabel = new Label();
            this.mIconColourHighlightButton = new Button();
            this.mIconColourNormalGroupBox = new GroupBox();
            this.mIconColourNormalLabel = new Label();
            this.mIconColourNormalButton = new Button();
            this.mScaleIconGroupBox = new GroupBox();
            this.mIconRatioLabel = new Label();
            this.mScaleIconLabel = new Label();
            this.mScaleIconTrackBar = new TrackBar();
            this.mSelectIconGroupBox = new GroupBox();
            this.mIconPictureBox = new PictureBox();
            this.mIconComboBox = new ComboBox();
            this.mDataTabPage = new TabPage();
            this.mRTCUpdatedCheckBox = new CheckBox();
            this.mDOPStatusCheckbox = new CheckBox();
            this.mBatteryStatusCheckBox = new CheckBox();
            this.mBladeAngleCheckBox = new CheckBox();
            this.mPaddleAngleCheckBox = new CheckBox();
            this.mPowerAudioIndicatorCheckBox = new CheckBox();
            this.mTiltWarningCheckBox = new CheckBox();
            this.mOverloadWarningCheckBox = new CheckBox();
            this.mRadioAudioIndicatorCheckBox = new CheckBox();
            this.mGenny33AudioIndicatorCheckBox = new CheckBox();
            this.mGennyHFAudioIndicatorCheckBox = new CheckBox();
            this.mLineSondeCheckBox = new CheckBox();
            this.mUserWarningCheckBox = new CheckBox();
            this.mStrikeAlertWarningCheckBox = new CheckBox();
            this.mOperatingModeCheckBox = new CheckBox();
            this.mSensitivityControlCheckBox = new CheckBox();
            this.mPowerSignalCheckBox = new CheckBox();
            this.mRadioSignalCheckBox = new CheckBox();
            this.mGenny33SignalCheckBox = new CheckBox();
            this.mGennyHFSignalCheckBox = new CheckBox();
            this.mSignalStrengthCheckBox = new CheckBox();
            this.mDepthCheckBox = new CheckBox();
            this.mTabControl = new TabControl();
            this.mTagTabPage = new TabPage();
            this.mHTMLPropertiesGroupBox = new GroupBox();
            this.mHTMLLocateDataColourButton = new Button();
            this.mHTMLLocateDataColourLabel = new Label();
            this.mHTMLHeaderColourLabel = new Label();
            this.mHTMLHeaderColourButton = new Button();
            this.mTagFormatGroupBox = new GroupBox();
            this.mPlainTextTagRadioButton = new RadioButton();
            this.mHTMLTagRadioButton = new RadioButton();
            this.mLineTabPage = new TabPage();
            this.mDisplayLineCheckBox = new CheckBox();
            this.mLineColourGroupBox = new GroupBox();
            this.mLineColourLabel = new Label();
            this.mLineColourButton = new Button();
            this.mLineWidthGroupBox = new GroupBox();
            this.mLineWidthLabel = new Label();
            this.mLineWidthTrackBar = new TrackBar();
            this.mFilterTabPage = new TabPage();
            this.mFilterDataLogsCheckBox = new CheckBox();
            this.mFilterSampleGroupBox = new GroupBox();
            this.mFilterSampleLabel = new Label();
            this.mFilterSampleTrackBar = new TrackBar();
            this.mFilterSatellitesGroupBox = new GroupBox();
            this.mFilterSatellitesLabel = new Label();
            this.mFilterSatellitesTrackBar = new TrackBar();
            this.mFilterPrecisionGroupBox = new GroupBox();
            this.mFilterPrecisionComboBox = new ComboBox();
            this.mSpecialTabPage = new TabPage();
            this.mSelectSpecialGroupBox = new GroupBox();
            this.mSpecialPictureBox = new PictureBox();
            this.mSpecialComboBox = new ComboBox();
            this.mScaleSpecialGroupBox = new GroupBox();
            this.mSpecialRatioLabel = new Label();
            this.mScaleSpecialLabel = new Label();
            this.mScaleSpecialTrackBar = new TrackBar();
            this.mSelectFieldGroupBox = new GroupBox();
            this.mSpecialFieldComboBox = new ComboBox();
            this.mSpecialColourHighlightGroupBox = new GroupBox();
            this.mSpecialColourHighlightLabel = new Label();
            this.mSpecialColourHighlightButton = new Button();
            this.mSpecialColourNormalGroupBox = new GroupBox();
            this.mSpecialColourNormalLabel = new Label();
            this.mSpecialColourNormalButton = new Button();
            this.mLineNormalColorDialog = new ColorDialog();
            this.mLabelHighlightColorDialog = new ColorDialog();
            this.mLabelNormalColorDialog = new ColorDialog();
            this.mIconNormalColorDialog = new ColorDialog();
            this.mIconHighlightColorDialog = new ColorDialog();
            this.mHTMLHeaderColorDialog = new ColorDialog();
            this.mHTMLLocateDataColorDialog = new ColorDialog();
            this.mHTMLMarkerDataColorDialog = new ColorDialog();
            this.mSpecialNormalColorDialog = new ColorDialog();
            this.mSpecialHighlightColorDialog = new ColorDialog();
            this.mLabelTabPage.SuspendLayout();
            this.mLabelColourHighlightGroupBox.SuspendLayout();
            this.mLabelColourNormalGroupBox.SuspendLayout();
            this.mScaleLabelGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mScaleLabelTrackBar)).BeginInit();
            this.mFormatGroupBox.SuspendLayout();
            this.mOpacityGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mLabelOpacityTrackBar)).BeginInit();
            this.mIconTabPage.SuspendLayout();
            this.mIconColourHighlightGroupBox.SuspendLayout();
            this.mIconColourNormalGroupBox.SuspendLayout();
            this.mScaleIconGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mScaleIconTrackBar)).BeginInit();
            this.mSelectIconGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mIconPictureBox)).BeginInit();
            this.mDataTabPage.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.mTagTabPage.SuspendLayout();
            this.mHTMLPropertiesGroupBox.SuspendLayout();
            this.mTagFormatGroupBox.SuspendLayout();
            this.mLineTabPage.SuspendLayout();
            this.mLineColourGroupBox.SuspendLayout();
            this.mLineWidthGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mLineWidthTrackBar)).BeginInit();
            this.mFilterTabPage.SuspendLayout();
            this.mFilterSampleGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mFilterSampleTrackBar)).BeginInit();
            this.mFilterSatellitesGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mFilterSatellitesTrackBar)).BeginInit();
            this.mFilterPrecisionGroupBox.SuspendLayout();
            this.mSpecialTabPage.SuspendLayout();
            this.mSelectSpecialGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mSpecialPictureBox)).BeginInit();
            this.mScaleSpecialGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mScaleSpecialTrackBar)).BeginInit();
            this.mSelectFieldGroupBox.SuspendLayout();
            this.mSpecialColourHighlightGroupBox.SuspendLayout();
            this.mSpecialColourNormalGroupBox.SuspendLayout();
            this.SuspendLayout();
            //
            // mCancelButton
            //
            this.mCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.mCancelButton.DialogResult = DialogResult.Cancel;
            this.mCancelButton.Location = new Point(324, 438);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new Size(75, 23);
            this.mCancelButton.TabIndex = 0;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new EventHandler(this.mCancelButton_Click);
            //
            // mOKButton
            //
            this.mOKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.mOKButton.DialogResult = DialogResult.OK;
            this.mOKButton.Location = new Point(241, 438);
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.Size = new Size(75, 23);
            this.mOKButton.TabIndex = 1;
            this.mOKButton.Text = "OK";
            this.mOKButton.UseVisualStyleBackColor = true;
            this.mOKButton.Click += new EventHandler(this.mOKButton_Click);
            //
            // mLabelTabPage
            //
            this.mLabelTabPage.BackColor = Color.FromArgb(152, 180, 194);
            this.mLabelTabPage.Controls.Add(this.mLabelColourHighlightGroupBox);
            this.mLabelTabPage.Controls.Add(this.mLabelColourNormalGroupBox);
            this.mLabelTabPage.Controls.Add(this.mScaleLabelGroupBox);
            this.mLabelTabPage.Controls.Add(this.mFormatGroupBox);
            this.mLabelTabPage.Controls.Add(this.mOpacityGroupBox);
            this.mLabelTabPage.Location = new Point(4, 22);
            this.mLabelTabPage.Name = "mLabelTabPage";
            this.mLabelTabPage.Padding = new Padding(3);
            this.mLabelTabPage.Size = new Size(377, 391);
            this.mLabelTabPage.TabIndex = 3;
            this.mLabelTabPage.Text = "Labels";
            //
            // mLabelColourHighlightGroupBox
            //
            this.mLabelColourHighlightGroupBox.Controls.Add(this.mLabelColourHighlightLabel);
            this.mLabelColourHighlightGroupBox.Controls.Add(this.mLabelColourHighlighButton);
            this.mLabelColourHighlightGroupBox.ForeColor = Color.Black;
            this.mLabelColourHighlightGroupBox.Location = new Point(194, 91);
            this.mLabelColourHighlightGroupBox.Name = "mLabelColourHighlightGroupBox";
            this.mLabelColourHighlightGroupBox.Size = new Size(166, 67);
            this.mLabelColourHighlightGroupBox.TabIndex = 29;
            this.mLabelColourHighlightGroupBox.TabStop = false;
            this.mLabelColourHighlightGroupBox.Text = "Highlight";
            //
            // mLabelColourHighlightLabel
            //
            this.mLabelColourHighlightLabel.AutoSize = true;
            this.mLabelColourHighlightLabel.Location = new Point(13, 31);
            this.mLabelColourHighlightLabel.Name = "mLabelColourHighlightLabel";
            this.mLabelColourHighlightLabel.Size = new Size(37, 13);
            this.mLabelColourHighlightLabel.TabIndex = 1;
            this.mLabelColourHighlightLabel.Text = "Colour";
            //
            // mLabelColourHighlighButton
            //
            this.mLabelColourHighlighButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mLabelColourHighlighButton.FlatStyle = FlatStyle.Flat;
            this.mLabelColourHighlighButton.Location = new Point(102, 26);
            this.mLabelColourHighlighButton.Name = "mLabelColourHighlighButton";
            this.mLabelColourHighlighButton.Size = new Size(50, 23);
            this.mLabelColourHighlighButton.TabIndex = 0;
            this.mLabelColourHighlighButton.UseVisualStyleBackColor = true;
            this.mLabelColourHighlighButton.Click += new EventHandler(this.mLabelColourHighlighButton_Click);
            //
            // mLabelColourNormalGroupBox
            //
            this.mLabelColourNormalGroupBox.Controls.Add(this.mLabelColourNormalLabel);
            this.mLabelColourNormalGroupBox.Controls.Add(this.mLabelColourNormalButton);
            this.mLabelColourNormalGroupBox.ForeColor = Color.Black;
            this.mLabelColourNormalGroupBox.Location = new Point(15, 91);
            this.mLabelColourNormalGroupBox.Name = "mLabelColourNormalGroupBox";
            this.mLabelColourNormalGroupBox.Size = new Size(166, 67);
            this.mLabelColourNormalGroupBox.TabIndex = 28;
            this.mLabelColourNormalGroupBox.TabStop = false;
            this.mLabelColourNormalGroupBox.Text = "Normal";
            //
            // mLabelColourNormalLabel
            //
            this.mLabelColourNormalLabel.AutoSize = true;
            this.mLabelColourNormalLabel.Location = new Point(13, 31);
            this.mLabelColourNormalLabel.Name = "mLabelColourNormalLabel";
            this.mLabelColourNormalLabel.Size = new Size(37, 13);
            this.mLabelColourNormalLabel.TabIndex = 1;
            this.mLabelColourNormalLabel.Text = "Colour";
            //
            // mLabelColourNormalButton
            //
            this.mLabelColourNormalButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mLabelColourNormalButton.FlatStyle = FlatStyle.Flat;
            this.mLabelColourNormalButton.Location = new Point(102, 26);
            this.mLabelColourNormalButton.Name = "mLabelColourNormalButton";
            this.mLabelColourNormalButton.Size = new Size(50, 23);
            this.mLabelColourNormalButton.TabIndex = 0;
            this.mLabelColourNormalButton.UseVisualStyleBackColor = true;
            this.mLabelColourNormalButton.Click += new EventHandler(this.mLabelColourNormalButton_Click);
            //
            // mScaleLabelGroupBox
            //
            this.mScaleLabelGroupBox.Controls.Add(this.mLabelRatioLabel);
            this.mScaleLabelGroupBox.Controls.Add(this.mScaleLabelLabel);
            this.mScaleLabelGroupBox.Controls.Add(this.mScaleLabelTrackBar);
            this.mScaleLabelGroupBox.ForeColor = Color.Black;
            this.mScaleLabelGroupBox.Location = new Point(15, 243);
            this.mScaleLabelGroupBox.Name = "mScaleLabelGroupBox";
            this.mScaleLabelGroupBox.Size = new Size(345, 70);
            this.mScaleLabelGroupBox.TabIndex = 26;
            this.mScaleLabelGroupBox.TabStop = false;
            this.mScaleLabelGroupBox.Text = "Scale";
            //
            // mLabelRatioLabel
            //
            this.mLabelRatioLabel.AutoSize = true;
            this.mLabelRatioLabel.Location = new Point(312, 29);
            this.mLabelRatioLabel.Name = "mLabelRatioLabel";
            this.mLabelRatioLabel.Size = new Size(28, 13);
            this.mLabelRatioLabel.TabIndex = 2;
            this.mLabelRatioLabel.Text = ": 1.0";
            //
            // mScaleLabelLabel
            //
            this.mScaleLabelLabel.AutoSize = true;
            this.mScaleLabelLabel.ForeColor = Color.Black;
            this.mScaleLabelLabel.Location = new Point(292, 29);
            this.mScaleLabelLabel.Name = "mScaleLabelLabel";
            this.mScaleLabelLabel.Size = new Size(16, 13);
            this.mScaleLabelLabel.TabIndex = 1;
            this.mScaleLabelLabel.Text = "...";
            //
            // mScaleLabelTrackBar
            //
            this.mScaleLabelTrackBar.Location = new Point(19, 17);
            this.mScaleLabelTrackBar.Maximum = 25;
            this.mScaleLabelTrackBar.Minimum = 5;
            this.mScaleLabelTrackBar.Name = "mScaleLabelTrackBar";
            this.mScaleLabelTrackBar.Size = new Size(270, 45);
            this.mScaleLabelTrackBar.TabIndex = 0;
            this.mScaleLabelTrackBar.TickStyle = TickStyle.Both;
            this.mScaleLabelTrackBar.Value = 5;
            this.mScaleLabelTrackBar.Scroll += new EventHandler(this.mScaleLabelTrackBar_Scroll);
            //
            // mFormatGroupBox
            //
            this.mFormatGroupBox.Controls.Add(this.mTimeStampFormatRadioButton);
            this.mFormatGroupBox.Controls.Add(this.mIndexFormatRadioButton);
            this.mFormatGroupBox.ForeColor = Color.Black;
            this.mFormatGroupBox.Location = new Point(15, 13);
            this.mFormatGroupBox.Name = "mFormatGroupBox";
            this.mFormatGroupBox.Size = new Size(345, 70);
            this.mFormatGroupBox.TabIndex = 5;
            this.mFormatGroupBox.TabStop = false;
            this.mFormatGroupBox.Text = "Format";
            //
            // mTimeStampFormatRadioButton
            //
            this.mTimeStampFormatRadioButton.AutoSize = true;
            this.mTimeStampFormatRadioButton.ForeColor = Color.Black;
            this.mTimeStampFormatRadioButton.Location = new Point(211, 31);
            this.mTimeStampFormatRadioButton.Name = "mTimeStampFormatRadioButton";
            this.mTimeStampFormatRadioButton.Size = new Size(83, 17);
            this.mTimeStampFormatRadioButton.TabIndex = 1;
            this.mTimeStampFormatRadioButton.TabStop = true;
            this.mTimeStampFormatRadioButton.Text = "Date && Time";
            this.mTimeStampFormatRadioButton.UseVisualStyleBackColor = true;
            //
            // mIndexFormatRadioButton
            //
            this.mIndexFormatRadioButton.AutoSize = true;
            this.mIndexFormatRadioButton.ForeColor = Color.Black;
            this.mIndexFormatRadioButton.Location = new Point(19, 31);
            this.mIndexFormatRadioButton.Name = "mIndexFormatRadioButton";
            this.mIndexFormatRadioButton.Size = new Size(105, 17);
            this.mIndexFormatRadioButton.TabIndex = 0;
            this.mIndexFormatRadioButton.TabStop = true;
            this.mIndexFormatRadioButton.Text = "Index (1, 2, 3, ...)";
            this.mIndexFormatRadioButton.UseVisualStyleBackColor = true;
            //
            // mOpacityGroupBox
            //
            this.mOpacityGroupBox.Controls.Add(this.mLabelOpacityTrackBar);
            this.mOpacityGroupBox.ForeColor = Color.Black;
            this.mOpacityGroupBox.Location = new Point(15, 166);
            this.mOpacityGroupBox.Name = "mOpacityGroupBox";
            this.mOpacityGroupBox.Size = new Size(345, 70);
            this.mOpacityGroupBox.TabIndex = 3;
            this.mOpacityGroupBox.TabStop = false;
            this.mOpacityGroupBox.Text = "Opacity";
            this.mOpacityGroupBox.Paint += new PaintEventHandler(this.mOpacityGroupBox_Paint);
            //
            // mLabelOpacityTrackBar
            //
            this.mLabelOpacityTrackBar.LargeChange = 10;
            this.mLabelOpacityTrackBar.Location = new Point(19, 18);
            this.mLabelOpacityTrackBar.Maximum = 255;
            this.mLabelOpacityTrackBar.Name = "mLabelOpacityTrackBar";
            this.mLabelOpacityTrackBar.Size = new Size(270, 45);
            this.mLabelOpacityTrackBar.TabIndex = 0;
            this.mLabelOpacityTrackBar.TickFrequency = 17;
            this.mLabelOpacityTrackBar.TickStyle = TickStyle.Both;
            this.mLabelOpacityTrackBar.Scroll += new EventHandler(this.mLabelOpacityTrackBar_Scroll);
            //
            // mIconTabPage
            //
            this.mIconTabPage.BackColor = Color.FromArgb(152, 180, 194);
            this.mIconTabPage.Controls.Add(this.mIconColourHighlightGroupBox);
            this.mIconTabPage.Controls.Add(this.mIconColourNormalGroupBox);
            this.mIconTabPage.Controls.Add(this.mScaleIconGroupBox);
            this.mIconTabPage.Controls.Add(this.mSelectIconGroupBox);
            this.mIconTabPage.Location = new Point(4, 22);
            this.mIconTabPage.Name = "mIconTabPage";
            this.mIconTabPage.Padding = new Padding(3);
            this.mIconTabPage.Size = new Size(377, 391);
            this.mIconTabPage.TabIndex = 2;
            this.mIconTabPage.Text = "Icons";
            //
            // mIconColourHighlightGroupBox
            //
            this.mIconColourHighlightGroupBox.Controls.Add(this.mIconColourHighlightLabel);
            this.mIconColourHighlightGroupBox.Controls.Add(this.mIconColourHighlightButton);
            this.mIconColourHighlightGroupBox.ForeColor = Color.Black;
            this.mIconColourHighlightGroupBox.Location = new Point(195, 155);
            this.mIconColourHighlightGroupBox.Name = "mIconColourHighlightGroupBox";
            this.mIconColourHighlightGroupBox.Size = new Size(166, 67);
            this.mIconColourHighlightGroupBox.TabIndex = 27;
            this.mIconColourHighlightGroupBox.TabStop = false;
            this.mIconColourHighlightGroupBox.Text = "Highlight";
            //
            // mIconColourHighlightLabel
            //
            this.mIconColourHighlightLabel.AutoSize = true;
            this.mIconColourHighlightLabel.Location = new Point(13, 31);
            this.mIconColourHighlightLabel.Name = "mIconColourHighlightLabel";
            this.mIconColourHighlightLabel.Size = new Size(37, 13);
            this.mIconColourHighlightLabel.TabIndex = 1;
            this.mIconColourHighlightLabel.Text = "Colour";
            //
            // mIconColourHighlightButton
            //
            this.mIconColourHighlightButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mIconColourHighlightButton.FlatStyle = FlatStyle.Flat;
            this.mIconColourHighlightButton.Location = new Point(102, 26);
            this.mIconColourHighlightButton.Name = "mIconColourHighlightButton";
            this.mIconColourHighlightButton.Size = new Size(50, 23);
            this.mIconColourHighlightButton.TabIndex = 0;
            this.mIconColourHighlightButton.UseVisualStyleBackColor = true;
            this.mIconColourHighlightButton.Click += new EventHandler(this.mIconColourHighlightButton_Click);
            //
            // mIconColourNormalGroupBox
            //
            this.mIconColourNormalGroupBox.Controls.Add(this.mIconColourNormalLabel);
            this.mIconColourNormalGroupBox.Controls.Add(this.mIconColourNormalButton);
            this.mIconColourNormalGroupBox.ForeColor = Color.Black;
            this.mIconColourNormalGroupBox.Location = new Point(16, 155);
            this.mIconColourNormalGroupBox.Name = "mIconColourNormalGroupBox";
            this.mIconColourNormalGroupBox.Size = new Size(166, 67);
            this.mIconColourNormalGroupBox.TabIndex = 26;
            this.mIconColourNormalGroupBox.TabStop = false;
            this.mIconColourNormalGroupBox.Text = "Normal";
            //
            // mIconColourNormalLabel
            //
            this.mIconColourNormalLabel.AutoSize = true;
            this.mIconColourNormalLabel.Location = new Point(13, 31);
            this.mIconColourNormalLabel.Name = "mIconColourNormalLabel";
            this.mIconColourNormalLabel.Size = new Size(37, 13);
            this.mIconColourNormalLabel.TabIndex = 1;
            this.mIconColourNormalLabel.Text = "Colour";
            //
            // mIconColourNormalButton
            //
            this.mIconColourNormalButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mIconColourNormalButton.FlatStyle = FlatStyle.Flat;
            this.mIconColourNormalButton.Location = new Point(102, 26);
            this.mIconColourNormalButton.Name = "mIconColourNormalButton";
            this.mIconColourNormalButton.Size = new Size(50, 23);
            this.mIconColourNormalButton.TabIndex = 0;
            this.mIconColourNormalButton.UseVisualStyleBackColor = true;
            this.mIconColourNormalButton.Click += new EventHandler(this.mIconColourNormalButton_Click);
            //
            // mScaleIconGroupBox
            //
            this.mScaleIconGroupBox.Controls.Add(this.mIconRatioLabel);
            this.mScaleIconGroupBox.Controls.Add(this.mScaleIconLabel);
            this.mScaleIconGroupBox.Controls.Add(this.mScaleIconTrackBar);
            this.mScaleIconGroupBox.ForeColor = Color.Black;
            this.mScaleIconGroupBox.Location = new Point(16, 227);
            this.mScaleIconGroupBox.Name = "mScaleIconGroupBox";
            this.mScaleIconGroupBox.Size = new Size(345, 70);
            this.mScaleIconGroupBox.TabIndex = 25;
            this.mScaleIconGroupBox.TabStop = false;
            this.mScaleIconGroupBox.Text = "Scale";
            //
            // mIconRatioLabel
            //
            this.mIconRatioLabel.AutoSize = true;
            this.mIconRatioLabel.Location = new Point(312, 31);
            this.mIconRatioLabel.Name = "mIconRatioLabel";
            this.mIconRatioLabel.Size = new Size(28, 13);
            this.mIconRatioLabel.TabIndex = 2;
            this.mIconRatioLabel.Text = ": 1.0";
            //
            // mScaleIconLabel
            //
            this.mScaleIconLabel.AutoSize = true;
            this.mScaleIconLabel.ForeColor = Color.Black;
            this.mScaleIconLabel.Location = new Point(292, 31);
            this.mScaleIconLabel.Name = "mScaleIconLabel";
            this.mScaleIconLabel.Size = new Size(16, 13);
            this.mScaleIconLabel.TabIndex = 1;
            this.mScaleIconLabel.Text = "...";
            //
            // mScaleIconTrackBar
            //
            this.mScaleIconTrackBar.Location = new Point(25, 15);
            this.mScaleIconTrackBar.Maximum = 25;
            this.mScaleIconTrackBar.Minimum = 5;
            this.mScaleIconTrackBar.Name = "mScaleIconTrackBar";
            this.mScaleIconTrackBar.Size = new Size(264, 45);
            this.mScaleIconTrackBar.TabIndex = 0;
            this.mScaleIconTrackBar.TickStyle = TickStyle.Both;
            this.mScaleIconTrackBar.Value = 5;
            this.mScaleIconTrackBar.Scroll += new EventHandler(this.mScaleIconTrackBar_Scroll);
            //
            // mSelectIconGroupBox
            //
            this.mSelectIconGroupBox.Controls.Add(this.mIconPictureBox);
            this.mSelectIconGroupBox.Controls.Add(this.mIconComboBox);
            this.mSelectIconGroupBox.ForeColor = Color.Black;
            this.mSelectIconGroupBox.Location = new Point(16, 11);
            this.mSelectIconGroupBox.Name = "mSelectIconGroupBox";
            this.mSelectIconGroupBox.Size = new Size(345, 139);
            this.mSelectIconGroupBox.TabIndex = 24;
            this.mSelectIconGroupBox.TabStop = false;
            this.mSelectIconGroupBox.Text = "Select Icon";
            //
            // mIconPictureBox
            //
            this.mIconPictureBox.BackColor = Color.FromArgb(152, 180, 194);
            this.mIconPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.mIconPictureBox.Location = new Point(256, 53);
            this.mIconPictureBox.Name = "mIconPictureBox";
            this.mIconPictureBox.Size = new Size(74, 74);
            this.mIconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.mIconPictureBox.TabIndex = 3;
            this.mIconPictureBox.TabStop = false;
            //
            // mIconComboBox
            //
            this.mIconComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mIconComboBox.FormattingEnabled = true;
            this.mIconComboBox.Location = new Point(16, 23);
            this.mIconComboBox.Name = "mIconComboBox";
            this.mIconComboBox.Size = new Size(315, 21);
            this.mIconComboBox.TabIndex = 2;
            this.mIconComboBox.SelectedIndexChanged += new EventHandler(this.mIconComboBox_SelectedIndexChanged);
            //
            // mDataTabPage
            //
            this.mDataTabPage.BackColor = Color.FromArgb(152, 180, 194);
            this.mDataTabPage.Controls.Add(this.mRTCUpdatedCheckBox);
            this.mDataTabPage.Controls.Add(this.mDOPStatusCheckbox);
            this.mDataTabPage.Controls.Add(this.mBatteryStatusCheckBox);
            this.mDataTabPage.Controls.Add(this.mBladeAngleCheckBox);
            this.mDataTabPage.Controls.Add(this.mPaddleAngleCheckBox);
            this.mDataTabPage.Controls.Add(this.mPowerAudioIndicatorCheckBox);
            this.mDataTabPage.Controls.Add(this.mTiltWarningCheckBox);
            this.mDataTabPage.Controls.Add(this.mOverloadWarningCheckBox);
            this.mDataTabPage.Controls.Add(this.mRadioAudioIndicatorCheckBox);
            this.mDataTabPage.Controls.Add(this.mGenny33AudioIndicatorCheckBox);
            this.mDataTabPage.Controls.Add(this.mGennyHFAudioIndicatorCheckBox);
            this.mDataTabPage.Controls.Add(this.mLineSondeCheckBox);
            this.mDataTabPage.Controls.Add(this.mUserWarningCheckBox);
            this.mDataTabPage.Controls.Add(this.mStrikeAlertWarningCheckBox);
            this.mDataTabPage.Controls.Add(this.mOperatingModeCheckBox);
            this.mDataTabPage.Controls.Add(this.mSensitivityControlCheckBox);
            this.mDataTabPage.Controls.Add(this.mPowerSignalCheckBox);
            this.mDataTabPage.Controls.Add(this.mRadioSignalCheckBox);
            this.mDataTabPage.Controls.Add(this.mGenny33SignalCheckBox);
            this.mDataTabPage.Controls.Add(this.mGennyHFSignalCheckBox);
            this.mDataTabPage.Controls.Add(this.mSignalStrengthCheckBox);
            this.mDataTabPage.Controls.Add(this.mDepthCheckBox);
            this.mDataTabPage.Location = new Point(4, 22);
            this.mDataTabPage.Name = "mDataTabPage";
            this.mDataTabPage.Padding = new Padding(3);
            this.mDataTabPage.Size = new Size(377, 391);
            this.mDataTabPage.TabIndex = 1;
            this.mDataTabPage.Text = "Data";
            //
            // mRTCUpdatedCheckBox
            //
            this.mRTCUpdatedCheckBox.AutoSize = true;
            this.mRTCUpdatedCheckBox.ForeColor = Color.Black;
            this.mRTCUpdatedCheckBox.Location = new Point(189, 20);
            this.mRTCUpdatedCheckBox.Name = "mRTCUpdatedCheckBox";
            this.mRTCUpdatedCheckBox.Size = new Size(92, 17);
            this.mRTCUpdatedCheckBox.TabIndex = 22;
            this.mRTCUpdatedCheckBox.Text = "RTC Updated";
            this.mRTCUpdatedCheckBox.UseVisualStyleBackColor = true;
            //
            // mDOPStatusCheckbox
            //
            this.mDOPStatusCheckbox.AutoSize = true;
            this.mDOPStatusCheckbox.ForeColor = Color.Black;
            this.mDOPStatusCheckbox.Location = new Point(188, 158);
            this.mDOPStatusCheckbox.Name = "mDOPStatusCheckbox";
            this.mDOPStatusCheckbox.Size = new Size(82, 17);
            this.mDOPStatusCheckbox.TabIndex = 21;
            this.mDOPStatusCheckbox.Text = "DOP Status";
            this.mDOPStatusCheckbox.UseVisualStyleBackColor = true;
            //
            // mBatteryStatusCheckBox
            //
            this.mBatteryStatusCheckBox.AutoSize = true;
            this.mBatteryStatusCheckBox.ForeColor = Color.Black;
            this.mBatteryStatusCheckBox.Location = new Point(188, 135);
            this.mBatteryStatusCheckBox.Name = "mBatteryStatusCheckBox";
            this.mBatteryStatusCheckBox.Size = new Size(92, 17);
            this.mBatteryStatusCheckBox.TabIndex = 20;
            this.mBatteryStatusCheckBox.Text = "Battery Status";
            this.mBatteryStatusCheckBox.UseVisualStyleBackColor = true;
            //
            // mBladeAngleCheckBox
            //
            this.mBladeAngleCheckBox.AutoSize = true;
            this.mBladeAngleCheckBox.ForeColor = Color.Black;
            this.mBladeAngleCheckBox.Location = new Point(16, 229);
            this.mBladeAngleCheckBox.Name = "mBladeAngleCheckBox";
            this.mBladeAngleCheckBox.Size = new Size(83, 17);
            this.mBladeAngleCheckBox.TabIndex = 19;
            this.mBladeAngleCheckBox.Text = "Blade Angle";
            this.mBladeAngleCheckBox.UseVisualStyleBackColor = true;
            //
            // mPaddleAngleCheckBox
            //
            this.mPaddleAngleCheckBox.AutoSize = true;
            this.mPaddleAngleCheckBox.ForeColor = Color.Black;
            this.mPaddleAngleCheckBox.Location = new Point(16, 252);
            this.mPaddleAngleCheckBox.Name = "mPaddleAngleCheckBox";
            this.mPaddleAngleCheckBox.Size = new Size(89, 17);
            this.mPaddleAngleCheckBox.TabIndex = 18;
            this.mPaddleAngleCheckBox.Text = "Paddle Angle";
            this.mPaddleAngleCheckBox.UseVisualStyleBackColor = true;
            //
            // mPowerAudioIndicatorCheckBox
            //
            this.mPowerAudioIndicatorCheckBox.AutoSize = true;
            this.mPowerAudioIndicatorCheckBox.ForeColor = Color.Black;
            this.mPowerAudioIndicatorCheckBox.Location = new Point(188, 181);
            this.mPowerAudioIndicatorCheckBox.Name = "mPowerAudioIndicatorCheckBox";
            this.mPowerAudioIndicatorCheckBox.Size = new Size(130, 17);
            this.mPowerAudioIndicatorCheckBox.TabIndex = 17;
            this.mPowerAudioIndicatorCheckBox.Text = "Power Audio Indicator";
            this.mPowerAudioIndicatorCheckBox.UseVisualStyleBackColor = true;
            //
            // mTiltWarningCheckBox
            //
            this.mTiltWarningCheckBox.AutoSize = true;
            this.mTiltWarningCheckBox.ForeColor = Color.Black;
            this.mTiltWarningCheckBox.Location = new Point(188, 66);
            this.mTiltWarningCheckBox.Name = "mTiltWarningCheckBox";
            this.mTiltWarningCheckBox.Size = new Size(83, 17);
            this.mTiltWarningCheckBox.TabIndex = 16;
            this.mTiltWarningCheckBox.Text = "Tilt Warning";
            this.mTiltWarningCheckBox.UseVisualStyleBackColor = true;
            //
            // mOverloadWarningCheckBox
            //
            this.mOverloadWarningCheckBox.AutoSize = true;
            this.mOverloadWarningCheckBox.ForeColor = Color.Black;
            this.mOverloadWarningCheckBox.Location = new Point(188, 112);
            this.mOverloadWarningCheckBox.Name = "mOverloadWarningCheckBox";
            this.mOverloadWarningCheckBox.Size = new Size(112, 17);
            this.mOverloadWarningCheckBox.TabIndex = 15;
            this.mOverloadWarningCheckBox.Text = "Overload Warning";
            this.mOverloadWarningCheckBox.UseVisualStyleBackColor = true;
            //
            // mRadioAudioIndicatorCheckBox
            //
            this.mRadioAudioIndicatorCheckBox.AutoSize = true;
            this.mRadioAudioIndicatorCheckBox.ForeColor = Color.Black;
            this.mRadioAudioIndicatorCheckBox.Location = new Point(188, 204);
            this.mRadioAudioIndicatorCheckBox.Name = "mRadioAudioIndicatorCheckBox";
            this.mRadioAudioIndicatorCheckBox.Size = new Size(128, 17);
            this.mRadioAudioIndicatorCheckBox.TabIndex = 14;
            this.mRadioAudioIndicatorCheckBox.Text = "Radio Audio Indicator";
            this.mRadioAudioIndicatorCheckBox.UseVisualStyleBackColor = true;
            //
            // mGenny33AudioIndicatorCheckBox
            //
            this.mGenny33AudioIndicatorCheckBox.AutoSize = true;
            this.mGenny33AudioIndicatorCheckBox.ForeColor = Color.Black;
            this.mGenny33AudioIndicatorCheckBox.Location = new Point(188, 230);
            this.mGenny33AudioIndicatorCheckBox.Name = "mGenny33AudioIndicatorCheckBox";
            this.mGenny33AudioIndicatorCheckBox.Size = new Size(169, 17);
            this.mGenny33AudioIndicatorCheckBox.TabIndex = 13;
            this.mGenny33AudioIndicatorCheckBox.Text = "Genny 33 KHz Audio Indicator";
            this.mGenny33AudioIndicatorCheckBox.UseVisualStyleBackColor = true;
            //
            // mGennyHFAudioIndicatorCheckBox
            //
            this.mGennyHFAudioIndicatorCheckBox.AutoSize = true;
            this.mGennyHFAudioIndicatorCheckBox.ForeColor = Color.Black;
            this.mGennyHFAudioIndicatorCheckBox.Location = new Point(188, 253);
            this.mGennyHFAudioIndicatorCheckBox.Name = "mGennyHFAudioIndicatorCheckBox";
            this.mGennyHFAudioIndicatorCheckBox.Size = new Size(148, 17);
            this.mGennyHFAudioIndicatorCheckBox.TabIndex = 12;
            this.mGennyHFAudioIndicatorCheckBox.Text = "Genny HF Audio Indicator";
            this.mGennyHFAudioIndicatorCheckBox.UseVisualStyleBackColor = true;
            //
            // mLineSondeCheckBox
            //
            this.mLineSondeCheckBox.AutoSize = true;
            this.mLineSondeCheckBox.ForeColor = Color.Black;
            this.mLineSondeCheckBox.Location = new Point(16, 204);
            this.mLineSondeCheckBox.Name = "mLineSondeCheckBox";
            this.mLineSondeCheckBox.Size = new Size(82, 17);
            this.mLineSondeCheckBox.TabIndex = 11;
            this.mLineSondeCheckBox.Text = "Line/Sonde";
            this.mLineSondeCheckBox.UseVisualStyleBackColor = true;
            //
            // mUserWarningCheckBox
            //
            this.mUserWarningCheckBox.AutoSize = true;
            this.mUserWarningCheckBox.ForeColor = Color.Black;
            this.mUserWarningCheckBox.Location = new Point(188, 43);
            this.mUserWarningCheckBox.Name = "mUserWarningCheckBox";
            this.mUserWarningCheckBox.Size = new Size(91, 17);
            this.mUserWarningCheckBox.TabIndex = 10;
            this.mUserWarningCheckBox.Text = "User Warning";
            this.mUserWarningCheckBox.UseVisualStyleBackColor = true;
            //
            // mStrikeAlertWarningCheckBox
            //
            this.mStrikeAlertWarningCheckBox.AutoSize = true;
            this.mStrikeAlertWarningCheckBox.ForeColor = Color.Black;
            this.mStrikeAlertWarningCheckBox.Location = new Point(188, 89);
            this.mStrikeAlertWarningCheckBox.Name = "mStrikeAlertWarningCheckBox";
            this.mStrikeAlertWarningCheckBox.Size = new Size(117, 17);
            this.mStrikeAlertWarningCheckBox.TabIndex = 9;
            this.mStrikeAlertWarningCheckBox.Text = "StrikeAlert Warning";
            this.mStrikeAlertWarningCheckBox.UseVisualStyleBackColor = true;
            //
            // mOperatingModeCheckBox
            //
            this.mOperatingModeCheckBox.AutoSize = true;
            this.mOperatingModeCheckBox.ForeColor = Color.Black;
            this.mOperatingModeCheckBox.Location = new Point(16, 181);
            this.mOperatingModeCheckBox.Name = "mOperatingModeCheckBox";
            this.mOperatingModeCheckBox.Size = new Size(102, 17);
            this.mOperatingModeCheckBox.TabIndex = 8;
            this.mOperatingModeCheckBox.Text = "Operating Mode";
            this.mOperatingModeCheckBox.UseVisualStyleBackColor = true;
            //
            // mSensitivityControlCheckBox
            //
            this.mSensitivityControlCheckBox.AutoSize = true;
            this.mSensitivityControlCheckBox.ForeColor = Color.Black;
            this.mSensitivityControlCheckBox.Location = new Point(16, 158);
            this.mSensitivityControlCheckBox.Name = "mSensitivityControlCheckBox";
            this.mSensitivityControlCheckBox.Size = new Size(109, 17);
            this.mSensitivityControlCheckBox.TabIndex = 7;
            this.mSensitivityControlCheckBox.Text = "Sensitivity Control";
            this.mSensitivityControlCheckBox.UseVisualStyleBackColor = true;
            //
            // mPowerSignalCheckBox
            //
            this.mPowerSignalCheckBox.AutoSize = true;
            this.mPowerSignalCheckBox.ForeColor = Color.Black;
            this.mPowerSignalCheckBox.Location = new Point(16, 66);
            this.mPowerSignalCheckBox.Name = "mPowerSignalCheckBox";
            this.mPowerSignalCheckBox.Size = new Size(88, 17);
            this.mPowerSignalCheckBox.TabIndex = 6;
            this.mPowerSignalCheckBox.Text = "Power Signal";
            this.mPowerSignalCheckBox.UseVisualStyleBackColor = true;
            //
            // mRadioSignalCheckBox
            //
            this.mRadioSignalCheckBox.AutoSize = true;
            this.mRadioSignalCheckBox.ForeColor = Color.Black;
            this.mRadioSignalCheckBox.Location = new Point(16, 89);
            this.mRadioSignalCheckBox.Name = "mRadioSignalCheckBox";
            this.mRadioSignalCheckBox.Size = new Size(86, 17);
            this.mRadioSignalCheckBox.TabIndex = 5;
            this.mRadioSignalCheckBox.Text = "Radio Signal";
            this.mRadioSignalCheckBox.UseVisualStyleBackColor = true;
            //
            // mGenny33SignalCheckBox
            //
            this.mGenny33SignalCheckBox.AutoSize = true;
            this.mGenny33SignalCheckBox.ForeColor = Color.Black;
            this.mGenny33SignalCheckBox.Location = new Point(16, 112);
            this.mGenny33SignalCheckBox.Name = "mGenny33SignalCheckBox";
            this.mGenny33SignalCheckBox.Size = new Size(127, 17);
            this.mGenny33SignalCheckBox.TabIndex = 4;
            this.mGenny33SignalCheckBox.Text = "Genny 33 KHz Signal";
            this.mGenny33SignalCheckBox.UseVisualStyleBackColor = true;
            //
            // mGennyHFSignalCheckBox
            //
            this.mGennyHFSignalCheckBox.AutoSize = true;
            this.mGennyHFSignalCheckBox.ForeColor = Color.Black;
            this.mGennyHFSignalCheckBox.Location = new Point(16, 135);
            this.mGennyHFSignalCheckBox.Name = "mGennyHFSignalCheckBox";
            this.mGennyHFSignalCheckBox.Size = new Size(106, 17);
            this.mGennyHFSignalCheckBox.TabIndex = 3;
            this.mGennyHFSignalCheckBox.Text = "Genny HF Signal";
            this.mGennyHFSignalCheckBox.UseVisualStyleBackColor = true;
            //
            // mSignalStrengthCheckBox
            //
            this.mSignalStrengthCheckBox.AutoSize = true;
            this.mSignalStrengthCheckBox.ForeColor = Color.Black;
            this.mSignalStrengthCheckBox.Location = new Point(16, 43);
            this.mSignalStrengthCheckBox.Name = "mSignalStrengthCheckBox";
            this.mSignalStrengthCheckBox.Size = new Size(98, 17);
            this.mSignalStrengthCheckBox.TabIndex = 2;
            this.mSignalStrengthCheckBox.Text = "Signal Strength";
            this.mSignalStrengthCheckBox.UseVisualStyleBackColor = true;
            //
            // mDepthCheckBox
            //
            this.mDepthCheckBox.AutoSize = true;
            this.mDepthCheckBox.ForeColor = Color.Black;
            this.mDepthCheckBox.Location = new Point(16, 20);
            this.mDepthCheckBox.Name = "mDepthCheckBox";
            this.mDepthCheckBox.Size = new Size(55, 17);
            this.mDepthCheckBox.TabIndex = 1;
            this.mDepthCheckBox.Text = "Depth";
            this.mDepthCheckBox.UseVisualStyleBackColor = true;
            //
            // mTabControl
            //
            this.mTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mTabControl.Controls.Add(this.mDataTabPage);
            this.mTabControl.Controls.Add(this.mTagTabPage);
            this.mTabControl.Controls.Add(this.mIconTabPage);
            this.mTabControl.Controls.Add(this.mLabelTabPage);
            this.mTabControl.Controls.Add(this.mLineTabPage);
            this.mTabControl.Controls.Add(this.mFilterTabPage);
            this.mTabControl.Controls.Add(this.mSpecialTabPage);
            this.mTabControl.Location = new Point(13, 12);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new Size(385, 417);
            this.mTabControl.TabIndex = 3;
            //
            // mTagTabPage
            //
            this.mTagTabPage.BackColor = Color.FromArgb(152, 180, 194);
            this.mTagTabPage.Controls.Add(this.mHTMLPropertiesGroupBox);
            this.mTagTabPage.Controls.Add(this.mTagFormatGroupBox);
            this.mTagTabPage.Location = new Point(4, 22);
            this.mTagTabPage.Name = "mTagTabPage";
            this.mTagTabPage.Padding = new Padding(3);
            this.mTagTabPage.Size = new Size(377, 391);
            this.mTagTabPage.TabIndex = 5;
            this.mTagTabPage.Text = "Tag";
            //
            // mHTMLPropertiesGroupBox
            //
            this.mHTMLPropertiesGroupBox.Controls.Add(this.mHTMLLocateDataColourButton);
            this.mHTMLPropertiesGroupBox.Controls.Add(this.mHTMLLocateDataColourLabel);
            this.mHTMLPropertiesGroupBox.Controls.Add(this.mHTMLHeaderColourLabel);
            this.mHTMLPropertiesGroupBox.Controls.Add(this.mHTMLHeaderColourButton);
            this.mHTMLPropertiesGroupBox.ForeColor = Color.Black;
            this.mHTMLPropertiesGroupBox.Location = new Point(13, 88);
            this.mHTMLPropertiesGroupBox.Name = "mHTMLPropertiesGroupBox";
            this.mHTMLPropertiesGroupBox.Size = new Size(348, 99);
            this.mHTMLPropertiesGroupBox.TabIndex = 27;
            this.mHTMLPropertiesGroupBox.TabStop = false;
            this.mHTMLPropertiesGroupBox.Text = "HTML Properties";
            //
            // mHTMLLocateDataColourButton
            //
            this.mHTMLLocateDataColourButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mHTMLLocateDataColourButton.FlatStyle = FlatStyle.Flat;
            this.mHTMLLocateDataColourButton.Location = new Point(278, 62);
            this.mHTMLLocateDataColourButton.Name = "mHTMLLocateDataColourButton";
            this.mHTMLLocateDataColourButton.Size = new Size(50, 23);
            this.mHTMLLocateDataColourButton.TabIndex = 6;
            this.mHTMLLocateDataColourButton.UseVisualStyleBackColor = true;
            this.mHTMLLocateDataColourButton.Click += new EventHandler(this.mHTMLLocateDataColourButton_Click);
            //
            // mHTMLLocateDataColourLabel
            //
            this.mHTMLLocateDataColourLabel.AutoSize = true;
            this.mHTMLLocateDataColourLabel.ForeColor = Color.Black;
            this.mHTMLLocateDataColourLabel.Location = new Point(13, 67);
            this.mHTMLLocateDataColourLabel.Name = "mHTMLLocateDataColourLabel";
            this.mHTMLLocateDataColourLabel.Size = new Size(66, 13);
            this.mHTMLLocateDataColourLabel.TabIndex = 3;
            this.mHTMLLocateDataColourLabel.Text = "Locate Data";
            //
            // mHTMLHeaderColourLabel
            //
            this.mHTMLHeaderColourLabel.AutoSize = true;
            this.mHTMLHeaderColourLabel.ForeColor = Color.Black;
            this.mHTMLHeaderColourLabel.Location = new Point(13, 31);
            this.mHTMLHeaderColourLabel.Name = "mHTMLHeaderColourLabel";
            this.mHTMLHeaderColourLabel.Size = new Size(42, 13);
            this.mHTMLHeaderColourLabel.TabIndex = 1;
            this.mHTMLHeaderColourLabel.Text = "Header";
            //
            // mHTMLHeaderColourButton
            //
            this.mHTMLHeaderColourButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mHTMLHeaderColourButton.FlatStyle = FlatStyle.Flat;
            this.mHTMLHeaderColourButton.Location = new Point(278, 26);
            this.mHTMLHeaderColourButton.Name = "mHTMLHeaderColourButton";
            this.mHTMLHeaderColourButton.Size = new Size(50, 23);
            this.mHTMLHeaderColourButton.TabIndex = 0;
            this.mHTMLHeaderColourButton.UseVisualStyleBackColor = true;
            this.mHTMLHeaderColourButton.Click += new EventHandler(this.mHTMLHeaderColourButton_Click);
            //
            // mTagFormatGroupBox
            //
            this.mTagFormatGroupBox.Controls.Add(this.mPlainTextTagRadioButton);
            this.mTagFormatGroupBox.Controls.Add(this.mHTMLTagRadioButton);
            this.mTagFormatGroupBox.ForeColor = Color.Black;
            this.mTagFormatGroupBox.Location = new Point(13, 12);
            this.mTagFormatGroupBox.Name = "mTagFormatGroupBox";
            this.mTagFormatGroupBox.Size = new Size(348, 70);
            this.mTagFormatGroupBox.TabIndex = 6;
            this.mTagFormatGroupBox.TabStop = false;
            this.mTagFormatGroupBox.Text = "Format";
            //
            // mPlainTextTagRadioButton
            //
            this.mPlainTextTagRadioButton.AutoSize = true;
            this.mPlainTextTagRadioButton.ForeColor = Color.Black;
            this.mPlainTextTagRadioButton.Location = new Point(34, 31);
            this.mPlainTextTagRadioButton.Name = "mPlainTextTagRadioButton";
            this.mPlainTextTagRadioButton.Size = new Size(69, 17);
            this.mPlainTextTagRadioButton.TabIndex = 2;
            this.mPlainTextTagRadioButton.TabStop = true;
            this.mPlainTextTagRadioButton.Text = "PlainText";
            this.mPlainTextTagRadioButton.UseVisualStyleBackColor = true;
            this.mPlainTextTagRadioButton.CheckedChanged += new EventHandler(this.mPlainTextTagRadioButton_CheckedChanged);
            //
            // mHTMLTagRadioButton
            //
            this.mHTMLTagRadioButton.AutoSize = true;
            this.mHTMLTagRadioButton.ForeColor = Color.Black;
            this.mHTMLTagRadioButton.Location = new Point(234, 31);
            this.mHTMLTagRadioButton.Name = "mHTMLTagRadioButton";
            this.mHTMLTagRadioButton.Size = new Size(55, 17);
            this.mHTMLTagRadioButton.TabIndex = 1;
            this.mHTMLTagRadioButton.TabStop = true;
            this.mHTMLTagRadioButton.Text = "HTML";
            this.mHTMLTagRadioButton.UseVisualStyleBackColor = true;
            this.mHTMLTagRadioButton.CheckedChanged += new EventHandler(this.mHTMLTagRadioButton_CheckedChanged);
            //
            // mLineTabPage
            //
            this.mLineTabPage.BackColor = Color.FromArgb(152, 180, 194);
            this.mLineTabPage.Controls.Add(this.mDisplayLineCheckBox);
            this.mLineTabPage.Controls.Add(this.mLineColourGroupBox);
            this.mLineTabPage.Controls.Add(this.mLineWidthGroupBox);
            this.mLineTabPage.Location = new Point(4, 22);
            this.mLineTabPage.Name = "mLineTabPage";
            this.mLineTabPage.Padding = new Padding(3);
            this.mLineTabPage.Size = new Size(377, 391);
            this.mLineTabPage.TabIndex = 4;
            this.mLineTabPage.Text = "Line";
            //
            // mDisplayLineCheckBox
            //
            this.mDisplayLineCheckBox.AutoSize = true;
            this.mDisplayLineCheckBox.ForeColor = Color.Black;
            this.mDisplayLineCheckBox.Location = new Point(17, 19);
            this.mDisplayLineCheckBox.Name = "mDisplayLineCheckBox";
            this.mDisplayLineCheckBox.Size = new Size(83, 17);
            this.mDisplayLineCheckBox.TabIndex = 29;
            this.mDisplayLineCheckBox.Text = "Display Line";
            this.mDisplayLineCheckBox.UseVisualStyleBackColor = true;
            this.mDisplayLineCheckBox.CheckedChanged += new EventHandler(this.mDisplayLineCheckBox_CheckedChanged);
            //
            // mLineColourGroupBox
            //
            this.mLineColourGroupBox.Controls.Add(this.mLineColourLabel);
            this.mLineColourGroupBox.Controls.Add(this.mLineColourButton);
            this.mLineColourGroupBox.ForeColor = Color.Black;
            this.mLineColourGroupBox.Location = new Point(14, 42);
            this.mLineColourGroupBox.Name = "mLineColourGroupBox";
            this.mLineColourGroupBox.Size = new Size(348, 67);
            this.mLineColourGroupBox.TabIndex = 27;
            this.mLineColourGroupBox.TabStop = false;
            this.mLineColourGroupBox.Text = "Colour";
            //
            // mLineColourLabel
            //
            this.mLineColourLabel.AutoSize = true;
            this.mLineColourLabel.Location = new Point(18, 31);
            this.mLineColourLabel.Name = "mLineColourLabel";
            this.mLineColourLabel.Size = new Size(74, 13);
            this.mLineColourLabel.TabIndex = 1;
            this.mLineColourLabel.Text = "Current Colour";
            //
            // mLineColourButton
            //
            this.mLineColourButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mLineColourButton.FlatStyle = FlatStyle.Flat;
            this.mLineColourButton.Location = new Point(225, 26);
            this.mLineColourButton.Name = "mLineColourButton";
            this.mLineColourButton.Size = new Size(50, 23);
            this.mLineColourButton.TabIndex = 0;
            this.mLineColourButton.UseVisualStyleBackColor = true;
            this.mLineColourButton.Click += new EventHandler(this.mLineColourButton_Click);
            //
            // mLineWidthGroupBox
            //
            this.mLineWidthGroupBox.Controls.Add(this.mLineWidthLabel);
            this.mLineWidthGroupBox.Controls.Add(this.mLineWidthTrackBar);
            this.mLineWidthGroupBox.ForeColor = Color.Black;
            this.mLineWidthGroupBox.Location = new Point(14, 116);
            this.mLineWidthGroupBox.Name = "mLineWidthGroupBox";
            this.mLineWidthGroupBox.Size = new Size(348, 70);
            this.mLineWidthGroupBox.TabIndex = 28;
            this.mLineWidthGroupBox.TabStop = false;
            this.mLineWidthGroupBox.Text = "Line Width";
            //
            // mLineWidthLabel
            //
            this.mLineWidthLabel.AutoSize = true;
            this.mLineWidthLabel.ForeColor = Color.Black;
            this.mLineWidthLabel.Location = new Point(292, 29);
            this.mLineWidthLabel.Name = "mLineWidthLabel";
            this.mLineWidthLabel.Size = new Size(16, 13);
            this.mLineWidthLabel.TabIndex = 1;
            this.mLineWidthLabel.Text = "...";
            //
            // mLineWidthTrackBar
            //
            this.mLineWidthTrackBar.Location = new Point(19, 17);
            this.mLineWidthTrackBar.Maximum = 5;
            this.mLineWidthTrackBar.Minimum = 1;
            this.mLineWidthTrackBar.Name = "mLineWidthTrackBar";
            this.mLineWidthTrackBar.Size = new Size(270, 45);
            this.mLineWidthTrackBar.TabIndex = 0;
            this.mLineWidthTrackBar.TickStyle = TickStyle.Both;
            this.mLineWidthTrackBar.Value = 5;
            this.mLineWidthTrackBar.Scroll += new EventHandler(this.mLineWidthTrackBar_Scroll);
            //
            // mFilterTabPage
            //
            this.mFilterTabPage.BackColor = Color.FromArgb(152, 180, 194);
            this.mFilterTabPage.Controls.Add(this.mFilterDataLogsCheckBox);
            this.mFilterTabPage.Controls.Add(this.mFilterSampleGroupBox);
            this.mFilterTabPage.Controls.Add(this.mFilterSatellitesGroupBox);
            this.mFilterTabPage.Controls.Add(this.mFilterPrecisionGroupBox);
            this.mFilterTabPage.Location = new Point(4, 22);
            this.mFilterTabPage.Name = "mFilterTabPage";
            this.mFilterTabPage.Padding = new Padding(3);
            this.mFilterTabPage.Size = new Size(377, 391);
            this.mFilterTabPage.TabIndex = 6;
            this.mFilterTabPage.Text = "Filter";
            //
            // mFilterDataLogsCheckBox
            //
            this.mFilterDataLogsCheckBox.AutoSize = true;
            this.mFilterDataLogsCheckBox.ForeColor = Color.Black;
            this.mFilterDataLogsCheckBox.Location = new Point(15, 13);
            this.mFilterDataLogsCheckBox.Name = "mFilterDataLogsCheckBox";
            this.mFilterDataLogsCheckBox.Size = new Size(84, 17);
            this.mFilterDataLogsCheckBox.TabIndex = 28;
            this.mFilterDataLogsCheckBox.Text = "Enable Filter";
            this.mFilterDataLogsCheckBox.UseVisualStyleBackColor = true;
            //
            // mFilterSampleGroupBox
            //
            this.mFilterSampleGroupBox.Controls.Add(this.mFilterSampleLabel);
            this.mFilterSampleGroupBox.Controls.Add(this.mFilterSampleTrackBar);
            this.mFilterSampleGroupBox.ForeColor = Color.Black;
            this.mFilterSampleGroupBox.Location = new Point(15, 188);
            this.mFilterSampleGroupBox.Name = "mFilterSampleGroupBox";
            this.mFilterSampleGroupBox.Size = new Size(345, 76);
            this.mFilterSampleGroupBox.TabIndex = 27;
            this.mFilterSampleGroupBox.TabStop = false;
            this.mFilterSampleGroupBox.Text = "Sampling Rate (every n-th point)";
            //
            // mFilterSampleLabel
            //
            this.mFilterSampleLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.mFilterSampleLabel.AutoSize = true;
            this.mFilterSampleLabel.ForeColor = Color.Black;
            this.mFilterSampleLabel.Location = new Point(306, 34);
            this.mFilterSampleLabel.Name = "mFilterSampleLabel";
            this.mFilterSampleLabel.Size = new Size(13, 13);
            this.mFilterSampleLabel.TabIndex = 1;
            this.mFilterSampleLabel.Text = "0";
            //
            // mFilterSampleTrackBar
            //
            this.mFilterSampleTrackBar.Location = new Point(16, 20);
            this.mFilterSampleTrackBar.Maximum = 100;
            this.mFilterSampleTrackBar.Minimum = 1;
            this.mFilterSampleTrackBar.Name = "mFilterSampleTrackBar";
            this.mFilterSampleTrackBar.Size = new Size(270, 45);
            this.mFilterSampleTrackBar.TabIndex = 0;
            this.mFilterSampleTrackBar.TickFrequency = 5;
            this.mFilterSampleTrackBar.TickStyle = TickStyle.Both;
            this.mFilterSampleTrackBar.Value = 1;
            this.mFilterSampleTrackBar.Scroll += new EventHandler(this.mFilterSampleTrackBar_Scroll);
            //
            // mFilterSatellitesGroupBox
            //
            this.mFilterSatellitesGroupBox.Controls.Add(this.mFilterSatellitesLabel);
            this.mFilterSatellitesGroupBox.Controls.Add(this.mFilterSatellitesTrackBar);
            this.mFilterSatellitesGroupBox.ForeColor = Color.Black;
            this.mFilterSatellitesGroupBox.Location = new Point(15, 106);
            this.mFilterSatellitesGroupBox.Name = "mFilterSatellitesGroupBox";
            this.mFilterSatellitesGroupBox.Size = new Size(345, 76);
            this.mFilterSatellitesGroupBox.TabIndex = 26;
            this.mFilterSatellitesGroupBox.TabStop = false;
            this.mFilterSatellitesGroupBox.Text = "Minimum Satellites";
            //
            // mFilterSatellitesLabel
            //
            this.mFilterSatellitesLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.mFilterSatellitesLabel.AutoSize = true;
            this.mFilterSatellitesLabel.ForeColor = Color.Black;
            this.mFilterSatellitesLabel.Location = new Point(306, 34);
            this.mFilterSatellitesLabel.Name = "mFilterSatellitesLabel";
            this.mFilterSatellitesLabel.Size = new Size(13, 13);
            this.mFilterSatellitesLabel.TabIndex = 1;
            this.mFilterSatellitesLabel.Text = "0";
            //
            // mFilterSatellitesTrackBar
            //
            this.mFilterSatellitesTrackBar.Location = new Point(16, 20);
            this.mFilterSatellitesTrackBar.Maximum = 20;
            this.mFilterSatellitesTrackBar.Minimum = 1;
            this.mFilterSatellitesTrackBar.Name = "mFilterSatellitesTrackBar";
            this.mFilterSatellitesTrackBar.Size = new Size(270, 45);
            this.mFilterSatellitesTrackBar.TabIndex = 0;
            this.mFilterSatellitesTrackBar.TickStyle = TickStyle.Both;
            this.mFilterSatellitesTrackBar.Value = 1;
            this.mFilterSatellitesTrackBar.Scroll += new EventHandler(this.mFilterSatellitesTrackBar_Scroll);
            //
            // mFilterPrecisionGroupBox
            //
            this.mFilterPrecisionGroupBox.Controls.Add(this.mFilterPrecisionComboBox);
            this.mFilterPrecisionGroupBox.ForeColor = Color.Black;
            this.mFilterPrecisionGroupBox.Location = new Point(15, 39);
            this.mFilterPrecisionGroupBox.Name = "mFilterPrecisionGroupBox";
            this.mFilterPrecisionGroupBox.Size = new Size(345, 61);
            this.mFilterPrecisionGroupBox.TabIndex = 25;
            this.mFilterPrecisionGroupBox.TabStop = false;
            this.mFilterPrecisionGroupBox.Text = "Minimum Precision";
            //
            // mFilterPrecisionComboBox
            //
            this.mFilterPrecisionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mFilterPrecisionComboBox.FormattingEnabled = true;
            this.mFilterPrecisionComboBox.Location = new Point(16, 23);
            this.mFilterPrecisionComboBox.Name = "mFilterPrecisionComboBox";
            this.mFilterPrecisionComboBox.Size = new Size(315, 21);
            this.mFilterPrecisionComboBox.TabIndex = 2;
            //
            // mSpecialTabPage
            //
            this.mSpecialTabPage.BackColor = Color.FromArgb(152, 180, 194);
            this.mSpecialTabPage.Controls.Add(this.mSelectSpecialGroupBox);
            this.mSpecialTabPage.Controls.Add(this.mScaleSpecialGroupBox);
            this.mSpecialTabPage.Controls.Add(this.mSelectFieldGroupBox);
            this.mSpecialTabPage.Controls.Add(this.mSpecialColourHighlightGroupBox);
            this.mSpecialTabPage.Controls.Add(this.mSpecialColourNormalGroupBox);
            this.mSpecialTabPage.Location = new Point(4, 22);
            this.mSpecialTabPage.Name = "mSpecialTabPage";
            this.mSpecialTabPage.Padding = new Padding(3);
            this.mSpecialTabPage.Size = new Size(377, 391);
            this.mSpecialTabPage.TabIndex = 7;
            this.mSpecialTabPage.Text = "Special";
            //
            // mSelectSpecialGroupBox
            //
            this.mSelectSpecialGroupBox.Controls.Add(this.mSpecialPictureBox);
            this.mSelectSpecialGroupBox.Controls.Add(this.mSpecialComboBox);
            this.mSelectSpecialGroupBox.ForeColor = Color.Black;
            this.mSelectSpecialGroupBox.Location = new Point(16, 77);
            this.mSelectSpecialGroupBox.Name = "mSelectSpecialGroupBox";
            this.mSelectSpecialGroupBox.Size = new Size(345, 139);
            this.mSelectSpecialGroupBox.TabIndex = 32;
            this.mSelectSpecialGroupBox.TabStop = false;
            this.mSelectSpecialGroupBox.Text = "Select Icon";
            //
            // mSpecialPictureBox
            //
            this.mSpecialPictureBox.BackColor = Color.FromArgb(152, 180, 194);
            this.mSpecialPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.mSpecialPictureBox.Location = new Point(256, 53);
            this.mSpecialPictureBox.Name = "mSpecialPictureBox";
            this.mSpecialPictureBox.Size = new Size(74, 74);
            this.mSpecialPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.mSpecialPictureBox.TabIndex = 3;
            this.mSpecialPictureBox.TabStop = false;
            //
            // mSpecialComboBox
            //
            this.mSpecialComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mSpecialComboBox.FormattingEnabled = true;
            this.mSpecialComboBox.Location = new Point(16, 23);
            this.mSpecialComboBox.Name = "mSpecialComboBox";
            this.mSpecialComboBox.Size = new Size(315, 21);
            this.mSpecialComboBox.TabIndex = 2;
            this.mSpecialComboBox.SelectedIndexChanged += new EventHandler(this.mSpecialComboBox_SelectedIndexChanged);
            //
            // mScaleSpecialGroupBox
            //
            this.mScaleSpecialGroupBox.Controls.Add(this.mSpecialRatioLabel);
            this.mScaleSpecialGroupBox.Controls.Add(this.mScaleSpecialLabel);
            this.mScaleSpecialGroupBox.Controls.Add(this.mScaleSpecialTrackBar);
            this.mScaleSpecialGroupBox.ForeColor = Color.Black;
            this.mScaleSpecialGroupBox.Location = new Point(16, 299);
            this.mScaleSpecialGroupBox.Name = "mScaleSpecialGroupBox";
            this.mScaleSpecialGroupBox.Size = new Size(345, 70);
            this.mScaleSpecialGroupBox.TabIndex = 31;
            this.mScaleSpecialGroupBox.TabStop = false;
            this.mScaleSpecialGroupBox.Text = "Scale";
            //
            // mSpecialRatioLabel
            //
            this.mSpecialRatioLabel.AutoSize = true;
            this.mSpecialRatioLabel.Location = new Point(312, 31);
            this.mSpecialRatioLabel.Name = "mSpecialRatioLabel";
            this.mSpecialRatioLabel.Size = new Size(28, 13);
            this.mSpecialRatioLabel.TabIndex = 2;
            this.mSpecialRatioLabel.Text = ": 1.0";
            //
            // mScaleSpecialLabel
            //
            this.mScaleSpecialLabel.AutoSize = true;
            this.mScaleSpecialLabel.ForeColor = Color.Black;
            this.mScaleSpecialLabel.Location = new Point(292, 31);
            this.mScaleSpecialLabel.Name = "mScaleSpecialLabel";
            this.mScaleSpecialLabel.Size = new Size(16, 13);
            this.mScaleSpecialLabel.TabIndex = 1;
            this.mScaleSpecialLabel.Text = "...";
            //
            // mScaleSpecialTrackBar
            //
            this.mScaleSpecialTrackBar.Location = new Point(25, 15);
            this.mScaleSpecialTrackBar.Maximum = 25;
            this.mScaleSpecialTrackBar.Minimum = 5;
            this.mScaleSpecialTrackBar.Name = "mScaleSpecialTrackBar";
            this.mScaleSpecialTrackBar.Size = new Size(264, 45);
            this.mScaleSpecialTrackBar.TabIndex = 0;
            this.mScaleSpecialTrackBar.TickStyle = TickStyle.Both;
            this.mScaleSpecialTrackBar.Value = 5;
            this.mScaleSpecialTrackBar.Scroll += new EventHandler(this.mScaleSpecialTrackBar_Scroll);
            //
            // mSelectFieldGroupBox
            //
            this.mSelectFieldGroupBox.Controls.Add(this.mSpecialFieldComboBox);
            this.mSelectFieldGroupBox.ForeColor = Color.Black;
            this.mSelectFieldGroupBox.Location = new Point(16, 11);
            this.mSelectFieldGroupBox.Name = "mSelectFieldGroupBox";
            this.mSelectFieldGroupBox.Size = new Size(345, 59);
            this.mSelectFieldGroupBox.TabIndex = 30;
            this.mSelectFieldGroupBox.TabStop = false;
            this.mSelectFieldGroupBox.Text = "Select Field";
            //
            // mSpecialFieldComboBox
            //
            this.mSpecialFieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mSpecialFieldComboBox.FormattingEnabled = true;
            this.mSpecialFieldComboBox.Location = new Point(16, 23);
            this.mSpecialFieldComboBox.Name = "mSpecialFieldComboBox";
            this.mSpecialFieldComboBox.Size = new Size(315, 21);
            this.mSpecialFieldComboBox.TabIndex = 2;
            this.mSpecialFieldComboBox.SelectedIndexChanged += new EventHandler(this.mSpecialFieldComboBox_SelectedIndexChanged);
            //
            // mSpecialColourHighlightGroupBox
            //
            this.mSpecialColourHighlightGroupBox.Controls.Add(this.mSpecialColourHighlightLabel);
            this.mSpecialColourHighlightGroupBox.Controls.Add(this.mSpecialColourHighlightButton);
            this.mSpecialColourHighlightGroupBox.ForeColor = Color.Black;
            this.mSpecialColourHighlightGroupBox.Location = new Point(195, 225);
            this.mSpecialColourHighlightGroupBox.Name = "mSpecialColourHighlightGroupBox";
            this.mSpecialColourHighlightGroupBox.Size = new Size(166, 67);
            this.mSpecialColourHighlightGroupBox.TabIndex = 29;
            this.mSpecialColourHighlightGroupBox.TabStop = false;
            this.mSpecialColourHighlightGroupBox.Text = "Highlight";
            //
            // mSpecialColourHighlightLabel
            //
            this.mSpecialColourHighlightLabel.AutoSize = true;
            this.mSpecialColourHighlightLabel.Location = new Point(13, 31);
            this.mSpecialColourHighlightLabel.Name = "mSpecialColourHighlightLabel";
            this.mSpecialColourHighlightLabel.Size = new Size(37, 13);
            this.mSpecialColourHighlightLabel.TabIndex = 1;
            this.mSpecialColourHighlightLabel.Text = "Colour";
            //
            // mSpecialColourHighlightButton
            //
            this.mSpecialColourHighlightButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mSpecialColourHighlightButton.FlatStyle = FlatStyle.Flat;
            this.mSpecialColourHighlightButton.Location = new Point(102, 26);
            this.mSpecialColourHighlightButton.Name = "mSpecialColourHighlightButton";
            this.mSpecialColourHighlightButton.Size = new Size(50, 23);
            this.mSpecialColourHighlightButton.TabIndex = 0;
            this.mSpecialColourHighlightButton.UseVisualStyleBackColor = true;
            this.mSpecialColourHighlightButton.Click += new EventHandler(this.mSpecialColourHighlightButton_Click);
            //
            // mSpecialColourNormalGroupBox
            //
            this.mSpecialColourNormalGroupBox.Controls.Add(this.mSpecialColourNormalLabel);
            this.mSpecialColourNormalGroupBox.Controls.Add(this.mSpecialColourNormalButton);
            this.mSpecialColourNormalGroupBox.ForeColor = Color.Black;
            this.mSpecialColourNormalGroupBox.Location = new Point(16, 225);
            this.mSpecialColourNormalGroupBox.Name = "mSpecialColourNormalGroupBox";
            this.mSpecialColourNormalGroupBox.Size = new Size(166, 67);
            this.mSpecialColourNormalGroupBox.TabIndex = 28;
            this.mSpecialColourNormalGroupBox.TabStop = false;
            this.mSpecialColourNormalGroupBox.Text = "Normal";
            //
            // mSpecialColourNormalLabel
            //
            this.mSpecialColourNormalLabel.AutoSize = true;
            this.mSpecialColourNormalLabel.Location = new Point(13, 31);
            this.mSpecialColourNormalLabel.Name = "mSpecialColourNormalLabel";
            this.mSpecialColourNormalLabel.Size = new Size(37, 13);
            this.mSpecialColourNormalLabel.TabIndex = 1;
            this.mSpecialColourNormalLabel.Text = "Colour";
            //
            // mSpecialColourNormalButton
            //
            this.mSpecialColourNormalButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mSpecialColourNormalButton.FlatStyle = FlatStyle.Flat;
            this.mSpecialColourNormalButton.Location = new Point(102, 26);
            this.mSpecialColourNormalButton.Name = "mSpecialColourNormalButton";
            this.mSpecialColourNormalButton.Size = new Size(50, 23);
            this.mSpecialColourNormalButton.TabIndex = 0;
            this.mSpecialColourNormalButton.UseVisualStyleBackColor = true;
            this.mSpecialColourNormalButton.Click += new EventHandler(this.mSpecialColourNormalButton_Click);
            //
            // Colour dialogs
            //
            this.mLineNormalColorDialog.Color = Color.Red;
            this.mLabelHighlightColorDialog.Color = Color.Red;
            this.mLabelNormalColorDialog.Color = Color.Red;
            this.mIconNormalColorDialog.Color = Color.Red;
            this.mIconHighlightColorDialog.Color = Color.Red;
            this.mSpecialNormalColorDialog.Color = Color.Red;
            this.mSpecialHighlightColorDialog.Color = Color.Red;
            //
            // KMLOptionsForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(152, 180, 194);
            this.ClientSize = new Size(410, 473);
            this.Controls.Add(this.mTabControl);
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KMLOptionsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "KML Options";
            this.Load += new EventHandler(this.KMLOptionsForm_Load);
            this.mLabelTabPage.ResumeLayout(false);
            this.mLabelColourHighlightGroupBox.ResumeLayout(false);
            this.mLabelColourHighlightGroupBox.PerformLayout();
            this.mLabelColourNormalGroupBox.ResumeLayout(false);
            this.mLabelColourNormalGroupBox.PerformLayout();
            this.mScaleLabelGroupBox.ResumeLayout(false);
            this.mScaleLabelGroupBox.PerformLayout();
            ((ISupportInitialize)(this.mScaleLabelTrackBar)).EndInit();
            this.mFormatGroupBox.ResumeLayout(false);
            this.mFormatGroupBox.PerformLayout();
            this.mOpacityGroupBox.ResumeLayout(false);
            this.mOpacityGroupBox.PerformLayout();
            ((ISupportInitialize)(this.mLabelOpacityTrackBar)).EndInit();
            this.mIconTabPage.ResumeLayout(false);
            this.mIconColourHighlightGroupBox.ResumeLayout(false);
            this.mIconColourHighlightGroupBox.PerformLayout();
            this.mIconColourNormalGroupBox.ResumeLayout(false);
            this.mIconColourNormalGroupBox.PerformLayout();
            this.mScaleIconGroupBox.ResumeLayout(false);
            this.mScaleIconGroupBox.PerformLayout();
            ((ISupportInitialize)(this.mScaleIconTrackBar)).EndInit();
            this.mSelectIconGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.mIconPictureBox)).EndInit();
            this.mDataTabPage.ResumeLayout(false);
            this.mDataTabPage.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            this.mTagTabPage.ResumeLayout(false);
            this.mHTMLPropertiesGroupBox.ResumeLayout(false);
            this.mHTMLPropertiesGroupBox.PerformLayout();
            this.mTagFormatGroupBox.ResumeLayout(false);
            this.mTagFormatGroupBox.PerformLayout();
            this.mLineTabPage.ResumeLayout(false);
            this.mLineTabPage.PerformLayout();
            this.mLineColourGroupBox.ResumeLayout(false);
            this.mLineColourGroupBox.PerformLayout();
            this.mLineWidthGroupBox.ResumeLayout(false);
            this.mLineWidthGroupBox.PerformLayout();
            ((ISupportInitialize)(this.mLineWidthTrackBar)).EndInit();
            this.mFilterTabPage.ResumeLayout(false);
            this.mFilterTabPage.PerformLayout();
            this.mFilterSampleGroupBox.ResumeLayout(false);
            this.mFilterSampleGroupBox.PerformLayout();
            ((ISupportInitialize)(this.mFilterSampleTrackBar)).EndInit();
            this.mFilterSatellitesGroupBox.ResumeLayout(false);
            this.mFilterSatellitesGroupBox.PerformLayout();
            ((ISupportInitialize)(this.mFilterSatellitesTrackBar)).EndInit();
            this.mFilterPrecisionGroupBox.ResumeLayout(false);
            this.mSpecialTabPage.ResumeLayout(false);
            this.mSelectSpecialGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.mSpecialPictureBox)).EndInit();
            this.mScaleSpecialGroupBox.ResumeLayout(false);
            this.mScaleSpecialGroupBox.PerformLayout();
            ((ISupportInitialize)(this.mScaleSpecialTrackBar)).EndInit();
            this.mSelectFieldGroupBox.ResumeLayout(false);
            this.mSpecialColourHighlightGroupBox.ResumeLayout(false);
            this.mSpecialColourHighlightGroupBox.PerformLayout();
            this.mSpecialColourNormalGroupBox.ResumeLayout(false);
            this.mSpecialColourNormalGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
