// A stand-in for SharePodLib (not the real library): it reads a "device" from the folder named by
// the environment variable STUB_DEVICE_DIR. This file: tracks (media files under Music/, tags read
// with TagLib) and playlists (.m3u files).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using SharePodLib.DataTypes;
using SharePodLib.Parsers;
using SharePodLib.Parsers.Artwork;
using SharePodLib.Parsers.iTunesDB;
using SharePodLib.utilities;

namespace SharePodLib.Parsers.iTunesDB
{
    public enum MediaType
    {
        Audio,
        Video,
        EBook,
        Movie,
        RentalMovie,
        OtherVideo,
        MusicVideo,
        TVShow,
        Podcast,
        Audiobook,
        AudioVideo,
        AACp,
        Ringtone
    }

    public enum RecoveryResult
    {
        NotRecovered,
        NoStatus,
        RecoveredSuccessfullyInPCFileSystem,
        RecoverySkippedDueToSizeRestriction,
        RecoveryFailedInPCFileSystem,
        Recovered,
        AlreadyInPC,
        NotValid_Removed
    }

    /// <summary>
    /// One media file under Music/. Tags come from the file itself; a folder holds no ratings or
    /// play counts.
    /// </summary>
    public class Track
    {
        private static readonly string[] audioExtensions = { ".mp3", ".m4a", ".m4b", ".aac", ".wav", ".aif", ".aiff" };
        private static readonly string[] videoExtensions = { ".mp4", ".m4v", ".mov" };

        internal Track(string deviceDir, string fullPath)
        {
            FilePath = Helpers.ToDevicePath(deviceDir, fullPath);
            Source = "/" + FilePath;

            string extension = Path.GetExtension(fullPath).ToLowerInvariant();
            IsAudio = audioExtensions.Contains(extension);
            IsVideo = videoExtensions.Contains(extension);
            IsPDF = extension == ".pdf";
            if (IsAudio)
            {
                MediaType = extension == ".m4b" ? MediaType.Audiobook : MediaType.Audio;
            }
            else if (IsVideo)
            {
                MediaType = MediaType.Video;
            }
            else
            {
                MediaType = MediaTypes.PDF;
            }
            FileType = fileTypeOf(extension);

            FileInfo info = new FileInfo(fullPath);
            FileSize = new IPodFileSize(info.Length);
            DateAdded = info.CreationTime;
            DateLastModified = info.LastWriteTime;
            DateLastPlayed = new IPodDateTime(info.LastAccessTime);
            Rating = new IPodRating(0);

            Title = string.Empty;
            Artist = string.Empty;
            Album = string.Empty;
            AlbumArtist = string.Empty;
            Comment = string.Empty;
            SortTitle = string.Empty;
            SortArtist = string.Empty;
            SortAlbum = string.Empty;
            Artwork = new List<IPodImageFormat>();
            if (!IsPDF)
            {
                readTags(fullPath);
            }

            // A file without a title tag (or no tags at all, like a PDF) is named after the file.
            if (Title.Length == 0)
            {
                Title = Path.GetFileNameWithoutExtension(fullPath);
            }
            if (SortTitle.Length == 0)
            {
                SortTitle = Title;
            }
            if (SortArtist.Length == 0)
            {
                SortArtist = Artist;
            }
            if (SortAlbum.Length == 0)
            {
                SortAlbum = Album;
            }
        }

        #region Properties

        public string Title { get; private set; }
        public string SortTitle { get; private set; }
        public string Artist { get; private set; }
        public string SortArtist { get; private set; }
        public string Album { get; private set; }
        public string SortAlbum { get; private set; }
        internal string AlbumArtist { get; private set; }
        public string Comment { get; private set; }

        /// <summary>
        /// The path relative to the device folder, with forward slashes, e.g.
        /// "iPod_Control/Music/F00/a.mp3".
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// "/" + FilePath.
        /// </summary>
        public string Source { get; private set; }

        public MediaType MediaType { get; private set; }
        public string FileType { get; private set; }
        public bool IsAudio { get; private set; }
        public bool IsVideo { get; private set; }
        public bool IsPDF { get; private set; }

        /// <summary>
        /// Whole seconds (cut, not rounded).
        /// </summary>
        public TimeSpan Length { get; private set; }

        /// <summary>
        /// kbps.
        /// </summary>
        public int Bitrate { get; private set; }
        public IPodFileSize FileSize { get; private set; }
        public DateTime DateAdded { get; private set; }
        public DateTime DateLastModified { get; private set; }
        public IPodDateTime DateLastPlayed { get; private set; }
        public int PlayCount { get; private set; }
        public int VolumeAdjustment { get; private set; }
        public IPodRating Rating { get; private set; }

        /// <summary>
        /// One entry per picture embedded in the file's tags.
        /// </summary>
        public List<IPodImageFormat> Artwork { get; private set; }

        /// <summary>
        /// "Title, Album, Artist, hh:mm:ss" of Length.
        /// </summary>
        public string TrackKey
        {
            get
            {
                return string.Format("{0}, {1}, {2}, {3:00}:{4:00}:{5:00}",
                    Title, Album, Artist, (int)Length.TotalHours, Length.Minutes, Length.Seconds);
            }
        }

        // The program's own additions: its tick, recovery state and output path for the track.
        public bool Checked { get; set; }
        public RecoveryResult Recovery { get; set; }
        public string Destination { get; set; }

        #endregion Properties

        internal static bool IsMediaFile(string path)
        {
            string extension = Path.GetExtension(path).ToLowerInvariant();
            return audioExtensions.Contains(extension) || videoExtensions.Contains(extension) || extension == ".pdf";
        }

        private void readTags(string fullPath)
        {
            try
            {
                using (TagLib.File file = TagLib.File.Create(fullPath))
                {
                    TagLib.Tag tag = file.Tag;
                    Title = tag.Title ?? string.Empty;
                    Artist = tag.JoinedPerformers ?? string.Empty;
                    Album = tag.Album ?? string.Empty;
                    AlbumArtist = tag.JoinedAlbumArtists ?? string.Empty;
                    Comment = tag.Comment ?? string.Empty;
                    SortTitle = tag.TitleSort ?? string.Empty;
                    SortArtist = tag.JoinedPerformersSort ?? string.Empty;
                    SortAlbum = tag.AlbumSort ?? string.Empty;
                    if (file.Properties != null)
                    {
                        TimeSpan duration = file.Properties.Duration;
                        Length = TimeSpan.FromTicks(duration.Ticks - duration.Ticks % TimeSpan.TicksPerSecond);
                        Bitrate = file.Properties.AudioBitrate;
                    }
                    for (int i = 0; i < tag.Pictures.Length; i++)
                    {
                        Artwork.Add(new IPodImageFormat(fullPath, FilePath, i, tag.Pictures[i].Data.Count));
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLogger.Log("Could not read the tags of " + FilePath + ": " + ex.Message);
            }
        }

        private static string fileTypeOf(string extension)
        {
            switch (extension)
            {
                case ".mp3":
                    return "MPEG audio file";
                case ".m4a":
                case ".aac":
                    return "AAC audio file";
                case ".m4b":
                    return "AAC audiobook file";
                case ".wav":
                    return "WAV audio file";
                case ".aif":
                case ".aiff":
                    return "AIFF audio file";
                case ".mp4":
                case ".m4v":
                    return "MPEG-4 video file";
                case ".mov":
                    return "QuickTime movie file";
                default:
                    return "PDF document";
            }
        }
    }

    /// <summary>
    /// A list of tracks. Every playlist holds the same Track objects as the master playlist.
    /// </summary>
    public class Playlist
    {
        internal Playlist(string name, bool isMaster, List<Track> tracks)
        {
            Name = name;
            IsMaster = isMaster;
            IsPodcastPlaylist = !isMaster && name.IndexOf("Podcast", StringComparison.OrdinalIgnoreCase) >= 0;
            Tracks = tracks;
            AudioTracks = tracks.Where(t => t.IsAudio).ToList();
            VideoTracks = tracks.Where(t => t.IsVideo).ToList();
            PDFFiles = tracks.Where(t => t.IsPDF).ToList();
            BindingTrackList = new BindingList<Track>(tracks);
        }

        public string Name { get; private set; }
        public bool IsMaster { get; private set; }
        public bool IsPodcastPlaylist { get; private set; }
        public bool IsSmartPlaylist
        {
            get
            {
                return false;
            }
        }
        public bool Checked { get; set; }
        public int TrackCount
        {
            get
            {
                return Tracks.Count;
            }
        }
        public List<Track> Tracks { get; private set; }
        public List<Track> AudioTracks { get; private set; }
        public List<Track> VideoTracks { get; private set; }
        public List<Track> PDFFiles { get; private set; }
        public BindingList<Track> BindingTrackList { get; private set; }

        /// <summary>
        /// One playlist per *.m3u file in the folder, sorted by name. Each line is a path relative
        /// to the device folder; "#" lines, blank lines and paths of no known track are skipped.
        /// </summary>
        internal static List<Playlist> ReadPlaylistFiles(string folder, List<Track> allTracks)
        {
            List<Playlist> playlists = new List<Playlist>();
            if (!Directory.Exists(folder))
            {
                return playlists;
            }

            Dictionary<string, Track> byPath = new Dictionary<string, Track>(StringComparer.OrdinalIgnoreCase);
            foreach (Track track in allTracks)
            {
                byPath[track.FilePath] = track;
            }

            List<string> files = Directory.GetFiles(folder)
                .Where(f => string.Equals(Path.GetExtension(f), ".m3u", StringComparison.OrdinalIgnoreCase))
                .ToList();
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
            {
                List<Track> tracks = new List<Track>();
                foreach (string rawLine in File.ReadAllLines(file))
                {
                    string line = rawLine.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    Track track;
                    if (byPath.TryGetValue(line.Replace('\\', '/').TrimStart('/'), out track))
                    {
                        tracks.Add(track);
                    }
                }
                playlists.Add(new Playlist(Path.GetFileNameWithoutExtension(file), false, tracks));
            }
            return playlists;
        }
    }

    /// <summary>
    /// The device's playlists, the master playlist first.
    /// </summary>
    public class PlaylistList : IEnumerable<Playlist>
    {
        internal PlaylistList(List<Playlist> playlists)
        {
            BindingList = new BindingList<Playlist>(playlists);
        }

        public BindingList<Playlist> BindingList { get; private set; }

        public IEnumerator<Playlist> GetEnumerator()
        {
            return BindingList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace SharePodLib.utilities
{
    public static class MediaTypes
    {
        public const MediaType PDF = MediaType.EBook;
    }
}

namespace SharePodLib.DataTypes
{
    /// <summary>
    /// A rating of 0 to 5 stars.
    /// </summary>
    public class IPodRating
    {
        public IPodRating(int starRating)
        {
            StarRating = starRating;
        }

        public int StarRating { get; private set; }
    }

    /// <summary>
    /// A file size; its text is like "3.4 MB".
    /// </summary>
    public class IPodFileSize
    {
        public IPodFileSize(long byteCount)
        {
            ByteCount = byteCount;
        }

        public long ByteCount { get; private set; }

        public override string ToString()
        {
            return Helpers.GetFileSizeString(ByteCount, 1);
        }
    }

    /// <summary>
    /// A date kept by the device.
    /// </summary>
    public class IPodDateTime
    {
        public IPodDateTime(DateTime dateTime)
        {
            DateTime = dateTime;
        }

        public DateTime DateTime { get; private set; }

        public override string ToString()
        {
            return DateTime.ToString();
        }
    }
}
