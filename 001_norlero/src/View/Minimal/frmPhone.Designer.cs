using System.Drawing;
using System.Windows.Forms;
using NodaTime;
using norlero.WizardLibrary;

namespace norlero.View.Minimal
{
    partial class frmPhone
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Informações geradas pelo Designer de Componentes do Windows

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhone));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_LineState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_CallState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Calltime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCall = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.statusStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_LineState,
            this.toolStripStatusLabel_CallState,
            this.toolStripStatusLabel_Calltime});
            this.statusStrip.Location = new System.Drawing.Point(0, 74);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(319, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_LineState
            // 
            this.toolStripStatusLabel_LineState.AutoSize = false;
            this.toolStripStatusLabel_LineState.Name = "toolStripStatusLabel_LineState";
            this.toolStripStatusLabel_LineState.Size = new System.Drawing.Size(150, 17);
            this.toolStripStatusLabel_LineState.Text = "-";
            this.toolStripStatusLabel_LineState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel_CallState
            // 
            this.toolStripStatusLabel_CallState.Name = "toolStripStatusLabel_CallState";
            this.toolStripStatusLabel_CallState.Size = new System.Drawing.Size(94, 17);
            this.toolStripStatusLabel_CallState.Spring = true;
            this.toolStripStatusLabel_CallState.Text = "-";
            this.toolStripStatusLabel_CallState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel_Calltime
            // 
            this.toolStripStatusLabel_Calltime.AutoSize = false;
            this.toolStripStatusLabel_Calltime.Name = "toolStripStatusLabel_Calltime";
            this.toolStripStatusLabel_Calltime.Size = new System.Drawing.Size(60, 17);
            this.toolStripStatusLabel_Calltime.Text = "00:00:00";
            this.toolStripStatusLabel_Calltime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.btnCall, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnStop, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(319, 74);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // btnCall
            // 
            this.btnCall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCall.Image = global::norlero.Properties.Resources.phone_green_32;
            this.btnCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCall.Location = new System.Drawing.Point(13, 13);
            this.btnCall.Name = "btnCall";
            this.btnCall.Padding = new System.Windows.Forms.Padding(20, 10, 20, 10);
            this.btnCall.Size = new System.Drawing.Size(143, 48);
            this.btnCall.TabIndex = 0;
            this.btnCall.Text = "Start call";
            this.btnCall.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCall.UseVisualStyleBackColor = true;
            // 
            // btnStop
            // 
            this.btnStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStop.Image = global::norlero.Properties.Resources.phone_red_32;
            this.btnStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStop.Location = new System.Drawing.Point(162, 13);
            this.btnStop.Name = "btnStop";
            this.btnStop.Padding = new System.Windows.Forms.Padding(20, 10, 20, 10);
            this.btnStop.Size = new System.Drawing.Size(144, 48);
            this.btnStop.TabIndex = 0;
            this.btnStop.Text = "Stop call";
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStop.UseVisualStyleBackColor = true;
            // 
            // frmPhone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(319, 96);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(335, 135);
            this.Name = "frmPhone";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Voip call";
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel_CallState;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnCall;
        private Button btnStop;
        private ToolStripStatusLabel toolStripStatusLabel_Calltime;
        private ToolStripStatusLabel toolStripStatusLabel_LineState;
    }
}
