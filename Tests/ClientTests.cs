using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using norlero.View.Full;
using norlero.WizardLibrary;
using Xunit;

namespace norlero.Tests
{
    /// <summary>The client's main window as Program.Main starts it in "hidden" mode (needs a display: the Test target runs under Xvfb).</summary>
    public class ClientTests
    {
        [Fact]
        public void EachScreenOfTheTrayMenuIsShownInTheMainWindow()
        {
            var screens = new Dictionary<string, Type>
            {
                { StringResources.geral_Account, typeof(ucWelcome) },
                { "Preferences", typeof(ucPreferences) },
                { StringResources.mainPanel_FindFiles, typeof(ucFindFiles) },
                { "Send help request", typeof(ucSendHelpRequest) },
                { "Subscription", typeof(ucSubscription) },
                { "Entry panel", typeof(ucEntryPanel) },
                { StringResources.mainPanel_CheckProtection, typeof(ucCheckProtection) },
                { "About", typeof(ucAbout) },
            };
            Link.User = new wiz_User();
            using (var main = new frmMain("hidden"))
            {
                main.Visible = true;
                Assert.False(main.Visible);
                Assert.IsType<ucWelcome>(main.CurrentView);
                foreach (ToolStripItem item in main.MenuItems)
                {
                    if (screens.TryGetValue(item.Text, out Type screen))
                    {
                        item.PerformClick();
                        Assert.IsType(screen, main.CurrentView);
                        Assert.True(main.Visible);
                        screens.Remove(item.Text);
                    }
                }
                Assert.Empty(screens);
            }
        }

        [Fact]
        public void CreateAccountAndBackSwitchTheSignInViewWhileItsEmailBoxHasTheFocus()
        {
            Link.User = new wiz_User();
            using (var main = new frmMain("full"))
            {
                main.Show();
                var welcome = Assert.IsType<ucWelcome>(main.CurrentView);
                var tabs = (TabControl)welcome.Controls.Find("tcMain", true).Single();
                welcome.Controls.Find("input_username", true).Single().Focus();
                Application.DoEvents();
                welcome.ActivateCreateAccount();
                Application.DoEvents();
                Assert.Equal("tpCreateAccount", Assert.Single(tabs.TabPages.Cast<TabPage>()).Name);
                welcome.ActivateSignIn();
                Application.DoEvents();
                Assert.Equal("tpSignIn", Assert.Single(tabs.TabPages.Cast<TabPage>()).Name);
            }
        }

        [Fact]
        public void SignInAnswersStillReachTheirHandlersAfterACustomerAuthentication()
        {
            Link.User = new wiz_User();
            using (var main = new frmMain("hidden"))
            {
                main.Visible = true;
                ClosingMessageBoxes(main, () => main.MenuItems.Cast<ToolStripItem>().Single(i => i.Text == "Customer authentication").PerformClick(), () => true);
                var answered = new ManualResetEvent(false);
                Link.DelegateUserAuthenticated authenticated = ok => answered.Set();
                Link.OnUserAuthenticated += authenticated;
                Link.RequestUser_Authentication("ana@example.org", Security.EncryptMD5("wrong"), 0);
                Assert.True(answered.WaitOne(10000));
                Link.OnUserAuthenticated -= authenticated;
            }
        }

        /// <summary>
        /// Runs action while a timer closes every other window that opens, and returns their titles. Mono opens no
        /// address (Process.Start of a URL fails here), so Link's OpenPage shows its failure message instead.
        /// </summary>
        private static List<string> ClosingMessageBoxes(frmMain main, Action action, Func<bool> done)
        {
            var texts = new List<string>();
            using (var closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != main).ToArray())
                    {
                        texts.Add(form.Text);
                        form.BeginInvoke(new Action(form.Close));
                    }
                };
                closer.Start();
                action();
                for (int i = 0; i < 100 && !(done() && texts.Count > 0); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            return texts;
        }
    }
}
