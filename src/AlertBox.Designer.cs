namespace pribera
{
    partial class AlertBox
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertBox));
            this.btnOK = new System.Windows.Forms.Button();
            this.statusMessage = new System.Windows.Forms.TextBox();
            this.btnOpenOutputDirectory = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(292, 87);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 21);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // statusMessage
            // 
            this.statusMessage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.statusMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.statusMessage.Location = new System.Drawing.Point(12, 11);
            this.statusMessage.Multiline = true;
            this.statusMessage.Name = "statusMessage";
            this.statusMessage.Size = new System.Drawing.Size(355, 70);
            this.statusMessage.TabIndex = 1;
            // 
            // btnOpenOutputDirectory
            // 
            this.btnOpenOutputDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenOutputDirectory.Location = new System.Drawing.Point(168, 87);
            this.btnOpenOutputDirectory.Name = "btnOpenOutputDirectory";
            this.btnOpenOutputDirectory.Size = new System.Drawing.Size(118, 21);
            this.btnOpenOutputDirectory.TabIndex = 0;
            this.btnOpenOutputDirectory.Text = "Open output directory";
            this.btnOpenOutputDirectory.UseVisualStyleBackColor = true;
            this.btnOpenOutputDirectory.Click += new System.EventHandler(this.btnOpenOutputDirectory_Click);
            // 
            // AlertBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(379, 118);
            this.Controls.Add(this.statusMessage);
            this.Controls.Add(this.btnOpenOutputDirectory);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AlertBox";
            this.Text = "Recovery complete";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox statusMessage;
        private System.Windows.Forms.Button btnOpenOutputDirectory;
    }
}
