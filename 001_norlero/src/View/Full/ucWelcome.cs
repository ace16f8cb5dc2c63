/*
 * Runs a welcome control with two pages, sign-in and create-account, and keeps only one of them in
 * the tab control at a time. Button clicks check the fields and then send requests through the
 * static Link class. Replies arrive later on Link's OnUserAuthenticated and OnAccountCreated
 * events, which the constructor subscribes to and Dispose unsubscribes from; their handlers move
 * to the UI thread before they touch any control. When an account is created, its credentials are
 * stored and Link is asked at once to authenticate them. Dialogs for the user are raised through
 * the static OnShowMessage event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using norlero.WizardLibrary;
using static norlero.View.Full.ucDialog;


namespace norlero.View.Full
{
    public partial class ucWelcome : UserControl
    {
        /// <summary>
        /// Static, so a single subscriber can serve every instance. It is raised with the
        /// null-conditional operator, so a message is silently dropped when nothing is subscribed.
        /// </summary>
        public static event Link.DelegateShowMessage OnShowMessage;

        /// <summary>
        /// Removes every page and adds back only the given one, so the tab strip never shows the
        /// other page. The removed page stays alive through its designer field and can be shown
        /// again later.
        /// </summary>
        private void ShowTabPage(TabPage tabPage)
        {
            tcMain.Focus();
            tcMain.TabPages.Clear();
            tcMain.TabPages.Add(tabPage);
        }

        public bool ActivateCreateAccount()
        {
            bool bResult = false;

            try
            {
                // Layout is suspended so that clearing and re-adding pages causes one relayout
                // instead of several.
                this.SuspendLayout();
                ShowTabPage(this.tpCreateAccount);
                tcMain.SelectTab(tcMain.TabPages.IndexOf(this.tpCreateAccount));
                this.ResumeLayout();
            }
            catch(Exception exc)
            {
                // Any failure is logged through Database.InsertEvent and is not rethrown, so
                // callers always get a return value.
                Database.InsertEvent("ucWelcome.ActivateCreateAccount: " + exc.Message, "wizard", "me", true);
            }

            return bResult;
        }

        public bool ActivateSignIn()
        {
            bool bResult = false;

            try
            {
                this.SuspendLayout();
                // Mirrors ActivateCreateAccount but with the sign-in page, and failures are logged
                // the same way.
                ShowTabPage(this.tpSignIn);
                tcMain.SelectTab(tcMain.TabPages.IndexOf(this.tpSignIn));
                this.ResumeLayout();
            }
            catch (Exception exc)
            {
                Database.InsertEvent("ucWelcome.ActivateSignIn: " + exc.Message, "wizard", "me", true);
            }

            return bResult;
        }

        #region variables

        /// <summary>
        /// Name given to the marker PictureBox that ManageLabelReport adds. RemoveControlByName
        /// finds markers by this name, and because a new marker is added only after old ones are
        /// removed, at most one exists at a time.
        /// </summary>
        private string controlName = "alertControl";
        #endregion

        #region constructor
        public ucWelcome()
        {
            InitializeComponent();

            // Link.LayoutConfig is applied before any page is selected or hidden.
            Link.LayoutConfig(this);

            tcMain.SelectTab(0);
            // Starts on the sign-in page only; the create-account page is detached until
            // ActivateCreateAccount is called.
            ShowTabPage(tpSignIn);

            label_warning.Text = "";
            this.lblCreateAccountReport.Text = "";

            // These subscriptions are to static events, so they would keep this control reachable
            // if Dispose did not remove them.
            Link.OnUserAuthenticated += new Link.DelegateUserAuthenticated(AuthenticationResult);
            Link.OnAccountCreated += new Link.DelegateAccountCreated(AccountCreated);

            // A connection attempt is made only when Link reports that it is disconnected;
            // btnSignIn_Click connects again regardless.
            if (Link.IsDisconnected)
            {
                // try to connect to communication server
                Link.Connect(0);
            }

            // Prefills the redeem code from user settings, although the Load handler later clears
            // it through CleanEnteredData.
            this.tbRedeemCode.Text = norlero.Properties.Settings.Default.RedeemCode;
        }
        #endregion

        #region methods
        //authentication results
        protected void AuthenticationResult(bool isAuthenticated)
        {
            // The event may be raised on a non-UI thread. Invoke re-enters this same method on
            // label_warning's thread and blocks until it returns, and the else branch then does
            // the real work.
            if (label_warning.InvokeRequired)
            {
                Link.DelegateUserAuthenticated a = new Link.DelegateUserAuthenticated(AuthenticationResult);
                label_warning.Invoke(a, isAuthenticated);
            }
            else
            {
                AuthenticationManagement(isAuthenticated);
            }
        }

        /// <summary>
        /// Maps the server result code to a message. Any positive id means success; 0 and any
        /// unlisted value, for example -7, mean failure; -1, -2 and -3 each have their own message.
        /// </summary>
        private string GetStatusMessage(int iClientId)
        {
            string sResult = string.Empty;

            if (iClientId > 0)
            {
                sResult = StringResources.createaccount_Successfull;
            }
            else
            {
                switch (iClientId)
                {
                    case 0:
                        sResult = StringResources.createaccount_Fail;
                        break;
                    case -1:
                        sResult = StringResources.createaccount_EmailAlreadyExists;
                        break;
                    case -2:
                        sResult = StringResources.createaccount_WrongCode;
                        break;
                    case -3:
                        sResult = StringResources.createaccount_MissingFields;
                        break;
                    default:
                        sResult = StringResources.createaccount_Fail;
                        break;
                }            
            }

            return sResult;
        }

        protected void AccountCreated(int clientId, string sName, string sUsername, string sPassword)
        {
            // Unlike AuthenticationResult, this uses BeginInvoke, so the calling thread does not
            // wait for the UI update to finish.
            if (this.InvokeRequired == true)
            {
                Link.DelegateAccountCreated d = new Link.DelegateAccountCreated(AccountCreated);
                this.BeginInvoke(d, new object[] { clientId, sName, sUsername, sPassword });
            }
            else
            {
                // Clears the "waiting" text and any marker image before the outcome is shown.
                this.ManageLabelReport(null, Link.defaultFontColor, "");

                // message if the account was created or not
                string status = this.GetStatusMessage(clientId);

                if (clientId > 0)
                {
                    // Clears the form only on success; on failure the entered data stays so the
                    // user can correct it.
                    CleanEnteredData();

                    // store the credentials to authenticate
                    Link.User.UpdateInfo(sUsername, "", "", sPassword, "", sName, 0, sName, "", "", "");

                    // The success dialog is raised before authentication is requested, so it
                    // appears even if the sign-in that follows fails.
                    OnShowMessage?.Invoke(status, DialogType.Information, null, null);

                    // Ids above 1 are passed on as they are, while 1 becomes 0; for example 42
                    // stays 42 and 1 is sent as 0. sPassword is forwarded exactly as it was
                    // received.
                    clientId = clientId > 1 ? clientId : 0;
                    Link.RequestUser_Authentication(sUsername, sPassword, clientId);
                }
                else
                {
                    OnShowMessage?.Invoke(status, ucDialog.DialogType.Error, null, null);
                }
            }
        }

        /// <summary>
        /// Resets every create-account input, hides the password again and removes the marker
        /// image. It does not touch the sign-in fields.
        /// </summary>
        private void CleanEnteredData()
        {
            tbName.Text = string.Empty;
            tbEmail.Text = string.Empty;
            tbPassword.Text = string.Empty;
            tbPasswordAgain.Text = string.Empty;
            tbRedeemCode.Text = string.Empty;
            cbViewPassword.Checked = false;
            lblCreateAccountReport.Text = string.Empty;

            // clean the alert image if exists
            RemoveControlByName(controlName);
        }

        /// <summary>
        /// Reads the sign-in fields at the time the reply arrives, not at the time the request was
        /// sent. If either field is blank, for example after the automatic sign-in that follows
        /// account creation, no message is shown at all.
        /// </summary>
        private void AuthenticationManagement(bool authenticated)
        {
            string sName = input_username.Text.Trim();
            string sPassword = input_password.Text.Trim();

            // valid username and password
            if (!string.IsNullOrWhiteSpace(sName) && !string.IsNullOrWhiteSpace(sPassword))
            {
                // authenticated
                if (authenticated == true)
                {
                    // warrant that the user is intentified correctly
                    label_warning.Text = StringResources.message_UserInfoValid;
                }
                else
                {
                    // A rejection is shown as an error dialog, while success only sets
                    // label_warning's text.
                    OnShowMessage?.Invoke(StringResources.message_UserInfoInvalid, ucDialog.DialogType.Error, null, null);
                }
            }
        }

        /// <summary>
        /// This link opens the create-account page, not a web page.
        /// </summary>
        private void linkAskWhizzWebPage_Click(object sender, EventArgs e)
        {
            this.ActivateCreateAccount();
        }
        #endregion

        #region events 

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            // Connects first so that the IsConnected check below reflects a fresh attempt.
            Link.Connect(0);

            // Unchecking fires check_view_password_CheckedChanged, which masks the password again.
            check_view_password.Checked = false;

            if (Link.IsConnected == true)
            {
                // The username is trimmed before its emptiness check but the password is not, so a
                // password of only spaces passes this check. Only the trimmed password is hashed
                // with MD5, and the result arrives later through AuthenticationResult.
                if (!string.IsNullOrEmpty(input_username.Text.Trim()) && !string.IsNullOrEmpty(input_password.Text))
                {
                    Link.RequestUser_Authentication(input_username.Text.Trim(), Security.EncryptMD5(input_password.Text.Trim()), 0);
                }
                else
                {
                    OnShowMessage?.Invoke(StringResources.message_UserInfoInvalid, DialogType.Information, null, null);
                }
            }
            else
            {
                OnShowMessage?.Invoke(StringResources.connection_ConnectingError + "\n" + StringResources.connection_InternetFailure, DialogType.Error, null, null);
            }
        }

        private void input_username_Leave(object sender, EventArgs e)
        {
            ValidUsername(input_username.Text.Trim());
        }

        private void input_username_Enter(object sender, EventArgs e)
        {
            label_warning.Text = "";
        }

        /// <summary>
        /// Clears any earlier warning, then tries to parse the trimmed name as a MailAddress; a
        /// parse exception shows the invalid-email warning. A blank name is skipped, so it leaves
        /// no warning.
        /// </summary>
        private bool ValidUsername(string username)
        {
            bool valid = true;
            label_warning.ForeColor = Link.defaultFontColor;
            label_warning.Text = "";

            try
            {
                if (!string.IsNullOrWhiteSpace(username))
                {
                    MailAddress email = new MailAddress(username.Trim());
                }
            }
            catch
            {
                label_warning.Text = StringResources.message_UserInvalidEmail;
            }

            return valid;
        }

        /// <summary>
        /// Runs when the control first loads: it clears the create-account fields, selects the
        /// first tab and puts focus in the username box.
        /// </summary>
        private void ucWelcome_Load(object sender, EventArgs e)
        {
            this.CleanEnteredData();
            tcMain.SelectedIndex = 0;
            label_warning.Text = "";
            input_username.Focus();
        }

        private void input_password_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. Marking it handled stops the key from reaching the text box,
            // and sign-in then runs as if the button had been clicked.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                this.btnSignIn_Click(sender, new EventArgs());
            }
        }

        private void check_view_password_CheckedChanged(object sender, EventArgs e)
        {
            // UseSystemPasswordChar alone decides the masking; clearing PasswordChar to '\0' when
            // the box is checked makes sure no custom mask character remains. Unchecking turns the
            // system mask back on.
            input_password.UseSystemPasswordChar = !this.check_view_password.Checked;

            if (this.check_view_password.Checked)
                this.input_password.PasswordChar = '\0';
        }

        /// <summary>
        /// Applies the same show or hide rule to both create-account password boxes, so they always
        /// match.
        /// </summary>
        private void ShowPassword(bool bShow)
        {
            // create account textboxs
            this.tbPassword.UseSystemPasswordChar = !bShow;
            this.tbPasswordAgain.UseSystemPasswordChar = !bShow;


            if (bShow)
            {
                // create account textboxs
                this.tbPassword.PasswordChar = '\0';
                this.tbPasswordAgain.PasswordChar = '\0';
            }
        }

        /// <summary>
        /// Sets the report label and hides it when the message is blank. It then replaces any
        /// marker with a new one in the cell to the right of relativeCtrl; for example tbEmail at
        /// column 2, row 1 gets its marker at column 3, row 1. Passing null, or a control outside
        /// tableLayoutPanel1, leaves no marker.
        /// </summary>
        private void ManageLabelReport(Control relativeCtrl, Color color, string message)
        {
            lblCreateAccountReport.ForeColor = color;
            lblCreateAccountReport.Text = message;
            lblCreateAccountReport.Visible = !string.IsNullOrWhiteSpace(message);

            // clean the alert image if exists
            this.RemoveControlByName(controlName);

            if(relativeCtrl != null && tableLayoutPanel1.Controls.Contains(relativeCtrl) == true)
            {
                TableLayoutPanelCellPosition pos = tableLayoutPanel1.GetPositionFromControl(relativeCtrl);

                PictureBox pImagen = new PictureBox { Name = this.controlName, Dock = DockStyle.Fill, Size = new Size(20, relativeCtrl.Size.Height),
                    BackgroundImage = Properties.Resources.infogreen, BackgroundImageLayout = ImageLayout.Zoom }; 
                
                tableLayoutPanel1.Controls.Add(pImagen, pos.Column + 1, pos.Row);
            }
        }

        protected void RemoveControlByName(String controlName)
        {
            // Matches are collected first and removed in a second loop, because removing controls
            // while enumerating the collection would change it during iteration.
            List<Control> listToRemove = new List<Control>();

            try
            {
                foreach (Control item in this.tableLayoutPanel1.Controls)
                {
                    if (item.Name.Equals(controlName))
                    {
                        listToRemove.Add(item);
                    }
                }

                foreach (Control item in listToRemove)
                {
                    this.tableLayoutPanel1.Controls.Remove(item);
                    // Each removed marker is disposed so its window handle and image are released.
                    item.Dispose();
                }

            }
            catch (Exception exc)
            {
                // A failure is logged and swallowed, so ManageLabelReport goes on to add the new
                // marker.
                Database.InsertEvent("ucWelcome.RemoveControlByName: " + exc.Message, "wizard", "me", true);
            }

            listToRemove.Clear();
            listToRemove = null;
        }

        /// <summary>
        /// Checks run in a fixed order: name, email present, email well-formed, password present,
        /// password length, then confirmation match. The first failing check reports against its
        /// field and stops. Only when every check passes is the request sent, and its result comes
        /// back through AccountCreated.
        /// </summary>
        private void btnCreateAccount_Click(object sender, EventArgs e)
        {
                // number of characters for password
                int minCharacters = 6;

                // Hides both passwords before the rest of the method reads them.
                this.cbViewPassword.Checked = false;

                // get the password and confirmation to hash to md5
                string passwd = Security.EncryptMD5(this.tbPassword.Text.Trim());
                // Both entries are hashed up front, so the match check compares hashes; equal
                // trimmed texts give equal hashes.
                string passwd2 = Security.EncryptMD5(this.tbPasswordAgain.Text.Trim());

                // Length is counted on the trimmed plain text; "abc12" has 5 characters, which is
                // below 6, so it is rejected.
                int passwdNChars = this.tbPassword.Text.Trim().Length;

                // get the data to create a new account
                string name = tbName.Text.Trim();
                string email = tbEmail.Text.Trim();
                string redeemCode = this.tbRedeemCode.Text.Trim();

                // verify if the fields are empty
                if (string.IsNullOrEmpty(name))
                {
                    this.ManageLabelReport(tbName, Link.defaultFontColor, StringResources.createaccount_Mandatory);
                }
                else
                {
                    if (string.IsNullOrEmpty(email))
                    {
                        this.ManageLabelReport(tbEmail, Link.defaultFontColor, StringResources.createaccount_Mandatory);
                    }
                    else
                    {
                        if (this.IsValidEmail(email) == false)
                        {
                            this.ManageLabelReport(tbEmail, Link.defaultFontColor, StringResources.createaccount_EmailNotValid);
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(this.tbPassword.Text.Trim()))
                            {
                                this.ManageLabelReport(tbPassword, Link.defaultFontColor, StringResources.createaccount_Mandatory);
                            }
                            else
                            {
                                if (passwdNChars < minCharacters)
                                {
                                    this.ManageLabelReport(tbPassword, Link.defaultFontColor, string.Format(StringResources.password_InvalidLength, minCharacters));
                                }
                                else
                                {
                                    if (passwd != passwd2)
                                    {
                                        // The mismatch marker goes next to the confirmation box,
                                        // not the first password box.
                                        this.ManageLabelReport(tbPasswordAgain, Link.defaultFontColor, StringResources.createaccount_PasswordsDoesNotMatch);
                                    }
                                    else
                                    {
                                        // message to show to user
                                        this.ManageLabelReport(null, Link.defaultFontColor, StringResources.createaccount_Waiting);

                                        
                                        // request to create an account
                                        Link.RequestCustomerCreateAccount(name, email, passwd, redeemCode);
                                    }
                                }
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Delegates to ShowPassword so both create-account password boxes change together.
        /// </summary>
        private void cbViewPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowPassword(this.cbViewPassword.Checked);
        }

        private void tbEmail_Leave(object sender, EventArgs e)
        {
            // A valid email clears the report and the marker, which also removes a report left by
            // an earlier check on another field.
            if (this.IsValidEmail(tbEmail.Text.Trim()) == false)
            {
                this.ManageLabelReport(tbEmail, Link.defaultFontColor, StringResources.createaccount_EmailNotValid);
            }
            else
            {
                this.ManageLabelReport(null, Link.defaultFontColor, "");
            }

        }

        /// <summary>
        /// Returns false when constructing a MailAddress from the trimmed text of tbEmail throws,
        /// and true otherwise.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            bool result = true;

            try
            {
                MailAddress ema = new MailAddress(tbEmail.Text.Trim());
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Opens the account-recovery page through the shell's default handler.
        /// </summary>
        private void LinkLabel1_Click(object sender, EventArgs e)
        {
            Process.Start("https://accounts.example/Account/Recover");
        }


        /// <summary>
        /// Switches pages first, then clears the create-account form so it is empty the next time
        /// it is shown.
        /// </summary>
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            this.ActivateSignIn();
            this.CleanEnteredData();
        }

        protected override void Dispose(bool disposing)
        {
            // Removing with a new delegate works because delegates compare equal when they share
            // the same target and method. Without this, the static Link events would keep calling
            // a disposed control.
            Link.OnUserAuthenticated -= new Link.DelegateUserAuthenticated(AuthenticationResult);
            Link.OnAccountCreated -= new Link.DelegateAccountCreated(AccountCreated);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
