namespace CatDataCollector
{
    partial class CatDataForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatDataForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mReferenceToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mFieldChooserToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mFilterToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mDisplayOptionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mKmlOptionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mExportToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mExportToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mExportToXLSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mExportToKMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDataGridView = new System.Windows.Forms.DataGridView();
            this.mStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mLogCellsToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.mToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDataGridView)).BeginInit();
            this.mStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolStrip
            // 
            this.mToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.mToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mReferenceToolStripDropDownButton,
            this.mFieldChooserToolStripButton,
            this.mFilterToolStripButton,
            this.toolStripSeparator3,
            this.mDisplayOptionsToolStripButton,
            this.mKmlOptionsToolStripButton,
            this.toolStripSeparator2,
            this.mExportToolStripDropDownButton});
            this.mToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.Size = new System.Drawing.Size(707, 30);
            this.mToolStrip.TabIndex = 0;
            this.mToolStrip.Text = "toolStrip1";
            this.mToolStrip.MouseEnter += new System.EventHandler(this.mToolStrip_MouseEnter);
            // 
            // mReferenceToolStripDropDownButton
            // 
            this.mReferenceToolStripDropDownButton.Image = global::CatDataCollector.Properties.Resources.Reference;
            this.mReferenceToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mReferenceToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mReferenceToolStripDropDownButton.Name = "mReferenceToolStripDropDownButton";
            this.mReferenceToolStripDropDownButton.Size = new System.Drawing.Size(95, 27);
            this.mReferenceToolStripDropDownButton.Text = "Reference";
            this.mReferenceToolStripDropDownButton.DropDownOpening += new System.EventHandler(this.mReferenceToolStripDropDownButton_DropDownOpening);
            this.mReferenceToolStripDropDownButton.DropDownOpened += new System.EventHandler(this.mReferenceToolStripDropDownButton_DropDownOpened);
            // 
            // mFieldChooserToolStripButton
            // 
            this.mFieldChooserToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mFieldChooserToolStripButton.Image")));
            this.mFieldChooserToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mFieldChooserToolStripButton.Name = "mFieldChooserToolStripButton";
            this.mFieldChooserToolStripButton.Size = new System.Drawing.Size(99, 27);
            this.mFieldChooserToolStripButton.Text = "Field Chooser";
            this.mFieldChooserToolStripButton.ToolTipText = "Choose Fields to Display in Grid";
            this.mFieldChooserToolStripButton.Click += new System.EventHandler(this.mFieldChooserToolStripButton_Click);
            // 
            // mFilterToolStripButton
            // 
            this.mFilterToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mFilterToolStripButton.Image")));
            this.mFilterToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mFilterToolStripButton.Name = "mFilterToolStripButton";
            this.mFilterToolStripButton.Size = new System.Drawing.Size(53, 27);
            this.mFilterToolStripButton.Text = "Filter";
            this.mFilterToolStripButton.Click += new System.EventHandler(this.mFilterToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 30);
            // 
            // mDisplayOptionsToolStripButton
            // 
            this.mDisplayOptionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mDisplayOptionsToolStripButton.Image")));
            this.mDisplayOptionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mDisplayOptionsToolStripButton.Name = "mDisplayOptionsToolStripButton";
            this.mDisplayOptionsToolStripButton.Size = new System.Drawing.Size(88, 27);
            this.mDisplayOptionsToolStripButton.Text = "Preferences";
            this.mDisplayOptionsToolStripButton.Click += new System.EventHandler(this.mDisplayOptionsToolStripButton_Click);
            // 
            // mKmlOptionsToolStripButton
            // 
            this.mKmlOptionsToolStripButton.Image = global::CatDataCollector.Properties.Resources.KML;
            this.mKmlOptionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mKmlOptionsToolStripButton.Name = "mKmlOptionsToolStripButton";
            this.mKmlOptionsToolStripButton.Size = new System.Drawing.Size(96, 27);
            this.mKmlOptionsToolStripButton.Text = "KML Options";
            this.mKmlOptionsToolStripButton.Click += new System.EventHandler(this.mKmlOptionsToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 30);
            // 
            // mExportToolStripDropDownButton
            // 
            this.mExportToolStripDropDownButton.AutoToolTip = false;
            this.mExportToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mExportToCSVToolStripMenuItem,
            this.mExportToXLSToolStripMenuItem,
            this.toolStripSeparator1,
            this.mExportToKMLToolStripMenuItem});
            this.mExportToolStripDropDownButton.Image = global::CatDataCollector.Properties.Resources.ExportCSV;
            this.mExportToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mExportToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mExportToolStripDropDownButton.Name = "mExportToolStripDropDownButton";
            this.mExportToolStripDropDownButton.Size = new System.Drawing.Size(69, 27);
            this.mExportToolStripDropDownButton.Text = "Export";
            // 
            // mExportToCSVToolStripMenuItem
            // 
            this.mExportToCSVToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mExportToCSVToolStripMenuItem.Name = "mExportToCSVToolStripMenuItem";
            this.mExportToCSVToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.mExportToCSVToolStripMenuItem.Text = "To CSV";
            this.mExportToCSVToolStripMenuItem.Click += new System.EventHandler(this.mExportToCSVToolStripMenuItem_Click);
            // 
            // mExportToXLSToolStripMenuItem
            // 
            this.mExportToXLSToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mExportToXLSToolStripMenuItem.Name = "mExportToXLSToolStripMenuItem";
            this.mExportToXLSToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.mExportToXLSToolStripMenuItem.Text = "To XLS/XLSX";
            this.mExportToXLSToolStripMenuItem.Click += new System.EventHandler(this.mExportToXLSToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // mExportToKMLToolStripMenuItem
            // 
            this.mExportToKMLToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mExportToKMLToolStripMenuItem.Name = "mExportToKMLToolStripMenuItem";
            this.mExportToKMLToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.mExportToKMLToolStripMenuItem.Text = "To KML";
            this.mExportToKMLToolStripMenuItem.Click += new System.EventHandler(this.mExportToKMLToolStripMenuItem_Click);
            // 
            // mDataGridView
            // 
            this.mDataGridView.AllowUserToAddRows = false;
            this.mDataGridView.AllowUserToDeleteRows = false;
            this.mDataGridView.AllowUserToResizeRows = false;
            this.mDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.mDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mDataGridView.GridColor = System.Drawing.SystemColors.ControlLight;
            this.mDataGridView.Location = new System.Drawing.Point(10, 28);
            this.mDataGridView.Name = "mDataGridView";
            this.mDataGridView.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.mDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.mDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.mDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mDataGridView.Size = new System.Drawing.Size(707, 381);
            this.mDataGridView.TabIndex = 1;
            this.mDataGridView.SelectionChanged += new System.EventHandler(this.mDataGridView_SelectionChanged);
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.BackColor = System.Drawing.SystemColors.Control;
            this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mLogCellsToolStripStatusLabel});
            this.mStatusStrip.Location = new System.Drawing.Point(0, 414);
            this.mStatusStrip.Name = "mStatusStrip";
            this.mStatusStrip.Size = new System.Drawing.Size(707, 22);
            this.mStatusStrip.TabIndex = 2;
            this.mStatusStrip.Text = "statusStrip1";
            // 
            // mLogCellsToolStripStatusLabel
            // 
            this.mLogCellsToolStripStatusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(156)))), ((int)(((byte)(53)))));
            this.mLogCellsToolStripStatusLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(156)))), ((int)(((byte)(53)))));
            this.mLogCellsToolStripStatusLabel.Name = "mLogCellsToolStripStatusLabel";
            this.mLogCellsToolStripStatusLabel.Size = new System.Drawing.Size(16, 17);
            this.mLogCellsToolStripStatusLabel.Text = "...";
            // 
            // mSaveFileDialog
            // 
            this.mSaveFileDialog.DefaultExt = "csv";
            // 
            // CatDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 436);
            this.Controls.Add(this.mStatusStrip);
            this.Controls.Add(this.mDataGridView);
            this.Controls.Add(this.mToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "CatDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "CatDataCollector.CatDataForm";
            this.Text = "C.A.T Data Collector";
            this.Load += new System.EventHandler(this.CatDataForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CatDataForm_KeyDown);
            this.MouseEnter += new System.EventHandler(this.CatDataForm_MouseEnter);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDataGridView)).EndInit();
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip mToolStrip;
        private System.Windows.Forms.ToolStripButton mFieldChooserToolStripButton;
        private System.Windows.Forms.DataGridView mDataGridView;
        private System.Windows.Forms.StatusStrip mStatusStrip;
        private System.Windows.Forms.SaveFileDialog mSaveFileDialog;
        private System.Windows.Forms.ToolStripStatusLabel mLogCellsToolStripStatusLabel;
        private System.Windows.Forms.ToolStripButton mFilterToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton mExportToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem mExportToCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mExportToXLSToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mExportToKMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton mDisplayOptionsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton mKmlOptionsToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton mReferenceToolStripDropDownButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
