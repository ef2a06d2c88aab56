/*
 * Shows video track lists as stacked list controls in the pane's table layout and records which
 * sources are already listed. Init clears the pane, builds one list from iTunes tracks, registers
 * each track by Source and selects that list. AddDeepSearchVideoLists appends a further list the
 * same way without selecting it. Clicking a list highlights only that list, publishes its tracks
 * as SelectedVideoList and raises SelectedVideoListChanged, while dictAddedTracks is the shared
 * record that IsNew and GetCheckedVideoFiles read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharePodLib.Parsers.iTunesDB;
using SharePodLib.DataTypes;

namespace pribera
{
    public class P12VideoListsPane : P1PaneBase
    {
        /// <summary>
        /// Holds the most recently constructed pane; GetInstance returns null before any pane is
        /// built.
        /// </summary>
        static P12VideoListsPane instance;
        public static P12VideoListsPane GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Maps each track's Source to its track; Dictionary.Add throws on a repeated Source, so a
        /// source can be listed once until the next clear.
        /// </summary>
        Dictionary<string, TrackAbstractBase> dictAddedTracks = new Dictionary<string, TrackAbstractBase>();

        public P12VideoListsPane()
        {
            instance = this;
        }

        /// <summary>
        /// This hides rather than overrides the base method, so a call through a P1PaneBase
        /// reference clears the controls but leaves dictAddedTracks filled.
        /// </summary>
        public new void ClearPane()
        {
            base.ClearPane();
            dictAddedTracks.Clear();
        }

        public event EventHandler SelectedVideoListChanged;
        public TrackAbstractBase[] SelectedVideoList { get; private set; }

        /// <summary>
        /// The returned list holds every checked track. The count and size include only those with
        /// RecoveryResult.NotRecovered, so they describe work still left to do. For example, three
        /// checked tracks, one already recovered, give a list of 3 but a count of 2.
        /// </summary>
        public List<TrackAbstractBase> GetCheckedVideoFiles(out int notRecoveredCount, out ulong notRecoveredTotalSize)
        {
            notRecoveredCount = 0;
            notRecoveredTotalSize = 0;

            List<TrackAbstractBase> lstTracks = new List<TrackAbstractBase>();
            foreach (TrackAbstractBase ta in dictAddedTracks.Values)
            {
                if (ta.Checked)
                {
                    lstTracks.Add(ta);
                    if (ta.Recovery == RecoveryResult.NotRecovered)
                    {
                        notRecoveredCount++;
                        notRecoveredTotalSize += (ulong)ta.FileSize;
                    }
                }
            }

            return lstTracks;
        }

        /// <summary>
        /// True when no track with this Source has been listed since the last clear.
        /// </summary>
        public bool IsNew(string trackSource)
        {
            return !dictAddedTracks.ContainsKey(trackSource);
        }

        public void Init(List<Track> videoTracks)
        {
            // Clearing first empties dictAddedTracks, so the Adds below cannot collide with tracks
            // from an earlier Init.
            ClearPane();

            P12TrackListControl p12Item = new P12TrackListControl();
            p12Item.Margin = new Padding(0);
            p12Item.SetIPodTrackList(videoTracks, Properties.Resources.find_video, string.Format("iTunes ({0} {1})", videoTracks.Count, Loc.S.P12Video_files),
                FileCategories.Video);
            p12Item.MaximumSize = new Size(2000, 36);
            p12Item.Dock = DockStyle.Fill;
            p12Item.Selected += new EventHandler(p12TrackListControl_Selected);

            foreach (TrackAbstractBase ta in p12Item.TrackList)
            {
                dictAddedTracks.Add(ta.Source, ta);
            }

            {
                // Control changes go to the UI thread through Invoke, which blocks until they
                // finish; the list is selected at once, so SelectedVideoList is set before
                // listeners run.
                this.Invoke((MethodInvoker)(() =>
                {
                    tlpLists.Controls.Add(p12Item);

                    p12TrackListControl_Selected(p12Item, null);
                    SelectedVideoListChanged(null, null);
                }));
            }
        }

        void p12TrackListControl_Selected(object sender, EventArgs e)
        {
            tlpLists.Focus();

            // Every list control is un-highlighted first, so only the sender stays highlighted
            // afterwards.
            foreach (Control ctrl in tlpLists.Controls)
            {
                if (ctrl is P12TrackListControl)
                {
                    (ctrl as P12TrackListControl).HighLighted = false;
                }
            }
            {
                // The sender must be a P12TrackListControl; its TrackList becomes the selection
                // that listeners read after the event.
                P12TrackListControl item = (sender as P12TrackListControl);
                SelectedVideoList = item.TrackList;
                item.HighLighted = true;

                SelectedVideoListChanged(null, null);
            }
        }
        internal void AddDeepSearchVideoLists(IOSDeepSearcher iOSDeepSearcher)
        {
            P12TrackListControl p12Item = new P12TrackListControl();
            p12Item.Margin = new Padding(0);
            p12Item.SetIOSDeepSearchVideoTrackList(iOSDeepSearcher);
            p12Item.MaximumSize = new Size(2000, 36);
            p12Item.Dock = DockStyle.Fill;
            p12Item.Selected += new EventHandler(p12TrackListControl_Selected);

            foreach (TrackAbstractBase ta in p12Item.TrackList)
            {
                dictAddedTracks.Add(ta.Source, ta);
            }

            // Before the handle exists, the new list is registered in dictAddedTracks but not
            // placed in the table.
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    tlpLists.Controls.Add(p12Item);
                }));
            }
        }
    }
}
