using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace pribera
{
    public partial class AboutDlg
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblProductVersion;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblOK;
        private System.Windows.Forms.Label label1;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDlg));
            this.lblProductVersion = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblOK = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProductVersion
            // 
            this.lblProductVersion.AutoSize = true;
            this.lblProductVersion.BackColor = System.Drawing.Color.Black;
            this.lblProductVersion.ForeColor = System.Drawing.Color.White;
            this.lblProductVersion.Location = new System.Drawing.Point(70, 37);
            this.lblProductVersion.Name = "ProductVersion";
            this.lblProductVersion.Size = new System.Drawing.Size(23, 12);
            this.lblProductVersion.TabIndex = 0;
            this.lblProductVersion.Text = "4.0";
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.BackgroundImage = pribera.Properties.Resources.about_button;
            this.panel1.Controls.Add(this.lblOK);
            this.panel1.Location = new System.Drawing.Point(302, 72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(34, 24);
            this.panel1.TabIndex = 1;
            // 
            // lblOK
            // 
            this.lblOK.AutoSize = true;
            this.lblOK.BackColor = System.Drawing.Color.Black;
            this.lblOK.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOK.ForeColor = System.Drawing.Color.White;
            this.lblOK.Location = new System.Drawing.Point(6, 6);
            this.lblOK.Name = "lblOK";
            this.lblOK.Size = new System.Drawing.Size(22, 14);
            this.lblOK.TabIndex = 0;
            this.lblOK.Text = "OK";
            this.lblOK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblOK_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "www.calveto.com";
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // AboutDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = pribera.Properties.Resources.about_background;
            this.ClientSize = new System.Drawing.Size(353, 112);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblProductVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AboutDlg";
            this.Text = "AboutDlg";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AboutDlg_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AboutDlg_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AboutDlg_MouseUp);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
    
}
