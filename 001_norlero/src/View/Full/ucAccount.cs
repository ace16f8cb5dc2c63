/*
 * Shows the signed-in account taken from Link.User, lets the user change the password, switch
 * between related products, and view partner HTML in a tab that appears only when there is
 * content. The constructor subscribes handlers to static Link events, and Dispose unsubscribes
 * them. Each handler marshals itself onto the UI thread before touching controls. A password
 * change runs in three steps: the click handler validates the input and stores the new value in
 * newPwd, handle_password_change reports the server's result code, and on success the dialog
 * callback re-authenticates with newPwd. The authentication event then refreshes the display.
 */
using norlero.WizardLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace norlero.View.Full
{
	/// <summary>
	/// COM visibility is required because UserPictureBrowserConfig assigns this control to
	/// WebBrowser.ObjectForScripting, which rejects a type that is not COM-visible.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ucAccount : System.Windows.Forms.UserControl
	{
		#region keys/constants
		/// <summary>
		/// Appended to the executable's directory as returned by Path.GetDirectoryName, which has
		/// no trailing separator, so the leading backslash supplies it.
		/// </summary>
		private const string htmlFile = "\\View\\Minimal\\userpicture.html";
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl metroTabControl1;
		private System.Windows.Forms.TabPage tpSettings;
		private System.Windows.Forms.LinkLabel LinkLabelGoPremium;
		private System.Windows.Forms.Button btnChangeSettings;
		private System.Windows.Forms.Label lblContractStatus;
		private System.Windows.Forms.Label lblProductType;
		private System.Windows.Forms.Label lblCustomerId;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.TabPage tpChangePassword;
		private System.Windows.Forms.Button btnChangePassword;
		private System.Windows.Forms.CheckBox check_view_password;
		private System.Windows.Forms.TextBox tbConfirmPassword;
		private System.Windows.Forms.Label labelX5;
		private System.Windows.Forms.TextBox tbNewPassword;
		private System.Windows.Forms.Label labelX4;
		private System.Windows.Forms.TextBox tbOldPassword;
		private System.Windows.Forms.Label labelX3;
		private System.Windows.Forms.Button btnGoToCustomerAccount;
		private System.Windows.Forms.Button btnSignOut;
		private System.Windows.Forms.Label lblCustomerContractStatusValue;
		private System.Windows.Forms.Label lblCustomerSubscriptionValue;
		private System.Windows.Forms.Label lblCustomerEmailValue;
		private System.Windows.Forms.Label lblCustomerNameValue;
		private System.Windows.Forms.Label lblCustomerIdValue;
		private System.Windows.Forms.Label lblUserNameValue;
		private System.Windows.Forms.Label lblUserIdValue;
		private System.Windows.Forms.Label lblUserId;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage tpPartnerDynamicInfo;
		/// <summary>
		/// Starts outside the tab control and shows HTML strings through DocumentText, not by
		/// navigation.
		/// </summary>
		private System.Windows.Forms.WebBrowser partnerDynamicInfoBrowser;
		/// <summary>
		/// Each item is a wiz_Product, with ClientId as its value and Name as its display text;
		/// choosing one can re-authenticate the user under another client.
		/// </summary>
		private System.Windows.Forms.ComboBox cbProducts;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelchangePassword;
		private System.Windows.Forms.Panel panel1FooterProxy;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAccountInformation;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFooterButtons;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox editUserPicture;
		private System.Windows.Forms.WebBrowser webUserPicture;

		/// <summary>
		/// The order matters: controls must exist before configuration, the partner tab is hidden
		/// until non-blank content arrives, and handlers are attached before the three requests so
		/// their reply events find them.
		/// </summary>
		public ucAccount()
		{
			this.InitializeComponent();
			this.partnerDynamicInfoBrowser.ScriptErrorsSuppressed = true;
			this.metroTabControl1.TabPages.Remove(this.tpPartnerDynamicInfo);
			Link.LayoutConfig(this);
			this.UserPictureBrowserConfig();
			this.DisplayUserInfo();
			this.metroTabControl1.SelectTab(0);
			this.SubscribeSystemEvents();
			Link.RequestContractStatus();
			Link.RequestUser_GetPartnerDynamicInfo();
			Link.RequestUser_GetRelatedProducts();
			this.cbProducts.Enabled = Link.IsConnected;
		}

		public event System.EventHandler SignOutClick;

		public event System.EventHandler ChangeUserClick;

		/// <summary>
		/// Static, so it is shared by every instance; every user message from this control goes out
		/// through it with text, dialog type, parameters and an optional button callback.
		/// </summary>
		public static event Link.DelegateShowMessage OnShowMessage;

		/// <summary>
		/// The page is loaded only if the file exists; otherwise the browser stays empty and the
		/// script call in UpdateUserPicture fails into its catch block.
		/// </summary>
		private void UserPictureBrowserConfig()
		{
			string path = Path.GetDirectoryName(Application.ExecutablePath) + htmlFile;
			if (File.Exists(path))
			{
				this.webUserPicture.Navigate(path);
			}
			this.webUserPicture.AllowWebBrowserDrop = false;
			this.webUserPicture.IsWebBrowserContextMenuEnabled = false;
			this.webUserPicture.WebBrowserShortcutsEnabled = false;
			// Lets script on the loaded page call the public members of this control.
			this.webUserPicture.ObjectForScripting = this;
			this.webUserPicture.ScriptErrorsSuppressed = true;
		}

		/// <summary>
		/// Each call adds another copy of every handler, so each call needs a matching
		/// UnSubscribeSystemEvents call; Dispose makes one.
		/// </summary>
		public void SubscribeSystemEvents()
		{
			// SYSTEM EVENTS
			Link.OnConnectionChange += new Link.DelegateConnectionChange(handle_state_changes);
			Link.OnUserAuthenticated += new Link.DelegateUserAuthenticated(handle_validate_result);
			Link.OnChangePassword += new Link.DelegateChangePassword(handle_password_change);
			Link.OnAvailableTicketsNumberReceived += new Link.DelegateAvailableTicketsNumberReceived(handle_available_tickets_number);
			Link.OnContractStatusReceived += new Link.DelegateContractStatusReceived(handle_contractstatus_received);
			Link.OnUserGetPartnerDynamicInfo += new Link.DelegateUserGetPartnerDynamicInfo(this.Handle_OnUserGetPartnerDynamicInfo);
			Link.OnUserRelatedProductsReceived += new Link.DelegateUserRelatedProductsReceived(this.Handle_OnUserRelatedProductsReceived);
		}

		/// <summary>
		/// Removing a freshly built delegate works because delegate equality compares target and
		/// method, not instance.
		/// </summary>
		public void UnSubscribeSystemEvents()
		{
			// SYSTEM EVENTS
			Link.OnConnectionChange -= new Link.DelegateConnectionChange(handle_state_changes);
			Link.OnUserAuthenticated -= new Link.DelegateUserAuthenticated(handle_validate_result);
			Link.OnChangePassword -= new Link.DelegateChangePassword(handle_password_change);
			Link.OnAvailableTicketsNumberReceived -= new Link.DelegateAvailableTicketsNumberReceived(handle_available_tickets_number);
			Link.OnContractStatusReceived -= new Link.DelegateContractStatusReceived(handle_contractstatus_received);
			Link.OnUserGetPartnerDynamicInfo -= new Link.DelegateUserGetPartnerDynamicInfo(this.Handle_OnUserGetPartnerDynamicInfo);
			Link.OnUserRelatedProductsReceived -= new Link.DelegateUserRelatedProductsReceived(this.Handle_OnUserRelatedProductsReceived);
		}

		#region handle_events

		/// <summary>
		/// When raised off the UI thread, this re-enters itself through Invoke with the same
		/// argument, so DisplayPartnerDynamicInfo always runs on the control's thread.
		/// </summary>
		private void Handle_OnUserGetPartnerDynamicInfo(string partnerInfo)
		{
			if (this.InvokeRequired)
			{
				Link.DelegateUserGetPartnerDynamicInfo d = new Link.DelegateUserGetPartnerDynamicInfo(this.Handle_OnUserGetPartnerDynamicInfo);
				this.Invoke(d, new object[] { partnerInfo });
			}
			else
			{
				this.DisplayPartnerDynamicInfo(partnerInfo);
			}
		}

		private void Handle_OnUserRelatedProductsReceived(List<wiz_Product> products)
		{
			if (this.InvokeRequired)
			{
				Link.DelegateUserRelatedProductsReceived d = new Link.DelegateUserRelatedProductsReceived(this.Handle_OnUserRelatedProductsReceived);
				this.Invoke(d, new object[] { products });
			}
			else
			{
				this.DisplayProducts(products);
			}
		}

		/// <summary>
		/// The commit handler is detached while the data source is rebuilt and reattached at the
		/// end, so exactly one copy stays attached after each call.
		/// </summary>
		private void DisplayProducts(List<wiz_Product> products)
		{
			this.cbProducts.SelectionChangeCommitted -= new System.EventHandler(this.cbProducts_SelectionChangeCommitted);

			// Clearing the old source first drops the previous binding before the new list and
			// member names are applied.
			this.cbProducts.DataSource = null;
			System.Windows.Forms.BindingSource bindingSource = new System.Windows.Forms.BindingSource()
			{
				DataSource = products
			};
			this.cbProducts.DataSource = bindingSource;
			this.cbProducts.ValueMember = "ClientId";
			this.cbProducts.DisplayMember = "Name";
			// Preselects the current client; for example, ClientID "57" sets SelectedValue to 57.
			// ClientID must hold an integer string here or the conversion throws.
			if (!string.IsNullOrEmpty(Link.User.ClientID))
			{
				this.cbProducts.SelectedValue = System.Convert.ToInt32(Link.User.ClientID);
			}

			this.cbProducts.SelectionChangeCommitted += new System.EventHandler(this.cbProducts_SelectionChangeCommitted);
		}

		#endregion

		#region methods

		/// <summary>
		/// Link.LoadUserInfo runs first so the labels read fresh Link.User values; the email label
		/// shows Username.
		/// </summary>
		public void DisplayUserInfo()
		{
			Link.LoadUserInfo();
			this.lblCustomerNameValue.Text = Link.User.ClientName;
			this.lblCustomerEmailValue.Text = Link.User.Username;
			this.lblCustomerIdValue.Text = Link.User.ClientID;
			this.lblCustomerSubscriptionValue.Text = Link.User.ProductType;
			this.lblUserIdValue.Text = Link.User.UserID;
			this.lblUserNameValue.Text = Link.User.Name;
			// For example, ProductID " 104 " and ProductType "Freemium" pass once trimmed and
			// lower-cased, so the link shows if the network is available.
			this.LinkLabelGoPremium.Visible = Connectivity.IsNetworkAvailable() && Link.User.ProductID.Trim().Equals("104") && Link.User.ProductType.Trim().ToLower().Equals("freemium");
		}

		/// <summary>
		/// Null, empty or whitespace-only info removes the tab; Remove does nothing if the tab is
		/// already absent.
		/// </summary>
		private void DisplayPartnerDynamicInfo(string partnerInfo)
		{
			if (!string.IsNullOrWhiteSpace(partnerInfo))
			{
				this.partnerDynamicInfoBrowser.ScriptErrorsSuppressed = true;
				this.partnerDynamicInfoBrowser.DocumentText = partnerInfo;
				// The Contains check keeps repeated replies from adding the tab twice.
				if (!this.metroTabControl1.TabPages.Contains(this.tpPartnerDynamicInfo))
				{
					this.metroTabControl1.TabPages.Add(this.tpPartnerDynamicInfo);
				}
			}
			else
			{
				this.metroTabControl1.TabPages.Remove(this.tpPartnerDynamicInfo);
			}
		}

		private void partnerDynamicInfoBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
		}

		/// <summary>
		/// Maps the server's result code to a message: -2 means new password missing, -1 current
		/// missing, 0 current wrong, 1 success, and any other value gets the default text.
		/// </summary>
		protected void handle_password_change(int iChanged)
		{
			if (this.tpChangePassword.InvokeRequired)
			{
				Link.DelegateChangePassword d = new Link.DelegateChangePassword(handle_password_change);
				this.tpChangePassword.Invoke(d, new object[] { iChanged });
			}
			else
			{
				switch (iChanged)
				{
					case -2:
						OnShowMessage(StringResources.password_NotChanged_NewNotDefined, ucDialog.DialogType.Information, null, null);
						break;

					case -1:
						OnShowMessage(StringResources.password_NotChanged_CurrentNotDefined, ucDialog.DialogType.Information, null, null);
						break;

					case 0:
						OnShowMessage(StringResources.password_NotChanged_CurrentIncorrectlyDefined, ucDialog.DialogType.Information, null, null);
						break;

					case 1:
						// An empty ClientID falls back to client 0; the id travels as the dialog
						// parameter to RequestUser_Authentication.
						int iClientId = 0;
						if (!string.IsNullOrEmpty(Link.User.ClientID))
						{
							iClientId = Convert.ToInt32(Link.User.ClientID);
						}
						OnShowMessage(StringResources.password_SuccessfullyChanged, ucDialog.DialogType.Information, new object[] { iClientId }, new ucDialog.ButtonClickEventHandler(this.RequestUser_Authentication));
						break;

					default:
						OnShowMessage(StringResources.password_NotChanged_Default, ucDialog.DialogType.Information, null, null);
						break;
				}
			}
		}

		/// <summary>
		/// Runs only when the success dialog closes with OK and a client id was passed. It signs in
		/// again with newPwd, so that field must still hold the value from the click that produced
		/// this change.
		/// </summary>
		private void RequestUser_Authentication(System.Windows.Forms.DialogResult e, params object[] parameters)
		{
			if (e == System.Windows.Forms.DialogResult.OK)
			{
				if (parameters.Length != 0)
				{
					try
					{
						int iClientId = Convert.ToInt32(parameters[0]);
						Link.RequestUser_Authentication(Link.User.Username, this.newPwd, iClientId);
					}
					catch (Exception ex)
					{
						// Conversion or request failures are logged and not rethrown, so the
						// dialog callback never throws into the caller.
						Database.InsertEvent("ucAccount.RequestUser_Authentication: " + ex.Message, "wizard", "me", true);
					}
				}
			}
		}

		/// <summary>
		/// Set by btnChangePassword_Click before its validation checks, so any click, even one that
		/// fails validation, overwrites the value.
		/// </summary>
		internal string newPwd = System.String.Empty;

		/// <summary>
		/// Enables the product list from Link.IsConnected rather than from the state string.
		/// </summary>
		protected void handle_state_changes(string new_state)
		{
			if (this.btnChangeSettings.InvokeRequired)
			{
				Link.DelegateConnectionChange d = new Link.DelegateConnectionChange(handle_state_changes);
				this.btnChangeSettings.Invoke(d, new object[] { new_state });
			}
			else
			{
				this.cbProducts.Enabled = Link.IsConnected;
			}
		}

		/// <summary>
		/// Re-requests contract status and partner info and redisplays the user fields; the product
		/// list is not requested again here.
		/// </summary>
		protected void handle_validate_result(bool authenticated)
		{
			if (this.InvokeRequired)
			{
				Link.DelegateUserAuthenticated d = new Link.DelegateUserAuthenticated(handle_validate_result);
				this.Invoke(d, new object[] { authenticated });
			}
			else
			{
				Link.RequestContractStatus();
				Link.RequestUser_GetPartnerDynamicInfo();
				this.DisplayUserInfo();
			}
		}

		protected void handle_available_tickets_number(int ticketsNumber)
		{
		}

		/// <summary>
		/// A key of zero or less shows "..." in place of a status; for example, key 0 gives "..."
		/// and key 3 shows its text.
		/// </summary>
		protected void handle_contractstatus_received(KeyValuePair<int, string> contract)
		{
			if (this.lblCustomerContractStatusValue.InvokeRequired)
			{
				Link.DelegateContractStatusReceived d = new Link.DelegateContractStatusReceived(handle_contractstatus_received);
				this.lblCustomerContractStatusValue.Invoke(d, new object[] { contract });
			}
			else if (contract.Key <= 0)
			{
				this.lblCustomerContractStatusValue.Text = "...";
			}
			else
			{
				this.lblCustomerContractStatusValue.Text = contract.Value;
			}
		}

		private void buttonCheckUpdates_Click(object sender, System.EventArgs e)
		{
			// ATUALIZA TODOS OS CLIENTES
			ClassUpdate.PerformUpdate(false);
		}

		private void btn_change_settings_Click(object sender, EventArgs e)
		{
			if (this.ChangeUserClick != null)
			{
				this.ChangeUserClick(sender, e);
			}
		}

		private void check_view_password_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ShowPassword(this.check_view_password.Checked);
		}

		/// <summary>
		/// UseSystemPasswordChar takes precedence over PasswordChar, so setting it back to true
		/// restores masking. When showing, PasswordChar is also cleared so no custom mask character
		/// remains.
		/// </summary>
		private void ShowPassword(bool bShow)
		{
			this.tbOldPassword.UseSystemPasswordChar = !bShow;
			this.tbNewPassword.UseSystemPasswordChar = !bShow;
			this.tbConfirmPassword.UseSystemPasswordChar = !bShow;
			if (bShow)
			{
				this.tbOldPassword.PasswordChar = '\0';
				this.tbNewPassword.PasswordChar = '\0';
				this.tbConfirmPassword.PasswordChar = '\0';
			}
		}

		/// <summary>
		/// Checks run in order: authentication, current password present, new password present,
		/// confirmation match, then minimum length. Each failure shows one message and stops.
		/// </summary>
		private void btnChangePassword_Click(object sender, System.EventArgs e)
		{
			if (!Link.User.IsAuthenticated)
			{
				OnShowMessage(StringResources.password_MustBeAuthenticated, ucDialog.DialogType.Information, null, null);
				return;
			}
			int iMinimumSize = 6;
			string strOldPwd = Security.EncryptMD5(this.tbOldPassword.Text.Trim());
			this.newPwd = Security.EncryptMD5(this.tbNewPassword.Text.Trim());
			// Length is measured on the trimmed plain text; for example, "abc12" gives 5, below 6,
			// so the length message is formatted with 6.
			int iSize = this.tbNewPassword.Text.Trim().Length;
			string strConfirmPwd = Security.EncryptMD5(this.tbConfirmPassword.Text.Trim());
			if (string.IsNullOrEmpty(this.tbOldPassword.Text.Trim()))
			{
				OnShowMessage(StringResources.password_NotChanged_CurrentNotDefined, ucDialog.DialogType.Information, null, null);
				return;
			}
			if (string.IsNullOrEmpty(this.tbNewPassword.Text.Trim()))
			{
				OnShowMessage(StringResources.password_NotChanged_NewNotDefined, ucDialog.DialogType.Information, null, null);
				return;
			}
			if (this.newPwd != strConfirmPwd)
			{
				OnShowMessage(StringResources.password_ConfirmDoesNotMatch, ucDialog.DialogType.Information, null, null);
				return;
			}
			if (iSize < iMinimumSize)
			{
				OnShowMessage(string.Format(StringResources.password_InvalidLength, iMinimumSize), ucDialog.DialogType.Information, null, null);
				return;
			}
			// Unchecking re-masks the three boxes before the request is sent.
			this.check_view_password.Checked = false;
			Link.RequestUserPasswordChange(strOldPwd, this.newPwd);
		}

		private void ucSettings_Load(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// Detaches from the static Link events on every dispose path, so later events no
			// longer reach this disposed control.
			this.UnSubscribeSystemEvents();
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void LinkLabelGoPremium_Click(object sender, System.EventArgs e)
		{
			Link.RequestUser_GetSubscriptions();
		}

		#endregion methods

		#region Load & Settings

		private void btnGoToCustomerAccount_Click(object sender, System.EventArgs e)
		{
			// Autologin
			Link.Request_GetAutoLoginToken();
		}

		private void btnSignOut_Click(object sender, System.EventArgs e)
		{
			if (this.SignOutClick != null)
			{
				this.SignOutClick(sender, e);
			}
		}

		/// <summary>
		/// Lets Link pick the picture, then tells the hosted page to refresh its image.
		/// </summary>
		private void userPicture_Click(object sender, System.EventArgs e)
		{
			Link.SelectUserPicture();
			this.UpdateUserPicture();
		}

		/// <summary>
		/// Calls the page's UpdateUserPicture script on the UI thread. Failures, such as a missing
		/// document when the HTML file was absent, are logged instead of thrown.
		/// </summary>
		private void UpdateUserPicture()
		{
			try
			{
				System.Windows.Forms.MethodInvoker invoker = new System.Windows.Forms.MethodInvoker(() =>
				{
					this.webUserPicture.Document.InvokeScript("UpdateUserPicture");
				});
				if (InvokeRequired)
				{
					Invoke(invoker);
				}
				else
				{
					invoker();
				}
			}
			catch (Exception ex)
			{
				Database.InsertEvent("ucAccount.UpdateUserPicture: " + ex.Message, "wizard", "me", true);
			}
		}
		#endregion Load & Settings

		/// <summary>
		/// Re-authenticates with the stored credentials only when the chosen client differs from
		/// the current one. An empty ClientID counts as "0"; for example, current "12" and
		/// selection 15 signs in under 15.
		/// </summary>
		private void cbProducts_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int clientId = Convert.ToInt32(cbProducts.SelectedValue);
			string clientFromWebService = "0";
			if (!string.IsNullOrEmpty(Link.User.ClientID))
			{
				clientFromWebService = Link.User.ClientID;
			}
			int currentClientId = Convert.ToInt32(clientFromWebService);
			if (clientId != currentClientId)
			{
				Link.RequestUser_Authentication(Link.User.Username, Link.User.Password, clientId);
			}
		}

		/// <summary>
		/// Builds the layout from resources; the partner tab is added here and then removed by the
		/// constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAccount));
			this.metroTabControl1 = new System.Windows.Forms.TabControl();
			this.tpSettings = new System.Windows.Forms.TabPage();
			this.tableLayoutPanelFooterButtons = new System.Windows.Forms.TableLayoutPanel();
			this.btnChangeSettings = new System.Windows.Forms.Button();
			this.btnGoToCustomerAccount = new System.Windows.Forms.Button();
			this.btnSignOut = new System.Windows.Forms.Button();
			this.tableLayoutPanelAccountInformation = new System.Windows.Forms.TableLayoutPanel();
			this.lblUserId = new System.Windows.Forms.Label();
			this.lblUserIdValue = new System.Windows.Forms.Label();
			this.LinkLabelGoPremium = new System.Windows.Forms.LinkLabel();
			this.lblCustomerSubscriptionValue = new System.Windows.Forms.Label();
			this.lblCustomerContractStatusValue = new System.Windows.Forms.Label();
			this.cbProducts = new System.Windows.Forms.ComboBox();
			this.lblProductType = new System.Windows.Forms.Label();
			this.lblUsername = new System.Windows.Forms.Label();
			this.lblContractStatus = new System.Windows.Forms.Label();
			this.lblCustomerEmailValue = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblCustomerNameValue = new System.Windows.Forms.Label();
			this.lblUserNameValue = new System.Windows.Forms.Label();
			this.lblCustomerIdValue = new System.Windows.Forms.Label();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblCustomerId = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.editUserPicture = new System.Windows.Forms.PictureBox();
			this.webUserPicture = new System.Windows.Forms.WebBrowser();
			this.tpChangePassword = new System.Windows.Forms.TabPage();
			this.tableLayoutPanelchangePassword = new System.Windows.Forms.TableLayoutPanel();
			this.labelX3 = new System.Windows.Forms.Label();
			this.tbOldPassword = new System.Windows.Forms.TextBox();
			this.labelX4 = new System.Windows.Forms.Label();
			this.check_view_password = new System.Windows.Forms.CheckBox();
			this.tbNewPassword = new System.Windows.Forms.TextBox();
			this.tbConfirmPassword = new System.Windows.Forms.TextBox();
			this.labelX5 = new System.Windows.Forms.Label();
			this.panel1FooterProxy = new System.Windows.Forms.Panel();
			this.btnChangePassword = new System.Windows.Forms.Button();
			this.tpPartnerDynamicInfo = new System.Windows.Forms.TabPage();
			this.partnerDynamicInfoBrowser = new System.Windows.Forms.WebBrowser();
			this.metroTabControl1.SuspendLayout();
			this.tpSettings.SuspendLayout();
			this.tableLayoutPanelFooterButtons.SuspendLayout();
			this.tableLayoutPanelAccountInformation.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editUserPicture)).BeginInit();
			this.tpChangePassword.SuspendLayout();
			this.tableLayoutPanelchangePassword.SuspendLayout();
			this.panel1FooterProxy.SuspendLayout();
			this.tpPartnerDynamicInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// metroTabControl1
			// 
			this.metroTabControl1.Controls.Add(this.tpSettings);
			this.metroTabControl1.Controls.Add(this.tpChangePassword);
			this.metroTabControl1.Controls.Add(this.tpPartnerDynamicInfo);
			resources.ApplyResources(this.metroTabControl1, "metroTabControl1");
			this.metroTabControl1.Name = "metroTabControl1";
			this.metroTabControl1.SelectedIndex = 0;
			// 
			// tpSettings
			// 
			this.tpSettings.BackColor = System.Drawing.Color.White;
			this.tpSettings.Controls.Add(this.tableLayoutPanelFooterButtons);
			this.tpSettings.Controls.Add(this.tableLayoutPanelAccountInformation);
			resources.ApplyResources(this.tpSettings, "tpSettings");
			this.tpSettings.Name = "tpSettings";
			this.tpSettings.Tag = "tall";
			// 
			// tableLayoutPanelFooterButtons
			// 
			resources.ApplyResources(this.tableLayoutPanelFooterButtons, "tableLayoutPanelFooterButtons");
			this.tableLayoutPanelFooterButtons.Controls.Add(this.btnChangeSettings, 2, 0);
			this.tableLayoutPanelFooterButtons.Controls.Add(this.btnGoToCustomerAccount, 0, 0);
			this.tableLayoutPanelFooterButtons.Controls.Add(this.btnSignOut, 1, 0);
			this.tableLayoutPanelFooterButtons.Name = "tableLayoutPanelFooterButtons";
			// 
			// btnChangeSettings
			// 
			this.btnChangeSettings.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnChangeSettings, "btnChangeSettings");
			this.btnChangeSettings.Name = "btnChangeSettings";
			this.btnChangeSettings.UseVisualStyleBackColor = false;
			this.btnChangeSettings.Click += new System.EventHandler(this.btn_change_settings_Click);
			// 
			// btnGoToCustomerAccount
			// 
			this.btnGoToCustomerAccount.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnGoToCustomerAccount, "btnGoToCustomerAccount");
			this.btnGoToCustomerAccount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(114, 200, 0);
			this.btnGoToCustomerAccount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(151, 215, 0);
			this.btnGoToCustomerAccount.Name = "btnGoToCustomerAccount";
			this.btnGoToCustomerAccount.UseVisualStyleBackColor = false;
			this.btnGoToCustomerAccount.Click += new System.EventHandler(this.btnGoToCustomerAccount_Click);
			// 
			// btnSignOut
			// 
			this.btnSignOut.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnSignOut, "btnSignOut");
			this.btnSignOut.Name = "btnSignOut";
			this.btnSignOut.UseVisualStyleBackColor = false;
			this.btnSignOut.Click += new System.EventHandler(this.btnSignOut_Click);
			// 
			// tableLayoutPanelAccountInformation
			// 
			resources.ApplyResources(this.tableLayoutPanelAccountInformation, "tableLayoutPanelAccountInformation");
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblUserId, 1, 0);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblUserIdValue, 1, 1);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.LinkLabelGoPremium, 1, 10);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblCustomerSubscriptionValue, 1, 9);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblCustomerContractStatusValue, 0, 9);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.cbProducts, 0, 7);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblProductType, 1, 8);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblUsername, 2, 0);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblContractStatus, 0, 8);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblCustomerEmailValue, 2, 1);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.label3, 1, 2);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblCustomerNameValue, 1, 5);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblUserNameValue, 1, 3);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblCustomerIdValue, 0, 5);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblProduct, 0, 6);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblCustomerId, 0, 4);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.lblName, 1, 4);
			this.tableLayoutPanelAccountInformation.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanelAccountInformation.Name = "tableLayoutPanelAccountInformation";
			// 
			// lblUserId
			// 
			resources.ApplyResources(this.lblUserId, "lblUserId");
			this.lblUserId.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblUserId.ForeColor = System.Drawing.Color.Black;
			this.lblUserId.Name = "lblUserId";
			// 
			// lblUserIdValue
			// 
			resources.ApplyResources(this.lblUserIdValue, "lblUserIdValue");
			this.lblUserIdValue.BackColor = System.Drawing.Color.Transparent;
			this.lblUserIdValue.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblUserIdValue.Name = "lblUserIdValue";
			this.lblUserIdValue.Tag = "tall";
			// 
			// LinkLabelGoPremium
			// 
			resources.ApplyResources(this.LinkLabelGoPremium, "LinkLabelGoPremium");
			this.tableLayoutPanelAccountInformation.SetColumnSpan(this.LinkLabelGoPremium, 2);
			this.LinkLabelGoPremium.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LinkLabelGoPremium.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.LinkLabelGoPremium.Name = "LinkLabelGoPremium";
			this.LinkLabelGoPremium.TabStop = true;
			this.LinkLabelGoPremium.Tag = "";
			this.LinkLabelGoPremium.Click += new System.EventHandler(this.LinkLabelGoPremium_Click);
			// 
			// lblCustomerSubscriptionValue
			// 
			resources.ApplyResources(this.lblCustomerSubscriptionValue, "lblCustomerSubscriptionValue");
			this.lblCustomerSubscriptionValue.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanelAccountInformation.SetColumnSpan(this.lblCustomerSubscriptionValue, 2);
			this.lblCustomerSubscriptionValue.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblCustomerSubscriptionValue.Name = "lblCustomerSubscriptionValue";
			this.lblCustomerSubscriptionValue.Tag = "tall";
			// 
			// lblCustomerContractStatusValue
			// 
			resources.ApplyResources(this.lblCustomerContractStatusValue, "lblCustomerContractStatusValue");
			this.lblCustomerContractStatusValue.BackColor = System.Drawing.Color.Transparent;
			this.lblCustomerContractStatusValue.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblCustomerContractStatusValue.Name = "lblCustomerContractStatusValue";
			this.lblCustomerContractStatusValue.Tag = "tall";
			// 
			// cbProducts
			// 
			resources.ApplyResources(this.cbProducts, "cbProducts");
			this.tableLayoutPanelAccountInformation.SetColumnSpan(this.cbProducts, 3);
			this.cbProducts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProducts.FormattingEnabled = true;
			this.cbProducts.Name = "cbProducts";
			this.cbProducts.SelectionChangeCommitted += new System.EventHandler(this.cbProducts_SelectionChangeCommitted);
			// 
			// lblProductType
			// 
			resources.ApplyResources(this.lblProductType, "lblProductType");
			this.lblProductType.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblProductType.ForeColor = System.Drawing.Color.Black;
			this.lblProductType.Name = "lblProductType";
			// 
			// lblUsername
			// 
			resources.ApplyResources(this.lblUsername, "lblUsername");
			this.lblUsername.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblUsername.ForeColor = System.Drawing.Color.Black;
			this.lblUsername.Name = "lblUsername";
			// 
			// lblContractStatus
			// 
			resources.ApplyResources(this.lblContractStatus, "lblContractStatus");
			this.lblContractStatus.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblContractStatus.ForeColor = System.Drawing.Color.Black;
			this.lblContractStatus.Name = "lblContractStatus";
			// 
			// lblCustomerEmailValue
			// 
			resources.ApplyResources(this.lblCustomerEmailValue, "lblCustomerEmailValue");
			this.lblCustomerEmailValue.BackColor = System.Drawing.Color.Transparent;
			this.lblCustomerEmailValue.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblCustomerEmailValue.Name = "lblCustomerEmailValue";
			this.lblCustomerEmailValue.Tag = "tall";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Name = "label3";
			// 
			// lblCustomerNameValue
			// 
			resources.ApplyResources(this.lblCustomerNameValue, "lblCustomerNameValue");
			this.lblCustomerNameValue.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanelAccountInformation.SetColumnSpan(this.lblCustomerNameValue, 2);
			this.lblCustomerNameValue.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblCustomerNameValue.Name = "lblCustomerNameValue";
			this.lblCustomerNameValue.Tag = "tall";
			// 
			// lblUserNameValue
			// 
			resources.ApplyResources(this.lblUserNameValue, "lblUserNameValue");
			this.lblUserNameValue.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanelAccountInformation.SetColumnSpan(this.lblUserNameValue, 2);
			this.lblUserNameValue.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblUserNameValue.Name = "lblUserNameValue";
			this.lblUserNameValue.Tag = "tall";
			// 
			// lblCustomerIdValue
			// 
			resources.ApplyResources(this.lblCustomerIdValue, "lblCustomerIdValue");
			this.lblCustomerIdValue.BackColor = System.Drawing.Color.Transparent;
			this.lblCustomerIdValue.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblCustomerIdValue.Name = "lblCustomerIdValue";
			this.lblCustomerIdValue.Tag = "tall";
			// 
			// lblProduct
			// 
			resources.ApplyResources(this.lblProduct, "lblProduct");
			this.lblProduct.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblProduct.ForeColor = System.Drawing.Color.Black;
			this.lblProduct.Name = "lblProduct";
			// 
			// lblCustomerId
			// 
			resources.ApplyResources(this.lblCustomerId, "lblCustomerId");
			this.lblCustomerId.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblCustomerId.ForeColor = System.Drawing.Color.Black;
			this.lblCustomerId.Name = "lblCustomerId";
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblName.ForeColor = System.Drawing.Color.Black;
			this.lblName.Name = "lblName";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.editUserPicture);
			this.panel1.Controls.Add(this.webUserPicture);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.tableLayoutPanelAccountInformation.SetRowSpan(this.panel1, 4);
			// 
			// editUserPicture
			// 
			resources.ApplyResources(this.editUserPicture, "editUserPicture");
			this.editUserPicture.BackColor = System.Drawing.Color.Transparent;
			this.editUserPicture.BackgroundImage = norlero.Properties.Resources.edit_16;
			this.editUserPicture.Cursor = System.Windows.Forms.Cursors.Hand;
			this.editUserPicture.Name = "editUserPicture";
			this.editUserPicture.TabStop = false;
			this.editUserPicture.Click += new System.EventHandler(this.userPicture_Click);
			// 
			// webUserPicture
			// 
			resources.ApplyResources(this.webUserPicture, "webUserPicture");
			this.webUserPicture.Name = "webUserPicture";
			this.webUserPicture.ScrollBarsEnabled = false;
			// 
			// tpChangePassword
			// 
			this.tpChangePassword.BackColor = System.Drawing.Color.White;
			this.tpChangePassword.Controls.Add(this.tableLayoutPanelchangePassword);
			this.tpChangePassword.Controls.Add(this.panel1FooterProxy);
			resources.ApplyResources(this.tpChangePassword, "tpChangePassword");
			this.tpChangePassword.Name = "tpChangePassword";
			// 
			// tableLayoutPanelchangePassword
			// 
			resources.ApplyResources(this.tableLayoutPanelchangePassword, "tableLayoutPanelchangePassword");
			this.tableLayoutPanelchangePassword.Controls.Add(this.labelX3, 0, 0);
			this.tableLayoutPanelchangePassword.Controls.Add(this.tbOldPassword, 1, 0);
			this.tableLayoutPanelchangePassword.Controls.Add(this.labelX4, 0, 1);
			this.tableLayoutPanelchangePassword.Controls.Add(this.check_view_password, 1, 3);
			this.tableLayoutPanelchangePassword.Controls.Add(this.tbNewPassword, 1, 1);
			this.tableLayoutPanelchangePassword.Controls.Add(this.tbConfirmPassword, 1, 2);
			this.tableLayoutPanelchangePassword.Controls.Add(this.labelX5, 0, 2);
			this.tableLayoutPanelchangePassword.Name = "tableLayoutPanelchangePassword";
			// 
			// labelX3
			// 
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.labelX3.ForeColor = System.Drawing.Color.Black;
			this.labelX3.Name = "labelX3";
			// 
			// tbOldPassword
			// 
			this.tbOldPassword.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.tbOldPassword, "tbOldPassword");
			this.tbOldPassword.ForeColor = System.Drawing.Color.Black;
			this.tbOldPassword.Name = "tbOldPassword";
			this.tbOldPassword.UseSystemPasswordChar = true;
			// 
			// labelX4
			// 
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.labelX4.ForeColor = System.Drawing.Color.Black;
			this.labelX4.Name = "labelX4";
			// 
			// check_view_password
			// 
			resources.ApplyResources(this.check_view_password, "check_view_password");
			this.check_view_password.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.check_view_password.ForeColor = System.Drawing.Color.Black;
			this.check_view_password.Name = "check_view_password";
			this.check_view_password.UseVisualStyleBackColor = false;
			this.check_view_password.CheckedChanged += new System.EventHandler(this.check_view_password_CheckedChanged);
			// 
			// tbNewPassword
			// 
			this.tbNewPassword.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.tbNewPassword, "tbNewPassword");
			this.tbNewPassword.ForeColor = System.Drawing.Color.Black;
			this.tbNewPassword.Name = "tbNewPassword";
			this.tbNewPassword.UseSystemPasswordChar = true;
			// 
			// tbConfirmPassword
			// 
			this.tbConfirmPassword.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.tbConfirmPassword, "tbConfirmPassword");
			this.tbConfirmPassword.ForeColor = System.Drawing.Color.Black;
			this.tbConfirmPassword.Name = "tbConfirmPassword";
			this.tbConfirmPassword.UseSystemPasswordChar = true;
			// 
			// labelX5
			// 
			resources.ApplyResources(this.labelX5, "labelX5");
			this.labelX5.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.labelX5.ForeColor = System.Drawing.Color.Black;
			this.labelX5.Name = "labelX5";
			// 
			// panel1FooterProxy
			// 
			this.panel1FooterProxy.Controls.Add(this.btnChangePassword);
			resources.ApplyResources(this.panel1FooterProxy, "panel1FooterProxy");
			this.panel1FooterProxy.Name = "panel1FooterProxy";
			// 
			// btnChangePassword
			// 
			resources.ApplyResources(this.btnChangePassword, "btnChangePassword");
			this.btnChangePassword.BackColor = System.Drawing.Color.Transparent;
			this.btnChangePassword.Name = "btnChangePassword";
			this.btnChangePassword.UseVisualStyleBackColor = false;
			this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
			// 
			// tpPartnerDynamicInfo
			// 
			this.tpPartnerDynamicInfo.Controls.Add(this.partnerDynamicInfoBrowser);
			resources.ApplyResources(this.tpPartnerDynamicInfo, "tpPartnerDynamicInfo");
			this.tpPartnerDynamicInfo.Name = "tpPartnerDynamicInfo";
			this.tpPartnerDynamicInfo.UseVisualStyleBackColor = true;
			// 
			// partnerDynamicInfoBrowser
			// 
			this.partnerDynamicInfoBrowser.AllowNavigation = false;
			this.partnerDynamicInfoBrowser.AllowWebBrowserDrop = false;
			resources.ApplyResources(this.partnerDynamicInfoBrowser, "partnerDynamicInfoBrowser");
			this.partnerDynamicInfoBrowser.IsWebBrowserContextMenuEnabled = false;
			this.partnerDynamicInfoBrowser.Name = "partnerDynamicInfoBrowser";
			this.partnerDynamicInfoBrowser.WebBrowserShortcutsEnabled = false;
			this.partnerDynamicInfoBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.partnerDynamicInfoBrowser_DocumentCompleted);
			// 
			// ucAccount
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.metroTabControl1);
			this.Name = "ucAccount";
			this.Load += new System.EventHandler(this.ucSettings_Load);
			this.metroTabControl1.ResumeLayout(false);
			this.tpSettings.ResumeLayout(false);
			this.tpSettings.PerformLayout();
			this.tableLayoutPanelFooterButtons.ResumeLayout(false);
			this.tableLayoutPanelAccountInformation.ResumeLayout(false);
			this.tableLayoutPanelAccountInformation.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.editUserPicture)).EndInit();
			this.tpChangePassword.ResumeLayout(false);
			this.tpChangePassword.PerformLayout();
			this.tableLayoutPanelchangePassword.ResumeLayout(false);
			this.tableLayoutPanelchangePassword.PerformLayout();
			this.panel1FooterProxy.ResumeLayout(false);
			this.panel1FooterProxy.PerformLayout();
			this.tpPartnerDynamicInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
