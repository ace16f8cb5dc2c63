namespace norlero.View.Full
{
    partial class ucSecurityBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSecurityBox));
            this.labelProductName = new System.Windows.Forms.Label();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tileLaunch = new System.Windows.Forms.Button();
            this.tileOpenFolder = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            resources.ApplyResources(this.labelProductName, "labelProductName");
            this.labelProductName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Click += new System.EventHandler(this.pictureLaunch_Click);
            // 
            // tileLaunch
            // 
            resources.ApplyResources(this.tileLaunch, "tileLaunch");
            this.tileLaunch.BackColor = System.Drawing.Color.White;
            this.tileLaunch.BackgroundImage = norlero.Properties.Resources.settings_17_32;
            this.tileLaunch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tileLaunch.Name = "tileLaunch";
            this.ToolTip1.SetToolTip(this.tileLaunch, resources.GetString("tileLaunch.ToolTip"));
            this.tileLaunch.UseVisualStyleBackColor = false;
            this.tileLaunch.Click += new System.EventHandler(this.pictureLaunch_Click);
            // 
            // tileOpenFolder
            // 
            resources.ApplyResources(this.tileOpenFolder, "tileOpenFolder");
            this.tileOpenFolder.BackColor = System.Drawing.Color.White;
            this.tileOpenFolder.BackgroundImage = norlero.Properties.Resources.folder_3_32;
            this.tileOpenFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tileOpenFolder.FlatAppearance.BorderSize = 0;
            this.tileOpenFolder.Name = "tileOpenFolder";
            this.ToolTip1.SetToolTip(this.tileOpenFolder, resources.GetString("tileOpenFolder.ToolTip"));
            this.tileOpenFolder.UseVisualStyleBackColor = false;
            this.tileOpenFolder.Click += new System.EventHandler(this.pictureOpenFolder_Click);
            // 
            // ucSecurityBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tileLaunch);
            this.Controls.Add(this.tileOpenFolder);
            this.Controls.Add(this.labelProductName);
            this.Name = "ucSecurityBox";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.ToolTip ToolTip1;
        private System.Windows.Forms.Button tileLaunch;
        private System.Windows.Forms.Button tileOpenFolder;
    }
}
