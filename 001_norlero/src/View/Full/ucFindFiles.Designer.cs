#pragma warning disable 1591

namespace norlero.View.Full
{
    partial class ucFindFiles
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFindFiles));
            this.textBoxXFilter = new System.Windows.Forms.TextBox();
            this.lblReport = new System.Windows.Forms.Label();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lnkCancel = new System.Windows.Forms.LinkLabel();
            this.lnkSearch = new System.Windows.Forms.LinkLabel();
            this.filesPanel = new classWizardTableLayoutPanel();
            this.SuspendLayout();
            // 
            // textBoxXFilter
            // 
            resources.ApplyResources(this.textBoxXFilter, "textBoxXFilter");
            this.textBoxXFilter.BackColor = System.Drawing.Color.White;
            this.textBoxXFilter.ForeColor = System.Drawing.Color.Black;
            this.textBoxXFilter.Name = "textBoxXFilter";
            this.textBoxXFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxXFilter_KeyPress);
            // 
            // lblReport
            // 
            resources.ApplyResources(this.lblReport, "lblReport");
            this.lblReport.ForeColor = System.Drawing.Color.Black;
            this.lblReport.Name = "lblReport";
            // 
            // lnkCancel
            // 
            resources.ApplyResources(this.lnkCancel, "lnkCancel");
            this.lnkCancel.Image = global::norlero.Properties.Resources.cancel_16;
            this.lnkCancel.Name = "lnkCancel";
            this.lnkCancel.TabStop = true;
            this.lnkCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lnkSearch
            // 
            resources.ApplyResources(this.lnkSearch, "lnkSearch");
            this.lnkSearch.Image = global::norlero.Properties.Resources.search_2_161;
            this.lnkSearch.Name = "lnkSearch";
            this.lnkSearch.TabStop = true;
            this.lnkSearch.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // filesPanel
            // 
            resources.ApplyResources(this.filesPanel, "filesPanel");
            this.filesPanel.BackColor = System.Drawing.Color.Transparent;
            this.filesPanel.Name = "filesPanel";
            // 
            // ucFindFiles
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lnkCancel);
            this.Controls.Add(this.lnkSearch);
            this.Controls.Add(this.lblReport);
            this.Controls.Add(this.filesPanel);
            this.Controls.Add(this.textBoxXFilter);
            this.DoubleBuffered = true;
            this.Name = "ucFindFiles";
            this.Load += new System.EventHandler(this.ucFindFiles_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private classWizardTableLayoutPanel filesPanel;
        private System.Windows.Forms.TextBox textBoxXFilter;
        private System.Windows.Forms.Label lblReport;
        private System.Windows.Forms.ToolTip ToolTip1;
        private System.Windows.Forms.LinkLabel lnkSearch;
        private System.Windows.Forms.LinkLabel lnkCancel;

    }
}
#pragma warning restore 1591
