/*
 * Shows one Event Log window listing every entry LogWriter has recorded, newest first, and keeps
 * it current while open. ShowWindow runs on MainForm's UI thread, creates the single instance if
 * none exists and shows it centered. Load fills the list from LogWriter.logs and then subscribes
 * to NewLogAdded, and FormClosed unsubscribes and clears the instance so the next ShowWindow
 * builds a fresh form. The Upload button sends the log files through LogFileUploader and reports
 * the outcome with the zip size.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace pribera
{
    public class EventLog : Form
    {
        /// <summary>
        /// Must be set before ShowWindow is called, because its Invoke provides the UI thread that
        /// creates and shows this window.
        /// </summary>
        public static Form MainForm { private get; set; }

        public static void ShowWindow()
        {
            try
            {
                // If MainForm is unset or Invoke throws, the empty catch below makes ShowWindow
                // return without showing anything.
                MainForm.Invoke((MethodInvoker)delegate()
                {
                    if (singletonInstance == null)
                        singletonInstance = new EventLog();

                    // A window that is already visible is left as it is; calling again neither
                    // re-centers nor reactivates it.
                    if (!singletonInstance.Visible)
                    {
                        singletonInstance.StartPosition = FormStartPosition.CenterScreen;
                        singletonInstance.Show();
                        singletonInstance.Activate();
                    }
                });
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// Null whenever no window is open; set in ShowWindow and reset in FormClosed.
        /// </summary>
        private static EventLog singletonInstance;

        private EventLog()
        {
            InitializeComponent();
        }

        private void EventLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the reference makes ShowWindow create a new form next time, since a closed
            // form cannot be shown again.
            singletonInstance = null;
            LogWriter.NewLogAdded -= new EventHandler(LogWriter_NewLogAdded);
        }

        private void EventLog_Load(object sender, EventArgs e)
        {
            showExistingLogsOnGUI();

            LogWriter.NewLogAdded += new EventHandler(LogWriter_NewLogAdded);
        }
 
        private void showExistingLogsOnGUI()
        {
            lstLogs.Items.Clear();
            // LogWriter.logs is oldest first, and inserting each item at index 0 reverses it: A,
            // B, C becomes C, B, A.
            foreach (String logItem in LogWriter.logs)
            {
                lstLogs.Items.Insert(0, logItem);
            }

            // The text box starts on the newest entry; an empty log leaves it blank.
            if (lstLogs.Items.Count > 0)
                txtLog.Text = lstLogs.Items[0] as string;
        }

        private void LogWriter_NewLogAdded(object sender, EventArgs e)
        {
            // LogWriter passes the entry text as the sender, so the sender is cast back to a
            // string.
            addNewLog(sender as String);
        }

        public delegate void addNewLogDelegate(String logItem);

        public void addNewLog(string logItem)
        {
            // NewLogAdded fires on whichever thread logged, so the call is repeated on the UI
            // thread, where the else branch touches the controls.
            if (this.InvokeRequired)
                this.Invoke(new addNewLogDelegate(addNewLog), logItem);
            else
            {
                lstLogs.Items.Insert(0, logItem);
                lstLogs.SelectedIndex = 0;
                txtLog.Text = logItem;
            }
        }

        private void lstLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtLog.Text = lstLogs.SelectedItem as string;
        }

        private void btnUploadLogFiles_Click(object sender, EventArgs e)
        {
            long zipFileSize = 0;
            // Arguments are evaluated left to right, so the upload runs and fills zipFileSize
            // before zipFileSize.ToString() is read.
            MessageBox.Show(
                String.Format("{0}: {1} bytes", 
                    LogFileUploader.UploadZippedGRLogFiles("Manually", out zipFileSize) ? "Uploaded successfully" : "Failed to upload",
                    zipFileSize.ToString()));
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lstLogs;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnUploadLogFiles;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventLog));
            this.lstLogs = new System.Windows.Forms.ListBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnUploadLogFiles = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstLogs
            // 
            this.lstLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLogs.FormattingEnabled = true;
            this.lstLogs.ItemHeight = 12;
            this.lstLogs.Location = new System.Drawing.Point(0, 0);
            this.lstLogs.Name = "lstLogs";
            this.lstLogs.Size = new System.Drawing.Size(679, 358);
            this.lstLogs.TabIndex = 0;
            this.lstLogs.SelectedIndexChanged += new System.EventHandler(this.lstLogs_SelectedIndexChanged);
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(0, 0);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(679, 135);
            this.txtLog.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.txtLog);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnUploadLogFiles);
            this.splitContainer1.Panel2.Controls.Add(this.lstLogs);
            this.splitContainer1.Size = new System.Drawing.Size(679, 497);
            this.splitContainer1.SplitterDistance = 135;
            this.splitContainer1.TabIndex = 3;
            // 
            // btnUploadLogFiles
            // 
            this.btnUploadLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadLogFiles.Location = new System.Drawing.Point(602, 2);
            this.btnUploadLogFiles.Name = "btnUploadLogFiles";
            this.btnUploadLogFiles.Size = new System.Drawing.Size(57, 23);
            this.btnUploadLogFiles.TabIndex = 1;
            this.btnUploadLogFiles.Text = "Upload";
            this.btnUploadLogFiles.UseVisualStyleBackColor = true;
            this.btnUploadLogFiles.Click += new System.EventHandler(this.btnUploadLogFiles_Click);
            // 
            // EventLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 497);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventLog";
            this.Text = "Event Log";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EventLog_FormClosed);
            this.Load += new System.EventHandler(this.EventLog_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
