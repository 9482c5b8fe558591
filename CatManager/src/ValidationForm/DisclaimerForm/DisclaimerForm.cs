/*
 * Shows a terms-of-use dialog that also collects an operator name, job title and ID. On load it
 * sets its captions from the shared language table, grows itself to fit the message, and pre-fills
 * the three operator fields from the registry singleton. Accept stays disabled until all three
 * fields hold text, and this is checked again after each edit. However the form closes, the
 * current field values are written back to the registry. The caller learns the choice through
 * DialogResult, which is OK for Accept and Cancel for Cancel. The load, language, text-change and
 * closing handlers log exceptions to the shared exception log instead of throwing them.
 */
#region Using

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace CatManager.ValidationForm.DisclaimerForm
{
    //======================================================
    /// <summary> The DisclaimerForm Class </summary>

    public class DisclaimerForm : Form
    {
        //------------------------------------------------------
        #region Constructor

        /// <summary> Constructor </summary>

        public DisclaimerForm()
        {
            // InitializeComponent creates every control and field, and the other members use those
            // fields without null checks, so it must run first.
            InitializeComponent();
        }
        #endregion
        //------------------------------------------------------
        #region EventHandlers

        /// <summary> DisclaimerForm_Load </summary>
        /// <param name="sender"> DisclaimerForm </param>
        /// <param name="e"> EventArgs </param>

        private void DisclaimerForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Captions and size are set before the fields are filled, so the size check
                // measures the translated message text.
                SetLanguages(this, new EventArgs());

                string operatorName = string.Empty;
                // Each registry getter fills a ref string seeded with empty. Whatever the variable
                // holds after the call goes straight into the matching text box.
                CatCommon.CatRegistry.CatRegistry.Instance.GetOperatorName(ref operatorName);
                mUserNameRichTextBox.Text = operatorName;

                string operatorTitle = string.Empty;
                CatCommon.CatRegistry.CatRegistry.Instance.GetOperatorTitle(ref operatorTitle);
                mUserTitleRichTextBox.Text = operatorTitle;

                string operatorId = string.Empty;
                CatCommon.CatRegistry.CatRegistry.Instance.GetOperatorID(ref operatorId);
                mUserIdRichTextBox.Text = operatorId;

                // Setting Text above may already have raised the TextChanged handlers, but this
                // explicit check fixes the Accept state either way. For example, if name and title
                // are stored but the ID is empty, Accept stays disabled until an ID is typed.
                mAcceptButton.Enabled = mUserNameRichTextBox.Text.Length > 0
                                        && mUserTitleRichTextBox.Text.Length > 0
                                        && mUserIdRichTextBox.Text.Length > 0;
            }
            catch (Exception loadEx)
            {
                // Failures are logged under this method's name, and the form still opens.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DisclaimerForm.DisclaimerForm_Load", loadEx);
            }
        }

        /// <summary> Sets the language used in the display text. </summary>
        /// <param name="sender">The DisclaimerForm.</param>
        /// <param name="e">no Arguments needed.</param>

        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                // Each lookup pairs a language key with English text matching the designer caption
                // for the same control.
                this.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.Text", "C.A.T Manager™");
                mAcceptButton.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.AcceptButton.Text", "Accept");
                mCancelButton.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.CancelButton.Text", "Cancel");
                mAcceptLabel.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.AcceptLabel.Text", "Note: By selecting Accept you agree to these terms of use");
                mUserLabel.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.UserLabel.Text", "User");
                mUserTitleLable.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.UserTitleLable.Text", "Job Title");
                mUserIdLabel.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.UserIdLabel.Text", "Employee ID");
                // The message label is AutoSize, so after this assignment its Size reflects the
                // full multi-line text. The resize at the end of this method relies on that order.
                mMessageLabel.Text = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.EcertDisclaimer", "eCert provides a fast, thorough and convenient test of the key locating circuitry" + Environment.NewLine +
                                                                                                                                                             "within C.A.T4, and validates the results against the original factory calibration" + Environment.NewLine +
                                                                                                                                                             "using an internet connection to Bellelor. eCert does not perform a complete" + Environment.NewLine +
                                                                                                                                                             "functional check, or check the mechanical integrity of the unit under test including" + Environment.NewLine +
                                                                                                                                                             "operation of the controls and LCD screen." + Environment.NewLine + Environment.NewLine +
                                                                                                                                                             "Under the eCert™ program, Bellelor cannot accept responsibility for validating" + Environment.NewLine +
                                                                                                                                                             "these aspects of a C.A.T4. eCAT users should also periodically check the time and" + Environment.NewLine +
                                                                                                                                                             "date accuracy of their unit.  The operator should ensure that these aspects are" + Environment.NewLine +
                                                                                                                                                             "thoroughly checked for damage or issues before use. A Bellelor Approved" + Environment.NewLine +
                                                                                                                                                             "service centre should be able to assist in this respect." + Environment.NewLine + Environment.NewLine +
                                                                                                                                                             "Press Accept to Proceed or Cancel");
                string acceptToolTip = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.AcceptButton.ToolTipText", "Accept Terms of Disclaimer");
                // Tooltips are attached through the shared mToolTip component, keyed by control.
                mToolTip.SetToolTip(mAcceptButton, acceptToolTip);

                string cancelToolTip = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.DisclaimerForm.CancelButton.ToolTipText", "Cancel Operation");
                mToolTip.SetToolTip(mCancelButton, cancelToolTip);

                // The form only grows and never shrinks: width becomes at least the label width
                // plus 50, and height at least the label height plus 100. For example, a 700×300
                // label on a 632×429 form gives max(750, 632) = 750 wide and max(400, 429) = 429
                // high.
                int width = Math.Max(mMessageLabel.Size.Width + 50, this.Size.Width);
                int height = Math.Max(mMessageLabel.Size.Height + 100, this.Size.Height);
                this.Size = new System.Drawing.Size(width, height);

            }
            catch (Exception innerEx)
            {
                // A failure here leaves any remaining captions at their designer defaults and
                // skips the resize.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DisclaimerForm.SetLanguages", innerEx);
            }
        }

        /// <summary> mUserNameRichTextBox_TextChanged </summary>
        /// <param name="sender"> mUserNameRichTextBox </param>
        /// <param name="e"> EventArgs </param>

        private void mUserNameRichTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This is the same three-field rule as on load, so any empty field disables
                // Accept. Whitespace counts as text, so a single space is enough to satisfy it.
                mAcceptButton.Enabled = mUserNameRichTextBox.Text.Length > 0
                        && mUserTitleRichTextBox.Text.Length > 0
                        && mUserIdRichTextBox.Text.Length > 0;
            }
            catch (Exception innerEx)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DisclaimerForm.mUserNameRichTextBox_TextChanged", innerEx);
            }
        }

        /// <summary> mUserTitleRichTextBox_TextChanged </summary>
        /// <param name="sender"> mUserTitleRichTextBox </param>
        /// <param name="e"> EventArgs </param>

        private void mUserTitleRichTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Editing the title re-applies the same rule, so clearing it disables Accept at
                // once.
                mAcceptButton.Enabled = mUserNameRichTextBox.Text.Length > 0
                       && mUserTitleRichTextBox.Text.Length > 0
                       && mUserIdRichTextBox.Text.Length > 0;
            }
            catch (Exception innerEx)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DisclaimerForm.mUserTitleRichTextBox_TextChanged", innerEx);
            }
        }

        /// <summary> mUserIdRichTextBox_TextChanged </summary>
        /// <param name="sender"> mUserIdRichTextBox </param>
        /// <param name="e"> EventArgs </param>

        private void mUserIdRichTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Editing the ID re-applies the same rule over all three fields.
                mAcceptButton.Enabled = mUserNameRichTextBox.Text.Length > 0
                        && mUserTitleRichTextBox.Text.Length > 0
                        && mUserIdRichTextBox.Text.Length > 0;
            }
            catch (Exception innerEx)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DisclaimerForm.mUserIdRichTextBox_TextChanged", innerEx);
            }
        }

        /// <summary> DisclaimerForm_FormClosing </summary>
        /// <param name="sender"> DisclaimerForm </param>
        /// <param name="e"> FormClosingEventArgs </param>

        private void DisclaimerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close path, whether Accept, Cancel, Escape or the title-bar
            // close. The typed values are therefore saved even when the user cancels, empty ones
            // included.
            try
            {
                string temp = mUserNameRichTextBox.Text;
                // The name is written first, then the title, then the ID; if one write throws, the
                // later ones are skipped and the error is logged.
                CatCommon.CatRegistry.CatRegistry.Instance.SetOperatorName(temp);

                temp = mUserTitleRichTextBox.Text;
                CatCommon.CatRegistry.CatRegistry.Instance.SetOperatorTitle(temp);

                temp = mUserIdRichTextBox.Text;
                CatCommon.CatRegistry.CatRegistry.Instance.SetOperatorID(temp);
            }
            catch (Exception innerEx)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DisclaimerForm.EcertDisclaimerForm_FormClosing", innerEx);
            }
        }

        /// <summary> Set focus to the Accept button and click it if return is pressed. </summary>

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Return moves focus onto Accept and clicks it, then the key still goes on to the base
            // dialog-key handling.
            if (keyData == Keys.Return)
            {
                mAcceptButton.Focus();
                mAcceptButton.PerformClick();
            }
            // Returning the base result keeps the other dialog keys, such as Escape for the cancel
            // button, working.
            return base.ProcessDialogKey(keyData);
        }
        #endregion
        //------------------------------------------------------
        #region Event Handlers

        private void mCancelButton_Click(object sender, EventArgs e)
        {
            // Only closes the form; the Cancel DialogResult set on this button in
            // InitializeComponent is what a ShowDialog caller receives.
            this.Close();
        }

        /// <summary> mAcceptButton_Click </summary>
        /// <param name="sender"> mAcceptButton </param>
        /// <param name="e"> EventArgs </param>

        private void mAcceptButton_Click(object sender, EventArgs e)
        {
            // Only closes the form; the button's OK DialogResult tells the caller the terms were
            // accepted.
            this.Close();
        }
        #endregion
        //------------------------------------------------------
        #region Private Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            // The components container owns mToolTip, so disposing it also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        # region Windows Form Designer generated code

        /// <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary>

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisclaimerForm));
            this.mButtonPanel = new System.Windows.Forms.Panel();
            this.mAcceptLabel = new System.Windows.Forms.Label();
            this.mAcceptButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mMessageLabel = new System.Windows.Forms.Label();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mOperatorPanel = new System.Windows.Forms.Panel();
            this.mUserIdLabel = new System.Windows.Forms.Label();
            this.mUserTitleLable = new System.Windows.Forms.Label();
            this.mUserLabel = new System.Windows.Forms.Label();
            this.mUserIdRichTextBox = new System.Windows.Forms.RichTextBox();
            this.mUserTitleRichTextBox = new System.Windows.Forms.RichTextBox();
            this.mUserNameRichTextBox = new System.Windows.Forms.RichTextBox();
            this.mButtonPanel.SuspendLayout();
            this.mOperatorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mButtonPanel
            // 
            this.mButtonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mButtonPanel.AutoSize = true;
            this.mButtonPanel.BackColor = System.Drawing.Color.DimGray;
            this.mButtonPanel.Controls.Add(this.mAcceptLabel);
            this.mButtonPanel.Controls.Add(this.mAcceptButton);
            this.mButtonPanel.Controls.Add(this.mCancelButton);
            this.mButtonPanel.Location = new System.Drawing.Point(0, 342);
            this.mButtonPanel.Name = "mButtonPanel";
            this.mButtonPanel.Size = new System.Drawing.Size(618, 48);
            this.mButtonPanel.TabIndex = 0;
            // 
            // mAcceptLabel
            // 
            this.mAcceptLabel.AutoSize = true;
            this.mAcceptLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAcceptLabel.ForeColor = System.Drawing.Color.White;
            this.mAcceptLabel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.mAcceptLabel.Location = new System.Drawing.Point(12, 8);
            this.mAcceptLabel.MaximumSize = new System.Drawing.Size(430, 0);
            this.mAcceptLabel.Name = "mAcceptLabel";
            this.mAcceptLabel.Size = new System.Drawing.Size(319, 15);
            this.mAcceptLabel.TabIndex = 2;
            this.mAcceptLabel.Text = "Note: By selecting Accept you agree to these terms of use";
            this.mAcceptLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mAcceptButton
            // 
            this.mAcceptButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.mAcceptButton.AutoSize = true;
            this.mAcceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mAcceptButton.Location = new System.Drawing.Point(437, 13);
            this.mAcceptButton.Name = "mAcceptButton";
            this.mAcceptButton.Size = new System.Drawing.Size(79, 23);
            this.mAcceptButton.TabIndex = 0;
            this.mAcceptButton.Text = "Accept";
            this.mAcceptButton.UseVisualStyleBackColor = true;
            this.mAcceptButton.Click += new System.EventHandler(this.mAcceptButton_Click);
            // 
            // mCancelButton
            // 
            this.mCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.mCancelButton.AutoSize = true;
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(526, 13);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(79, 23);
            this.mCancelButton.TabIndex = 1;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
            // 
            // mMessageLabel
            // 
            this.mMessageLabel.AutoSize = true;
            this.mMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMessageLabel.Location = new System.Drawing.Point(25, 15);
            this.mMessageLabel.Name = "mMessageLabel";
            this.mMessageLabel.Size = new System.Drawing.Size(16, 15);
            this.mMessageLabel.TabIndex = 1;
            this.mMessageLabel.Text = "...";
            // 
            // mOperatorPanel
            // 
            this.mOperatorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mOperatorPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.mOperatorPanel.Controls.Add(this.mUserIdLabel);
            this.mOperatorPanel.Controls.Add(this.mUserTitleLable);
            this.mOperatorPanel.Controls.Add(this.mUserLabel);
            this.mOperatorPanel.Controls.Add(this.mUserIdRichTextBox);
            this.mOperatorPanel.Controls.Add(this.mUserTitleRichTextBox);
            this.mOperatorPanel.Controls.Add(this.mUserNameRichTextBox);
            this.mOperatorPanel.Location = new System.Drawing.Point(0, 238);
            this.mOperatorPanel.Name = "mOperatorPanel";
            this.mOperatorPanel.Size = new System.Drawing.Size(616, 104);
            this.mOperatorPanel.TabIndex = 3;
            // 
            // mUserIdLabel
            // 
            this.mUserIdLabel.AutoSize = true;
            this.mUserIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUserIdLabel.Location = new System.Drawing.Point(12, 78);
            this.mUserIdLabel.Name = "mUserIdLabel";
            this.mUserIdLabel.Size = new System.Drawing.Size(77, 15);
            this.mUserIdLabel.TabIndex = 5;
            this.mUserIdLabel.Text = "Employee ID";
            // 
            // mUserTitleLable
            // 
            this.mUserTitleLable.AutoSize = true;
            this.mUserTitleLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUserTitleLable.Location = new System.Drawing.Point(12, 46);
            this.mUserTitleLable.Name = "mUserTitleLable";
            this.mUserTitleLable.Size = new System.Drawing.Size(53, 15);
            this.mUserTitleLable.TabIndex = 4;
            this.mUserTitleLable.Text = "Job Title";
            // 
            // mUserLabel
            // 
            this.mUserLabel.AutoSize = true;
            this.mUserLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUserLabel.Location = new System.Drawing.Point(12, 14);
            this.mUserLabel.Name = "mUserLabel";
            this.mUserLabel.Size = new System.Drawing.Size(33, 15);
            this.mUserLabel.TabIndex = 3;
            this.mUserLabel.Text = "User";
            // 
            // mUserIdRichTextBox
            // 
            this.mUserIdRichTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUserIdRichTextBox.Location = new System.Drawing.Point(138, 71);
            this.mUserIdRichTextBox.MaxLength = 60;
            this.mUserIdRichTextBox.Multiline = false;
            this.mUserIdRichTextBox.Name = "mUserIdRichTextBox";
            this.mUserIdRichTextBox.Size = new System.Drawing.Size(472, 26);
            this.mUserIdRichTextBox.TabIndex = 2;
            this.mUserIdRichTextBox.Text = "";
            this.mUserIdRichTextBox.TextChanged += new System.EventHandler(this.mUserIdRichTextBox_TextChanged);
            // 
            // mUserTitleRichTextBox
            // 
            this.mUserTitleRichTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUserTitleRichTextBox.Location = new System.Drawing.Point(138, 39);
            this.mUserTitleRichTextBox.MaxLength = 60;
            this.mUserTitleRichTextBox.Multiline = false;
            this.mUserTitleRichTextBox.Name = "mUserTitleRichTextBox";
            this.mUserTitleRichTextBox.Size = new System.Drawing.Size(472, 26);
            this.mUserTitleRichTextBox.TabIndex = 1;
            this.mUserTitleRichTextBox.Text = "";
            this.mUserTitleRichTextBox.TextChanged += new System.EventHandler(this.mUserTitleRichTextBox_TextChanged);
            // 
            // mUserNameRichTextBox
            // 
            this.mUserNameRichTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUserNameRichTextBox.Location = new System.Drawing.Point(138, 7);
            this.mUserNameRichTextBox.MaxLength = 60;
            this.mUserNameRichTextBox.Multiline = false;
            this.mUserNameRichTextBox.Name = "mUserNameRichTextBox";
            this.mUserNameRichTextBox.Size = new System.Drawing.Size(472, 26);
            this.mUserNameRichTextBox.TabIndex = 0;
            this.mUserNameRichTextBox.Text = "";
            this.mUserNameRichTextBox.TextChanged += new System.EventHandler(this.mUserNameRichTextBox_TextChanged);
            // 
            // DisclaimerForm
            // 
            this.AcceptButton = this.mAcceptButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.mCancelButton;
            this.ClientSize = new System.Drawing.Size(616, 390);
            this.Controls.Add(this.mOperatorPanel);
            this.Controls.Add(this.mMessageLabel);
            this.Controls.Add(this.mButtonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisclaimerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "C.A.T Manager™";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DisclaimerForm_FormClosing);
            this.Load += new System.EventHandler(this.DisclaimerForm_Load);
            this.mButtonPanel.ResumeLayout(false);
            this.mButtonPanel.PerformLayout();
            this.mOperatorPanel.ResumeLayout(false);
            this.mOperatorPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel mButtonPanel;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Button mAcceptButton;
        private System.Windows.Forms.Label mAcceptLabel;

        private System.Windows.Forms.Label mMessageLabel;
        /// <summary>
        /// Container for non-control components; it is created first in InitializeComponent so that
        /// mToolTip can register with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One tooltip component serves both buttons, each with its own text set in SetLanguages.
        /// </summary>
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.Panel mOperatorPanel;
        private System.Windows.Forms.Label mUserIdLabel;
        private System.Windows.Forms.Label mUserTitleLable;
        private System.Windows.Forms.Label mUserLabel;
        /// <summary>
        /// The three operator inputs are single-line and capped at 60 characters. They are read
        /// from the registry at load and written back on close.
        /// </summary>
        private System.Windows.Forms.RichTextBox mUserIdRichTextBox;
        private System.Windows.Forms.RichTextBox mUserTitleRichTextBox;
        private System.Windows.Forms.RichTextBox mUserNameRichTextBox;
        #endregion
    }
}
