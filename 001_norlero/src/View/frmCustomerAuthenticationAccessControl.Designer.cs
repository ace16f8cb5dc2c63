namespace norlero.View
{
    partial class frmCustomerAuthenticationAccessControl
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

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomerAuthenticationAccessControl));
            this.lblTechUsername = new System.Windows.Forms.Label();
            this.txbTechUsername = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.LabelWarning = new System.Windows.Forms.Label();
            this.lblCustomerUsername = new System.Windows.Forms.Label();
            this.txbCustomerUsername = new System.Windows.Forms.TextBox();
            this.lblTechPassword = new System.Windows.Forms.Label();
            this.txbTechPassword = new System.Windows.Forms.TextBox();
            this.lblClientId = new System.Windows.Forms.Label();
            this.txbClientId = new System.Windows.Forms.TextBox();
            this.lblClientName = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblProductType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTechUsername
            // 
            resources.ApplyResources(this.lblTechUsername, "lblTechUsername");
            this.lblTechUsername.Name = "lblTechUsername";
            // 
            // txbTechUsername
            // 
            resources.ApplyResources(this.txbTechUsername, "txbTechUsername");
            this.txbTechUsername.Name = "txbTechUsername";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.metroButtonOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // LabelWarning
            // 
            resources.ApplyResources(this.LabelWarning, "LabelWarning");
            this.LabelWarning.Name = "LabelWarning";
            // 
            // lblCustomerUsername
            // 
            resources.ApplyResources(this.lblCustomerUsername, "lblCustomerUsername");
            this.lblCustomerUsername.Name = "lblCustomerUsername";
            // 
            // txbCustomerUsername
            // 
            resources.ApplyResources(this.txbCustomerUsername, "txbCustomerUsername");
            this.txbCustomerUsername.Name = "txbCustomerUsername";
            this.txbCustomerUsername.Leave += new System.EventHandler(this.txbCustomerUsername_Leave);
            // 
            // lblTechPassword
            // 
            resources.ApplyResources(this.lblTechPassword, "lblTechPassword");
            this.lblTechPassword.Name = "lblTechPassword";
            // 
            // txbTechPassword
            // 
            resources.ApplyResources(this.txbTechPassword, "txbTechPassword");
            this.txbTechPassword.Name = "txbTechPassword";
            this.txbTechPassword.UseSystemPasswordChar = true;
            // 
            // lblClientId
            // 
            resources.ApplyResources(this.lblClientId, "lblClientId");
            this.lblClientId.Name = "lblClientId";
            // 
            // txbClientId
            // 
            resources.ApplyResources(this.txbClientId, "txbClientId");
            this.txbClientId.Name = "txbClientId";
            this.txbClientId.Leave += new System.EventHandler(this.txbClientId_Leave);
            // 
            // lblClientName
            // 
            resources.ApplyResources(this.lblClientName, "lblClientName");
            this.lblClientName.Name = "lblClientName";
            // 
            // lblProductName
            // 
            resources.ApplyResources(this.lblProductName, "lblProductName");
            this.lblProductName.Name = "lblProductName";
            // 
            // lblProductType
            // 
            resources.ApplyResources(this.lblProductType, "lblProductType");
            this.lblProductType.Name = "lblProductType";
            // 
            // frmCustomerAuthenticationAccessControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblProductType);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblClientName);
            this.Controls.Add(this.LabelWarning);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txbTechPassword);
            this.Controls.Add(this.lblTechPassword);
            this.Controls.Add(this.txbClientId);
            this.Controls.Add(this.lblClientId);
            this.Controls.Add(this.txbCustomerUsername);
            this.Controls.Add(this.lblCustomerUsername);
            this.Controls.Add(this.txbTechUsername);
            this.Controls.Add(this.lblTechUsername);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomerAuthenticationAccessControl";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lblTechUsername;
        private System.Windows.Forms.TextBox txbTechUsername;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label LabelWarning;
        private System.Windows.Forms.Label lblCustomerUsername;
        private System.Windows.Forms.TextBox txbCustomerUsername;
        private System.Windows.Forms.Label lblTechPassword;
        private System.Windows.Forms.TextBox txbTechPassword;
        private System.Windows.Forms.Label lblClientId;
        private System.Windows.Forms.TextBox txbClientId;
        private System.Windows.Forms.Label lblClientName;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblProductType;
    }
}
