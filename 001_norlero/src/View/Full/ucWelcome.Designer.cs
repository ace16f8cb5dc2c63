namespace norlero.View.Full
{

    partial class ucWelcome : global::System.Windows.Forms.UserControl
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components;

        // Required by the Windows Form Designer
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::norlero.View.Full.ucWelcome));
            this.ToolTip1 = new global::System.Windows.Forms.ToolTip(this.components);
            this.tcMain = new global::System.Windows.Forms.TabControl();
            this.tpSignIn = new global::System.Windows.Forms.TabPage();
            this.tableLayoutPanelSignIn = new global::System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxAskWhizz = new global::System.Windows.Forms.PictureBox();
            this.linkAskWhizzWebPage = new global::System.Windows.Forms.LinkLabel();
            this.input_username = new global::System.Windows.Forms.TextBox();
            this.input_password = new global::System.Windows.Forms.TextBox();
            this.check_view_password = new global::System.Windows.Forms.CheckBox();
            this.btnSignIn = new global::System.Windows.Forms.Button();
            this.LinkLabel1 = new global::System.Windows.Forms.LinkLabel();
            this.label_warning = new global::System.Windows.Forms.Label();
            this.Label6 = new global::System.Windows.Forms.Label();
            this.Label5 = new global::System.Windows.Forms.Label();
            this.tpCreateAccount = new global::System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
            this.lblName = new global::System.Windows.Forms.Label();
            this.lblCreateAccountReport = new global::System.Windows.Forms.Label();
            this.btnGoBack = new global::System.Windows.Forms.Button();
            this.cbViewPassword = new global::System.Windows.Forms.CheckBox();
            this.tbName = new global::System.Windows.Forms.TextBox();
            this.tbRedeemCode = new global::System.Windows.Forms.TextBox();
            this.tbEmail = new global::System.Windows.Forms.TextBox();
            this.lblRedeemCode = new global::System.Windows.Forms.Label();
            this.lblEmail = new global::System.Windows.Forms.Label();
            this.lblPassword = new global::System.Windows.Forms.Label();
            this.tbPasswordAgain = new global::System.Windows.Forms.TextBox();
            this.tbPassword = new global::System.Windows.Forms.TextBox();
            this.lblPasswordAgain = new global::System.Windows.Forms.Label();
            this.btnCreateAccount = new global::System.Windows.Forms.Button();
            this.tcMain.SuspendLayout();
            this.tpSignIn.SuspendLayout();
            this.tableLayoutPanelSignIn.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxAskWhizz)).BeginInit();
            this.tpCreateAccount.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpSignIn);
            this.tcMain.Controls.Add(this.tpCreateAccount);
            resources.ApplyResources(this.tcMain, "tcMain");
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            // 
            // tpSignIn
            // 
            this.tpSignIn.BackColor = global::System.Drawing.Color.White;
            this.tpSignIn.Controls.Add(this.tableLayoutPanelSignIn);
            resources.ApplyResources(this.tpSignIn, "tpSignIn");
            this.tpSignIn.Name = "tpSignIn";
            // 
            // tableLayoutPanelSignIn
            // 
            resources.ApplyResources(this.tableLayoutPanelSignIn, "tableLayoutPanelSignIn");
            this.tableLayoutPanelSignIn.Controls.Add(this.pictureBoxAskWhizz, 1, 0);
            this.tableLayoutPanelSignIn.Controls.Add(this.linkAskWhizzWebPage, 2, 2);
            this.tableLayoutPanelSignIn.Controls.Add(this.input_username, 2, 3);
            this.tableLayoutPanelSignIn.Controls.Add(this.input_password, 2, 4);
            this.tableLayoutPanelSignIn.Controls.Add(this.check_view_password, 2, 5);
            this.tableLayoutPanelSignIn.Controls.Add(this.btnSignIn, 2, 6);
            this.tableLayoutPanelSignIn.Controls.Add(this.LinkLabel1, 2, 7);
            this.tableLayoutPanelSignIn.Controls.Add(this.label_warning, 1, 8);
            this.tableLayoutPanelSignIn.Controls.Add(this.Label6, 1, 3);
            this.tableLayoutPanelSignIn.Controls.Add(this.Label5, 1, 4);
            this.tableLayoutPanelSignIn.Name = "tableLayoutPanelSignIn";
            // 
            // pictureBoxAskWhizz
            // 
            resources.ApplyResources(this.pictureBoxAskWhizz, "pictureBoxAskWhizz");
            this.pictureBoxAskWhizz.BackgroundImage = global::norlero.Properties.Resources.askWhizzWhite;
            this.tableLayoutPanelSignIn.SetColumnSpan(this.pictureBoxAskWhizz, 2);
            this.pictureBoxAskWhizz.Name = "pictureBoxAskWhizz";
            this.pictureBoxAskWhizz.TabStop = false;
            // 
            // linkAskWhizzWebPage
            // 
            resources.ApplyResources(this.linkAskWhizzWebPage, "linkAskWhizzWebPage");
            this.linkAskWhizzWebPage.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.linkAskWhizzWebPage.Name = "linkAskWhizzWebPage";
            this.linkAskWhizzWebPage.TabStop = true;
            this.linkAskWhizzWebPage.Click += new global::System.EventHandler(this.linkAskWhizzWebPage_Click);
            // 
            // input_username
            // 
            resources.ApplyResources(this.input_username, "input_username");
            this.input_username.Name = "input_username";
            this.input_username.Enter += new global::System.EventHandler(this.input_username_Enter);
            this.input_username.Leave += new global::System.EventHandler(this.input_username_Leave);
            // 
            // input_password
            // 
            resources.ApplyResources(this.input_password, "input_password");
            this.input_password.Name = "input_password";
            this.input_password.UseSystemPasswordChar = true;
            this.input_password.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.input_password_KeyPress);
            // 
            // check_view_password
            // 
            resources.ApplyResources(this.check_view_password, "check_view_password");
            this.check_view_password.Name = "check_view_password";
            this.check_view_password.CheckedChanged += new global::System.EventHandler(this.check_view_password_CheckedChanged);
            // 
            // btnSignIn
            // 
            resources.ApplyResources(this.btnSignIn, "btnSignIn");
            this.btnSignIn.BackColor = global::System.Drawing.Color.Transparent;
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.UseVisualStyleBackColor = false;
            this.btnSignIn.Click += new global::System.EventHandler(this.btnSignIn_Click);
            // 
            // LinkLabel1
            // 
            resources.ApplyResources(this.LinkLabel1, "LinkLabel1");
            this.LinkLabel1.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.LinkLabel1.Name = "LinkLabel1";
            this.LinkLabel1.TabStop = true;
            this.LinkLabel1.Click += new global::System.EventHandler(this.LinkLabel1_Click);
            // 
            // label_warning
            // 
            resources.ApplyResources(this.label_warning, "label_warning");
            this.tableLayoutPanelSignIn.SetColumnSpan(this.label_warning, 2);
            this.label_warning.Name = "label_warning";
            // 
            // Label6
            // 
            resources.ApplyResources(this.Label6, "Label6");
            this.Label6.Name = "Label6";
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Name = "Label5";
            // 
            // tpCreateAccount
            // 
            this.tpCreateAccount.BackColor = global::System.Drawing.Color.White;
            this.tpCreateAccount.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tpCreateAccount, "tpCreateAccount");
            this.tpCreateAccount.Name = "tpCreateAccount";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCreateAccountReport, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.btnGoBack, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbViewPassword, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbName, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbRedeemCode, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbEmail, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblRedeemCode, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblEmail, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbPasswordAgain, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.tbPassword, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPasswordAgain, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnCreateAccount, 2, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // lblCreateAccountReport
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblCreateAccountReport, 2);
            resources.ApplyResources(this.lblCreateAccountReport, "lblCreateAccountReport");
            this.lblCreateAccountReport.Name = "lblCreateAccountReport";
            // 
            // btnGoBack
            // 
            this.btnGoBack.BackColor = global::System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnGoBack, "btnGoBack");
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.UseVisualStyleBackColor = false;
            this.btnGoBack.Click += new global::System.EventHandler(this.btnGoBack_Click);
            // 
            // cbViewPassword
            // 
            resources.ApplyResources(this.cbViewPassword, "cbViewPassword");
            this.cbViewPassword.Name = "cbViewPassword";
            this.cbViewPassword.CheckedChanged += new global::System.EventHandler(this.cbViewPassword_CheckedChanged);
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            // 
            // tbRedeemCode
            // 
            resources.ApplyResources(this.tbRedeemCode, "tbRedeemCode");
            this.tbRedeemCode.Name = "tbRedeemCode";
            // 
            // tbEmail
            // 
            resources.ApplyResources(this.tbEmail, "tbEmail");
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Leave += new global::System.EventHandler(this.tbEmail_Leave);
            // 
            // lblRedeemCode
            // 
            resources.ApplyResources(this.lblRedeemCode, "lblRedeemCode");
            this.lblRedeemCode.Name = "lblRedeemCode";
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // tbPasswordAgain
            // 
            resources.ApplyResources(this.tbPasswordAgain, "tbPasswordAgain");
            this.tbPasswordAgain.Name = "tbPasswordAgain";
            this.tbPasswordAgain.UseSystemPasswordChar = true;
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // lblPasswordAgain
            // 
            resources.ApplyResources(this.lblPasswordAgain, "lblPasswordAgain");
            this.lblPasswordAgain.Name = "lblPasswordAgain";
            // 
            // btnCreateAccount
            // 
            this.btnCreateAccount.BackColor = global::System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCreateAccount, "btnCreateAccount");
            this.btnCreateAccount.Name = "btnCreateAccount";
            this.btnCreateAccount.UseVisualStyleBackColor = false;
            this.btnCreateAccount.Click += new global::System.EventHandler(this.btnCreateAccount_Click);
            // 
            // ucWelcome
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.White;
            this.Controls.Add(this.tcMain);
            this.Name = "ucWelcome";
            this.Load += new global::System.EventHandler(this.ucWelcome_Load);
            this.tcMain.ResumeLayout(false);
            this.tpSignIn.ResumeLayout(false);
            this.tableLayoutPanelSignIn.ResumeLayout(false);
            this.tableLayoutPanelSignIn.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxAskWhizz)).EndInit();
            this.tpCreateAccount.ResumeLayout(false);
            this.tpCreateAccount.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private global::System.Windows.Forms.ToolTip ToolTip1;
        private global::System.Windows.Forms.TabControl tcMain;
        private global::System.Windows.Forms.TabPage tpSignIn;
        private global::System.Windows.Forms.CheckBox check_view_password;
        private global::System.Windows.Forms.TextBox input_password;
        private global::System.Windows.Forms.TextBox input_username;
        private global::System.Windows.Forms.Label Label6;
        private global::System.Windows.Forms.Label Label5;
        private global::System.Windows.Forms.Label label_warning;
        private global::System.Windows.Forms.Button btnSignIn;
        private global::System.Windows.Forms.LinkLabel linkAskWhizzWebPage;
        private global::System.Windows.Forms.TabPage tpCreateAccount;
        private global::System.Windows.Forms.TextBox tbRedeemCode;
        private global::System.Windows.Forms.TextBox tbPasswordAgain;
        private global::System.Windows.Forms.TextBox tbPassword;
        private global::System.Windows.Forms.TextBox tbEmail;
        private global::System.Windows.Forms.TextBox tbName;
        private global::System.Windows.Forms.Label lblRedeemCode;
        private global::System.Windows.Forms.Label lblPasswordAgain;
        private global::System.Windows.Forms.Label lblPassword;
        private global::System.Windows.Forms.Label lblEmail;
        private global::System.Windows.Forms.Label lblName;
        private global::System.Windows.Forms.CheckBox cbViewPassword;
        private global::System.Windows.Forms.Label lblCreateAccountReport;
        private global::System.Windows.Forms.LinkLabel LinkLabel1;
        private global::System.Windows.Forms.PictureBox pictureBoxAskWhizz;
        private global::System.Windows.Forms.Button btnGoBack;
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelSignIn;
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private global::System.Windows.Forms.Button btnCreateAccount;
    }
}
