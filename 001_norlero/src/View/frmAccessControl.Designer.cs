namespace norlero.View
{
    partial class frmAccessControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccessControl));
            this.Label1 = new System.Windows.Forms.Label();
            this.TextBoxPassword = new System.Windows.Forms.TextBox();
            this.metroButtonOk = new System.Windows.Forms.Button();
            this.metroButtonCancel = new System.Windows.Forms.Button();
            this.LabelWarning = new System.Windows.Forms.Label();
            this.LabelOperationTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TextBoxUsername = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // TextBoxPassword
            // 
            resources.ApplyResources(this.TextBoxPassword, "TextBoxPassword");
            this.TextBoxPassword.Name = "TextBoxPassword";
            this.TextBoxPassword.UseSystemPasswordChar = true;
            this.TextBoxPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.metroTextBoxPassword_KeyPress);
            // 
            // metroButtonOk
            // 
            resources.ApplyResources(this.metroButtonOk, "metroButtonOk");
            this.metroButtonOk.Name = "metroButtonOk";
            this.metroButtonOk.Click += new System.EventHandler(this.metroButtonOk_Click);
            // 
            // metroButtonCancel
            // 
            resources.ApplyResources(this.metroButtonCancel, "metroButtonCancel");
            this.metroButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.metroButtonCancel.Name = "metroButtonCancel";
            // 
            // LabelWarning
            // 
            resources.ApplyResources(this.LabelWarning, "LabelWarning");
            this.LabelWarning.Name = "LabelWarning";
            // 
            // LabelOperationTitle
            // 
            resources.ApplyResources(this.LabelOperationTitle, "LabelOperationTitle");
            this.LabelOperationTitle.Name = "LabelOperationTitle";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // TextBoxUsername
            // 
            resources.ApplyResources(this.TextBoxUsername, "TextBoxUsername");
            this.TextBoxUsername.Name = "TextBoxUsername";
            // 
            // frmAccessControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.LabelOperationTitle);
            this.Controls.Add(this.LabelWarning);
            this.Controls.Add(this.metroButtonCancel);
            this.Controls.Add(this.metroButtonOk);
            this.Controls.Add(this.TextBoxUsername);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TextBoxPassword);
            this.Controls.Add(this.Label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccessControl";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.TextBox TextBoxPassword;
        private System.Windows.Forms.Button metroButtonOk;
        private System.Windows.Forms.Button metroButtonCancel;
        private System.Windows.Forms.Label LabelWarning;
        private System.Windows.Forms.Label LabelOperationTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TextBoxUsername;
    }
}
