/*
 * A WinForms user control that shows and edits the application's preferences: proxy settings,
 * startup and stay-connected options, culture, language, font size, text-to-speech, a monitored
 * background service, and a grid of collectors whose active flag can be saved. The constructor
 * loads each setting from Database and Link. The SelectionChangeCommitted, CheckedChanged and
 * Click handlers write changes back through Database and notify Link. Several loaders detach a
 * control's handler before setting its value and reattach it afterwards, so that programmatic
 * changes do not run save or service-install logic. Static Link events can arrive on other threads
 * and are marshalled to the UI thread with Invoke, and messages to the user go out through the
 * static OnShowMessage event, with a callback for YesNo answers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Newtonsoft.Json;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Service;


namespace norlero.View.Full
{
    public partial class ucPreferences : UserControl
    {
        /// <summary>
        /// Name passed to ServiceManagement for every status query, install, start and uninstall of
        /// the monitoring service.
        /// </summary>
        internal const string monitoringServiceName = "norleroService";
        /// <summary>
        /// Static, so every instance raises it through the same subscriber list. The
        /// null-conditional invoke drops messages when nobody listens. YesNo callbacks receive the
        /// DialogResult and the parameters array passed with the message.
        /// </summary>
        public static event Link.DelegateShowMessage OnShowMessage;

        /// <summary>
        /// Attaches three handlers to static Link events. Because the events are static, Link keeps
        /// a reference to this control until UnSubscribeSystemEvents runs, which Dispose does.
        /// </summary>
        public void SubscribeSystemEvents()
        {
            Link.OnStayConnectedChange += new Link.DelegateStayConnectedChange(handle_stayconnected_change);
            Link.OnSupportedLanguagesReceived += new Link.DelegateSupportedLanguagesRequested(OnSupportedLanguagesReceivedHandler);
            Link.OnUserIsFreemium += new Link.DelegateUserIsFreemium(handle_isFreemium);
        }

        /// <summary>
        /// Removing with a new delegate instance works because delegate equality compares target
        /// and method, and removing a handler that is not attached has no effect.
        /// </summary>
        public void UnSubscribeSystemEvents()
        {
            Link.OnStayConnectedChange -= new Link.DelegateStayConnectedChange(handle_stayconnected_change);
            Link.OnSupportedLanguagesReceived -= new Link.DelegateSupportedLanguagesRequested(OnSupportedLanguagesReceivedHandler);
            Link.OnUserIsFreemium -= new Link.DelegateUserIsFreemium(handle_isFreemium);
        }

        /// <summary>
        /// Starts as true and changes only when handle_isFreemium receives Link's answer to
        /// RequestUserIsFreemium.
        /// </summary>
        private bool isFreemiumClient = true;


        /// <summary>
        /// Order matters here. InitializeComponent must create the controls before LayoutConfig and
        /// the loaders touch them, and the events are subscribed before the Link requests so that
        /// their later answers (supported languages, freemium) reach a handler.
        /// </summary>
        public ucPreferences()
        {
            InitializeComponent();
            Link.LayoutConfig(this);
            SubscribeSystemEvents();
            LoadProxySettings();
            FillCultures();
            FillLanguages();
            GetCurrentFontSize();
            FillTextToSpeechParameter();
            Link.RequestUserIsFreemium();
            
            // Detaching first stops MonitoringServiceStatusReport's write to Checked from calling
            // checkBox1_CheckedChanged, which would try to install or uninstall the service.
            checkBoxMonitoringAtivated.CheckedChanged -= new EventHandler(checkBox1_CheckedChanged);
            MonitoringServiceStatusReport();
            checkBoxMonitoringAtivated.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);

            // The grid is filled even though its tab is removed right after, so the collectors
            // page is hidden while its rows stay loaded.
            PopulateCollectorsGrid();
            tcPreferences.TabPages.Remove(this.tpCollectorsManagement);
        }

        /// <summary>
        /// Delegate used to run PopulateCollectorsGrid again on the grid's owning thread.
        /// </summary>
        internal delegate void PopulateCollectorsGridCallback();
        /// <summary>
        /// Rebuilds the grid with one row per collector from Database.GetDataCollectors, in column
        /// order id, active, name. SaveCollectorsChanges reads cells 0 and 1 by position, so this
        /// order must be kept. When called off the UI thread, it blocks on Invoke and runs again on
        /// the UI thread.
        /// </summary>
        private void PopulateCollectorsGrid()
        {
            if (this.dataGridViewCollectors.InvokeRequired)
            {
                this.dataGridViewCollectors.Invoke(new PopulateCollectorsGridCallback(this.PopulateCollectorsGrid));
            }
            else
            {
                var collectors = Database.GetDataCollectors();
                // By the time a marshalled call runs, the grid may already be disposed, and then
                // nothing is written.
                if (!dataGridViewCollectors.IsDisposed)
                {
                    dataGridViewCollectors.Rows.Clear();

                    foreach (var collector in collectors)
                    {
                        dataGridViewCollectors.Rows.Add(new object[] {
                    collector.Value.Id,
                    collector.Value.ActiveUser,
                    collector.Value.Name
                });
                    }

                    collectors.Clear();
                    collectors = null;
                }
            }

        }

        /// <summary>
        /// Load runs after the constructor, so proxy settings are read a second time here.
        /// StayConnected is set without detaching the handler: if the stored value differs from the
        /// box, checkBoxStayConnected_CheckedChanged runs and connects or disconnects.
        /// </summary>
        private void ucPreferences_Load(object sender, EventArgs e)
        {
            LoadProxySettings();
            checkBoxStayConnected.Checked = Link.User.StayConnected;
        }

        /// <summary>
        /// Fills the proxy fields from stored parameters. The password is decrypted here, the
        /// mirror of Security.Encrypt in btnChangeProxySettings_Click. Flags count as checked only
        /// when stored as "Y"; any other value reads as unchecked.
        /// </summary>
        private void LoadProxySettings()
        {
            tbAddress.Text = Database.GetParameter("proxy_address").Value;
            tbPort.Text = Database.GetParameter("proxy_port").Value;
            tbUsername.Text = Database.GetParameter("proxy_username").Value;
            tbPassword.Text = Security.Decrypt(Database.GetParameter("proxy_password").Value);
            tbDomain.Text = Database.GetParameter("proxy_domain").Value;
            cbBypassOnLocal.Checked = Database.GetParameter("proxy_bypassOnLocal").Value == "Y";
            ckbStartupWithWindows.Checked = Database.GetParameter("preferences_startupWithWindows").Value == "Y";
            // Authentication counts as active when any of domain, username or password is
            // non-empty; for example, a stored username alone enables all three fields. Setting
            // Checked next raises the checkbox handler, which calls ActivateAuthenticationFields
            // again with the same value, so the fields end in the same state.
            ActivateAuthenticationFields(!String.IsNullOrEmpty(tbDomain.Text) || !String.IsNullOrEmpty(tbUsername.Text) || !String.IsNullOrEmpty(tbPassword.Text));
            cbActivateProxyAuthentication.Checked = !String.IsNullOrEmpty(tbDomain.Text) || !String.IsNullOrEmpty(tbUsername.Text) || !String.IsNullOrEmpty(tbPassword.Text);
        }

        private void LoadAdministratorSettings()
        {
            string strUsername = string.Empty;
            string strPassword = string.Empty;
            string strCurrentPassword = string.Empty;
            
            try
            {
                Database.GetAdministratorSettings(out strUsername, out strPassword, out strCurrentPassword);
            }
            catch (Exception ex)
            {
                // Errors are logged as events with the class and method name as prefix, not
                // rethrown; the other handlers log the same way.
                Database.InsertEvent("ucPreferences.LoadAdministratorSettings: " + ex.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// Unchecking clears domain, username and password in the boxes, so a save made afterwards
        /// stores empty credentials.
        /// </summary>
        private void cbActivateProxyAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            ActivateAuthenticationFields(this.cbActivateProxyAuthentication.Checked);
        }

        /// <summary>
        /// Writes all proxy fields in one call, with the password encrypted before storage and the
        /// port passed as raw text. The confirmation is shown with no callback.
        /// </summary>
        private void btnChangeProxySettings_Click(object sender, EventArgs e)
        {
            Database.SaveProxySettings(tbAddress.Text, tbPort.Text, tbUsername.Text, Security.Encrypt(tbPassword.Text), tbDomain.Text, cbBypassOnLocal.Checked);
            OnShowMessage?.Invoke("Done", ucDialog.DialogType.Information, null, null);
        }

        /// <summary>
        /// Enables or greys out the credential labels and boxes together. Disabling also empties
        /// the three boxes, so the previous values are lost from the form, not just hidden.
        /// </summary>
        private void ActivateAuthenticationFields(bool activate) //Credentials
        {
            lblDomain.Enabled = activate;
            lblUsername.Enabled = activate;
            lblPassword.Enabled = activate;
            tbDomain.Enabled = activate;
            tbUsername.Enabled = activate;
            tbPassword.Enabled = activate;
            lblDomain.ForeColor = activate ? Link.defaultFontColor : Color.Gray;
            lblUsername.ForeColor = activate ? Link.defaultFontColor : Color.Gray;
            lblPassword.ForeColor = activate ? Link.defaultFontColor : Color.Gray;

            if (!activate)
            {
                tbDomain.Text = string.Empty;
                tbUsername.Text = string.Empty;
                tbPassword.Text = string.Empty;
            }
        }

        /// <summary>
        /// The stored flag is "Y" only when PutInUserStartUp returns true; the checkbox state
        /// itself is not what gets stored.
        /// </summary>
        private void ckbStartupWithWindows_CheckedChanged(object sender, EventArgs e)
        {
            var result = Misc.PutInUserStartUp(
                        startup: ckbStartupWithWindows.Checked,
                        lnkName: StringResources.geral_ApplicationTitle + ".lnk",
                        description: StringResources.geral_ApplicationTitle,
                        execName: Application.ExecutablePath
                    );

            Database.SaveParameter(new KeyValuePair<string, string>("preferences_startupWithWindows", result ? "Y" : "N"));
        }

        /// <summary>
        /// Saves the preference through Link.User.SaveInfo, then connects or stops at once. While
        /// handle_stayconnected_change updates the box, this handler is detached, so a change
        /// announced by Link does not cause a second connect or stop.
        /// </summary>
        private void checkBoxStayConnected_CheckedChanged(object sender, EventArgs e)
        {
            Link.User.StayConnected = checkBoxStayConnected.Checked;
            Link.User.SaveInfo();

            if (checkBoxStayConnected.Checked)
                Link.Connect(0);
            else
                Link.StopConnection();
        }


        // Socket events

        /// <summary>
        /// Notifies the representative view that the stayConnected property has changed.
        /// </summary>
        protected void handle_stayconnected_change(bool stayConnected)
        {
            // Link events may be raised off the UI thread. Invoke runs this method again on the
            // control's thread and waits for it, and the return keeps the body from running twice.
            if (checkBoxStayConnected.InvokeRequired)
            {
                Link.DelegateStayConnectedChange m = new Link.DelegateStayConnectedChange(handle_stayconnected_change);
                checkBoxStayConnected.Invoke(m, new object[] { stayConnected });
                return;
            }

            // Without detaching, setting Checked would save the user and call Connect or
            // StopConnection again.
            checkBoxStayConnected.CheckedChanged -= new EventHandler(checkBoxStayConnected_CheckedChanged);
            checkBoxStayConnected.Checked = stayConnected;
            checkBoxStayConnected.CheckedChanged += new EventHandler(checkBoxStayConnected_CheckedChanged);
        }

        /// <summary>
        /// Receives the languages that FillLanguages requested, fills the combo and caches them as
        /// JSON under "languages", so the next FillLanguages reads them locally without a request.
        /// </summary>
        protected void OnSupportedLanguagesReceivedHandler(Dictionary<string, string> languages)
        {
            if (this.cbLanguages.InvokeRequired)
            {
                Link.DelegateSupportedLanguagesRequested m = new Link.DelegateSupportedLanguagesRequested(OnSupportedLanguagesReceivedHandler);
                checkBoxStayConnected.Invoke(m, new object[] { languages });
                return;
            }

            this.FillLanguages(languages);

            // If serialization fails, an empty string is stored, which FillLanguages treats as
            // missing, so it requests the list again.
            Database.SaveParameter(new KeyValuePair<string, string>("languages", SerializeLanguages(languages)));
        }

        /// <summary>
        /// Marshalled to the UI thread like the other Link handlers before the flag is updated.
        /// </summary>
        protected void handle_isFreemium(bool isFreemium)
        {
            if (checkBoxStayConnected.InvokeRequired)
            {
                Link.DelegateUserIsFreemium m = new Link.DelegateUserIsFreemium(handle_isFreemium);
                checkBoxStayConnected.Invoke(m, new object[] { isFreemium });
                return;
            }

            this.isFreemiumClient = isFreemium;
        }

        /// <summary>
        /// SelectedValue holds the LCID bound in FillCultures and is turned back into a
        /// CultureInfo. The culture is stored locally and sent to the server with the current name
        /// and language, then the user is asked to restart. A Yes reaches RestartApplication with
        /// null parameters, so the restart is not elevated.
        /// </summary>
        private void cbCultures_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                var culture = System.Globalization.CultureInfo.GetCultureInfo(Convert.ToInt32(cbCultures.SelectedValue));
                Link.User.Culture = culture.ToString();
                Database.SetUserCulture(culture);

                Link.RequestUser_Update(Link.User.Name, culture.ToString(), Link.User.Language, String.Empty, String.Empty);
                OnShowMessage?.Invoke(StringResources.culture_RestartApplication, ucDialog.DialogType.YesNo, null, this.RestartApplication);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ucPreferences.cbCultures_SelectionChangeCommitted: " + ex.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// Dialog callback shared by the culture change and the administrator prompt. If
        /// parameters[0] is given, it must be a bool that tells Link whether to restart with
        /// administrator rights; the admin prompt passes { true }. Any answer other than Yes does
        /// nothing.
        /// </summary>
        private void RestartApplication(DialogResult result, object[] parameters)
        {
            if (result == DialogResult.Yes)
            {
                bool isRunningAsAdministrator = false;
                
                if (parameters != null && parameters.Length > 0)
                {
                    isRunningAsAdministrator = (bool)parameters[0];
                }
                
                Link.RestartApplication(target: "full", timeout: 5, isRunningAsAdministrator: isRunningAsAdministrator);
            }
        }

        /// <summary>
        /// Binds the combo to three fixed cultures as LCID/display-name pairs. Items are cleared
        /// and Sorted is turned off before DataSource is set, because a data-bound ComboBox cannot
        /// be sorted and the designer sets Sorted to true. The stored culture is then selected by
        /// its LCID.
        /// </summary>
        private void FillCultures()
        {
            this.cbCultures.SelectionChangeCommitted -= new EventHandler(this.cbCultures_SelectionChangeCommitted);

            this.cbCultures.Items.Clear();
            this.cbCultures.Sorted = false;

            BindingSource source = new BindingSource();
            var cultures = new List<KeyValuePair<int, String>>()
            {
                new KeyValuePair<int, String>(System.Globalization.CultureInfo.GetCultureInfo("pt-PT").LCID, System.Globalization.CultureInfo.GetCultureInfo("pt-PT").DisplayName),
                new KeyValuePair<int, String>(System.Globalization.CultureInfo.GetCultureInfo("en-US").LCID, System.Globalization.CultureInfo.GetCultureInfo("en-US").DisplayName),
                new KeyValuePair<int, String>(System.Globalization.CultureInfo.GetCultureInfo("es-ES").LCID, System.Globalization.CultureInfo.GetCultureInfo("es-ES").DisplayName),
            };
            source.DataSource = cultures;
            this.cbCultures.DataSource = source;
            this.cbCultures.ValueMember = "Key";
            this.cbCultures.DisplayMember = "Value";

            this.cbCultures.SelectedValue = Database.GetUserCulture(Thread.CurrentThread.CurrentCulture).LCID;

            this.cbCultures.SelectionChangeCommitted += new EventHandler(this.cbCultures_SelectionChangeCommitted);
        }

        /// <summary>
        /// Uses the JSON list cached in the "languages" parameter. If that is empty or whitespace,
        /// it asks Link for the list and returns, leaving the combo unfilled until
        /// OnSupportedLanguagesReceivedHandler runs.
        /// </summary>
        private void FillLanguages()
        {
            // Load Languages stored locally
            KeyValuePair<string, string> s = Database.GetParameter("languages");

            if(String.IsNullOrWhiteSpace(s.Value))
            {
                // Should use API.
                Link.RequestUser_GetSupportedLanguages();
                return;
            }

            // If the JSON is bad, UnserializeLanguages sends the request itself and returns an
            // empty dictionary, which the overload ignores.
            Dictionary<string, string> languages = UnserializeLanguages(s.Value);
            this.FillLanguages(languages);
        }

        /// <summary>
        /// FontSizeOption is converted to its integer value and used as the combo index, so the
        /// enum order must match the four designer items. An index outside them throws, and index 1
        /// is selected instead.
        /// </summary>
        private void GetCurrentFontSize()
        {
            try
            {
                cbFontSize.SelectedIndex = Convert.ToInt32(Link.FontSizeOption);
            }
            catch (Exception)
            {
                // If there is a problem retrieving the option, selects the default one.
                cbFontSize.SelectedIndex = 1;
            }
            
        }

        /// <summary>
        /// Returns the dictionary as a JSON object string, or an empty string if serialization
        /// throws.
        /// </summary>
        private static string SerializeLanguages(Dictionary<string, string> dicLanguages)
        {
            string strResult = string.Empty;
            
            try
            {
                strResult = JsonConvert.SerializeObject(dicLanguages);

            }
            catch (Exception)
            {
                // Do nothing. There will be default values for languages on WebAPI.
            }

            return strResult;
        }

        /// <summary>
        /// Returns the parsed dictionary. If parsing throws, it starts a fresh request to Link and
        /// returns an empty dictionary, so the caller fills nothing for now.
        /// </summary>
        private static Dictionary<string, string> UnserializeLanguages(string strLanguages)
        {
            Dictionary<string, string> languages = new Dictionary<string, string>();
            
            try
            {
                languages = JsonConvert.DeserializeObject<Dictionary<string, string>>(strLanguages);
            }
            catch (Exception)
            {
                // If problem unserializing, gets languages from service.
                Link.RequestUser_GetSupportedLanguages();
            }
            
            return languages;
        }

        /// <summary>
        /// Null or empty input is ignored, so an empty answer never wipes the current list. Keys
        /// are bound as values and dictionary values as display text, and the stored user language
        /// is then selected by key. cbLanguages_SelectionChangeCommitted stores that key.
        /// </summary>
        private void FillLanguages(Dictionary<string, string> languages)
        {
            if(languages != null && languages.Count > 0)
            {
                this.cbLanguages.SelectionChangeCommitted -= new EventHandler(this.cbLanguages_SelectionChangeCommitted);

                this.cbLanguages.Items.Clear();
                this.cbLanguages.Sorted = false;

                BindingSource source = new BindingSource();
            
                source.DataSource = languages;
                this.cbLanguages.DataSource = source;
                this.cbLanguages.ValueMember = "Key";
                this.cbLanguages.DisplayMember = "Value";

                this.cbLanguages.SelectedValue = Database.GetUserLanguage();
                this.cbLanguages.SelectionChangeCommitted += new EventHandler(this.cbLanguages_SelectionChangeCommitted);
            }
        }

        private ServiceState GetMonitoringServiceStatus()
        {
            return ServiceManagement.GetServiceStatus(monitoringServiceName);
        }

        /// <summary>
        /// Maps the current state to at most one action. With installService true, a missing
        /// service (NotFound, or Unknown and not installed) is installed and started. With
        /// installService false, only a Running service is uninstalled. A Stopped service is
        /// started whatever the flag is. Pending and paused states do nothing, and failures are
        /// logged.
        /// </summary>
        private void MonitoringServiceManagement(bool installService)
        {
            var state = GetMonitoringServiceStatus();

            try
            {
                switch (state)
                {
                    case ServiceState.Unknown:
                        if (!ServiceManagement.ServiceIsInstalled(monitoringServiceName) && installService)
                        {
                            // The service executable is expected in the application base path; the
                            // NotFound case uses the same path.
                            ServiceManagement.InstallAndStart(monitoringServiceName, monitoringServiceName, Misc.GetApplicationBasePath() + "norlero.service.exe");
                        }
                        break;
                    case ServiceState.NotFound:
                        if (installService)
                        {
                            ServiceManagement.InstallAndStart(monitoringServiceName, monitoringServiceName, Misc.GetApplicationBasePath() + "norlero.service.exe");
                        }
                        break;
                    case ServiceState.Stopped:
                        ServiceManagement.StartService(monitoringServiceName);
                        break;
                    case ServiceState.StartPending:
                        break;
                    case ServiceState.StopPending:
                        break;
                    case ServiceState.Running:
                        if (!installService)
                        {
                            ServiceManagement.Uninstall(monitoringServiceName);
                        }
                        break;
                    case ServiceState.ContinuePending:
                        break;
                    case ServiceState.PausePending:
                        break;
                    case ServiceState.Paused:
                        break;
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ucPreferences.MonitoringServiceManagement: " + ex.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// Changing a service needs administrator rights. With them, the service is changed and its
        /// status redrawn with this handler detached, because MonitoringServiceStatusReport resets
        /// Checked from the real state. Without them, the user is asked to restart with { true },
        /// so a Yes restarts elevated; the box keeps the user's change until the next timer tick
        /// resets it.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (Misc.IsRunningInAdministratorMode())
            {
                checkBoxMonitoringAtivated.CheckedChanged -= new EventHandler(checkBox1_CheckedChanged);
                MonitoringServiceManagement(checkBoxMonitoringAtivated.Checked);
                MonitoringServiceStatusReport();
                checkBoxMonitoringAtivated.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            }
            else
            {
                OnShowMessage?.Invoke(StringResources.geral_NotAdminUser, ucDialog.DialogType.YesNo, new object[] { true }, this.RestartApplication);
            }
        }

        /// <summary>
        /// Reads the state once and sets the checkbox to whether the service is Running. It picks
        /// an icon key from imageListServiceStatus: ok for Running, warning for the pending and
        /// paused states, and x-mark for Unknown, NotFound, Stopped and any other value. Callers
        /// must detach checkBox1_CheckedChanged around this call.
        /// </summary>
        private void MonitoringServiceStatusReport()
        {
            ServiceState state = GetMonitoringServiceStatus();

            try
            {
                checkBoxMonitoringAtivated.Checked = state == ServiceState.Running || state == ServiceState.Running;

                switch (state)
                {
                    case ServiceState.Unknown:
                        linkLabelMonitoringServiceStatus.ImageKey = "x-mark-3-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusUnknown;
                        break;
                    case ServiceState.NotFound:
                        linkLabelMonitoringServiceStatus.ImageKey = "x-mark-3-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusNotFound;
                        break;
                    case ServiceState.Stopped:
                        linkLabelMonitoringServiceStatus.ImageKey = "x-mark-3-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusStopped;
                        break;
                    case ServiceState.StartPending:
                        linkLabelMonitoringServiceStatus.ImageKey = "warning-4-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusStartPending;
                        break;
                    case ServiceState.StopPending:
                        linkLabelMonitoringServiceStatus.ImageKey = "warning-4-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusStopPending;
                        break;
                    case ServiceState.Running:
                        linkLabelMonitoringServiceStatus.ImageKey = "ok-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusRunning;
                        break;
                    case ServiceState.ContinuePending:
                        linkLabelMonitoringServiceStatus.ImageKey = "warning-4-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusContinuePending;
                        break;
                    case ServiceState.PausePending:
                        linkLabelMonitoringServiceStatus.ImageKey = "warning-4-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusPausePending;
                        break;
                    case ServiceState.Paused:
                        linkLabelMonitoringServiceStatus.ImageKey = "warning-4-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusPaused;
                        break;
                    default:
                        linkLabelMonitoringServiceStatus.ImageKey = "x-mark-3-32.ico";
                        lblMonitoringServiceStatus.Text = StringResources.service_StatusPrefix + StringResources.service_StatusUnknown;
                        break;
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ucPreferences.MonitoringServiceStatusReport: " + ex.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// Saving starts only after the user answers the YesNo dialog, and SaveThresholds is the
        /// callback.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            OnShowMessage?.Invoke(
                StringResources.message_Thresholds_WantToSave,
                ucDialog.DialogType.YesNo,
                null,
                this.SaveThresholds);
        }

        /// <summary>
        /// On Yes, saves the grid's changes. On failure, the grid is reloaded from the database so
        /// it shows what is actually stored, and then an error is shown.
        /// </summary>
        private void SaveThresholds(DialogResult result, object[] parameters)
        {
            // Changes confirmed
            if (result == DialogResult.Yes)
            {
                if (SaveCollectorsChanges())
                {
                    // Emite messagem de confirmação
                    OnShowMessage?.Invoke(
                        StringResources.message_Thresholds_SaveSuccess,
                        ucDialog.DialogType.Information, null, null);
                }
                else
                {
                    this.PopulateCollectorsGrid();
                    OnShowMessage?.Invoke(
                        StringResources.message_Thresholds_SaveFail,
                        ucDialog.DialogType.Error, null, null);
                }
            }
        }

        /// <summary>
        /// SaveCollectorsChanges
        /// </summary>
        private bool SaveCollectorsChanges()
        {
            // Starts as true, so an empty grid or one with no changed rows counts as success.
            bool executed = true;

            if (dataGridViewCollectors.Rows.Count > 0)
            {
                // A fresh read from the database is the baseline for finding which rows the user
                // toggled.
                var dictCollectors = Database.GetDataCollectors();

                foreach (DataGridViewRow row in dataGridViewCollectors.Rows)
                {
                    // Cells are read by position, with 0 as id and 1 as active. Convert.ToInt32
                    // turns both a bool true and the column's TrueValue "1" into 1, so either
                    // counts as active.
                    int collectorId = Convert.ToInt32(row.Cells[0].Value);
                    bool active = Convert.ToInt32(row.Cells[1].Value) == 1;

                    // Rows with an id of 0 or less are skipped.
                    if (collectorId > 0)
                    {
                        var collector = new wiz_Collector();
                        // The new wiz_Collector is replaced by TryGetValue's out value. Only ids
                        // that exist in the database and match the row are updated.
                        if (dictCollectors.TryGetValue(collectorId, out collector)
                            && collector.Id > 0
                            && collector.Id == collectorId)
                        {
                            // Only rows whose active flag changed are written. For example, a
                            // collector stored as inactive and ticked in the grid is saved as
                            // active and then started.
                            if (collector.ActiveUser != active)
                            {
                                collector.ActiveUser = active;
                                executed = Database.SetThresholdActiveUser(collector.Id, collector.ActiveUser);

                                // Stop or Start runs right after the write. The loop then ends at
                                // the first write that returned false, so the rows after it are
                                // not saved.
                                if(!collector.ActiveUser)
                                    collector.Stop();
                                else
                                    collector.Start();


                                if (!executed)
                                    break;
                            }
                        }
                    }
                }
            }

            // This is true if no row changed: saving with nothing changed fails nothing.
            return executed;

        }

        /// <summary>
        /// Passes the link text to Process.Start, which opens it with the shell's default handler.
        /// </summary>
        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process.Start(e.LinkText);
        }

        /// <summary>
        /// Runs every 3000 ms, the interval set in the designer. The handler is detached so the
        /// refreshed Checked value does not install or uninstall the service.
        /// </summary>
        private void timerServiceStatusUpdater_Tick(object sender, EventArgs e)
        {
            checkBoxMonitoringAtivated.CheckedChanged -= new EventHandler(checkBox1_CheckedChanged);
            MonitoringServiceStatusReport();
            checkBoxMonitoringAtivated.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
        }

        private void btnChangeAdministratorSettings_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Stores the selected language key locally and sends it to the server with the current
        /// culture. It then checks speaker availability if text-to-speech is on. Unlike a culture
        /// change, this asks for no restart. Errors, including a null SelectedValue, are logged.
        /// </summary>
        private void cbLanguages_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Link.User.Language = cbLanguages.SelectedValue.ToString();
                Database.SetUserLanguage(Link.User.Language);

                Link.RequestUser_Update(Link.User.Name, Link.User.Culture, Link.User.Language, String.Empty, String.Empty);
                this.CheckSpeakerAvailability();
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ucPreferences.cbLanguages_SelectionChangeCommitted: " + ex.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// Casts the index straight to FontSizeOptions, the inverse of GetCurrentFontSize, and then
        /// applies the layout to this control again.
        /// </summary>
        private void cbFontSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Link.FontSizeOption = (Link.FontSizeOptions)cbFontSize.SelectedIndex;

            Link.LayoutConfig(this);
        }

        /// <summary>
        /// Reads the current setting without raising the change handler, which would save it again
        /// and notify Link.
        /// </summary>
        private void FillTextToSpeechParameter()
        {
            this.checkBoxEnableTextToSpeech.CheckedChanged -= new EventHandler(this.checkBoxEnableTextToSpeech_CheckedChanged);
            this.checkBoxEnableTextToSpeech.Checked = Link.TextToSpeechIsEnabled();
            this.checkBoxEnableTextToSpeech.CheckedChanged += new EventHandler(this.checkBoxEnableTextToSpeech_CheckedChanged);
        }

        
        private void SaveTextToSpeechParameter()
        {
            // bool.ToString stores "True" or "False" under "texttospeech".
            Database.SaveParameter(new KeyValuePair<string, string>("texttospeech", this.checkBoxEnableTextToSpeech.Checked.ToString()));
        }

        /// <summary>
        /// Saves first, then notifies Link of the new state.
        /// </summary>
        private void checkBoxEnableTextToSpeech_CheckedChanged(object sender, EventArgs e)
        {
            this.SaveTextToSpeechParameter();

            Link.TextToSpeechChangedNotification(this.checkBoxEnableTextToSpeech.Checked);
        }

        /// <summary>
        /// Called after a language change, and checks speakers only while text-to-speech is
        /// enabled.
        /// </summary>
        private void CheckSpeakerAvailability()
        {
            if (this.checkBoxEnableTextToSpeech.Checked)
            {
                Link.CheckSpeakerAvailability();
            }
        }
    }
}
