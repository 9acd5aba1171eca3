namespace ScalareFaraInterpolare
{
    partial class FormScaledIamge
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
            this.panelScaledImage = new System.Windows.Forms.Panel();
            this.pictureBoxScaledImage = new System.Windows.Forms.PictureBox();
            this.panelScaledImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScaledImage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelScaledImage
            // 
            this.panelScaledImage.AutoScroll = true;
            this.panelScaledImage.Controls.Add(this.pictureBoxScaledImage);
            this.panelScaledImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScaledImage.Location = new System.Drawing.Point(0, 0);
            this.panelScaledImage.Name = "panelScaledImage";
            this.panelScaledImage.Size = new System.Drawing.Size(1168, 734);
            this.panelScaledImage.TabIndex = 2;
            // 
            // pictureBoxScaledImage
            // 
            this.pictureBoxScaledImage.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxScaledImage.Name = "pictureBoxScaledImage";
            this.pictureBoxScaledImage.Size = new System.Drawing.Size(187, 173);
            this.pictureBoxScaledImage.TabIndex = 0;
            this.pictureBoxScaledImage.TabStop = false;
            // 
            // FormScaledIamge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1168, 734);
            this.Controls.Add(this.panelScaledImage);
            this.Name = "FormScaledIamge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scaled image";
            this.Load += new System.EventHandler(this.FormScaledIamge_Load);
            this.panelScaledImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScaledImage)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelScaledImage;
        private System.Windows.Forms.PictureBox pictureBoxScaledImage;
    }
}
