namespace CatDataCollector.DataFilterForm
{
    partial class DataFilterForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Button mOKButton;
        private CustomTreeView mDataTreeView;
        private System.Windows.Forms.ToolStrip mToolStrip;
        private System.Windows.Forms.ToolStripButton mClearToolStripButton;
        private System.Windows.Forms.ToolStripButton mExpandToolStripButton;
        private System.Windows.Forms.ToolStripButton mCollapseToolStripButton;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.Label mCountLabel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataFilterForm));
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOKButton = new System.Windows.Forms.Button();
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mClearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mExpandToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mCollapseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mCountLabel = new System.Windows.Forms.Label();
            this.mDataTreeView = new CustomTreeView();
            this.mToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mCancelButton
            // 
            this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(208, 306);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(75, 23);
            this.mCancelButton.TabIndex = 0;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
            // 
            // mOKButton
            // 
            this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Location = new System.Drawing.Point(123, 306);
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.Size = new System.Drawing.Size(75, 23);
            this.mOKButton.TabIndex = 1;
            this.mOKButton.Text = "OK";
            this.mOKButton.UseVisualStyleBackColor = true;
            this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
            // 
            // mToolStrip
            // 
            this.mToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mClearToolStripButton,
            this.mExpandToolStripButton,
            this.mCollapseToolStripButton});
            this.mToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.Size = new System.Drawing.Size(291, 25);
            this.mToolStrip.TabIndex = 4;
            this.mToolStrip.Text = "toolStrip1";
            // 
            // mClearToolStripButton
            // 
            this.mClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mClearToolStripButton.Name = "mClearToolStripButton";
            this.mClearToolStripButton.Size = new System.Drawing.Size(38, 22);
            this.mClearToolStripButton.Text = "Clear";
            this.mClearToolStripButton.Click += new System.EventHandler(this.mClearToolStripButton_Click);
            // 
            // mExpandToolStripButton
            // 
            this.mExpandToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mExpandToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mExpandToolStripButton.Name = "mExpandToolStripButton";
            this.mExpandToolStripButton.Size = new System.Drawing.Size(49, 22);
            this.mExpandToolStripButton.Text = "Expand";
            this.mExpandToolStripButton.Click += new System.EventHandler(this.mExpandToolStripButton_Click);
            // 
            // mCollapseToolStripButton
            // 
            this.mCollapseToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mCollapseToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mCollapseToolStripButton.Name = "mCollapseToolStripButton";
            this.mCollapseToolStripButton.Size = new System.Drawing.Size(56, 22);
            this.mCollapseToolStripButton.Text = "Collapse";
            this.mCollapseToolStripButton.Click += new System.EventHandler(this.mCollapseToolStripButton_Click);
            // 
            // mCountLabel
            // 
            this.mCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mCountLabel.BackColor = System.Drawing.Color.White;
            this.mCountLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCountLabel.Location = new System.Drawing.Point(7, 306);
            this.mCountLabel.Name = "mCountLabel";
            this.mCountLabel.Size = new System.Drawing.Size(51, 23);
            this.mCountLabel.TabIndex = 5;
            this.mCountLabel.Text = "00000";
            this.mCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mDataTreeView
            // 
            this.mDataTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDataTreeView.CheckBoxes = true;
            this.mDataTreeView.ForeColor = System.Drawing.Color.RoyalBlue;
            this.mDataTreeView.Location = new System.Drawing.Point(7, 33);
            this.mDataTreeView.Name = "mDataTreeView";
            this.mDataTreeView.ShowRootLines = false;
            this.mDataTreeView.Size = new System.Drawing.Size(276, 260);
            this.mDataTreeView.TabIndex = 3;
            this.mDataTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.mDataTreeView_AfterCheck);
            // 
            // DataFilterForm
            // 
            this.AcceptButton = this.mOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.CancelButton = this.mCancelButton;
            this.ClientSize = new System.Drawing.Size(291, 341);
            this.Controls.Add(this.mCountLabel);
            this.Controls.Add(this.mToolStrip);
            this.Controls.Add(this.mDataTreeView);
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mCancelButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(290, 347);
            this.Name = "DataFilterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Filter ...";
            this.Load += new System.EventHandler(this.DataFilterForm_Load);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
