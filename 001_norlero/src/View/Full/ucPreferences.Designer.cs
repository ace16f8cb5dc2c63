namespace norlero.View.Full
{
    partial class ucPreferences
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            UnSubscribeSystemEvents();
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPreferences));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tcPreferences = new System.Windows.Forms.TabControl();
            this.tpGeneralSettings = new System.Windows.Forms.TabPage();
            this.groupBoxOthers = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOthers = new System.Windows.Forms.TableLayoutPanel();
            this.ckbStartupWithWindows = new System.Windows.Forms.CheckBox();
            this.checkBoxStayConnected = new System.Windows.Forms.CheckBox();
            this.lblMonitoringServiceStatus = new System.Windows.Forms.Label();
            this.linkLabelMonitoringServiceStatus = new System.Windows.Forms.LinkLabel();
            this.imageListServiceStatus = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxMonitoringAtivated = new System.Windows.Forms.CheckBox();
            this.groupBoxInterface = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelInterface = new System.Windows.Forms.TableLayoutPanel();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.cbLanguages = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cbCultures = new System.Windows.Forms.ComboBox();
            this.lblCulture = new System.Windows.Forms.Label();
            this.cbFontSize = new System.Windows.Forms.ComboBox();
            this.checkBoxEnableTextToSpeech = new System.Windows.Forms.CheckBox();
            this.tpProxySettings = new System.Windows.Forms.TabPage();
            this.groupBoxProxy = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelProxy = new System.Windows.Forms.TableLayoutPanel();
            this.lblAddress = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.cbBypassOnLocal = new System.Windows.Forms.CheckBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.tbDomain = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.cbActivateProxyAuthentication = new System.Windows.Forms.CheckBox();
            this.panel1FooterProxy = new System.Windows.Forms.Panel();
            this.btnChangeProxySettings = new System.Windows.Forms.Button();
            this.tpCollectorsManagement = new System.Windows.Forms.TabPage();
            this.dataGridViewCollectors = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.active = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelFooterMonitoring = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.timerServiceStatusUpdater = new System.Windows.Forms.Timer(this.components);
            this.tcPreferences.SuspendLayout();
            this.tpGeneralSettings.SuspendLayout();
            this.groupBoxOthers.SuspendLayout();
            this.tableLayoutPanelOthers.SuspendLayout();
            this.groupBoxInterface.SuspendLayout();
            this.tableLayoutPanelInterface.SuspendLayout();
            this.tpProxySettings.SuspendLayout();
            this.groupBoxProxy.SuspendLayout();
            this.tableLayoutPanelProxy.SuspendLayout();
            this.panel1FooterProxy.SuspendLayout();
            this.tpCollectorsManagement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCollectors)).BeginInit();
            this.panelFooterMonitoring.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcPreferences
            // 
            this.tcPreferences.Controls.Add(this.tpGeneralSettings);
            this.tcPreferences.Controls.Add(this.tpProxySettings);
            this.tcPreferences.Controls.Add(this.tpCollectorsManagement);
            resources.ApplyResources(this.tcPreferences, "tcPreferences");
            this.tcPreferences.Name = "tcPreferences";
            this.tcPreferences.SelectedIndex = 0;
            // 
            // tpGeneralSettings
            // 
            this.tpGeneralSettings.BackColor = System.Drawing.Color.White;
            this.tpGeneralSettings.Controls.Add(this.groupBoxOthers);
            this.tpGeneralSettings.Controls.Add(this.groupBoxInterface);
            resources.ApplyResources(this.tpGeneralSettings, "tpGeneralSettings");
            this.tpGeneralSettings.Name = "tpGeneralSettings";
            // 
            // groupBoxOthers
            // 
            resources.ApplyResources(this.groupBoxOthers, "groupBoxOthers");
            this.groupBoxOthers.Controls.Add(this.tableLayoutPanelOthers);
            this.groupBoxOthers.Name = "groupBoxOthers";
            this.groupBoxOthers.TabStop = false;
            // 
            // tableLayoutPanelOthers
            // 
            resources.ApplyResources(this.tableLayoutPanelOthers, "tableLayoutPanelOthers");
            this.tableLayoutPanelOthers.Controls.Add(this.ckbStartupWithWindows, 0, 0);
            this.tableLayoutPanelOthers.Controls.Add(this.checkBoxStayConnected, 0, 1);
            this.tableLayoutPanelOthers.Controls.Add(this.lblMonitoringServiceStatus, 1, 3);
            this.tableLayoutPanelOthers.Controls.Add(this.linkLabelMonitoringServiceStatus, 0, 3);
            this.tableLayoutPanelOthers.Controls.Add(this.checkBoxMonitoringAtivated, 0, 2);
            this.tableLayoutPanelOthers.Name = "tableLayoutPanelOthers";
            // 
            // ckbStartupWithWindows
            // 
            resources.ApplyResources(this.ckbStartupWithWindows, "ckbStartupWithWindows");
            this.tableLayoutPanelOthers.SetColumnSpan(this.ckbStartupWithWindows, 2);
            this.ckbStartupWithWindows.Name = "ckbStartupWithWindows";
            this.ckbStartupWithWindows.CheckedChanged += new System.EventHandler(this.ckbStartupWithWindows_CheckedChanged);
            // 
            // checkBoxStayConnected
            // 
            resources.ApplyResources(this.checkBoxStayConnected, "checkBoxStayConnected");
            this.checkBoxStayConnected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanelOthers.SetColumnSpan(this.checkBoxStayConnected, 2);
            this.checkBoxStayConnected.ForeColor = System.Drawing.Color.Black;
            this.checkBoxStayConnected.Name = "checkBoxStayConnected";
            this.checkBoxStayConnected.UseVisualStyleBackColor = false;
            this.checkBoxStayConnected.CheckedChanged += new System.EventHandler(this.checkBoxStayConnected_CheckedChanged);
            // 
            // lblMonitoringServiceStatus
            // 
            resources.ApplyResources(this.lblMonitoringServiceStatus, "lblMonitoringServiceStatus");
            this.lblMonitoringServiceStatus.Name = "lblMonitoringServiceStatus";
            // 
            // linkLabelMonitoringServiceStatus
            // 
            resources.ApplyResources(this.linkLabelMonitoringServiceStatus, "linkLabelMonitoringServiceStatus");
            this.linkLabelMonitoringServiceStatus.ImageList = this.imageListServiceStatus;
            this.linkLabelMonitoringServiceStatus.Name = "linkLabelMonitoringServiceStatus";
            // 
            // imageListServiceStatus
            // 
            this.imageListServiceStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListServiceStatus.ImageStream")));
            this.imageListServiceStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListServiceStatus.Images.SetKeyName(0, "ok-32.ico");
            this.imageListServiceStatus.Images.SetKeyName(1, "warning-4-32.ico");
            this.imageListServiceStatus.Images.SetKeyName(2, "x-mark-3-32.ico");
            // 
            // checkBoxMonitoringAtivated
            // 
            resources.ApplyResources(this.checkBoxMonitoringAtivated, "checkBoxMonitoringAtivated");
            this.tableLayoutPanelOthers.SetColumnSpan(this.checkBoxMonitoringAtivated, 2);
            this.checkBoxMonitoringAtivated.Name = "checkBoxMonitoringAtivated";
            this.checkBoxMonitoringAtivated.UseVisualStyleBackColor = true;
            this.checkBoxMonitoringAtivated.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // groupBoxInterface
            // 
            resources.ApplyResources(this.groupBoxInterface, "groupBoxInterface");
            this.groupBoxInterface.Controls.Add(this.tableLayoutPanelInterface);
            this.groupBoxInterface.Name = "groupBoxInterface";
            this.groupBoxInterface.TabStop = false;
            // 
            // tableLayoutPanelInterface
            // 
            resources.ApplyResources(this.tableLayoutPanelInterface, "tableLayoutPanelInterface");
            this.tableLayoutPanelInterface.Controls.Add(this.lblFontSize, 0, 0);
            this.tableLayoutPanelInterface.Controls.Add(this.cbLanguages, 0, 5);
            this.tableLayoutPanelInterface.Controls.Add(this.lblLanguage, 0, 4);
            this.tableLayoutPanelInterface.Controls.Add(this.cbCultures, 0, 3);
            this.tableLayoutPanelInterface.Controls.Add(this.lblCulture, 0, 2);
            this.tableLayoutPanelInterface.Controls.Add(this.cbFontSize, 0, 1);
            this.tableLayoutPanelInterface.Controls.Add(this.checkBoxEnableTextToSpeech, 0, 6);
            this.tableLayoutPanelInterface.Name = "tableLayoutPanelInterface";
            // 
            // lblFontSize
            // 
            resources.ApplyResources(this.lblFontSize, "lblFontSize");
            this.lblFontSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFontSize.ForeColor = System.Drawing.Color.Black;
            this.lblFontSize.Name = "lblFontSize";
            // 
            // cbLanguages
            // 
            resources.ApplyResources(this.cbLanguages, "cbLanguages");
            this.cbLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguages.FormattingEnabled = true;
            this.cbLanguages.Name = "cbLanguages";
            this.cbLanguages.Sorted = true;
            this.cbLanguages.SelectionChangeCommitted += new System.EventHandler(this.cbLanguages_SelectionChangeCommitted);
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLanguage.ForeColor = System.Drawing.Color.Black;
            this.lblLanguage.Name = "lblLanguage";
            // 
            // cbCultures
            // 
            resources.ApplyResources(this.cbCultures, "cbCultures");
            this.cbCultures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCultures.FormattingEnabled = true;
            this.cbCultures.Name = "cbCultures";
            this.cbCultures.Sorted = true;
            this.cbCultures.SelectionChangeCommitted += new System.EventHandler(this.cbCultures_SelectionChangeCommitted);
            // 
            // lblCulture
            // 
            resources.ApplyResources(this.lblCulture, "lblCulture");
            this.lblCulture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCulture.ForeColor = System.Drawing.Color.Black;
            this.lblCulture.Name = "lblCulture";
            // 
            // cbFontSize
            // 
            resources.ApplyResources(this.cbFontSize, "cbFontSize");
            this.cbFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontSize.FormattingEnabled = true;
            this.cbFontSize.Items.AddRange(new object[] {
            resources.GetString("cbFontSize.Items"),
            resources.GetString("cbFontSize.Items1"),
            resources.GetString("cbFontSize.Items2"),
            resources.GetString("cbFontSize.Items3")});
            this.cbFontSize.Name = "cbFontSize";
            this.cbFontSize.SelectionChangeCommitted += new System.EventHandler(this.cbFontSize_SelectionChangeCommitted);
            // 
            // checkBoxEnableTextToSpeech
            // 
            resources.ApplyResources(this.checkBoxEnableTextToSpeech, "checkBoxEnableTextToSpeech");
            this.checkBoxEnableTextToSpeech.Name = "checkBoxEnableTextToSpeech";
            this.checkBoxEnableTextToSpeech.UseVisualStyleBackColor = true;
            this.checkBoxEnableTextToSpeech.CheckedChanged += new System.EventHandler(this.checkBoxEnableTextToSpeech_CheckedChanged);
            // 
            // tpProxySettings
            // 
            this.tpProxySettings.BackColor = System.Drawing.Color.White;
            this.tpProxySettings.Controls.Add(this.groupBoxProxy);
            this.tpProxySettings.Controls.Add(this.panel1FooterProxy);
            resources.ApplyResources(this.tpProxySettings, "tpProxySettings");
            this.tpProxySettings.Name = "tpProxySettings";
            // 
            // groupBoxProxy
            // 
            resources.ApplyResources(this.groupBoxProxy, "groupBoxProxy");
            this.groupBoxProxy.Controls.Add(this.tableLayoutPanelProxy);
            this.groupBoxProxy.Name = "groupBoxProxy";
            this.groupBoxProxy.TabStop = false;
            // 
            // tableLayoutPanelProxy
            // 
            resources.ApplyResources(this.tableLayoutPanelProxy, "tableLayoutPanelProxy");
            this.tableLayoutPanelProxy.Controls.Add(this.lblAddress, 0, 0);
            this.tableLayoutPanelProxy.Controls.Add(this.tbAddress, 1, 0);
            this.tableLayoutPanelProxy.Controls.Add(this.tbPassword, 1, 6);
            this.tableLayoutPanelProxy.Controls.Add(this.lblPassword, 0, 6);
            this.tableLayoutPanelProxy.Controls.Add(this.lblPort, 0, 1);
            this.tableLayoutPanelProxy.Controls.Add(this.cbBypassOnLocal, 1, 2);
            this.tableLayoutPanelProxy.Controls.Add(this.lblUsername, 0, 5);
            this.tableLayoutPanelProxy.Controls.Add(this.tbPort, 1, 1);
            this.tableLayoutPanelProxy.Controls.Add(this.tbDomain, 1, 4);
            this.tableLayoutPanelProxy.Controls.Add(this.lblDomain, 0, 4);
            this.tableLayoutPanelProxy.Controls.Add(this.tbUsername, 1, 5);
            this.tableLayoutPanelProxy.Controls.Add(this.cbActivateProxyAuthentication, 1, 3);
            this.tableLayoutPanelProxy.Name = "tableLayoutPanelProxy";
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblAddress.ForeColor = System.Drawing.Color.Black;
            this.lblAddress.Name = "lblAddress";
            // 
            // tbAddress
            // 
            resources.ApplyResources(this.tbAddress, "tbAddress");
            this.tbAddress.BackColor = System.Drawing.Color.White;
            this.tbAddress.ForeColor = System.Drawing.Color.Black;
            this.tbAddress.Name = "tbAddress";
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.BackColor = System.Drawing.Color.White;
            this.tbPassword.ForeColor = System.Drawing.Color.Black;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblPassword.ForeColor = System.Drawing.Color.Black;
            this.lblPassword.Name = "lblPassword";
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblPort.ForeColor = System.Drawing.Color.Black;
            this.lblPort.Name = "lblPort";
            // 
            // cbBypassOnLocal
            // 
            resources.ApplyResources(this.cbBypassOnLocal, "cbBypassOnLocal");
            this.cbBypassOnLocal.Name = "cbBypassOnLocal";
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblUsername.ForeColor = System.Drawing.Color.Black;
            this.lblUsername.Name = "lblUsername";
            // 
            // tbPort
            // 
            resources.ApplyResources(this.tbPort, "tbPort");
            this.tbPort.BackColor = System.Drawing.Color.White;
            this.tbPort.ForeColor = System.Drawing.Color.Black;
            this.tbPort.Name = "tbPort";
            // 
            // tbDomain
            // 
            resources.ApplyResources(this.tbDomain, "tbDomain");
            this.tbDomain.BackColor = System.Drawing.Color.White;
            this.tbDomain.ForeColor = System.Drawing.Color.Black;
            this.tbDomain.Name = "tbDomain";
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDomain.ForeColor = System.Drawing.Color.Black;
            this.lblDomain.Name = "lblDomain";
            // 
            // tbUsername
            // 
            resources.ApplyResources(this.tbUsername, "tbUsername");
            this.tbUsername.BackColor = System.Drawing.Color.White;
            this.tbUsername.ForeColor = System.Drawing.Color.Black;
            this.tbUsername.Name = "tbUsername";
            // 
            // cbActivateProxyAuthentication
            // 
            resources.ApplyResources(this.cbActivateProxyAuthentication, "cbActivateProxyAuthentication");
            this.cbActivateProxyAuthentication.Name = "cbActivateProxyAuthentication";
            this.cbActivateProxyAuthentication.CheckedChanged += new System.EventHandler(this.cbActivateProxyAuthentication_CheckedChanged);
            // 
            // panel1FooterProxy
            // 
            resources.ApplyResources(this.panel1FooterProxy, "panel1FooterProxy");
            this.panel1FooterProxy.Controls.Add(this.btnChangeProxySettings);
            this.panel1FooterProxy.Name = "panel1FooterProxy";
            // 
            // btnChangeProxySettings
            // 
            this.btnChangeProxySettings.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnChangeProxySettings, "btnChangeProxySettings");
            this.btnChangeProxySettings.Name = "btnChangeProxySettings";
            this.btnChangeProxySettings.UseVisualStyleBackColor = false;
            this.btnChangeProxySettings.Click += new System.EventHandler(this.btnChangeProxySettings_Click);
            // 
            // tpCollectorsManagement
            // 
            this.tpCollectorsManagement.Controls.Add(this.dataGridViewCollectors);
            this.tpCollectorsManagement.Controls.Add(this.panelFooterMonitoring);
            this.tpCollectorsManagement.Controls.Add(this.richTextBox1);
            resources.ApplyResources(this.tpCollectorsManagement, "tpCollectorsManagement");
            this.tpCollectorsManagement.Name = "tpCollectorsManagement";
            this.tpCollectorsManagement.UseVisualStyleBackColor = true;
            // 
            // dataGridViewCollectors
            // 
            this.dataGridViewCollectors.AllowUserToAddRows = false;
            this.dataGridViewCollectors.AllowUserToDeleteRows = false;
            this.dataGridViewCollectors.AllowUserToOrderColumns = true;
            this.dataGridViewCollectors.AllowUserToResizeRows = false;
            this.dataGridViewCollectors.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewCollectors.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewCollectors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewCollectors.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewCollectors.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCollectors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCollectors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCollectors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.active,
            this.name});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCollectors.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewCollectors, "dataGridViewCollectors");
            this.dataGridViewCollectors.EnableHeadersVisualStyles = false;
            this.dataGridViewCollectors.GridColor = System.Drawing.Color.White;
            this.dataGridViewCollectors.MultiSelect = false;
            this.dataGridViewCollectors.Name = "dataGridViewCollectors";
            this.dataGridViewCollectors.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewCollectors.RowHeadersVisible = false;
            this.dataGridViewCollectors.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dataGridViewCollectors.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewCollectors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // id
            // 
            resources.ApplyResources(this.id, "id");
            this.id.Name = "id";
            this.id.ReadOnly = true;
            // 
            // active
            // 
            this.active.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.active.FalseValue = "0";
            resources.ApplyResources(this.active, "active");
            this.active.Name = "active";
            this.active.TrueValue = "1";
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.name, "name");
            this.name.Name = "name";
            this.name.ReadOnly = true;
            // 
            // panelFooterMonitoring
            // 
            resources.ApplyResources(this.panelFooterMonitoring, "panelFooterMonitoring");
            this.panelFooterMonitoring.Controls.Add(this.buttonSave);
            this.panelFooterMonitoring.Name = "panelFooterMonitoring";
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox1_LinkClicked);
            // 
            // timerServiceStatusUpdater
            // 
            this.timerServiceStatusUpdater.Enabled = true;
            this.timerServiceStatusUpdater.Interval = 3000;
            this.timerServiceStatusUpdater.Tick += new System.EventHandler(this.timerServiceStatusUpdater_Tick);
            // 
            // ucPreferences
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tcPreferences);
            this.Name = "ucPreferences";
            this.Load += new System.EventHandler(this.ucPreferences_Load);
            this.tcPreferences.ResumeLayout(false);
            this.tpGeneralSettings.ResumeLayout(false);
            this.tpGeneralSettings.PerformLayout();
            this.groupBoxOthers.ResumeLayout(false);
            this.groupBoxOthers.PerformLayout();
            this.tableLayoutPanelOthers.ResumeLayout(false);
            this.tableLayoutPanelOthers.PerformLayout();
            this.groupBoxInterface.ResumeLayout(false);
            this.groupBoxInterface.PerformLayout();
            this.tableLayoutPanelInterface.ResumeLayout(false);
            this.tableLayoutPanelInterface.PerformLayout();
            this.tpProxySettings.ResumeLayout(false);
            this.tpProxySettings.PerformLayout();
            this.groupBoxProxy.ResumeLayout(false);
            this.groupBoxProxy.PerformLayout();
            this.tableLayoutPanelProxy.ResumeLayout(false);
            this.tableLayoutPanelProxy.PerformLayout();
            this.panel1FooterProxy.ResumeLayout(false);
            this.tpCollectorsManagement.ResumeLayout(false);
            this.tpCollectorsManagement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCollectors)).EndInit();
            this.panelFooterMonitoring.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tcPreferences;
        private System.Windows.Forms.TabPage tpGeneralSettings;
        private System.Windows.Forms.TabPage tpProxySettings;
        private System.Windows.Forms.CheckBox cbActivateProxyAuthentication;
        private System.Windows.Forms.CheckBox cbBypassOnLocal;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbUsername;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox tbDomain;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.CheckBox ckbStartupWithWindows;
        private System.Windows.Forms.CheckBox checkBoxStayConnected;
        private System.Windows.Forms.ComboBox cbCultures;
        private System.Windows.Forms.Label lblCulture;
        private System.Windows.Forms.CheckBox checkBoxMonitoringAtivated;
        private System.Windows.Forms.ImageList imageListServiceStatus;
        private System.Windows.Forms.LinkLabel linkLabelMonitoringServiceStatus;
        private System.Windows.Forms.Label lblMonitoringServiceStatus;
        private System.Windows.Forms.TabPage tpCollectorsManagement;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel panelFooterMonitoring;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Panel panel1FooterProxy;
        private System.Windows.Forms.Button btnChangeProxySettings;
        private System.Windows.Forms.Timer timerServiceStatusUpdater;
        private System.Windows.Forms.ComboBox cbLanguages;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cbFontSize;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.GroupBox groupBoxInterface;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInterface;
        private System.Windows.Forms.GroupBox groupBoxOthers;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOthers;
        private System.Windows.Forms.GroupBox groupBoxProxy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProxy;
        private System.Windows.Forms.DataGridView dataGridViewCollectors;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewCheckBoxColumn active;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.CheckBox checkBoxEnableTextToSpeech;
    }
}
