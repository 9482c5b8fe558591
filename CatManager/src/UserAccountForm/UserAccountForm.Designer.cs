namespace CatManager.UserAccountForm
{
    partial class UserAccountForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mAdvancedValueLabel = new System.Windows.Forms.Label();
            this.mAdvancedLabel = new System.Windows.Forms.Label();
            this.mPasswordLabel = new System.Windows.Forms.Label();
            this.mEcertCreditsValueLabel = new System.Windows.Forms.Label();
            this.mEcertCreditsLabel = new System.Windows.Forms.Label();
            this.mPasswordValueLabel = new System.Windows.Forms.Label();
            this.mUsernameValueLabel = new System.Windows.Forms.Label();
            this.mCompanyValueLabel = new System.Windows.Forms.Label();
            this.mAddressValueLabel = new System.Windows.Forms.Label();
            this.mAddressLabel = new System.Windows.Forms.Label();
            this.mCompanyLabel = new System.Windows.Forms.Label();
            this.mUsernameLabel = new System.Windows.Forms.Label();
            this.mHomePanel = new System.Windows.Forms.Panel();
            this.mDeleteAccountLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mContactLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mEditUserDetailsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mPrivacyStatementLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mNotificationLabel = new System.Windows.Forms.Label();
            this.mNotificationValueLabel = new System.Windows.Forms.Label();
            this.mMarketingNotificationValueLabel = new System.Windows.Forms.Label();
            this.mMarketingNotificationLabel = new System.Windows.Forms.Label();
            this.mHomePanel.SuspendLayout();
            this.mTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mAdvancedValueLabel
            // 
            this.mAdvancedValueLabel.AutoSize = true;
            this.mAdvancedValueLabel.BackColor = System.Drawing.Color.White;
            this.mAdvancedValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mAdvancedValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAdvancedValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mAdvancedValueLabel.Location = new System.Drawing.Point(183, 233);
            this.mAdvancedValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mAdvancedValueLabel.Name = "mAdvancedValueLabel";
            this.mAdvancedValueLabel.Size = new System.Drawing.Size(181, 30);
            this.mAdvancedValueLabel.TabIndex = 56;
            this.mAdvancedValueLabel.Text = "...";
            this.mAdvancedValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mAdvancedLabel
            // 
            this.mAdvancedLabel.AutoSize = true;
            this.mAdvancedLabel.BackColor = System.Drawing.Color.White;
            this.mAdvancedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mAdvancedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAdvancedLabel.ForeColor = System.Drawing.Color.Black;
            this.mAdvancedLabel.Location = new System.Drawing.Point(1, 233);
            this.mAdvancedLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mAdvancedLabel.Name = "mAdvancedLabel";
            this.mAdvancedLabel.Size = new System.Drawing.Size(180, 30);
            this.mAdvancedLabel.TabIndex = 55;
            this.mAdvancedLabel.Text = "Advanced";
            this.mAdvancedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mPasswordLabel
            // 
            this.mPasswordLabel.AutoSize = true;
            this.mPasswordLabel.BackColor = System.Drawing.Color.White;
            this.mPasswordLabel.Cursor = System.Windows.Forms.Cursors.Help;
            this.mPasswordLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mPasswordLabel.ForeColor = System.Drawing.Color.Black;
            this.mPasswordLabel.Location = new System.Drawing.Point(1, 33);
            this.mPasswordLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mPasswordLabel.Name = "mPasswordLabel";
            this.mPasswordLabel.Size = new System.Drawing.Size(180, 30);
            this.mPasswordLabel.TabIndex = 51;
            this.mPasswordLabel.Text = "Password";
            this.mPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mPasswordLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mPasswordLabel_MouseDown);
            this.mPasswordLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mPasswordLabel_MouseUp);
            // 
            // mEcertCreditsValueLabel
            // 
            this.mEcertCreditsValueLabel.AutoSize = true;
            this.mEcertCreditsValueLabel.BackColor = System.Drawing.Color.White;
            this.mEcertCreditsValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mEcertCreditsValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mEcertCreditsValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mEcertCreditsValueLabel.Location = new System.Drawing.Point(183, 65);
            this.mEcertCreditsValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mEcertCreditsValueLabel.Name = "mEcertCreditsValueLabel";
            this.mEcertCreditsValueLabel.Size = new System.Drawing.Size(181, 30);
            this.mEcertCreditsValueLabel.TabIndex = 50;
            this.mEcertCreditsValueLabel.Text = "...";
            this.mEcertCreditsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mEcertCreditsLabel
            // 
            this.mEcertCreditsLabel.AutoSize = true;
            this.mEcertCreditsLabel.BackColor = System.Drawing.Color.White;
            this.mEcertCreditsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mEcertCreditsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mEcertCreditsLabel.ForeColor = System.Drawing.Color.Black;
            this.mEcertCreditsLabel.Location = new System.Drawing.Point(1, 65);
            this.mEcertCreditsLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mEcertCreditsLabel.Name = "mEcertCreditsLabel";
            this.mEcertCreditsLabel.Size = new System.Drawing.Size(180, 30);
            this.mEcertCreditsLabel.TabIndex = 49;
            this.mEcertCreditsLabel.Text = "eCert Credits";
            this.mEcertCreditsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mPasswordValueLabel
            // 
            this.mPasswordValueLabel.AutoSize = true;
            this.mPasswordValueLabel.BackColor = System.Drawing.Color.White;
            this.mPasswordValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPasswordValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mPasswordValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mPasswordValueLabel.Location = new System.Drawing.Point(183, 33);
            this.mPasswordValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mPasswordValueLabel.Name = "mPasswordValueLabel";
            this.mPasswordValueLabel.Size = new System.Drawing.Size(181, 30);
            this.mPasswordValueLabel.TabIndex = 48;
            this.mPasswordValueLabel.Text = "...";
            this.mPasswordValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mUsernameValueLabel
            // 
            this.mUsernameValueLabel.AutoSize = true;
            this.mUsernameValueLabel.BackColor = System.Drawing.Color.White;
            this.mUsernameValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mUsernameValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUsernameValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mUsernameValueLabel.Location = new System.Drawing.Point(183, 1);
            this.mUsernameValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mUsernameValueLabel.Name = "mUsernameValueLabel";
            this.mUsernameValueLabel.Size = new System.Drawing.Size(181, 30);
            this.mUsernameValueLabel.TabIndex = 47;
            this.mUsernameValueLabel.Text = "...";
            this.mUsernameValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCompanyValueLabel
            // 
            this.mCompanyValueLabel.AutoSize = true;
            this.mCompanyValueLabel.BackColor = System.Drawing.Color.White;
            this.mCompanyValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCompanyValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCompanyValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mCompanyValueLabel.Location = new System.Drawing.Point(183, 97);
            this.mCompanyValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCompanyValueLabel.Name = "mCompanyValueLabel";
            this.mCompanyValueLabel.Size = new System.Drawing.Size(181, 30);
            this.mCompanyValueLabel.TabIndex = 45;
            this.mCompanyValueLabel.Text = "...";
            this.mCompanyValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mAddressValueLabel
            // 
            this.mAddressValueLabel.AutoSize = true;
            this.mAddressValueLabel.BackColor = System.Drawing.Color.White;
            this.mAddressValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mAddressValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAddressValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mAddressValueLabel.Location = new System.Drawing.Point(183, 129);
            this.mAddressValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mAddressValueLabel.Name = "mAddressValueLabel";
            this.mAddressValueLabel.Size = new System.Drawing.Size(181, 102);
            this.mAddressValueLabel.TabIndex = 42;
            this.mAddressValueLabel.Text = "...";
            this.mAddressValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mAddressLabel
            // 
            this.mAddressLabel.AutoSize = true;
            this.mAddressLabel.BackColor = System.Drawing.Color.White;
            this.mAddressLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mAddressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAddressLabel.ForeColor = System.Drawing.Color.Black;
            this.mAddressLabel.Location = new System.Drawing.Point(1, 129);
            this.mAddressLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mAddressLabel.Name = "mAddressLabel";
            this.mAddressLabel.Size = new System.Drawing.Size(180, 102);
            this.mAddressLabel.TabIndex = 37;
            this.mAddressLabel.Text = "Address";
            this.mAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mCompanyLabel
            // 
            this.mCompanyLabel.AutoSize = true;
            this.mCompanyLabel.BackColor = System.Drawing.Color.White;
            this.mCompanyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCompanyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCompanyLabel.ForeColor = System.Drawing.Color.Black;
            this.mCompanyLabel.Location = new System.Drawing.Point(1, 97);
            this.mCompanyLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mCompanyLabel.Name = "mCompanyLabel";
            this.mCompanyLabel.Size = new System.Drawing.Size(180, 30);
            this.mCompanyLabel.TabIndex = 36;
            this.mCompanyLabel.Text = "Company";
            this.mCompanyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mUsernameLabel
            // 
            this.mUsernameLabel.AutoSize = true;
            this.mUsernameLabel.BackColor = System.Drawing.Color.White;
            this.mUsernameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mUsernameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUsernameLabel.ForeColor = System.Drawing.Color.Black;
            this.mUsernameLabel.Location = new System.Drawing.Point(1, 1);
            this.mUsernameLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mUsernameLabel.Name = "mUsernameLabel";
            this.mUsernameLabel.Size = new System.Drawing.Size(180, 30);
            this.mUsernameLabel.TabIndex = 39;
            this.mUsernameLabel.Text = "Username (Email Address)";
            this.mUsernameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mHomePanel
            // 
            this.mHomePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mHomePanel.BackColor = System.Drawing.Color.DimGray;
            this.mHomePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mHomePanel.Controls.Add(this.mDeleteAccountLinkLabel);
            this.mHomePanel.Controls.Add(this.mContactLinkLabel);
            this.mHomePanel.Controls.Add(this.mEditUserDetailsLinkLabel);
            this.mHomePanel.Controls.Add(this.mPrivacyStatementLinkLabel);
            this.mHomePanel.Location = new System.Drawing.Point(9, 10);
            this.mHomePanel.Name = "mHomePanel";
            this.mHomePanel.Padding = new System.Windows.Forms.Padding(3);
            this.mHomePanel.Size = new System.Drawing.Size(732, 28);
            this.mHomePanel.TabIndex = 59;
            // 
            // mDeleteAccountLinkLabel
            // 
            this.mDeleteAccountLinkLabel.ActiveLinkColor = System.Drawing.Color.Black;
            this.mDeleteAccountLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDeleteAccountLinkLabel.BackColor = System.Drawing.Color.White;
            this.mDeleteAccountLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDeleteAccountLinkLabel.ForeColor = System.Drawing.Color.Black;
            this.mDeleteAccountLinkLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mDeleteAccountLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.mDeleteAccountLinkLabel.Location = new System.Drawing.Point(614, 3);
            this.mDeleteAccountLinkLabel.Margin = new System.Windows.Forms.Padding(3);
            this.mDeleteAccountLinkLabel.Name = "mDeleteAccountLinkLabel";
            this.mDeleteAccountLinkLabel.Size = new System.Drawing.Size(113, 20);
            this.mDeleteAccountLinkLabel.TabIndex = 62;
            this.mDeleteAccountLinkLabel.TabStop = true;
            this.mDeleteAccountLinkLabel.Text = "Delete My Account";
            this.mDeleteAccountLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mDeleteAccountLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mDeleteAccountLinkLabel_LinkClicked);
            // 
            // mContactLinkLabel
            // 
            this.mContactLinkLabel.AutoSize = true;
            this.mContactLinkLabel.Cursor = System.Windows.Forms.Cursors.Help;
            this.mContactLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mContactLinkLabel.ForeColor = System.Drawing.Color.White;
            this.mContactLinkLabel.LinkColor = System.Drawing.Color.White;
            this.mContactLinkLabel.Location = new System.Drawing.Point(400, 5);
            this.mContactLinkLabel.Name = "mContactLinkLabel";
            this.mContactLinkLabel.Size = new System.Drawing.Size(96, 15);
            this.mContactLinkLabel.TabIndex = 61;
            this.mContactLinkLabel.TabStop = true;
            this.mContactLinkLabel.Text = "Contact Us Here";
            this.mContactLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mContactLinkLabel_LinkClicked);
            // 
            // mEditUserDetailsLinkLabel
            // 
            this.mEditUserDetailsLinkLabel.AutoSize = true;
            this.mEditUserDetailsLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mEditUserDetailsLinkLabel.ForeColor = System.Drawing.Color.White;
            this.mEditUserDetailsLinkLabel.LinkColor = System.Drawing.Color.White;
            this.mEditUserDetailsLinkLabel.Location = new System.Drawing.Point(1, 5);
            this.mEditUserDetailsLinkLabel.Name = "mEditUserDetailsLinkLabel";
            this.mEditUserDetailsLinkLabel.Size = new System.Drawing.Size(98, 15);
            this.mEditUserDetailsLinkLabel.TabIndex = 0;
            this.mEditUserDetailsLinkLabel.TabStop = true;
            this.mEditUserDetailsLinkLabel.Text = "Edit User Details";
            this.mEditUserDetailsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mEditUserDetailsLinkLabel_LinkClicked);
            // 
            // mPrivacyStatementLinkLabel
            // 
            this.mPrivacyStatementLinkLabel.AutoSize = true;
            this.mPrivacyStatementLinkLabel.Cursor = System.Windows.Forms.Cursors.Help;
            this.mPrivacyStatementLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mPrivacyStatementLinkLabel.ForeColor = System.Drawing.Color.White;
            this.mPrivacyStatementLinkLabel.LinkColor = System.Drawing.Color.White;
            this.mPrivacyStatementLinkLabel.Location = new System.Drawing.Point(200, 5);
            this.mPrivacyStatementLinkLabel.Name = "mPrivacyStatementLinkLabel";
            this.mPrivacyStatementLinkLabel.Size = new System.Drawing.Size(139, 15);
            this.mPrivacyStatementLinkLabel.TabIndex = 31;
            this.mPrivacyStatementLinkLabel.TabStop = true;
            this.mPrivacyStatementLinkLabel.Text = "Privacy Statement (PDF)";
            this.mPrivacyStatementLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mPrivacyStatementLinkLabel_LinkClicked);
            // 
            // mTableLayoutPanel
            // 
            this.mTableLayoutPanel.ColumnCount = 2;
            this.mTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mTableLayoutPanel.Controls.Add(this.mAdvancedValueLabel, 1, 5);
            this.mTableLayoutPanel.Controls.Add(this.mUsernameLabel, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mAdvancedLabel, 0, 5);
            this.mTableLayoutPanel.Controls.Add(this.mUsernameValueLabel, 1, 0);
            this.mTableLayoutPanel.Controls.Add(this.mPasswordLabel, 0, 1);
            this.mTableLayoutPanel.Controls.Add(this.mCompanyValueLabel, 1, 3);
            this.mTableLayoutPanel.Controls.Add(this.mEcertCreditsValueLabel, 1, 2);
            this.mTableLayoutPanel.Controls.Add(this.mAddressValueLabel, 1, 4);
            this.mTableLayoutPanel.Controls.Add(this.mPasswordValueLabel, 1, 1);
            this.mTableLayoutPanel.Controls.Add(this.mEcertCreditsLabel, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mCompanyLabel, 0, 3);
            this.mTableLayoutPanel.Controls.Add(this.mAddressLabel, 0, 4);
            this.mTableLayoutPanel.Controls.Add(this.mNotificationLabel, 0, 6);
            this.mTableLayoutPanel.Controls.Add(this.mNotificationValueLabel, 1, 6);
            this.mTableLayoutPanel.Controls.Add(this.mMarketingNotificationValueLabel, 1, 7);
            this.mTableLayoutPanel.Controls.Add(this.mMarketingNotificationLabel, 0, 7);
            this.mTableLayoutPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTableLayoutPanel.Location = new System.Drawing.Point(9, 43);
            this.mTableLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            this.mTableLayoutPanel.RowCount = 8;
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mTableLayoutPanel.Size = new System.Drawing.Size(365, 326);
            this.mTableLayoutPanel.TabIndex = 60;
            // 
            // mNotificationLabel
            // 
            this.mNotificationLabel.AutoSize = true;
            this.mNotificationLabel.BackColor = System.Drawing.Color.White;
            this.mNotificationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mNotificationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mNotificationLabel.ForeColor = System.Drawing.Color.Black;
            this.mNotificationLabel.Location = new System.Drawing.Point(1, 265);
            this.mNotificationLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mNotificationLabel.Name = "mNotificationLabel";
            this.mNotificationLabel.Size = new System.Drawing.Size(180, 30);
            this.mNotificationLabel.TabIndex = 57;
            this.mNotificationLabel.Text = "Notifications";
            this.mNotificationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mNotificationValueLabel
            // 
            this.mNotificationValueLabel.AutoSize = true;
            this.mNotificationValueLabel.BackColor = System.Drawing.Color.White;
            this.mNotificationValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mNotificationValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mNotificationValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mNotificationValueLabel.Location = new System.Drawing.Point(183, 265);
            this.mNotificationValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mNotificationValueLabel.Name = "mNotificationValueLabel";
            this.mNotificationValueLabel.Size = new System.Drawing.Size(181, 30);
            this.mNotificationValueLabel.TabIndex = 59;
            this.mNotificationValueLabel.Text = "...";
            this.mNotificationValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mMarketingNotificationValueLabel
            // 
            this.mMarketingNotificationValueLabel.AutoSize = true;
            this.mMarketingNotificationValueLabel.BackColor = System.Drawing.Color.White;
            this.mMarketingNotificationValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMarketingNotificationValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMarketingNotificationValueLabel.ForeColor = System.Drawing.Color.Black;
            this.mMarketingNotificationValueLabel.Location = new System.Drawing.Point(183, 297);
            this.mMarketingNotificationValueLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mMarketingNotificationValueLabel.Name = "mMarketingNotificationValueLabel";
            this.mMarketingNotificationValueLabel.Size = new System.Drawing.Size(181, 30);
            this.mMarketingNotificationValueLabel.TabIndex = 60;
            this.mMarketingNotificationValueLabel.Text = "...";
            this.mMarketingNotificationValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mMarketingNotificationLabel
            // 
            this.mMarketingNotificationLabel.AutoSize = true;
            this.mMarketingNotificationLabel.BackColor = System.Drawing.Color.White;
            this.mMarketingNotificationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMarketingNotificationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMarketingNotificationLabel.ForeColor = System.Drawing.Color.Black;
            this.mMarketingNotificationLabel.Location = new System.Drawing.Point(1, 297);
            this.mMarketingNotificationLabel.Margin = new System.Windows.Forms.Padding(1);
            this.mMarketingNotificationLabel.Name = "mMarketingNotificationLabel";
            this.mMarketingNotificationLabel.Size = new System.Drawing.Size(180, 30);
            this.mMarketingNotificationLabel.TabIndex = 58;
            this.mMarketingNotificationLabel.Text = "Marketing Notifications";
            this.mMarketingNotificationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserAccountForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.Controls.Add(this.mTableLayoutPanel);
            this.Controls.Add(this.mHomePanel);
            this.DoubleBuffered = true;
            this.Name = "UserAccountForm";
            this.Size = new System.Drawing.Size(750, 560);
            this.Tag = "CatManager.UserAccountForm";
            this.Load += new System.EventHandler(this.UserAccountForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserAccountForm_KeyDown);
            this.MouseEnter += new System.EventHandler(this.UserAccountForm_MouseEnter);
            this.mHomePanel.ResumeLayout(false);
            this.mHomePanel.PerformLayout();
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.Label mAdvancedValueLabel;
        private System.Windows.Forms.Label mAdvancedLabel;
        private System.Windows.Forms.Label mPasswordLabel;
        private System.Windows.Forms.Label mEcertCreditsValueLabel;
        private System.Windows.Forms.Label mEcertCreditsLabel;
        private System.Windows.Forms.Label mPasswordValueLabel;
        private System.Windows.Forms.Label mUsernameValueLabel;
        private System.Windows.Forms.Label mCompanyValueLabel;
        private System.Windows.Forms.Label mAddressValueLabel;
        private System.Windows.Forms.Label mAddressLabel;
        private System.Windows.Forms.Label mCompanyLabel;
        private System.Windows.Forms.Label mUsernameLabel;
        private System.Windows.Forms.Panel mHomePanel;
        private System.Windows.Forms.LinkLabel mEditUserDetailsLinkLabel;
        private System.Windows.Forms.LinkLabel mPrivacyStatementLinkLabel;
        private System.Windows.Forms.LinkLabel mContactLinkLabel;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
        private System.Windows.Forms.Label mNotificationLabel;
        private System.Windows.Forms.Label mNotificationValueLabel;
        private System.Windows.Forms.Label mMarketingNotificationValueLabel;
        private System.Windows.Forms.Label mMarketingNotificationLabel;
        private System.Windows.Forms.LinkLabel mDeleteAccountLinkLabel;
    }
}
