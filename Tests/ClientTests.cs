using System;
using System.Collections.Generic;
using System.Windows.Forms;
using norlero.View.Full;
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
    }
}
