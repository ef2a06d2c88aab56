/*
 * Base for a media file that can be recovered to the PC. It holds display metadata, the
 * destination path and the recovery status, while subclasses supply the size, the destination rule
 * and the copy itself. CopyToDestinationAndRecheckRecoveryStatus fixes the order: create the
 * folder, copy, recheck the status, then call Limits.BumpTotal. The status is re-derived only from
 * whether the destination file exists with exactly FileSize bytes.
 */
using System.Collections.Generic;
using SharePodLib.Parsers.iTunesDB;
using System.Drawing;
using SharePodLib.Parsers;
using SharePodLib.IPodDevice.FileSystems;
using System.IO;
using System;

namespace pribera
{
    public abstract class TrackAbstractBase
    {
        #region track file operations

        public event FileCopyProgressHandler FileCopyProgress;

        /// <summary>
        /// The null check lets copies run with no subscriber. The arguments are the total length,
        /// then the bytes written so far.
        /// </summary>
        protected void fireFileCopyProgressEvent(long fileLength, long bytesTransferred)
        {
            if (FileCopyProgress != null)
            {
                FileCopyProgress(fileLength, bytesTransferred);
            }
        }

        public abstract bool Checked { get; set; }
        public MediaType MediaType { get; protected set; }
        public FileCategories FileCategory { get; set; }

        public string Title { get; protected set; }
        public string SortTitle { get; protected set; }
        public string Artist { get; protected set; }
        public string SortArtist { get; protected set; }
        public string Album { get; protected set; }
        public string SortAlbum { get; protected set; }
        public int StarRating { get; protected set; }
        public string Duration { get; protected set; }
        public Image ArtworkImage { get; protected set; }
        public string FilePath { get; protected set; }
        public string Source { get; protected set; }
        public abstract long FileSize { get; }
        public abstract string FileSizeString { get; }
        public abstract List<string> Details { get; }
        public abstract string Destination { get; set; }
        /// <summary>
        /// A blank destination is shown for tracks not yet recovered or that failed. Skipped and
        /// recovered tracks still show the path.
        /// </summary>
        public string DestinationShownOnGUI
        {
            get
            {
                if (Recovery == RecoveryResult.NotRecovered
                    || Recovery == RecoveryResult.RecoveryFailedInPCFileSystem)
                {
                    return string.Empty;
                } else
                {
                    return Destination;
                }
            }
        }
        public void CopyToDestinationAndRecheckRecoveryStatus()
        {
            // The folder must exist before the subclass opens the destination for writing.
            HelperMethods.CreateFolderForFile(this.Destination);
            CopyToDestination();
            // The copy reports no result. Success is decided by re-examining the file, and
            // BumpTotal runs whatever that outcome is.
            RecheckRecoveryStatus();
            Limits.BumpTotal();
        }
        protected abstract void CopyToDestination();

        #endregion

        #region recovery status methods
        /// <summary>
        /// Only ever sets RecoveredSuccessfullyInPCFileSystem or NotRecovered. The skipped and
        /// failed states are never assigned here.
        /// </summary>
        public void RecheckRecoveryStatus()
        {
            if (IsOnPC)
            {
                Recovery = RecoveryResult.RecoveredSuccessfullyInPCFileSystem;
            }
            else
            {
                Recovery = RecoveryResult.NotRecovered;
            }
        }
        public abstract void RebuildDestination();

        public abstract RecoveryResult Recovery { get; set; }
        /// <summary>
        /// Maps each status to its localized text, and any value not listed gives an empty string.
        /// </summary>
        public string RecoveryString
        {
            get
            {
                switch (Recovery)
                {
                    case RecoveryResult.NotRecovered:
                        return Loc.S.P30Not_recovered;
                    case RecoveryResult.RecoveredSuccessfullyInPCFileSystem:
                        return Loc.S.P30Recovered;
                    case RecoveryResult.RecoverySkippedDueToSizeRestriction:
                        return Loc.S.P30Skipped;
                    case RecoveryResult.RecoveryFailedInPCFileSystem:
                        return Loc.S.P30Failed;
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// The size must match exactly. A 1000-byte track whose destination holds 999 bytes counts
        /// as not on the PC. An invalid Destination is logged and also gives false.
        /// </summary>
        public bool IsOnPC
        {
            get
            {
                try
                {
                    FileInfo fi = new FileInfo(Destination);
                    if (fi != null && fi.Exists && fi.Length == FileSize)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception err)
                {
                    LogWriter.LogException("Failed to check if the track is on PC", err);
                    return false;
                }
            }
        }

        #endregion
    }
}
