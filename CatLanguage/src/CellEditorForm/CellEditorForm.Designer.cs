namespace CatLanguage.CellEditorForm
{
    partial class CellEditorForm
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
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOkButton = new System.Windows.Forms.Button();
            this.mTextBox = new System.Windows.Forms.TextBox();
            this.mRestoreButton = new System.Windows.Forms.Button();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // mCancelButton
            // 
            this.mCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.mCancelButton.AutoSize = true;
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(287, 172);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(101, 23);
            this.mCancelButton.TabIndex = 0;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mOkButton
            // 
            this.mOkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.mOkButton.AutoSize = true;
            this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOkButton.Location = new System.Drawing.Point(175, 172);
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.Size = new System.Drawing.Size(101, 23);
            this.mOkButton.TabIndex = 1;
            this.mOkButton.Text = "OK";
            this.mOkButton.UseVisualStyleBackColor = true;
            // 
            // mTextBox
            // 
            this.mTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mTextBox.BackColor = System.Drawing.Color.GhostWhite;
            this.mTextBox.Location = new System.Drawing.Point(12, 12);
            this.mTextBox.Multiline = true;
            this.mTextBox.Name = "mTextBox";
            this.mTextBox.Size = new System.Drawing.Size(376, 150);
            this.mTextBox.TabIndex = 2;
            // 
            // mRestoreButton
            // 
            this.mRestoreButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.mRestoreButton.AutoSize = true;
            this.mRestoreButton.Location = new System.Drawing.Point(12, 172);
            this.mRestoreButton.Name = "mRestoreButton";
            this.mRestoreButton.Size = new System.Drawing.Size(101, 23);
            this.mRestoreButton.TabIndex = 3;
            this.mRestoreButton.Text = "Restore";
            this.mRestoreButton.UseVisualStyleBackColor = true;
            this.mRestoreButton.Click += new System.EventHandler(this.mRestoreButton_Click);
            // 
            // CellEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Honeydew;
            this.ClientSize = new System.Drawing.Size(400, 203);
            this.Controls.Add(this.mRestoreButton);
            this.Controls.Add(this.mTextBox);
            this.Controls.Add(this.mOkButton);
            this.Controls.Add(this.mCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(269, 167);
            this.Name = "CellEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit ...";
            this.Load += new System.EventHandler(this.CellEditorForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Button mOkButton;
        private System.Windows.Forms.TextBox mTextBox;
        private System.Windows.Forms.Button mRestoreButton;
        private System.Windows.Forms.ToolTip mToolTip;
    }
}
