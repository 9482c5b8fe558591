using System.Windows.Forms;

namespace CatManager.SoftwareForm
{
    partial class SoftwareForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mClockPanel = new System.Windows.Forms.Panel();
            this.mClockLabel = new System.Windows.Forms.Label();
            this.mCalibrationTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mCalibrationEndDateLabel = new System.Windows.Forms.Label();
            this.mCalSafeDateValueLabel = new System.Windows.Forms.Label();
            this.mCalSafeDateLabel = new System.Windows.Forms.Label();
            this.mCalibrationStartDateValueLabel = new System.Windows.Forms.Label();
            this.mCalibrationStartDateLabel = new System.Windows.Forms.Label();
            this.mCalibrationEndDateValueLabel = new System.Windows.Forms.Label();
            this.mCalibrationPanel = new System.Windows.Forms.Panel();
            this.mCalibrationLabel = new System.Windows.Forms.Label();
            this.mSoftwareTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mAvilableSoftwareValueLabel = new System.Windows.Forms.Label();
            this.mAvailableSoftwareLabel = new System.Windows.Forms.Label();
            this.mCurrentSoftwareValueLabel = new System.Windows.Forms.Label();
            this.mCurrentSoftwareLabel = new System.Windows.Forms.Label();
            this.mSoftwarePanel = new System.Windows.Forms.Panel();
            this.mSoftwareLabel = new System.Windows.Forms.Label();
            this.mConfigurationPanel = new System.Windows.Forms.Panel();
            this.mConfigurationLabel = new System.Windows.Forms.Label();
            this.mConfigurationTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mGpsRemainOnValueLabel = new System.Windows.Forms.Label();
            this.mGpsLockSeekValueLabel = new System.Windows.Forms.Label();
            this.mGpsLockSeekLabel = new System.Windows.Forms.Label();
            this.mPowerFrequencyLabel = new System.Windows.Forms.Label();
            this.mPowerFrequencyValueLabel = new System.Windows.Forms.Label();
            this.mDataLoggingLabel = new System.Windows.Forms.Label();
            this.mDataLoggingValueLabel = new System.Windows.Forms.Label();
            this.mStrikeAlertLabel = new System.Windows.Forms.Label();
            this.mStrikeAlertValueLabel = new System.Windows.Forms.Label();
            this.mDepthUnitsLabel = new System.Windows.Forms.Label();
            this.mDepthUnitsValueLabel = new System.Windows.Forms.Label();
            this.mCalSafeLabel = new System.Windows.Forms.Label();
            this.mCalSafeValueLabel = new System.Windows.Forms.Label();
            this.mSwingWarningLabel = new System.Windows.Forms.Label();
            this.mSwingWarningValueLabel = new System.Windows.Forms.Label();
            this.mBluetoothLabel = new System.Windows.Forms.Label();
            this.mBluetoothValueLabel = new System.Windows.Forms.Label();
            this.mGpsLabel = new System.Windows.Forms.Label();
            this.mGpsValueLabel = new System.Windows.Forms.Label();
            this.mGpsRemainOnLabel = new System.Windows.Forms.Label();
            this.mClockCatLabel = new System.Windows.Forms.Label();
            this.mClockCatValueLabel = new System.Windows.Forms.Label();
            this.mClockTimeServerLabel = new System.Windows.Forms.Label();
            this.mClockTimeServerValueLabel = new System.Windows.Forms.Label();
            this.mClockTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mDownloadToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mToolStrip.SuspendLayout();
            this.mClockPanel.SuspendLayout();
            this.mCalibrationTableLayoutPanel.SuspendLayout();
            this.mCalibrationPanel.SuspendLayout();
            this.mSoftwareTableLayoutPanel.SuspendLayout();
            this.mSoftwarePanel.SuspendLayout();
            this.mConfigurationPanel.SuspendLayout();
            this.mConfigurationTableLayoutPanel.SuspendLayout();
            this.mClockTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolStrip
            // 
            this.mToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mDownloadToolStripButton});
            this.mToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.Size = new System.Drawing.Size(591, 25);
            this.mToolStrip.TabIndex = 10;
            this.mToolStrip.Text = "toolStrip1";
            // 
            // mClockPanel
            // 
            this.mClockPanel.Controls.Add(this.mClockLabel);
            this.mClockPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClockPanel.Location = new System.Drawing.Point(308, 38);
            this.mClockPanel.Name = "mClockPanel";
            this.mClockPanel.Size = new System.Drawing.Size(280, 21);
            this.mClockPanel.TabIndex = 80;
            // 
            // mClockLabel
            // 
            this.mClockLabel.BackColor = System.Drawing.Color.DimGray;
            this.mClockLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mClockLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mClockLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.mClockLabel.Location = new System.Drawing.Point(0, 0);
            this.mClockLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mClockLabel.Name = "mClockLabel";
            this.mClockLabel.Size = new System.Drawing.Size(280, 21);
            this.mClockLabel.TabIndex = 3;
            this.mClockLabel.Text = "Clock";
            this.mClockLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCalibrationTableLayoutPanel
            // 
            this.mCalibrationTableLayoutPanel.ColumnCount = 2;
            this.mCalibrationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mCalibrationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalibrationEndDateLabel, 0, 2);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalSafeDateValueLabel, 1, 1);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalSafeDateLabel, 0, 1);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalibrationStartDateValueLabel, 1, 0);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalibrationStartDateLabel, 0, 0);
            this.mCalibrationTableLayoutPanel.Controls.Add(this.mCalibrationEndDateValueLabel, 1, 2);
            this.mCalibrationTableLayoutPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCalibrationTableLayoutPanel.Location = new System.Drawing.Point(308, 249);
            this.mCalibrationTableLayoutPanel.Name = "mCalibrationTableLayoutPanel";
            this.mCalibrationTableLayoutPanel.RowCount = 3;
            this.mCalibrationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mCalibrationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mCalibrationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mCalibrationTableLayoutPanel.Size = new System.Drawing.Size(280, 84);
            this.mCalibrationTableLayoutPanel.TabIndex = 79;
            // 
            // mCalibrationEndDateLabel
            // 
            this.mCalibrationEndDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCalibrationEndDateLabel.AutoSize = true;
            this.mCalibrationEndDateLabel.BackColor = System.Drawing.Color.White;
            this.mCalibrationEndDateLabel.ForeColor = System.Drawing.Color.Black;
            this.mCalibrationEndDateLabel.Location = new System.Drawing.Point(1, 55);
            this.mCalibrationEndDateLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCalibrationEndDateLabel.Name = "mCalibrationEndDateLabel";
            this.mCalibrationEndDateLabel.Size = new System.Drawing.Size(166, 28);
            this.mCalibrationEndDateLabel.TabIndex = 4;
            this.mCalibrationEndDateLabel.Text = "End Date";
            this.mCalibrationEndDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCalSafeDateValueLabel
            // 
            this.mCalSafeDateValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCalSafeDateValueLabel.AutoSize = true;
            this.mCalSafeDateValueLabel.BackColor = System.Drawing.Color.White;
            this.mCalSafeDateValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mCalSafeDateValueLabel.Location = new System.Drawing.Point(169, 28);
            this.mCalSafeDateValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCalSafeDateValueLabel.Name = "mCalSafeDateValueLabel";
            this.mCalSafeDateValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mCalSafeDateValueLabel.TabIndex = 3;
            this.mCalSafeDateValueLabel.Text = "...";
            this.mCalSafeDateValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCalSafeDateLabel
            // 
            this.mCalSafeDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCalSafeDateLabel.AutoSize = true;
            this.mCalSafeDateLabel.BackColor = System.Drawing.Color.White;
            this.mCalSafeDateLabel.ForeColor = System.Drawing.Color.Black;
            this.mCalSafeDateLabel.Location = new System.Drawing.Point(1, 28);
            this.mCalSafeDateLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCalSafeDateLabel.Name = "mCalSafeDateLabel";
            this.mCalSafeDateLabel.Size = new System.Drawing.Size(166, 25);
            this.mCalSafeDateLabel.TabIndex = 2;
            this.mCalSafeDateLabel.Text = "CALSafe™ Date";
            this.mCalSafeDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCalibrationStartDateValueLabel
            // 
            this.mCalibrationStartDateValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCalibrationStartDateValueLabel.AutoSize = true;
            this.mCalibrationStartDateValueLabel.BackColor = System.Drawing.Color.White;
            this.mCalibrationStartDateValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mCalibrationStartDateValueLabel.Location = new System.Drawing.Point(169, 1);
            this.mCalibrationStartDateValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCalibrationStartDateValueLabel.Name = "mCalibrationStartDateValueLabel";
            this.mCalibrationStartDateValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mCalibrationStartDateValueLabel.TabIndex = 1;
            this.mCalibrationStartDateValueLabel.Text = "...";
            this.mCalibrationStartDateValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCalibrationStartDateLabel
            // 
            this.mCalibrationStartDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCalibrationStartDateLabel.AutoSize = true;
            this.mCalibrationStartDateLabel.BackColor = System.Drawing.Color.White;
            this.mCalibrationStartDateLabel.ForeColor = System.Drawing.Color.Black;
            this.mCalibrationStartDateLabel.Location = new System.Drawing.Point(1, 1);
            this.mCalibrationStartDateLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCalibrationStartDateLabel.Name = "mCalibrationStartDateLabel";
            this.mCalibrationStartDateLabel.Size = new System.Drawing.Size(166, 25);
            this.mCalibrationStartDateLabel.TabIndex = 0;
            this.mCalibrationStartDateLabel.Text = "Start Date";
            this.mCalibrationStartDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCalibrationEndDateValueLabel
            // 
            this.mCalibrationEndDateValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCalibrationEndDateValueLabel.AutoSize = true;
            this.mCalibrationEndDateValueLabel.BackColor = System.Drawing.Color.White;
            this.mCalibrationEndDateValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mCalibrationEndDateValueLabel.Location = new System.Drawing.Point(169, 55);
            this.mCalibrationEndDateValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCalibrationEndDateValueLabel.Name = "mCalibrationEndDateValueLabel";
            this.mCalibrationEndDateValueLabel.Size = new System.Drawing.Size(110, 28);
            this.mCalibrationEndDateValueLabel.TabIndex = 5;
            this.mCalibrationEndDateValueLabel.Text = "...";
            this.mCalibrationEndDateValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCalibrationPanel
            // 
            this.mCalibrationPanel.Controls.Add(this.mCalibrationLabel);
            this.mCalibrationPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCalibrationPanel.Location = new System.Drawing.Point(308, 224);
            this.mCalibrationPanel.Name = "mCalibrationPanel";
            this.mCalibrationPanel.Size = new System.Drawing.Size(280, 21);
            this.mCalibrationPanel.TabIndex = 78;
            // 
            // mCalibrationLabel
            // 
            this.mCalibrationLabel.BackColor = System.Drawing.Color.DimGray;
            this.mCalibrationLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mCalibrationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCalibrationLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.mCalibrationLabel.Location = new System.Drawing.Point(0, 0);
            this.mCalibrationLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCalibrationLabel.Name = "mCalibrationLabel";
            this.mCalibrationLabel.Size = new System.Drawing.Size(280, 21);
            this.mCalibrationLabel.TabIndex = 3;
            this.mCalibrationLabel.Text = "Calibration Schedule";
            this.mCalibrationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mSoftwareTableLayoutPanel
            // 
            this.mSoftwareTableLayoutPanel.ColumnCount = 2;
            this.mSoftwareTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mSoftwareTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.mSoftwareTableLayoutPanel.Controls.Add(this.mAvilableSoftwareValueLabel, 1, 1);
            this.mSoftwareTableLayoutPanel.Controls.Add(this.mAvailableSoftwareLabel, 0, 1);
            this.mSoftwareTableLayoutPanel.Controls.Add(this.mCurrentSoftwareValueLabel, 1, 0);
            this.mSoftwareTableLayoutPanel.Controls.Add(this.mCurrentSoftwareLabel, 0, 0);
            this.mSoftwareTableLayoutPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSoftwareTableLayoutPanel.Location = new System.Drawing.Point(308, 157);
            this.mSoftwareTableLayoutPanel.Name = "mSoftwareTableLayoutPanel";
            this.mSoftwareTableLayoutPanel.RowCount = 2;
            this.mSoftwareTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mSoftwareTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mSoftwareTableLayoutPanel.Size = new System.Drawing.Size(280, 56);
            this.mSoftwareTableLayoutPanel.TabIndex = 77;
            // 
            // mAvilableSoftwareValueLabel
            // 
            this.mAvilableSoftwareValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mAvilableSoftwareValueLabel.AutoSize = true;
            this.mAvilableSoftwareValueLabel.BackColor = System.Drawing.Color.White;
            this.mAvilableSoftwareValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mAvilableSoftwareValueLabel.Location = new System.Drawing.Point(169, 28);
            this.mAvilableSoftwareValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mAvilableSoftwareValueLabel.Name = "mAvilableSoftwareValueLabel";
            this.mAvilableSoftwareValueLabel.Size = new System.Drawing.Size(110, 27);
            this.mAvilableSoftwareValueLabel.TabIndex = 3;
            this.mAvilableSoftwareValueLabel.Text = "...";
            this.mAvilableSoftwareValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mAvailableSoftwareLabel
            // 
            this.mAvailableSoftwareLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mAvailableSoftwareLabel.AutoSize = true;
            this.mAvailableSoftwareLabel.BackColor = System.Drawing.Color.White;
            this.mAvailableSoftwareLabel.ForeColor = System.Drawing.Color.Black;
            this.mAvailableSoftwareLabel.Location = new System.Drawing.Point(1, 28);
            this.mAvailableSoftwareLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mAvailableSoftwareLabel.Name = "mAvailableSoftwareLabel";
            this.mAvailableSoftwareLabel.Size = new System.Drawing.Size(166, 27);
            this.mAvailableSoftwareLabel.TabIndex = 2;
            this.mAvailableSoftwareLabel.Text = "Available";
            this.mAvailableSoftwareLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCurrentSoftwareValueLabel
            // 
            this.mCurrentSoftwareValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCurrentSoftwareValueLabel.AutoSize = true;
            this.mCurrentSoftwareValueLabel.BackColor = System.Drawing.Color.White;
            this.mCurrentSoftwareValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mCurrentSoftwareValueLabel.Location = new System.Drawing.Point(169, 1);
            this.mCurrentSoftwareValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCurrentSoftwareValueLabel.Name = "mCurrentSoftwareValueLabel";
            this.mCurrentSoftwareValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mCurrentSoftwareValueLabel.TabIndex = 1;
            this.mCurrentSoftwareValueLabel.Text = "...";
            this.mCurrentSoftwareValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCurrentSoftwareLabel
            // 
            this.mCurrentSoftwareLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCurrentSoftwareLabel.AutoSize = true;
            this.mCurrentSoftwareLabel.BackColor = System.Drawing.Color.White;
            this.mCurrentSoftwareLabel.ForeColor = System.Drawing.Color.Black;
            this.mCurrentSoftwareLabel.Location = new System.Drawing.Point(1, 1);
            this.mCurrentSoftwareLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCurrentSoftwareLabel.Name = "mCurrentSoftwareLabel";
            this.mCurrentSoftwareLabel.Size = new System.Drawing.Size(166, 25);
            this.mCurrentSoftwareLabel.TabIndex = 0;
            this.mCurrentSoftwareLabel.Text = "Current";
            this.mCurrentSoftwareLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mSoftwarePanel
            // 
            this.mSoftwarePanel.Controls.Add(this.mSoftwareLabel);
            this.mSoftwarePanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSoftwarePanel.Location = new System.Drawing.Point(308, 132);
            this.mSoftwarePanel.Name = "mSoftwarePanel";
            this.mSoftwarePanel.Size = new System.Drawing.Size(280, 21);
            this.mSoftwarePanel.TabIndex = 76;
            // 
            // mSoftwareLabel
            // 
            this.mSoftwareLabel.BackColor = System.Drawing.Color.DimGray;
            this.mSoftwareLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mSoftwareLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSoftwareLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.mSoftwareLabel.Location = new System.Drawing.Point(0, 0);
            this.mSoftwareLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mSoftwareLabel.Name = "mSoftwareLabel";
            this.mSoftwareLabel.Size = new System.Drawing.Size(280, 21);
            this.mSoftwareLabel.TabIndex = 3;
            this.mSoftwareLabel.Text = "Software";
            this.mSoftwareLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mConfigurationPanel
            // 
            this.mConfigurationPanel.Controls.Add(this.mConfigurationLabel);
            this.mConfigurationPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mConfigurationPanel.Location = new System.Drawing.Point(13, 37);
            this.mConfigurationPanel.Name = "mConfigurationPanel";
            this.mConfigurationPanel.Size = new System.Drawing.Size(280, 21);
            this.mConfigurationPanel.TabIndex = 75;
            // 
            // mConfigurationLabel
            // 
            this.mConfigurationLabel.BackColor = System.Drawing.Color.DimGray;
            this.mConfigurationLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mConfigurationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mConfigurationLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.mConfigurationLabel.Location = new System.Drawing.Point(0, 0);
            this.mConfigurationLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mConfigurationLabel.Name = "mConfigurationLabel";
            this.mConfigurationLabel.Size = new System.Drawing.Size(280, 21);
            this.mConfigurationLabel.TabIndex = 3;
            this.mConfigurationLabel.Text = "Configuration";
            this.mConfigurationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mConfigurationTableLayoutPanel
            // 
            this.mConfigurationTableLayoutPanel.ColumnCount = 2;
            this.mConfigurationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mConfigurationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mGpsRemainOnValueLabel, 1, 9);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mGpsLockSeekValueLabel, 1, 8);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mGpsLockSeekLabel, 0, 8);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mPowerFrequencyLabel, 0, 0);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mPowerFrequencyValueLabel, 1, 0);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mDataLoggingLabel, 0, 1);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mDataLoggingValueLabel, 1, 1);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mStrikeAlertLabel, 0, 2);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mStrikeAlertValueLabel, 1, 2);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mDepthUnitsLabel, 0, 3);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mDepthUnitsValueLabel, 1, 3);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mCalSafeLabel, 0, 4);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mCalSafeValueLabel, 1, 4);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mSwingWarningLabel, 0, 5);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mSwingWarningValueLabel, 1, 5);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mBluetoothLabel, 0, 6);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mBluetoothValueLabel, 1, 6);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mGpsLabel, 0, 7);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mGpsValueLabel, 1, 7);
            this.mConfigurationTableLayoutPanel.Controls.Add(this.mGpsRemainOnLabel, 0, 9);
            this.mConfigurationTableLayoutPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mConfigurationTableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.mConfigurationTableLayoutPanel.Location = new System.Drawing.Point(13, 62);
            this.mConfigurationTableLayoutPanel.Name = "mConfigurationTableLayoutPanel";
            this.mConfigurationTableLayoutPanel.RowCount = 10;
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mConfigurationTableLayoutPanel.Size = new System.Drawing.Size(280, 271);
            this.mConfigurationTableLayoutPanel.TabIndex = 74;
            // 
            // mGpsRemainOnValueLabel
            // 
            this.mGpsRemainOnValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGpsRemainOnValueLabel.AutoSize = true;
            this.mGpsRemainOnValueLabel.BackColor = System.Drawing.Color.White;
            this.mGpsRemainOnValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mGpsRemainOnValueLabel.Location = new System.Drawing.Point(169, 244);
            this.mGpsRemainOnValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mGpsRemainOnValueLabel.Name = "mGpsRemainOnValueLabel";
            this.mGpsRemainOnValueLabel.Size = new System.Drawing.Size(110, 26);
            this.mGpsRemainOnValueLabel.TabIndex = 23;
            this.mGpsRemainOnValueLabel.Text = "...";
            this.mGpsRemainOnValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mGpsLockSeekValueLabel
            // 
            this.mGpsLockSeekValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGpsLockSeekValueLabel.AutoSize = true;
            this.mGpsLockSeekValueLabel.BackColor = System.Drawing.Color.White;
            this.mGpsLockSeekValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mGpsLockSeekValueLabel.Location = new System.Drawing.Point(169, 217);
            this.mGpsLockSeekValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mGpsLockSeekValueLabel.Name = "mGpsLockSeekValueLabel";
            this.mGpsLockSeekValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mGpsLockSeekValueLabel.TabIndex = 22;
            this.mGpsLockSeekValueLabel.Text = "...";
            this.mGpsLockSeekValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mGpsLockSeekLabel
            // 
            this.mGpsLockSeekLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGpsLockSeekLabel.AutoSize = true;
            this.mGpsLockSeekLabel.BackColor = System.Drawing.Color.White;
            this.mGpsLockSeekLabel.ForeColor = System.Drawing.Color.Black;
            this.mGpsLockSeekLabel.Location = new System.Drawing.Point(1, 217);
            this.mGpsLockSeekLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mGpsLockSeekLabel.Name = "mGpsLockSeekLabel";
            this.mGpsLockSeekLabel.Size = new System.Drawing.Size(166, 25);
            this.mGpsLockSeekLabel.TabIndex = 20;
            this.mGpsLockSeekLabel.Text = "GPS Lock Seek (mm:ss)";
            this.mGpsLockSeekLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mPowerFrequencyLabel
            // 
            this.mPowerFrequencyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPowerFrequencyLabel.AutoSize = true;
            this.mPowerFrequencyLabel.BackColor = System.Drawing.Color.White;
            this.mPowerFrequencyLabel.ForeColor = System.Drawing.Color.Black;
            this.mPowerFrequencyLabel.Location = new System.Drawing.Point(1, 1);
            this.mPowerFrequencyLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mPowerFrequencyLabel.Name = "mPowerFrequencyLabel";
            this.mPowerFrequencyLabel.Size = new System.Drawing.Size(166, 25);
            this.mPowerFrequencyLabel.TabIndex = 4;
            this.mPowerFrequencyLabel.Text = "Power Frequency";
            this.mPowerFrequencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mPowerFrequencyValueLabel
            // 
            this.mPowerFrequencyValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPowerFrequencyValueLabel.AutoSize = true;
            this.mPowerFrequencyValueLabel.BackColor = System.Drawing.Color.White;
            this.mPowerFrequencyValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mPowerFrequencyValueLabel.Location = new System.Drawing.Point(169, 1);
            this.mPowerFrequencyValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mPowerFrequencyValueLabel.Name = "mPowerFrequencyValueLabel";
            this.mPowerFrequencyValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mPowerFrequencyValueLabel.TabIndex = 5;
            this.mPowerFrequencyValueLabel.Text = "...";
            this.mPowerFrequencyValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mDataLoggingLabel
            // 
            this.mDataLoggingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDataLoggingLabel.AutoSize = true;
            this.mDataLoggingLabel.BackColor = System.Drawing.Color.White;
            this.mDataLoggingLabel.ForeColor = System.Drawing.Color.Black;
            this.mDataLoggingLabel.Location = new System.Drawing.Point(1, 28);
            this.mDataLoggingLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mDataLoggingLabel.Name = "mDataLoggingLabel";
            this.mDataLoggingLabel.Size = new System.Drawing.Size(166, 25);
            this.mDataLoggingLabel.TabIndex = 6;
            this.mDataLoggingLabel.Text = "Data Logging";
            this.mDataLoggingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mDataLoggingValueLabel
            // 
            this.mDataLoggingValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDataLoggingValueLabel.AutoSize = true;
            this.mDataLoggingValueLabel.BackColor = System.Drawing.Color.White;
            this.mDataLoggingValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mDataLoggingValueLabel.Location = new System.Drawing.Point(169, 28);
            this.mDataLoggingValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mDataLoggingValueLabel.Name = "mDataLoggingValueLabel";
            this.mDataLoggingValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mDataLoggingValueLabel.TabIndex = 7;
            this.mDataLoggingValueLabel.Text = "...";
            this.mDataLoggingValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mStrikeAlertLabel
            // 
            this.mStrikeAlertLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mStrikeAlertLabel.AutoSize = true;
            this.mStrikeAlertLabel.BackColor = System.Drawing.Color.White;
            this.mStrikeAlertLabel.ForeColor = System.Drawing.Color.Black;
            this.mStrikeAlertLabel.Location = new System.Drawing.Point(1, 55);
            this.mStrikeAlertLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mStrikeAlertLabel.Name = "mStrikeAlertLabel";
            this.mStrikeAlertLabel.Size = new System.Drawing.Size(166, 25);
            this.mStrikeAlertLabel.TabIndex = 14;
            this.mStrikeAlertLabel.Text = "StrikeAlert™";
            this.mStrikeAlertLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mStrikeAlertValueLabel
            // 
            this.mStrikeAlertValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mStrikeAlertValueLabel.AutoSize = true;
            this.mStrikeAlertValueLabel.BackColor = System.Drawing.Color.White;
            this.mStrikeAlertValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mStrikeAlertValueLabel.Location = new System.Drawing.Point(169, 55);
            this.mStrikeAlertValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mStrikeAlertValueLabel.Name = "mStrikeAlertValueLabel";
            this.mStrikeAlertValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mStrikeAlertValueLabel.TabIndex = 15;
            this.mStrikeAlertValueLabel.Text = "...";
            this.mStrikeAlertValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mDepthUnitsLabel
            // 
            this.mDepthUnitsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDepthUnitsLabel.AutoSize = true;
            this.mDepthUnitsLabel.BackColor = System.Drawing.Color.White;
            this.mDepthUnitsLabel.ForeColor = System.Drawing.Color.Black;
            this.mDepthUnitsLabel.Location = new System.Drawing.Point(1, 82);
            this.mDepthUnitsLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mDepthUnitsLabel.Name = "mDepthUnitsLabel";
            this.mDepthUnitsLabel.Size = new System.Drawing.Size(166, 25);
            this.mDepthUnitsLabel.TabIndex = 8;
            this.mDepthUnitsLabel.Text = "Depth Units";
            this.mDepthUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mDepthUnitsValueLabel
            // 
            this.mDepthUnitsValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDepthUnitsValueLabel.AutoSize = true;
            this.mDepthUnitsValueLabel.BackColor = System.Drawing.Color.White;
            this.mDepthUnitsValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mDepthUnitsValueLabel.Location = new System.Drawing.Point(169, 82);
            this.mDepthUnitsValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mDepthUnitsValueLabel.Name = "mDepthUnitsValueLabel";
            this.mDepthUnitsValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mDepthUnitsValueLabel.TabIndex = 9;
            this.mDepthUnitsValueLabel.Text = "...";
            this.mDepthUnitsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCalSafeLabel
            // 
            this.mCalSafeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCalSafeLabel.AutoSize = true;
            this.mCalSafeLabel.BackColor = System.Drawing.Color.White;
            this.mCalSafeLabel.ForeColor = System.Drawing.Color.Black;
            this.mCalSafeLabel.Location = new System.Drawing.Point(1, 109);
            this.mCalSafeLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCalSafeLabel.Name = "mCalSafeLabel";
            this.mCalSafeLabel.Size = new System.Drawing.Size(166, 25);
            this.mCalSafeLabel.TabIndex = 10;
            this.mCalSafeLabel.Text = "CALSafe™";
            this.mCalSafeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCalSafeValueLabel
            // 
            this.mCalSafeValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCalSafeValueLabel.AutoSize = true;
            this.mCalSafeValueLabel.BackColor = System.Drawing.Color.White;
            this.mCalSafeValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mCalSafeValueLabel.Location = new System.Drawing.Point(169, 109);
            this.mCalSafeValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCalSafeValueLabel.Name = "mCalSafeValueLabel";
            this.mCalSafeValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mCalSafeValueLabel.TabIndex = 11;
            this.mCalSafeValueLabel.Text = "...";
            this.mCalSafeValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mSwingWarningLabel
            // 
            this.mSwingWarningLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSwingWarningLabel.AutoSize = true;
            this.mSwingWarningLabel.BackColor = System.Drawing.Color.White;
            this.mSwingWarningLabel.ForeColor = System.Drawing.Color.Black;
            this.mSwingWarningLabel.Location = new System.Drawing.Point(1, 136);
            this.mSwingWarningLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mSwingWarningLabel.Name = "mSwingWarningLabel";
            this.mSwingWarningLabel.Size = new System.Drawing.Size(166, 25);
            this.mSwingWarningLabel.TabIndex = 12;
            this.mSwingWarningLabel.Text = "SWING™ Warning";
            this.mSwingWarningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mSwingWarningValueLabel
            // 
            this.mSwingWarningValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSwingWarningValueLabel.AutoSize = true;
            this.mSwingWarningValueLabel.BackColor = System.Drawing.Color.White;
            this.mSwingWarningValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mSwingWarningValueLabel.Location = new System.Drawing.Point(169, 136);
            this.mSwingWarningValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mSwingWarningValueLabel.Name = "mSwingWarningValueLabel";
            this.mSwingWarningValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mSwingWarningValueLabel.TabIndex = 13;
            this.mSwingWarningValueLabel.Text = "...";
            this.mSwingWarningValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mBluetoothLabel
            // 
            this.mBluetoothLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mBluetoothLabel.AutoSize = true;
            this.mBluetoothLabel.BackColor = System.Drawing.Color.White;
            this.mBluetoothLabel.ForeColor = System.Drawing.Color.Black;
            this.mBluetoothLabel.Location = new System.Drawing.Point(1, 163);
            this.mBluetoothLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mBluetoothLabel.Name = "mBluetoothLabel";
            this.mBluetoothLabel.Size = new System.Drawing.Size(166, 25);
            this.mBluetoothLabel.TabIndex = 16;
            this.mBluetoothLabel.Text = "Bluetooth";
            this.mBluetoothLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mBluetoothValueLabel
            // 
            this.mBluetoothValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mBluetoothValueLabel.AutoSize = true;
            this.mBluetoothValueLabel.BackColor = System.Drawing.Color.White;
            this.mBluetoothValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mBluetoothValueLabel.Location = new System.Drawing.Point(169, 163);
            this.mBluetoothValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mBluetoothValueLabel.Name = "mBluetoothValueLabel";
            this.mBluetoothValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mBluetoothValueLabel.TabIndex = 17;
            this.mBluetoothValueLabel.Text = "...";
            this.mBluetoothValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mGpsLabel
            // 
            this.mGpsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGpsLabel.AutoSize = true;
            this.mGpsLabel.BackColor = System.Drawing.Color.White;
            this.mGpsLabel.ForeColor = System.Drawing.Color.Black;
            this.mGpsLabel.Location = new System.Drawing.Point(1, 190);
            this.mGpsLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mGpsLabel.Name = "mGpsLabel";
            this.mGpsLabel.Size = new System.Drawing.Size(166, 25);
            this.mGpsLabel.TabIndex = 18;
            this.mGpsLabel.Text = "GPS";
            this.mGpsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mGpsValueLabel
            // 
            this.mGpsValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGpsValueLabel.AutoSize = true;
            this.mGpsValueLabel.BackColor = System.Drawing.Color.White;
            this.mGpsValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mGpsValueLabel.Location = new System.Drawing.Point(169, 190);
            this.mGpsValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mGpsValueLabel.Name = "mGpsValueLabel";
            this.mGpsValueLabel.Size = new System.Drawing.Size(110, 25);
            this.mGpsValueLabel.TabIndex = 19;
            this.mGpsValueLabel.Text = "...";
            this.mGpsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mGpsRemainOnLabel
            // 
            this.mGpsRemainOnLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGpsRemainOnLabel.AutoSize = true;
            this.mGpsRemainOnLabel.BackColor = System.Drawing.Color.White;
            this.mGpsRemainOnLabel.ForeColor = System.Drawing.Color.Black;
            this.mGpsRemainOnLabel.Location = new System.Drawing.Point(1, 244);
            this.mGpsRemainOnLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mGpsRemainOnLabel.Name = "mGpsRemainOnLabel";
            this.mGpsRemainOnLabel.Size = new System.Drawing.Size(166, 26);
            this.mGpsRemainOnLabel.TabIndex = 21;
            this.mGpsRemainOnLabel.Text = "GPS Remain On (mm:ss)";
            this.mGpsRemainOnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mClockCatLabel
            // 
            this.mClockCatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mClockCatLabel.AutoSize = true;
            this.mClockCatLabel.BackColor = System.Drawing.Color.White;
            this.mClockCatLabel.ForeColor = System.Drawing.Color.Black;
            this.mClockCatLabel.Location = new System.Drawing.Point(1, 1);
            this.mClockCatLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mClockCatLabel.Name = "mClockCatLabel";
            this.mClockCatLabel.Size = new System.Drawing.Size(138, 25);
            this.mClockCatLabel.TabIndex = 0;
            this.mClockCatLabel.Text = "C.A.T";
            this.mClockCatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mClockCatValueLabel
            // 
            this.mClockCatValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mClockCatValueLabel.AutoSize = true;
            this.mClockCatValueLabel.BackColor = System.Drawing.Color.White;
            this.mClockCatValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mClockCatValueLabel.Location = new System.Drawing.Point(141, 1);
            this.mClockCatValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mClockCatValueLabel.Name = "mClockCatValueLabel";
            this.mClockCatValueLabel.Size = new System.Drawing.Size(138, 25);
            this.mClockCatValueLabel.TabIndex = 1;
            this.mClockCatValueLabel.Text = "...";
            this.mClockCatValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mClockTimeServerLabel
            // 
            this.mClockTimeServerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mClockTimeServerLabel.AutoSize = true;
            this.mClockTimeServerLabel.BackColor = System.Drawing.Color.White;
            this.mClockTimeServerLabel.ForeColor = System.Drawing.Color.Black;
            this.mClockTimeServerLabel.Location = new System.Drawing.Point(1, 28);
            this.mClockTimeServerLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mClockTimeServerLabel.Name = "mClockTimeServerLabel";
            this.mClockTimeServerLabel.Size = new System.Drawing.Size(138, 27);
            this.mClockTimeServerLabel.TabIndex = 2;
            this.mClockTimeServerLabel.Text = "Time Server";
            this.mClockTimeServerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mClockTimeServerValueLabel
            // 
            this.mClockTimeServerValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mClockTimeServerValueLabel.AutoSize = true;
            this.mClockTimeServerValueLabel.BackColor = System.Drawing.Color.White;
            this.mClockTimeServerValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mClockTimeServerValueLabel.Location = new System.Drawing.Point(141, 28);
            this.mClockTimeServerValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mClockTimeServerValueLabel.Name = "mClockTimeServerValueLabel";
            this.mClockTimeServerValueLabel.Size = new System.Drawing.Size(138, 27);
            this.mClockTimeServerValueLabel.TabIndex = 3;
            this.mClockTimeServerValueLabel.Text = "...";
            this.mClockTimeServerValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mClockTableLayoutPanel
            // 
            this.mClockTableLayoutPanel.ColumnCount = 2;
            this.mClockTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mClockTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mClockTableLayoutPanel.Controls.Add(this.mClockTimeServerValueLabel, 1, 1);
            this.mClockTableLayoutPanel.Controls.Add(this.mClockTimeServerLabel, 0, 1);
            this.mClockTableLayoutPanel.Controls.Add(this.mClockCatValueLabel, 1, 0);
            this.mClockTableLayoutPanel.Controls.Add(this.mClockCatLabel, 0, 0);
            this.mClockTableLayoutPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClockTableLayoutPanel.Location = new System.Drawing.Point(308, 63);
            this.mClockTableLayoutPanel.Name = "mClockTableLayoutPanel";
            this.mClockTableLayoutPanel.RowCount = 2;
            this.mClockTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mClockTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mClockTableLayoutPanel.Size = new System.Drawing.Size(280, 56);
            this.mClockTableLayoutPanel.TabIndex = 81;
            // 
            // mDownloadToolStripButton
            // 
            this.mDownloadToolStripButton.Image = global::CatManager.Properties.Resources.NewDownload1;
            this.mDownloadToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mDownloadToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mDownloadToolStripButton.Name = "mDownloadToolStripButton";
            this.mDownloadToolStripButton.Size = new System.Drawing.Size(138, 22);
            this.mDownloadToolStripButton.Text = "Update Software";
            this.mDownloadToolStripButton.Click += new System.EventHandler(this.mDownloadToolStripButton_Click);
            // 
            // SoftwareForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.Controls.Add(this.mClockTableLayoutPanel);
            this.Controls.Add(this.mClockPanel);
            this.Controls.Add(this.mCalibrationTableLayoutPanel);
            this.Controls.Add(this.mCalibrationPanel);
            this.Controls.Add(this.mSoftwareTableLayoutPanel);
            this.Controls.Add(this.mSoftwarePanel);
            this.Controls.Add(this.mConfigurationPanel);
            this.Controls.Add(this.mConfigurationTableLayoutPanel);
            this.Controls.Add(this.mToolStrip);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "SoftwareForm";
            this.Size = new System.Drawing.Size(591, 336);
            this.Load += new System.EventHandler(this.SoftwareForm_Load);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.mClockPanel.ResumeLayout(false);
            this.mCalibrationTableLayoutPanel.ResumeLayout(false);
            this.mCalibrationTableLayoutPanel.PerformLayout();
            this.mCalibrationPanel.ResumeLayout(false);
            this.mSoftwareTableLayoutPanel.ResumeLayout(false);
            this.mSoftwareTableLayoutPanel.PerformLayout();
            this.mSoftwarePanel.ResumeLayout(false);
            this.mConfigurationPanel.ResumeLayout(false);
            this.mConfigurationTableLayoutPanel.ResumeLayout(false);
            this.mConfigurationTableLayoutPanel.PerformLayout();
            this.mClockTableLayoutPanel.ResumeLayout(false);
            this.mClockTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolStrip mToolStrip;
        private ToolStripButton mDownloadToolStripButton;
        private Panel mClockPanel;
        private Label mClockLabel;
        private TableLayoutPanel mCalibrationTableLayoutPanel;
        private Label mCalibrationEndDateLabel;
        private Label mCalSafeDateValueLabel;
        private Label mCalSafeDateLabel;
        private Label mCalibrationStartDateValueLabel;
        private Label mCalibrationStartDateLabel;
        private Label mCalibrationEndDateValueLabel;
        private Panel mCalibrationPanel;
        private Label mCalibrationLabel;
        private TableLayoutPanel mSoftwareTableLayoutPanel;
        private Label mAvilableSoftwareValueLabel;
        private Label mAvailableSoftwareLabel;
        private Label mCurrentSoftwareValueLabel;
        private Label mCurrentSoftwareLabel;
        private Panel mSoftwarePanel;
        private Label mSoftwareLabel;
        private Panel mConfigurationPanel;
        private Label mConfigurationLabel;
        private TableLayoutPanel mConfigurationTableLayoutPanel;
        private Label mGpsValueLabel;
        private Label mGpsLabel;
        private Label mBluetoothValueLabel;
        private Label mBluetoothLabel;
        private Label mStrikeAlertValueLabel;
        private Label mStrikeAlertLabel;
        private Label mPowerFrequencyValueLabel;
        private Label mPowerFrequencyLabel;
        private Label mDataLoggingLabel;
        private Label mDataLoggingValueLabel;
        private Label mSwingWarningLabel;
        private Label mSwingWarningValueLabel;
        private Label mCalSafeLabel;
        private Label mCalSafeValueLabel;
        private Label mDepthUnitsLabel;
        private Label mDepthUnitsValueLabel;
        private Label mGpsRemainOnValueLabel;
        private Label mGpsLockSeekValueLabel;
        private Label mGpsLockSeekLabel;
        private Label mGpsRemainOnLabel;
        private Label mClockCatLabel;
        private Label mClockCatValueLabel;
        private Label mClockTimeServerLabel;
        private Label mClockTimeServerValueLabel;
        private TableLayoutPanel mClockTableLayoutPanel;

    }
}
