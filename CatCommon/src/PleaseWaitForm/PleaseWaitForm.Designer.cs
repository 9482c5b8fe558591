namespace CatCommon.PleaseWaitForm
{
    partial class PleaseWaitForm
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
            this.mTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mTextLabel
            // 
            this.mTextLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTextLabel.Location = new System.Drawing.Point(0, 0);
            this.mTextLabel.Name = "mTextLabel";
            this.mTextLabel.Size = new System.Drawing.Size(332, 52);
            this.mTextLabel.TabIndex = 0;
            this.mTextLabel.Text = "Please Wait...";
            this.mTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PleaseWaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(332, 52);
            this.ControlBox = false;
            this.Controls.Add(this.mTextLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PleaseWaitForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "CatCommon.PleaseWaitForm";
            this.Text = "Please Wait";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label mTextLabel;
    }
}
