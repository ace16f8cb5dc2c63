using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using norlero.View.Full;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Bot;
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
                ClosingMessageBoxes(main, () => Click(main, "Customer authentication"), () => true);
                Assert.Equal(false, SignInAnswer("ana@example.org", Security.EncryptMD5("wrong")));
            }
        }

        [Fact]
        public void SignInTakesThePasswordTrimmedAsCreateAccountStoredIt()
        {
            Process server = SignedIn("Casa Luz", "luz@example.org", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            try
            {
                Link.User = new wiz_User();
                Database.CleanUserInfo();
                using (var main = new frmMain("full"))
                {
                    main.Show();
                    var welcome = Assert.IsType<ucWelcome>(main.CurrentView);
                    welcome.Controls.Find("input_username", true).Single().Text = "luz@example.org";
                    welcome.Controls.Find("input_password", true).Single().Text = " secret1 ";
                    ((Button)welcome.Controls.Find("btnSignIn", true).Single()).PerformClick();
                    HandleMessagesUntil(() => main.CurrentView is ucAccount);
                    Assert.IsType<ucAccount>(main.CurrentView);
                }
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void AccountViewShowsThePartnerTabWhenTheClientHasPartnerInfo()
        {
            string dataFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Process server = SignedIn("Casa Mar", "mar@example.org", dataFile);
            server.Kill();
            server.WaitForExit();
            JObject data = JObject.Parse(File.ReadAllText(dataFile));
            data["clients"].Last["partnerInfo"] = "<p>Partner</p>";
            File.WriteAllText(dataFile, data.ToString());
            server = LicenceRequestTests.StartSupportServer(dataFile, out int port);
            Properties.Settings.Default.Endpoint = $"http://127.0.0.1:{port}/";
            try
            {
                using (var main = new frmMain("hidden"))
                {
                    main.Visible = true;
                    var tabs = (TabControl)Shown<ucAccount>(main, StringResources.geral_Account).Controls.Find("metroTabControl1", true).Single();
                    HandleMessagesUntil(() => tabs.TabPages.ContainsKey("tpPartnerDynamicInfo"));
                    Assert.True(tabs.TabPages.ContainsKey("tpPartnerDynamicInfo"));
                }
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void FoundFilesKeepTheirPlainPathAndEveryBoxTakesTheLayout()
        {
            string file = Path.Combine(Path.GetTempPath(), "found file.txt");
            var fileBox = new ucFileBox(new Uri(file).AbsoluteUri, DateTime.Now, DateTime.Now);
            Assert.Equal(file, fileBox.CompleteFileName);
            float layoutSize = new ucFileBox().Font.Size;
            Assert.Equal(layoutSize, fileBox.Font.Size);
            Assert.Equal(layoutSize, new ucSecurityBox(file, "Antivirus").Font.Size);
        }

        /// <summary>Starts the stand-in with dataFile, creates an account there and signs it in through Link (a failed sign-in stops the stand-in).</summary>
        private static Process SignedIn(string name, string email, string dataFile)
        {
            Process server = LicenceRequestTests.StartSupportServer(dataFile, out int port);
            Properties.Settings.Default.Endpoint = $"http://127.0.0.1:{port}/";
            try
            {
                LinkTests.Answer<Link.DelegateAccountCreated>(add => (clientId, n, u, p) => add(clientId),
                    d => Link.OnAccountCreated += d, d => Link.OnAccountCreated -= d, () => Link.RequestCustomerCreateAccount(name, email, Security.EncryptMD5("secret1"), ""));
                SignInAnswer(email, Security.EncryptMD5("secret1"));
                Assert.True(Link.User.IsAuthenticated);
                return server;
            }
            catch
            {
                server.Kill();
                throw;
            }
        }

        private static object SignInAnswer(string email, string password)
        {
            return LinkTests.Answer<Link.DelegateUserAuthenticated>(add => ok => add(ok),
                d => Link.OnUserAuthenticated += d, d => Link.OnUserAuthenticated -= d, () => Link.RequestUser_Authentication(email, password, 0));
        }

        private static void Click(frmMain main, string item)
        {
            main.MenuItems.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
        }

        /// <summary>Handles the window's messages until done, for ten seconds at most.</summary>
        private static void HandleMessagesUntil(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        /// <summary>Clicks the tray menu's item and waits, handling the window's messages, until the main window shows a T.</summary>
        private static T Shown<T>(frmMain main, string item) where T : Control
        {
            Click(main, item);
            HandleMessagesUntil(() => main.CurrentView is T);
            return Assert.IsType<T>(main.CurrentView);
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
                HandleMessagesUntil(() => done() && texts.Count > 0);
            }
            return texts;
        }

        [Fact]
        public void SubscriptionShowsThePlansOfferedToTheClientAndSubscribingOpensTheCustomerArea()
        {
            string dataFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Process server = SignedIn("Loja Sol", "sol@example.org", dataFile);
            try
            {
                using (var main = new frmMain("hidden"))
                {
                    main.Visible = true;
                    ucSubscription view = Shown<ucSubscription>(main, "Subscription");
                    var plans = (object[])typeof(ucSubscription).GetField("Subscriptions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                    Assert.Equal(new[] { "Business" }, plans.Select(p => (string)JObject.Parse(p.ToString())["Name"]));

                    Func<int> tokens = () => JObject.Parse(File.ReadAllText(dataFile))["tokens"].Count();
                    List<string> messages = ClosingMessageBoxes(main, view.SubscriptionClicked, () => tokens() == 1);
                    Assert.Equal(1, tokens());
                    Assert.Contains(StringResources.geral_ApplicationTitle, messages);
                }
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void EntryPanelShowsTheServersCardWhoseButtonOpensTheClientsPage()
        {
            Process server = SignedIn("Casa Rio", "rio@example.org", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            try
            {
                using (var main = new frmMain("hidden"))
                {
                    main.Visible = true;
                    ucEntryPanel view = Shown<ucEntryPanel>(main, "Entry panel");
                    Attachment attachment = Assert.Single(view.EntryPanel.Attachments);
                    Assert.Equal(HeroCard.ContentType, attachment.ContentType);
                    HeroCard card = JsonConvert.DeserializeObject<HeroCard>(attachment.Content.ToString());
                    Assert.Equal("Casa Rio", card.Title);
                    CardAction button = Assert.Single(card.Buttons);
                    Assert.Equal("openUrl", button.Type);
                    using (var client = new WebClient())
                        Assert.Contains("Casa Rio", client.DownloadString((string)button.Value));

                    List<string> messages = ClosingMessageBoxes(main, () => view.EntryPanelHeroCardButtonClick(JsonConvert.SerializeObject(button)), () => true);
                    Assert.Contains(StringResources.geral_ApplicationTitle, messages);
                }
            }
            finally
            {
                server.Kill();
            }
        }
    }
}
