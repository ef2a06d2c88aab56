/*
 * Wraps parser tracks in device-specific track objects, singly or as a list, picking the iOS or
 * iPod variant from Form1.IsIOSDevice.
 */
using System.Collections.Generic;

namespace pribera {
    class TrackWrapper {
        public static TrackITunesDB Wrap(SharePodLib.Parsers.iTunesDB.Track track, FileCategories fileCategory) {
            if (Form1.IsIOSDevice) return new TrackITunesDBIOS(track, fileCategory);
            else return new TrackITunesDBIPod(track, fileCategory);
        }
        public static TrackITunesDB[] Wrap(List<SharePodLib.Parsers.iTunesDB.Track> trackList, FileCategories fileCategory) {
            // A null list yields null, while an empty list yields an empty array.
            if (trackList == null) return null;
            TrackITunesDB[] tracks = new TrackITunesDB[trackList.Count];
            for (int x = 0; x < trackList.Count;x++ ) {
                tracks[x] = Wrap(trackList[x], fileCategory);
            }
            return tracks;
        }

    }
}
