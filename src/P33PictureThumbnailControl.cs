/*
 * A thumbnail tile for one picture record: a zoomed image above a checkbox labelled with the
 * picture's display name. AssignPicture binds the record, copies its Checked state, clears the
 * image and colours the tile by recovery status. LoadPicture later fills the image. The checkbox
 * writes back to the record. A double-click opens Explorer at an existing copy, shows the
 * registration dialog when the free limits apply, or else copies the picture to the PC. The
 * record's RecoveredToPC event recolours the tile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SharePodLib.Parsers.iTunesDB;

namespace pribera
{
    public partial class P33PictureThumbnailControl : UserControl
    {
        /// <summary>
        /// Set only through AssignPicture. Every other member reads it, so calling them before
        /// AssignPicture throws NullReferenceException.
        /// </summary>
        public PictureAbstractBase GRPicture { get; private set; }
        private string album;

        private void GRPicture_RecoveredToPC(object sender, EventArgs e)
        {
            UpdateBackgroundColor();
        }
        
        public P33PictureThumbnailControl()
        {
            InitializeComponent();
        }

        public void AssignPicture(PictureAbstractBase grPicture, string album)
        {
            GRPicture = grPicture;
            // Recovery of the picture later recolours this tile through GRPicture_RecoveredToPC.
            GRPicture.RecoveredToPC += new EventHandler(GRPicture_RecoveredToPC);
            this.chkChecked.Text = GRPicture.FileNameForDisplay;
            this.chkChecked.Checked = GRPicture.Checked;
            
            
            // Clearing the image makes IsPictureNotLoaded true, so the next LoadPicture fetches
            // the new record's thumbnail.
            picThePicture.Image = null;
            this.album = album;

            UpdateBackgroundColor();
        }

        public void UpdateBackgroundColor()
        {
            if (GRPicture.Recovery == RecoveryResult.Recovered)
            {
                // Pale yellow marks a recovered picture; any other recovery result leaves the tile
                // transparent.
                this.BackColor = Color.FromArgb(255, 255, 145);
            }
            else
            {
                this.BackColor = Color.Transparent;
            }
        }
        

        public bool IsPictureNotLoaded
        {
            get
            {
                return picThePicture.Image == null;
            }
        }

        /// <summary>
        /// This loads at most once per assignment. The thumbnail is made on the calling thread and
        /// shown on the UI thread. A thumbnail carrying a non-null Tag hides the checkbox and asks
        /// the owner to remove this picture. Invoke requires that the control's handle already
        /// exists.
        /// </summary>
        public void LoadPicture()
        {
            if (picThePicture.Image == null)
            {
                Image thumbnail = GRPicture.Thumbnail;
                this.Invoke(new MethodInvoker(delegate()
                {
                    picThePicture.Image = thumbnail;
                }));
                if (GRPicture.Thumbnail.Tag != null)
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        chkChecked.Visible = false;
                    }));
                    GRPicture.RaiseRemoveMeEvent();
                }
            }
        }

        private void chkIsCopy_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when AssignPicture or UpdateCheckBox change the box from code; in that
            // case it writes the record's own value back to it.
            GRPicture.Checked = chkChecked.Checked;
        }

        private void picThePicture_Click(object sender, EventArgs e)
        {
            // Raises the tile's own Click event, with null event data, so a listener on the tile
            // sees clicks on the picture.
            OnClick(null);
        }

        public void UpdateCheckBox()
        {
            // Invoke lets a worker thread update the box; the control's handle must already exist.
            this.Invoke(new MethodInvoker(delegate()
            {
                this.chkChecked.Checked = GRPicture.Checked;
            }));
        }

        private void picThePicture_DoubleClick(object sender, EventArgs e)
        {
            if (File.Exists(GRPicture.Destination))
            {
                // Explorer's "/select," argument opens the containing folder with the file
                // highlighted. The quotes keep paths with spaces as one argument.
                string pathForExplorer = @"/select, " + "\"" + GRPicture.Destination + "\"";
                System.Diagnostics.Process.Start("explorer.exe", pathForExplorer);
            }
            else if (P5ProductInfoPane.GetInstance().IsRegistered == false && (Limits.LimitReached==true || GRPicture.FileSize > (ulong)Globals.FreeUserRipPictureFileSizeLimit))
            {
                // Shown when unregistered and either the usage limit is reached or the file
                // exceeds the free size limit; no copy is made.
                RegistrationForm rf = new RegistrationForm();
                rf.ShowCountdown = false;
                rf.ShowDialog(this);
            }
            else
            {
                RecoveryResult returnVal = GRPicture.CopyPictureToPC();
                // Only a successful copy shows the prompt and raises Click so the owner can
                // refresh; any other result shows nothing.
                if (returnVal == RecoveryResult.Recovered)
                {
                    Form1.GetInstance().SetPrompt(string.Format("{0} {1} {2}", GRPicture.FileNameForDisplay, Loc.S.P9Is_copied, Loc.S.P9Open_containing_folder_picture), true);
                    this.OnClick(null);
                }
            }
        }

        public List<string> PictureInfoAndRecoveryStatus
        {
            get
            {
                List<string> piDetails = GRPicture.PictureInfo;
                // The recovered or not-recovered status line is appended only when a full-sized
                // picture is available.
                if (GRPicture.FullSizedPicture != null)
                {
                    if (GRPicture.Recovery == RecoveryResult.Recovered)
                    {
                        piDetails.Add(Loc.S.P30Recovered);
                    }
                    else
                    {
                        piDetails.Add(Loc.S.P30Not_recovered);
                    }
                }
                return piDetails;
            }
        }
    }
}
