/*
 * A small tool window where the user edits a filter string of at most 20 characters. Initialise
 * preloads the text and stores a FilterEventHandler. Apply, or the Enter key, sets mbApply and
 * closes the form, and the FormClosed handler raises the stored callback with the upper-cased text
 * only when both mbApply and mbCallback are set. Cancel, the close box, or a form never
 * initialised therefore raise nothing. Captions and tooltips are loaded from LanguageData when the
 * form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CatCommon;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatManager.CatEvent;
using CatManager.DataLogForm;

namespace CatManager.FilterForm
{
	/// <summary>
	/// Form for entering a filter string.
	/// </summary>
	public class FilterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox mFilterRichTextBox;

		private System.Windows.Forms.ToolStrip mToolStrip;
		private System.Windows.Forms.ToolStripButton mClearToolStripButton;
		private System.Windows.Forms.ToolStripButton mCancelToolStripButton;
		private System.Windows.Forms.ToolStripButton mApplyToolStripButton;
		private System.Windows.Forms.ToolTip mToolTip;

		/// <summary>
		/// Set only by Initialise; it guards the callback so that a form shown without Initialise
		/// never calls mFilterEvent.
		/// </summary>
		private bool mbCallback;
		/// <summary>
		/// True only after Apply; Cancel clears it, and closing the form any other way leaves it
		/// false.
		/// </summary>
		private bool mbApply;
		private FilterEventHandler mFilterEvent;
		//
		// required designer variable.
		//
		private System.ComponentModel.IContainer components;

		public FilterForm()
		{
			InitializeComponent();
			mbCallback = false;
			mbApply = false;
		}

		private void FilterForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				SetLanguages(this, new EventArgs());
			}
			catch (System.Exception exce)
			{
				ExceptionLog.Instance.Write("FilterForm.FilterForm_Load", exce);
			}
		}
		
		/// <summary>
		/// Each caption is looked up by tag name, with an English text passed alongside as the
		/// second argument.
		/// </summary>
		private void SetLanguages(object sender, System.EventArgs e)
		{
			try
			{
				this.Text = LanguageData.Instance.GetTagFromName("CatManager.FilterForm.Text", "Filter ...");
				mClearToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.FilterForm.ClearToolStripButton.Text", "Clear");
				mClearToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatManager.FilterForm.ClearToolStripButton.ToolTipText", "Clear Filter String");
				mApplyToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.FilterForm.ApplyToolStripButton.Text", "Apply");
				mApplyToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatManager.FilterForm.ApplyToolStripButton.ToolTipText", "Close Window and Apply Filter");
				mCancelToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.FilterForm.CancelToolStripButton.Text", "Cancel");
				mCancelToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatManager.FilterForm.CancelToolStripButton.ToolTipText", "Close Window and Ignore Filter Changes");
				mToolTip.SetToolTip(mFilterRichTextBox, LanguageData.Instance.GetTagFromName("CatManager.FilterForm.FilterRichTextBox.ToolTipText", "Enter Filter String Here"));
			}
			catch (System.Exception exce)
			{
				ExceptionLog.Instance.Write("FilterForm.SetLanguages", exce);
			}
		}
		
		public void Initialise(string szFilterText, FilterEventHandler filterEvent)
		{
			try
			{
				mFilterRichTextBox.Text = szFilterText;
				mbCallback = true;
				// The handler is stored as a new delegate over filterEvent.Invoke and is called
				// later from FilterForm_FormClosed.
				mFilterEvent = new FilterEventHandler(filterEvent.Invoke);
			}
			catch(Exception exc)
			{
				ExceptionLog.Instance.Write("FilterForm.Initialise",exc);
			}
		}
		
		private void mClearToolStripButton_Click(object sender, System.EventArgs e)
		{
			mFilterRichTextBox.Clear();
		}
		
		private void mApplyToolStripButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				mbApply = true;
				Close();
			}
			catch (Exception exc)
			{
				ExceptionLog.Instance.Write("FilterForm.mApplyToolStripButton_Click", exc);
			}
		}
		
		private void mCancelToolStripButton_Click(object sender, System.EventArgs e)
		{
			mbApply = false;
			Close();
		}
		
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Enter runs the Apply path, so it both closes the form and applies the filter; the
			// key is still passed on to the base handler.
			if (keyData == Keys.Enter)
			{
				mApplyToolStripButton.PerformClick();
			}
			return base.ProcessDialogKey(keyData);
		}
		
		private void FilterForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// The text is upper-cased before delivery, so "abc" arrives as "ABC".
				if (mbApply && mbCallback)
				{
					mFilterEvent(this, new FilterEventArgs(mFilterRichTextBox.Text.ToUpper()));
				}
				Close();
			}
			catch (Exception exc)
			{
				ExceptionLog.Instance.Write("FilterForm.FilterForm_FormClosed", exc);
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterForm));
			this.mFilterRichTextBox = new System.Windows.Forms.RichTextBox();
			this.mToolStrip = new System.Windows.Forms.ToolStrip();
			this.mClearToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mCancelToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mApplyToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.mToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mFilterRichTextBox
			// 
			this.mFilterRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.mFilterRichTextBox.BackColor = System.Drawing.Color.GhostWhite;
			this.mFilterRichTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mFilterRichTextBox.Location = new System.Drawing.Point(0, 28);
			this.mFilterRichTextBox.MaxLength = 20;
			this.mFilterRichTextBox.Multiline = false;
			this.mFilterRichTextBox.Name = "mFilterRichTextBox";
			this.mFilterRichTextBox.Size = new System.Drawing.Size(252, 31);
			this.mFilterRichTextBox.TabIndex = 3;
			this.mFilterRichTextBox.Text = "";
			// 
			// mToolStrip
			// 
			this.mToolStrip.BackColor = System.Drawing.SystemColors.Control;
			this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mClearToolStripButton,
            this.mCancelToolStripButton,
            this.mApplyToolStripButton});
			this.mToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mToolStrip.Name = "mToolStrip";
			this.mToolStrip.Size = new System.Drawing.Size(252, 25);
			this.mToolStrip.TabIndex = 2;
			this.mToolStrip.Text = "toolStrip1";
			// 
			// mClearToolStripButton
			// 
			this.mClearToolStripButton.Image = global::CatManager.Properties.Resources.Clear;
			this.mClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mClearToolStripButton.Name = "mClearToolStripButton";
			this.mClearToolStripButton.Size = new System.Drawing.Size(54, 22);
			this.mClearToolStripButton.Text = "Clear";
			this.mClearToolStripButton.Click += new System.EventHandler(this.mClearToolStripButton_Click);
			// 
			// mCancelToolStripButton
			// 
			this.mCancelToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.mCancelToolStripButton.Image = global::CatManager.Properties.Resources.Close;
			this.mCancelToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mCancelToolStripButton.Name = "mCancelToolStripButton";
			this.mCancelToolStripButton.Size = new System.Drawing.Size(63, 22);
			this.mCancelToolStripButton.Text = "Cancel";
			this.mCancelToolStripButton.Click += new System.EventHandler(this.mCancelToolStripButton_Click);
			// 
			// mApplyToolStripButton
			// 
			this.mApplyToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.mApplyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mApplyToolStripButton.Image")));
			this.mApplyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mApplyToolStripButton.Name = "mApplyToolStripButton";
			this.mApplyToolStripButton.Size = new System.Drawing.Size(58, 22);
			this.mApplyToolStripButton.Text = "Apply";
			this.mApplyToolStripButton.Click += new System.EventHandler(this.mApplyToolStripButton_Click);
			// 
			// FilterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
			this.ClientSize = new System.Drawing.Size(252, 61);
			this.Controls.Add(this.mFilterRichTextBox);
			this.Controls.Add(this.mToolStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FilterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Filter ...";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FilterForm_FormClosed);
			this.Load += new System.EventHandler(this.FilterForm_Load);
			this.mToolStrip.ResumeLayout(false);
			this.mToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
