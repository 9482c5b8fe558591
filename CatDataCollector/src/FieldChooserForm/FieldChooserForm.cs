/*
 * Shows the data collection's elements as a checked list so the user can choose which fields are
 * visible and in what order. Populate loads the list from the DataCollectionData singleton, and
 * the toolbar buttons reorder or check items through ExtCheckedListBox, which lets check states
 * change only during its own calls. OK writes each item's position and visibility back to the
 * singleton. Reset restores the singleton's factory settings after a Yes/No prompt. Both then save
 * it with WriteXML, call the callback stored by SetDisplayEvent and close the form, so a caller
 * should call SetDisplayEvent and Populate before showing the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.Utilities;

using CatDataCollector.CatDataEvent;
using CatDataCollector.DataCollectionData;
using CatDataCollector.ExtCheckedListBox;

namespace CatDataCollector.FieldChooserForm
{
    /// <summary>
    /// This is the Field Chooser Window.
    /// </summary>
	public class FieldChooserForm : Form
	{
		/// <summary>
		/// Set once a callback has been stored, so that later calls to SetDisplayEvent keep the
		/// first handler.
		/// </summary>
		private bool mbCallback = false;
		/// <summary>
		/// Called after OK or a confirmed Reset; it stays null until SetDisplayEvent is called, and
		/// invoking it while null throws inside those handlers' try blocks.
		/// </summary>
		private CatDataEvent.CatDataEvent.DisplayEventHandler mDisplayEvent;

		private System.ComponentModel.IContainer components;
		private Button mOkButton;
		private Button mCancelButton;
		private Button mResetButton;
		private ToolTip mToolTip;
		private ImageList mImageList;
		/// <summary>
		/// Item text is each element's Name and the check box is its Visible flag, so the item's
		/// position gives the element's order.
		/// </summary>
		private ExtCheckedListBox.ExtCheckedListBox mCheckedListBox;
		private ToolStrip mToolStrip;
		private ToolStripButton mTopToolStripButton;
		private ToolStripButton mUpToolStripButton;
		private ToolStripButton mDownToolStripButton;
		private ToolStripButton mBottomToolStripButton;
		private ToolStripButton mSelectAllToolStripButton;
		private ToolStripButton mDeselectAllToolStripButton;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator5;

		// constructor
		public FieldChooserForm()
		{
			try
			{
                InitializeComponent();

				// Set again after InitializeComponent; the field initializer already makes it
				// false.
				mbCallback = false;
			}
			catch( Exception e )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.FieldChooserForm", e );
			}
		}

        /// <summary>
        /// Handle the FieldChooserForm Load event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FieldChooserForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs on Load, after InitializeComponent has created every control, and replaces
                // the designer's fixed texts with looked-up ones.
                SetLanguages(this, new EventArgs());
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FieldChooserForm.FieldChooserForm_Load", ex);
            }
        }

        /// <summary>
        /// Set the language of on-screen components.
        /// </summary>
        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                // Each text is looked up by a dotted key, with the English text passed alongside
                // it.
                Text = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.Text", "Field Chooser");
                mOkButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.OkButton.Text", "OK");
                mCancelButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.CancelButton.Text", "Cancel");
                mResetButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.ResetButton.Text", "Reset");

                string sCheckedListBoxTooltip = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.CheckedListBox.ToolTipText", "List of Available Fields");
                // The list box and the three buttons get their tips through the shared ToolTip;
                // the toolbar buttons carry their own ToolTipText.
                mToolTip.SetToolTip(mCheckedListBox, sCheckedListBoxTooltip);
                mTopToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.TopToolStripButton.ToolTipText", "Move Selected Field to Top of List");
                mUpToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.UpToolStripButton.ToolTipText", "Move Selected Field Up");
                mDownToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.DownToolStripButton.ToolTipText", "Move Selected Field Down");
                mBottomToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.BottomToolStripButton.ToolTipText", "Move Selected Field to Bottom of List");
                mSelectAllToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.SelectAllToolStripButton.ToolTipText", "Select All");
                mDeselectAllToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.DeselectAllToolStripButton.ToolTipText", "Deselect All");

                string sOkTooltip = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.OkButton.ToolTipText", "Close Window and Apply Field Changes");
                mToolTip.SetToolTip(mOkButton, sOkTooltip);
                string sCancelTooltip = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.CancelButton.ToolTipText", "Close Window and Ignore Changes");
                mToolTip.SetToolTip(mCancelButton, sCancelTooltip);
                string sResetTooltip = LanguageData.Instance.GetTagFromName("CatDataCollector.FieldChooserForm.ResetButton.ToolTipText", "Close Window and Reset Fields to Factory Settings");
                mToolTip.SetToolTip(mResetButton, sResetTooltip);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FieldChooserForm.SetLanguages", ex);
            }
        }

		/// <summary>
		/// Populate the form.
		/// </summary>
		public void Populate()
		{
			try
			{
				// Clear the Checked List Box
				mCheckedListBox.Items.Clear();

                DataCollectionElement thElement = new DataCollectionElement();

				// Populate from the data source
				for( int i = 0; i < DataCollectionData.DataCollectionData.Instance.Count; i++ )
				{
					// Elements are read by overall index from 0 to Count - 1, so the list shows
					// them in their current stored order.
					thElement = DataCollectionData.DataCollectionData.Instance.GetElementFromOverallIndex( i );

					// add the item to the list in the desired order
					mCheckedListBox.AddItem( thElement.Name, thElement.Visible );
				}
			}
			catch( Exception e )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.Populate", e );
			}
		}

		/// <summary>
		/// Save the callback.
		/// </summary>
		/// <param name="displayEvent"></param>
		public void SetDisplayEvent( CatDataEvent.CatDataEvent.DisplayEventHandler displayEvent )
		{
			try
			{
				if( !mbCallback )
				{
					mbCallback = true;
					
					// The handler is wrapped in a new delegate of the same type; only the first
					// call to this method stores one.
					mDisplayEvent = new CatDataEvent.CatDataEvent.DisplayEventHandler( displayEvent );
				}
			}
			catch( Exception e )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.SetDisplayEvent", e );
			}
		}

		/// <summary>
		/// Handle OK Button click.
		/// Set visible flag and order from checked state on each element and
		/// write altered values to xml file.
		/// <param name="sender"></param>
        /// <param name="e"></param>
		/// </summary>
		private void mOkButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Counts checked items only, so checked items get visible indices 0, 1, 2 and so
				// on with no gaps, while i counts every item.
				int Visible = 0;

				// 
				// Set the eements in the Data source by scanning the Checked List
				// such that their 'VisibleIndex's are correctly set
				//
				
				for ( int i = 0; i < mCheckedListBox.Items.Count; i++ )
				{
					// The item text is the element name, so SetElementAttributesFromName matches
					// by that text.
					string sName = mCheckedListBox.Items[i].ToString();

					if( mCheckedListBox.GetItemChecked( i ) )
					{
						// Example: items A (checked), B (unchecked), C (checked) give A (true, 0,
						// 0), B (false, 1, -1) and C (true, 2, 1): the third argument is the list
						// position and the fourth is the visible index.
						DataCollectionData.DataCollectionData.Instance.SetElementAttributesFromName( sName, true, i, Visible );
						Visible++;;
					}
					else
					{
						// Unchecked elements keep their list position as the order but get -1 as
						// their visible index.
						DataCollectionData.DataCollectionData.Instance.SetElementAttributesFromName( sName, false, i, -1 );
					}
				}

				// Serialize out the data collection instance to an xml file
				DataCollectionData.DataCollectionData.Instance.WriteXML();

				// Call back
				mDisplayEvent( this, new EventArgs() );
			}
			catch( Exception ex )
			{
				// An exception here is logged and the finally block still closes the form, so a
				// failure in WriteXML or the callback closes the window without a message.
				ExceptionLog.Instance.Write( "FieldChooserForm.mOkButton_Click", ex );
			}
			finally
			{
				// close this window
				Close();
			}
		}

		/// <summary>
		/// Handle Cancel Button click.
		/// close this window without saving anything
		/// <param name="sender"></param>
        /// <param name="e"></param>
		/// </summary>
		private void mCancelButton_Click(object sender, EventArgs e)
		{
			// Nothing is written back; the singleton keeps the values it had before the form
			// opened.
			Close();
		}

		/// <summary>
		/// Handle Top-most Button click.
		/// <param name="sender"></param>
        /// <param name="e"></param>
		/// </summary>
		private void mTopToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				// MoveSelectedItem does nothing when no item is selected or when the item is
				// already at that end of the list.
				mCheckedListBox.MoveSelectedItem(ExtCheckedListBox.ExtCheckedListBox.Direction.TOP);
			}
			catch( Exception ex )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.mTopToolStripButton_Click", ex );
			}
		}

		/// <summary>
		/// Handle Up Button click.
		/// <param name="sender"></param>
        /// <param name="e"></param>
		/// </summary>
		private void mUpToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				mCheckedListBox.MoveSelectedItem(ExtCheckedListBox.ExtCheckedListBox.Direction.UP);
			}
			catch( Exception ex )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.mUpToolStripButton_Click", ex );
			}
		}

		/// <summary>
		/// Handle Down Button click.
		/// <param name="sender"></param>
        /// <param name="e"></param>
		/// </summary>
		private void mDownToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				mCheckedListBox.MoveSelectedItem(ExtCheckedListBox.ExtCheckedListBox.Direction.DOWN);
			}
			catch( Exception ex )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.mDownToolStripButton_Click", ex );
			}
		}

		/// <summary>
		/// Handle Bottom-most Button click.
		/// <param name="sender"></param>
        /// <param name="e"></param>
		/// </summary>
		private void mBottomToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				mCheckedListBox.MoveSelectedItem(ExtCheckedListBox.ExtCheckedListBox.Direction.BOTTOM);
			}
			catch( Exception ex )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.mBottomToolStripButton_Click", ex );
			}
		}

		/// <summary>
		/// Handle Select All Button click.
		/// Set all items to 'checked'.
		/// <param name="sender"></param>
        /// <param name="e"></param>
		/// </summary>
		private void mSelectAllToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Goes through SetAllItemsChecked because the list box undoes check changes made
				// outside its own methods.
				mCheckedListBox.SetAllItemsChecked(true);
			}
			catch( Exception ex )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.mSelectAllToolStripButton_Click", ex );
			}
		}

		/// <summary>
		/// Handle Deselect All Button click.
		/// Set all items to 'unchecked'.
		/// <param name="sender"></param>
        /// <param name="e"></param>
		/// </summary>
		private void mDeselectAllToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				mCheckedListBox.SetAllItemsChecked(false);
			}
			catch( Exception ex )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.mDeselectAllToolStripButton_Click", ex );
			}
		}

		/// <summary>
		/// Handle Reset Button click.
		/// <param name="sender"></param>
        /// <param name="e"></param>
		/// </summary>
		private void mResetButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Title for the confirmation box.
				string t = LanguageData.Instance.GetTagFromName("CatDataCollector.MessageBox.Text", "C.A.T Data Collector");
				// Only Yes resets and saves; on No the finally block still closes the form without
				// changing anything.
				if (MessageBox.Show(LanguageData.Instance.GetTagFromName("CatDataCollector.MessageBox.RestoreFactorySettings", "Restore Factory Settings?"),
					t, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Reset to factory settings
					DataCollectionData.DataCollectionData.Instance.Reset();
					// Serialize out the data collection instance to a base xml file
					DataCollectionData.DataCollectionData.Instance.WriteXML();

					// Call back
					mDisplayEvent( this, new EventArgs() );
				}
			}
			catch( Exception ex )
			{
				ExceptionLog.Instance.Write( "FieldChooserForm.mResetButton_Click", ex );
			}
			finally
			{
				// close this window
				Close();
			}
		}

        /// <summary>
        /// Handle FieldChooserForm KeyDown event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void FieldChooserForm_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// KeyPreview is set in the designer, so the form sees these keys before the
				// focused control does.
				if ((e.Control) && (e.KeyCode == Keys.F2))
				{
					// Tag is set in the designer to the form's dotted key, and that key is passed
					// to the help launcher.
					Utilities.LaunchHelp(Tag.ToString());
					e.Handled = true;
				}
				// Ctrl+F3 shows the same key in a message box.
				if ((e.Control) && (e.KeyCode == Keys.F3))
				{
					MessageBox.Show(Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.Handled = true;
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("FieldChooserForm.FieldChooserForm_KeyDown", ex);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// components owns the ToolTip and ImageList, which the designer creates with this
			// container.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldChooserForm));
			this.mOkButton = new System.Windows.Forms.Button();
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mResetButton = new System.Windows.Forms.Button();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.mImageList = new System.Windows.Forms.ImageList(this.components);
			this.mToolStrip = new System.Windows.Forms.ToolStrip();
			this.mTopToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mUpToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mDownToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mBottomToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mSelectAllToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.mDeselectAllToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mCheckedListBox = new CatDataCollector.ExtCheckedListBox.ExtCheckedListBox();
			this.mToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mOkButton
			// 
			this.mOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mOkButton.AutoSize = true;
			this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOkButton.Location = new System.Drawing.Point(13, 444);
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.Size = new System.Drawing.Size(89, 23);
			this.mOkButton.TabIndex = 1;
			this.mOkButton.Text = "OK";
			this.mOkButton.UseVisualStyleBackColor = true;
			this.mOkButton.Click += new System.EventHandler(this.mOkButton_Click);
			// 
			// mCancelButton
			// 
			this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mCancelButton.AutoSize = true;
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Location = new System.Drawing.Point(120, 444);
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.Size = new System.Drawing.Size(89, 23);
			this.mCancelButton.TabIndex = 2;
			this.mCancelButton.Text = "Cancel";
			this.mCancelButton.UseVisualStyleBackColor = true;
			this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
			// 
			// mResetButton
			// 
			this.mResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mResetButton.AutoSize = true;
			this.mResetButton.Location = new System.Drawing.Point(226, 444);
			this.mResetButton.Name = "mResetButton";
			this.mResetButton.Size = new System.Drawing.Size(89, 23);
			this.mResetButton.TabIndex = 9;
			this.mResetButton.Text = "Reset";
			this.mResetButton.UseVisualStyleBackColor = true;
			this.mResetButton.Click += new System.EventHandler(this.mResetButton_Click);
			// 
			// mImageList
			// 
			this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
			this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.mImageList.Images.SetKeyName(0, "Bottom.bmp");
			this.mImageList.Images.SetKeyName(1, "Down.bmp");
			this.mImageList.Images.SetKeyName(2, "Top.bmp");
			this.mImageList.Images.SetKeyName(3, "Up.bmp");
			this.mImageList.Images.SetKeyName(4, "SelectAll.bmp");
			this.mImageList.Images.SetKeyName(5, "DeselectAll.bmp");
			// 
			// mToolStrip
			// 
			this.mToolStrip.BackColor = System.Drawing.Color.White;
			this.mToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mTopToolStripButton,
				this.toolStripSeparator1,
				this.mUpToolStripButton,
				this.toolStripSeparator2,
				this.mDownToolStripButton,
				this.toolStripSeparator3,
				this.mBottomToolStripButton,
				this.toolStripSeparator4,
				this.mSelectAllToolStripButton,
				this.toolStripSeparator5,
				this.mDeselectAllToolStripButton});
			this.mToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.mToolStrip.Location = new System.Drawing.Point(285, 11);
			this.mToolStrip.Margin = new System.Windows.Forms.Padding(2);
			this.mToolStrip.Name = "mToolStrip";
			this.mToolStrip.Padding = new System.Windows.Forms.Padding(2);
			this.mToolStrip.Size = new System.Drawing.Size(32, 204);
			this.mToolStrip.Stretch = true;
			this.mToolStrip.TabIndex = 13;
			this.mToolStrip.Text = "toolStrip1";
			// 
			// mTopToolStripButton
			// 
			this.mTopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mTopToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mTopToolStripButton.Image")));
			this.mTopToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mTopToolStripButton.Margin = new System.Windows.Forms.Padding(2);
			this.mTopToolStripButton.Name = "mTopToolStripButton";
			this.mTopToolStripButton.Padding = new System.Windows.Forms.Padding(2);
			this.mTopToolStripButton.Size = new System.Drawing.Size(23, 24);
			this.mTopToolStripButton.Text = "toolStripButton1";
			this.mTopToolStripButton.Click += new System.EventHandler(this.mTopToolStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(27, 6);
			// 
			// mUpToolStripButton
			// 
			this.mUpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mUpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mUpToolStripButton.Image")));
			this.mUpToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mUpToolStripButton.Margin = new System.Windows.Forms.Padding(2);
			this.mUpToolStripButton.Name = "mUpToolStripButton";
			this.mUpToolStripButton.Padding = new System.Windows.Forms.Padding(2);
			this.mUpToolStripButton.Size = new System.Drawing.Size(23, 24);
			this.mUpToolStripButton.Text = "toolStripButton2";
			this.mUpToolStripButton.Click += new System.EventHandler(this.mUpToolStripButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(27, 6);
			// 
			// mDownToolStripButton
			// 
			this.mDownToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mDownToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mDownToolStripButton.Image")));
			this.mDownToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mDownToolStripButton.Margin = new System.Windows.Forms.Padding(2);
			this.mDownToolStripButton.Name = "mDownToolStripButton";
			this.mDownToolStripButton.Padding = new System.Windows.Forms.Padding(2);
			this.mDownToolStripButton.Size = new System.Drawing.Size(23, 24);
			this.mDownToolStripButton.Text = "toolStripButton3";
			this.mDownToolStripButton.Click += new System.EventHandler(this.mDownToolStripButton_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(27, 6);
			// 
			// mBottomToolStripButton
			// 
			this.mBottomToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBottomToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mBottomToolStripButton.Image")));
			this.mBottomToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mBottomToolStripButton.Margin = new System.Windows.Forms.Padding(2);
			this.mBottomToolStripButton.Name = "mBottomToolStripButton";
			this.mBottomToolStripButton.Padding = new System.Windows.Forms.Padding(2);
			this.mBottomToolStripButton.Size = new System.Drawing.Size(23, 24);
			this.mBottomToolStripButton.Text = "toolStripButton4";
			this.mBottomToolStripButton.Click += new System.EventHandler(this.mBottomToolStripButton_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(27, 6);
			// 
			// mSelectAllToolStripButton
			// 
			this.mSelectAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mSelectAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mSelectAllToolStripButton.Image")));
			this.mSelectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mSelectAllToolStripButton.Margin = new System.Windows.Forms.Padding(2);
			this.mSelectAllToolStripButton.Name = "mSelectAllToolStripButton";
			this.mSelectAllToolStripButton.Padding = new System.Windows.Forms.Padding(2);
			this.mSelectAllToolStripButton.Size = new System.Drawing.Size(23, 24);
			this.mSelectAllToolStripButton.Text = "toolStripButton5";
			this.mSelectAllToolStripButton.Click += new System.EventHandler(this.mSelectAllToolStripButton_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(27, 6);
			// 
			// mDeselectAllToolStripButton
			// 
			this.mDeselectAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mDeselectAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mDeselectAllToolStripButton.Image")));
			this.mDeselectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mDeselectAllToolStripButton.Margin = new System.Windows.Forms.Padding(2);
			this.mDeselectAllToolStripButton.Name = "mDeselectAllToolStripButton";
			this.mDeselectAllToolStripButton.Padding = new System.Windows.Forms.Padding(2);
			this.mDeselectAllToolStripButton.Size = new System.Drawing.Size(23, 24);
			this.mDeselectAllToolStripButton.Text = "toolStripButton6";
			this.mDeselectAllToolStripButton.Click += new System.EventHandler(this.mDeselectAllToolStripButton_Click);
			// 
			// mCheckedListBox
			// 
			this.mCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mCheckedListBox.FormattingEnabled = true;
			this.mCheckedListBox.Location = new System.Drawing.Point(13, 10);
			this.mCheckedListBox.Name = "mCheckedListBox";
			this.mCheckedListBox.Size = new System.Drawing.Size(264, 424);
			this.mCheckedListBox.TabIndex = 10;
			// 
			// FieldChooserForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
			this.CancelButton = this.mCancelButton;
			this.ClientSize = new System.Drawing.Size(326, 479);
			this.Controls.Add(this.mToolStrip);
			this.Controls.Add(this.mCheckedListBox);
			this.Controls.Add(this.mResetButton);
			this.Controls.Add(this.mCancelButton);
			this.Controls.Add(this.mOkButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(342, 812);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(342, 512);
			this.Name = "FieldChooserForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = "CatDataCollector.FieldChooserForm";
			this.Text = "Field Chooser";
			this.Load += new System.EventHandler(this.FieldChooserForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FieldChooserForm_KeyDown);
			this.mToolStrip.ResumeLayout(false);
			this.mToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
    }
}
