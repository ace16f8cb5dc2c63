/*
 * Hosts one view at a time in a single-cell panel and lays message dialogs over it. Menu items
 * either build a view directly or start a Link request whose event later builds the view. Link and
 * view events can arrive on any thread, so each handler re-enters through BeginInvoke before
 * touching controls. The constructor subscribes to static events that Dispose unsubscribes again,
 * because a static event would otherwise keep the form reachable. Hidden start, the tray icon and
 * the Ctrl+Alt+W hotkey all lead to ShowWindow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using norlero.Properties;
using norlero.Utils;
using norlero.View;
using norlero.View.Full;
using norlero.View.Minimal;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Bot;

namespace norlero
{
    /// <summary>
    /// The main window: one view at a time, ucWelcome until a user signs in; the tray menu opens
    /// every screen and the views' messages are shown in a ucDialog over the current view.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>The support line that the phone screen calls.</summary>
        private const string K_SUPPORT_LINE = "support";

        /// <summary>
        /// One row and one column at 100%, so the view added at cell 0,0 fills the window.
        /// </summary>
        private readonly classWizardTableLayoutPanel panelView = new classWizardTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 1 };
        private readonly ContextMenuStrip menu = new ContextMenuStrip();
        private readonly wiz_systray systray;
        /// <summary>
        /// Cleared by the first SetVisibleCore call, so only the initial show is suppressed.
        /// </summary>
        private bool startHidden;
        private GlobalHotkey hotkey;

        public Control CurrentView { get; private set; }
        public ToolStripItemCollection MenuItems => menu.Items;

        public frmMain(string mode)
        {
            Text = StringResources.geral_ApplicationTitle;
            Size = new Size(Settings.Default.Width, Settings.Default.Heigth);
            Icon = Resources.icon_dark;
            panelView.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            panelView.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            Controls.Add(panelView);
            startHidden = mode == "hidden";

            // The choice is made at click time: the account view once signed in, otherwise the
            // sign-in view.
            menu.Items.Add(StringResources.geral_Account, null, (s, e) => ShowView(Link.User.IsAuthenticated ? (Control)NewAccountView() : new ucWelcome()));
            menu.Items.Add("Preferences", null, (s, e) => ShowView(new ucPreferences()));
            menu.Items.Add(StringResources.mainPanel_FindFiles, null, (s, e) => ShowView(new ucFindFiles()));
            menu.Items.Add("Send help request", null, (s, e) => ShowView(new ucSendHelpRequest()));
            // Shows nothing itself; SubscriptionsReceived builds the view when the reply arrives.
            menu.Items.Add("Subscription", null, (s, e) => Link.RequestUser_GetSubscriptions());
            menu.Items.Add("Entry panel", null, (s, e) => Link.RequestUser_GetEntryPanel());
            menu.Items.Add(StringResources.mainPanel_CheckProtection, null, (s, e) => ShowView(new ucCheckProtection()));
            menu.Items.Add("About", null, (s, e) => ShowView(new ucAbout()));
            // Non-modal and not tracked, so several phone windows can be open at once.
            menu.Items.Add("Phone", null, (s, e) => new frmPhone(K_SUPPORT_LINE).Show());
            menu.Items.Add("Technician access", null, (s, e) => ShowDialog(new frmAccessControl()));
            menu.Items.Add("Customer authentication", null, (s, e) => ShowDialog(new frmCustomerAuthenticationAccessControl()));
            menu.Items.Add("Exit", null, (s, e) => Application.Exit());
            systray = new wiz_systray(true, StringResources.geral_ApplicationTitle, Icon, menu);
            systray.MouseClicked += (s, e) => ShowWindow();

            // Static events keep a reference to this form until Dispose removes these handlers.
            Link.OnUserAuthenticated += UserAuthenticated;
            Link.OnSubscriptionsReceived += SubscriptionsReceived;
            Link.OnEntryPanelReceived += EntryPanelReceived;
            ucWelcome.OnShowMessage += ShowMessage;
            ucAccount.OnShowMessage += ShowMessage;
            ucPreferences.OnShowMessage += ShowMessage;
            ucSendHelpRequest.OnShowMessage += ShowMessage;
            ClassUpdate.OnShowMessage += ShowMessage;

            // Before the handle exists, so ShowView does not show the window here.
            ShowView(new ucWelcome());
            // One attempt, made synchronously in the constructor, so the UI thread waits for the
            // server.
            if (Link.User.StayConnected)
                Link.Connect(0);
        }

        /// <summary>
        /// In "hidden" mode the first show, by Application.Run, only creates the handle: the
        /// window stays in the tray until it is asked for.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            // Application.Run calls this to show the form. In hidden mode the handle is created so
            // BeginInvoke and the hotkey work, while the window stays invisible.
            if (startHidden)
            {
                startHidden = false;
                value = false;
                CreateHandle();
            }
            base.SetVisibleCore(value);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The hotkey is registered against this window's handle, which is why it waits for
            // handle creation.
            hotkey = new GlobalHotkey(GlobalHotkey.KeyModifiers.CTRL | GlobalHotkey.KeyModifiers.ALT, Keys.W, Handle);
            hotkey.HotKeyPressed += (s, a) => ShowWindow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes every handler added in the constructor, so no static event calls into a
                // disposed form.
                Link.OnUserAuthenticated -= UserAuthenticated;
                Link.OnSubscriptionsReceived -= SubscriptionsReceived;
                Link.OnEntryPanelReceived -= EntryPanelReceived;
                ucWelcome.OnShowMessage -= ShowMessage;
                ucAccount.OnShowMessage -= ShowMessage;
                ucPreferences.OnShowMessage -= ShowMessage;
                ucSendHelpRequest.OnShowMessage -= ShowMessage;
                ClassUpdate.OnShowMessage -= ShowMessage;
                if (hotkey != null)
                {
                    try
                    {
                        hotkey.Unregister();
                    }
                    catch (Exception ex)
                    {
                        Database.InsertEvent("frmMain.Dispose: " + ex.Message, "wizard", "me", true);
                    }
                    // An unregister failure is logged and disposal goes on.
                    GC.SuppressFinalize(hotkey);
                }
                systray.Dispose();
            }
            base.Dispose(disposing);
        }

        public void ShowWindow()
        {
            // Also restores a minimized window and brings it to the front.
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }

        public void ShowView(Control view)
        {
            panelView.SuspendLayout();
            // The previous view is disposed before the new one takes the single cell.
            foreach (Control old in panelView.Controls)
                old.Dispose();
            panelView.Controls.Clear();
            view.Dock = DockStyle.Fill;
            panelView.Controls.Add(view, 0, 0);
            panelView.ResumeLayout();
            CurrentView = view;
            // Skipped while the handle is missing, which keeps the constructor's first view from
            // showing the window early.
            if (IsHandleCreated)
                ShowWindow();
        }

        /// <summary>Disposed once closed, so that the dialog leaves Link's events.</summary>
        private void ShowDialog(Form dialog)
        {
            // Modal with this form as owner. Disposal follows whatever the dialog's result.
            using (dialog)
                dialog.ShowDialog(this);
        }

        private ucAccount NewAccountView()
        {
            ucAccount account = new ucAccount();
            // Sign-out and change of user both clear the stored user and return to the welcome
            // view.
            account.SignOutClick += (s, e) => SignOut();
            account.ChangeUserClick += (s, e) => SignOut();
            return account;
        }

        private void SignOut()
        {
            // A fresh User drops the in-memory credentials, and CleanUserInfo clears the stored
            // ones.
            Link.User = new wiz_User();
            Database.CleanUserInfo();
            ShowView(new ucWelcome());
        }

        private void UserAuthenticated(bool authenticated)
        {
            // Link raises this on a worker thread, so the call is posted to the UI thread first.
            if (InvokeRequired)
                BeginInvoke(new Link.DelegateUserAuthenticated(UserAuthenticated), authenticated);
            else if (authenticated && CurrentView is ucWelcome)
                ShowView(NewAccountView());
        }

        private void SubscriptionsReceived(object[] subscriptions)
        {
            if (InvokeRequired)
            {
                // The array is wrapped in its own object[] so BeginInvoke passes it as one
                // argument instead of spreading its items as separate parameters.
                BeginInvoke(new Link.DelegateSubscriptionsReceived(SubscriptionsReceived), new object[] { subscriptions });
                return;
            }
            ucSubscription subscription = new ucSubscription(subscriptions);
            // Choosing a plan fetches a sign-in address and opens it in the browser.
            subscription.SubscriptionClick += (s, e) => Link.Request_GetAutoLoginToken();
            ShowView(subscription);
        }

        private void EntryPanelReceived(MessageActivity entryPanel)
        {
            // A null entry panel from a failed request is passed to ucEntryPanel unchanged.
            if (InvokeRequired)
                BeginInvoke(new Link.DelegateEntryPanelReceived(EntryPanelReceived), entryPanel);
            else
                ShowView(new ucEntryPanel(entryPanel));
        }

        private void ShowMessage(string message, ucDialog.DialogType dialogType, object[] parameters, ucDialog.ButtonClickEventHandler handler)
        {
            if (InvokeRequired)
            {
                // Posted rather than sent, so the calling view or worker thread is not blocked.
                BeginInvoke(new Link.DelegateShowMessage(ShowMessage), message, dialogType, parameters, handler);
                return;
            }
            // Added to the form itself rather than to the panel, so it covers the current view
            // without replacing it.
            ucDialog dialog = new ucDialog(StringResources.geral_ApplicationTitle, message, dialogType, parameters) { Dock = DockStyle.Fill };
            // Handlers run in the order they were added, so the dialog is removed and disposed
            // before the caller's handler runs.
            dialog.ButtonClick += (result, values) =>
            {
                Controls.Remove(dialog);
                dialog.Dispose();
            };
            if (handler != null)
                dialog.ButtonClick += handler;
            Controls.Add(dialog);
            // Brought to the front so it stays above the panel and any earlier dialog.
            dialog.BringToFront();
        }
    }
}
