using System.Drawing;
using System.Windows.Forms;
using norlero.WizardLibrary;

namespace norlero.View.Full
{
	partial class ucEntryPanel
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Informações geradas pelo Designer de Componentes do Windows

		/// <summary>
		/// Método necessário para suporte ao Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            this.entryPanelBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // entryPanelBrowser
            // 
            this.entryPanelBrowser.AllowNavigation = false;
            this.entryPanelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entryPanelBrowser.IsWebBrowserContextMenuEnabled = false;
            this.entryPanelBrowser.Location = new System.Drawing.Point(5, 5);
            this.entryPanelBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.entryPanelBrowser.Name = "entryPanelBrowser";
            this.entryPanelBrowser.Size = new System.Drawing.Size(377, 276);
            this.entryPanelBrowser.TabIndex = 0;
            this.entryPanelBrowser.WebBrowserShortcutsEnabled = false;
            this.entryPanelBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.entryPanelBrowser_DocumentCompleted);
            // 
            // ucEntryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Controls.Add(this.entryPanelBrowser);
            this.DoubleBuffered = true;
            this.Name = "ucEntryPanel";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(387, 286);
            this.ResumeLayout(false);

		}

		#endregion

        private WebBrowser entryPanelBrowser;
    }
}
