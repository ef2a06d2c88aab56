/*
 * Copies one track while showing a progress bar. AssignTrack must be called before the form is
 * shown, because the Shown event starts a worker thread. That thread subscribes to the track's
 * progress, copies the track through RipTrack and then closes the form on the UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace pribera
{
    /// <summary>
    /// Copies one track to the PC. Shown as a dialog, it copies on a worker thread with a progress
    /// bar and closes itself when the copy is done; RipTrack copies at once without a window.
    /// </summary>
    public class FrmRipOneFile : Form
    {
        private TrackAbstractBase track;

        public FrmRipOneFile()
        {
            InitializeComponent();
        }

        public static void RipTrack(TrackAbstractBase track)
        {
            track.CopyToDestinationAndRecheckRecoveryStatus();
        }

        public void AssignTrack(TrackAbstractBase track)
        {
            this.track = track;
            this.Text = string.Format("{0} \"{1}\"", Loc.S.P7Recovering, track.Title);
        }

        private void FrmRipOneFile_Shown(object sender, EventArgs e)
        {
            new Thread(ripThreadStart) { Name = "FrmRipOneFile rip thread", IsBackground = true }.Start();
        }

        private void ripThreadStart()
        {
            // Subscribed only for the length of the copy and removed after it, so later copies of
            // the same track do not update this closed form.
            track.FileCopyProgress += track_FileCopyProgress;
            RipTrack(track);
            track.FileCopyProgress -= track_FileCopyProgress;
            this.Invoke((MethodInvoker)Close);
        }

        private void track_FileCopyProgress(long fileLength, long bytesTransferred)
        {
            // A zero length gives 0 instead of dividing by zero; for example, 3,000 of 12,000
            // bytes gives 25, and the result is capped at the bar's maximum.
            int percent = fileLength > 0 ? (int)(bytesTransferred * 100 / fileLength) : 0;
            this.Invoke((MethodInvoker)delegate
            {
                prgBarRip.Value = Math.Min(percent, prgBarRip.Maximum);
            });
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private ProgressBar prgBarRip;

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
            this.prgBarRip = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // prgBarRip
            // 
            this.prgBarRip.Location = new System.Drawing.Point(12, 20);
            this.prgBarRip.Name = "prgBarRip";
            this.prgBarRip.Size = new System.Drawing.Size(367, 18);
            // 
            // FrmRipOneFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 58);
            this.ControlBox = false;
            this.Controls.Add(this.prgBarRip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmRipOneFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.FrmRipOneFile_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
