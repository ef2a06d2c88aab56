/*
 * Shows the device's playlists and the audio lists found by deep search as rows in one layout, and
 * gathers the tracks the user has checked for recovery. Init builds the playlist rows and indexes
 * the master playlist's tracks by Source, while AddDeepSearchAudioLists adds rows and indexes
 * their tracks in a second dictionary. The two Get methods read those dictionaries, and IsNew
 * tests a source against both. Clicking a row highlights it and publishes its tracks through
 * SelectedTracklist and SelectedTracklistChanged. ClearPane empties both indexes so that a later
 * Init or add does not meet keys that are already present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using pribera.Loc;
using SharePodLib.Parsers.iTunesDB;

namespace pribera
{
    public class P11AudioListsPane : P1PaneBase
    {
        /// <summary>
        /// Set by the constructor, so GetInstance returns the most recently constructed pane, or
        /// null before one exists.
        /// </summary>
        private static P11AudioListsPane instance;

        public static P11AudioListsPane GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Keyed by track Source and filled only from the master playlist, so each device track is
        /// counted once even if it appears in several playlists.
        /// </summary>
        private Dictionary<string, TrackITunesDB> dictTracksFromITunesDB = new Dictionary<string, TrackITunesDB>();
        private Dictionary<string, TrackAbstractBase> dictTracksFromDeepSearch = new Dictionary<string, TrackAbstractBase>();

        public P11AudioListsPane()
        {
            instance = this;
        }

        public void ClearPane()
        {
            base.ClearPane();
            // Both indexes must be emptied here because Init and AddDeepSearchAudioLists use
            // Dictionary.Add, which throws on a key that is already present.
            dictTracksFromITunesDB.Clear(); 
            dictTracksFromDeepSearch.Clear();
        }

        public event EventHandler SelectedTracklistChanged;

        public TrackAbstractBase[] SelectedTracklist { get; private set; }

        /// <summary>
        /// Returns every checked track and also totals the checked ones not yet recovered. For
        /// example, three checked tracks of which one is NotRecovered with FileSize 5000 give a
        /// list of 3, a count of 1 and a size of 5000.
        /// </summary>
        public List<TrackITunesDB> GetCheckedAudioTracksFromITunesDB(out int notRecoveredCount, out ulong notRecoveredTotalSize)
        {
            notRecoveredCount = 0;
            notRecoveredTotalSize = 0;
            List<TrackITunesDB> selectedtracks = new List<TrackITunesDB>();
            foreach (var track in this.dictTracksFromITunesDB.Values)
            {
                if (track.Checked)
                {
                    selectedtracks.Add(track);
                    if (track.Recovery == RecoveryResult.NotRecovered)
                    {
                        notRecoveredCount++;
                        notRecoveredTotalSize += (ulong)track.FileSize;
                    }
                }
            }
            return selectedtracks;
        }

        /// <summary>
        /// A source is new only when neither the iTunesDB index nor the deep-search index holds it.
        /// </summary>
        public bool IsNew(string trackSource)
        {
            bool isOldTrackFromITunesDB = this.dictTracksFromITunesDB.ContainsKey(trackSource);
            bool isOldTrackFromDeepSearch = this.dictTracksFromDeepSearch.ContainsKey(trackSource);
            return !isOldTrackFromITunesDB && !isOldTrackFromDeepSearch;
        }

        public void Init(PlaylistList lists)
        {
            ClearPane();
			
            // Control changes go through Invoke so that they run on the thread owning the pane's
            // handle, and the layout stays hidden while rows are added.
            this.Invoke((MethodInvoker)delegate
            {
                tlpLists.Visible = false;
            });
			
            foreach (var list in lists)
            {
                // Playlists without audio tracks get no row.
                if (list.AudioTracks.Count > 0)
                {
                    var playlistControl = new P11PlaylistControl();
                    playlistControl.Margin = new System.Windows.Forms.Padding(0);
                    playlistControl.SetPlaylist(list);
					playlistControl.MaximumSize = new System.Drawing.Size(2000, 36);
                    playlistControl.Dock = DockStyle.Fill;
                    playlistControl.Selected += p11PlaylistControl_Selected;
                    // Only the master row drives the other rows' checkboxes, and only the master's
                    // tracks are indexed. A Source that repeats within the master list makes Add
                    // throw.
                    if (list.IsMaster)
                    {
                        playlistControl.MasterPlaylistCheckChanged += p11PlaylistControl_MasterPlaylistChecked;
                        foreach (TrackITunesDB track in playlistControl.TrackList)
                        {
                            this.dictTracksFromITunesDB.Add(track.Source, track);
                        }
                    }

                    this.Invoke((MethodInvoker)delegate
                    {
                        tlpLists.Controls.Add(playlistControl);
                    });
                }
            }

            this.Invoke((MethodInvoker)delegate
            {
                // Selecting the first row here fills SelectedTracklist as soon as the lists
                // appear.
                selectFirstPlaylist();
                tlpLists.Visible = true;
            });
        }

        private void p11PlaylistControl_MasterPlaylistChecked(object sender, EventArgs e)
        {
            // The event passes the master's new checked state as the sender. Checking the master
            // therefore sets every non-master row to the same state, and the master row itself is
            // left alone.
            bool isChecked = (bool)sender;
            foreach (var ct in tlpLists.Controls)
            {
                if (ct is P11PlaylistControl)
                {
                    var control = ct as P11PlaylistControl;
                    if (!control.Playlist.IsMaster)
                        control.Checked = isChecked;
                }
            }
        }

        /// <summary>
        /// This handler serves both playlist rows and deep-search rows. It clears the highlight on
        /// every row, then highlights the sender and publishes its track list, so exactly one row
        /// stays highlighted.
        /// </summary>
        private void p11PlaylistControl_Selected(object sender, EventArgs e)
        {

            tlpLists.Focus();
            foreach (var ct in tlpLists.Controls)
            {
                if (ct is P11PlaylistControl)
                    (ct as P11PlaylistControl).HighLighted = false;
                if (ct is P12TrackListControl)
                    (ct as P12TrackListControl).HighLighted = false;
            }
            if (sender is P11PlaylistControl)
            {
                var playlistControl = sender as P11PlaylistControl;
                this.SelectedTracklist = playlistControl.TrackList;
                playlistControl.HighLighted = true;
                this.SelectedTracklistChanged(null, null);
            }
            if (sender is P12TrackListControl)
            {
                var trackListControl = sender as P12TrackListControl;
                this.SelectedTracklist = trackListControl.TrackList;
                trackListControl.HighLighted = true;
                this.SelectedTracklistChanged(null, null);
            }
        }

        private void selectFirstPlaylist()
        {
            if (tlpLists.Controls.Count > 0)
                p11PlaylistControl_Selected(tlpLists.Controls[0], null);
        }

        /// <summary>
        /// Works like the iTunesDB variant, but over the deep-search index. For example, two
        /// checked tracks that are both NotRecovered, of 100 and 300 bytes, give a count of 2 and a
        /// size of 400.
        /// </summary>
        public List<TrackAbstractBase> GetCheckedAudioTracksFromDeepSearch(out int notRecoveredCount, out ulong notRecoveredTotalSize)
        {
            notRecoveredCount = 0;
            notRecoveredTotalSize = 0;
            List<TrackAbstractBase> selectedtracks = new List<TrackAbstractBase>();
            foreach (var track in this.dictTracksFromDeepSearch.Values)
            {
                if (track.Checked)
                {
                    if (track.Recovery == RecoveryResult.NotRecovered)
                    {
                        notRecoveredCount++;
                        notRecoveredTotalSize += (ulong)track.FileSize;
                    }
                    selectedtracks.Add(track);
                }
            }
            return selectedtracks;
        }

        public void AddDeepSearchAudioLists(IOSDeepSearcher iOSDeepSearcher)
        {
            var trackControl = new P12TrackListControl();
            trackControl.Margin = new System.Windows.Forms.Padding(0);
            trackControl.SetIOSDeepSearchAudioTrackList(iOSDeepSearcher);
			trackControl.MaximumSize = new System.Drawing.Size(2000, 36);
            trackControl.Dock = DockStyle.Fill;
            trackControl.Selected += p11PlaylistControl_Selected;
            // The tracks are indexed even when the row is not shown. A Source already present from
            // an earlier add throws.
            foreach (var track in trackControl.TrackList)
            {
                this.dictTracksFromDeepSearch.Add(track.Source, track);
            }

            // The row is added only once the pane has a window handle, since Invoke needs one.
            if (this.IsHandleCreated) this.Invoke((MethodInvoker)delegate
            {
                tlpLists.Controls.Add(trackControl);
            });
        }

        public override void UpdateFilesRecoveryStatus()
        {
            base.UpdateFilesRecoveryStatus();
            // Only playlist rows are walked, so destinations are rebuilt for device tracks and not
            // for deep-search tracks.
            foreach (var ct in this.tlpLists.Controls)
            {
                if (ct is P11PlaylistControl)
                {
                    var control = ct as P11PlaylistControl;
                    foreach (TrackITunesDB track in control.TrackList)
                    {
                        track.RebuildDestination();
                    }
                }
            }
        }
    }
}
