/*
 * Provides an in-panel message dialog with a title, a message whose URLs become links, a header
 * picture and a row of buttons. The caller picks the type, which decides the visible buttons, the
 * picture and the default focus. The caller also passes parameters, which come back untouched
 * through ButtonClick together with the DialogResult of whichever button was clicked.
 */
namespace norlero.View.Full
{
	using norlero;
	using norlero.Properties;
	using norlero.WizardLibrary;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public class ucDialog : UserControl
	{
		/// <summary>
		/// Opaque to the dialog: returned as given with every button click.
		/// </summary>
		private object[] parameters;

		private IContainer components;

		private TableLayoutPanel tableLayoutPanel1;

		private TableLayoutPanel tableLayoutPanel2;

		private Button btnNo;

		private Button btnOk;

		private Button btnYes;

		private Label lblMessage;

		private Panel panelHeaderImage;

		private PictureBox pictureBox1;

		private Label lblTitle;

		private PictureBox pictureBoxHeader;

		public ucDialog()
		{
			this.InitializeComponent();
			Link.LayoutConfig(this);
		}

		public ucDialog(string title, string message, DialogType dialogType, object[] parameters)
		{
			this.InitializeComponent();
			Link.LayoutConfig(this);
			// Set after LayoutConfig so the title stays at 16 pt whatever font size the user
			// chose.
			this.lblTitle.Font = new System.Drawing.Font(this.lblTitle.Font.FontFamily, 16f, this.lblTitle.Font.Style);
			this.lblMessage.Text = Misc.ConvertUrlsToLinks(message);
			this.lblTitle.Text = title;
			this.parameters = parameters;
			this.ButtonsManagement(dialogType);
		}

		private void ButtonsManagement(DialogType dialogType)
		{
			switch (dialogType)
			{
				case DialogType.Information:
				{
					this.btnNo.Visible = false;
					this.btnOk.Visible = true;
					this.btnYes.Visible = false;
					this.pictureBoxHeader.BackgroundImage = Resources.infomultisizeblue;
					// Focus is requested only when the button can take it, which it cannot before
					// the control is visible.
					if (!this.btnOk.CanFocus)
					{
						break;
					}
					this.btnOk.Focus();
					break;
				}
				case DialogType.Error:
				{
					this.btnNo.Visible = false;
					this.btnOk.Visible = true;
					this.btnYes.Visible = false;
					this.pictureBoxHeader.BackgroundImage = Resources.errormultisizered;
					if (!this.btnOk.CanFocus)
					{
						break;
					}
					this.btnOk.Focus();
					break;
				}
				case DialogType.YesNo:
				{
					this.btnNo.Visible = true;
					this.btnOk.Visible = false;
					this.btnYes.Visible = true;
					// The OK column is also collapsed to zero width so it takes no room in the
					// row; No becomes the default focus.
					this.tableLayoutPanel2.ColumnStyles[this.tableLayoutPanel2.GetColumn(this.btnOk)].SizeType = SizeType.Absolute;
					this.tableLayoutPanel2.ColumnStyles[this.tableLayoutPanel2.GetColumn(this.btnOk)].Width = 0f;
					this.pictureBoxHeader.BackgroundImage = Resources.confirmmultisizegreen;
					if (!this.btnNo.CanFocus)
					{
						break;
					}
					this.btnNo.Focus();
					return;
				}
				default:
				{
					break;
				}
			}
		}

		private void Button_Click(object sender, EventArgs e)
		{
			if (sender is Button)
			{
				// The result comes from the DialogResult each button was given in
				// InitializeComponent: Yes, OK or No.
				this.ButtonClick?.Invoke((sender as Button).DialogResult, this.parameters);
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucDialog));
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.btnNo = new Button();
			this.btnOk = new Button();
			this.btnYes = new Button();
			this.lblMessage = new Label();
			this.panelHeaderImage = new Panel();
			this.pictureBoxHeader = new PictureBox();
			this.pictureBox1 = new PictureBox();
			this.lblTitle = new Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.panelHeaderImage.SuspendLayout();
			((ISupportInitialize)this.pictureBoxHeader).BeginInit();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblMessage, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panelHeaderImage, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.btnNo, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnOk, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnYes, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.btnNo.DialogResult = DialogResult.No;
			resources.ApplyResources(this.btnNo, "btnNo");
			this.btnNo.Name = "btnNo";
			this.btnNo.UseVisualStyleBackColor = true;
			this.btnNo.Click += new EventHandler(this.Button_Click);
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.Button_Click);
			resources.ApplyResources(this.btnYes, "btnYes");
			this.btnYes.DialogResult = DialogResult.Yes;
			this.btnYes.Name = "btnYes";
			this.btnYes.UseVisualStyleBackColor = true;
			this.btnYes.Click += new EventHandler(this.Button_Click);
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			this.panelHeaderImage.Controls.Add(this.pictureBoxHeader);
			this.panelHeaderImage.Controls.Add(this.pictureBox1);
			this.panelHeaderImage.Controls.Add(this.lblTitle);
			resources.ApplyResources(this.panelHeaderImage, "panelHeaderImage");
			this.panelHeaderImage.Name = "panelHeaderImage";
			this.pictureBoxHeader.BackgroundImage = Resources.infogreen;
			resources.ApplyResources(this.pictureBoxHeader, "pictureBoxHeader");
			this.pictureBoxHeader.Name = "pictureBoxHeader";
			this.pictureBoxHeader.TabStop = false;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.Controls.Add(this.tableLayoutPanel1);
			base.Name = "ucDialog";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.panelHeaderImage.ResumeLayout(false);
			((ISupportInitialize)this.pictureBoxHeader).EndInit();
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
		}

		public event ButtonClickEventHandler ButtonClick;

		public delegate void ButtonClickEventHandler(DialogResult e, object[] parameters);

		public enum DialogType
		{
			Information,
			Error,
			YesNo
		}
	}
}
