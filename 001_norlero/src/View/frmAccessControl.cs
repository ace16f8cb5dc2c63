/*
 * Login dialog for an agent. The OK button, or Enter in the password box, hashes the trimmed
 * password and sends it with the trimmed username through Link. The reply on
 * Link.OnAgentAuthenticated either stores the agent ID and closes the dialog with OK, or shows an
 * error and leaves the dialog open. The form subscribes in its constructors and unsubscribes in
 * its Dispose override.
 */
using System;
using System.Windows.Forms;
using norlero.WizardLibrary;

namespace norlero.View
{
    public partial class frmAccessControl : Form
    {
        /// <summary>
        /// Set by this form only when an authentication reply succeeds.
        /// </summary>
        public int TechnicianID { get; set; }

        #region Events Handling

        public void SubscribeSystemEvents()
        {
            Link.OnAgentAuthenticated += AgentAuthenticationHandler;
        }

        public void UnSubscribeSystemEvents()
        {
            Link.OnAgentAuthenticated -= AgentAuthenticationHandler;
           
        }
        #endregion

        #region Event Handlers
        private void AgentAuthenticationHandler(int agentId, bool authenticated)
        {
            // The event may be raised off the UI thread. Invoke re-enters this method on the
            // form's thread before any control or DialogResult is touched.
            if (InvokeRequired)
            {
                Link.DelegateAgentAuthentication handler = AgentAuthenticationHandler;
                Invoke(handler, new object[] { agentId, authenticated });
                return;
            }

            if (authenticated)
            {
                TechnicianID = agentId;
                // Setting DialogResult closes a form shown with ShowDialog.
                DialogResult = DialogResult.OK;
            }
            else
            {
                norlero.WizardLibrary.Misc.ShowDialog_Error(StringResources.geral_ApplicationTitle, "Wrong credentials!");
            }
        }
        #endregion

        #region Public Methods
        public frmAccessControl()
        {
            InitializeComponent();
            TextBoxPassword.UseSystemPasswordChar = true;
            TextBoxPassword.PasswordChar = '\0';

            SubscribeSystemEvents();
        }

        /// <summary>
        /// A new method used as a new constructor to receive an operationTitle
        /// that will be shown to the agent at the top left corner of the access control screen.
        /// </summary>
        /// <param name="operationTitle">
        /// A string representing a message that would be shown to the Agent.
        /// </param>
        public frmAccessControl(string operationTitle)
        {
            InitializeComponent();
            LabelOperationTitle.Text = operationTitle;
            TextBoxPassword.UseSystemPasswordChar = true;
            TextBoxPassword.PasswordChar = '\0';

            SubscribeSystemEvents();
        }

        #endregion

        private void metroButtonOk_Click(object sender, EventArgs e)
        {
            // Only the hash leaves the form, and no result is read here. The outcome arrives
            // through AgentAuthenticationHandler.
            string passwd = Security.ComputeMD5Hash(TextBoxPassword.Text.Trim());

            Link.RequestAgentAuthentication(TextBoxUsername.Text.Trim(),passwd);
        }

        private void metroTextBoxPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the key handled keeps Enter from reaching the text box, and the key then
            // takes the same path as the OK button.
            if (e.KeyChar == (char)13) //Enter
            {
                e.Handled = true;
                metroButtonOk_Click(sender, new EventArgs());
            }
        }
    }
}
