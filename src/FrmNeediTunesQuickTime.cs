/*
 * A plain dialog whose texts the caller fills in through SetTexts before it is shown; clicking the
 * link opens its text, and the button closes the window.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace pribera
{
    /// <summary>
    /// Tells the user which Apple program to install, with a link to its download page.
    /// </summary>
    public class FrmNeediTunesQuickTime : Form
    {
        public FrmNeediTunesQuickTime()
        {
            InitializeComponent();
            btnOK.Text = Loc.S.P8Close;
        }

        /// <summary>
        /// The second text, when given, is shown below the link.
        /// </summary>
        public void SetTexts(string title, string message, string url, string afterDownloadText)
        {
            this.Text = title;
            lblMessage.Text = message;
            // The link opens its own displayed text, so the url shown is exactly the one launched.
            lnkDownload.Text = url;
            lblAfterDownload.Text = afterDownloadText;
        }

        private void lnkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start hands the text to the shell, which opens a web address in the
                // default browser; a failure is only logged, and the dialog stays open.
                Process.Start(lnkDownload.Text);
            }
            catch (Exception err)
            {
                LogWriter.LogException("Failed to open " + lnkDownload.Text, err);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private LinkLabel lnkDownload;
        private Label lblAfterDownload;
        private Button btnOK;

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
            this.lblMessage = new System.Windows.Forms.Label();
            this.lnkDownload = new System.Windows.Forms.LinkLabel();
            this.lblAfterDownload = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(360, 40);
            // 
            // lnkDownload
            // 
            this.lnkDownload.AutoSize = true;
            this.lnkDownload.Location = new System.Drawing.Point(12, 58);
            this.lnkDownload.Name = "lnkDownload";
            this.lnkDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownload_LinkClicked);
            // 
            // lblAfterDownload
            // 
            this.lblAfterDownload.AutoSize = true;
            this.lblAfterDownload.Location = new System.Drawing.Point(12, 82);
            this.lblAfterDownload.Name = "lblAfterDownload";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(259, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(113, 23);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmNeediTunesQuickTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 145);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lnkDownload);
            this.Controls.Add(this.lblAfterDownload);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNeediTunesQuickTime";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
