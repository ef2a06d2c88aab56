using System;
using System.IO;
namespace pribera
{
    static class Globals
    {
        public static int TotalLimit = 200;
        /// <summary>
        /// All limits are in bytes. 200 × 1024 × 1024 = 209,715,200.
        /// </summary>
        public static long TrackPlaySizeLimit = 200 * 1024 * 1024; // 200M for audio or video file
        
        // Lower this to 10M because sometimes it take too long to get artwork
        // we need to then show progress bar
        public static long ShowRipProgressBarLimit = 10 * 1024 * 1024; // 10M 

        /// <summary>
        /// Compared with &gt;, so a file of exactly 1024 bytes is skipped.
        /// </summary>
        public static UInt64 DigFileSizeLowerLimit = 1024; // Anything smaller than 1k will be eliminated

        public static long FreeUserRipAudioFileSizeLimit = 20 * 1024 * 1024; // 20M for audio file only
        /// <summary>
        /// The product is computed as int before widening, so going past 2047 MB here would
        /// overflow unless a long operand is used.
        /// </summary>
        public static long FreeUserRipVideoFileSizeLimit = 800 * 1024 * 1024; // 800M for video file
        public static long FreeUserRipPictureFileSizeLimit = 3 * 1024 * 1024; // 3M for picture file
        public static long FreeUserRipBookFileSizeLimit = 5 * 1024 * 1024; // 5M for book file

        public static string AutoDetect = "(auto detect)";
        public static string TempFolderPath = Path.Combine(Path.GetTempPath(), "PribeRa");
        public static string ComAppleAfc = "com.apple.afc";

        /// <summary>
        /// Bracketed tokens are filled in by IPodFileExporter. The backslashes create nested
        /// folders.
        /// </summary>
        public static string AudioVideoCopyFormat = @"[AlbumArtist]\[Album]\[Title]([FileSize])";
        public static string BookCopyFormat = @"[Title]([FileSize])";

        public static string iTunesString = "iTunes";

    }
}
