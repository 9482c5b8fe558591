namespace CatManager.MessageControl
{
    partial class MessageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageControl));
            this.mMessagePanel = new System.Windows.Forms.Panel();
            this.mMessageRichTextBox = new System.Windows.Forms.RichTextBox();
            this.mMessageBoxOptionsPanel = new System.Windows.Forms.Panel();
            this.mCommandToolStrip = new System.Windows.Forms.ToolStrip();
            this.mClearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mCopyAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mMessagePanel.SuspendLayout();
            this.mMessageBoxOptionsPanel.SuspendLayout();
            this.mCommandToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMessagePanel
            // 
            this.mMessagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mMessagePanel.Controls.Add(this.mMessageRichTextBox);
            this.mMessagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMessagePanel.Location = new System.Drawing.Point(0, 0);
            this.mMessagePanel.Name = "mMessagePanel";
            this.mMessagePanel.Size = new System.Drawing.Size(295, 539);
            this.mMessagePanel.TabIndex = 14;
            // 
            // mMessageRichTextBox
            // 
            this.mMessageRichTextBox.BackColor = System.Drawing.Color.White;
            this.mMessageRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mMessageRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMessageRichTextBox.ForeColor = System.Drawing.Color.Red;
            this.mMessageRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.mMessageRichTextBox.Name = "mMessageRichTextBox";
            this.mMessageRichTextBox.ReadOnly = true;
            this.mMessageRichTextBox.Size = new System.Drawing.Size(293, 537);
            this.mMessageRichTextBox.TabIndex = 7;
            this.mMessageRichTextBox.Text = "";
            // 
            // mMessageBoxOptionsPanel
            // 
            this.mMessageBoxOptionsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.mMessageBoxOptionsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mMessageBoxOptionsPanel.Controls.Add(this.mCommandToolStrip);
            this.mMessageBoxOptionsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mMessageBoxOptionsPanel.Location = new System.Drawing.Point(0, 539);
            this.mMessageBoxOptionsPanel.Name = "mMessageBoxOptionsPanel";
            this.mMessageBoxOptionsPanel.Size = new System.Drawing.Size(295, 31);
            this.mMessageBoxOptionsPanel.TabIndex = 11;
            // 
            // mCommandToolStrip
            // 
            this.mCommandToolStrip.BackColor = System.Drawing.Color.DimGray;
            this.mCommandToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCommandToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mCommandToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mClearToolStripButton,
            this.mCopyAllToolStripButton});
            this.mCommandToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mCommandToolStrip.Name = "mCommandToolStrip";
            this.mCommandToolStrip.Size = new System.Drawing.Size(293, 29);
            this.mCommandToolStrip.TabIndex = 0;
            this.mCommandToolStrip.Text = "toolStrip1";
            // 
            // mClearToolStripButton
            // 
            this.mClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mClearToolStripButton.ForeColor = System.Drawing.Color.White;
            this.mClearToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mClearToolStripButton.Image")));
            this.mClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mClearToolStripButton.Name = "mClearToolStripButton";
            this.mClearToolStripButton.Size = new System.Drawing.Size(38, 26);
            this.mClearToolStripButton.Text = "Clear";
            this.mClearToolStripButton.Click += new System.EventHandler(this.mClearToolStripButton_Click);
            // 
            // mCopyAllToolStripButton
            // 
            this.mCopyAllToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mCopyAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mCopyAllToolStripButton.ForeColor = System.Drawing.Color.White;
            this.mCopyAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mCopyAllToolStripButton.Image")));
            this.mCopyAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mCopyAllToolStripButton.Name = "mCopyAllToolStripButton";
            this.mCopyAllToolStripButton.Size = new System.Drawing.Size(56, 26);
            this.mCopyAllToolStripButton.Text = "Copy All";
            this.mCopyAllToolStripButton.Click += new System.EventHandler(this.mCopyAllToolStripButton_Click);
            // 
            // MessageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMessagePanel);
            this.Controls.Add(this.mMessageBoxOptionsPanel);
            this.Name = "MessageControl";
            this.Size = new System.Drawing.Size(295, 570);
            this.Load += new System.EventHandler(this.MessageControl_Load);
            this.mMessagePanel.ResumeLayout(false);
            this.mMessageBoxOptionsPanel.ResumeLayout(false);
            this.mMessageBoxOptionsPanel.PerformLayout();
            this.mCommandToolStrip.ResumeLayout(false);
            this.mCommandToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        private System.Windows.Forms.Panel mMessagePanel;
        private System.Windows.Forms.RichTextBox mMessageRichTextBox;
        private System.Windows.Forms.Panel mMessageBoxOptionsPanel;
        private System.Windows.Forms.ToolStrip mCommandToolStrip;
        private System.Windows.Forms.ToolStripButton mClearToolStripButton;
        private System.Windows.Forms.ToolStripButton mCopyAllToolStripButton;
    }
}
