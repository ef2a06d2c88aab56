// Stand-in for the iTunes library playlist (not the real iTunes): file tracks kept in memory,
// their facts read with TagLibSharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace iTunesLib
{
    /// <summary>
    /// The library: a list of file tracks, safe to use from several threads.
    /// </summary>
    internal class LibraryPlaylist : IITLibraryPlaylist
    {
        private readonly List<LibraryTrack> tracks = new List<LibraryTrack>();

        /// <summary>
        /// The tracks as they are now (later additions are not in it).
        /// </summary>
        public IITTrackCollection Tracks
        {
            get
            {
                lock (tracks)
                {
                    return new TrackCollection(new List<LibraryTrack>(tracks));
                }
            }
        }

        /// <summary>
        /// Adds the file as a file track, named from its tags (or its file name). A missing file
        /// throws; a file TagLibSharp can't read, or one already added, adds nothing.
        /// </summary>
        public void AddFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("No such file to add to the library.", filePath);
            }
            string fullPath = Path.GetFullPath(filePath);
            LibraryTrack track;
            try
            {
                track = LibraryTrack.FromFile(fullPath);
            }
            catch (Exception)
            {
                return;
            }
            lock (tracks)
            {
                foreach (LibraryTrack known in tracks)
                {
                    if (known.FilePath == fullPath)
                    {
                        return;
                    }
                }
                tracks.Add(track);
            }
        }

        private class TrackCollection : IITTrackCollection
        {
            private readonly List<LibraryTrack> tracks;

            public TrackCollection(List<LibraryTrack> tracks)
            {
                this.tracks = tracks;
            }

            public IEnumerator GetEnumerator()
            {
                return tracks.GetEnumerator();
            }
        }
    }
}
