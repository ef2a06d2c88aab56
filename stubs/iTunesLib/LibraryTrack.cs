// Stand-in for an iTunes library track (not the real iTunes).
using System;
using System.IO;

namespace iTunesLib
{
    /// <summary>
    /// A file track of the in-memory library.
    /// </summary>
    internal class LibraryTrack : IITTrack
    {
        private int rating;

        private LibraryTrack()
        {
        }

        /// <summary>
        /// Reads the file's tags and length; throws when TagLibSharp can't read it.
        /// </summary>
        public static LibraryTrack FromFile(string fullPath)
        {
            LibraryTrack track = new LibraryTrack();
            track.FilePath = fullPath;
            track.Comment = "";
            using (TagLib.File file = TagLib.File.Create(fullPath))
            {
                string title = file.Tag.Title;
                track.Name = string.IsNullOrEmpty(title) ? Path.GetFileNameWithoutExtension(fullPath) : title;
                track.Album = file.Tag.Album ?? "";
                track.Artist = file.Tag.JoinedPerformers ?? "";
                TimeSpan length = file.Properties != null ? file.Properties.Duration : TimeSpan.Zero;
                track.Time = FormatTime(length);
            }
            return track;
        }

        /// <summary>
        /// The full path of the file the track was added from.
        /// </summary>
        public string FilePath { get; private set; }

        public ITTrackKind Kind
        {
            get { return ITTrackKind.ITTrackKindFile; }
        }

        public string Name { get; private set; }

        public string Album { get; private set; }

        public string Artist { get; private set; }

        public string Time { get; private set; }

        public string Comment { get; set; }

        public int PlayedCount { get; set; }

        /// <summary>
        /// 0 to 100; anything else throws.
        /// </summary>
        public int Rating
        {
            get { return rating; }
            set
            {
                if (value < 0 || value > 100)
                {
                    throw new ArgumentOutOfRangeException("value", value, "A rating is 0 to 100.");
                }
                rating = value;
            }
        }

        public DateTime PlayedDate { get; set; }

        public int VolumeAdjustment { get; set; }

        /// <summary>
        /// "m:ss", or "h:mm:ss" from one hour; parts of a second are dropped (225.9 s is "3:45").
        /// </summary>
        private static string FormatTime(TimeSpan length)
        {
            long seconds = length.Ticks / TimeSpan.TicksPerSecond;
            long hours = seconds / 3600;
            long minutes = seconds / 60 % 60;
            if (hours > 0)
            {
                return string.Format("{0}:{1:00}:{2:00}", hours, minutes, seconds % 60);
            }
            return string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
        }
    }
}
