/*
 * Shows the application's name, version, license and project links, and a button that starts an
 * update check. The constructor applies LayoutConfig and then fills in the name, version and
 * credit line. A click on a link label opens either the label's own text or a license page chosen
 * by the user's culture.
 */
namespace norlero.View.Full
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using norlero;
	using norlero.Properties;
	using norlero.WizardLibrary;

	public class ucAbout : UserControl
	{
		private IContainer components;

		private TabControl tcAbout;

		private TabPage tpAbout;

		private Panel pnlHeader;

		private Panel pnlMain;

		private Button buttonCheckUpdates;

		private PictureBox picAppIcon;

		private Label lblAppName;

		private Label lblAppVersion;

		private Label lblAppMadeWithLove;

		private Label lblLicenseTitle;

		private LinkLabel linkLicense;

		private TableLayoutPanel tableLayoutPanelLinks;

		private Label labelTelreVia;

		private LinkLabel linkLabelTelreVia;

		private Label labelAssetProject;

		private LinkLabel linkLabelProject;

		private Label labelProject;

		private LinkLabel linkLabelPcm;

		public ucAbout()
		{
			this.InitializeComponent();
			Link.LayoutConfig(this);
			char Heart = '❤';
			this.lblAppName.Text = StringResources.geral_ApplicationTitle;
			this.lblAppVersion.Text = Misc.GetAssemblyVersion(Application.ExecutablePath);
			this.lblAppMadeWithLove.Text = "Made with " + Heart.ToString() + " in Fundão, by " + Application.CompanyName;
		}

		private void buttonCheckUpdates_Click(object sender, EventArgs e)
		{
			ClassUpdate.PerformUpdate(false);
		}

		private void LinkLicense_Click(object sender, EventArgs e)
		{
			// The first part of the culture picks a language folder: "en-US" gives "en/", while
			// Portuguese cultures get no folder.
			string langExtension = string.Empty;
			string[] langArray = Link.User.Culture.Split('-');
			if (langArray.Length != 0 && !langArray[0].Equals("pt"))
			{
				langExtension = string.Concat(langArray[0], "/");
			}
			Process.Start(string.Concat("http://www.telrevia.com/", langExtension, "license/"));
		}

		private void linkLabel_Click(object sender, EventArgs e)
		{
			// Each link label opens its displayed text, so that text must be something the shell
			// can start.
			if (sender is LinkLabel)
			{
				Process.Start((sender as LinkLabel).Text);
			}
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucAbout));
			this.tcAbout = new TabControl();
			this.tpAbout = new TabPage();
			this.pnlHeader = new Panel();
			this.tableLayoutPanelLinks = new TableLayoutPanel();
			this.labelTelreVia = new Label();
			this.linkLabelTelreVia = new LinkLabel();
			this.labelAssetProject = new Label();
			this.linkLabelProject = new LinkLabel();
			this.labelProject = new Label();
			this.linkLabelPcm = new LinkLabel();
			this.lblLicenseTitle = new Label();
			this.linkLicense = new LinkLabel();
			this.lblAppName = new Label();
			this.lblAppVersion = new Label();
			this.lblAppMadeWithLove = new Label();
			this.picAppIcon = new PictureBox();
			this.pnlMain = new Panel();
			this.buttonCheckUpdates = new Button();
			this.tcAbout.SuspendLayout();
			this.tpAbout.SuspendLayout();
			this.pnlHeader.SuspendLayout();
			this.tableLayoutPanelLinks.SuspendLayout();
			((ISupportInitialize)this.picAppIcon).BeginInit();
			this.pnlMain.SuspendLayout();
			base.SuspendLayout();
			this.tcAbout.Controls.Add(this.tpAbout);
			resources.ApplyResources(this.tcAbout, "tcAbout");
			this.tcAbout.Name = "tcAbout";
			this.tcAbout.SelectedIndex = 0;
			this.tpAbout.BackColor = Color.White;
			this.tpAbout.Controls.Add(this.pnlHeader);
			this.tpAbout.Controls.Add(this.pnlMain);
			resources.ApplyResources(this.tpAbout, "tpAbout");
			this.tpAbout.Name = "tpAbout";
			this.pnlHeader.Controls.Add(this.tableLayoutPanelLinks);
			this.pnlHeader.Controls.Add(this.lblLicenseTitle);
			this.pnlHeader.Controls.Add(this.linkLicense);
			this.pnlHeader.Controls.Add(this.lblAppName);
			this.pnlHeader.Controls.Add(this.lblAppVersion);
			this.pnlHeader.Controls.Add(this.lblAppMadeWithLove);
			this.pnlHeader.Controls.Add(this.picAppIcon);
			resources.ApplyResources(this.pnlHeader, "pnlHeader");
			this.pnlHeader.Name = "pnlHeader";
			resources.ApplyResources(this.tableLayoutPanelLinks, "tableLayoutPanelLinks");
			this.tableLayoutPanelLinks.Controls.Add(this.labelTelreVia, 0, 0);
			this.tableLayoutPanelLinks.Controls.Add(this.linkLabelTelreVia, 1, 0);
			this.tableLayoutPanelLinks.Controls.Add(this.labelAssetProject, 0, 1);
			this.tableLayoutPanelLinks.Controls.Add(this.linkLabelProject, 1, 1);
			this.tableLayoutPanelLinks.Controls.Add(this.labelProject, 0, 2);
			this.tableLayoutPanelLinks.Controls.Add(this.linkLabelPcm, 1, 2);
			this.tableLayoutPanelLinks.Name = "tableLayoutPanelLinks";
			resources.ApplyResources(this.labelTelreVia, "labelTelreVia");
			this.labelTelreVia.Name = "labelTelreVia";
			resources.ApplyResources(this.linkLabelTelreVia, "linkLabelTelreVia");
			this.linkLabelTelreVia.Name = "linkLabelTelreVia";
			this.linkLabelTelreVia.TabStop = true;
			this.linkLabelTelreVia.Click += new EventHandler(this.linkLabel_Click);
			resources.ApplyResources(this.labelAssetProject, "labelAssetProject");
			this.labelAssetProject.Name = "labelAssetProject";
			resources.ApplyResources(this.linkLabelProject, "linkLabelProject");
			this.linkLabelProject.Name = "linkLabelProject";
			this.linkLabelProject.TabStop = true;
			this.linkLabelProject.Click += new EventHandler(this.linkLabel_Click);
			resources.ApplyResources(this.labelProject, "labelProject");
			this.labelProject.Name = "labelProject";
			resources.ApplyResources(this.linkLabelPcm, "linkLabelPcm");
			this.linkLabelPcm.Name = "linkLabelPcm";
			this.linkLabelPcm.TabStop = true;
			this.linkLabelPcm.Click += new EventHandler(this.linkLabel_Click);
			resources.ApplyResources(this.lblLicenseTitle, "lblLicenseTitle");
			this.lblLicenseTitle.Name = "lblLicenseTitle";
			resources.ApplyResources(this.linkLicense, "linkLicense");
			this.linkLicense.Name = "linkLicense";
			this.linkLicense.TabStop = true;
			this.linkLicense.Click += new EventHandler(this.LinkLicense_Click);
			resources.ApplyResources(this.lblAppName, "lblAppName");
			this.lblAppName.Name = "lblAppName";
			this.lblAppName.Tag = "tall";
			resources.ApplyResources(this.lblAppVersion, "lblAppVersion");
			this.lblAppVersion.Name = "lblAppVersion";
			this.lblAppVersion.Tag = "tall";
			resources.ApplyResources(this.lblAppMadeWithLove, "lblAppMadeWithLove");
			this.lblAppMadeWithLove.Name = "lblAppMadeWithLove";
			this.picAppIcon.BackgroundImage = Resources.WizardLogo128;
			resources.ApplyResources(this.picAppIcon, "picAppIcon");
			this.picAppIcon.Name = "picAppIcon";
			this.picAppIcon.TabStop = false;
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.Controls.Add(this.buttonCheckUpdates);
			this.pnlMain.Name = "pnlMain";
			this.buttonCheckUpdates.BackColor = Color.Transparent;
			resources.ApplyResources(this.buttonCheckUpdates, "buttonCheckUpdates");
			this.buttonCheckUpdates.Name = "buttonCheckUpdates";
			this.buttonCheckUpdates.UseVisualStyleBackColor = false;
			this.buttonCheckUpdates.Click += new EventHandler(this.buttonCheckUpdates_Click);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.Controls.Add(this.tcAbout);
			base.Name = "ucAbout";
			this.tcAbout.ResumeLayout(false);
			this.tpAbout.ResumeLayout(false);
			this.tpAbout.PerformLayout();
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeader.PerformLayout();
			this.tableLayoutPanelLinks.ResumeLayout(false);
			this.tableLayoutPanelLinks.PerformLayout();
			((ISupportInitialize)this.picAppIcon).EndInit();
			this.pnlMain.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
