// Stand-in for iTunesLib's interfaces and enum (not the real iTunes).
using System;
using System.Collections;

namespace iTunesLib
{
    /// <summary>
    /// The kind of a library track.
    /// </summary>
    public enum ITTrackKind
    {
        ITTrackKindUnknown = 0,
        ITTrackKindFile = 1
    }

    /// <summary>
    /// The iTunes program.
    /// </summary>
    public interface iTunesApp
    {
        IITLibraryPlaylist LibraryPlaylist { get; }
    }

    /// <summary>
    /// The playlist of the whole library.
    /// </summary>
    public interface IITLibraryPlaylist
    {
        IITTrackCollection Tracks { get; }

        /// <summary>
        /// Adds a media file to the library.
        /// </summary>
        void AddFile(string filePath);
    }

    /// <summary>
    /// Tracks to go through with foreach (each an IITTrack).
    /// </summary>
    public interface IITTrackCollection : IEnumerable
    {
    }

    /// <summary>
    /// One library track.
    /// </summary>
    public interface IITTrack
    {
        ITTrackKind Kind { get; }

        string Name { get; }

        string Album { get; }

        string Artist { get; }

        /// <summary>
        /// The length as iTunes shows it: "m:ss", or "h:mm:ss" from one hour.
        /// </summary>
        string Time { get; }

        string Comment { get; set; }

        int PlayedCount { get; set; }

        /// <summary>
        /// 0 to 100 (20 a star).
        /// </summary>
        int Rating { get; set; }

        DateTime PlayedDate { get; set; }

        int VolumeAdjustment { get; set; }
    }
}
