using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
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
    
        /// <summary>Sends request and returns what its event handed on, as handler shapes it.</summary>
        internal static object Answer<D>(Func<Action<object>, D> handler, Action<D> subscribe, Action<D> unsubscribe, Action request)
        {
            var answer = new BlockingCollection<object>();
            D received = handler(answer.Add);
            subscribe(received);
            try
            {
                request();
                Assert.True(answer.TryTake(out object value, 10000), "no answer from Link");
                return value;
            }
            finally
            {
                unsubscribe(received);
            }
        }

        private int SignUp(string name, string email)
        {
            Link.RequestCustomerCreateAccount(name, email, Security.EncryptMD5("secret1"), "");
            int clientId = (int)Next();
            Link.RequestUser_Authentication(email, Security.EncryptMD5("secret1"), 0);
            Assert.Equal(true, Next());
            return clientId;
        }

        [Fact]
        public void HelpRequestIsStoredAndUsesATicketAndABadDateIsRefused()
        {
            SignUp("Rita Costa", "rita@example.org");
            Func<int, object> send = month => Answer<Link.DelegateSendHelpRequestReceived>(add => (ok, code) => add(Tuple.Create(ok, code)),
                d => Link.OnSendHelpRequestReceived += d, d => Link.OnSendHelpRequestReceived -= d,
                () => Link.Request_SendHelpRequest("Phone call", DateTime.Today.Year + 1, month, 5, 10, 30, "UTC", "The printer stopped."));
            Func<object> contract = () => Answer<Link.DelegateContractStatusReceived>(add => status => add(status.Key),
                d => Link.OnContractStatusReceived += d, d => Link.OnContractStatusReceived -= d, Link.RequestContractStatus);

            Assert.Equal(1, contract());
            Assert.Equal(Tuple.Create(false, -2), send(13));
            Assert.Equal(Tuple.Create(true, 1), send(1));
            Assert.Equal(2, contract());
        }

        [Fact]
        public void TechnicianSignsACustomerInOnlyWithTheRightCredentials()
        {
            string clientId = SignUp("Loja Sol", "sol@example.org").ToString();
            string technician = Security.ComputeMD5Hash("technician");
            Assert.Equal(Tuple.Create(0, false), Answer<Link.DelegateAgentAuthentication>(add => (id, ok) => add(Tuple.Create(id, ok)),
                d => Link.OnAgentAuthenticated += d, d => Link.OnAgentAuthenticated -= d, () => Link.RequestAgentAuthentication("technician", Security.ComputeMD5Hash("guess"))));
            Assert.Equal(Tuple.Create(1, true), Answer<Link.DelegateAgentAuthentication>(add => (id, ok) => add(Tuple.Create(id, ok)),
                d => Link.OnAgentAuthenticated += d, d => Link.OnAgentAuthenticated -= d, () => Link.RequestAgentAuthentication("technician", technician)));
            Assert.Equal("Loja Sol", Answer<Link.DelegateClientInfoReceived>(add => (valid, client) => add(valid ? client.ClientName : null),
                d => Link.OnClientInfoReceived += d, d => Link.OnClientInfoReceived -= d, () => Link.RequestUser_GetClientInfoById(clientId)));

            Func<string, object> signIn = password => Answer<Link.DelegateUserAuthenticationByAgentField>(add => (done, message) => add(done),
                d => Link.OnUserAuthenticationByAgentField += d, d => Link.OnUserAuthenticationByAgentField -= d,
                () => Link.RequestUser_AuthenticationByAgentField("technician", password, clientId, "joao@example.org"));
            Assert.Equal(false, signIn(Security.ComputeMD5Hash("guess")));
            Assert.Equal(false, Next());
            Assert.Equal("sol@example.org", Link.User.Username);
            Assert.Equal(true, signIn(technician));
            Assert.Equal(true, Next());
            Assert.Equal("joao@example.org", Link.User.Username);
            Assert.Equal(clientId, Link.User.ClientID);
        }

        [Fact]
        public void AccountPanelGetsTheUsersProductsAndTheLanguages()
        {
            int clientId = SignUp("Nuno Reis", "nuno@example.org");
            var products = (List<wiz_Product>)Answer<Link.DelegateUserRelatedProductsReceived>(add => list => add(list),
                d => Link.OnUserRelatedProductsReceived += d, d => Link.OnUserRelatedProductsReceived -= d, Link.RequestUser_GetRelatedProducts);
            Assert.Equal(new[] { clientId }, products.Select(p => p.ClientId));
            var languages = (Dictionary<string, string>)Answer<Link.DelegateSupportedLanguagesRequested>(add => list => add(list),
                d => Link.OnSupportedLanguagesReceived += d, d => Link.OnSupportedLanguagesReceived -= d, Link.RequestUser_GetSupportedLanguages);
            Assert.Equal("English", languages["en"]);
        }
    }
}
