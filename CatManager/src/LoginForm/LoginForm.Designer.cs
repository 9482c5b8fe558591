namespace CatManager.LoginForm
{
    partial class LoginForm
    {
        #region Windows Form Designer generated code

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.mLoginPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mNewUsersLabel = new System.Windows.Forms.Label();
            this.mRegisterLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mForgottenPasswordLabel = new System.Windows.Forms.Label();
            this.mPasswordTextBox = new System.Windows.Forms.TextBox();
            this.mUsernameTextBox = new System.Windows.Forms.TextBox();
            this.mPasswordLabel = new System.Windows.Forms.Label();
            this.mUsernameLabel = new System.Windows.Forms.Label();
            this.mLoginButton = new System.Windows.Forms.Button();
            this.mExistingUsersLabel = new System.Windows.Forms.Label();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mLoginPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mLoginPanel
            // 
            this.mLoginPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mLoginPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mLoginPanel.Controls.Add(this.panel1);
            this.mLoginPanel.Controls.Add(this.mForgottenPasswordLabel);
            this.mLoginPanel.Controls.Add(this.mPasswordTextBox);
            this.mLoginPanel.Controls.Add(this.mUsernameTextBox);
            this.mLoginPanel.Controls.Add(this.mPasswordLabel);
            this.mLoginPanel.Controls.Add(this.mUsernameLabel);
            this.mLoginPanel.Controls.Add(this.mLoginButton);
            this.mLoginPanel.Controls.Add(this.mExistingUsersLabel);
            this.mLoginPanel.ForeColor = System.Drawing.Color.White;
            this.mLoginPanel.Location = new System.Drawing.Point(13, 9);
            this.mLoginPanel.Name = "mLoginPanel";
            this.mLoginPanel.Size = new System.Drawing.Size(431, 247);
            this.mLoginPanel.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.mNewUsersLabel);
            this.panel1.Controls.Add(this.mRegisterLinkLabel);
            this.panel1.Location = new System.Drawing.Point(20, 178);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(387, 50);
            this.panel1.TabIndex = 15;
            // 
            // mNewUsersLabel
            // 
            this.mNewUsersLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mNewUsersLabel.AutoSize = true;
            this.mNewUsersLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mNewUsersLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(19)))), ((int)(((byte)(26)))));
            this.mNewUsersLabel.Location = new System.Drawing.Point(27, 18);
            this.mNewUsersLabel.Name = "mNewUsersLabel";
            this.mNewUsersLabel.Size = new System.Drawing.Size(67, 15);
            this.mNewUsersLabel.TabIndex = 12;
            this.mNewUsersLabel.Text = "New Users";
            // 
            // mRegisterLinkLabel
            // 
            this.mRegisterLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mRegisterLinkLabel.AutoSize = true;
            this.mRegisterLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mRegisterLinkLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(19)))), ((int)(((byte)(26)))));
            this.mRegisterLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(19)))), ((int)(((byte)(26)))));
            this.mRegisterLinkLabel.Location = new System.Drawing.Point(279, 18);
            this.mRegisterLinkLabel.Name = "mRegisterLinkLabel";
            this.mRegisterLinkLabel.Size = new System.Drawing.Size(81, 15);
            this.mRegisterLinkLabel.TabIndex = 14;
            this.mRegisterLinkLabel.TabStop = true;
            this.mRegisterLinkLabel.Text = "Sign Up Here";
            this.mRegisterLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mRegisterLinkLabel_LinkClicked);
            // 
            // mForgottenPasswordLabel
            // 
            this.mForgottenPasswordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mForgottenPasswordLabel.AutoSize = true;
            this.mForgottenPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mForgottenPasswordLabel.ForeColor = System.Drawing.Color.White;
            this.mForgottenPasswordLabel.Location = new System.Drawing.Point(17, 160);
            this.mForgottenPasswordLabel.Name = "mForgottenPasswordLabel";
            this.mForgottenPasswordLabel.Size = new System.Drawing.Size(288, 15);
            this.mForgottenPasswordLabel.TabIndex = 13;
            this.mForgottenPasswordLabel.Text = "Forgotten Password ? contact help@vendor.example";
            // 
            // mPasswordTextBox
            // 
            this.mPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPasswordTextBox.Location = new System.Drawing.Point(120, 77);
            this.mPasswordTextBox.MaxLength = 30;
            this.mPasswordTextBox.Name = "mPasswordTextBox";
            this.mPasswordTextBox.Size = new System.Drawing.Size(284, 21);
            this.mPasswordTextBox.TabIndex = 2;
            this.mPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // mUsernameTextBox
            // 
            this.mUsernameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mUsernameTextBox.Location = new System.Drawing.Point(120, 37);
            this.mUsernameTextBox.MaxLength = 45;
            this.mUsernameTextBox.Name = "mUsernameTextBox";
            this.mUsernameTextBox.Size = new System.Drawing.Size(284, 21);
            this.mUsernameTextBox.TabIndex = 1;
            // 
            // mPasswordLabel
            // 
            this.mPasswordLabel.AutoSize = true;
            this.mPasswordLabel.Cursor = System.Windows.Forms.Cursors.Help;
            this.mPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mPasswordLabel.ForeColor = System.Drawing.Color.Black;
            this.mPasswordLabel.Location = new System.Drawing.Point(8, 81);
            this.mPasswordLabel.Name = "mPasswordLabel";
            this.mPasswordLabel.Size = new System.Drawing.Size(61, 15);
            this.mPasswordLabel.TabIndex = 0;
            this.mPasswordLabel.Text = "Password";
            this.mPasswordLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mPasswordLabel_MouseDown);
            this.mPasswordLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mPasswordLabel_MouseUp);
            // 
            // mUsernameLabel
            // 
            this.mUsernameLabel.AutoSize = true;
            this.mUsernameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUsernameLabel.ForeColor = System.Drawing.Color.Black;
            this.mUsernameLabel.Location = new System.Drawing.Point(7, 40);
            this.mUsernameLabel.MaximumSize = new System.Drawing.Size(110, 0);
            this.mUsernameLabel.Name = "mUsernameLabel";
            this.mUsernameLabel.Size = new System.Drawing.Size(65, 15);
            this.mUsernameLabel.TabIndex = 0;
            this.mUsernameLabel.Text = "Username";
            // 
            // mLoginButton
            // 
            this.mLoginButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLoginButton.AutoSize = true;
            this.mLoginButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLoginButton.ForeColor = System.Drawing.Color.Black;
            this.mLoginButton.Location = new System.Drawing.Point(304, 118);
            this.mLoginButton.Name = "mLoginButton";
            this.mLoginButton.Size = new System.Drawing.Size(100, 29);
            this.mLoginButton.TabIndex = 4;
            this.mLoginButton.Text = "Login";
            this.mLoginButton.UseVisualStyleBackColor = true;
            this.mLoginButton.Click += new System.EventHandler(this.mLoginButton_Click);
            // 
            // mExistingUsersLabel
            // 
            this.mExistingUsersLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.mExistingUsersLabel.AutoSize = true;
            this.mExistingUsersLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mExistingUsersLabel.ForeColor = System.Drawing.Color.Black;
            this.mExistingUsersLabel.Location = new System.Drawing.Point(167, 10);
            this.mExistingUsersLabel.Name = "mExistingUsersLabel";
            this.mExistingUsersLabel.Size = new System.Drawing.Size(102, 15);
            this.mExistingUsersLabel.TabIndex = 0;
            this.mExistingUsersLabel.Text = "Registered Users";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.mLoginButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(194)))));
            this.ClientSize = new System.Drawing.Size(458, 271);
            this.Controls.Add(this.mLoginPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "CatManager.LoginForm";
            this.Text = "C.A.T Manager™ Login";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LoginForm_KeyDown);
            this.mLoginPanel.ResumeLayout(false);
            this.mLoginPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel mLoginPanel;
        private System.Windows.Forms.Label mExistingUsersLabel;
        private System.Windows.Forms.Button mLoginButton;
        private System.Windows.Forms.Label mPasswordLabel;
        private System.Windows.Forms.Label mUsernameLabel;
        private System.Windows.Forms.TextBox mPasswordTextBox;
        private System.Windows.Forms.TextBox mUsernameTextBox;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.LinkLabel mRegisterLinkLabel;
        private System.Windows.Forms.Label mForgottenPasswordLabel;
        private System.Windows.Forms.Label mNewUsersLabel;
        private System.Windows.Forms.Panel panel1;
          
    }
}
