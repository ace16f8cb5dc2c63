namespace norlero.View.Full
{
    partial class ucSendHelpRequest
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            UnSubscribeSystemEvents();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSendHelpRequest));
            this.tcHelpRequest = new System.Windows.Forms.TabControl();
            this.tpHelpRequest = new System.Windows.Forms.TabPage();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.lblDescriptionTip = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.cbTypes = new System.Windows.Forms.ComboBox();
            this.lblTypes = new System.Windows.Forms.Label();
            this.linkTimeZone = new System.Windows.Forms.LinkLabel();
            this.cbDate = new System.Windows.Forms.DateTimePicker();
            this.cbTimeZones = new System.Windows.Forms.ComboBox();
            this.cbTime = new System.Windows.Forms.DateTimePicker();
            this.btnSendHelpRequest = new System.Windows.Forms.Button();
            this.tcHelpRequest.SuspendLayout();
            this.tpHelpRequest.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcHelpRequest
            // 
            this.tcHelpRequest.Controls.Add(this.tpHelpRequest);
            resources.ApplyResources(this.tcHelpRequest, "tcHelpRequest");
            this.tcHelpRequest.Name = "tcHelpRequest";
            this.tcHelpRequest.SelectedIndex = 0;
            // 
            // tpHelpRequest
            // 
            this.tpHelpRequest.BackColor = System.Drawing.Color.White;
            this.tpHelpRequest.Controls.Add(this.pnlMain);
            this.tpHelpRequest.Controls.Add(this.pnlHeader);
            this.tpHelpRequest.Controls.Add(this.btnSendHelpRequest);
            resources.ApplyResources(this.tpHelpRequest, "tpHelpRequest");
            this.tpHelpRequest.Name = "tpHelpRequest";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tbDescription);
            this.pnlMain.Controls.Add(this.lblDescriptionTip);
            this.pnlMain.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // tbDescription
            // 
            resources.ApplyResources(this.tbDescription, "tbDescription");
            this.tbDescription.Name = "tbDescription";
            // 
            // lblDescriptionTip
            // 
            resources.ApplyResources(this.lblDescriptionTip, "lblDescriptionTip");
            this.lblDescriptionTip.Name = "lblDescriptionTip";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblDateTime);
            this.pnlHeader.Controls.Add(this.cbTypes);
            this.pnlHeader.Controls.Add(this.lblTypes);
            this.pnlHeader.Controls.Add(this.linkTimeZone);
            this.pnlHeader.Controls.Add(this.cbDate);
            this.pnlHeader.Controls.Add(this.cbTimeZones);
            this.pnlHeader.Controls.Add(this.cbTime);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.Name = "lblDateTime";
            // 
            // cbTypes
            // 
            resources.ApplyResources(this.cbTypes, "cbTypes");
            this.cbTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypes.FormattingEnabled = true;
            this.cbTypes.Name = "cbTypes";
            // 
            // lblTypes
            // 
            resources.ApplyResources(this.lblTypes, "lblTypes");
            this.lblTypes.Name = "lblTypes";
            // 
            // linkTimeZone
            // 
            resources.ApplyResources(this.linkTimeZone, "linkTimeZone");
            this.linkTimeZone.BackColor = System.Drawing.Color.Transparent;
            this.linkTimeZone.ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.linkTimeZone.Name = "linkTimeZone";
            this.linkTimeZone.TabStop = true;
            this.linkTimeZone.Click += new System.EventHandler(this.linkTimeZone_Click);
            // 
            // cbDate
            // 
            resources.ApplyResources(this.cbDate, "cbDate");
            this.cbDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cbDate.Name = "cbDate";
            // 
            // cbTimeZones
            // 
            resources.ApplyResources(this.cbTimeZones, "cbTimeZones");
            this.cbTimeZones.FormattingEnabled = true;
            this.cbTimeZones.Name = "cbTimeZones";
            this.cbTimeZones.SelectionChangeCommitted += new System.EventHandler(this.cbTimeZones_SelectionChangeCommitted);
            this.cbTimeZones.Leave += new System.EventHandler(this.cbTimeZones_Leave);
            // 
            // cbTime
            // 
            resources.ApplyResources(this.cbTime, "cbTime");
            this.cbTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.cbTime.Name = "cbTime";
            this.cbTime.ShowUpDown = true;
            // 
            // btnSendHelpRequest
            // 
            this.btnSendHelpRequest.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnSendHelpRequest, "btnSendHelpRequest");
            this.btnSendHelpRequest.Name = "btnSendHelpRequest";
            this.btnSendHelpRequest.UseVisualStyleBackColor = false;
            this.btnSendHelpRequest.Click += new System.EventHandler(this.btnSendHelpRequest_Click);
            // 
            // ucSendHelpRequest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tcHelpRequest);
            this.Name = "ucSendHelpRequest";
            this.tcHelpRequest.ResumeLayout(false);
            this.tpHelpRequest.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tcHelpRequest;
        private System.Windows.Forms.TabPage tpHelpRequest;
        private System.Windows.Forms.Label lblTypes;
        private System.Windows.Forms.Button btnSendHelpRequest;
        private System.Windows.Forms.ComboBox cbTimeZones;
        private System.Windows.Forms.DateTimePicker cbDate;
        private System.Windows.Forms.ComboBox cbTypes;
        private System.Windows.Forms.LinkLabel linkTimeZone;
        private System.Windows.Forms.DateTimePicker cbTime;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.Label lblDescriptionTip;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblDateTime;
    }
}
