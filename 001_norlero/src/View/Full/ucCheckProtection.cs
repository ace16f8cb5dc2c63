namespace norlero.View.Full
{
	using norlero.WizardLibrary;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public class ucCheckProtection : UserControl
	{
		private IContainer components;

		private SplitContainer splitContainer;

		private TableLayoutPanel antivirusPanel;

		private Label lblAntivirus;

		private TableLayoutPanel firewallPanel;

		private Label lblFirewall;

		public ucCheckProtection()
		{
			this.InitializeComponent();
			Link.LayoutConfig(this);
		}

		private void wiz_CheckProtection_Load(object sender, EventArgs e)
		{
			this.antivirusPanel.Controls.Clear();
			this.antivirusPanel.RowStyles.Clear();
			this.antivirusPanel.Padding = new Padding(25, 0, 10, 0);
			this.GetAntivirusProducts();
			this.firewallPanel.Controls.Clear();
			this.firewallPanel.RowStyles.Clear();
			this.firewallPanel.Padding = new Padding(25, 0, 10, 0);
			this.GetFirewallProducts();
		}

		private void GetAntivirusProducts()
		{
			List<Dictionary<string, string>> infoobjlist = Misc.GetSecurityProductInfo("AntiVirusProduct");
			string displayName = string.Empty;
			string filePath = string.Empty;
			if (infoobjlist.Count > 0)
			{
				foreach (Dictionary<string, string> infoobj in infoobjlist)
				{
					if (!infoobj.TryGetValue("displayName", out displayName) || !infoobj.TryGetValue("pathToSignedProductExe", out filePath))
					{
						continue;
					}
					this.AddAntivirusBox(filePath, displayName);
				}
			}
		}

		private void GetFirewallProducts()
		{
			List<Dictionary<string, string>> infoobjlist = Misc.GetSecurityProductInfo("FirewallProduct");
			string displayName = string.Empty;
			string filePath = string.Empty;
			if (infoobjlist.Count > 0)
			{
				foreach (Dictionary<string, string> infoobj in infoobjlist)
				{
					if (!infoobj.TryGetValue("displayName", out displayName) || !infoobj.TryGetValue("pathToSignedProductExe", out filePath))
					{
						continue;
					}
					this.AddFirewallBox(filePath, displayName);
				}
			}
		}

		private void AddAntivirusBox(string prodFilePath, string prodName)
		{
			if (string.IsNullOrEmpty(prodName) || string.IsNullOrEmpty(prodFilePath))
			{
				return;
			}
			ucSecurityBox prot = new ucSecurityBox(prodFilePath, prodName);
			this.antivirusPanel.Controls.Add(prot);
			prot.Dock = DockStyle.Top;
			this.antivirusPanel.ScrollControlIntoView(prot);
		}

		private void AddFirewallBox(string prodFilePath, string prodName)
		{
			if (string.IsNullOrEmpty(prodName) || string.IsNullOrEmpty(prodFilePath))
			{
				return;
			}
			ucSecurityBox prot = new ucSecurityBox(prodFilePath, prodName);
			this.firewallPanel.Controls.Add(prot);
			prot.Dock = DockStyle.Top;
			this.firewallPanel.ScrollControlIntoView(prot);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucCheckProtection));
			this.splitContainer = new SplitContainer();
			this.antivirusPanel = new TableLayoutPanel();
			this.lblAntivirus = new Label();
			this.firewallPanel = new TableLayoutPanel();
			this.lblFirewall = new Label();
			((ISupportInitialize)this.splitContainer).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			base.SuspendLayout();
			this.splitContainer.BackColor = Color.Transparent;
			resources.ApplyResources(this.splitContainer, "splitContainer");
			this.splitContainer.ForeColor = Color.Black;
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.BackColor = Color.Transparent;
			this.splitContainer.Panel1.Controls.Add(this.antivirusPanel);
			this.splitContainer.Panel1.Controls.Add(this.lblAntivirus);
			this.splitContainer.Panel1.ForeColor = Color.Black;
			this.splitContainer.Panel2.BackColor = Color.Transparent;
			this.splitContainer.Panel2.Controls.Add(this.firewallPanel);
			this.splitContainer.Panel2.Controls.Add(this.lblFirewall);
			this.splitContainer.Panel2.ForeColor = Color.Black;
			resources.ApplyResources(this.antivirusPanel, "antivirusPanel");
			this.antivirusPanel.BackColor = Color.Transparent;
			this.antivirusPanel.ForeColor = Color.Black;
			this.antivirusPanel.Name = "antivirusPanel";
			resources.ApplyResources(this.lblAntivirus, "lblAntivirus");
			this.lblAntivirus.ForeColor = Color.FromArgb(33, 33, 33);
			this.lblAntivirus.Name = "lblAntivirus";
			resources.ApplyResources(this.firewallPanel, "firewallPanel");
			this.firewallPanel.BackColor = Color.Transparent;
			this.firewallPanel.ForeColor = Color.Black;
			this.firewallPanel.Name = "firewallPanel";
			resources.ApplyResources(this.lblFirewall, "lblFirewall");
			this.lblFirewall.ForeColor = Color.FromArgb(33, 33, 33);
			this.lblFirewall.Name = "lblFirewall";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.Controls.Add(this.splitContainer);
			base.Name = "ucCheckProtection";
			base.Load += new EventHandler(this.wiz_CheckProtection_Load);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)this.splitContainer).EndInit();
			this.splitContainer.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
