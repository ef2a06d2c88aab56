namespace pribera
{
    partial class P33PictureThumbnailControl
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
            this.picThePicture = new System.Windows.Forms.PictureBox();
            this.chkChecked = new System.Windows.Forms.CheckBox();
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picThePicture)).BeginInit();
            this.tlpBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // picThePicture
            // 
            this.picThePicture.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picThePicture.Location = new System.Drawing.Point(9, 3);
            this.picThePicture.Name = "picThePicture";
            this.picThePicture.Size = new System.Drawing.Size(87, 80);
            this.picThePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picThePicture.TabIndex = 0;
            this.picThePicture.TabStop = false;
            this.picThePicture.Click += new System.EventHandler(this.picThePicture_Click);
            this.picThePicture.DoubleClick += new System.EventHandler(this.picThePicture_DoubleClick);
            // 
            // chkChecked
            // 
            this.chkChecked.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.chkChecked.AutoSize = true;
            this.chkChecked.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkChecked.Location = new System.Drawing.Point(45, 89);
            this.chkChecked.Name = "chkChecked";
            this.chkChecked.Size = new System.Drawing.Size(15, 14);
            this.chkChecked.TabIndex = 1;
            this.chkChecked.UseVisualStyleBackColor = true;
            this.chkChecked.CheckedChanged += new System.EventHandler(this.chkIsCopy_CheckedChanged);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.chkChecked, 0, 1);
            this.tlpBase.Controls.Add(this.picThePicture, 0, 0);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 2;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.Size = new System.Drawing.Size(106, 106);
            this.tlpBase.TabIndex = 2;
            // 
            // P33PictureThumbnailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpBase);
            this.Name = "P33PictureThumbnailControl";
            this.Size = new System.Drawing.Size(106, 106);
            ((System.ComponentModel.ISupportInitialize)(this.picThePicture)).EndInit();
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picThePicture;
        private System.Windows.Forms.CheckBox chkChecked;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
    }
}
