/*
 * Wraps a SharePodLib track from a device's iTunes database as a TrackAbstractBase item. Metadata
 * is copied into base properties, while Checked, Recovery, Destination and size are read and
 * written on the wrapped track itself. The constructor fills those fields and then computes the
 * destination path from the track's media kind and a copy format, and RebuildDestination can be
 * called again later. CopyToDestination copies the file through Form1.IPod's file system and
 * forwards progress while its handler is attached. The iPod subclass also loads artwork; the iOS
 * one adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharePodLib;
using SharePodLib.Parsers;
using SharePodLib.Parsers.iTunesDB;
using SharePodLib.Parsers.Artwork;
using SharePodLib.Parsers.PList;
using SharePodLib.Export;
using SharePodLib.utilities;

namespace pribera
{
    public abstract class TrackITunesDB : TrackAbstractBase
    {
        /// <summary>
        /// State exposed through the overridden properties lives here, so there is no second copy
        /// to keep in step.
        /// </summary>
        protected Track track;

        #region Constructor and deconstructor

        /// <summary>
        /// fileCategory is only stored in FileCategory. RebuildDestination derives its own category
        /// from the track flags instead.
        /// </summary>
        protected TrackITunesDB(Track track, FileCategories fileCategory)
        {
            this.track = track;

            MediaType = track.MediaType;
            FileCategory = fileCategory;


            Title = track.Title;
            SortTitle = track.SortTitle;
            Artist = track.Artist;
            SortArtist = track.SortArtist;
            Album = track.Album;
            SortAlbum = track.SortAlbum;
            StarRating = track.Rating.StarRating;
            FilePath = track.FilePath;
            Source = track.Source;
            Duration = track.Length.ToString();

            // Runs last, after every base property has been set.
            RebuildDestination();
        }

        #endregion Constructor and deconstructor

        #region Properties
        public override bool Checked
        {
            get
            {
                return track.Checked;
            }
            set
            {
                track.Checked = value;
            }
        }

        public override RecoveryResult Recovery
        {
            get
            {
                return track.Recovery;
            }
            set
            {
                track.Recovery = value;
            }
        }

        public override string Destination
        {
            get
            {
                return track.Destination;
            }
            set
            {
                track.Destination = value;
            }
        }

        public override long FileSize
        {
            get
            {
                return track.FileSize.ByteCount;
            }
        }

        public override string FileSizeString
        {
            get
            {
                return track.FileSize.ToString();
            }
        }

        /// <summary>
        /// PDF items give three lines (title, type and size). Others add bit rate, date added, date
        /// modified and play count, for seven.
        /// </summary>
        public override List<string> Details
        {
            get
            {
                List<string> list = new List<string>();
                list.Add(string.Format("{0}: {1}", Loc.S.P31Title, Title));
                list.Add(string.Format("{0}: {1}", Loc.S.P22File_type, track.FileType));
                list.Add(string.Format("{0}: {1}", Loc.S.P22File_size, track.FileSize));
                if (MediaType != MediaTypes.PDF)
                {
                    list.Add(string.Format("{0}: {1} kbps", Loc.S.P22Bit_rate, track.Bitrate));
                    list.Add(string.Format("{0}: {1}", Loc.S.P22Date_added, track.DateAdded));
                    list.Add(string.Format("{0}: {1}", Loc.S.P22Date_modified, track.DateLastModified));
                    list.Add(string.Format("{0}: {1}", Loc.S.P22Play_count, track.PlayCount));
                }
                return list;
            }
        }


        #endregion Properties

        #region Public methods

        /// <summary>
        /// A track that is not audio, video or PDF falls back to Audio. A PDF uses the book format,
        /// so a track goes into the destination folder as "[Title]([FileSize])".
        /// </summary>
        public override void RebuildDestination()
        {
            // Should we use media type or file type to decide output media type?
            var fileCategory = FileCategories.Audio;
            if (track.IsAudio)
            {
                fileCategory = FileCategories.Audio;
            }
            else if (track.IsVideo)
            {
                fileCategory = FileCategories.Video;
            }
            else if (track.IsPDF)
            {
                fileCategory = FileCategories.Book;
            }

            // The iTunes string takes the place of an app name in the destination folder.
            string destFolder = HelperMethods.GetDestination_SerialNumber_FileCategory_AppName_Dir(fileCategory, Globals.iTunesString);
            if (fileCategory == FileCategories.Book)
            {
                track.Destination = SharePodLib.Export.IPodFileExporter.GetOutputFileName(track, Globals.BookCopyFormat, destFolder);
            }
            else
            {
                track.Destination = SharePodLib.Export.IPodFileExporter.GetOutputFileName(track, Globals.AudioVideoCopyFormat, destFolder);
            }
            // The status is rechecked because the destination path has just changed.
            RecheckRecoveryStatus();
        }
        #endregion Public methods

        #region Protected and Private methods

        /// <summary>
        /// Failures are logged and not rethrown, so callers see no difference between a failed copy
        /// and a finished one. Removing with a new delegate works because delegates compare equal
        /// by target and method.
        /// </summary>
        protected override void CopyToDestination()
        {
            try
            {
                Form1.IPod.FileSystem.FileCopyProgress += new SharePodLib.IPodDevice.FileSystems.FileCopyProgressHandler(FileSystem_FileCopyProgress);
                Form1.IPod.FileSystem.CopyFileFromDevice(FilePath, Destination);
            }
            catch (Exception err)
            {
                LogWriter.LogException("TrackITunesDBIOS: failed to copy track from " + FilePath + " to " + Destination, err);
            }
            finally
            {
                if (Form1.IPod != null)
                    Form1.IPod.FileSystem.FileCopyProgress -= new SharePodLib.IPodDevice.FileSystems.FileCopyProgressHandler(FileSystem_FileCopyProgress);
            }
        }

        /// <summary>
        /// Forwards the total length and bytes copied so far to the base class's progress event.
        /// </summary>
        void FileSystem_FileCopyProgress(long fileLength, long bytesTransferred)
        {
            fireFileCopyProgressEvent(fileLength, bytesTransferred);
        }





        #endregion Protected and Private methods

    }

    class TrackITunesDBIPod:TrackITunesDB
    {
        #region Constructor
        public TrackITunesDBIPod(Track track, FileCategories fileCategory):base(track, fileCategory)
        {
            // Load the largest artwork image only
            if (track.Artwork.Count > 0)
            {
                // Keeps the image with the largest ImageSize; on a tie the earlier one wins. For
                // example, sizes 100, 400, 400 select the first 400.
                IPodImageFormat imgToUse = track.Artwork[0];
                foreach (IPodImageFormat ipodImg in track.Artwork)
                {
                    if (ipodImg.ImageSize > imgToUse.ImageSize)
                    {
                        imgToUse = ipodImg;
                    }
                }
                // Only the chosen image is loaded from the device.
                ArtworkImage = imgToUse.LoadFromFile();
            }
        }
        #endregion Constructor
    }

    /// <summary>
    /// A track of an iOS device's own music database, copied through the device's file system like
    /// an iPod track. Unlike TrackITunesDBIPod it loads no artwork from the device.
    /// </summary>
    class TrackITunesDBIOS : TrackITunesDB
    {
        public TrackITunesDBIOS(Track track, FileCategories fileCategory) : base(track, fileCategory)
        {
        }
    }

}
