// A stand-in for SharePodLib (not the real library): it reads a "device" from the folder named by
// the environment variable STUB_DEVICE_DIR. This file: copying playlists' audio tracks to the PC.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SharePodLib.Export.InfoProvider;
using SharePodLib.Parsers.iTunesDB;

namespace SharePodLib.Export.InfoProvider
{
    /// <summary>
    /// What became of one track: copied now, already copied in this run, or already on the PC.
    /// </summary>
    public enum CopyResult
    {
        IsCopied,
        CopiedSkip,
        ExistsSkip
    }
}

namespace SharePodLib.Export
{
    /// <summary>
    /// Takes each copied file into a media library.
    /// </summary>
    public interface IFileImporter
    {
        bool CanImport { get; }
        void ImportFile(string filePath);
    }

    /// <summary>
    /// Copies the audio tracks of the chosen playlists from the device to a folder.
    /// </summary>
    public class IPodFileExporter
    {
        public enum FilenameCollisionBehavior
        {
            Overwrite
        }

        public delegate void CompletedHandler(string message);
        public delegate void ProgressHandler(Track track, CopyResult copyResult);
        public delegate void ProgressErrorHandler(Track track, string errorMessage);

        public event CompletedHandler Completed;
        public event ProgressHandler ProgressEvent;
        public event ProgressErrorHandler ProgressErrorEvent;

        private static readonly Regex token = new Regex(@"\[(AlbumArtist|Album|Title|FileSize)\]");
        private static readonly char[] invalidFileNameChars =
            Path.GetInvalidFileNameChars().Concat("\"<>|:*?\\/").Distinct().ToArray();

        private readonly IPod ipod;
        private List<Playlist> playlistsToCopy = new List<Playlist>();

        public IPodFileExporter(IPod ipod)
        {
            this.ipod = ipod;
        }

        public void SetPlaylistsToCopy(List<Playlist> playlists)
        {
            playlistsToCopy = playlists;
        }

        /// <summary>
        /// Copies every audio track of the playlists set, on the caller's thread, and raises the
        /// events there. A track seen again gives CopiedSkip, one whose file of the same size is
        /// already there gives ExistsSkip. A track that failed is not tried again in this run.
        /// The only collision behaviour, Overwrite, replaces any other file of the same name.
        /// </summary>
        public void PerformCopy(string destination, string format, IFileImporter importer, FilenameCollisionBehavior behavior)
        {
            HashSet<Track> handled = new HashSet<Track>();
            HashSet<Track> failed = new HashSet<Track>();
            int copiedCount = 0;
            int existsCount = 0;

            foreach (Playlist playlist in playlistsToCopy)
            {
                foreach (Track track in playlist.AudioTracks)
                {
                    if (handled.Contains(track))
                    {
                        if (!failed.Contains(track))
                        {
                            raiseProgress(track, CopyResult.CopiedSkip);
                        }
                        continue;
                    }
                    handled.Add(track);

                    string output = null;
                    CopyResult result = CopyResult.IsCopied;
                    string error = null;
                    try
                    {
                        output = GetOutputFileName(track, format, destination);
                        FileInfo existing = new FileInfo(output);
                        if (existing.Exists && existing.Length == track.FileSize.ByteCount)
                        {
                            result = CopyResult.ExistsSkip;
                        }
                        else
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(output));
                            ipod.FileSystem.CopyFileFromDevice(track.FilePath, output);
                        }
                        track.Destination = output;
                        track.Recovery = RecoveryResult.RecoveredSuccessfullyInPCFileSystem;
                    }
                    catch (Exception ex)
                    {
                        track.Recovery = RecoveryResult.RecoveryFailedInPCFileSystem;
                        failed.Add(track);
                        error = ex.Message;
                        DebugLogger.Log("Could not copy " + track.FilePath + ": " + error);
                    }

                    // Events are raised outside the try, so that what a handler does is not taken
                    // for a failed copy.
                    if (error != null)
                    {
                        raiseError(track, error);
                        continue;
                    }
                    if (result == CopyResult.ExistsSkip)
                    {
                        existsCount++;
                    }
                    else
                    {
                        copiedCount++;
                        if (importer != null)
                        {
                            string importError = null;
                            try
                            {
                                importer.ImportFile(output);
                            }
                            catch (Exception ex)
                            {
                                importError = ex.Message;
                            }
                            if (importError != null)
                            {
                                DebugLogger.Log("Could not import " + output + ": " + importError);
                                raiseError(track, "Copied, but not imported: " + importError);
                            }
                        }
                    }
                    raiseProgress(track, result);
                }
            }

            string summary = string.Format("{0} files copied, {1} already on the PC, {2} failed.",
                copiedCount, existsCount, failed.Count);
            DebugLogger.Log("Copy finished: " + summary);
            CompletedHandler completed = Completed;
            if (completed != null)
            {
                completed(summary);
            }
        }

        /// <summary>
        /// The path PerformCopy writes a track to. The format's tokens [AlbumArtist], [Album],
        /// [Title] and [FileSize] (the byte count) are filled in; '\' and '/' in the format make
        /// folder levels; characters not allowed in file names become '_' in each level; the
        /// source file's extension (lower case) is added.
        /// </summary>
        public static string GetOutputFileName(Track track, string format, string folder)
        {
            string albumArtist = firstNonEmpty(track.AlbumArtist, track.Artist, "Unknown Artist");
            string album = firstNonEmpty(track.Album, "Unknown Album");
            string fileSize = track.FileSize.ByteCount.ToString(CultureInfo.InvariantCulture);

            List<string> parts = new List<string>();
            parts.Add(folder);
            foreach (string level in format.Split('\\', '/'))
            {
                if (level.Length == 0)
                {
                    continue;
                }
                string name = token.Replace(level, m =>
                {
                    switch (m.Groups[1].Value)
                    {
                        case "AlbumArtist":
                            return albumArtist;
                        case "Album":
                            return album;
                        case "Title":
                            return track.Title;
                        default:
                            return fileSize;
                    }
                });
                parts.Add(cleanFileName(name));
            }
            if (parts.Count == 1)
            {
                parts.Add(cleanFileName(track.Title));
            }
            parts[parts.Count - 1] += Path.GetExtension(track.FilePath).ToLowerInvariant();
            return Path.Combine(parts.ToArray());
        }

        private static string cleanFileName(string name)
        {
            char[] chars = name.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] < ' ' || invalidFileNameChars.Contains(chars[i]))
                {
                    chars[i] = '_';
                }
            }
            string cleaned = new string(chars);
            // "." and ".." would not be folders of their own.
            if (cleaned.Trim('.').Length == 0)
            {
                cleaned = new string('_', Math.Max(1, cleaned.Length));
            }
            return cleaned;
        }

        private static string firstNonEmpty(params string[] values)
        {
            return values.First(v => !string.IsNullOrEmpty(v));
        }

        private void raiseProgress(Track track, CopyResult result)
        {
            ProgressHandler handler = ProgressEvent;
            if (handler != null)
            {
                handler(track, result);
            }
        }

        private void raiseError(Track track, string errorMessage)
        {
            ProgressErrorHandler handler = ProgressErrorEvent;
            if (handler != null)
            {
                handler(track, errorMessage);
            }
        }
    }
}
