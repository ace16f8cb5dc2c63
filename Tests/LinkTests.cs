using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using norlero.WizardLibrary;
using Xunit;

namespace norlero.Tests
{
    /// <summary>Link against the stand-in support server, as the client's views drive it.</summary>
    public class LinkTests : IDisposable
    {
        private readonly Process server;
        private readonly BlockingCollection<object> answers = new BlockingCollection<object>();
        private readonly Link.DelegateUserAuthenticated authenticated;
        private readonly Link.DelegateAccountCreated created;
        private readonly Link.DelegateChangePassword changed;

        public LinkTests()
        {
            server = LicenceRequestTests.StartSupportServer(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), out int port);
            Properties.Settings.Default.Endpoint = $"http://127.0.0.1:{port}/";
            authenticated = ok => answers.Add(ok);
            created = (clientId, name, username, password) => answers.Add(clientId);
            changed = result => answers.Add(result);
            Link.OnUserAuthenticated += authenticated;
            Link.OnAccountCreated += created;
            Link.OnChangePassword += changed;
        }

        public void Dispose()
        {
            Link.OnUserAuthenticated -= authenticated;
            Link.OnAccountCreated -= created;
            Link.OnChangePassword -= changed;
            if (!server.HasExited)
                server.Kill();
        }

        private object Next()
        {
            Assert.True(answers.TryTake(out object answer, 10000), "no answer from Link");
            return answer;
        }

        /// <summary>Connects and returns the state that OnConnectionChange gave.</summary>
        private static string Connect(int retries)
        {
            string state = null;
            Link.DelegateConnectionChange connection = s => state = s;
            Link.OnConnectionChange += connection;
            Link.Connect(retries);
            Link.OnConnectionChange -= connection;
            return state;
        }

        [Fact]
        public void AccountIsCreatedSignedInAndItsPasswordChanged()
        {
            Assert.Equal(StringResources.connection_Connected, Connect(0));
            Assert.True(Link.IsConnected);

            string password = Security.EncryptMD5("secret1");
            Link.RequestCustomerCreateAccount("Ana Lima", "ana@example.org", password, "");
            Assert.True((int)Next() > 0);
            Link.RequestCustomerCreateAccount("Ana Again", "ANA@example.org", password, "");
            Assert.Equal(-1, Next());
            Link.RequestCustomerCreateAccount("Rui", "rui@example.org", password, "NO-SUCH-CODE");
            Assert.Equal(-2, Next());

            Link.RequestUser_Authentication("ana@example.org", Security.EncryptMD5("wrong"), 0);
            Assert.Equal(false, Next());
            Assert.False(Link.User.IsAuthenticated);
            Link.RequestUser_Authentication("ana@example.org", password, 0);
            Assert.Equal(true, Next());
            Assert.True(Link.User.IsAuthenticated);
            Assert.Equal("Ana Lima", Link.User.ClientName);
            Assert.Equal("freemium", Link.User.ProductType);

            Link.RequestUserPasswordChange(Security.EncryptMD5("wrong"), Security.EncryptMD5("secret2"));
            Assert.Equal(0, Next());
            Link.RequestUserPasswordChange(password, Security.EncryptMD5("secret2"));
            Assert.Equal(1, Next());
            Assert.Equal(Security.EncryptMD5("secret2"), Link.User.Password);
            Link.LoadUserInfo();
            Assert.Equal("ana@example.org", Link.User.Username);
            Assert.Equal(Security.EncryptMD5("secret2"), Link.User.Password);
        }

        [Fact]
        public void NoServerLeavesLinkDisconnectedAndSaysSo()
        {
            server.Kill();
            server.WaitForExit();
            Assert.Equal(StringResources.connection_Disconnected, Connect(1));
            Assert.False(Link.IsConnected);
            Link.RequestUser_Authentication("ana@example.org", Security.EncryptMD5("secret1"), 0);
            Assert.Equal(false, Next());
        }
    }
}
