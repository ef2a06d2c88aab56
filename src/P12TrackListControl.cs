/*
 * A single list row showing an icon, a caption and a checkbox for a set of tracks. The row comes
 * either from a device track list, wrapped for a file category, or from one app's deep-search
 * results for audio, video or books. Toggling the checkbox copies its state onto every track in
 * TrackList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SharePodLib.Parsers.iTunesDB;

namespace pribera
{
    public class P12TrackListControl : P1ListControlBase
    {
        public TrackAbstractBase[] TrackList { get; private set; }

        public P12TrackListControl()
        {
            chkbox.CheckedChanged += chkbox_CheckedChanged;
        }

        /// <summary>
        /// This variant leaves the checkbox untouched, so the tracks keep their own Checked values
        /// until the box is toggled.
        /// </summary>
        public void SetIPodTrackList(List<Track> list, System.Drawing.Image icon, string caption, FileCategories fileCategory)
        {
            TrackList = TrackWrapper.Wrap(list, fileCategory);
            picIcon.BackgroundImage = icon;
            lblCaption.Text = caption;
        }

        public void SetIOSDeepSearchAudioTrackList(IOSDeepSearcher iOSDeepSearcher)
        {
            // TrackList is assigned before the checkbox is set, because setting Checked can raise
            // chkbox_CheckedChanged, which walks TrackList.
            TrackList = iOSDeepSearcher.FilesFinder.AudioFilesFound.ToArray();
            picIcon.BackgroundImage = iOSDeepSearcher.AppIcon;
            // The caption reads as the app name followed by the count and the localized word in
            // parentheses. An app with 12 audio files gives its name and "(12 …)".
            lblCaption.Text = string.Format("{0} ({1} {2})",
                                            iOSDeepSearcher.AppName,
                                            TrackList.Count(),
                                            Loc.S.P11Files);
			// The box starts in the same state as the main form's audio toggle. CheckedChanged
			// fires only if this changes the box, so an unchanged box leaves the track flags as
			// they were.
			chkbox.Checked = Form1.GetInstance().p0BtnAudio.Checked;
        }

        public void SetIOSDeepSearchVideoTrackList(IOSDeepSearcher iOSDeepSearcher)
        {
            TrackList = iOSDeepSearcher.FilesFinder.VideoFilesFound.ToArray();
            picIcon.BackgroundImage = iOSDeepSearcher.AppIcon;
            lblCaption.Text = string.Format("{0} ({1} {2})",
                                            iOSDeepSearcher.AppName,
                                            TrackList.Count(),
                                            Loc.S.P12Video_files);
			chkbox.Checked = Form1.GetInstance().p0BtnVideo.Checked;
        }

        public void SetIOSDeepSearchBookList(IOSDeepSearcher iOSDeepSearcher)
        {
            TrackList = iOSDeepSearcher.FilesFinder.BooksFound.ToArray();
            picIcon.BackgroundImage = iOSDeepSearcher.AppIcon;
            lblCaption.Text = string.Format("{0} ({1} {2})",
                                            iOSDeepSearcher.AppName,
                                            TrackList.Count(),
                                            Loc.S.P14PDF_files);
			chkbox.Checked = Form1.GetInstance().p0BtnBooks.Checked;
        }

        /// <summary>
        /// The box state overwrites every track's Checked value, including any choice made per
        /// track.
        /// </summary>
        private void chkbox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (var track in TrackList)
            {
                track.Checked = chkbox.Checked;
            }
        }
    }
}
