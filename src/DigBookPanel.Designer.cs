namespace pribera
{
    partial class DigBookPanel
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
            this.chkLstBooks = new System.Windows.Forms.CheckedListBox();
            this.pnlBooks = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.pnlBooks.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkLstBooks
            // 
            this.chkLstBooks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkLstBooks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkLstBooks.FormattingEnabled = true;
            this.chkLstBooks.Location = new System.Drawing.Point(0, 31);
            this.chkLstBooks.Name = "chkLstBooks";
            this.chkLstBooks.Size = new System.Drawing.Size(357, 188);
            this.chkLstBooks.TabIndex = 0;
            // 
            // pnlBooks
            // 
            this.pnlBooks.Controls.Add(this.btnExport);
            this.pnlBooks.Controls.Add(this.checkBox1);
            this.pnlBooks.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBooks.Location = new System.Drawing.Point(0, 0);
            this.pnlBooks.Name = "pnlBooks";
            this.pnlBooks.Size = new System.Drawing.Size(357, 31);
            this.pnlBooks.TabIndex = 1;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(3, 8);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(156, 16);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Select All/Select None";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(269, 4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            // 
            // DigBookPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkLstBooks);
            this.Controls.Add(this.pnlBooks);
            this.Name = "DigBookPanel";
            this.Size = new System.Drawing.Size(357, 219);
            this.pnlBooks.ResumeLayout(false);
            this.pnlBooks.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox chkLstBooks;
        private System.Windows.Forms.Panel pnlBooks;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnExport;
    }
}
