namespace norlero.View.Full
{
    partial class ucProgressBar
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
            this.MessageLabel = new System.Windows.Forms.Label();
            this.pictureBoxLoader = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoader)).BeginInit();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MessageLabel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.MessageLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.MessageLabel.Location = new System.Drawing.Point(0, 0);
            this.MessageLabel.Margin = new System.Windows.Forms.Padding(5);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(283, 76);
            this.MessageLabel.TabIndex = 2;
            this.MessageLabel.Tag = "tall";
            this.MessageLabel.Text = "MessageLabel";
            this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxLoader
            // 
            this.pictureBoxLoader.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxLoader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxLoader.Image = norlero.Properties.Resources.triple_intersection_loader;
            this.pictureBoxLoader.Location = new System.Drawing.Point(74, 100);
            this.pictureBoxLoader.Name = "pictureBoxLoader";
            this.pictureBoxLoader.Size = new System.Drawing.Size(128, 118);
            this.pictureBoxLoader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLoader.TabIndex = 0;
            this.pictureBoxLoader.TabStop = false;
            // 
            // ucProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBoxLoader);
            this.Controls.Add(this.MessageLabel);
            this.Name = "ucProgressBar";
            this.Size = new System.Drawing.Size(283, 266);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.PictureBox pictureBoxLoader;
    }
}
