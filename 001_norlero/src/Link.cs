/*
 * Keeps all traffic with the support server and the local user state in static members. Request
 * posts one object as JSON and parses the reply. Send runs Request on a thread-pool thread and
 * hands a callback the reply, or an empty JObject when Request failed. Each callback reads the
 * reply's fields with fallback values and raises its event on that worker thread. SignedIn is the
 * one place where a server reply overwrites User and saves it through Database. Only Connect and
 * Disconnect set IsConnected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using norlero.View.Full;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Bot;
using norlero.WizardLibrary.Service;
using norlero.WizardLibrary.Speech;

namespace norlero
{
    /// <summary>
    /// The connection to the support server named by the Endpoint setting. Each Request* posts its
    /// values as JSON to Endpoint + "link/" + operation on a worker thread and raises its On* event
    /// with what the answer carries; subscribers marshal to the UI thread themselves.
    /// </summary>
    public static class Link
    {
        #region delegates & events
        /// <summary>
        /// No event of this class has this type; frmMain uses it to marshal the views'
        /// OnShowMessage calls back to the UI thread.
        /// </summary>
        public delegate void DelegateShowMessage(string message, ucDialog.DialogType dialogType, object[] parameters, ucDialog.ButtonClickEventHandler handler);
        public delegate void DelegateConnectionChange(string state);
        public delegate void DelegateUserAuthenticated(bool authenticated);
        public delegate void DelegateAccountCreated(int clientId, string sName, string sUsername, string sPassword);
        public delegate void DelegateChangePassword(int iChanged);
        public delegate void DelegateAvailableTicketsNumberReceived(int ticketsNumber);
        public delegate void DelegateContractStatusReceived(KeyValuePair<int, string> contract);
        public delegate void DelegateUserGetPartnerDynamicInfo(string partnerInfo);
        public delegate void DelegateUserRelatedProductsReceived(List<wiz_Product> products);
        public delegate void DelegateStayConnectedChange(bool stayConnected);
        public delegate void DelegateSupportedLanguagesRequested(Dictionary<string, string> languages);
        public delegate void DelegateUserIsFreemium(bool isFreemium);
        public delegate void DelegateSupportTypesReceived(Dictionary<string, string> supportTypes);
        public delegate void DelegateSendHelpRequestReceived(bool success, int errorCode);
        public delegate void DelegateAgentAuthentication(int agentId, bool authenticated);
        public delegate void DelegateClientInfoReceived(bool validClient, wiz_User client);
        public delegate void DelegateUserAuthenticationByAgentField(bool done, string message);
        public delegate void DelegateSubscriptionsReceived(object[] subscriptions);
        public delegate void DelegateEntryPanelReceived(MessageActivity entryPanel);

        public static event DelegateConnectionChange OnConnectionChange;
        public static event DelegateUserAuthenticated OnUserAuthenticated;
        public static event DelegateAccountCreated OnAccountCreated;
        public static event DelegateChangePassword OnChangePassword;
        public static event DelegateAvailableTicketsNumberReceived OnAvailableTicketsNumberReceived;
        public static event DelegateContractStatusReceived OnContractStatusReceived;
        public static event DelegateUserGetPartnerDynamicInfo OnUserGetPartnerDynamicInfo;
        public static event DelegateUserRelatedProductsReceived OnUserRelatedProductsReceived;
        public static event DelegateStayConnectedChange OnStayConnectedChange;
        public static event DelegateSupportedLanguagesRequested OnSupportedLanguagesReceived;
        public static event DelegateUserIsFreemium OnUserIsFreemium;
        public static event DelegateSupportTypesReceived OnSupportTypesReceived;
        public static event DelegateSendHelpRequestReceived OnSendHelpRequestReceived;
        public static event DelegateAgentAuthentication OnAgentAuthenticated;
        public static event DelegateClientInfoReceived OnClientInfoReceived;
        public static event DelegateUserAuthenticationByAgentField OnUserAuthenticationByAgentField;
        public static event DelegateSubscriptionsReceived OnSubscriptionsReceived;
        public static event DelegateEntryPanelReceived OnEntryPanelReceived;
        #endregion

        public enum FontSizeOptions { Small, Normal, Large, ExtraLarge }

        /// <summary>
        /// LoadUserInfo and frmMain's sign-out replace this object outright, while SignedIn fills
        /// it in place. Code holding an earlier reference does not see a replacement.
        /// </summary>
        public static wiz_User User = new wiz_User();

        /// <summary>
        /// Read by LayoutConfig each time a control is laid out.
        /// </summary>
        public static Color defaultFontColor = SystemColors.ControlText;

        public static bool IsConnected { get; private set; }

        public static bool IsDisconnected => !IsConnected;

        /// <summary>
        /// Stored as the "fontsize" parameter; Normal when none is stored.
        /// </summary>
        public static FontSizeOptions FontSizeOption
        {
            // Any value that fails TryParse falls back to Normal, including a missing value. The
            // setter stores the enum name, such as "Large".
            get { return Enum.TryParse(Database.GetParameter("fontsize").Value, out FontSizeOptions option) ? option : FontSizeOptions.Normal; }
            set { Database.SaveParameter(new KeyValuePair<string, string>("fontsize", value.ToString())); }
        }

        #region connection
        /// <summary>
        /// Reaches the server, trying again up to retries times, and raises OnConnectionChange with
        /// the resulting state. A refused or missing server leaves IsConnected false.
        /// </summary>
        public static void Connect(int retries)
        {
            // Reset first, so a run of failed attempts reports Disconnected even after an earlier
            // success.
            IsConnected = false;
            // retries counts extra attempts. Connect(0) tries once, and Connect(2) tries up to
            // three times, stopping at the first reply whose "connected" is true. Each attempt
            // blocks the calling thread.
            for (int i = 0; i <= retries && !IsConnected; i++)
            {
                JObject answer = Request("connect", new { deviceId = Misc.GetDeviceUniqueID(), username = User.Username });
                // A failed Request (null) and a missing or false "connected" field both count as
                // not connected.
                IsConnected = (bool?)answer?["connected"] ?? false;
            }
            // Raised once per call, on the caller's thread, with the localized state text.
            OnConnectionChange?.Invoke(IsConnected ? StringResources.connection_Connected : StringResources.connection_Disconnected);
        }

        public static void Disconnect()
        {
            IsConnected = false;
            OnConnectionChange?.Invoke(StringResources.connection_Disconnected);
        }

        public static void StopConnection()
        {
            Disconnect();
        }

        /// <summary>
        /// Synchronous. On any failure it logs the operation name with the message and returns
        /// null, so callers must handle null.
        /// </summary>
        private static JObject Request(string operation, object values)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = Database.GetProxyFromSettings();
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    // The endpoint is trimmed and given one trailing slash so the relative part is
                    // appended rather than replacing its last segment. For example, an Endpoint of
                    // "host/api" or "host/api/" both lead to "host/api/link/signin". Without the
                    // slash, "api" would be replaced.
                    Uri address = new Uri(new Uri(Properties.Settings.Default.Endpoint.TrimEnd('/') + "/"), "link/" + operation);
                    // A reply that is not a JSON object makes Parse throw, which also lands in the
                    // catch and yields null.
                    return JObject.Parse(client.UploadString(address, JsonConvert.SerializeObject(values)));
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Link." + operation + ": " + ex.Message, "wizard", "me", true);
                return null;
            }
        }

        /// <summary>
        /// Sends on a worker thread; a failed request hands an empty answer on.
        /// </summary>
        private static void Send(string operation, object values, Action<JObject> answered)
        {
            // Each call is queued independently, so replies to two requests can arrive in either
            // order.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    // The empty JObject makes the callbacks' indexers return null, so their ??
                    // fallbacks apply. A callback that throws, for example on a field of an
                    // unexpected type, is logged below and its event is not raised.
                    answered(Request(operation, values) ?? new JObject());
                }
                catch (Exception ex)
                {
                    Database.InsertEvent("Link." + operation + ": " + ex.Message, "wizard", "me", true);
                }
            });
        }
        #endregion

        #region user
        public static void LoadUserInfo()
        {
            // Empty and false defaults are handed by ref to Database, which fills them from the
            // stored UserInfo row.
            string username = "", productID = "", productName = "", password = "", clientID = "", clientName = "", name = "", productType = "", userID = "", deviceId = "", language = "";
            int roomID = 0;
            bool showWelcome = false, stayConnected = false;
            Database.LoadUserInfo(ref username, ref productID, ref productName, ref password, ref clientID, ref clientName, ref roomID, ref name, ref showWelcome, ref stayConnected, ref productType, ref userID, ref deviceId, ref language);
            // IsAuthenticated is carried over from the previous object, because the database holds
            // no such field. Culture is not stored and is recomputed from CurrentCulture.
            User = new wiz_User { Username = username, ProductID = productID, ProductName = productName, Password = password, ClientID = clientID, ClientName = clientName, RoomID = roomID,
                Name = name, ShowWelcome = showWelcome, StayConnected = stayConnected, ProductType = productType, UserID = userID, Language = language, Culture = CurrentCulture().Name, IsAuthenticated = User.IsAuthenticated };
            OnStayConnectedChange?.Invoke(stayConnected);
        }

        private static bool SignedIn(JObject answer, string password)
        {
            // Only a JSON object under "user" counts as a successful sign-in.
            bool authenticated = answer["user"] is JObject;
            if (authenticated)
            {
                // PopulateObject overwrites only the properties present in the reply; the rest
                // keep their current values.
                JsonConvert.PopulateObject(answer["user"].ToString(), User);
                // A null password leaves the value already held or sent back by the server.
                if (password != null)
                    User.Password = password;
                User.SaveInfo();
            }
            // Set after PopulateObject, so a field of this name in the reply cannot decide it.
            User.IsAuthenticated = authenticated;
            return authenticated;
        }

        public static void RequestUser_Authentication(string username, string password, int clientId)
        {
            // The typed password is passed on, so that it is the one kept in User and saved.
            Send("signin", new { username, password, clientId }, answer => OnUserAuthenticated?.Invoke(SignedIn(answer, password)));
        }

        public static void RequestCustomerCreateAccount(string name, string email, string password, string redeemCode)
        {
            // clientId falls back to 0. The e-mail is handed on as the event's username argument.
            Send("createaccount", new { name, email, password, redeemCode }, answer =>
                OnAccountCreated?.Invoke((int?)answer["clientId"] ?? 0, name, email, password));
        }

        public static void RequestUserPasswordChange(string oldPassword, string newPassword)
        {
            Send("changepassword", new { username = User.Username, oldPassword, newPassword }, answer =>
            {
                // A missing result becomes -3. Only 1 updates and saves the local password; every
                // other code is passed to the handler unchanged.
                int changed = (int?)answer["result"] ?? -3;
                if (changed == 1)
                {
                    User.Password = newPassword;
                    User.SaveInfo();
                }
                OnChangePassword?.Invoke(changed);
            });
        }

        public static void RequestUser_Update(string name, string culture, string language, string base64Picture, string pictureMimeType)
        {
            // The reply is ignored and no event is raised.
            Send("updateuser", new { userId = User.UserID, name, culture, language, base64Picture, pictureMimeType }, answer => { });
        }

        public static void RequestUser_GetRelatedProducts()
        {
            // Sends the stored credentials. On failure the handler gets an empty list, never null.
            Send("relatedproducts", new { username = User.Username, password = User.Password }, answer =>
                OnUserRelatedProductsReceived?.Invoke(answer["products"]?.ToObject<List<wiz_Product>>() ?? new List<wiz_Product>()));
        }

        public static void RequestContractStatus()
        {
            Send("contractstatus", new { clientId = User.ClientID }, answer =>
            {
                // One reply raises both events, with the contract status before the ticket count.
                OnContractStatusReceived?.Invoke(new KeyValuePair<int, string>((int?)answer["status"] ?? 0, (string)answer["text"] ?? ""));
                OnAvailableTicketsNumberReceived?.Invoke((int?)answer["tickets"] ?? 0);
            });
        }

        public static void RequestUser_GetPartnerDynamicInfo()
        {
            Send("partnerinfo", new { clientId = User.ClientID }, answer => OnUserGetPartnerDynamicInfo?.Invoke((string)answer["html"] ?? ""));
        }

        public static void RequestUserIsFreemium()
        {
            Send("isfreemium", new { clientId = User.ClientID }, answer => OnUserIsFreemium?.Invoke((bool?)answer["freemium"] ?? false));
        }

        public static void RequestUser_GetSupportedLanguages()
        {
            Send("languages", new { }, answer =>
                OnSupportedLanguagesReceived?.Invoke(answer["languages"]?.ToObject<Dictionary<string, string>>() ?? new Dictionary<string, string>()));
        }

        public static void RequestUser_GetSubscriptions()
        {
            Send("subscriptions", new { clientId = User.ClientID }, answer =>
                OnSubscriptionsReceived?.Invoke(answer["plans"]?.ToObject<object[]>() ?? new object[0]));
        }

        public static void RequestUser_GetEntryPanel()
        {
            // The handler receives null when the request failed or the reply has no "activity".
            Send("entrypanel", new { clientId = User.ClientID }, answer => OnEntryPanelReceived?.Invoke(answer["activity"]?.ToObject<MessageActivity>()));
        }

        public static void Request_GetAutoLoginToken()
        {
            // A missing "url" reaches OpenPage as null. The resulting failure is logged and shown
            // there.
            Send("autologintoken", new { username = User.Username, password = User.Password }, answer => OpenPage((string)answer["url"]));
        }

        /// <summary>
        /// Called from a Send callback, this runs on a worker thread, including the error dialog.
        /// </summary>
        private static void OpenPage(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Link.OpenPage: " + ex.Message, "wizard", "me", true);
                Misc.ShowDialog_Error(StringResources.geral_ApplicationTitle, StringResources.message_CustomerPortalAccessFail);
            }
        }
        #endregion

        #region support
        public static void Request_GetSupportTypes()
        {
            Send("supporttypes", new { }, answer =>
                OnSupportTypesReceived?.Invoke(answer["types"]?.ToObject<Dictionary<string, string>>() ?? new Dictionary<string, string>()));
        }

        public static void Request_SendHelpRequest(string type, int year, int month, int day, int hour, int minute, string timeZoneId, string description)
        {
            // Date and time go as separate parts with the zone id. errorCode falls back to -1.
            Send("helprequest", new { clientId = User.ClientID, userId = User.UserID, type, year, month, day, hour, minute, timeZoneId, description }, answer =>
                OnSendHelpRequestReceived?.Invoke((bool?)answer["success"] ?? false, (int?)answer["errorCode"] ?? -1));
        }

        public static void RequestAgentAuthentication(string username, string password)
        {
            // agentId falls back to 0 and authenticated to false.
            Send("agentsignin", new { username, password }, answer =>
                OnAgentAuthenticated?.Invoke((int?)answer["agentId"] ?? 0, (bool?)answer["authenticated"] ?? false));
        }

        public static void RequestUser_GetClientInfoById(string clientId)
        {
            Send("clientinfo", new { clientId }, answer =>
            {
                // Anything other than a JSON object under "client" yields false with a null user.
                JObject client = answer["client"] as JObject;
                OnClientInfoReceived?.Invoke(client != null, client?.ToObject<wiz_User>());
            });
        }

        /// <summary>
        /// A technician signs the user with the given e-mail in to the client; the server creates
        /// the user there when it does not exist yet.
        /// </summary>
        public static void RequestUser_AuthenticationByAgentField(string agentUsername, string agentPassword, string clientId, string email)
        {
            // A null password keeps the technician's credentials out of User.Password.
            Send("signinbyagent", new { agentUsername, agentPassword, clientId, email }, answer =>
            {
                bool done = SignedIn(answer, null);
                // The specific result is raised before the general sign-in event, so both kinds of
                // listener react to one reply.
                OnUserAuthenticationByAgentField?.Invoke(done, (string)answer["message"] ?? "");
                OnUserAuthenticated?.Invoke(done);
            });
        }

        /// <summary>
        /// The notification is read at once: its owner may dispose it before the send. Once the
        /// server has stored it, it is marked as sent.
        /// </summary>
        public static void Request_RegisterNotification(wiz_Notification notification)
        {
            // The id is copied before queuing, since the notification may be gone when the reply
            // arrives.
            long id = notification.Id;
            Send("notification", new { deviceId = Misc.GetDeviceUniqueID(), notification = JObject.FromObject(notification) }, answer =>
            {
                // Only an explicit true marks the notification sent. A failed request or any other
                // value leaves it unsent for a later attempt.
                if ((bool?)answer["stored"] == true)
                    Database.MarkNotificationAsSent(id);
            });
        }

        /// <summary>
        /// Marks the chosen button on the stored message and opens the button's address when it
        /// is a link.
        /// </summary>
        public static void HeroCardPerformSelectedAction(CardAction action, int conversationID, int localID)
        {
            // Runs on the caller's thread. The choice is recorded before any page is opened.
            Database.UpdateBotMessage(conversationID, localID, action);
            // Every other action type is only recorded.
            if (action.Type == "openUrl")
                OpenPage(action.Value?.ToString());
        }
        #endregion

        #region interface
        /// <summary>
        /// Applies the chosen font size and the default font colour; child controls inherit both.
        /// </summary>
        public static void LayoutConfig(Control control)
        {
            // Indexed by the enum's position: Small 0 gives 8 pt, Normal 1 gives 9, Large 2 gives
            // 11 and ExtraLarge 3 gives 13. The family and style are kept.
            float[] sizes = { 8f, 9f, 11f, 13f };
            control.Font = new Font(control.Font.FontFamily, sizes[(int)FontSizeOption], control.Font.Style);
            control.ForeColor = defaultFontColor;
        }

        public static CultureInfo CurrentCulture()
        {
            // Program sets the UI thread's culture from this at start, and the speech check uses
            // it to pick a voice.
            return Database.GetUserCulture(CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Starts the program again with target as its start mode, as administrator when asked,
        /// waits up to timeout seconds for it to come up and ends this instance.
        /// </summary>
        public static void RestartApplication(string target, int timeout, bool isRunningAsAdministrator)
        {
            try
            {
                // target is the only argument and is read by Program as the start mode. Shell
                // execution is needed for the "runas" verb.
                ProcessStartInfo info = new ProcessStartInfo(Application.ExecutablePath, target) { UseShellExecute = true };
                if (isRunningAsAdministrator)
                    info.Verb = "runas";
                // timeout is in seconds: 5 waits up to 5000 ms for the new instance to become
                // idle. The wait is skipped when Start returns no process.
                Process.Start(info)?.WaitForInputIdle(timeout * 1000);
                // When Start throws, for example because elevation was declined, Exit is never
                // reached and this instance keeps running.
                Application.Exit();
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Link.RestartApplication: " + ex.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// The chosen image becomes userpicture.png beside the account page and is sent to the
        /// server.
        /// </summary>
        public static void SelectUserPicture()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = StringResources.geral_SelectUserPicture, Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
            {
                // A cancelled dialog or a failed thumbnail gives null, and nothing is saved or
                // sent.
                Image picture = dialog.ShowDialog() == DialogResult.OK ? Thumbnail.CreateThumbnail(dialog.FileName, Thumbnail.Thumbnailsize.sz48x48) : null;
                if (picture != null)
                {
                    // The same file is overwritten on every selection.
                    string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "View", "Minimal", "userpicture.png");
                    picture.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                    // The bytes are read back from the saved PNG, so the server receives the
                    // thumbnail rather than the original file. The reply is ignored.
                    RequestUser_Update(User.Name, User.Culture, User.Language, Convert.ToBase64String(File.ReadAllBytes(path)), "image/png");
                }
            }
        }

        public static bool TextToSpeechIsEnabled()
        {
            // Compares with "True", the text of bool.ToString(). The comparison is case-sensitive,
            // and a missing value counts as disabled.
            return Database.GetParameter("texttospeech").Value == true.ToString();
        }

        public static void TextToSpeechChangedNotification(bool enabled)
        {
            // Turning speech off needs no check.
            if (enabled)
                CheckSpeakerAvailability();
        }

        /// <summary>
        /// Tells the user when no installed voice speaks the current culture.
        /// </summary>
        public static void CheckSpeakerAvailability()
        {
            try
            {
                // Errors, for example from the speech library, are only logged and no dialog
                // appears.
                if (!SpeakerAvailable())
                    Misc.ShowDialog_Error(StringResources.geral_ApplicationTitle, StringResources.geral_Unavailable + ": " + CurrentCulture().DisplayName);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Link.CheckSpeakerAvailability: " + ex.Message, "wizard", "me", true);
            }
        }

        private static bool SpeakerAvailable()
        {
            // The speech object is disposed right after its availability is read.
            using (wiz_Speech speech = new wiz_Speech { Culture = CurrentCulture() })
                return speech.SpeakerAvailable;
        }
        #endregion
    }
}
