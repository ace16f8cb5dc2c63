#pragma warning disable 1591

namespace norlero.View.Full
{
    partial class ucFileBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFileBox));
            this.picAssociatedIcon = new System.Windows.Forms.PictureBox();
            this.lblFileShortPath = new System.Windows.Forms.LinkLabel();
            this.lblModifiedDate = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.LinkLabel();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picAssociatedIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picAssociatedIcon
            // 
            resources.ApplyResources(this.picAssociatedIcon, "picAssociatedIcon");
            this.picAssociatedIcon.Name = "picAssociatedIcon";
            this.picAssociatedIcon.TabStop = false;
            this.ToolTip1.SetToolTip(this.picAssociatedIcon, resources.GetString("picAssociatedIcon.ToolTip"));
            this.picAssociatedIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MouseClickHandler);
            // 
            // lblFileShortPath
            // 
            resources.ApplyResources(this.lblFileShortPath, "lblFileShortPath");
            this.lblFileShortPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileShortPath.Name = "lblFileShortPath";
            this.lblFileShortPath.TabStop = true;
            this.ToolTip1.SetToolTip(this.lblFileShortPath, resources.GetString("lblFileShortPath.ToolTip"));
            this.lblFileShortPath.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblFileShortPath_MouseClick);
            // 
            // lblModifiedDate
            // 
            resources.ApplyResources(this.lblModifiedDate, "lblModifiedDate");
            this.lblModifiedDate.Name = "lblModifiedDate";
            this.ToolTip1.SetToolTip(this.lblModifiedDate, resources.GetString("lblModifiedDate.ToolTip"));
            this.lblModifiedDate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MouseClickHandler);
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.TabStop = true;
            this.ToolTip1.SetToolTip(this.lblFileName, resources.GetString("lblFileName.ToolTip"));
            this.lblFileName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblFileName_MouseClick);
            // 
            // ucFileBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblModifiedDate);
            this.Controls.Add(this.lblFileShortPath);
            this.Controls.Add(this.picAssociatedIcon);
            this.MinimumSize = new System.Drawing.Size(250, 53);
            this.Name = "ucFileBox";
            this.ToolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MouseClickHandler);
            ((System.ComponentModel.ISupportInitialize)(this.picAssociatedIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picAssociatedIcon;
        private System.Windows.Forms.LinkLabel lblFileShortPath;
        private System.Windows.Forms.Label lblModifiedDate;
        private System.Windows.Forms.LinkLabel lblFileName;
        private System.Windows.Forms.ToolTip ToolTip1;

    }
}
#pragma warning restore 1591
