/*
 * Copies the items checked in the audio, video, picture and book panes from the connected device
 * into a folder on the PC. It can also import the ripped audio into iTunes and copy play data back
 * onto the iTunes tracks. On load and after a folder change, prepareFilesToRip takes snapshots of
 * the checked items, totals their not-recovered sizes against the drive's free space, and sizes
 * the progress bar. The Rip button starts a background thread that works through the categories in
 * a fixed order. The iTunes database audio is handled by an exporter whose events drive progress
 * and the metadata pass. Worker code reaches the controls only through Invoke, and closing the
 * form sets stopRipping, which every stage and exporter callback checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;
using SharePodLib.Export;
using SharePodLib.Parsers.iTunesDB;
using SharePodLib.Export.InfoProvider;
using SharePodLib.Parsers;

using iTunesLib;
using pribera.ITunesImporters;
using pribera.Loc;

namespace pribera
{
    public partial class FrmRip : Form
    {
        #region Constructor and Members

        /// <summary>
        /// Default destination is a "PribeRa" folder under the user's Documents folder. It is used
        /// when no folder has been saved yet.
        /// </summary>
        private static String DEFAULT_GR5_RIP_TO_FOLDER = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PribeRa");

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private IContainer components;
        private FolderBrowserDialog folderBrowserDialog;
        private TextBox txtRipTo;
        private Label lblSaveTo;
        private Button btnBrowseDir;
        private Button btnRip;
        private CheckBox chkITunes;
        private Label lblAudioFiles;
        private Label lblVideoFiles;
        private Label lblPictures;
        private Label lblBooks;
        private GroupBox grpSettings;
        private GroupBox grpFilesToRip;
        private ProgressBar prgBarRip;
        private Label lblRipPercentageDone;
        private Button btnOpenOutput;
        private Button btnCloseWindow;
        private Label lblDriveFreeSpace;

        /// <summary>
        /// Assigned by btnRip_Click when the product is not registered. startITunesDBMusicRecover
        /// checks it and, if it is still visible, brings it forward instead of exporting.
        /// </summary>
        public RegistrationForm RegistrationFormPoppingUpDuringRip;

        /// <summary>
        /// COM connection to iTunes, created only when chkITunes is checked as iTunes database
        /// recovery starts. startMetadataRecovery reads it later.
        /// </summary>
        private iTunesLib.iTunesApp itunes = null;

        /// <summary>
        /// Rebuilt for each iTunes database export. Exporter_ProgressEvent fills it,
        /// Exporter_Completed checks its count, and startMetadataRecovery walks its keys.
        /// </summary>
        private Dictionary<Track, CopyResult> recoveredAndSkippedTracksDict = null;

        /// <summary>
        /// These checked-item snapshots are taken by prepareFilesToRip and consumed by
        /// ripThreadStart. Changes made in the panes after the snapshot are not seen until
        /// prepareFilesToRip runs again.
        /// </summary>
        private List<TrackITunesDB> checkedAudioTracksFromITunesDB;
        private List<TrackAbstractBase> checkedAudioTracksFromDeepSearch;
        private List<TrackAbstractBase> checkedVideoFiles;
        /// <summary>
        /// Maps an album key to the pictures checked in that album. ripPictures creates one
        /// destination folder per key.
        /// </summary>
        private Dictionary<String, List<PictureAbstractBase>> checkedPictures;
        private List<TrackAbstractBase> checkedBooks;

        /// <summary>
        /// Total number of checked pictures. ripPictures lowers it on the UI thread for each
        /// picture reported as NotValid_Removed.
        /// </summary>
        private int pictureCount;

        /// <summary>
        /// stopRipping is set on the UI thread by FrmRip_FormClosing and read by the worker between
        /// stages and after items. The exporter callbacks abort ripThread when they see it set.
        /// </summary>
        private Thread ripThread;
        private Boolean stopRipping = false;

        protected override void Dispose(Boolean isDisposing)
        {
            if (isDisposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Designer layout. Every caption set here except the checkbox default is replaced by
        /// localized text in FrmRip_Load. btnOpenOutput and btnCloseWindow start hidden and are
        /// later moved onto btnRip's position.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRip));
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.txtRipTo = new System.Windows.Forms.TextBox();
            this.lblSaveTo = new System.Windows.Forms.Label();
            this.btnBrowseDir = new System.Windows.Forms.Button();
            this.btnRip = new System.Windows.Forms.Button();
            this.chkITunes = new System.Windows.Forms.CheckBox();
            this.lblAudioFiles = new System.Windows.Forms.Label();
            this.lblVideoFiles = new System.Windows.Forms.Label();
            this.lblPictures = new System.Windows.Forms.Label();
            this.lblBooks = new System.Windows.Forms.Label();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.grpFilesToRip = new System.Windows.Forms.GroupBox();
            this.prgBarRip = new System.Windows.Forms.ProgressBar();
            this.lblRipPercentageDone = new System.Windows.Forms.Label();
            this.btnOpenOutput = new System.Windows.Forms.Button();
            this.btnCloseWindow = new System.Windows.Forms.Button();
            this.lblDriveFreeSpace = new System.Windows.Forms.Label();
            this.grpSettings.SuspendLayout();
            this.grpFilesToRip.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtRipTo
            // 
            this.txtRipTo.Location = new System.Drawing.Point(7, 51);
            this.txtRipTo.Name = "txtRipTo";
            this.txtRipTo.ReadOnly = true;
            this.txtRipTo.Size = new System.Drawing.Size(353, 21);
            this.txtRipTo.TabIndex = 1;
            // 
            // lblSaveTo
            // 
            this.lblSaveTo.AutoSize = true;
            this.lblSaveTo.Location = new System.Drawing.Point(6, 25);
            this.lblSaveTo.Name = "lblSaveTo";
            this.lblSaveTo.Size = new System.Drawing.Size(83, 12);
            this.lblSaveTo.TabIndex = 1;
            this.lblSaveTo.Text = "Save files to";
            // 
            // btnBrowseDir
            // 
            this.btnBrowseDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseDir.AutoSize = true;
            this.btnBrowseDir.Location = new System.Drawing.Point(267, 20);
            this.btnBrowseDir.Name = "btnBrowseDir";
            this.btnBrowseDir.Size = new System.Drawing.Size(93, 22);
            this.btnBrowseDir.TabIndex = 0;
            this.btnBrowseDir.Text = "Change folder";
            this.btnBrowseDir.UseVisualStyleBackColor = true;
            this.btnBrowseDir.Click += new System.EventHandler(this.btnBrowseDir_Click);
            // 
            // btnRip
            // 
            this.btnRip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRip.AutoSize = true;
            this.btnRip.Location = new System.Drawing.Point(139, 347);
            this.btnRip.Name = "btnRip";
            this.btnRip.Size = new System.Drawing.Size(113, 23);
            this.btnRip.TabIndex = 3;
            this.btnRip.Text = "Rip!";
            this.btnRip.UseVisualStyleBackColor = true;
            this.btnRip.Click += new System.EventHandler(this.btnRip_Click);
            // 
            // chkITunes
            // 
            this.chkITunes.AutoSize = true;
            this.chkITunes.Checked = true;
            this.chkITunes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkITunes.Location = new System.Drawing.Point(8, 82);
            this.chkITunes.Name = "chkITunes";
            this.chkITunes.Size = new System.Drawing.Size(324, 16);
            this.chkITunes.TabIndex = 2;
            this.chkITunes.Text = "Also import ripped audio and video files to iTunes";
            this.chkITunes.UseVisualStyleBackColor = true;
            this.chkITunes.CheckedChanged += new System.EventHandler(this.chkITunes_CheckedChanged);
            // 
            // lblAudioFiles
            // 
            this.lblAudioFiles.AutoSize = true;
            this.lblAudioFiles.Location = new System.Drawing.Point(6, 18);
            this.lblAudioFiles.Name = "lblAudioFiles";
            this.lblAudioFiles.Size = new System.Drawing.Size(71, 12);
            this.lblAudioFiles.TabIndex = 5;
            this.lblAudioFiles.Text = "Audio files";
            // 
            // lblVideoFiles
            // 
            this.lblVideoFiles.AutoSize = true;
            this.lblVideoFiles.Location = new System.Drawing.Point(6, 40);
            this.lblVideoFiles.Name = "lblVideoFiles";
            this.lblVideoFiles.Size = new System.Drawing.Size(71, 12);
            this.lblVideoFiles.TabIndex = 6;
            this.lblVideoFiles.Text = "Video files";
            // 
            // lblPictures
            // 
            this.lblPictures.AutoSize = true;
            this.lblPictures.Location = new System.Drawing.Point(6, 62);
            this.lblPictures.Name = "lblPictures";
            this.lblPictures.Size = new System.Drawing.Size(53, 12);
            this.lblPictures.TabIndex = 7;
            this.lblPictures.Text = "Pictures";
            // 
            // lblBooks
            // 
            this.lblBooks.AutoSize = true;
            this.lblBooks.Location = new System.Drawing.Point(6, 85);
            this.lblBooks.Name = "lblBooks";
            this.lblBooks.Size = new System.Drawing.Size(35, 12);
            this.lblBooks.TabIndex = 8;
            this.lblBooks.Text = "Books";
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.txtRipTo);
            this.grpSettings.Controls.Add(this.lblSaveTo);
            this.grpSettings.Controls.Add(this.btnBrowseDir);
            this.grpSettings.Controls.Add(this.chkITunes);
            this.grpSettings.Location = new System.Drawing.Point(12, 9);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(367, 107);
            this.grpSettings.TabIndex = 9;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "Settings";
            // 
            // grpFilesToRip
            // 
            this.grpFilesToRip.Controls.Add(this.lblAudioFiles);
            this.grpFilesToRip.Controls.Add(this.lblVideoFiles);
            this.grpFilesToRip.Controls.Add(this.lblBooks);
            this.grpFilesToRip.Controls.Add(this.lblPictures);
            this.grpFilesToRip.Location = new System.Drawing.Point(12, 128);
            this.grpFilesToRip.Name = "grpFilesToRip";
            this.grpFilesToRip.Size = new System.Drawing.Size(367, 104);
            this.grpFilesToRip.TabIndex = 10;
            this.grpFilesToRip.TabStop = false;
            this.grpFilesToRip.Text = "Files to rip";
            // 
            // prgBarRip
            // 
            this.prgBarRip.Location = new System.Drawing.Point(12, 265);
            this.prgBarRip.Name = "prgBarRip";
            this.prgBarRip.Size = new System.Drawing.Size(367, 18);
            this.prgBarRip.TabIndex = 11;
            // 
            // lblRipPercentageDone
            // 
            this.lblRipPercentageDone.AutoEllipsis = true;
            this.lblRipPercentageDone.Location = new System.Drawing.Point(14, 295);
            this.lblRipPercentageDone.Name = "lblRipPercentageDone";
            this.lblRipPercentageDone.Size = new System.Drawing.Size(358, 41);
            this.lblRipPercentageDone.TabIndex = 12;
            // 
            // btnOpenOutput
            // 
            this.btnOpenOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOpenOutput.Location = new System.Drawing.Point(260, 347);
            this.btnOpenOutput.Name = "btnOpenOutput";
            this.btnOpenOutput.Size = new System.Drawing.Size(113, 23);
            this.btnOpenOutput.TabIndex = 13;
            this.btnOpenOutput.Text = "Open output";
            this.btnOpenOutput.UseVisualStyleBackColor = true;
            this.btnOpenOutput.Visible = false;
            this.btnOpenOutput.Click += new System.EventHandler(this.btnOpenOutput_Click);
            // 
            // btnCloseWindow
            // 
            this.btnCloseWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCloseWindow.Location = new System.Drawing.Point(18, 347);
            this.btnCloseWindow.Name = "btnCloseWindow";
            this.btnCloseWindow.Size = new System.Drawing.Size(113, 23);
            this.btnCloseWindow.TabIndex = 14;
            this.btnCloseWindow.Text = "Close window";
            this.btnCloseWindow.UseVisualStyleBackColor = true;
            this.btnCloseWindow.Visible = false;
            this.btnCloseWindow.Click += new System.EventHandler(this.btnCloseWindow_Click);
            // 
            // lblDriveFreeSpace
            // 
            this.lblDriveFreeSpace.AutoSize = true;
            this.lblDriveFreeSpace.Location = new System.Drawing.Point(15, 239);
            this.lblDriveFreeSpace.Name = "lblDriveFreeSpace";
            this.lblDriveFreeSpace.Size = new System.Drawing.Size(35, 12);
            this.lblDriveFreeSpace.TabIndex = 15;
            this.lblDriveFreeSpace.Text = "     ";
            // 
            // FrmRip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 385);
            this.Controls.Add(this.lblDriveFreeSpace);
            this.Controls.Add(this.btnCloseWindow);
            this.Controls.Add(this.btnOpenOutput);
            this.Controls.Add(this.lblRipPercentageDone);
            this.Controls.Add(this.prgBarRip);
            this.Controls.Add(this.grpFilesToRip);
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.btnRip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRip";
            this.ShowInTaskbar = false;
            this.Text = "Rip files to your PC";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRip_FormClosing);
            this.Load += new System.EventHandler(this.FrmRip_Load);
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.grpFilesToRip.ResumeLayout(false);
            this.grpFilesToRip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public FrmRip()
        {
            // CenterParent is applied after the designer layout, so it overrides whatever start
            // position InitializeComponent leaves.
            InitializeComponent();

            this.StartPosition = FormStartPosition.CenterParent;
        }

        #endregion

        #region Form events

        /// <summary>
        /// InitRipToFolder runs first so that txtRipTo and the free-space check in
        /// prepareFilesToRip read a non-empty destination.
        /// </summary>
        private void FrmRip_Load(Object sender, EventArgs e)
        {
            InitRipToFolder();

            this.Text = S.P7Rip_files;
            grpSettings.Text = S.P7Settings;
            lblSaveTo.Text = S.P7Save_files_to;
            btnBrowseDir.Text = S.P7Change_folder;
            chkITunes.Text = S.P7Import_to_iTunes;
            grpFilesToRip.Text = S.P7Files_to_rip;

            btnCloseWindow.Text = S.P7Close_window;
            btnRip.Text = S.P4Rip_files;
            btnOpenOutput.Text = S.P7Open_output;

            this.txtRipTo.Text = Properties.Settings.Default.GR5RipToDirectory;

            // Assigning Checked raises chkITunes_CheckedChanged when the saved value differs from
            // the designer default of true, which saves the settings again.
            chkITunes.Checked = Properties.Settings.Default.EnableITunesImport;

            // Runs last because it overwrites the file-count labels and may replace btnRip with
            // btnCloseWindow.
            prepareFilesToRip();
        }


        /// <summary>
        /// Static, so it can seed the setting without an instance of the form. Only an exact empty
        /// string is replaced, after which the settings are saved at once.
        /// </summary>
        public static void InitRipToFolder()
        {
            if (Properties.Settings.Default.GR5RipToDirectory == String.Empty)
            {
                Properties.Settings.Default.GR5RipToDirectory = DEFAULT_GR5_RIP_TO_FOLDER;
                Properties.Settings.Default.Save();
            }
        }

        private void btnBrowseDir_Click(Object sender, EventArgs e)
        {
            // Starts the dialog at the current destination, or at the default folder when the box
            // is empty.
            if (txtRipTo.Text != "")
            {
                folderBrowserDialog.SelectedPath = txtRipTo.Text;
            }
            else
            {
                folderBrowserDialog.SelectedPath = DEFAULT_GR5_RIP_TO_FOLDER;
            }

            var dialogResult = folderBrowserDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // Paths longer than 80 characters are rejected and the setting stays unchanged.
                // For example, an 81-character selection shows the message and returns before
                // anything is saved.
                if (!String.IsNullOrEmpty(folderBrowserDialog.SelectedPath) && folderBrowserDialog.SelectedPath.Length > 80)
                {
                    MessageBox.Show(folderBrowserDialog.SelectedPath + Environment.NewLine + Environment.NewLine + S.P8Path_too_long);
                    return;
                }
                txtRipTo.Text = folderBrowserDialog.SelectedPath;

                Properties.Settings.Default.GR5RipToDirectory = folderBrowserDialog.SelectedPath;
                Properties.Settings.Default.Save();

                // The panes refresh their recovery status against the new folder before
                // prepareFilesToRip reads their checked items and not-recovered counts, so the
                // order of these calls matters.
                P11AudioListsPane.GetInstance().UpdateFilesRecoveryStatus();
                P12VideoListsPane.GetInstance().UpdateFilesRecoveryStatus();
                P14BookListsPane.GetInstance().UpdateFilesRecoveryStatus();

                P31AudioPane.GetInstance().UpdateRipResults();
                P34BooksPane.GetInstance().UpdateRipResults();

                P13PictureListsPane.GetInstance().UpdatePicturesRecoveryStatus();

                prepareFilesToRip();
            }
        }

        /// <summary>
        /// Mirrors the checkbox into EnableITunesImport and saves immediately. The rip thread reads
        /// both the checkbox and the setting.
        /// </summary>
        private void chkITunes_CheckedChanged(Object sender, EventArgs e)
        {
            if (chkITunes.Checked)
            {
                Properties.Settings.Default.EnableITunesImport = true;
            }
            else
            {
                Properties.Settings.Default.EnableITunesImport = false;
            }

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Safe to call from the rip thread. Invoke blocks the caller until the UI thread has set
        /// the label. Before the window handle exists, the label update is skipped, but the text is
        /// still logged and returned.
        /// </summary>
        private String setPrompt(String prompt)
        {
            if (IsHandleCreated)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    lblRipPercentageDone.Text = prompt;
                });
            }

            LogWriter.LogProgress("FrmRip's prompt: " + prompt);

            return prompt;
        }

        /// <summary>
        /// The bound check runs on the calling thread before marshalling, so Value never goes past
        /// Maximum. With Maximum 3 and Value 3, nothing happens. Items that do not bump leave a gap
        /// that setProgressBarValueToMaximum fills at the end.
        /// </summary>
        private void bumpProgressBarValue()
        {
            MethodInvoker bumpValue = delegate
            {
                prgBarRip.Value = prgBarRip.Value + 1;
            };

            if (prgBarRip.Value < prgBarRip.Maximum && IsHandleCreated)
            {
                Invoke(bumpValue);
            }
        }

        /// <summary>
        /// Used after every stage has finished, so the bar reads full even when some items never
        /// bumped it.
        /// </summary>
        private void setProgressBarValueToMaximum()
        {
            if (IsHandleCreated)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    prgBarRip.Value = prgBarRip.Maximum;
                });
            }
        }

        /// <summary>
        /// Opens the device's serial-number output folder in the shell. The form closes only when
        /// Process.Start returns without throwing; on failure the error is logged and the form
        /// stays open.
        /// </summary>
        private void btnOpenOutput_Click(Object sender, EventArgs e)
        {
            var outputFolderPath = String.Empty;

            try
            {
                outputFolderPath = HelperMethods.GetDestinationSerialNumberDir();
                System.Diagnostics.Process.Start(outputFolderPath);
                Close();
            }
            catch (Exception ex)
            {
                LogWriter.LogException("Failed to open output folder: " + outputFolderPath, ex);
            }
        }

        /// <summary>
        /// Closes the form from any thread by marshalling Close onto the UI thread. Nothing happens
        /// if the handle has not been created.
        /// </summary>
        private void closeForm()
        {
            if (IsHandleCreated)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.Close();
                });
            }
        }

        /// <summary>
        /// Set for the length of one iTunes database export and cleared in Exporter_Completed.
        /// </summary>
        public IPodFileExporter iPodFileExporter { get; private set; }


        /// <summary>
        /// Writes the export plan to the progress log. SelectedTracks reads only tracks, and both
        /// playlist modes read only playlists, so the unused argument may be null.
        /// </summary>
        private void logRecoveringPlan(RecoverMode recoverMode, List<Track> tracks, List<Playlist> playlists)
        {
            StringBuilder planText = new StringBuilder();
            planText.AppendLine("Recovering plan:");
            planText.AppendLine("Recovering mode: " + recoverMode.ToString());
            int trackCounter = 0;
            // The track counter runs across all playlists. Two playlists of 3 and 2 tracks log
            // Track 1 through Track 5, and a track found in both playlists is listed twice.
            int playlistCounter = 0;
            switch (recoverMode)
            {
                case RecoverMode.SelectedTracks:
                    planText.AppendLine(tracks.Count + " tracks.");
                    foreach (Track selectedTrack in tracks)
                    {
                        planText.AppendLine(String.Format("Track {0}: {1}", ++trackCounter, selectedTrack.TrackKey));
                    }
                    break;
                case RecoverMode.SelectedPlaylists:
                case RecoverMode.AllPlaylistsAndTracks:
                    planText.AppendLine(playlists.Count + " playlists.");
                    foreach (Playlist playlist in playlists)
                    {
                        planText.AppendLine(String.Format("Playlist {0}: {1} containing {2} tracks", ++playlistCounter, playlist.Name, playlist.AudioTracks.Count));
                        foreach (Track selectedTrack in playlist.AudioTracks)
                        {
                            planText.AppendLine(String.Format("Track {0}: {1}", ++trackCounter, selectedTrack.TrackKey));
                        }
                    }
                    break;
            }
            LogWriter.LogProgress(planText.ToString());
        }

        /// <summary>
        /// Runs on the rip thread. It checks the preconditions, optionally connects to iTunes and
        /// confirms the import with the user, and then hands every playlist on the device to an
        /// exporter. Progress comes back through the Exporter_* handlers. Each early return leaves
        /// the remaining rip stages to run.
        /// </summary>
        private void startITunesDBMusicRecover()
        {
            // The registration form is activated through its own Invoke because this method runs
            // off the UI thread.
            MethodInvoker popupRegistrationForm = delegate
            {
                RegistrationFormPoppingUpDuringRip.Activate();
            };

            try
            {
                if (RegistrationFormPoppingUpDuringRip != null && RegistrationFormPoppingUpDuringRip.Visible)
                {
                    RegistrationFormPoppingUpDuringRip.Invoke(popupRegistrationForm);
                    return;
                }

                // Without a device there is nothing to export; the prompt is shown and the later
                // stages still run.
                if (Form1.IPod == null)
                {
                    setPrompt(S.P39No_iDevice_found);
                    return;
                }

                setPrompt(S.P7Communicate_with_iTunes);

                if (chkITunes.Checked)
                {
                    try
                    {
                        // Creating the COM object connects to iTunes. If that fails, a message box
                        // is shown from the rip thread and the whole iTunes database stage is
                        // skipped.
                        itunes = new iTunesLib.iTunesAppClass();
                        setPrompt(S.P7ITunes_connected);
                    }
                    catch (Exception )
                    {
                        setPrompt(S.P7ITunes_not_connected);

                        StringBuilder iTunesNotConnectedMessageBoxContent = new StringBuilder();
                        iTunesNotConnectedMessageBoxContent.AppendLine(S.P7ITunes_not_connected);
                        iTunesNotConnectedMessageBoxContent.AppendLine(S.P7Close_iTunes);
                        iTunesNotConnectedMessageBoxContent.AppendLine(S.P7PribeRa_launch_iTunes);
                        iTunesNotConnectedMessageBoxContent.AppendLine("");
                        iTunesNotConnectedMessageBoxContent.AppendLine(S.P7iTunes_installation_problem);
                        iTunesNotConnectedMessageBoxContent.AppendLine(String.Format("{0} \"{1}\"", S.P7Uncheck_option, S.P7Import_to_iTunes));
                        iTunesNotConnectedMessageBoxContent.AppendLine(S.P7Import_into_iTunes_manually);

                        MessageBox.Show(iTunesNotConnectedMessageBoxContent.ToString(), S.P7ITunes_not_ready);
                        Activate();
                        LogWriter.LogProgress(iTunesNotConnectedMessageBoxContent.ToString()); 
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                // The warning is shown only when import is enabled and a connection exists. Any
                // result other than OK cancels this stage.
                if (Properties.Settings.Default.EnableITunesImport && itunes != null)
                {
                    FrmWarningITunesPopup frmWarning = new FrmWarningITunesPopup();
                    if (frmWarning.ShowDialog() != DialogResult.OK)
                    {
                        setPrompt(S.P7Recovery_cancelled);
                        return;
                    } 
                }

                #region Recover ITunes DB handler

                // The handlers are attached before PerformCopy so that no progress, error or
                // completion event goes unhandled.
                this.iPodFileExporter = new IPodFileExporter(Form1.IPod);
                iPodFileExporter.Completed += Exporter_Completed;
                iPodFileExporter.ProgressErrorEvent += Exporter_ProgressErrorEvent;
                iPodFileExporter.ProgressEvent += Exporter_ProgressEvent;

                #endregion

                #region Copy all playlists

                // Every playlist on the device is exported. checkedAudioTracksFromITunesDB only
                // decides in ripThreadStart whether this stage runs at all.
                var playlistsToCopy = Form1.IPod.Playlists.BindingList.ToList();
                iPodFileExporter.SetPlaylistsToCopy(playlistsToCopy);
                logRecoveringPlan(RecoverMode.AllPlaylistsAndTracks, null, playlistsToCopy);

                #endregion

                #region ITunes logic and start exporting

                // The importer is built from the saved setting. When it reports CanImport false,
                // it is dropped and files are still copied, just without the iTunes import.
                ITunesImporters.ITunesSDKImporter iTunesImporter = null;
                if (Properties.Settings.Default.EnableITunesImport)
                {
                    iTunesImporter = new ITunesImporters.ITunesSDKImporter(itunes);
                }

                if (iTunesImporter != null && !iTunesImporter.CanImport)
                {
                    iTunesImporter = null;
                    setPrompt(S.P7Can_not_import_into_iTunes);
                }

                SharePodLib.Export.IPodFileExporter.FilenameCollisionBehavior filenameCollisionBehavior = SharePodLib.Export.IPodFileExporter.FilenameCollisionBehavior.Overwrite;

                // A fresh dictionary per run keeps results from an earlier rip out of the count
                // check and the metadata pass.
                recoveredAndSkippedTracksDict = new Dictionary<Track, CopyResult>();

                setPrompt(S.P7Start_recovering);

                // The audio destination folder is created before copying starts.
                String destination = HelperMethods.GetDestination_SerialNumber_FileCategory_AppName_Dir(FileCategories.Audio, Globals.iTunesString);
                HelperMethods.CreateFolder(destination);

                iPodFileExporter.PerformCopy(destination, Globals.AudioVideoCopyFormat, iTunesImporter, filenameCollisionBehavior);

                #endregion

            }
            catch (ThreadAbortException)
            {
                // A ThreadAbortException raised by ripThread.Abort in a handler ends up here. The
                // runtime raises it again after this block, so the thread still stops.
                LogWriter.LogHandledException("startITunesDBMusicRecover: Thread was being aborted.");
            }
            catch (Exception ex)
            {
                setPrompt(S.P7Failed_to_copy_audio_files + Environment.NewLine + ex.Message);
                LogWriter.LogException("ITunesDB music recovery failed.", ex);
            }
        }

        /// <summary>
        /// Called by the exporter for each track result. When stopRipping is set, it aborts
        /// ripThread and returns. Only the first result reported for a track is kept; later reports
        /// for the same track are ignored.
        /// </summary>
        private void Exporter_ProgressEvent(Track track, CopyResult copyResult)
        {
            try
            {
                #region Stop ripping handler

                if (stopRipping)
                {
                    ripThread.Abort();
                    return;
                }

                #endregion

                if (!recoveredAndSkippedTracksDict.ContainsKey(track))
                {
                    recoveredAndSkippedTracksDict.Add(track, copyResult);
                }

                String additionalMessage;
                switch (copyResult)
                {
                    // CopiedSkip does not bump the progress bar, while ExistsSkip and IsCopied
                    // bump it by one. Any other result shows the title with no suffix and leaves
                    // the bar unchanged.
                    case CopyResult.CopiedSkip:
                        additionalMessage = S.P7Skipped_copied_in_this_session;
                        break;
                    case CopyResult.ExistsSkip:
                        additionalMessage = S.P7Skipped_already_on_PC;
                        bumpProgressBarValue();
                        break;
                    case CopyResult.IsCopied:
                        additionalMessage = S.P7Copied;
                        bumpProgressBarValue();
                        break;
                    default:
                        additionalMessage = String.Empty;
                        break;
                }

                setPrompt(String.Format("\"{0}\" {1}", track.Title, additionalMessage));
            }
            catch (ThreadAbortException)
            {
                LogWriter.LogHandledException("Exporter_ProgressEvent: Thread was being aborted.");
            }
            catch (Exception ex)
            {
                LogWriter.LogException("Handling iTunesDB music recovery progress event has problem.", ex);
            }
        }


        /// <summary>
        /// Shows the failing track's key and the exporter's message. It does not record the track
        /// and does not move the progress bar.
        /// </summary>
        private void Exporter_ProgressErrorEvent(Track track, String errorMessage)
        {
            try
            {
                #region Stop ripping handler

                if (stopRipping)
                {
                    ripThread.Abort();
                    return;
                }

                #endregion

                String trackKey = track.TrackKey;
                setPrompt(String.Format("{0} {1}.  {2}{3}", S.P7Recovering_failed_on, trackKey, Environment.NewLine, errorMessage));
            }
            catch (ThreadAbortException)
            {
                LogWriter.LogHandledException("Exporter_ProgressErrorEvent: Thread was being aborted.");
            }
            catch (Exception ex)
            {
                LogWriter.LogException("Handling iTunesDB music recovery progress error event has problem.", ex);
            }
        }


        /// <summary>
        /// Runs when the exporter finishes. The main window's rip results are refreshed only if at
        /// least one track reported progress.
        /// </summary>
        private void Exporter_Completed(String message)
        {
            try
            {
                #region Stop ripping handler

                if (stopRipping)
                {
                    ripThread.Abort();
                    return;
                }

                #endregion

                if (recoveredAndSkippedTracksDict.Count > 0)
                {
                    Form1.GetInstance().UpdateRipResults();
                }

                // grpSettings is disabled during a rip, so chkITunes still holds the value it had
                // when startITunesDBMusicRecover connected. On this path itunes has therefore been
                // set.
                if (chkITunes.Checked)
                {
                    setPrompt(S.P7Recovering_metadata);
                    startMetadataRecovery();
                }

                iPodFileExporter = null;
            }
            catch (ThreadAbortException)
            {
                LogWriter.LogHandledException("Exporter_Completed: Thread was being aborted.");
            }
            catch (Exception ex)
            {
                LogWriter.LogException("Handling iTunesDB music recovery completed event has problem.", ex);
            }
        }


        /// <summary>
        /// Copies play data from each recorded device track onto the matching iTunes library track.
        /// Matching goes through a dictionary built from the iTunes library, and a failure on one
        /// track is reported and the loop moves on.
        /// </summary>
        private void startMetadataRecovery()
        {
            try
            {
                #region Stop ripping handler

                if (stopRipping)
                {
                    ripThread.Abort();
                    return;
                }

                #endregion

                Dictionary<String, IITTrack> iTunesAudioTracksWithAllValidMetadataDict = new Dictionary<String, IITTrack>();
                IITTrackCollection iTunesTracks = itunes.LibraryPlaylist.Tracks;
                foreach (IITTrack iTunesTrack in iTunesTracks)
                {
                    // Only tracks whose Kind is ITTrackKindFile are indexed.
                    if (iTunesTrack.Kind == ITTrackKind.ITTrackKindFile)
                    {
                        // The key is "Name, Album, Artist, hh:mm:ss". When two library tracks
                        // share a key, the first one enumerated is kept. A device track matches
                        // only if its TrackKey is exactly the same string.
                        var uniqueMetadataString = iTunesTrack.Name + ", " + iTunesTrack.Album + ", " + iTunesTrack.Artist + ", " + padTimeString(iTunesTrack.Time);
                        if (!iTunesAudioTracksWithAllValidMetadataDict.ContainsKey(uniqueMetadataString))
                        {
                            iTunesAudioTracksWithAllValidMetadataDict.Add(uniqueMetadataString, iTunesTrack);
                        }
                    }
                }

                int trackCount = 0;
                foreach (Track iPodTrack in recoveredAndSkippedTracksDict.Keys)
                {
                    trackCount++;

                    String trackKey = iPodTrack.TrackKey;
                    try
                    {
                        if (iTunesAudioTracksWithAllValidMetadataDict.ContainsKey(trackKey))
                        {
                            var iTunesTrack = iTunesAudioTracksWithAllValidMetadataDict[trackKey];

                            iTunesTrack.Comment = iPodTrack.Comment;
                            iTunesTrack.PlayedCount = iPodTrack.PlayCount;
                            // Scales the star count by 20, so a StarRating of 4 is written as 80.
                            iTunesTrack.Rating = iPodTrack.Rating.StarRating * 20;
                            iTunesTrack.PlayedDate = iPodTrack.DateLastPlayed.DateTime;
                            iTunesTrack.VolumeAdjustment = iPodTrack.VolumeAdjustment;

                            // The progress text reads like "3/10", where 10 is every recorded
                            // track, matched or not.
                            setPrompt(String.Format("{0}/{1}: {2} {3}", trackCount, recoveredAndSkippedTracksDict.Count, S.P7Metadata_recovered_for, trackKey));
                        }
                        else
                        {
                            setPrompt(String.Format("{0}/{1}: {2} {3}", trackCount, recoveredAndSkippedTracksDict.Count, S.P7Metadata_not_recovered_for, trackKey));
                        }
                    }
                    catch (Exception)
                    {
                        setPrompt(String.Format("{0}/{1}: {2} {3}", trackCount, recoveredAndSkippedTracksDict.Count, S.P7Metadata_recovery_failed_on, trackKey));
                    }
                }

                setPrompt(S.P7All_metadata_recovered);
            }
            catch (ThreadAbortException)
            {
                LogWriter.LogHandledException("startMetadataRecovery: Thread was being aborted.");
            }
            catch (Exception ex)
            {
                LogWriter.LogException("Metadata recovery has problem.", ex);
            }
        }

        /// <summary>
        /// Left-pads an iTunes time string to eight characters so it lines up with the hh:mm:ss
        /// part of the match key. For example, "45" becomes "00:00:45", "3:07" becomes "00:03:07",
        /// "12:34" becomes "00:12:34" and "1:02:03" becomes "01:02:03". Strings of eight or more
        /// characters are returned unchanged. Null input, and input of length 0 or 1, return an
        /// empty string.
        /// </summary>
        private String padTimeString(String time)
        {
            if (time == null)
            {
                return String.Empty;
            }

            var result = "";
            try
            {
                if (time.Length == 2)
                {
                    result = "00:00:" + time;
                }
                else if (time.Length == 3)
                {
                    result = "00:00" + time;
                }
                else if (time.Length == 4)
                {
                    result = "00:0" + time;
                }
                else if (time.Length == 5)
                {
                    result = "00:" + time;
                }
                else if (time.Length == 6)
                {
                    result = "00" + time;
                }
                else if (time.Length == 7)
                {
                    result = "0" + time;
                }
                else if (time.Length >= 8)
                {
                    result = time;
                }
            }
            catch (Exception ex)
            {
                LogWriter.LogException("Failed to pad time string", ex);
            }

            return result;
        }

        /// <summary>
        /// Chooses which list logRecoveringPlan reads. The only call shown passes
        /// AllPlaylistsAndTracks.
        /// </summary>
        private enum RecoverMode
        {
            SelectedTracks = 0,
            SelectedPlaylists = 1,
            AllPlaylistsAndTracks = 2
        }


        #endregion

        #region FrmRip prepare task,

        /// <summary>
        /// For each category, takes the checked items and the not-recovered count and size from the
        /// owning pane. Each label is built as "N label", followed by either ", M not recovered in
        /// size" or the all-recovered suffix; the suffix is dropped when N is 0. The method then
        /// checks the destination drive's free space and sets the progress bar's maximum.
        /// </summary>
        private void prepareFilesToRip()
        {
            //Audio Files
            int notRecoveredAudioTracksCount = 0;
            int notRecoveredAudioTrackCountFromDeepSearch = 0;
            UInt64 notRecoveredAudioFilesSize = 0;
            UInt64 notRecoveredAudioFilesSizeFromDeepSearch = 0;
            // Audio comes from two sources. For example, 7 iTunes database tracks plus 3
            // deep-search tracks show as 10 audio files, and their not-recovered counts are added
            // the same way.
            checkedAudioTracksFromITunesDB = P11AudioListsPane.GetInstance().GetCheckedAudioTracksFromITunesDB(out notRecoveredAudioTracksCount, out notRecoveredAudioFilesSize);
            checkedAudioTracksFromDeepSearch = P11AudioListsPane.GetInstance().GetCheckedAudioTracksFromDeepSearch(out notRecoveredAudioTrackCountFromDeepSearch, out notRecoveredAudioFilesSizeFromDeepSearch);
            var audioFilesTotalCount = checkedAudioTracksFromITunesDB.Count + checkedAudioTracksFromDeepSearch.Count;
            var totalNotRecoveredAudioCount = notRecoveredAudioTracksCount + notRecoveredAudioTrackCountFromDeepSearch;
            // The audio space figure adds the not-recovered sizes from the iTunes database and from
            // the deep search. Video, pictures and books count only their not-recovered sizes too.
            var totalNotRecoveredAudioFilesSize = notRecoveredAudioFilesSize + notRecoveredAudioFilesSizeFromDeepSearch;

            String extraAudioFilesStatInfo = String.Empty;
            if (audioFilesTotalCount > 0)
            {
                if (totalNotRecoveredAudioCount > 0)
                {
                    extraAudioFilesStatInfo = String.Format(", {0} {1} {2}", totalNotRecoveredAudioCount, S.P7Not_recovered_in, Helpers.GetFileSizeString(totalNotRecoveredAudioFilesSize, 2));
                }
                else
                {
                    extraAudioFilesStatInfo = String.Format(", {0}", S.P7All_had_been_recovered);
                }
            }

            lblAudioFiles.Text = String.Format("{0} {1}{2}", audioFilesTotalCount, S.P11Audio_files, extraAudioFilesStatInfo);




            //Video files
            int notRecoveredVideoFileCount = 0;
            UInt64 totalNotRecoveredVideoFilesSize = 0;
            checkedVideoFiles = P12VideoListsPane.GetInstance().GetCheckedVideoFiles(out notRecoveredVideoFileCount, out totalNotRecoveredVideoFilesSize);
            var videosTotalCount = checkedVideoFiles.Count;

            String extraVideoFilesStatInfo = String.Empty;
            if (videosTotalCount > 0)
            {
                if (notRecoveredVideoFileCount > 0)
                {
                    extraVideoFilesStatInfo = String.Format(", {0} {1} {2}", notRecoveredVideoFileCount, S.P7Not_recovered_in, Helpers.GetFileSizeString(totalNotRecoveredVideoFilesSize, 2));
                }
                else
                {
                    extraVideoFilesStatInfo = String.Format(", {0}", S.P7All_had_been_recovered);
                }
            }

            lblVideoFiles.Text = String.Format("{0} {1}{2}", videosTotalCount, S.P12Video_files, extraVideoFilesStatInfo);

            //Pictures
            pictureCount = 0;
            int notRecoveredPictureCount = 0;
            UInt64 totalNotRecoveredPicturesSize = 0;
            // The picture pane returns no counts, so the not-recovered count and size are summed
            // here from each picture's Recovery and FileSize.
            checkedPictures = P13PictureListsPane.GetInstance().GetCheckedPictures();
            foreach (List<PictureAbstractBase> pictureList in checkedPictures.Values)
            {
                pictureCount += pictureList.Count;

                foreach (PictureAbstractBase picture in pictureList)
                {
                    if (picture.Recovery == RecoveryResult.NotRecovered)
                    {
                        notRecoveredPictureCount++;
                        totalNotRecoveredPicturesSize += picture.FileSize;
                    }
                }
            }

            String extraPicturesStatInfo = String.Empty;
            if (pictureCount > 0)
            {
                if (notRecoveredPictureCount > 0)
                {
                    extraPicturesStatInfo = String.Format(", {0} {1} {2}", notRecoveredPictureCount, S.P7Not_recovered_in, Helpers.GetFileSizeString(totalNotRecoveredPicturesSize, 2));
                }
                else
                {
                    extraPicturesStatInfo = String.Format(", {0}", S.P7All_had_been_recovered);
                }
            }

            lblPictures.Text = String.Format("{0} {1}{2}", pictureCount, S.P13Pictures, extraPicturesStatInfo);

            //Books
            int notRecoveredBookCount = 0;
            UInt64 totalNotRecoveredBooksSize = 0;
            checkedBooks = P14BookListsPane.GetInstance().GetCheckedBooks(out notRecoveredBookCount, out totalNotRecoveredBooksSize);
            var booksTotalCount = checkedBooks.Count;

            String extraBooksStatInfo = String.Empty;
            if (booksTotalCount > 0)
            {
                if (notRecoveredBookCount > 0)
                {
                    extraBooksStatInfo = String.Format(", {0} {1} {2}", notRecoveredBookCount, S.P7Not_recovered_in, Helpers.GetFileSizeString(totalNotRecoveredBooksSize, 2));
                }
                else
                {
                    extraBooksStatInfo = String.Format(", {0}", S.P7All_had_been_recovered);
                }
            }

            lblBooks.Text = String.Format("{0} {1}{2}", booksTotalCount, S.P14PDF_files, extraBooksStatInfo);

            // The check uses the root of the saved destination, so a folder under Documents on C:
            // checks the free space of "C:\".
            var destinationRoot = Path.GetPathRoot(Properties.Settings.Default.GR5RipToDirectory);
            var destinationRootFreeSpace = HelperMethods.GetFreeSpaceOfDrive(destinationRoot);
            var destinationRootFreeSpaceString = Helpers.GetFileSizeString(destinationRootFreeSpace, 2);
            // The comparison is strict, so free space exactly equal to the total needed still
            // turns the label red with the only-has text.
            if (destinationRootFreeSpace > (totalNotRecoveredAudioFilesSize + totalNotRecoveredVideoFilesSize + totalNotRecoveredPicturesSize + totalNotRecoveredBooksSize))
            {
                lblDriveFreeSpace.ResetForeColor();
                lblDriveFreeSpace.Text = String.Format("{0} {1} {2} {3}", destinationRoot, S.P7Drive_has, destinationRootFreeSpaceString, S.P7Free_space);
            }
            else
            {
                lblDriveFreeSpace.ForeColor = Color.Red;
                lblDriveFreeSpace.Text = String.Format("{0} {1} {2} {3}", destinationRoot, S.P7Drive_only_has, destinationRootFreeSpaceString, S.P7Free_space);

            }
            LogWriter.LogProgress(lblDriveFreeSpace.Text);


            //Progress Bar
            var ripFilesTotalCount = audioFilesTotalCount + videosTotalCount + pictureCount + booksTotalCount;
            // Each item counts as one step, whatever its size. Items already on the PC are
            // included, because the rip loops also bump the bar for them.
            prgBarRip.Maximum = ripFilesTotalCount;

            // With nothing selected, btnRip is hidden and btnCloseWindow takes its horizontal
            // place.
            if (ripFilesTotalCount == 0)
            {
                setPrompt(S.P7No_file_selected + Environment.NewLine + S.P7Please_select_files);
                btnRip.Visible = false;
                btnCloseWindow.Visible = true;
                btnCloseWindow.Left = btnRip.Left;
                return;
            }
        }

        #endregion


        #region Rip task

        /// <summary>
        /// Unregistered users get a modal registration form, and no rip starts. Otherwise
        /// stopRipping is reset and a background thread is started; a background thread does not
        /// keep the process alive on exit. Hiding btnRip and disabling grpSettings stops the
        /// destination and iTunes option from changing mid-rip.
        /// </summary>
        private void btnRip_Click(Object sender, EventArgs e)
        {
            if (!P5ProductInfoPane.GetInstance().IsRegistered)
            {
                RegistrationFormPoppingUpDuringRip = new RegistrationForm();
                RegistrationFormPoppingUpDuringRip.ShowCountdown = false;
                RegistrationFormPoppingUpDuringRip.ShowDialog(this);
                return;
            }

            stopRipping = false;

            ripThread = new Thread(new ThreadStart(ripThreadStart));
            ripThread.Name = "FrmRip rip thread";
            ripThread.IsBackground = true;
            ripThread.Start();

            btnRip.Visible = false;
            grpSettings.Enabled = false;
        }

        /// <summary>
        /// While a rip is running and not already stopping, the user is asked to confirm. No
        /// cancels the close. Yes sets stopRipping and lets the form close while the worker winds
        /// down at its next check. Form1 is notified on every close that goes ahead.
        /// </summary>
        private void FrmRip_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (ripThread != null && ripThread.IsAlive && !stopRipping)
            {
                if (MessageBox.Show(this, S.P7File_recovery_in_progress, S.P7Stop_file_recovery, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    stopRipping = true;
                }
            }

            Form1.GetInstance().FrmRipClosed();
        }

        private void btnCloseWindow_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the stages in order: iTunes database audio (only when any is checked), deep-search
        /// audio, video, books, then pictures. stopRipping is checked between stages. The final
        /// prompt, the full progress bar and the Open output button appear only if no stop was
        /// requested.
        /// </summary>
        private void ripThreadStart()
        {
            LogWriter.LogProgress("Start ripping thread.");

            // A new thread does not take the UI thread's culture, so the chosen culture is set
            // here for resource lookups made on this thread.
            Thread.CurrentThread.CurrentUICulture = CultureSwitcher.GetCulture();

            if (checkedAudioTracksFromITunesDB.Count > 0)
            {
                startITunesDBMusicRecover();
                P31AudioPane.GetInstance().UpdateRipResults();
            }

            if (stopRipping)
            {
                return;
            }
            ripAudioVideoPdfFiles(checkedAudioTracksFromDeepSearch);
            P31AudioPane.GetInstance().UpdateRipResults();

            if (stopRipping)
            {
                return;
            }
            ripAudioVideoPdfFiles(checkedVideoFiles);
            P31AudioPane.GetInstance().UpdateRipResults();

            if (stopRipping)
            {
                return;
            }
            ripAudioVideoPdfFiles(checkedBooks);
            P34BooksPane.GetInstance().UpdateRipResults();

            if (stopRipping)
            {
                return;
            }
            ripPictures(checkedPictures);

            if (stopRipping)
            {
                return;
            }
            setPrompt(S.P7Recovery_ended);
            setProgressBarValueToMaximum();
            showBtnOpenOutput();
        }

        /// <summary>
        /// Places btnOpenOutput where the hidden btnRip was, marshalled onto the UI thread.
        /// </summary>
        private void showBtnOpenOutput()
        {
            if (IsHandleCreated)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    btnOpenOutput.Top = btnRip.Top;
                    btnOpenOutput.Left = btnRip.Left;
                    btnOpenOutput.Visible = true;
                });
            }
        }

        /// <summary>
        /// Copies each item not already on the PC. Whether copied or already present, each item
        /// bumps the bar and shows the recovered prompt. stopRipping is checked after each
        /// successful item. An exception on one item is logged and the loop continues, without a
        /// bump or stop check for that item.
        /// </summary>
        private void ripAudioVideoPdfFiles(List<TrackAbstractBase> checkedFiles)
        {
            try
            {
                foreach (TrackAbstractBase track in checkedFiles)
                {
                    try
                    {
                        if (!track.IsOnPC)
                        {
                            setPrompt(String.Format("{0} \"{1}\"", S.P7Recovering, track.Title));
                            track.CopyToDestinationAndRecheckRecoveryStatus();
                        }
                        bumpProgressBarValue();

                        setPrompt(String.Format("\"{0}\" {1}", track.Title, S.P7Recovered));

                        #region Stop ripping handler

                        if (stopRipping)
                        {
                            break;
                        }

                        #endregion
                    }
                    catch (Exception trackEx)
                    {
                        setPrompt(String.Format("\"{0}\" {1}", track.Title, S.P7Failed_to_recover));
                        LogWriter.LogException("Failed to rip a audio, video or pdf file.", trackEx);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.LogException("Failed to rip audio, video or pdf files.", ex);
            }
        }


        /// <summary>
        /// Creates one folder per album and copies each picture in it. Each picture bumps the bar,
        /// including ones that failed. stopRipping is checked before and after each picture and
        /// after each album, leaving the inner loop first and then the outer one.
        /// </summary>
        private void ripPictures(Dictionary<String, List<PictureAbstractBase>> checkedPictures)
        {
            String photoDestinationDirPath;
            List<PictureAbstractBase> validPictures;
            MethodInvoker decreasePictureCountAndUpdateUI = null;

            try
            {
                foreach (String albumKey in checkedPictures.Keys)
                {
                    photoDestinationDirPath = HelperMethods.GetDestinationSerialNumberPictureAlbumDir(albumKey);
                    HelperMethods.CreateFolder(photoDestinationDirPath);

                    validPictures = checkedPictures[albumKey];
                    foreach (PictureAbstractBase picture in validPictures)
                    {
                        #region Stop ripping handler

                        if (stopRipping)
                        {
                            break;
                        }

                        #endregion

                        try
                        {
                            RecoveryResult recoveryResult = picture.CopyPictureToPC();

                            // A picture reported as invalid lowers pictureCount, and the label
                            // switches to the valid-pictures format without the not-recovered
                            // suffix.
                            if (recoveryResult == RecoveryResult.NotValid_Removed)
                            {
                                //decrease 1 in Pictures label
                                if (decreasePictureCountAndUpdateUI == null)
                                {
                                    // The delegate is built once and reused. The decrement runs on
                                    // the UI thread inside Invoke, so pictureCount is only changed
                                    // there during a rip.
                                    decreasePictureCountAndUpdateUI = delegate
                                    {
                                        lblPictures.Text = String.Format("{0} {1}", --pictureCount, S.P13Valid_pictures);
                                    };
                                }
                                this.Invoke(decreasePictureCountAndUpdateUI);
                            }
                            else
                            {
                                // The prompt is chosen from picture.Recovery, not from the
                                // returned recoveryResult. Any state other than AlreadyInPC or
                                // Recovered shows no prompt.
                                if (picture.Recovery == RecoveryResult.AlreadyInPC)
                                {
                                    setPrompt(String.Format("\"{0}\" {1}", picture.FileNameForDisplay, S.P7Skipped));
                                }
                                else if (picture.Recovery == RecoveryResult.Recovered)
                                {
                                    setPrompt(String.Format("\"{0}\" {1}", picture.FileNameForDisplay, S.P7Recovered));
                                }
                            }
                            #region Stop ripping handler

                            if (stopRipping)
                            {
                                break;
                            }

                            #endregion

                        }
                        catch (Exception pictureEx)
                        {
                            setPrompt(String.Format("\"{0}\" {1}", picture.FileNameForDisplay, S.P7Failed_to_recover));
                            LogWriter.LogException(String.Format("Failed to recover a picture. destination={0}", picture.Destination), pictureEx);
                        }

                        // Runs after the try and catch, so failed pictures also advance the bar.
                        bumpProgressBarValue();
                    }

                    #region Stop ripping handler

                    if (stopRipping)
                    {
                        break;
                    }

                    #endregion

                }
            }
            catch (Exception ex)
            {
                LogWriter.LogException("Failed to recover pictures", ex);
            }
        }

        #endregion
    }
}
