namespace CatDataCollector.ReferenceControl
{
    partial class ReferenceControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceControl));
            this.mReferenceRichTextBox = new System.Windows.Forms.RichTextBox();
            this.mYesButton = new System.Windows.Forms.Button();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.mPlantNumberRichTextBox = new System.Windows.Forms.RichTextBox();
            this.mFreeTextRichTextBox = new System.Windows.Forms.RichTextBox();
            this.mLogReferenceLabel = new System.Windows.Forms.Label();
            this.mPlantNumberLabel = new System.Windows.Forms.Label();
            this.mFreeTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ReferenceRichTextBox
            // 
            this.mReferenceRichTextBox.Location = new System.Drawing.Point(3, 31);
            this.mReferenceRichTextBox.MaxLength = 40;
            this.mReferenceRichTextBox.Multiline = false;
            this.mReferenceRichTextBox.Name = "mReferenceRichTextBox";
            this.mReferenceRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.mReferenceRichTextBox.Size = new System.Drawing.Size(286, 23);
            this.mReferenceRichTextBox.TabIndex = 1;
            this.mReferenceRichTextBox.Text = "";
            // 
            // YesButton
            // 
            this.mYesButton.FlatAppearance.BorderColor = System.Drawing.Color.GhostWhite;
            this.mYesButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.mYesButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.mYesButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.mYesButton.ImageList = this.mImageList;
            this.mYesButton.Location = new System.Drawing.Point(3, 3);
            this.mYesButton.Name = "mYesButton";
            this.mYesButton.Size = new System.Drawing.Size(80, 25);
            this.mYesButton.TabIndex = 4;
            this.mYesButton.Text = "Apply";
            this.mYesButton.UseVisualStyleBackColor = true;
            this.mYesButton.Click += new System.EventHandler(this.mYesButton_Click);
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            this.mImageList.TransparentColor = System.Drawing.Color.White;
            this.mImageList.Images.SetKeyName(0, "x.bmp");
            this.mImageList.Images.SetKeyName(1, "Tick.bmp");
            // 
            // PlantNumberRichTextBox
            // 
            this.mPlantNumberRichTextBox.Location = new System.Drawing.Point(3, 73);
            this.mPlantNumberRichTextBox.MaxLength = 40;
            this.mPlantNumberRichTextBox.Multiline = false;
            this.mPlantNumberRichTextBox.Name = "mPlantNumberRichTextBox";
            this.mPlantNumberRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.mPlantNumberRichTextBox.Size = new System.Drawing.Size(286, 23);
            this.mPlantNumberRichTextBox.TabIndex = 2;
            this.mPlantNumberRichTextBox.Text = "";
            // 
            // mFreeTextRichTextBox
            // 

            this.mFreeTextRichTextBox.Location = new System.Drawing.Point(3, 115);
            this.mFreeTextRichTextBox.MaxLength = 40;
            this.mFreeTextRichTextBox.Multiline = false;
            this.mFreeTextRichTextBox.Name = "mFreeTextRichTextBox";
            this.mFreeTextRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.mFreeTextRichTextBox.Size = new System.Drawing.Size(286, 23);
            this.mFreeTextRichTextBox.TabIndex = 3;
            this.mFreeTextRichTextBox.Text = "";
            // 
            // mLogReferenceLabel
            // 
            this.mLogReferenceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLogReferenceLabel.AutoSize = true;
            this.mLogReferenceLabel.Location = new System.Drawing.Point(172, 15);
            this.mLogReferenceLabel.Name = "mLogReferenceLabel";
            this.mLogReferenceLabel.Size = new System.Drawing.Size(84, 13);
            this.mLogReferenceLabel.TabIndex = 0;
            this.mLogReferenceLabel.Text = "Log Reference :";
            // 
            // mPlantNumberLabel
            // 
            this.mPlantNumberLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mPlantNumberLabel.AutoSize = true;
            this.mPlantNumberLabel.Location = new System.Drawing.Point(180, 57);
            this.mPlantNumberLabel.Name = "mPlantNumberLabel";
            this.mPlantNumberLabel.Size = new System.Drawing.Size(77, 13);
            this.mPlantNumberLabel.TabIndex = 0;
            this.mPlantNumberLabel.Text = "Plant Number :";
            // 
            // mFreeTextLabel
            // 
            this.mFreeTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mFreeTextLabel.AutoSize = true;
            this.mFreeTextLabel.Location = new System.Drawing.Point(215, 99);
            this.mFreeTextLabel.Name = "mFreeTextLabel";
            this.mFreeTextLabel.Size = new System.Drawing.Size(58, 13);
            this.mFreeTextLabel.TabIndex = 0;
            this.mFreeTextLabel.Text = "Free Text :";
            // 
            // ReferenceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mFreeTextLabel);
            this.Controls.Add(this.mPlantNumberLabel);
            this.Controls.Add(this.mLogReferenceLabel);
            this.Controls.Add(this.mFreeTextRichTextBox);
            this.Controls.Add(this.mPlantNumberRichTextBox);
            this.Controls.Add(this.mYesButton);
            this.Controls.Add(this.mReferenceRichTextBox);
            this.Name = "ReferenceControl";
            this.Size = new System.Drawing.Size(292, 142);
            this.Load += new System.EventHandler(this.ReferenceControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ReferenceControl_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox mReferenceRichTextBox;
        private System.Windows.Forms.Button mYesButton;
        private System.Windows.Forms.ImageList mImageList;
        private System.Windows.Forms.RichTextBox mPlantNumberRichTextBox;
        private System.Windows.Forms.RichTextBox mFreeTextRichTextBox;
        private System.Windows.Forms.Label mLogReferenceLabel;
        private System.Windows.Forms.Label mPlantNumberLabel;
        private System.Windows.Forms.Label mFreeTextLabel;
    }
}
