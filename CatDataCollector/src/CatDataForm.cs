/*
 * Shows logged locator and GPS readings in a read-only grid and exports the selected rows.
 * Loading, log-reference updates and exports each run on a worker thread started by a Run...Thread
 * method. Meanwhile the UI thread blocks in the modal please-wait dialog until the matching
 * completion method closes it. PopulateDataGrid rebuilds the shared CatDataTable singleton from
 * the logging files, filtered by the saved serial and date selection and trimmed to the chosen
 * fields, and the completion methods bind that table to the grid. Output picks CSV, XLS/XLSX or
 * KML by the extension of mszFile, and every export reads only rows that are both visible and
 * selected.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.PleaseWaitForm;
using CatCommon.SelectionData;
using CatCommon.CommonData;
using CatDataCollector.FieldChooserForm;
using CatDataCollector.DataFilterForm;
using CatDataCollector.OptionsForm;
using CatDataCollector.DataCollectionData;
using CatDataCollector.CatDataTable;
using CatDataCollector.CatDataEvent;
using CatDataCollector.PopulateProcess;
using CatDataCollector.ReferenceProcess;
using CatDataCollector.ReferenceControl;
using CatDataCollector.Export;
using System.Threading;
using System.Globalization;
using CatCommon.KMLOptionsForm;
using CatCommon.CatRegistry;
using CatCommon.MSExcel;
using CatCommon.CatLoggingData;
using CatCommon.Utilities;
using Excel = Microsoft.Office.Interop.Excel;
using System.Linq;

using System.Reflection;
using System.Diagnostics;


namespace CatDataCollector
{
    public partial class CatDataForm : Form
    {
        #region Fields

        /// <summary>
        /// Each header string is the DataTable column name set in PopulateDataGrid and also the key
        /// used to read grid cells in the export, reference and KML code. ExcelDateFormatConversion
        /// matches written headers against several of them case-insensitively. Changing one of
        /// these texts changes all of those lookups at once.
        /// </summary>
        private string szSerialNumberColHdr = "Serial Number";
        private string szVersionColHdr = "Version";
        private string szLogReferenceColHdr = "Log Reference";
        private string szPlantNumberColHdr = "Plant Number";
        private string szFreeTextColHdr = "Free Text";
        private string szDateColHdr = "Date";
        private string szTimeColHdr = "Time";
        private string szRTCUpdatedColHdr = "RTC Updated";
        /// <summary>
        /// ApplyFieldSelection compares against this exact text after folding any column whose name
        /// starts with it onto it.
        /// </summary>
        private string szDepthColHdr = "Depth Measured";
        private string szSignalStrengthColHdr = "Signal Strength";
        private string szPowerColHdr = "Power";
        private string szRadioColHdr = "Radio";
        private string szGenny33kHzColHdr = "Genny 33 kHz";
        private string szGennyHFColHdr = "Genny HF";
        private string szSensitivityControlColHdr = "Sensitivity Control";
        private string szModeColHdr = "Mode";
        private string szDepthModeColHdr = "Depth Mode";
        private string szWarningsDisabledColHdr = "Warnings Disabled";
        private string szSwingWarningColHdr = "Swing Warning";
        private string szStrikeAlertWarningColHdr = "Strike Alert Warning";
        private string szBatteryStatusColHdr = "Battery Status";
        private string szDOPStatusColHdr = "DOP Status";
        private string szOverloadWarningColHdr = "Overload Warning";
        private string szBladeAngleColHdr = "Blade Angle";
        private string szPaddleAngleColHdr = "Paddle Angle";
        private string szPowerAudioIndicatorColHdr = "Power Audio Indicator";
        private string szRadioAudioIndicatorColHdr = "Radio Audio Indicator";
        private string szGenny33AudioIndicatorColHdr = "Genny 33 Audio Indicator";
        private string szGennyHFAudioIndicatorColHdr = "Genny HF Audio Indicator";
        private string szRegister1ColHdr = "Register 1";
        private string szRegister2ColHdr = "Register 2";
        private string szRegister3ColHdr = "Register 3";
        private string szRegister4ColHdr = "Register 4";
        private string szGPSDateColHdr = "GPS Date";
        private string szUTCColHdr = "UTC";
        private string szHorizontalDilutionColHdr = "Horizontal Dilution";
        private string szAltitudeColHdr = "Altitude";
        private string szGeoidColHdr = "Geoid";
        private string szDGPSTimeColHdr = "DGPS Time";
        private string szDGPSIDColHdr = "DGPS ID";
        private string szGeoidUnitsColHdr = "Geoid Units";
        /// <summary>
        /// GPS Fix cells are compared with fix names in SetExportButtons and OutputToKML to decide
        /// which rows can become placemarks.
        /// </summary>
        private string szGPSFixColHdr = "GPS Fix";
        private string szNumberOfSatellitesColHdr = "Number of Satellites";
        private string szAltitudeUnitsColHdr = "Altitude Units";
        /// <summary>
        /// Latitude, Longitude, Altitude and Heading hold current-culture number text that
        /// OutputToKML parses back and rewrites with the invariant culture.
        /// </summary>
        private string szLatitudeColHdr = "Latitude";
        private string szLongitudeColHdr = "Longitude";
        private string szTimeReferenceColHdr = "Time Reference";
        private string szHeadingColHdr = "Heading";
        private string szGroundSpeedColHdr = "Ground Speed";

        /// <summary>
        /// The three completion delegates share one shape, with no arguments and no result. The
        /// constructor binds each public instance field of these types to its completion method,
        /// and the export field uses the FilterThreadFinished type.
        /// </summary>
        public delegate void FilterThreadFinished();
        public delegate void PopulateThreadFinished();
        public delegate void ReferenceThreadFinished();

        /// <summary>
        /// The three dialogs are created once and reused for every click, so each keeps its state
        /// between openings. All three are handed DisplayEventHandler, which reloads the grid
        /// whenever they raise it.
        /// </summary>
        private FieldChooserForm.FieldChooserForm mFieldChooserForm;
        private DataFilterForm.DataFilterForm mDataFilterForm;
        private OptionsForm.OptionsForm mOptionsForm;
        /// <summary>
        /// One wait dialog is shared by load, reference and export runs. Each Run...Thread method
        /// shows it modally and the matching completion method closes it. While it is up, the modal
        /// dialog keeps the user out of this form.
        /// </summary>
        private PleaseWaitForm mPleaseWaitForm;

        /// <summary>
        /// The reference control sits inside the Reference button's drop-down through a
        /// ToolStripControlHost. The three strings after it hold the texts last confirmed in that
        /// control, and PopulateDataGridWithReference reads them on the reference thread.
        /// </summary>
        private ReferenceControl.ReferenceControl mReferenceControl;
        private ToolStripControlHost mReferenceControlHost;
        private ToolStripDropDown mReferenceToolStripDropDown;
        private string mszReference;
        private string mszPlantNumber;
        private string mszFreeText;

        /// <summary>
        /// Each worker has a stop event and a stopped event, both manual-reset, so once signalled
        /// they stay signalled until Reset. The Run...Thread methods reset both before starting a
        /// new thread so that a signal left from an earlier run is not seen by the new one. Both
        /// events go to the process object that does the work.
        /// </summary>
        private Thread mExportThread;
        private ManualResetEvent mEventStopExportThread;
        private ManualResetEvent mEventExportThreadStopped;
        public FilterThreadFinished mExportThreadFinished;

        /// <summary>
        /// Same pairing for the populate worker, whose process object is built in
        /// PopulateThreadFunction.
        /// </summary>
        private Thread mPopulateThread;
        private ManualResetEvent mEventStopPopulateThread;
        private ManualResetEvent mEventPopulateThreadStopped;
        public PopulateThreadFinished mPopulateThreadFinished;

        /// <summary>
        /// Same pairing for the reference worker, whose process object is built in
        /// ReferenceThreadFunction.
        /// </summary>
        private Thread mReferenceThread;
        private ManualResetEvent mEventStopReferenceThread;
        private ManualResetEvent mEventReferenceThreadStopped;
        public ReferenceThreadFinished mReferenceThreadFinished;

        /// <summary>
        /// Path chosen in the last save dialog. It is set on the UI thread before RunExportThread,
        /// then read by Output, OutputToCSV, OutputToKML and ExportComplete.
        /// </summary>
        private string mszFile;

        /// <summary>
        /// XML namespaces written as attributes on the root kml element: the plain KML namespace as
        /// the default, the extension namespace under the gx prefix.
        /// </summary>
        private const string mszKMLNamespace = "http://www.opengis.net/kml/2.2";
        private const string mszKMLextNamespace = "http://www.google.com/kml/ext/2.2";

        /// <summary>
        /// Checked in CatDataForm_Load, which asks the application to exit when it is true.
        /// </summary>
        private bool mbApplicationExit;
        #endregion

        #region Constructors

        /// <summary>
        /// Builds the thread signalling objects, the reused dialogs and the reference drop-down.
        /// InitializeComponent runs before the drop-down is attached because the Reference button
        /// it is assigned to is created there.
        /// </summary>
        public CatDataForm()
        {
            mbApplicationExit = false;
            InitializeComponent();

            mEventStopPopulateThread = new ManualResetEvent(false);
            mEventPopulateThreadStopped = new ManualResetEvent(false);
            // Each completion delegate field is bound once to its completion method and keeps that
            // binding for the life of the form.
            mPopulateThreadFinished = new PopulateThreadFinished(PopulateComplete);

            mEventStopReferenceThread = new ManualResetEvent(false);
            mEventReferenceThreadStopped = new ManualResetEvent(false);
            mReferenceThreadFinished = new ReferenceThreadFinished(ReferenceComplete);

            mEventStopExportThread = new ManualResetEvent(false);
            mEventExportThreadStopped = new ManualResetEvent(false);
            mExportThreadFinished = new FilterThreadFinished(ExportComplete);

            mFieldChooserForm = new FieldChooserForm.FieldChooserForm();
            // Every dialog that can change what is shown reports through the same handler, so any
            // such change reloads the whole grid from the files rather than patching the bound
            // table.
            mFieldChooserForm.SetDisplayEvent(new CatDataEvent.CatDataEvent.DisplayEventHandler(DisplayEventHandler));
            mDataFilterForm = new DataFilterForm.DataFilterForm();
            mDataFilterForm.SetDisplayEvent(new CatDataEvent.CatDataEvent.DisplayEventHandler(DisplayEventHandler));
            mOptionsForm = new OptionsForm.OptionsForm();
            mOptionsForm.SetDisplayEvent(new CatDataEvent.CatDataEvent.DisplayEventHandler(DisplayEventHandler));

            mPleaseWaitForm = new PleaseWaitForm();

            mszFile = string.Empty;

            mszReference = string.Empty;
            mszPlantNumber = string.Empty;
            mszFreeText = string.Empty;
            // The reference control is wrapped in a ToolStripControlHost and placed in a fresh
            // ToolStripDropDown, which then replaces the button's drop-down. The control's OK
            // event is routed to ReferenceToolStripDropDownOKEvent.
            mReferenceControl = new ReferenceControl.ReferenceControl();
            mReferenceControlHost = new ToolStripControlHost(mReferenceControl);
            mReferenceToolStripDropDown = new ToolStripDropDown();
            mReferenceControl.SetReferenceEvent(ReferenceToolStripDropDownOKEvent);
            mReferenceToolStripDropDown.Items.Add(mReferenceControlHost);
            mReferenceToolStripDropDownButton.DropDown = mReferenceToolStripDropDown;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Loads the grid before the texts are localised. RunPopulateThread returns only after the
        /// wait dialog closes, so SetLanguages runs once the data is already bound.
        /// </summary>
        private void CatDataForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (mbApplicationExit)
                {
                    Application.Exit();
                }

                RunPopulateThread();

                SetLanguages(this, new EventArgs());
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.CatDataForm_Load", ex);
            }
        }

        /// <summary>
        /// Every caption comes from LanguageData by a fixed tag name with an English fallback. The
        /// Reference and Export captions get a fixed " (1)" suffix here, and
        /// mDataGridView_SelectionChanged later rewrites both with the real selected-row count.
        /// </summary>
        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                mReferenceToolStripDropDownButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ReferenceToolStripDropDownButton.Text", "Reference") + " (1)";
                mReferenceToolStripDropDownButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ReferenceToolStripDropDownButton.ToolTipText", "Set Log Reference for Displayed Data");
                mFieldChooserToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.FieldChooserToolStripButton.Text", "Field Chooser");
                mFieldChooserToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.FieldChooserToolStripButton.ToolTipText", "Open Field Chooser Dialog");
                mFilterToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.FilterToolStripButton.Text", "Filter ");
                mFilterToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.FilterToolStripButton.ToolTipText", "Open Filter Dialog");
                mDisplayOptionsToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DisplayOptionsToolStripButton.Text", "Preferences");
                mDisplayOptionsToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DisplayOptionsToolStripButton.ToolTipText", "Set Display Preferences");
                mKmlOptionsToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.KmlOptionsToolStripButton.Text", "KML Options");
                mKmlOptionsToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.KmlOptionsToolStripButton.ToolTipText", "Set KML Options");

                // need to dynamically adjust width
                string szText = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DataGridView.TopLeftHeaderCell.Text", "Select All");
                mDataGridView.TopLeftHeaderCell.Value = szText;
                mDataGridView.TopLeftHeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The bold font is assigned before the measurement below, because the width is
                // measured in that font and not the grid's regular one.
                mDataGridView.TopLeftHeaderCell.Style.Font = new Font(mDataGridView.Font, FontStyle.Bold);

                // Retrieve the width required to display the full header text and set the 
                // width of the header cell
                using (Graphics graphics = mDataGridView.CreateGraphics())
                {
                    // Width is the measured text width rounded up plus 10 pixels of padding. A
                    // text measuring 52.3 pixels gives a row-header width of 53 + 10 = 63.
                    SizeF textSize = graphics.MeasureString(szText, mDataGridView.TopLeftHeaderCell.Style.Font);
                    int textPadding = 10;  // whitespace padding for the text
                    mDataGridView.RowHeadersWidth = (int)Math.Ceiling(textSize.Width) + textPadding;
                }

                // The Export caption is read with the ToolTipText tag name; SelectionChanged uses
                // the same tag, so both show the same base caption.
                mExportToolStripDropDownButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ExportToolStripDropDownButton.ToolTipText", "Export") + " (1)";
                mExportToCSVToolStripMenuItem.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ExportToCSVToolStripMenuItem.ToolTipText", "Export Data Grid Contents to CSV");
                mExportToXLSToolStripMenuItem.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ExportToXLSToolStripMenuItem.ToolTipText", "Export Data Grid Contents to XLS/XLSX");
                mExportToKMLToolStripMenuItem.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ExportToKMLToolStripMenuItem.ToolTipText", "Export Data Grid Contents to KML");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.SetLanguages", ex);
            }
        }

        /// <summary>
        /// Any change raised by the field chooser, filter or preferences dialog reloads the grid
        /// from scratch through the populate thread. The reload also rebuilds the column set for
        /// the current field selection.
        /// </summary>
        private void DisplayEventHandler(object source, EventArgs e)
        {
            try
            {
                RunPopulateThread();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.DisplayEventHandler", ex);
            }
        }

        #endregion

        #region Populate DataGrid

        /// <summary>
        /// Clears the counts and unbinds the grid before the worker starts, so the grid is not
        /// bound to the shared table while PopulateDataGrid clears and refills it on the worker
        /// thread. ShowDialog then blocks here until PopulateComplete closes the wait dialog.
        /// </summary>
        private void RunPopulateThread()
        {
            try
            {
                // The counts drop to 0 first and PopulateDataGrid sets them again only at its end.
                // If loading fails before then, SetExportButtons sees 0 rows and marks every
                // export as No Data.
                CatDataTable.CatDataTable.Instance.mRows = 0;
                CatDataTable.CatDataTable.Instance.mColumns = 0;
                mDataGridView.DataSource = null;
                mDataGridView.Rows.Clear();

                mEventStopPopulateThread.Reset();
                mEventPopulateThreadStopped.Reset();

                // A new Thread object is created for each run, and the field is simply overwritten
                // with it.
                mPopulateThread = new Thread(new ThreadStart(PopulateThreadFunction));
                mPopulateThread.Name = "Populate Thread";
                mPopulateThread.Start();

                mPleaseWaitForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.RunPopulateThread", ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread and hands the process object both populate events and this
        /// form. Any exception escaping Run is logged here.
        /// </summary>
        private void PopulateThreadFunction()
        {
            try
            {
                PopulateProcess.PopulateProcess oPopulateProcess = new PopulateProcess.PopulateProcess(mEventStopPopulateThread, mEventPopulateThreadStopped, this);
                oPopulateProcess.Run();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.PopulateThreadFunction", ex);
            }
        }

        /// <summary>
        /// Binds the rebuilt table, unfreezes every generated column, refreshes the rows x columns
        /// label and the export menu, then closes the wait dialog so that ShowDialog in
        /// RunPopulateThread returns. It updates controls, so it belongs on the UI thread.
        /// </summary>
        private void PopulateComplete()
        {
            try
            {
                mDataGridView.DataSource = CatDataTable.CatDataTable.Instance.mDataTable;
                foreach (DataGridViewColumn oColumn in mDataGridView.Columns)
                {
                    oColumn.Frozen = false;
                }
                SetRowColumnLabels();
                // A load with no rows selects nothing, so SelectionChanged would not refuse the
                // exports; the menu is set here as well.
                SetExportButtons();
                mPleaseWaitForm.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.PopulateComplete", ex);
            }
        }

        /// <summary>
        /// Unlike RunPopulateThread it keeps the grid bound. PopulateDataGridWithReference walks
        /// the selected grid rows on the worker and clears the grid itself only after the files are
        /// written.
        /// </summary>
        private void RunReferenceThread()
        {
            try
            {
                CatDataTable.CatDataTable.Instance.mRows = 0;
                CatDataTable.CatDataTable.Instance.mColumns = 0;

                mEventStopReferenceThread.Reset();
                mEventReferenceThreadStopped.Reset();

                mReferenceThread = new Thread(new ThreadStart(ReferenceThreadFunction));
                mReferenceThread.Name = "Reference Thread";
                mReferenceThread.Start();

                mPleaseWaitForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.RunReferenceThread", ex);
            }
        }

        private void ReferenceThreadFunction()
        {
            try
            {
                ReferenceProcess.ReferenceProcess oReferenceProcess = new ReferenceProcess.ReferenceProcess(mEventStopReferenceThread, mEventReferenceThreadStopped, this);
                oReferenceProcess.Run();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.ReferenceThreadFunction", ex);
            }
        }

        /// <summary>
        /// Same steps as PopulateComplete except the export menu refresh. The status label shows
        /// the counts that PopulateDataGrid stored when the reference pass reloaded the table.
        /// </summary>
        private void ReferenceComplete()
        {
            try
            {
                mDataGridView.DataSource = CatDataTable.CatDataTable.Instance.mDataTable;
                foreach (DataGridViewColumn oColumn in mDataGridView.Columns)
                {
                    oColumn.Frozen = false;
                }
                SetRowColumnLabels();
                mPleaseWaitForm.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.ReferenceComplete", ex);
            }
        }

        /// <summary>
        /// Rebuilds the three export captions from their base texts on every call, so a reason
        /// suffix added by an earlier call is dropped before a new one is chosen. The first
        /// matching case wins: no loaded rows disables all three, and a non-default field set
        /// disables only KML. Otherwise KML is disabled when no selected visible row has a GPS Fix
        /// of GPS or DGPS.
        /// </summary>
        private void SetExportButtons()
        {
            try
            {
                mExportToCSVToolStripMenuItem.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ExportToCSVToolStripMenuItem.Text", "Export to CSV");
                mExportToXLSToolStripMenuItem.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ExportToXLSToolStripMenuItem.Text", "Export to XLS/XLSX");
                mExportToKMLToolStripMenuItem.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ExportToKMLToolStripMenuItem.Text", "Export to KML");

                bool bExportData = true;
                bool bExportKml = true;

                // mRows is the row count of the whole loaded table, not of the selection, so a
                // loaded table with nothing selected still enables CSV and XLS.
                if (CatDataTable.CatDataTable.Instance.mRows == 0)
                {
                    bExportData = false;
                    bExportKml = false;
                    string szNoData = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.NoData", " : No Data");
                    mExportToCSVToolStripMenuItem.Text += szNoData;
                    mExportToXLSToolStripMenuItem.Text += szNoData;
                    mExportToKMLToolStripMenuItem.Text += szNoData;
                }
                else if (!DataCollectionData.DataCollectionData.Instance.Default)
                {
                    // OutputToKML reads many columns by name, such as GPS Fix, Latitude and Depth
                    // Measured, which a reduced field set may have removed.
                    string szResetFields = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ResetFields", " : Reset Fields");
                    mExportToKMLToolStripMenuItem.Text += szResetFields;
                    bExportKml = false;
                }
                else if (mDataGridView.Rows.Cast<DataGridViewRow>().All(dataGridViewRow => !dataGridViewRow.Visible || !dataGridViewRow.Selected || new[] { "GPS", "DGPS" }.All(validGpsFieldValue => !Equals(validGpsFieldValue, dataGridViewRow.Cells[szGPSFixColHdr].Value))))
                {
                    // Reached when no visible, selected row has a GPS Fix equal to GPS or DGPS.
                    // With three selected rows whose values are GPS and two other names the test
                    // fails and KML stays enabled. If none of the three is GPS or DGPS, this
                    // branch runs.
                    string szNoGpsData = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.NoGpsData", " : No GPS Data");
                    mExportToKMLToolStripMenuItem.Text += szNoGpsData;
                    bExportKml = false;
                }

                mExportToCSVToolStripMenuItem.Enabled = bExportData;
                mExportToXLSToolStripMenuItem.Enabled = bExportData;
                mExportToKMLToolStripMenuItem.Enabled = bExportKml;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.SetExportButtons", ex);
            }
        }

        /// <summary>
        /// The dialog opens in the export folder with a default name taken from the current local
        /// time in yyyy-MM-dd-HH-mm-ss form, formatted with the invariant culture so the digits do
        /// not follow the user's calendar. A confirmed path goes into mszFile before the export
        /// thread starts, since Output reads it from there.
        /// </summary>
        private void mExportToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                mSaveFileDialog.InitialDirectory = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.Export);
                mSaveFileDialog.OverwritePrompt = true;
                mSaveFileDialog.FileName = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss", CultureInfo.InvariantCulture);
                mSaveFileDialog.Filter = "CSV Files (*.csv)|*.csv";
                if (mSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    mszFile = mSaveFileDialog.FileName;
                    RunExportThread();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.mExportToCSVToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Above 65535 grid rows only XLSX is offered, because an XLS sheet holds 65536 rows, which
        /// 65535 data rows plus the header line already fill. RowCount counts every grid row,
        /// selected or not, so a large table limits the choice even when few rows are selected.
        /// </summary>
        private void mExportToXLSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                mSaveFileDialog.InitialDirectory = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.Export);
                mSaveFileDialog.OverwritePrompt = true;
                mSaveFileDialog.FileName = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss", CultureInfo.InvariantCulture);
                if (mDataGridView.RowCount > 65535) { mSaveFileDialog.Filter = "XLSX Files (*.xlsx)|*.xlsx"; }
                else { mSaveFileDialog.Filter = "XLS Files (*.xls)|*.xls|XLSX Files (*.xlsx)|*.xlsx"; }
                if (mSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    mszFile = mSaveFileDialog.FileName;
                    RunExportThread();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.mExportToXLSToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Uses its own SaveFileDialog instead of the shared one, so the shared dialog's filter and
        /// file name stay as the CSV and XLS handlers left them.
        /// </summary>
        private void mExportToKMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.Export),
                    OverwritePrompt = true,
                    FileName = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss", CultureInfo.InvariantCulture),
                    Filter = "KML Files (*.kml)|*.kml"
                };

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    mszFile = saveFileDialog.FileName;
                    RunExportThread();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.mExportToKMLToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Same start-then-wait pattern as RunPopulateThread, but the grid stays bound because the
        /// export reads the grid's visible selected rows from the worker thread.
        /// </summary>
        private void RunExportThread()
        {
            try
            {
                mEventStopExportThread.Reset();
                mEventExportThreadStopped.Reset();

                mExportThread = new Thread(new ThreadStart(ExportThreadFunction));
                mExportThread.Name = "Export Thread";
                mExportThread.Start();

                mPleaseWaitForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.RunExportThread", ex);
            }
        }

        private void ExportThreadFunction()
        {
            try
            {
                Export.ExportThread oExportThread = new Export.ExportThread(mEventStopExportThread, mEventExportThreadStopped, this);
                oExportThread.Run();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.ExportThreadFunction", ex);
            }
        }

        /// <summary>
        /// Closes the wait dialog first so the user gets the form back. It then opens the exported
        /// file with its associated program when Utilities.FindExecutable finds one; with none
        /// found, the file is simply left on disk. Any exception here, including one from starting
        /// that program, is logged and shown with the file path.
        /// </summary>
        private void ExportComplete()
        {
            try
            {
                mPleaseWaitForm.Close();

                if (!string.IsNullOrEmpty(Utilities.FindExecutable(mszFile)))
                {
                    System.Diagnostics.Process.Start(mszFile);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.ExportComplete", ex);

                string szMessageCaption = LanguageData.Instance.GetTagFromName("CatDataCollector.MessageBox.Text", "C.A.T Data Collector");
                MessageBox.Show(LanguageData.Instance.GetTagFromName("CatDataCollector.MessageBox.ExportFileError", "Error Writing to Export File") + Environment.NewLine + mszFile,
                    szMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Chooses the writer from the extension of mszFile using a case-sensitive comparison.
        /// Exactly .csv goes to CSV, and .xls or .xlsx goes to the CSV-then-convert path followed
        /// by Excel column formatting. Any other extension is written as KML.
        /// </summary>
        public void Output()
        {
            try
            {
                CatDataEvent.CatDataEvent.OutputEventArgs args = new CatDataEvent.CatDataEvent.OutputEventArgs(mszFile);
                string szExtension = Path.GetExtension(mszFile);

                if (string.Compare(szExtension, ".csv") == 0)
                { OutputToCSV(this, args); }
                else if (string.Compare(szExtension, ".xls") == 0 || string.Compare(szExtension, ".xlsx") == 0)
                {
                    // Column formatting opens the finished workbook at mszFile, so it runs only
                    // after NewOutputToXLS has returned.
                    NewOutputToXLS(this, args);
                    ExcelDateFormatConversion(mszFile);
                }
                else
                { OutputToKML(this, args); }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.Output", ex);
            }
        }

        /// <summary>
        /// Opens the exported workbook in a hidden Excel instance with alerts off, so saving asks
        /// the user nothing. It formats whole columns by the header text in row 1 of the first
        /// sheet. Date and GPS Date get the current culture's short date pattern, Time its long
        /// time pattern, UTC two decimals, and the five signal columns one decimal.
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        private void ExcelDateFormatConversion(string szFileName)
        {
            try
            {
                var xlApp = new Microsoft.Office.Interop.Excel.Application();

                xlApp.Visible = false;
                xlApp.DisplayAlerts = false;
                Excel.Workbook wb = xlApp.Workbooks.Open(szFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // UsedRange covers only cells holding data, so the loop ends at the last header
                // column the CSV step wrote.
                Excel.Range last = ((Excel.Worksheet)wb.Sheets[1]).UsedRange;                          //Last used Sheet Range object

                int iSheetRowNo = 1;

                for (int iSheetColumnNo = 1; iSheetColumnNo <= last.Columns.Count; iSheetColumnNo++)
                {
                    Excel.Range oHeaderCell = last.Cells[iSheetRowNo, iSheetColumnNo] as Excel.Range;
                    // An empty header cell has a null Value2; the ToString call then throws, and
                    // the method leaves through the catch before the save.
                    string sColumnName = oHeaderCell.Value2.ToString();

                    // Format whole column by the header it carries
                    if (string.Compare(sColumnName, szDateColHdr, true) == 0 || string.Compare(sColumnName, szGPSDateColHdr, true) == 0)
                    {
                        oHeaderCell.EntireColumn.NumberFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                    }
                    else if (string.Compare(sColumnName, szTimeColHdr, true) == 0)
                    {
                        oHeaderCell.EntireColumn.NumberFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    }
                    else if (string.Compare(sColumnName, szUTCColHdr, true) == 0)
                    {
                        oHeaderCell.EntireColumn.NumberFormat = "0.00";
                    }
                    else if (string.Compare(sColumnName, szSignalStrengthColHdr, true) == 0 || string.Compare(sColumnName, szPowerColHdr, true) == 0 || string.Compare(sColumnName, szRadioColHdr, true) == 0 || string.Compare(sColumnName, szGenny33kHzColHdr, true) == 0 || string.Compare(sColumnName, szGennyHFColHdr, true) == 0)
                    {
                        oHeaderCell.EntireColumn.NumberFormat = "0.0";
                    }
                }

                // Save writes to the workbook's own path and format, so the .xls or .xlsx produced
                // earlier is updated in place.
                wb.Save();
                wb.Close();
                xlApp.Quit();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.ExcelDateFormatConversion", ex);
            }
        }

        /// <summary>
        /// Writes with the system default encoding and the current culture's list separator, so
        /// locales that use a semicolon get semicolon-separated files. The first line is Excel's
        /// sep= hint naming that separator. Only visible columns are written, in grid order, and
        /// only rows that are both visible and selected. Every field, the last one included, is
        /// followed by a separator.
        /// </summary>
        private void OutputToCSV(object source, CatDataEvent.CatDataEvent.OutputEventArgs e)
        {
            try
            {
                StreamWriter oStreamWriter = new StreamWriter(e.mszFile, false, Encoding.Default);

                oStreamWriter.WriteLine(string.Format("sep={0}", CultureInfo.CurrentCulture.TextInfo.ListSeparator));

                string szLine = string.Empty;
                for (int iColumn = 0; iColumn < mDataGridView.Columns.Count; iColumn++)
                {
                    if (mDataGridView.Columns[iColumn].Visible)
                    {
                        szLine = szLine.ToString() + ToCsvField(mDataGridView.Columns[iColumn].HeaderText) + CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                    }
                }
                oStreamWriter.WriteLine(szLine);

                string szProgress = string.Empty;
                int iRowCount = mDataGridView.RowCount;
                DateFormat eDateFormat = CatRegistry.Instance.GetDateFormat();
                // Progress text is updated on rows 0, 10, 20 and so on, counting all rows,
                // selected or not. With 25 rows the dialog shows 0/25, 10/25 and 20/25, then 25/25
                // after the loop.
                for (int iRow = 0; iRow < mDataGridView.RowCount; iRow++)
                {
                    if (iRow % 10 == 0)
                    {
                        szProgress = string.Format("{0}/{1}", iRow, iRowCount);
                        mPleaseWaitForm.SetText(szProgress);
                    }
                    if (mDataGridView.Rows[iRow].Visible && mDataGridView.Rows[iRow].Selected)
                    {
                        string szLogLine = string.Empty;
                        for (int iColumn = 0; iColumn < mDataGridView.Rows[iRow].Cells.Count; iColumn++)
                        {
                            if (mDataGridView.Columns[iColumn].Visible)
                            {
                                // Cell values are read as text; a DBNull cell, such as a Date that
                                // PopulateDataGrid left unset, becomes an empty string.
                                string szCellContents = mDataGridView.Rows[iRow].Cells[iColumn].Value.ToString();
                                // Need to isolate in case we are exporting date/time, remove time and format correctly
                                if (string.Compare(mDataGridView.Columns[iColumn].HeaderText, szDateColHdr, true) == 0)
                                {
                                    Date oDateColHrd = new Date();
                                    int ndx = szCellContents.IndexOf(" ");
                                    if (ndx > 0)
                                    {
                                        szCellContents = szCellContents.Substring(0, ndx);
                                    }
                                    // The text is parsed with the registry date format, the one
                                    // PopulateDataGrid wrote it in, and is then rewritten below
                                    // with the current culture's short date pattern. The CSV
                                    // therefore shows dates the way the user's culture expects.
                                    oDateColHrd.ConvertStringToDate(szCellContents, eDateFormat);

                                    // Year, Month and Day are cast to int for DateTime; values out
                                    // of range make this constructor throw, which ends the file
                                    // write in the catch below.
                                    DateTime dtDateColHrd = new DateTime((int)oDateColHrd.Year, (int)oDateColHrd.Month, (int)oDateColHrd.Day);

                                    szLogLine = szLogLine + dtDateColHrd.ToShortDateString() + CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                                }
								else
                                {
                                    szLogLine = szLogLine + ToCsvField(szCellContents) + CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                                }
                            }
                        }
                        
                        oStreamWriter.WriteLine(szLogLine);
                    }
                }
                // The final count is set after the loop, so the dialog ends at total/total even
                // when the row count is not a multiple of 10.
                szProgress = string.Format("{0}/{1}", iRowCount, iRowCount);
                mPleaseWaitForm.SetText(szProgress);
                oStreamWriter.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.OutputToCSV", ex);
            }
        }

        /// <summary>
        /// A value holding the list separator or a quote is quoted, with its quotes doubled, so that
        /// it stays in its own column.
        /// </summary>
        private static string ToCsvField(string szField)
        {
            // With a comma as separator, the value a,"b" becomes "a,""b""" with its inner quotes
            // doubled, while abc is returned unchanged.
            return szField.Contains(CultureInfo.CurrentCulture.TextInfo.ListSeparator) || szField.Contains("\"") ? "\"" + szField.Replace("\"", "\"\"") + "\"" : szField;
        }

        /// <summary>
        /// Writes the selected rows as CSV to a .tmp file beside the target, with the same base
        /// name. It passes that file to MSExcel.ReFormatCSV together with whether the target ends
        /// in .xls, then deletes the temporary file. OutputToCSV logs its own errors, so a failed
        /// CSV write still reaches the conversion call.
        /// </summary>
        private void NewOutputToXLS(object source, CatDataEvent.CatDataEvent.OutputEventArgs e)
        {
            try
            {
                string szTempFile = Path.ChangeExtension(e.mszFile, ".tmp");
                // Output as CSV first
                CatDataEvent.CatDataEvent.OutputEventArgs args = new CatDataEvent.CatDataEvent.OutputEventArgs(szTempFile);
                OutputToCSV(this, args);
                // Convert CSV to XLS/XLSX
                string szExtension = Path.GetExtension(e.mszFile);
                MSExcel.ReFormatCSV(szTempFile, (string.Compare(szExtension, ".xls") == 0)); 
                // Delete CSV, we want no extra files produced
                File.Delete(szTempFile);                                                                            
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.NewOutputToXls", ex);
            }
        }

        /// <summary>
        /// Reads the KML options from the registry and writes the style definitions. It then writes
        /// one Placemark per qualifying row inside a single Folder, and optionally a Path placemark
        /// joining every written point in grid order. Registry text goes through Convert.ToInt32
        /// and Convert.ToBoolean, so a value that is not a number or True/False throws and ends the
        /// export in the catch.
        /// </summary>
        private void OutputToKML(object source, CatDataEvent.CatDataEvent.OutputEventArgs e)
        {
            try
            {
                #region Get Values from Registry

                XmlTextWriter XMLwriter = new XmlTextWriter(e.mszFile, Encoding.UTF8);

                string szValue = string.Empty;
                CatRegistry.Instance.GetKmlFilterPrecision(ref szValue);
                // iHorizonalPrecision is the largest Horizontal Dilution kept and iMinSatellites
                // the smallest satellite count kept, while iSample keeps every iSample-th
                // filterable row. All three apply only when bMeasurePrecision is true.
                int iHorizonalPrecision = Convert.ToInt32(szValue);

                string szEnabled = string.Empty;
                CatRegistry.Instance.GetKmlFilterDataLogs(ref szEnabled);
                bool bMeasurePrecision = Convert.ToBoolean(szEnabled);

                string szSatellites = string.Empty;
                CatRegistry.Instance.GetKmlFilterSatellites(ref szSatellites);
                int iMinSatellites = Convert.ToInt32(szSatellites);

                string szSample = string.Empty;
                CatRegistry.Instance.GetKmlFilterSample(ref szSample);
                int iSample = Convert.ToInt32(szSample);

                string szLine = string.Empty;
                CatRegistry.Instance.GetKmlDisplayLine(ref szLine);
                bool bDisplayLineKML = Convert.ToBoolean(szLine);

                string szFilterData = string.Empty;
                // szFilterData decides which rows are special and bypass filtering; its values
                // NONE, DEPTH and WARNING are compared case-insensitively below.
                CatRegistry.Instance.GetKmlSpecialField(ref szFilterData);

                #endregion

                #region Write KML

                // Output is indented four spaces per level. The namespaces are written as ordinary
                // attributes named xmlns and xmlns:gx on the kml element.
                XMLwriter.Formatting = Formatting.Indented;
                XMLwriter.Indentation = 4;

                XMLwriter.WriteStartDocument();

                XMLwriter.WriteStartElement("kml");
                XMLwriter.WriteAttributeString("xmlns", mszKMLNamespace);
                XMLwriter.WriteAttributeString("xmlns:gx", mszKMLextNamespace);

                XMLwriter.WriteStartElement("Document");    // 1st level Element

                // The document name is the full path chosen in the dialog, not only the file name.
                XMLwriter.WriteElementString("name", e.mszFile);

                // Styles are written inside Document ahead of the Folder, so the styleUrl
                // references in each placemark point to ids defined in the same file.
                CreateKMLStyleMap(XMLwriter);

                XMLwriter.WriteStartElement("Folder");

                string szSort = string.Empty;
                // When szSort equals DATE, each placemark is named by its date and time. Any other
                // value numbers the placemarks 1, 2, 3 in the order they are written.
                CatRegistry.Instance.GetKmlLabelFormat(ref szSort);
                int iRowCount = 1;
                string szDate = string.Empty;
                string szLineKML = string.Empty;
                // iMeasurementNumber counts only rows that reach the sampling test, so special
                // rows and rows with an unlisted GPS Fix do not shift the sampling.
                int iMeasurementNumber = 0;


                // Get text from database, to compare to table data
                string szDepthNone = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.None", "NONE");
                string szDepthDisabled = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.Disabled", "DISABLED");
                string szDepthImperial = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.Imperial", "IMPERIAL");
                string szDepthMetric = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.Metric", "METRIC");
                // These use the same tag names and fallbacks that PopulateDataGrid stores in the
                // Depth column for sentinel depths, so a match here means the row has no measured
                // depth.
                string szDepthInvalid = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.Invalid", "INVALID");


                foreach (DataGridViewRow row in mDataGridView.Rows)
                {
                    if (!row.Selected) continue;


                    if (!row.Visible) continue;
                    // A row produces no placemark unless its GPS Fix text is exactly one of these
                    // eight names, compared case-sensitively.
                    if (string.Compare(row.Cells[szGPSFixColHdr].Value.ToString(), "GPS") != 0 && string.Compare(row.Cells[szGPSFixColHdr].Value.ToString(), "DGPS") != 0 && string.Compare(row.Cells[szGPSFixColHdr].Value.ToString(), "PPS") != 0 && string.Compare(row.Cells[szGPSFixColHdr].Value.ToString(), "KINEMATIC") != 0 && string.Compare(row.Cells[szGPSFixColHdr].Value.ToString(), "RTK") != 0 && string.Compare(row.Cells[szGPSFixColHdr].Value.ToString(), "ESTIMATED") != 0 && string.Compare(row.Cells[szGPSFixColHdr].Value.ToString(), "MANUAL") != 0 && string.Compare(row.Cells[szGPSFixColHdr].Value.ToString(), "SIMULATION") != 0) { continue; }

                    // Satellite count and dilution are converted before the filter decision
                    // because the filter compares them. A cell that cannot convert throws and ends
                    // the export.
                    int iNumberOfSatellites = Convert.ToInt32(row.Cells[szNumberOfSatellitesColHdr].Value);
                    float iHorizDilution = Convert.ToSingle(row.Cells[szHorizontalDilutionColHdr].Value);

                    bool bSpecialMeasure = false;
                    bool bApplyFilter = false;
                    // NONE makes every row ordinary and filterable. With DEPTH, a Depth text equal
                    // to one of the five sentinel labels is ordinary, and any other text, a
                    // measured value, makes the row special. With WARNING, a Swing Warning of YES
                    // makes it special. Any other setting leaves both flags false, so the row is
                    // never filtered and gets the ordinary pin.
                    if (string.Compare(szFilterData, "NONE", true) == 0)
                    {
                        bApplyFilter = true;
                    }
                    else if (string.Compare(szFilterData, "DEPTH", true) == 0)
                    {
                        string szDepth = row.Cells[szDepthColHdr].Value.ToString();

                        if (string.Compare(szDepth, szDepthNone, true) == 0 || string.Compare(szDepth, szDepthDisabled, true) == 0 || string.Compare(szDepth, szDepthImperial, true) == 0 || string.Compare(szDepth, szDepthMetric, true) == 0 || string.Compare(szDepth, szDepthInvalid, true) == 0)
                        {
                            bApplyFilter = true;
                        }
                        else
                        { bSpecialMeasure = true; }
                    }
                    else if (string.Compare(szFilterData, "WARNING", true) == 0)
                    {
                        if (string.Compare(row.Cells[szSwingWarningColHdr].Value.ToString(), "YES", true) == 0)
                        { bSpecialMeasure = true; }
                        else
                        {
                            bApplyFilter = true;
                        }
                    }

                    // Sampling counts filterable rows and keeps those whose count is a multiple of
                    // iSample: with iSample 3, the 3rd, 6th and 9th are kept. The counter advances
                    // even for rows then dropped by the satellite or dilution test, and an iSample
                    // of 0 makes the modulo throw.
                    if (bApplyFilter && bMeasurePrecision)
                    {
                        iMeasurementNumber++;
                        if (iMeasurementNumber % iSample != 0) continue;
                        // With iMinSatellites 4, a row with 3 satellites is dropped. With a
                        // precision of 2, a dilution of 2.5 is dropped and 2.0 is kept.
                        if (iMinSatellites > iNumberOfSatellites) continue;
                        if (iHorizDilution > iHorizonalPrecision) continue;
                    }

                    XMLwriter.WriteStartElement("Placemark");   // 2nd level Element

                    if (string.Compare(szSort, "DATE") == 0)
                    {
                        // Joins the Date and Time text as shown in the grid with a space; a null
                        // cell contributes an empty string through the null-conditional call.
                        szDate = row.Cells[szDateColHdr].Value?.ToString() + " " + row.Cells[szTimeColHdr].Value?.ToString();
                        XMLwriter.WriteElementString("name", szDate);
                    }
                    else
                    {
                        // iRowCount starts at 1 and advances only when a placemark is named this
                        // way.
                        XMLwriter.WriteElementString("name", iRowCount.ToString());
                        iRowCount++;
                    }

                    // Date, Time and Satellites are written as plain child elements of Placemark,
                    // alongside the description.
                    XMLwriter.WriteElementString("Date", row.Cells[szDateColHdr].Value.ToString());
                    XMLwriter.WriteElementString("Time", row.Cells[szTimeColHdr].Value.ToString());

                    XMLwriter.WriteElementString("Satellites", row.Cells[szNumberOfSatellitesColHdr].Value.ToString());

                    string description = string.Empty;
                    // The description is built as HTML or plain text according to the tag format
                    // option. It is written as CDATA so the writer does not escape its markup.
                    CreateKMLDescription(row, ref description);
                    XMLwriter.WriteStartElement("description");
                    XMLwriter.WriteCData(description);
                    XMLwriter.WriteEndElement();

                    // Set location in geo type
                    double latitude = double.Parse(row.Cells[szLatitudeColHdr].Value.ToString(), CultureInfo.CurrentCulture);
                    // Grid values were formatted with the current culture, including the n6 group
                    // separators for latitude and longitude, so they are parsed with that culture
                    // and rewritten with the invariant one. In a decimal-comma culture 12,345678
                    // becomes 12.345678, the form KML expects.
                    string sLat = latitude.ToString(CultureInfo.InvariantCulture);

                    double longitude = double.Parse(row.Cells[szLongitudeColHdr].Value.ToString(), CultureInfo.CurrentCulture);
                    string sLong = longitude.ToString(CultureInfo.InvariantCulture);

                    double altitude = double.Parse(row.Cells[szAltitudeColHdr].Value.ToString(), CultureInfo.CurrentCulture);
                    string sAlt = altitude.ToString(CultureInfo.InvariantCulture);

                    double oHeading = double.Parse(row.Cells[szHeadingColHdr].Value.ToString(), CultureInfo.CurrentCulture);
                    string sHeading = oHeading.ToString(CultureInfo.InvariantCulture);

                    // GPS
                    XMLwriter.WriteStartElement("LookAt");
                    XMLwriter.WriteElementString("latitude", sLat);
                    XMLwriter.WriteElementString("longitude", sLong);
                    XMLwriter.WriteElementString("altitude", sAlt);
                    // LookAt centres the view on the point with range 0, tilt 0 and the row's
                    // heading, and its altitude is taken relative to the ground.
                    XMLwriter.WriteElementString("range", "0.0");
                    XMLwriter.WriteElementString("tilt", "0");
                    XMLwriter.WriteElementString("heading", sHeading);
                    XMLwriter.WriteElementString("altitudeMode", "relativeToGround");
                    XMLwriter.WriteEndElement();

                    XMLwriter.WriteStartElement("Point");
                    // KML coordinates run longitude, latitude, altitude in that order. The same
                    // triple is appended, one per line, to szLineKML for the optional path.
                    string svalue = sLong + "," + sLat + "," + sAlt;
                    szLineKML = szLineKML + svalue + System.Environment.NewLine;
                    XMLwriter.WriteElementString("coordinates", svalue);
                    XMLwriter.WriteEndElement();

                    // Special rows use the msp_pushpin map and all others msn_pushpin;
                    // CreateKMLStyleMap defines both maps.
                    if (bSpecialMeasure)
                    { XMLwriter.WriteElementString("styleUrl", "#msp_pushpin"); }
                    else
                    { XMLwriter.WriteElementString("styleUrl", "#msn_pushpin"); }

                    XMLwriter.WriteEndElement();
                }

                // The path reuses every written point in grid order. It refers to s_linestyle,
                // which CreateKMLStyleMap writes only when this same Display Line option is on.
                if (bDisplayLineKML)
                {
                    XMLwriter.WriteStartElement("Placemark");

                    XMLwriter.WriteElementString("name", "Path");
                    XMLwriter.WriteElementString("styleUrl", "#s_linestyle");
                    XMLwriter.WriteStartElement("LineString");
                    XMLwriter.WriteElementString("tessellate", "1");
                    XMLwriter.WriteElementString("coordinates", szLineKML);
                    XMLwriter.WriteEndElement();

                    XMLwriter.WriteEndElement();
                }

                // The three end calls close Folder, Document and kml in that order, and
                // WriteEndDocument then closes anything still open.
                XMLwriter.WriteEndElement();    // End 2nd Element

                XMLwriter.WriteEndElement();    // End 1st Element
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndDocument();

                // Flush and Close push buffered output to the file and release it.
                XMLwriter.Flush();
                XMLwriter.Close();

                #endregion
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.OutputToKML", ex);
            }
        }

        /// <summary>
        /// Writes four Style elements, normal and highlight for both ordinary and special pins,
        /// plus an optional line style. Two StyleMap elements then pair them: msn_pushpin with
        /// sn_pushpin and sh_pushpin, msp_pushpin with snp_pushpin and shp_pushpin. Highlight
        /// styles add 0.2 to the icon and label scales. All registry values are read before
        /// writing, so a conversion failure ends the method before any Style is written.
        /// </summary>
        private void CreateKMLStyleMap(XmlTextWriter XMLwriter)
        {
            try
            {
                #region Icon and Label Values

                // szNumber is reused for each numeric registry value; each one is converted before
                // the next read overwrites it.
                string szNumber = string.Empty;

                // Icon Scale
                CatRegistry.Instance.GetKmlIconScale(ref szNumber);
                // Scales are stored in the registry as tenths, so a stored 12 gives 1.2 here and
                // 1.4 for the highlight style.
                float fValue = Convert.ToInt32(szNumber) / 10f;
                // Icon Colour
                string szIconNormalColour = GetIconNormalColour();
                string szIconHighlightColour = GetIconHighlightColour();

                // Special Scale
                CatRegistry.Instance.GetKmlSpecialScale(ref szNumber);
                float fSpecialValue = Convert.ToInt32(szNumber) / 10f;
                // Special Colour
                string szSpecialNormalColour = GetSpecialNormalColour();
                string szSpecialHighlightColour = GetSpecialHighlightColour();

                // Label Opacity
                CatRegistry.Instance.GetKmlLabelColourOpacity(ref szNumber);
                int iLabelOpacity = Convert.ToInt32(szNumber);
                // Label Scale
                CatRegistry.Instance.GetKmlLabelScale(ref szNumber);
                float fLabelValue = Convert.ToInt32(szNumber) / 10f;
                // Label Colour
                string szLabelNormalColour = GetLabelNormalColour();
                string szLabelHighlightColour = GetLabelHighlightColour();

                // Display Line
                string szDisplayLine = string.Empty;
                CatRegistry.Instance.GetKmlDisplayLine(ref szDisplayLine);
                bool bDisplayLine = Convert.ToBoolean(szDisplayLine);

                // Line Width
                CatRegistry.Instance.GetKmlLineWidth(ref szNumber);
                int iLineWidth = Convert.ToInt32(szNumber);
                // Line Colour
                string szLineColour = GetLineColour();

                // Icon Path
                string szIconPath = string.Empty;
                CatRegistry.Instance.GetKmlIconPath(ref szIconPath);

                // Begin Operating Mode - Special Path
                string szSpecialPath = string.Empty;
                CatRegistry.Instance.GetKmlSpecialPath(ref szSpecialPath);

                #endregion

                XMLwriter.WriteStartElement("Style");
                XMLwriter.WriteAttributeString("id", "sn_pushpin");
                XMLwriter.WriteStartElement("IconStyle");
                XMLwriter.WriteElementString("color", szIconNormalColour);
                // Scales go through the invariant culture so that no decimal comma appears in the
                // KML.
                XMLwriter.WriteElementString("scale", fValue.ToString(CultureInfo.InvariantCulture));
                XMLwriter.WriteStartElement("Icon");
                XMLwriter.WriteElementString("href", szIconPath);
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("hotspot");
                XMLwriter.WriteAttributeString("x", "20");
                XMLwriter.WriteAttributeString("y", "2");
                XMLwriter.WriteAttributeString("xunits", "pixels");
                XMLwriter.WriteAttributeString("yunits", "pixels");
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("LabelStyle");
                XMLwriter.WriteElementString("color", szLabelNormalColour);
                XMLwriter.WriteElementString("scale", fLabelValue.ToString(CultureInfo.InvariantCulture));
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();

                XMLwriter.WriteStartElement("Style");
                XMLwriter.WriteAttributeString("id", "sh_pushpin");
                XMLwriter.WriteStartElement("IconStyle");
                XMLwriter.WriteElementString("scale", (fValue + 0.2f).ToString(CultureInfo.InvariantCulture));
                XMLwriter.WriteElementString("color", szIconHighlightColour);
                XMLwriter.WriteStartElement("Icon");
                XMLwriter.WriteElementString("href", szIconPath);
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("hotspot");
                XMLwriter.WriteAttributeString("x", "20");
                XMLwriter.WriteAttributeString("y", "2");
                XMLwriter.WriteAttributeString("xunits", "pixels");
                XMLwriter.WriteAttributeString("yunits", "pixels");
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("LabelStyle");
                XMLwriter.WriteElementString("color", szLabelHighlightColour);
                XMLwriter.WriteElementString("scale", (fLabelValue + 0.2f).ToString(CultureInfo.InvariantCulture));
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();

                // The special styles use their own colours, scale and icon path, but share the
                // label colours and label scale of the ordinary pins.
                XMLwriter.WriteStartElement("Style");
                XMLwriter.WriteAttributeString("id", "snp_pushpin");
                XMLwriter.WriteStartElement("IconStyle");
                XMLwriter.WriteElementString("color", szSpecialNormalColour);
                XMLwriter.WriteElementString("scale", fSpecialValue.ToString(CultureInfo.InvariantCulture));
                XMLwriter.WriteStartElement("Icon");
                XMLwriter.WriteElementString("href", szSpecialPath);
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("hotspot");
                XMLwriter.WriteAttributeString("x", "20");
                XMLwriter.WriteAttributeString("y", "2");
                XMLwriter.WriteAttributeString("xunits", "pixels");
                XMLwriter.WriteAttributeString("yunits", "pixels");
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("LabelStyle");
                XMLwriter.WriteElementString("color", szLabelNormalColour);
                XMLwriter.WriteElementString("scale", fLabelValue.ToString(CultureInfo.InvariantCulture));
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();

                XMLwriter.WriteStartElement("Style");
                XMLwriter.WriteAttributeString("id", "shp_pushpin");
                XMLwriter.WriteStartElement("IconStyle");
                XMLwriter.WriteElementString("scale", (fSpecialValue + 0.2f).ToString(CultureInfo.InvariantCulture));
                XMLwriter.WriteElementString("color", szSpecialHighlightColour);
                XMLwriter.WriteStartElement("Icon");
                XMLwriter.WriteElementString("href", szSpecialPath);
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("hotspot");
                XMLwriter.WriteAttributeString("x", "20");
                XMLwriter.WriteAttributeString("y", "2");
                XMLwriter.WriteAttributeString("xunits", "pixels");
                XMLwriter.WriteAttributeString("yunits", "pixels");
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("LabelStyle");
                XMLwriter.WriteElementString("color", szLabelHighlightColour);
                XMLwriter.WriteElementString("scale", (fLabelValue + 0.2f).ToString(CultureInfo.InvariantCulture));
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();

                // s_linestyle is written only with Display Line on. Its LineStyle and PolyStyle
                // share one colour, and the width is the registry integer as written.
                if (bDisplayLine)
                {
                    XMLwriter.WriteStartElement("Style");
                    XMLwriter.WriteAttributeString("id", "s_linestyle");
                    XMLwriter.WriteStartElement("LineStyle");
                    XMLwriter.WriteElementString("color", szLineColour);
                    XMLwriter.WriteElementString("width", iLineWidth.ToString());
                    XMLwriter.WriteEndElement();
                    XMLwriter.WriteStartElement("PolyStyle");
                    XMLwriter.WriteElementString("color", szLineColour);
                    XMLwriter.WriteEndElement();
                    XMLwriter.WriteEndElement();
                }

                // Each StyleMap pairs a normal style and a highlight style by id; placemarks refer
                // to a map by its id prefixed with #.
                XMLwriter.WriteStartElement("StyleMap");
                XMLwriter.WriteAttributeString("id", "msn_pushpin");
                XMLwriter.WriteStartElement("Pair");
                XMLwriter.WriteElementString("key", "normal");
                XMLwriter.WriteElementString("styleUrl", "#sn_pushpin");
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("Pair");
                XMLwriter.WriteElementString("key", "highlight");
                XMLwriter.WriteElementString("styleUrl", "#sh_pushpin");
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();

                XMLwriter.WriteStartElement("StyleMap");
                XMLwriter.WriteAttributeString("id", "msp_pushpin");
                XMLwriter.WriteStartElement("Pair");
                XMLwriter.WriteElementString("key", "normal");
                XMLwriter.WriteElementString("styleUrl", "#snp_pushpin");
                XMLwriter.WriteEndElement();
                XMLwriter.WriteStartElement("Pair");
                XMLwriter.WriteElementString("key", "highlight");
                XMLwriter.WriteElementString("styleUrl", "#shp_pushpin");
                XMLwriter.WriteEndElement();
                XMLwriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.CreateKMLStyleMap", ex);
            }
        }

        /// <summary>
        /// Builds a KML colour in aabbggrr order from the three registry parts, always with full
        /// opacity: red 255, green 128, blue 0 gives ff0080ff. If a read or conversion fails, the
        /// opaque black default is returned. The x2 format pads to two digits but does not cap, so
        /// a value above 255 adds digits.
        /// </summary>
        private string GetIconNormalColour()
        {
            string szColour = "ff000000";

            try
            {
                string szValue = string.Empty;
                string szValue2 = string.Empty;
                string szValue3 = string.Empty;

                int iBlue = 0;
                int iGreen = 0;
                int iRed = 0;

                CatRegistry.Instance.GetKmlIconColourNormalRed(ref szValue);
                iRed = Convert.ToInt32(szValue);
                CatRegistry.Instance.GetKmlIconColourNormalGreen(ref szValue2);
                iGreen = Convert.ToInt32(szValue2);
                CatRegistry.Instance.GetKmlIconColourNormalBlue(ref szValue3);
                iBlue = Convert.ToInt32(szValue3);

                szColour = "ff" + iBlue.ToString("x2") + iGreen.ToString("x2") + iRed.ToString("x2");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.GetIconNormalColour", ex);
            }

            return (szColour);
        }

        /// <summary>
        /// Same aabbggrr construction and fallback as GetIconNormalColour, from the icon highlight
        /// registry values.
        /// </summary>
        private string GetIconHighlightColour()
        {
            string szColour = "ff000000";

            try
            {
                string szValue = string.Empty;
                string szValue2 = string.Empty;
                string szValue3 = string.Empty;

                int iBlue = 0;
                int iGreen = 0;
                int iRed = 0;

                CatRegistry.Instance.GetKmlIconColourHighlightRed(ref szValue);
                iRed = Convert.ToInt32(szValue);
                CatRegistry.Instance.GetKmlIconColourHighlightGreen(ref szValue2);
                iGreen = Convert.ToInt32(szValue2);
                CatRegistry.Instance.GetKmlIconColourHighlightBlue(ref szValue3);
                iBlue = Convert.ToInt32(szValue3);

                szColour = "ff" + iBlue.ToString("x2") + iGreen.ToString("x2") + iRed.ToString("x2");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.GetIconHighlightColour", ex);
            }

            return (szColour);
        }

        /// <summary>
        /// Same construction and fallback, from the special-pin normal colour values.
        /// </summary>
        private string GetSpecialNormalColour()
        {
            string szColour = "ff000000";

            try
            {
                string szValue = string.Empty;
                string szValue2 = string.Empty;
                string szValue3 = string.Empty;

                int iBlue = 0;
                int iGreen = 0;
                int iRed = 0;

                CatRegistry.Instance.GetKmlSpecialColourNormalRed(ref szValue);
                iRed = Convert.ToInt32(szValue);
                CatRegistry.Instance.GetKmlSpecialColourNormalGreen(ref szValue2);
                iGreen = Convert.ToInt32(szValue2);
                CatRegistry.Instance.GetKmlSpecialColourNormalBlue(ref szValue3);
                iBlue = Convert.ToInt32(szValue3);

                szColour = "ff" + iBlue.ToString("x2") + iGreen.ToString("x2") + iRed.ToString("x2");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.GetSpecialNormalColour", ex);
            }

            return (szColour);
        }

        /// <summary>
        /// Same construction and fallback, from the special-pin highlight colour values.
        /// </summary>
        private string GetSpecialHighlightColour()
        {
            string szColour = "ff000000";

            try
            {
                string szValue = string.Empty;
                string szValue2 = string.Empty;
                string szValue3 = string.Empty;

                int iBlue = 0;
                int iGreen = 0;
                int iRed = 0;

                CatRegistry.Instance.GetKmlSpecialColourHighlightRed(ref szValue);
                iRed = Convert.ToInt32(szValue);
                CatRegistry.Instance.GetKmlSpecialColourHighlightGreen(ref szValue2);
                iGreen = Convert.ToInt32(szValue2);
                CatRegistry.Instance.GetKmlSpecialColourHighlightBlue(ref szValue3);
                iBlue = Convert.ToInt32(szValue3);

                szColour = "ff" + iBlue.ToString("x2") + iGreen.ToString("x2") + iRed.ToString("x2");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.GetSpecialHighlightColour", ex);
            }

            return (szColour);
        }

        /// <summary>
        /// Same construction and fallback, from the label normal colour values.
        /// </summary>
        private string GetLabelNormalColour()
        {
            string szColour = "ff000000";

            try
            {
                string szValue = string.Empty;
                string szValue2 = string.Empty;
                string szValue3 = string.Empty;

                int iBlue = 0;
                int iGreen = 0;
                int iRed = 0;

                CatRegistry.Instance.GetKmlLabelColourNormalRed(ref szValue);
                iRed = Convert.ToInt32(szValue);
                CatRegistry.Instance.GetKmlLabelColourNormalGreen(ref szValue2);
                iGreen = Convert.ToInt32(szValue2);
                CatRegistry.Instance.GetKmlLabelColourNormalBlue(ref szValue3);
                iBlue = Convert.ToInt32(szValue3);

                szColour = "ff" + iBlue.ToString("x2") + iGreen.ToString("x2") + iRed.ToString("x2");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.GetLabelNormalColour", ex);
            }

            return (szColour);
        }

        /// <summary>
        /// Same construction and fallback, from the label highlight colour values.
        /// </summary>
        private string GetLabelHighlightColour()
        {
            string szColour = "ff000000";

            try
            {
                string szValue = string.Empty;
                string szValue2 = string.Empty;
                string szValue3 = string.Empty;

                int iBlue = 0;
                int iGreen = 0;
                int iRed = 0;

                CatRegistry.Instance.GetKmlLabelColourHighlightRed(ref szValue);
                iRed = Convert.ToInt32(szValue);
                CatRegistry.Instance.GetKmlLabelColourHighlightGreen(ref szValue2);
                iGreen = Convert.ToInt32(szValue2);
                CatRegistry.Instance.GetKmlLabelColourHighlightBlue(ref szValue3);
                iBlue = Convert.ToInt32(szValue3);

                szColour = "ff" + iBlue.ToString("x2") + iGreen.ToString("x2") + iRed.ToString("x2");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.GetLabelHighlightColour", ex);
            }

            return (szColour);
        }

        /// <summary>
        /// Same construction and fallback, from the path line colour values used by s_linestyle.
        /// </summary>
        private string GetLineColour()
        {
            string szColour = "ff000000";

            try
            {
                string szValue = string.Empty;
                string szValue2 = string.Empty;
                string szValue3 = string.Empty;

                int iBlue = 0;
                int iGreen = 0;
                int iRed = 0;

                CatRegistry.Instance.GetKmlLineColourRed(ref szValue);
                iRed = Convert.ToInt32(szValue);
                CatRegistry.Instance.GetKmlLineColourGreen(ref szValue2);
                iGreen = Convert.ToInt32(szValue2);
                CatRegistry.Instance.GetKmlLineColourBlue(ref szValue3);
                iBlue = Convert.ToInt32(szValue3);

                szColour = "ff" + iBlue.ToString("x2") + iGreen.ToString("x2") + iRed.ToString("x2");
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.GetLineColour", ex);
            }

            return (szColour);
        }

        /// <summary>
        /// Builds the balloon text for one row into szDescription. It opens with a header holding
        /// the serial number, then any non-blank log reference, plant number and free text lines, a
        /// blank line, and the date and time. When at least one data option is on, it adds a
        /// Logging Data header and one row per enabled option. If anything throws, the text built
        /// so far stays in szDescription.
        /// </summary>
        private void CreateKMLDescription(DataGridViewRow row, ref string szDescription)
        {
            try
            {
                // Get Filter Settings
                string szValue = string.Empty;
                string szFont = string.Empty;
                string szBackground = string.Empty;

                int iRed = 0;
                int iGreen = 0;
                int iBlue = 0;

                CatRegistry.Instance.GetKmlTagFormat(ref szValue);
                bool bHTML = string.Compare(szValue, "HTML") == 0;

                // Font Colour
                CatRegistry.Instance.GetKmlTagHeaderColourRed(ref szFont);
                // szFont, szBackground and szValue serve as scratch for the red, green and blue
                // parts of both colours. The tag format has already been read from szValue, so
                // overwriting it here is harmless.
                CatRegistry.Instance.GetKmlTagHeaderColourGreen(ref szBackground);
                CatRegistry.Instance.GetKmlTagHeaderColourBlue(ref szValue);

                iRed = Convert.ToInt32(szFont);
                iGreen = Convert.ToInt32(szBackground);
                iBlue = Convert.ToInt32(szValue);

                // HTML colours are RRGGBB in uppercase hex, unlike the aabbggrr strings of the
                // style methods; red 255, green 128, blue 0 gives FF8000.
                string szTableFont = iRed.ToString("X2") + iGreen.ToString("X2") + iBlue.ToString("X2");

                // Background Colour
                CatRegistry.Instance.GetKmlTagLocateDataColourRed(ref szFont);
                CatRegistry.Instance.GetKmlTagLocateDataColourGreen(ref szBackground);
                CatRegistry.Instance.GetKmlTagLocateDataColourBlue(ref szValue);

                iRed = Convert.ToInt32(szFont);
                iGreen = Convert.ToInt32(szBackground);
                iBlue = Convert.ToInt32(szValue);

                string szTableBackground = iRed.ToString("X2") + iGreen.ToString("X2") + iBlue.ToString("X2");

                CatRegistry.Instance.GetKmlDataLineSonde(ref szValue);
                bool bDataLineSonde = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataOperatingMode(ref szValue);
                bool bDataOperatingMode = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataSensitivityControl(ref szValue);
                bool bDataSensitivityControl = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataPowerSignal(ref szValue);
                bool bDataPowerSignal = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataRadioSignal(ref szValue);
                bool bDataRadioSignal = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataGenny33Signal(ref szValue);
                bool bDataGenny33Signal = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataGennyHFSignal(ref szValue);
                bool bDataGennyHFSignal = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataSignalStrength(ref szValue);
                bool bDataSignalStrength = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataDepth(ref szValue);
                bool bDataDepth = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataRTCUpdated(ref szValue);
                bool bDataRTCUpdated = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataDOPStatus(ref szValue);
                bool bDataDOPStatus = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataBatteryStatus(ref szValue);
                bool bDataBatteryStatus = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataBladeAngle(ref szValue);
                bool bDataBladeAngle = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataPaddleAngle(ref szValue);
                bool bDataPaddleAngle = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataTiltWarning(ref szValue);
                bool bDataTiltWarning = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataOverloadWarning(ref szValue);
                bool bDataOverloadWarning = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataUserWarning(ref szValue);
                bool bDataUserWarning = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataStrikeAlertWarning(ref szValue);
                bool bDataStrikeAlertWarning = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataPowerAudioIndicator(ref szValue);
                bool bDataPowerAudioIndicator = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataRadioAudioIndicator(ref szValue);
                bool bDataRadioAudioIndicator = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataGenny33AudioIndicator(ref szValue);
                bool bDataGenny33AudioIndicator = Convert.ToBoolean(szValue);
                CatRegistry.Instance.GetKmlDataGennyHFAudioIndicator(ref szValue);
                bool bDataGennyHFAudioIndicator = Convert.ToBoolean(szValue);

                // The unit text for the Depth row follows the current registry depth format.
                string szUnits = Depth.GetUnits(CatRegistry.Instance.GetDepthFormat());

                // The header uses the header colour and takes the serial number as its title.
                szDescription = CreateKMLHeader(bHTML, szTableFont, row.Cells[szSerialNumberColHdr].Value.ToString());

                string szLogReference = row.Cells[szLogReferenceColHdr].Value.ToString();
                // Blank or whitespace-only reference texts add no line.
                if (!string.IsNullOrEmpty(szLogReference.Trim()))
                { szDescription += szLogReference + Environment.NewLine; }
                string szPlantNumber = row.Cells[szPlantNumberColHdr].Value.ToString();
                if (!string.IsNullOrEmpty(szPlantNumber.Trim()))
                { szDescription += szPlantNumber + Environment.NewLine; }
                string szFreeText = row.Cells[szFreeTextColHdr].Value.ToString();
                if (!string.IsNullOrEmpty(szFreeText.Trim()))
                { szDescription += szFreeText + Environment.NewLine; }

                // A null Time cell adds nothing through the null-conditional call; Date is read
                // without one.
                string szLogDate = row.Cells[szDateColHdr].Value.ToString() + " " + row.Cells[szTimeColHdr].Value?.ToString() + Environment.NewLine;
                szDescription += Environment.NewLine;
                szDescription += szLogDate;

                if (bDataLineSonde || bDataOperatingMode || bDataSensitivityControl || bDataPowerSignal || bDataRadioSignal || bDataGenny33Signal || bDataGennyHFSignal || bDataSignalStrength || bDataDepth || bDataRTCUpdated || bDataDOPStatus || bDataBatteryStatus || bDataBladeAngle || bDataPaddleAngle || bDataTiltWarning || bDataOverloadWarning || bDataUserWarning || bDataStrikeAlertWarning || bDataPowerAudioIndicator || bDataRadioAudioIndicator || bDataGenny33AudioIndicator || bDataGennyHFAudioIndicator)
                {
                    szDescription += Environment.NewLine;

                    // The Logging Data header uses the data colour, which is also the name colour
                    // of every table row below.
                    szDescription += CreateKMLHeader(bHTML, szTableBackground, "Logging Data");
                    szDescription += Environment.NewLine;

                    szDescription += CreateKMLStartTable(bHTML);

                    if (bDataLineSonde)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Depth Mode", row.Cells[szDepthModeColHdr].Value.ToString(), ""); }

                    if (bDataOperatingMode)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Mode", row.Cells[szModeColHdr].Value.ToString(), ""); }

                    if (bDataSensitivityControl)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Sensitivity Control", row.Cells[szSensitivityControlColHdr].Value.ToString(), ""); }

                    if (bDataPowerSignal)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Power Signal", row.Cells[szPowerColHdr].Value.ToString(), ""); }

                    if (bDataRadioSignal)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Radio Signal", row.Cells[szRadioColHdr].Value.ToString(), ""); }

                    if (bDataGenny33Signal)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Genny 33 Signal", row.Cells[szGenny33kHzColHdr].Value.ToString(), ""); }

                    if (bDataGennyHFSignal)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Genny HF Signal", row.Cells[szGennyHFColHdr].Value.ToString(), ""); }

                    if (bDataSignalStrength)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Signal Strength", row.Cells[szSignalStrengthColHdr].Value.ToString(), ""); }

                    // Depth is the only row whose unit comes from the depth format, while the two
                    // angle rows use deg.
                    if (bDataDepth)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Depth", row.Cells[szDepthColHdr].Value.ToString(), szUnits); }

                    if (bDataRTCUpdated)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "RTC Updated", row.Cells[szRTCUpdatedColHdr].Value.ToString(), ""); }

                    if (bDataDOPStatus)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "DOP Status", row.Cells[szDOPStatusColHdr].Value.ToString(), ""); }

                    if (bDataBatteryStatus)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Battery Status", row.Cells[szBatteryStatusColHdr].Value.ToString(), ""); }

                    if (bDataBladeAngle)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Blade Angle", row.Cells[szBladeAngleColHdr].Value.ToString(), "deg"); }

                    if (bDataPaddleAngle)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Paddle Angle", row.Cells[szPaddleAngleColHdr].Value.ToString(), "deg"); }

                    // The Tilt Warning option shows the Swing Warning column, and the User Warning
                    // option shows the Warnings Disabled column.
                    if (bDataTiltWarning)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Swing Warning", row.Cells[szSwingWarningColHdr].Value.ToString(), ""); }

                    if (bDataOverloadWarning)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Overload Warning", row.Cells[szOverloadWarningColHdr].Value.ToString(), ""); }

                    if (bDataUserWarning)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "User Warning", row.Cells[szWarningsDisabledColHdr].Value.ToString(), ""); }

                    if (bDataStrikeAlertWarning)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Strike Alert Warning", row.Cells[szStrikeAlertWarningColHdr].Value.ToString(), ""); }

                    if (bDataPowerAudioIndicator)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Power Audio Indicator", row.Cells[szPowerAudioIndicatorColHdr].Value.ToString(), ""); }

                    if (bDataRadioAudioIndicator)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Radio Audio Indicator", row.Cells[szRadioAudioIndicatorColHdr].Value.ToString(), ""); }

                    if (bDataGenny33AudioIndicator)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Genny 33 Audio Indicator", row.Cells[szGenny33AudioIndicatorColHdr].Value.ToString(), ""); }

                    if (bDataGennyHFAudioIndicator)
                    { szDescription += CreateKMLTableRow(bHTML, szTableBackground, "Genny HF Audio Indicator", row.Cells[szGennyHFAudioIndicatorColHdr].Value.ToString(), ""); }

                    szDescription += CreateKMLEndTable(bHTML);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.CreateKMLDescription", ex);
            }
        }

        /// <summary>
        /// In HTML mode wraps the title in a coloured h3 inside a font tag; in plain mode returns
        /// the title alone. Both forms end with a new line.
        /// </summary>
        private string CreateKMLHeader(bool bHTML, string szFont, string szTitle)
        {
            try
            {
                string szHeader = string.Empty;

                if (bHTML)
                {
                    szHeader = "<font color=\"" + szFont + "\"><h3>"
                             + szTitle + "</h3></font>" + Environment.NewLine;
                }
                else
                {
                    szHeader = szTitle + Environment.NewLine;
                }

                return (szHeader);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.CreateKMLHeader", ex);
                return (string.Empty);
            }
        }

        /// <summary>
        /// Returns an opening table tag in HTML mode and an empty string in plain mode, where each
        /// row is already its own line.
        /// </summary>
        private string CreateKMLStartTable(bool bHTML)
        {
            try
            {
                string szTable = string.Empty;

                if (bHTML)
                {
                    szTable = "<table border=\"1\">" + Environment.NewLine;
                }

                return (szTable);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.CreateKMLStartTable", ex);
                return (string.Empty);
            }
        }

        /// <summary>
        /// Closing counterpart of CreateKMLStartTable, likewise empty in plain mode.
        /// </summary>
        private string CreateKMLEndTable(bool bHTML)
        {
            try
            {
                string szTable = string.Empty;

                if (bHTML)
                {
                    szTable = "</table>" + Environment.NewLine;
                }

                return (szTable);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.CreateKMLEndTable", ex);
                return (string.Empty);
            }
        }

        /// <summary>
        /// HTML mode gives a two-cell row with the name in the given colour, and plain mode gives
        /// name : value. Units are appended to the value with no space, so Blade Angle 12 with deg
        /// becomes Blade Angle : 12deg.
        /// </summary>
        private string CreateKMLTableRow(bool bHTML, string szFont, string szName, string szValue, string szUnits)
        {
            try
            {
                string szRow = string.Empty;

                if (bHTML)
                {
                    szRow = "<tr><td><font color=\"" + szFont + "\">"
                          + szName
                          + "</font></td><td>"
                          + szValue
                          + szUnits
                          + "</td></tr>" + Environment.NewLine;
                }
                else
                {
                    szRow = szName + " : "
                          + szValue
                          + szUnits + Environment.NewLine;
                }

                return (szRow);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.CreateKMLTableRow", ex);
                return (string.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Populate is called on the reused chooser instance before every opening.
        /// </summary>
        private void mFieldChooserToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                mFieldChooserForm.Populate();
                mFieldChooserForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.mFieldChooserToolStripButton_Click", ex);
            }
        }

        private void mFilterToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                mDataFilterForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.mApplyFilterToolStripMenuItem_Click", ex);
            }
        }

        private void mDisplayOptionsToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                mOptionsForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.mDisplayOptionsToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Rebuilds the shared table from scratch on the populate thread. It clears rows, columns
        /// and any sort, adds every column as a string, then reads each serial number's logging
        /// file for which a selection exists, adding one row per reading whose logged date is
        /// selected. ApplyFieldSelection then trims and orders the columns, and the row and column
        /// counts are stored for the status label and export menu. Loading stops once 200000
        /// readings have been counted.
        /// </summary>
        public void PopulateDataGrid()
        {
            try
            {
                DateFormat eDateFormat = CatRegistry.Instance.GetDateFormat();
                DepthFormat eDepthFormat = CatRegistry.Instance.GetDepthFormat();

                // Create our table
                CatDataTable.CatDataTable.Instance.mDataTable.Clear();
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Clear();
                // The sort is cleared as well, so the new rows are not ordered by a column from
                // the previous load that may no longer exist.
                CatDataTable.CatDataTable.Instance.mDataTable.DefaultView.Sort = string.Empty;

                // Every column is typed string, so the values assigned below are stored as text
                // and grid sorting is textual; 10.0 sorts before 9.0.
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szSerialNumberColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szVersionColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szLogReferenceColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szPlantNumberColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szFreeTextColHdr, typeof(string));
                // Date holds text in the registry date format, which the CSV and reference code
                // read back with that format.
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szDateColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szTimeColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szRTCUpdatedColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szDepthColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szSignalStrengthColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szPowerColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szRadioColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szGenny33kHzColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szGennyHFColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szSensitivityControlColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szModeColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szDepthModeColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szWarningsDisabledColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szSwingWarningColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szStrikeAlertWarningColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szBatteryStatusColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szDOPStatusColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szOverloadWarningColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szBladeAngleColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szPaddleAngleColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szPowerAudioIndicatorColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szRadioAudioIndicatorColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szGenny33AudioIndicatorColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szGennyHFAudioIndicatorColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szRegister1ColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szRegister2ColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szRegister3ColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szRegister4ColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szGPSDateColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szUTCColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szHorizontalDilutionColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szAltitudeColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szGeoidColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szDGPSTimeColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szDGPSIDColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szGeoidUnitsColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szGPSFixColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szNumberOfSatellitesColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szAltitudeUnitsColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szLatitudeColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szLongitudeColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szTimeReferenceColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szHeadingColHdr, typeof(string));
                CatDataTable.CatDataTable.Instance.mDataTable.Columns.Add(szGroundSpeedColHdr, typeof(string));


                // Get text from database, to add to table data
                string szDepthNone = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.None", "NONE");
                string szDepthDisabled = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.Disabled", "DISABLED");
                string szDepthImperial = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.Imperial", "IMPERIAL");
                string szDepthMetric = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.Metric", "METRIC");
                string szDepthInvalid = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.DepthMeasured.Invalid", "INVALID");

                // The time zone is the system zone whose display name equals the registry text;
                // with no match, the local zone is used.
                string szCurrentTimeZoneRegistry = string.Empty;
                CatRegistry.Instance.GetTimeZone(ref szCurrentTimeZoneRegistry);
                TimeZoneInfo szSystemTimeZone = TimeZoneInfo.Local;

                foreach (TimeZoneInfo info in TimeZoneInfo.GetSystemTimeZones())
                {
                    if (string.Compare(szCurrentTimeZoneRegistry, info.DisplayName) == 0)
                    {
                        szSystemTimeZone = info;
                        break;
                    }
                }

                // Get Filter Settings
                List<Selection> selections = new List<Selection>();
                // Each Selection pairs a serial number with the dates chosen for it. A file whose
                // serial has no Selection is skipped without being read.
                SelectionData.Read(ref selections);

                // Get the serial numbers
                string szProgress = string.Empty;
                string[] filenames = CatData.Instance.LoggingData.SerialNumberFiles();

                // zeroBased counts files from 1 for the progress text, while irow counts every
                // reading seen across all files and drives the 200000 cap.
                int zeroBased = 0;
                int itot = filenames.Length;
                int irow = 0;
                foreach (string filename in filenames)
                {
                    zeroBased++;
                    string szFileName = Path.GetFileNameWithoutExtension(filename);
                    // The serial number is two characters from index 3, a slash, then the rest
                    // from index 5, so a file named abc0712345 gives 07/12345. A name shorter than
                    // five characters makes Substring throw and ends the load.
                    string szSerialNumber = szFileName.Substring(3, 2) + "/" + szFileName.Substring(5, szFileName.Length - 5);

                    szProgress = string.Format("{0} {1}/{2}", szSerialNumber, zeroBased, itot);
                    mPleaseWaitForm.SetText(szProgress);
                    // The lookup compares each selection's SerialNumber against this
                    // slash-separated form.
                    Selection selection = selections.Find(item => item.SerialNumber == szSerialNumber);
                    if (selection != null)
                    {
                        // ReadLoggingFile loads the file into the shared CatData instance, whose
                        // UnitLoggingData list is walked next.
                        CatData.Instance.ReadLoggingFile(filename);

                        int iindex = 0;
                        int iloggingunitstot = CatData.Instance.LoggingData.UnitLoggingData.Count;
                        
                        foreach (UnitLoggingData unitLog in CatData.Instance.LoggingData.UnitLoggingData)
                        {
                            // iindex and irow advance before the skip checks, so readings that are
                            // null, undated or not selected still count toward progress and toward
                            // the 200000 cap.
                            iindex++;
                            irow++;
                            // Progress updates on every 10th reading of a file, for example
                            // 07/12345 3/8 - 40/512.
                            if (iindex % 10 == 0)
                            {
                                szProgress = string.Format("{0} {1}/{2} - {3}/{4}", szSerialNumber, zeroBased, itot, iindex, iloggingunitstot);
                                mPleaseWaitForm.SetText(szProgress);
                            }

                            if (unitLog == null) continue;

                            // A reading is dropped only when both the RTC date and the RTC time
                            // are invalid; one valid part is enough to keep it.
                            if (!unitLog.LocatorData.DateRTC.IsValid() && !unitLog.LocatorData.TimeRTC.IsValid()) continue;

                            // GPS Date is taken as logged, with no zone conversion, while the RTC
                            // date and time are converted into the chosen zone for the Date and
                            // Time columns.
                            Date gpsDate = new Date(unitLog.GpsData.Day, unitLog.GpsData.Month, (short)unitLog.GpsData.Year);
                            Date locDate = new Date(unitLog.LocatorData.DateRTC.Day, unitLog.LocatorData.DateRTC.Month, unitLog.LocatorData.DateRTC.Year);

                            Date outDate = new Date();
                            Time outTime = new Time();
                            // ConvertUTCtoTZ fills outDate and outTime;
                            // PopulateDataGridWithReference reverses this with ConvertTZtoUTC.
                            Utilities.ConvertUTCtoTZ(unitLog.LocatorData.DateRTC, unitLog.LocatorData.TimeRTC, szSystemTimeZone, ref outDate, ref outTime);

                            string szDateTimeString = outDate.ConvertDateToString(eDateFormat);
                            // The filter uses the date as logged on the device, in DDMMYY form
                            // (the form every writer of the selection stores), before any
                            // time-zone conversion. A reading whose converted date falls on
                            // the neighbouring day is still kept or dropped by its logged date.
                            if (!selection.Dates.Contains(unitLog.LocatorData.DateRTC.ConvertDateToString(DateFormat.DDMMYY)))
                            {
                                continue;
                            }

                            DataRow oRow = CatDataTable.CatDataTable.Instance.mDataTable.NewRow();
                            oRow[szSerialNumberColHdr] = szSerialNumber;
                            oRow[szVersionColHdr] = unitLog.Schema.ToString();
                            oRow[szLogReferenceColHdr] = unitLog.UserData.Description;
                            oRow[szPlantNumberColHdr] = unitLog.UserData.PlantNumber;
                            oRow[szFreeTextColHdr] = unitLog.UserData.FreeText;
                            // Insure no exception is thrown when date invalid
                            if (!string.IsNullOrEmpty(szDateTimeString))
                            {
                                oRow[szDateColHdr] = szDateTimeString;
                            }
                            // Time always displayed even for invalid date and time
                            oRow[szTimeColHdr] = outTime.AsString();


                            oRow[szRTCUpdatedColHdr] = unitLog.LocatorData.RTCUpdated;

                            // Depth codes map to labels: 0 or 65535 to NONE, 65534 to DISABLED,
                            // 65533 to IMPERIAL, 65532 to METRIC and 19999 to INVALID. Any other
                            // value is formatted to two decimals and converted to the registry
                            // depth format. The DEPTH option in OutputToKML treats these five
                            // labels as no measured depth.
                            if (unitLog.LocatorData.Depth == 0 || unitLog.LocatorData.Depth == 65535)
                            { oRow[szDepthColHdr] = szDepthNone; }
                            else if (unitLog.LocatorData.Depth == 65534)
                            { oRow[szDepthColHdr] = szDepthDisabled; }
                            else if (unitLog.LocatorData.Depth == 65533)
                            { oRow[szDepthColHdr] = szDepthImperial; }
                            else if (unitLog.LocatorData.Depth == 65532)
                            { oRow[szDepthColHdr] = szDepthMetric; }
                            else if (unitLog.LocatorData.Depth == 19999)
                            { oRow[szDepthColHdr] = szDepthInvalid; }
                            else
                            { oRow[szDepthColHdr] = Depth.ConvertToDepthFormat(unitLog.LocatorData.Depth.ToString("0.00"), eDepthFormat); }

                            // Signal values are scaled by 100 and kept to one decimal, so 0.456 is
                            // stored as 45.6, while Sensitivity Control keeps two decimals and
                            // stores 45.60. ExcelDateFormatConversion later gives five of these
                            // columns a 0.0 number format.
                            oRow[szSignalStrengthColHdr] = (unitLog.LocatorData.SignalStrength * 100).ToString("0.0");
                            oRow[szPowerColHdr] = (unitLog.LocatorData.PowerSignal * 100).ToString("0.0");
                            oRow[szRadioColHdr] = (unitLog.LocatorData.RadioSignal * 100).ToString("0.0");
                            oRow[szGenny33kHzColHdr] = (unitLog.LocatorData.Genny33Signal * 100).ToString("0.0");
                            oRow[szGennyHFColHdr] = (unitLog.LocatorData.GennyHFSignal * 100).ToString("0.0");
                            oRow[szSensitivityControlColHdr] = (unitLog.LocatorData.SensitivityControl * 100).ToString("0.00");
                            oRow[szModeColHdr] = unitLog.LocatorData.OperatingMode;
                            oRow[szDepthModeColHdr] = unitLog.LocatorData.LineSondeDepth;
                            oRow[szWarningsDisabledColHdr] = unitLog.LocatorData.UserStrikeAlert;
                            oRow[szSwingWarningColHdr] = unitLog.LocatorData.SwingWarningRaised;
                            oRow[szStrikeAlertWarningColHdr] = unitLog.LocatorData.StrikeAlertWarningRaised;
                            oRow[szBatteryStatusColHdr] = unitLog.LocatorData.BatteryStatus;
                            oRow[szDOPStatusColHdr] = unitLog.LocatorData.DOPStatus;
                            oRow[szOverloadWarningColHdr] = unitLog.LocatorData.OverloadWarning;
                            oRow[szBladeAngleColHdr] = unitLog.LocatorData.BladeAngle;
                            oRow[szPaddleAngleColHdr] = unitLog.LocatorData.PaddleAngle;
                            oRow[szPowerAudioIndicatorColHdr] = unitLog.LocatorData.PowerAudioIndicator;
                            oRow[szRadioAudioIndicatorColHdr] = unitLog.LocatorData.RadioAudioIndicator;
                            oRow[szGenny33AudioIndicatorColHdr] = unitLog.LocatorData.Genny33AudioIndicator;
                            oRow[szGennyHFAudioIndicatorColHdr] = unitLog.LocatorData.GennyHFAudioIndicator;

                            oRow[szRegister1ColHdr] = unitLog.LocatorData.Register1.ToString();
                            oRow[szRegister2ColHdr] = unitLog.LocatorData.Register2.ToString();
                            oRow[szRegister3ColHdr] = unitLog.LocatorData.Register3.ToString();
                            oRow[szRegister4ColHdr] = unitLog.LocatorData.Register4.ToString();

                            szDateTimeString = gpsDate.ConvertDateToString(eDateFormat);

                            // Insure no exception is thrown when date invalid
                            if (!string.IsNullOrEmpty(szDateTimeString))
                            {
                                oRow[szGPSDateColHdr] = szDateTimeString;
                            }
                            // Numbers are formatted with the current culture. Latitude and
                            // longitude use n6, which adds group separators and six decimals, and
                            // OutputToKML parses them back with the same culture.
                            oRow[szUTCColHdr] = unitLog.GpsData.UTC.ToString("0.00");
                            oRow[szHorizontalDilutionColHdr] = unitLog.GpsData.HorizontalDilution.ToString("0.00");
                            oRow[szAltitudeColHdr] = unitLog.GpsData.Altitude.ToString("0.00");
                            oRow[szGeoidColHdr] = unitLog.GpsData.GeoID.ToString("0.00");
                            oRow[szDGPSTimeColHdr] = unitLog.GpsData.DGPSTime;
                            oRow[szDGPSIDColHdr] = unitLog.GpsData.DGPSID;
                            // The cast values are stored in string columns; the GPS Fix text is
                            // what SetExportButtons and OutputToKML compare against fix names.
                            oRow[szGeoidUnitsColHdr] = (eGeoidUnits)unitLog.GpsData.GeoIDUnits;
                            oRow[szGPSFixColHdr] = (eGpsFix)unitLog.GpsData.GPSFix;
                            oRow[szNumberOfSatellitesColHdr] = unitLog.GpsData.NumberSatellites;
                            // ToAltitudeUnits turns the unit code into METRES or INVALID.
                            oRow[szAltitudeUnitsColHdr] = ToAltitudeUnits(unitLog.GpsData.AltitudeUnits);
                            oRow[szLatitudeColHdr] = unitLog.GpsData.Latitude.ToString("n6");
                            oRow[szLongitudeColHdr] = unitLog.GpsData.Longitude.ToString("n6");
                            oRow[szTimeReferenceColHdr] = (eTimeReference)unitLog.GpsData.TimeReference;
                            oRow[szHeadingColHdr] = unitLog.GpsData.Heading.ToString("0.00");
                            oRow[szGroundSpeedColHdr] = unitLog.GpsData.GroundSpeed.ToString("0.00");
                            CatDataTable.CatDataTable.Instance.mDataTable.Rows.Add(oRow);

                            // This inner break runs only after a row is added, so readings skipped
                            // with continue pass it. The check after each file ends the whole load
                            // and shows the message once the count reaches 200000.
                            if (irow >= 200000) break;
                        }
                    }
                    if (irow >= 200000)
                    {
                        string szMessageCaption = LanguageData.Instance.GetTagFromName("CatDataCollector.MessageBox.Text", "C.A.T Data Collector");
                        szProgress = LanguageData.Instance.GetTagFromName("CatDataCollector.MessageBox.MaximumRecordCount", "Maximum Record Count (200000) Exceeded");
                        MessageBox.Show(szProgress, szMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                }

                // Modify the tables items depending on the field selection
                ApplyFieldSelection();

                // Counts are taken after field selection, so the column count in the status label
                // is the number of fields shown. SetExportButtons bases its No Data test on this
                // row count.
                CatDataTable.CatDataTable.Instance.mRows = CatDataTable.CatDataTable.Instance.mDataTable.Rows.Count;
                CatDataTable.CatDataTable.Instance.mColumns = CatDataTable.CatDataTable.Instance.mDataTable.Columns.Count;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.PopulateDataGrid", ex);
            }
        }

        /// <summary>
        /// Writes the confirmed reference, plant number and free text back into the logging files
        /// for the selected visible rows and mirrors them in the grid, then reloads with
        /// PopulateDataGrid. Consecutive selected rows of one serial number are collected as UTC
        /// date and time pairs. Each group is written with one read-update-write of that serial's
        /// file when the serial changes, and the last group once more at the end. Rows of one
        /// serial split by another serial cause separate writes of the same file.
        /// </summary>
        public void PopulateDataGridWithReference()
        {
            try
            {
                // Same registry zone lookup as PopulateDataGrid, so converting back uses the zone
                // the grid was built with, provided that setting has not changed since.
                string szCurrentTimeZoneRegistry = string.Empty;
                CatRegistry.Instance.GetTimeZone(ref szCurrentTimeZoneRegistry);
                TimeZoneInfo szSystemTimeZone = TimeZoneInfo.Local;

                foreach (TimeZoneInfo info in TimeZoneInfo.GetSystemTimeZones())
                {
                    if (string.Compare(szCurrentTimeZoneRegistry, info.DisplayName) == 0)
                    {
                        szSystemTimeZone = info;
                        break;
                    }
                }

                List<Tuple<Date, string>> oDateTimePairs = new List<Tuple<Date, string>>();

                DateFormat eDateFormat = CatRegistry.Instance.GetDateFormat();

                string szSerialNumber = string.Empty;
                foreach (DataGridViewRow row in mDataGridView.Rows)
                {
                    if (!row.Selected) continue;
                    if (!row.Visible) continue;

                    // Products may have been interleaved, so if first time through, serial number is still empty
                    if (string.IsNullOrEmpty(szSerialNumber))
                    { szSerialNumber = row.Cells[szSerialNumberColHdr].Value.ToString(); }

                    // Only the part before any first space is parsed, using the registry date
                    // format the Date column is written in.
                    string szDateColumn = row.Cells[szDateColHdr].Value.ToString();
                    int ndx = szDateColumn.IndexOf(" ");
                    if (ndx > 0)
                    {
                        szDateColumn = szDateColumn.Substring(0, ndx);
                    }
                    Date oDateColHdr = new Date();
                    oDateColHdr.ConvertStringToDate(szDateColumn, eDateFormat);

                    // Time must be h:m:s with each part fitting a byte; fewer than three parts or
                    // a non-number throws. Because the catch is outside the loop, files already
                    // written stay written and the reload is skipped.
                    string[] szTime = row.Cells[szTimeColHdr].Value.ToString().Split(':');
                    Time oTimeColHdr = new Time(System.Convert.ToByte(szTime[0]), System.Convert.ToByte(szTime[1]), System.Convert.ToByte(szTime[2]));

                    Date outDate = new Date();
                    Time outTime = new Time();
                    // Converting the displayed local date and time back to UTC recovers the RTC
                    // values PopulateDataGrid started from, and these pairs are what
                    // UpdateLogReference receives.
                    Utilities.ConvertTZtoUTC(oDateColHdr, oTimeColHdr, szSystemTimeZone, ref outDate, ref outTime);

                    if (szSerialNumber == row.Cells[szSerialNumberColHdr].Value.ToString())
                    {
                        // Accumulate date and UTC time components for target units
                        oDateTimePairs.Add(Tuple.Create(outDate, outTime.AsString()));
                        // Preview, so take from the form; the grid is changed on its own thread
                        Invoke(new MethodInvoker(() =>
                        {
                            row.Cells[szLogReferenceColHdr].Value = mszReference;
                            row.Cells[szPlantNumberColHdr].Value = mszPlantNumber;
                            row.Cells[szFreeTextColHdr].Value = mszFreeText;
                        }));
                    }
                    else
                    {
                        // Load, amend and save target file
                        if (oDateTimePairs.Count > 0)
                        {
                            // The previous serial's file is read, updated with its collected pairs
                            // and written back, and then the current row starts a new group for
                            // its own serial.
                            string filename = CatLoggingData.FileName(szSerialNumber);
                            CatLoggingData oLoggingData = new CatLoggingData();
                            CatLoggingData.Read(filename, ref oLoggingData);
                            oLoggingData.UpdateLogReference(oDateTimePairs, mszReference, mszPlantNumber, mszFreeText);
                            oLoggingData.Write(filename);

                            // Completed writes to previous input index
                            oDateTimePairs.Clear();
                            szSerialNumber = row.Cells[szSerialNumberColHdr].Value.ToString();
                            oDateTimePairs.Add(Tuple.Create(outDate, outTime.AsString()));
                            Invoke(new MethodInvoker(() =>
                            {
                                row.Cells[szLogReferenceColHdr].Value = mszReference;
                                row.Cells[szPlantNumberColHdr].Value = mszPlantNumber;
                                row.Cells[szFreeTextColHdr].Value = mszFreeText;
                            }));
                        }
                    }
                }

                // Process remaining before exit this Thread
                if (oDateTimePairs.Count > 0)
                {
                    // The last group is written here, since the loop writes a group only when a
                    // row of another serial follows it.
                    string filename = CatLoggingData.FileName(szSerialNumber);
                    CatLoggingData oLoggingData = new CatLoggingData();
                    CatLoggingData.Read(filename, ref oLoggingData);
                    oLoggingData.UpdateLogReference(oDateTimePairs, mszReference, mszPlantNumber, mszFreeText);
                    oLoggingData.Write(filename);
                    oDateTimePairs.Clear();
                }

                // The grid is unbound and cleared on the UI thread before the reload, because
                // PopulateDataGrid rebuilds the shared table from this worker thread.
                Invoke(new MethodInvoker(() =>
                {
                    this.mDataGridView.DataSource = null;
                    this.mDataGridView.Rows.Clear();
                }));
                PopulateDataGrid();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.PopulateDataGridWithReference", ex);
            }
        }

        /// <summary>
        /// Only code 1 maps to METRES; every other value, zero included, gives INVALID.
        /// </summary>
        public static string ToAltitudeUnits(uint nValue)
        {
            try
            {
                string szValue = "INVALID";
                // Type can only be 1-metre here because 2-centimetre cannot reach us to here
                if (nValue == 1)
                {
                    szValue = "METRES";
                }
                return (szValue);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.ToAltitudeUnits", ex);
                return ("INVALID");
            }
        }

        /// <summary>
        /// Removes every table column whose name is not in the visible field list, then moves the
        /// visible fields into display order with SetOrdinal. Nothing changes when there are no
        /// visible fields, no columns or no rows, so an empty load keeps all its columns.
        /// </summary>
        public void ApplyFieldSelection()
        {
            try
            {
                List<string> listVisibleFields = new List<string>();

                DataCollectionData.DataCollectionData.Instance.GetVisibleFields(ref listVisibleFields);

                int nFields = listVisibleFields.Count;

                if (nFields == 0 ||
                    CatDataTable.CatDataTable.Instance.mDataTable.Columns.Count == 0 ||
                    CatDataTable.CatDataTable.Instance.mDataTable.Rows.Count == 0)
                {
                    return;
                }

                //Remove columns not on selected list
                List<DataColumn> listRemoveList = new List<DataColumn>();
                foreach (DataColumn oDataColumn in CatDataTable.CatDataTable.Instance.mDataTable.Columns)
                {
                    string name = oDataColumn.ColumnName;
                    // Any column whose name starts with Depth Measured is checked under that exact
                    // name, so a longer variant is kept when Depth Measured is visible.
                    if (name.StartsWith("Depth Measured"))
                    {
                        name = "Depth Measured";
                    }

                    if (!listVisibleFields.Contains(name))
                    {
                        listRemoveList.Add(oDataColumn);
                    }
                }

                //Remove columns not in list
                foreach (DataColumn oDataColumn in listRemoveList)
                {
                    // Removal happens after the scan because a collection cannot be changed while
                    // foreach walks it.
                    CatDataTable.CatDataTable.Instance.mDataTable.Columns.Remove(oDataColumn);
                }
                listRemoveList.Clear();

                // Display indexes are placed from 0 upward, so setting each ordinal in turn leaves
                // field i at position i; three visible fields end at positions 0, 1 and 2.
                for (int iIndex = 0; iIndex < nFields; iIndex++)
                {
                    string szName = DataCollectionData.DataCollectionData.Instance.GetNameFromDisplayIndex(iIndex);
                    // Set Order of Display
                    CatDataTable.CatDataTable.Instance.mDataTable.Columns[szName].SetOrdinal(iIndex);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.ApplyFieldSelection", ex);
            }
        }

        /// <summary>
        /// Shows rows x columns from the shared counts, for example 1250 x 12.
        /// </summary>
        public void SetRowColumnLabels()
        {
            try
            {
                mLogCellsToolStripStatusLabel.Text = CatDataTable.CatDataTable.Instance.mRows.ToString() + " x " + CatDataTable.CatDataTable.Instance.mColumns.ToString();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.SetRowColumnLabels", ex);
            }
        }

        /// <summary>
        /// Moving the mouse over the form or its toolbar focuses the form, so the shortcuts in
        /// CatDataForm_KeyDown work without a click first.
        /// </summary>
        private void CatDataForm_MouseEnter(object sender, EventArgs e)
        {
            Focus();
        }

        private void mToolStrip_MouseEnter(object sender, EventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// With KeyPreview on, the form sees keys before its controls. Ctrl+F2 opens help for the
        /// form's Tag and Ctrl+F3 shows the Tag text, and both mark the key handled.
        /// </summary>
        private void CatDataForm_KeyDown(object sender, KeyEventArgs e)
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
                        MessageBox.Show(Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.CatDataForm_KeyDown", ex);
            }
        }

        /// <summary>
        /// A new KML options form is created on each click, rather than reused like the other
        /// dialogs.
        /// </summary>
        private void mKmlOptionsToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                KMLOptionsForm koForm = new KMLOptionsForm();
                koForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.mKmlOptionsToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Hides the drop-down and stores the three texts that PopulateDataGridWithReference reads
        /// on the worker. Only then does it start the reference thread, so the worker sees the new
        /// values.
        /// </summary>
        private void ReferenceToolStripDropDownOKEvent(object sender, CatDataEvent.CatDataEvent.ReferenceEventArgs e)
        {
            try
            {
                mReferenceToolStripDropDownButton.HideDropDown();
                mszReference = e.mszReference;
                mszPlantNumber = e.mszPlantNumber;
                mszFreeText = e.mszFreeText;
                RunReferenceThread();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.ReferenceToolStripDropDownOKEvent", ex);
            }

        }

        /// <summary>
        /// Pre-fills the reference control from the first selected row. With no selected row,
        /// SelectedRows[0] throws and the exception is logged.
        /// </summary>
        private void mReferenceToolStripDropDownButton_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                mReferenceControl.Set(mDataGridView.SelectedRows[0].Cells[szLogReferenceColHdr].Value.ToString(),
                                      mDataGridView.SelectedRows[0].Cells[szPlantNumberColHdr].Value.ToString(),
                                      mDataGridView.SelectedRows[0].Cells[szFreeTextColHdr].Value.ToString()
                                      );
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.mReferenceToolStripDropDownButton_DropDownOpening", ex);
            }
        }

        /// <summary>
        /// Focus moves into the control once the drop-down is shown, so typing goes straight into
        /// it.
        /// </summary>
        private void mReferenceToolStripDropDownButton_DropDownOpened(object sender, EventArgs e)
        {
            mReferenceControl.SetFocus();
        }

        /// <summary>
        /// Runs on every selection change. Both buttons show the selected row count, for example
        /// Export (3), and the export menu is re-evaluated because KML availability depends on
        /// which rows are selected.
        /// </summary>
        private void mDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                mReferenceToolStripDropDownButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ReferenceToolStripDropDownButton.Text", "Reference") + " (" + mDataGridView.SelectedRows.Count.ToString() + ")";
                mExportToolStripDropDownButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.CatDataForm.ExportToolStripDropDownButton.ToolTipText", "Export") + " (" + mDataGridView.SelectedRows.Count.ToString() + ")";
                SetExportButtons();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("CatDataForm.mDataGridView_SelectionChanged", ex);
            }
        }
    }
}
