// A stand-in for SharePodLib (not the real library): it reads a "device" from the folder named by
// the environment variable STUB_DEVICE_DIR. This file: pictures (photo albums under Photos/ and
// the artwork embedded in tracks).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SharePodLib.Parsers;

namespace SharePodLib.Parsers.Artwork
{
    /// <summary>
    /// One picture: a photo file, or a picture embedded in a track's tags.
    /// </summary>
    public class IPodImageFormat
    {
        private readonly string fullPath;
        private readonly int pictureIndex;

        /// <summary>
        /// pictureIndex is the picture's place in the file's tags, or -1 for a photo file.
        /// </summary>
        internal IPodImageFormat(string fullPath, string filePath, int pictureIndex, int imageSize)
        {
            this.fullPath = fullPath;
            this.pictureIndex = pictureIndex;
            FilePath = filePath;
            ImageSize = imageSize;
        }

        /// <summary>
        /// Bytes.
        /// </summary>
        public int ImageSize { get; private set; }

        /// <summary>
        /// The path relative to the device folder, with forward slashes.
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// A new image; the file is not kept open.
        /// </summary>
        public Image LoadFromFile()
        {
            byte[] data;
            if (pictureIndex < 0)
            {
                data = File.ReadAllBytes(fullPath);
            }
            else
            {
                using (TagLib.File file = TagLib.File.Create(fullPath))
                {
                    data = file.Tag.Pictures[pictureIndex].Data.Data;
                }
            }
            using (MemoryStream stream = new MemoryStream(data))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }

    /// <summary>
    /// A photo album: one folder under Photos/.
    /// </summary>
    public class ImageAlbum
    {
        internal ImageAlbum(string name, List<IPodImageFormat> images)
        {
            Name = name;
            Images = images;
        }

        public string Name { get; private set; }
        public List<IPodImageFormat> Images { get; private set; }
    }

    /// <summary>
    /// The device's photos: one album per folder under Photos/, sorted by name.
    /// </summary>
    public class PhotoDatabase
    {
        private static readonly string[] imageExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif" };

        private PhotoDatabase(List<ImageAlbum> albums)
        {
            AlbumsToRecover = albums;
        }

        public List<ImageAlbum> AlbumsToRecover { get; private set; }

        /// <summary>
        /// Null when the device folder has no Photos/ folder.
        /// </summary>
        internal static PhotoDatabase Read(string deviceDir)
        {
            string photosDir = Path.Combine(deviceDir, "Photos");
            if (!Directory.Exists(photosDir))
            {
                return null;
            }

            List<ImageAlbum> albums = new List<ImageAlbum>();
            List<string> albumDirs = Directory.GetDirectories(photosDir).ToList();
            albumDirs.Sort(StringComparer.Ordinal);
            foreach (string albumDir in albumDirs)
            {
                List<string> files = Directory.GetFiles(albumDir)
                    .Where(f => imageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                    .ToList();
                files.Sort(StringComparer.Ordinal);

                List<IPodImageFormat> images = new List<IPodImageFormat>();
                foreach (string file in files)
                {
                    images.Add(new IPodImageFormat(file, Helpers.ToDevicePath(deviceDir, file), -1, (int)new FileInfo(file).Length));
                }
                albums.Add(new ImageAlbum(Path.GetFileName(albumDir), images));
            }
            return new PhotoDatabase(albums);
        }
    }
}
