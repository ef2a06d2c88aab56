namespace pribera
{
    partial class P5DebugPane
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
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.paneBase = new System.Windows.Forms.Panel();
            this.chkUserAppServices = new System.Windows.Forms.CheckedListBox();
            this.chkAppServiceAllNone = new System.Windows.Forms.CheckBox();
            this.cmbCulture = new System.Windows.Forms.ComboBox();
            this.chkAFCService = new System.Windows.Forms.CheckBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.lblServices = new System.Windows.Forms.Label();
            this.btnShowLogs = new System.Windows.Forms.Button();
            this.paneBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // paneBase
            // 
            this.paneBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.paneBase.Controls.Add(this.chkUserAppServices);
            this.paneBase.Controls.Add(this.chkAppServiceAllNone);
            this.paneBase.Controls.Add(this.cmbCulture);
            this.paneBase.Controls.Add(this.chkAFCService);
            this.paneBase.Controls.Add(this.lblLanguage);
            this.paneBase.Controls.Add(this.lblServices);
            this.paneBase.Controls.Add(this.btnShowLogs);
            this.paneBase.Location = new System.Drawing.Point(122, 3);
            this.paneBase.Name = "paneBase";
            this.paneBase.Size = new System.Drawing.Size(447, 395);
            this.paneBase.TabIndex = 27;
            // 
            // chkUserAppServices
            // 
            this.chkUserAppServices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.chkUserAppServices.FormattingEnabled = true;
            this.chkUserAppServices.Location = new System.Drawing.Point(33, 98);
            this.chkUserAppServices.Name = "chkUserAppServices";
            this.chkUserAppServices.Size = new System.Drawing.Size(384, 270);
            this.chkUserAppServices.TabIndex = 23;
            // 
            // chkAppServiceAllNone
            // 
            this.chkAppServiceAllNone.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkAppServiceAllNone.AutoSize = true;
            this.chkAppServiceAllNone.Checked = true;
            this.chkAppServiceAllNone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAppServiceAllNone.Location = new System.Drawing.Point(296, 72);
            this.chkAppServiceAllNone.Name = "chkAppServiceAllNone";
            this.chkAppServiceAllNone.Size = new System.Drawing.Size(121, 20);
            this.chkAppServiceAllNone.TabIndex = 26;
            this.chkAppServiceAllNone.Text = "Select All/None";
            this.chkAppServiceAllNone.UseVisualStyleBackColor = true;
            this.chkAppServiceAllNone.CheckedChanged += new System.EventHandler(this.chkAppServiceAllNone_CheckedChanged);
            // 
            // cmbCulture
            // 
            this.cmbCulture.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCulture.ForeColor = System.Drawing.Color.Black;
            this.cmbCulture.FormattingEnabled = true;
            this.cmbCulture.Items.AddRange(new object[] {
            "en: English",
            "zh-CN: 简体中文"});
            this.cmbCulture.Location = new System.Drawing.Point(109, 15);
            this.cmbCulture.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbCulture.Name = "cmbCulture";
            this.cmbCulture.Size = new System.Drawing.Size(155, 24);
            this.cmbCulture.TabIndex = 20;
            this.cmbCulture.SelectedIndexChanged += new System.EventHandler(this.cmbCulture_SelectedIndexChanged);
            // 
            // chkAFCService
            // 
            this.chkAFCService.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkAFCService.AutoSize = true;
            this.chkAFCService.Checked = true;
            this.chkAFCService.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAFCService.Location = new System.Drawing.Point(36, 72);
            this.chkAFCService.Name = "chkAFCService";
            this.chkAFCService.Size = new System.Drawing.Size(115, 20);
            this.chkAFCService.TabIndex = 25;
            this.chkAFCService.Text = "com.apple.afc";
            this.chkAFCService.UseVisualStyleBackColor = true;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(30, 18);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(72, 16);
            this.lblLanguage.TabIndex = 21;
            this.lblLanguage.Text = "Language";
            // 
            // lblServices
            // 
            this.lblServices.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblServices.AutoSize = true;
            this.lblServices.Location = new System.Drawing.Point(30, 50);
            this.lblServices.Name = "lblServices";
            this.lblServices.Size = new System.Drawing.Size(165, 16);
            this.lblServices.TabIndex = 24;
            this.lblServices.Text = "Deep search on services";
            // 
            // btnShowLogs
            // 
            this.btnShowLogs.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnShowLogs.Location = new System.Drawing.Point(296, 14);
            this.btnShowLogs.Name = "btnShowLogs";
            this.btnShowLogs.Size = new System.Drawing.Size(121, 24);
            this.btnShowLogs.TabIndex = 22;
            this.btnShowLogs.Text = "Show logs";
            this.btnShowLogs.UseVisualStyleBackColor = true;
            this.btnShowLogs.Click += new System.EventHandler(this.btnShowLogs_Click);
            // 
            // P5DebugPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.paneBase);
            this.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "P5DebugPane";
            this.Size = new System.Drawing.Size(690, 401);
            this.paneBase.ResumeLayout(false);
            this.paneBase.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Panel paneBase;
        private System.Windows.Forms.ComboBox cmbCulture;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.Button btnShowLogs;
        private System.Windows.Forms.CheckedListBox chkUserAppServices;
        private System.Windows.Forms.Label lblServices;
        private System.Windows.Forms.CheckBox chkAFCService;
        private System.Windows.Forms.CheckBox chkAppServiceAllNone;
    }
}
