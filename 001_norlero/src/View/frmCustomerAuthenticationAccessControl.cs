/*
 * Dialog in which an agent signs a customer user in under a client ID. Leaving the client ID box
 * asks Link for that client's details, and the reply fills the three info labels and enables OK
 * only for a valid client. OK checks that all four fields are filled and asks for confirmation. It
 * then sends the agent's username and password hash together with the client ID and user email.
 * Replies on three Link events are marshalled to the UI thread; success closes the dialog with OK,
 * and failures show an error.
 */
using norlero.WizardLibrary;
using System;
using System.Windows.Forms;

namespace norlero.View
{
    public partial class frmCustomerAuthenticationAccessControl : Form
    {
        public void SubscribeSystemEvents()
        {
            Link.OnUserAuthenticated += Handle_result_validation;
            Link.OnClientInfoReceived += Handle_ClientInfoReceived;
            Link.OnUserAuthenticationByAgentField += Handle_UserAuthenticationByAgentField;
        }

        public void UnSubscribeSystemEvents()
        {
            Link.OnUserAuthenticated -= Handle_result_validation;
            Link.OnClientInfoReceived -= Handle_ClientInfoReceived;
            Link.OnUserAuthenticationByAgentField -= Handle_UserAuthenticationByAgentField;
        }

        /// <summary>
        /// Reply to the sign-in. True closes the dialog with OK, and false shows an error and
        /// leaves the dialog open for another try.
        /// </summary>
        protected void Handle_result_validation(bool validated)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Link.DelegateUserAuthenticated(Handle_result_validation), new object[] { validated });
                return;
            }

            if (validated)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                norlero.WizardLibrary.Misc.ShowDialog_Error(StringResources.geral_ApplicationTitle, "Somethig wrong !!!");
            }
        }

        /// <summary>
        /// btnOk follows the validity of the last client lookup. A failed lookup blocks OK until a
        /// valid ID is entered and the box is left again.
        /// </summary>
        void Handle_ClientInfoReceived(bool validClient, wiz_User client)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Link.DelegateClientInfoReceived(Handle_ClientInfoReceived), new object[] { validClient, client });
                return;
            }

            btnOk.Enabled = validClient;
            if (validClient)
            {
                ChangeClientInfo(client.ClientName, client.ProductName, client.ProductType);
            }
            else
            {
                // Question marks replace any details left over from an earlier valid lookup.
                ChangeClientInfo("?", "?", "?");
                norlero.WizardLibrary.Misc.ShowDialog_Error(StringResources.geral_ApplicationTitle, "The client ID is not valid!");
            }
        }

        private void ChangeClientInfo(string clientName, string productName, string productType)
        {
            lblClientName.Text = clientName;
            lblProductName.Text = productName;
            lblProductType.Text = productType;
        }

        void Handle_UserAuthenticationByAgentField(bool done, string message)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Link.DelegateUserAuthenticationByAgentField(Handle_UserAuthenticationByAgentField), new object[] { done, message });
                return;
            }

            // Only failures are reported here, using the message carried by the reply. Success
            // produces no dialog from this handler.
            if (!done)
            {
                norlero.WizardLibrary.Misc.ShowDialog_Error(StringResources.geral_ApplicationTitle, message);
            }
        }

        #region Constructor
        public frmCustomerAuthenticationAccessControl()
        {
            InitializeComponent();
            SubscribeSystemEvents();
            txbTechPassword.UseSystemPasswordChar = true;
            txbTechPassword.PasswordChar = '\0';
        }
        #endregion

        #region Event Handlers
        private void metroButtonOk_Click(object sender, EventArgs e)
        {
            string techUsername = txbTechUsername.Text.Trim();
            string techPassword = Security.ComputeMD5Hash(txbTechPassword.Text.Trim());
            string useremail = txbCustomerUsername.Text.Trim();
            string clientId = txbClientId.Text.Trim();
            
            // The password is tested on the typed text, not on techPassword, which holds its hash.
            if (!string.IsNullOrEmpty(techUsername) && !string.IsNullOrEmpty(txbTechPassword.Text.Trim()) && 
                !string.IsNullOrEmpty(useremail) && !string.IsNullOrEmpty(clientId))
            {
                // Nothing is sent unless the agent confirms, and declining leaves the form as it
                // was.
                bool choice = Misc.ShowDialog_YesNo(StringResources.geral_ApplicationTitle, "This operation automatically signs in the provided user.\nIf the user does not exists in the given client ID, it will be automatically created and logged in.\n\nDo you want to proceed?");
                if (choice)
                {
                    Link.RequestUser_AuthenticationByAgentField(techUsername, techPassword, clientId, useremail);
                }
            }
            else
            {
                norlero.WizardLibrary.Misc.ShowDialog_Error(StringResources.geral_ApplicationTitle, "Please, you must fill all available fields!");
            }
        }

        /// <summary>
        /// Returns true only when the text is non-blank and MailAddress can parse it. A parse
        /// exception is swallowed and gives false.
        /// </summary>
        private bool ValidEmailAddress(string username)
        {
            bool res = false;
            try
            {
                if (!string.IsNullOrWhiteSpace(username))
                {
                    System.Net.Mail.MailAddress m = new System.Net.Mail.MailAddress(username.Trim());
                    res = true;
                }
            }
            catch { }
            return res;
        }

        /// <summary>
        /// This only warns: focus still moves on, the text is kept, and OK does not repeat this
        /// check.
        /// </summary>
        private void txbCustomerUsername_Leave(object sender, EventArgs e)
        {
            string username = txbCustomerUsername.Text.Trim();
            if(!string.IsNullOrWhiteSpace(username))
            {
                if (!ValidEmailAddress(username))
                {
                    norlero.WizardLibrary.Misc.ShowDialog_Error(StringResources.geral_ApplicationTitle, "The username must be a valid email address!");
                    return;
                }
            }
        }
        

        private void txbClientId_Leave(object sender, EventArgs e)
        {
            // Each time the box is left a new lookup is sent, even if the ID is unchanged or
            // empty.
            if (Connectivity.IsNetworkAvailable())
            {
                Link.RequestUser_GetClientInfoById(txbClientId.Text.Trim());
            }
            else
            {
                norlero.WizardLibrary.Misc.ShowDialog_Error(StringResources.geral_ApplicationTitle, "You need to have an internet connection!");
            }
        }
        #endregion
    }
}
