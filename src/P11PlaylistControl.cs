/*
 * Shows one playlist row with a caption, an icon and a tick box, and keeps the Checked flags of
 * the playlist and its audio tracks in step with the box. SetPlaylist must run before the box is
 * toggled, because the handler reads Playlist.
 */
using System;
using System.Windows.Forms;
using SharePodLib.Parsers.iTunesDB;
using pribera.Properties;
using pribera.Loc;

namespace pribera
{
    public class P11PlaylistControl : P1ListControlBase
    {
        public Playlist Playlist
        {
            get;
            private set;
        }

        public P11PlaylistControl()
            : base()
        {
            this.chkbox.CheckedChanged += new EventHandler(chkChecked_CheckedChanged);
        }

        public TrackITunesDB[] TrackList
        {
            get;
            private set;
        }

        public void SetPlaylist(Playlist playlist)
        {
            this.Playlist = playlist;
            // Wraps the same audio tracks that the caption counts as audio-category entries.
            this.TrackList = TrackWrapper.Wrap(playlist.AudioTracks, FileCategories.Audio);
            if (playlist.IsMaster)
            {
                lblCaption.Text = string.Format("iTunes ({0} {1})", playlist.AudioTracks.Count, S.P11Audio_files);
                picIcon.BackgroundImage = Resources.playlist;
            }
            else
            {
                lblCaption.Text = string.Format("{0} ({1} {2})", playlist.Name, playlist.AudioTracks.Count, S.P11Files);

                // Indents non-master rows by moving the inner panel right, so they sit under the
                // master row.
                this.pnlBase.Left = 14;
                // Smart is tested before podcast, so a playlist flagged as both gets the smart
                // icon.
                if (playlist.IsSmartPlaylist)
                    picIcon.BackgroundImage = Resources.smart_playlist;
                else if (playlist.IsPodcastPlaylist)
                    picIcon.BackgroundImage = Resources.podcast;
                else
                    picIcon.BackgroundImage = Resources.playlist;
            }
        }

        public event EventHandler MasterPlaylistCheckChanged;

        private void chkChecked_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the box state to the playlist and then to each of its audio tracks. Other
            // tracks are left as they are.
            this.Playlist.Checked = this.chkbox.Checked;
            foreach (Track track in this.Playlist.AudioTracks)
            {
                track.Checked = this.chkbox.Checked;
            }
            // The new checked state is passed as the sender argument, boxed as a bool, with null
            // event args.
            if (this.Playlist.IsMaster)
                MasterPlaylistCheckChanged(this.chkbox.Checked, null);
        }
    }
}
