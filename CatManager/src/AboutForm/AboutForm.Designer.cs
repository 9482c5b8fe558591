namespace CatManager.AboutForm
{
    partial class AboutForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.mExitButton = new System.Windows.Forms.Button();
            this.mCopyrightLabel = new System.Windows.Forms.Label();
            this.mSoftwareLicenceLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mLicencePanel = new System.Windows.Forms.Panel();
            this.mRENTADEXPictureBox = new System.Windows.Forms.PictureBox();
            this.mComponentListView = new System.Windows.Forms.ListView();
            this.mDescriptionHdr = new System.Windows.Forms.ColumnHeader();
            this.mComponentHdr = new System.Windows.Forms.ColumnHeader();
            this.mVersionHdr = new System.Windows.Forms.ColumnHeader();
            this.mDateHdr = new System.Windows.Forms.ColumnHeader();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mLicencePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRENTADEXPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mExitButton
            // 
            this.mExitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mExitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mExitButton.Location = new System.Drawing.Point(407, 346);
            this.mExitButton.Name = "mExitButton";
            this.mExitButton.Size = new System.Drawing.Size(108, 22);
            this.mExitButton.TabIndex = 4;
            this.mExitButton.Text = "Exit";
            this.mExitButton.UseVisualStyleBackColor = true;
            this.mExitButton.Click += new System.EventHandler(this.mExitButton_Click);
            // 
            // mCopyrightLabel
            // 
            this.mCopyrightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCopyrightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCopyrightLabel.Location = new System.Drawing.Point(3, 53);
            this.mCopyrightLabel.Name = "mCopyrightLabel";
            this.mCopyrightLabel.Size = new System.Drawing.Size(491, 67);
            this.mCopyrightLabel.TabIndex = 0;
            this.mCopyrightLabel.Text = "Copyright © 2025 Bellelor Ltd\r\nAll rights reserved.\r\n\r\nBellelor is a su" +
                "bsidiary of RENTADEX Corporation.";
            this.mCopyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mSoftwareLicenceLinkLabel
            // 
            this.mSoftwareLicenceLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSoftwareLicenceLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSoftwareLicenceLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.mSoftwareLicenceLinkLabel.Location = new System.Drawing.Point(6, 120);
            this.mSoftwareLicenceLinkLabel.Name = "mSoftwareLicenceLinkLabel";
            this.mSoftwareLicenceLinkLabel.Size = new System.Drawing.Size(488, 25);
            this.mSoftwareLicenceLinkLabel.TabIndex = 2;
            this.mSoftwareLicenceLinkLabel.TabStop = true;
            this.mSoftwareLicenceLinkLabel.Text = "Software Licence Agreement (PDF)";
            this.mSoftwareLicenceLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mSoftwareLicenceLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mSoftwareLicenceLinkLabel_LinkClicked);
            // 
            // mLicencePanel
            // 
            this.mLicencePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLicencePanel.BackColor = System.Drawing.Color.White;
            this.mLicencePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mLicencePanel.Controls.Add(this.mCopyrightLabel);
            this.mLicencePanel.Controls.Add(this.mRENTADEXPictureBox);
            this.mLicencePanel.Controls.Add(this.mSoftwareLicenceLinkLabel);
            this.mLicencePanel.Location = new System.Drawing.Point(13, 185);
            this.mLicencePanel.Name = "mLicencePanel";
            this.mLicencePanel.Size = new System.Drawing.Size(501, 149);
            this.mLicencePanel.TabIndex = 0;
            // 
            // mRENTADEXPictureBox
            // 
            this.mRENTADEXPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mRENTADEXPictureBox.Image = global::CatManager.Properties.Resources.DORRIVIA_LOGO_R_RGB;
            this.mRENTADEXPictureBox.Location = new System.Drawing.Point(3, 4);
            this.mRENTADEXPictureBox.Name = "mRENTADEXPictureBox";
            this.mRENTADEXPictureBox.Size = new System.Drawing.Size(491, 46);
            this.mRENTADEXPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mRENTADEXPictureBox.TabIndex = 3;
            this.mRENTADEXPictureBox.TabStop = false;
            // 
            // mComponentListView
            // 
            this.mComponentListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mComponentListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mDescriptionHdr,
            this.mComponentHdr,
            this.mVersionHdr,
            this.mDateHdr});
            this.mComponentListView.GridLines = true;
            this.mComponentListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mComponentListView.HideSelection = false;
            this.mComponentListView.Location = new System.Drawing.Point(12, 12);
            this.mComponentListView.MultiSelect = false;
            this.mComponentListView.Name = "mComponentListView";
            this.mComponentListView.Scrollable = false;
            this.mComponentListView.Size = new System.Drawing.Size(502, 162);
            this.mComponentListView.TabIndex = 1;
            this.mComponentListView.UseCompatibleStateImageBehavior = false;
            this.mComponentListView.View = System.Windows.Forms.View.Details;
            this.mComponentListView.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.mComponentListView_ColumnWidthChanging);
            // 
            // mDescriptionHdr
            // 
            this.mDescriptionHdr.Text = "Description";
            this.mDescriptionHdr.Width = 200;
            // 
            // mComponentHdr
            // 
            this.mComponentHdr.Text = "Product";
            this.mComponentHdr.Width = 120;
            // 
            // mVersionHdr
            // 
            this.mVersionHdr.Text = "Version";
            this.mVersionHdr.Width = 80;
            // 
            // mDateHdr
            // 
            this.mDateHdr.Text = "Date";
            this.mDateHdr.Width = 97;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.CancelButton = this.mExitButton;
            this.ClientSize = new System.Drawing.Size(526, 378);
            this.Controls.Add(this.mComponentListView);
            this.Controls.Add(this.mLicencePanel);
            this.Controls.Add(this.mExitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "CatManager.AboutForm";
            this.Text = "About C.A.T Manager™";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutForm_KeyDown);
            this.mLicencePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mRENTADEXPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button mExitButton;
        private System.Windows.Forms.Label mCopyrightLabel;
        private System.Windows.Forms.LinkLabel mSoftwareLicenceLinkLabel;
        private System.Windows.Forms.Panel mLicencePanel;
        private System.Windows.Forms.ListView mComponentListView;
        private System.Windows.Forms.ColumnHeader mComponentHdr;
        private System.Windows.Forms.ColumnHeader mVersionHdr;
        private System.Windows.Forms.ColumnHeader mDateHdr;
        private System.Windows.Forms.ColumnHeader mDescriptionHdr;
        private System.Windows.Forms.PictureBox mRENTADEXPictureBox;
        private System.Windows.Forms.ToolTip mToolTip;



    }
}
