using System;
using System.Linq;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Serialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace norlero.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void StoresAnEventAndADialogMessageAndReadsThemBack()
        {
            string marker = Guid.NewGuid().ToString();
            Database.UpdateUserInfo("ana@example.org", "104", "Basic", "pw", "7", 3, "Ana", false, true, "freemium", "1", "Acme", "en");

            Assert.True(Database.InsertEvent("event " + marker, "ana@example.org"));
            int localId = Database.InsertDialogMessage(3, "ana@example.org", new wiz_Message { message = "hello " + marker, conversationID = 11, message_type = wiz_Message.MessageType.Chat });

            Assert.Contains(Database.GetEvents(), e => e.message == "event " + marker);
            wiz_Message stored = Database.GetMessage(localId);
            Assert.Equal("hello " + marker, stored.message);
            Assert.Equal(11, stored.conversationID);
            Assert.Equal(wiz_Message.MessageType.Chat, stored.message_type);
        }

        [Fact]
        public void ShowWelcomeReadsBackAsItWasSet()
        {
            Link.User = new wiz_User();
            Database.CleanUserInfo();
            Database.UpdateShowWelcome(false);
            Link.LoadUserInfo();
            Assert.False(Link.User.ShowWelcome);
            Database.UpdateShowWelcome(true);
            Link.LoadUserInfo();
            Assert.True(Link.User.ShowWelcome);
        }
    }
}
