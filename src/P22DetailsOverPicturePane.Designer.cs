namespace pribera
{
    partial class P22DetailsOverPicturePane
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
            this.pnlDetails = new System.Windows.Forms.TableLayoutPanel();
            this.picPicture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDetails
            // 
            this.pnlDetails.ColumnCount = 1;
            this.pnlDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlDetails.Location = new System.Drawing.Point(31, 95);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.RowCount = 1;
            this.pnlDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlDetails.Size = new System.Drawing.Size(200, 102);
            this.pnlDetails.TabIndex = 1;
            this.pnlDetails.Visible = false;
            // 
            // picPicture
            // 
            this.picPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picPicture.Location = new System.Drawing.Point(18, 17);
            this.picPicture.Name = "picPicture";
            this.picPicture.Size = new System.Drawing.Size(229, 193);
            this.picPicture.TabIndex = 0;
            this.picPicture.TabStop = false;
            // 
            // P22DetailsOverPicturePane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.picPicture);
            this.Name = "P22DetailsOverPicturePane";
            this.Size = new System.Drawing.Size(263, 224);
            ((System.ComponentModel.ISupportInitialize)(this.picPicture)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picPicture;
        private System.Windows.Forms.TableLayoutPanel pnlDetails;
    }
}
