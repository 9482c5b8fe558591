namespace CatLanguage.NewLanguageForm
{
    partial class NewLanguageForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mLanguageLabel = new System.Windows.Forms.Label();
            this.mLanguageTextBox = new System.Windows.Forms.TextBox();
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // mLanguageLabel
            // 
            this.mLanguageLabel.AutoSize = true;
            this.mLanguageLabel.Location = new System.Drawing.Point(10, 6);
            this.mLanguageLabel.Name = "mLanguageLabel";
            this.mLanguageLabel.Size = new System.Drawing.Size(86, 13);
            this.mLanguageLabel.TabIndex = 0;
            this.mLanguageLabel.Text = "New Language ?";
            // 
            // mLanguageTextBox
            // 
            this.mLanguageTextBox.Location = new System.Drawing.Point(10, 23);
            this.mLanguageTextBox.MaxLength = 50;
            this.mLanguageTextBox.Name = "mLanguageTextBox";
            this.mLanguageTextBox.Size = new System.Drawing.Size(290, 20);
            this.mLanguageTextBox.TabIndex = 1;
            this.mLanguageTextBox.TextChanged += new System.EventHandler(this.mLanguageTextBox_TextChanged);
            // 
            // mOkButton
            // 
            this.mOkButton.Location = new System.Drawing.Point(88, 53);
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.Size = new System.Drawing.Size(101, 23);
            this.mOkButton.TabIndex = 2;
            this.mOkButton.Text = "OK";
            this.mOkButton.UseVisualStyleBackColor = true;
            this.mOkButton.Click += new System.EventHandler(this.mOkButton_Click);
            // 
            // mCancelButton
            // 
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(199, 53);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(101, 23);
            this.mCancelButton.TabIndex = 3;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // NewLanguageForm
            // 
            this.AcceptButton = this.mOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Honeydew;
            this.CancelButton = this.mCancelButton;
            this.ClientSize = new System.Drawing.Size(312, 86);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOkButton);
            this.Controls.Add(this.mLanguageTextBox);
            this.Controls.Add(this.mLanguageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewLanguageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Language ...";
            this.Load += new System.EventHandler(this.NewLanguageForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label mLanguageLabel;
        private System.Windows.Forms.TextBox mLanguageTextBox;
        private System.Windows.Forms.Button mOkButton;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.ToolTip mToolTip;
    }
}
