using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Manzana;
using SharePodLib.Parsers;
using SharePodLib.Parsers.Artwork;
using SharePodLib.Parsers.iTunesDB;

namespace pribera
{
    /// <summary>
    /// A picture on the device, shown as a thumbnail and copied into its album's folder on the PC.
    /// A file that can't be read as a picture gets a thumbnail whose Tag is set, and is then taken
    /// out of the copy.
    /// </summary>
    public abstract class PictureAbstractBase
    {
        private static readonly Size thumbnailSize = new Size(87, 80);

        private readonly string folderName;
        private Image thumbnail;
        private Size dimension;

        protected PictureAbstractBase(string folderName, string fileName, ulong fileSize)
        {
            this.folderName = folderName;
            FileNameForDisplay = fileName;
            FileSize = fileSize;
            RebuildDestination();
        }

        public event EventHandler RecoveredToPC;

        public bool Checked { get; set; }
        public RecoveryResult Recovery { get; private set; }
        public string Destination { get; private set; }
        public ulong FileSize { get; private set; }
        public string FileNameForDisplay { get; private set; }

        /// <summary>
        /// Where the picture is on the device, as shown in its details.
        /// </summary>
        protected abstract string Location { get; }
        protected abstract Image LoadFromDevice();
        protected abstract void CopyFromDevice(string pcPath);

        /// <summary>
        /// Loaded once. The picture is read from the copy on the PC when there is one.
        /// </summary>
        public Image Thumbnail
        {
            get
            {
                if (thumbnail == null)
                {
                    Image picture = FullSizedPicture;
                    if (picture == null)
                    {
                        thumbnail = new Bitmap(Properties.Resources.no_picture_found_large, thumbnailSize);
                        thumbnail.Tag = Loc.S.P22Invalid_file;
                    }
                    else
                    {
                        double scale = Math.Min((double)thumbnailSize.Width / picture.Width, (double)thumbnailSize.Height / picture.Height);
                        thumbnail = new Bitmap(picture, Math.Max(1, (int)(picture.Width * scale)), Math.Max(1, (int)(picture.Height * scale)));
                        picture.Dispose();
                    }
                }
                return thumbnail;
            }
        }

        /// <summary>
        /// A new image on each call, or null when the file can't be read as a picture.
        /// </summary>
        public Image FullSizedPicture
        {
            get
            {
                try
                {
                    Image picture = File.Exists(Destination) ? new Bitmap(new MemoryStream(File.ReadAllBytes(Destination))) : LoadFromDevice();
                    dimension = picture.Size;
                    return picture;
                }
                catch (Exception)
                {
                    LogWriter.LogHandledException("Failed to load picture " + Location);
                    return null;
                }
            }
        }

        public List<string> PictureInfo
        {
            get
            {
                List<string> info = new List<string>();
                info.Add(string.Format("{0}: {1}", Loc.S.P31Title, FileNameForDisplay));
                info.Add(string.Format("{0}: {1}", Loc.S.P22File_location, Location));
                info.Add(string.Format("{0}: {1}", Loc.S.P22File_size, Helpers.GetFileSizeString(FileSize, 1)));
                if (!dimension.IsEmpty)
                {
                    info.Add(string.Format("{0}: {1} x {2}", Loc.S.P33Dimension, dimension.Width, dimension.Height));
                }
                return info;
            }
        }

        /// <summary>
        /// The copy goes into the album's folder under the device's folder, and the status follows
        /// whether it is already there.
        /// </summary>
        public void RebuildDestination()
        {
            Destination = Path.Combine(HelperMethods.GetDestinationSerialNumberPictureAlbumDir(folderName), FileNameForDisplay);
            if (Recovery != RecoveryResult.NotValid_Removed)
            {
                Recovery = File.Exists(Destination) ? RecoveryResult.Recovered : RecoveryResult.NotRecovered;
            }
        }

        /// <summary>
        /// A picture already on the PC is not copied again and reads AlreadyInPC. A failed copy is
        /// logged and reads RecoveryFailedInPCFileSystem.
        /// </summary>
        public RecoveryResult CopyPictureToPC()
        {
            if (Recovery == RecoveryResult.NotValid_Removed)
            {
                return Recovery;
            }
            if (File.Exists(Destination))
            {
                Recovery = RecoveryResult.AlreadyInPC;
                return Recovery;
            }
            if (Thumbnail.Tag != null)
            {
                RaiseRemoveMeEvent();
                return Recovery;
            }
            try
            {
                HelperMethods.CreateFolderForFile(Destination);
                CopyFromDevice(Destination);
                Limits.BumpTotal();
                Recovery = RecoveryResult.Recovered;
                if (RecoveredToPC != null)
                {
                    RecoveredToPC(this, EventArgs.Empty);
                }
            }
            catch (Exception err)
            {
                LogWriter.LogException(string.Format("Failed to copy picture {0} to {1}", Location, Destination), err);
                Recovery = RecoveryResult.RecoveryFailedInPCFileSystem;
            }
            return Recovery;
        }

        /// <summary>
        /// Takes a picture that can't be read out of the copy: it is unticked and reads
        /// NotValid_Removed.
        /// </summary>
        public void RaiseRemoveMeEvent()
        {
            Checked = false;
            Recovery = RecoveryResult.NotValid_Removed;
        }
    }

    /// <summary>
    /// A picture of an iPod's photo album.
    /// </summary>
    class PictureIPod : PictureAbstractBase
    {
        private readonly IPodImageFormat image;

        public PictureIPod(IPodImageFormat image, string albumName)
            : base(albumName, Path.GetFileName(image.FilePath), (ulong)image.ImageSize)
        {
            this.image = image;
        }

        protected override string Location
        {
            get { return image.FilePath; }
        }

        protected override Image LoadFromDevice()
        {
            return image.LoadFromFile();
        }

        protected override void CopyFromDevice(string pcPath)
        {
            Form1.IPod.FileSystem.CopyFileFromDevice(image.FilePath, pcPath);
        }
    }

    /// <summary>
    /// A picture file found on an iOS device, read through the device kept for picture browsing.
    /// </summary>
    class PictureIOS : PictureAbstractBase
    {
        /// <summary>
        /// The browsing device serves one service at a time, so each read connects and reads under
        /// this lock.
        /// </summary>
        private static readonly object deviceLock = new object();

        private readonly string service;
        private readonly string pathOnDevice;

        public PictureIOS(string service, string appName, string pathOnDevice, ulong fileSize)
            : base(appName, Path.GetFileName(pathOnDevice), fileSize)
        {
            this.service = service;
            this.pathOnDevice = pathOnDevice;
        }

        protected override string Location
        {
            get { return pathOnDevice; }
        }

        protected override Image LoadFromDevice()
        {
            return new Bitmap(new MemoryStream(readFromDevice()));
        }

        protected override void CopyFromDevice(string pcPath)
        {
            File.WriteAllBytes(pcPath, readFromDevice());
        }

        private byte[] readFromDevice()
        {
            lock (deviceLock)
            {
                IOSDevice device = Form1.IOSDeviceForPictureBrowsing;
                device.ConnectToService(service);
                IOSDeviceFile file = IOSDeviceFile.OpenRead(device, pathOnDevice);
                MemoryStream data = new MemoryStream();
                byte[] buffer = new byte[32768];
                int bytesRead;
                while ((bytesRead = file.Read(buffer, 0, buffer.Length)) > 0)
                {
                    data.Write(buffer, 0, bytesRead);
                }
                file.Close();
                return data.ToArray();
            }
        }
    }
}
