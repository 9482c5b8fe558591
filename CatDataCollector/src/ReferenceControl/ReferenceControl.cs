/*
 * A user control with three single-line text fields (log reference, plant number, free text), each
 * holding a small clear button at its right edge, plus an Apply button. Callers fill the fields
 * with Set and register a handler with SetReferenceEvent. Pressing Apply or Enter trims the three
 * texts and raises that handler with them. Each time the control becomes visible, focus moves to
 * the log reference field with the caret at the end. Label and button captions are looked up in
 * LanguageData when the control loads.
 */
#region Using Directives

using System.Resources;
using System.Windows.Forms;
using System;

using System.Drawing;

using CatDataCollector.CatDataEvent;

using CatCommon;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;

#endregion

namespace CatDataCollector.ReferenceControl
{
    public partial class ReferenceControl : UserControl
    {
        /// <summary>
        /// Becomes true on the first SetReferenceEvent call and is never cleared; mYesButton_Click
        /// raises mReferenceEvent only when it is true, so without a registered handler Apply does
        /// nothing.
        /// </summary>
        private bool mbReferenceCallback;

        /// <summary>
        /// These clear buttons are built in code rather than by the designer, and each one is
        /// placed inside its own text box.
        /// </summary>
        private Button mReferenceClearButton;
        private Button mPlantNumberClearButton;
        private Button mFreeTextClearButton;

        /// <summary>
        /// Multicast: each SetReferenceEvent call adds a handler, so registering the same handler
        /// twice makes it run twice per Apply.
        /// </summary>
        private event CatDataEvent.CatDataEvent.ReferenceEventHandler mReferenceEvent;

        /// <summary>
        /// InitializeComponent must run first, because the clear buttons take their size from the
        /// text boxes' ClientSize and take their images from mImageList. An exception is logged and
        /// swallowed, which can leave the control partly built.
        /// </summary>
        public ReferenceControl()
        {
            try
            {
                InitializeComponent();

                mbReferenceCallback = false;

                mReferenceClearButton = new Button();
                // The button is two pixels taller than the text box's client area and sits at y =
                // -1, so it overlaps the top and bottom edges by one pixel; x places its right
                // edge at the client area's right edge, e.g. a client width of 282 gives x = 282 -
                // 25 = 257.
                mReferenceClearButton.Size = new
                System.Drawing.Size(25, mReferenceRichTextBox.ClientSize.Height + 2);
                mReferenceClearButton.Location = new
                Point(mReferenceRichTextBox.ClientSize.Width - mReferenceClearButton.Width, -1);
                mReferenceClearButton.Cursor = Cursors.Default;
                mReferenceClearButton.BackColor = Color.Transparent;
                mReferenceClearButton.BackgroundImageLayout = ImageLayout.Center;
                mReferenceClearButton.FlatAppearance.BorderColor = Color.White;
                mReferenceClearButton.FlatAppearance.BorderSize = 1;
                mReferenceClearButton.FlatAppearance.MouseOverBackColor = Color.White;
                mReferenceClearButton.FlatAppearance.MouseDownBackColor = Color.LightBlue;
                mReferenceClearButton.FlatStyle = FlatStyle.Flat;
                mReferenceClearButton.ImageAlign = ContentAlignment.MiddleCenter;
                // Index 0 is the first image in mImageList, which the designer keys as "x.bmp".
                mReferenceClearButton.ImageIndex = 0;
                mReferenceClearButton.ImageList = mImageList;
                mReferenceClearButton.UseVisualStyleBackColor = false;
                // With TabStop off, Tab moves between the text fields and skips the clear buttons.
                mReferenceClearButton.TabStop = false;
                // Because the button is added to the text box's Controls, its Location is relative
                // to the text box, and it moves with the text box.
                mReferenceRichTextBox.Controls.Add(mReferenceClearButton);

                mReferenceClearButton.Click += new System.EventHandler(mReferenceClearButton_Click);


                // Built the same way as the log reference clear button, but sized and placed from
                // the plant number box.
                mPlantNumberClearButton = new Button();
                mPlantNumberClearButton.Size = new
                System.Drawing.Size(25, mPlantNumberRichTextBox.ClientSize.Height + 2);
                mPlantNumberClearButton.Location = new
                Point(mPlantNumberRichTextBox.ClientSize.Width - mPlantNumberClearButton.Width, -1);
                mPlantNumberClearButton.Cursor = Cursors.Default;
                mPlantNumberClearButton.BackColor = Color.Transparent;
                mPlantNumberClearButton.BackgroundImageLayout = ImageLayout.Center;
                mPlantNumberClearButton.FlatAppearance.BorderColor = Color.White;
                mPlantNumberClearButton.FlatAppearance.BorderSize = 1;
                mPlantNumberClearButton.FlatAppearance.MouseOverBackColor = Color.White;
                mPlantNumberClearButton.FlatAppearance.MouseDownBackColor = Color.LightBlue;
                mPlantNumberClearButton.FlatStyle = FlatStyle.Flat;
                mPlantNumberClearButton.ImageAlign = ContentAlignment.MiddleCenter;
                mPlantNumberClearButton.ImageIndex = 0;
                mPlantNumberClearButton.ImageList = mImageList;
                mPlantNumberClearButton.UseVisualStyleBackColor = false;
                mPlantNumberClearButton.TabStop = false;
                mPlantNumberRichTextBox.Controls.Add(mPlantNumberClearButton);

                mPlantNumberClearButton.Click += new System.EventHandler(mPlantNumberClearButton_Click);

                // Built the same way again, sized and placed from the free text box.
                mFreeTextClearButton = new Button();
                mFreeTextClearButton.Size = new
                System.Drawing.Size(25, mFreeTextRichTextBox.ClientSize.Height + 2);
                mFreeTextClearButton.Location = new
                Point(mFreeTextRichTextBox.ClientSize.Width - mFreeTextClearButton.Width, -1);
                mFreeTextClearButton.Cursor = Cursors.Default;
                mFreeTextClearButton.BackColor = Color.Transparent;
                mFreeTextClearButton.BackgroundImageLayout = ImageLayout.Center;
                mFreeTextClearButton.FlatAppearance.BorderColor = Color.White;
                mFreeTextClearButton.FlatAppearance.BorderSize = 1;
                mFreeTextClearButton.FlatAppearance.MouseOverBackColor = Color.White;
                mFreeTextClearButton.FlatAppearance.MouseDownBackColor = Color.LightBlue;
                mFreeTextClearButton.FlatStyle = FlatStyle.Flat;
                mFreeTextClearButton.ImageAlign = ContentAlignment.MiddleCenter;
                mFreeTextClearButton.ImageIndex = 0;
                mFreeTextClearButton.ImageList = mImageList;
                mFreeTextClearButton.UseVisualStyleBackColor = false;
                mFreeTextClearButton.TabStop = false;
                mFreeTextRichTextBox.Controls.Add(mFreeTextClearButton);

                mFreeTextClearButton.Click += new System.EventHandler(mFreeTextClearButton_Click);
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("ReferenceControl.ReferenceControl", e);
            }
        }
        /// <summary>
        /// Each lookup passes a tag name and the designer's caption; if a lookup throws, the
        /// exception is logged and the captions not yet replaced keep their designer text.
        /// </summary>
        private void ReferenceControl_Load(object sender, EventArgs e)
        {
            try
            {
                mYesButton.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.ReferenceControl.YesButton.Text", "Apply");
                mLogReferenceLabel.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.ReferenceControl.LogReferenceLabel.Text", "Log Reference :");
                mPlantNumberLabel.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.ReferenceControl.PlantNumberLabel.Text", "Plant Number :");
                mFreeTextLabel.Text = LanguageData.Instance.GetTagFromName("CatDataCollector.ReferenceControl.FreeTextLabel.Text", "Free Text :");
            }
            catch (Exception excp)
            {
                ExceptionLog.Instance.Write("ReferenceControl.ReferenceControl_Load", excp);
            }
        }

        /// <summary>
        /// Setting ActiveControl as well as calling Focus marks the field as the container's active
        /// control even when Focus itself has no effect. Select with length 0 puts the caret after
        /// the last character without selecting anything.
        /// </summary>
        public void SetFocus()
        {
            try
            {
                ActiveControl = mReferenceRichTextBox;
                mReferenceRichTextBox.Focus();
                mReferenceRichTextBox.Select(mReferenceRichTextBox.Text.Length, 0);
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("ReferenceControl.SetFocus", e);
            }
        }

        /// <summary>
        /// Appends to the event rather than replacing it, so earlier handlers stay registered.
        /// </summary>
        public void SetReferenceEvent(CatDataEvent.CatDataEvent.ReferenceEventHandler referenceEvent)
        {
            try
            {
                mbReferenceCallback = true;

                mReferenceEvent += referenceEvent;
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("ReferenceControl.SetReferenceEvent", e);
            }
        }

        /// <summary>
        /// Enter clicks Apply, but the key is still passed to the base class, so normal dialog key
        /// handling goes on afterwards.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                mYesButton.PerformClick();
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Trim throws on a null argument; that exception is logged, and any field assigned before
        /// it keeps its new text.
        /// </summary>
        public void Set(string szLogReference, string szPlantNumber, string szFreeText)
        {
            try
            {
                mReferenceRichTextBox.Text = szLogReference.Trim();
                mPlantNumberRichTextBox.Text = szPlantNumber.Trim();
                mFreeTextRichTextBox.Text = szFreeText.Trim();

                // Moving the caret to the end and scrolling to it keeps the end of a long
                // reference in view in this single-line box.
                mReferenceRichTextBox.SelectionStart = mReferenceRichTextBox.TextLength;
                mReferenceRichTextBox.ScrollToCaret();
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("ReferenceControl.Set", e);
            }
        }

        /// <summary>
        /// Each field is trimmed again here, so leading or trailing spaces the user types never
        /// reach the handler; the arguments go to ReferenceEventArgs in the order log reference,
        /// plant number, free text.
        /// </summary>
        private void mYesButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (mbReferenceCallback == true)
                {
                    string szLogReference = mReferenceRichTextBox.Text.Trim();
                    string szPlantNumber = mPlantNumberRichTextBox.Text.Trim();
                    string szFreeText = mFreeTextRichTextBox.Text.Trim();

                    mReferenceEvent(this, new CatDataEvent.CatDataEvent.ReferenceEventArgs(szLogReference, szPlantNumber, szFreeText));
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("ReferenceControl.mYesButton_Click", exception);
            }
        }

        /// <summary>
        /// Clears only its own field and raises no event; all three clear handlers log under the
        /// same name, so a log entry does not say which button failed.
        /// </summary>
        private void mReferenceClearButton_Click(object sender, EventArgs e)
        {
            try
            {
                mReferenceRichTextBox.Clear();
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("ReferenceControl.mClearButton_Click", exception);
            }
        }

        private void mPlantNumberClearButton_Click(object sender, EventArgs e)
        {
            try
            {
                mPlantNumberRichTextBox.Clear();
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("ReferenceControl.mClearButton_Click", exception);
            }
        }

        private void mFreeTextClearButton_Click(object sender, EventArgs e)
        {
            try
            {
                mFreeTextRichTextBox.Clear();
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("ReferenceControl.mClearButton_Click", exception);
            }
        }

        /// <summary>
        /// VisibleChanged fires both when the control is shown and when it is hidden; only showing
        /// it moves focus.
        /// </summary>
        private void ReferenceControl_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (Visible == true)
                {
                    SetFocus();
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("ReferenceControl.ReferenceControl_VisibleChanged", exception);
            }
        }
    }
}
