/*
 * Represents a media file found on an iOS device and recovered by copying it from the device to a
 * local folder. The constructor derives the media type from the category and test-reads the source
 * to set CanReadFromIOSDevice. It then takes the title from the file name, builds the destination,
 * and tries to read tags from the local copy, which parses only if that file already exists.
 * CopyToDestination streams the file through Form1.IOSDeviceForDeepSearch in 32 KB chunks with
 * progress events, then loads tags from the new copy. Copy failures are logged, not thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using TagLib;
using SharePodLib.Parsers.iTunesDB;
using System.Drawing;
using SharePodLib.Parsers;
using Manzana;

namespace pribera
{
    public class TrackDeepSearchIOS : TrackAbstractBase 
    {
        /// <summary>
        /// Keys include the leading dot, as Path.GetExtension returns them, and lookup uses the
        /// default case-sensitive comparer, so ".TM3" is not converted.
        /// </summary>
        static Dictionary<string, string> fileExtentsionConvertionDict = new Dictionary<string, string>();

        static TrackDeepSearchIOS()
        {
            // 这个表用来修正一部分文件的格式，需要将文件名修改为可播放的格式
            fileExtentsionConvertionDict.Add(".tm3", ".mp3");
        }

        private string service;

        public TrackDeepSearchIOS(string filePathWithTheBeginingSlash, string service, string appName, FileCategories fileCategory, ulong fileSize)
        {
            this.service = service;
            this.appName = appName;
            this.FileCategory = fileCategory;
            this.fileSizeByteCount = (long)fileSize;
            this.StarRating = 0;
            // Categories other than these three leave MediaType at its default value.
            switch (fileCategory)
            {
                case FileCategories.Audio:
                    this.MediaType = SharePodLib.Parsers.iTunesDB.MediaType.Audio;
                    break;
                case FileCategories.Video:
                    this.MediaType = SharePodLib.Parsers.iTunesDB.MediaType.Video;
                    break;
                case FileCategories.Book:
                    this.MediaType = SharePodLib.Parsers.iTunesDB.MediaType.EBook;
                    break;
            }
            // The path must start with a slash and be non-empty. For example, "/DCIM/a.jpg" gives
            // FilePath "DCIM/a.jpg" while Source keeps "/DCIM/a.jpg" for device calls.
            this.FilePath = filePathWithTheBeginingSlash.Remove(0, 1);
            this.Source = filePathWithTheBeginingSlash;
            IOSDeviceFile fileStream = null;
            try
            {
                fileStream = IOSDeviceFile.OpenRead(Form1.IOSDeviceForDeepSearch, this.Source);
                // One 32 KB read decides CanReadFromIOSDevice. Only IOException is caught, so any
                // other error leaves the constructor.
                byte[] data = new byte[32768]; 
                fileStream.Read(data, 0, data.Length);
                CanReadFromIOSDevice = true;
            }
            catch (IOException)
            {
                CanReadFromIOSDevice = false;
                LogWriter.LogHandledException(string.Format("IOSFileCopier: Failed to open file {0}.", this.Source));
            }
            finally
            {
                if (fileStream != null) fileStream.Close();
            }
            this.Title = this.SortTitle = Path.GetFileName(this.Source);
            // Must run before loadTagsAndArtwork, which opens the Destination this call sets.
            RebuildDestination();
            loadTagsAndArtwork();
        }

        bool tagsAndArtworkLoaded = false;
        /// <summary>
        /// Parses the local destination copy, not the device file. The flag is set only after a
        /// successful parse, so a failure at construction is retried after CopyToDestination. The
        /// tag title replaces the file name only when it is non-empty. Artwork is taken only once,
        /// and only if the first picture holds more than 100 bytes.
        /// </summary>
        private void loadTagsAndArtwork()
        {
            if (tagsAndArtworkLoaded) return;
            TagLib.File tf = null;
            try
            {
                tf = TagLib.File.Create(this.Destination);
                tagsAndArtworkLoaded = true;
            }
            catch (Exception)
            {
                LogWriter.LogHandledException("IOSTrack:IOSTrack() Failed to be parsed by Taglib." + this.Destination);
            }
            if (tf != null)
            {
                if (!string.IsNullOrEmpty(tf.Tag.Title)) this.Title = this.SortTitle = tf.Tag.Title;
                this.Artist = this.SortArtist = HelperMethods.StringArrayToStringSeparatedByComma(tf.Tag.Performers);
                this.Album = this.SortAlbum = tf.Tag.Album;
                this.Duration = tf.Properties.Duration.ToString();
                IPicture[] pics = tf.Tag.Pictures;
                if (this.ArtworkImage == null && pics.Length > 0 && pics[0].Data.Count > 100)
                {
                    MemoryStream imgStream = new MemoryStream();
                    imgStream.Write(pics[0].Data.Data, 0, pics[0].Data.Data.Length);
                    this.ArtworkImage = new Bitmap(imgStream);
                }
            }
        }

        #region track file operations

        private string appName = string.Empty;

        public bool CanReadFromIOSDevice { get; private set; }

        protected override void CopyToDestination()
        {
            try
            {
                // File.OpenWrite does not truncate an existing file, so without this delete a
                // shorter new copy would keep stale trailing bytes from an older, longer one.
                if (System.IO.File.Exists(this.Destination)) // No matter what, starting destination file operation again.
                {
                    System.IO.File.Delete(this.Destination);
                }

                #region iOS device file copying

                // Returning here leaves no destination file, so the following
                // RecheckRecoveryStatus reports NotRecovered.
                if (!Form1.IOSDeviceForDeepSearch .IsConnected) return;
                if (!Form1.IOSDeviceForDeepSearch .ConnectToService(this.service)) return;

                IOSDeviceFile fileStream = null;
                try
                {
                    fileStream = IOSDeviceFile.OpenRead(Form1.IOSDeviceForDeepSearch , this.Source);
                }
                catch (IOException)
                {
                    LogWriter.LogHandledException(string.Format("IOSFileCopier: Failed to open file {0}.", this.Source));
                }
                if (fileStream == null) return;

                FileStream destFileStream = null;
                try
                {
                    destFileStream = System.IO.File.OpenWrite(Destination);
                    byte[] data = new byte[32768];
                    int bytesRead = fileStream.Read(data, 0, data.Length);
                    while (bytesRead > 0)
                    {
                        destFileStream.Write(data, 0, bytesRead);
                        // Reports the cumulative destination length against FileSize. A 40000-byte
                        // file reports 32768, then 40000.
                        fireFileCopyProgressEvent(FileSize, destFileStream.Length);
                        bytesRead = fileStream.Read(data, 0, data.Length);
                    }
                }
                finally
                {
                    // Both streams are closed also when a read or write fails, so the copy is
                    // not left locked.
                    fileStream.Close();
                    if (destFileStream != null) destFileStream.Close();
                }
                #endregion

                // The local copy now exists, so tags and artwork can be read from it.
                loadTagsAndArtwork();
            }
            catch (Exception err)
            {
                var msg = string.Format("Failed to copy a file to destination. " +
                    "service={0}, source={1}, destination={2}", this.service , this.Source , this.Destination);
                LogWriter.LogException(msg, err);
            }
        }

        public override bool Checked { get; set; }
        public override RecoveryResult Recovery { get; set; }
        public override string Destination { get; set; }
        private long fileSizeByteCount;
        public override long FileSize
        {
            get
            {
                return fileSizeByteCount;
            }
        }
        /// <summary>
        /// Cached on first use, since fileSizeByteCount is fixed at construction.
        /// </summary>
        private string fileSizeString = null;
        public override string FileSizeString
        {
            get
            {
                if (fileSizeString == null) fileSizeString = SharePodLib.Parsers.Helpers.GetFileSizeString(fileSizeByteCount, 1);
                return fileSizeString;
            }
        }

        public override List<string> Details
        {
            get
            {
                List<string> info = new List<string>();
                info.Add(string.Format("{0}: {1}", Loc.S.P31Title, Title));
                info.Add(string.Format("{0}: {1}", Loc.S.P22File_location, this.Source));
                info.Add(string.Format("{0}: {1}", Loc.S.P22File_size, FileSizeString));
                return info;
            }
        }

        /// <summary>
        /// Joins the category-and-app folder with the source file name, passed together with the
        /// file size to Helpers.addInfoToFileName. The extension is then swapped using the
        /// conversion table, so a source ending in ".tm3" gets ".mp3". Finally the recovery status
        /// is rechecked against the new path.
        /// </summary>
        public override void RebuildDestination()
        {
            var destPath = HelperMethods.GetDestination_SerialNumber_FileCategory_AppName_Dir(FileCategory, this.appName);
            var destFileName = Helpers.addInfoToFileName(Path.GetFileName(this.Source), this.FileSize.ToString());
            var destFilePath = Path.Combine(destPath, destFileName);
            var ext = Path.GetExtension(destFilePath);
            if (fileExtentsionConvertionDict.ContainsKey(ext)) destFilePath = Path.ChangeExtension(destFilePath, fileExtentsionConvertionDict[ext]);
            this.Destination = destFilePath;
            RecheckRecoveryStatus();
        }

        #endregion
    }
}
