// A stand-in for SharePodLib (not the real library): it reads a "device" from the folder named by
// the environment variable STUB_DEVICE_DIR. This file: the device, its SysInfo file and its file
// system.
using System;
using System.Collections.Generic;
using System.IO;
using SharePodLib.Exceptions;
using SharePodLib.IPodDevice.FileSystems;
using SharePodLib.Parsers;
using SharePodLib.Parsers.Artwork;
using SharePodLib.Parsers.iTunesDB;
using SharePodLib.Parsers.PList;

namespace SharePodLib
{
    /// <summary>
    /// A device read from a folder: an iPod when it holds iPod_Control/, an iOS device when it
    /// holds iTunes_Control/.
    /// </summary>
    public class IPod
    {
        internal const string DeviceDirVariable = "STUB_DEVICE_DIR";
        private const int IOSFamily = 2000;

        private readonly string controlDir;
        private readonly string model;
        private bool locked;

        private IPod(string deviceDir, bool isIOS)
        {
            DeviceDir = deviceDir;
            IsIOS = isIOS;
            controlDir = Path.Combine(deviceDir, isIOS ? "iTunes_Control" : "iPod_Control");

            string folderName = Path.GetFileName(deviceDir);
            SysInfoFile sysInfo = new SysInfoFile(Path.Combine(controlDir, "Device", "SysInfo"));
            model = sysInfo.Get("Model", isIOS ? "iPhone" : "iPod");

            int familyId;
            int.TryParse(sysInfo.Get("FamilyId", "0"), out familyId);
            DeviceInfo = new DeviceInfo(
                sysInfo.Get("SerialNumber", folderName),
                familyId,
                sysInfo.Get("FirewireId", string.Empty),
                sysInfo.Get("Version", string.Empty),
                parseFamily(sysInfo.Get("Family", null), isIOS));

            int databaseVersion;
            int.TryParse(sysInfo.Get("DatabaseVersion", "0"), out databaseVersion);
            DatabaseVersion = databaseVersion;

            FileSystem = new DeviceFileSystem(deviceDir, isIOS ? "/" : deviceDir, sysInfo.Get("Name", folderName));
        }

        #region Properties

        public DeviceInfo DeviceInfo { get; private set; }
        public DeviceFileSystem FileSystem { get; private set; }
        public int DatabaseVersion { get; private set; }
        public PlaylistList Playlists { get; private set; }
        public Playlist MasterPlaylist { get; private set; }

        /// <summary>
        /// Null when the device has no Photos/ folder.
        /// </summary>
        public PhotoDatabase Photos { get; private set; }

        internal string DeviceDir { get; private set; }
        internal bool IsIOS { get; private set; }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// The device in the folder named by STUB_DEVICE_DIR, or null when that is unset or the
        /// folder does not exist.
        /// </summary>
        public static IPod GetConnectedIPod(IPodLoadAction loadAction)
        {
            string deviceDir = findDeviceDir();
            if (deviceDir == null)
            {
                return null;
            }
            if (!isDevice(deviceDir))
            {
                throw new DeviceQueryException(string.Format(
                    "The folder {0} (named by {1}) holds neither iPod_Control nor iTunes_Control, so it is no device.",
                    deviceDir, DeviceDirVariable));
            }
            return load(deviceDir, true);
        }

        /// <summary>
        /// Throws when nothing can be written on the device.
        /// </summary>
        public void AssertIsWritable()
        {
            string testFile = Path.Combine(controlDir, "write-test-" + Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                File.WriteAllText(testFile, string.Empty);
                File.Delete(testFile);
            }
            catch (Exception ex)
            {
                DebugLogger.Log("The device is not writable: " + ex.Message);
                throw new IOException("The device at " + DeviceDir + " is not writable.", ex);
            }
        }

        public void AcquireLock()
        {
            if (locked)
            {
                DebugLogger.Log("The device lock was already taken.");
            }
            locked = true;
        }

        public void ReleaseLock()
        {
            locked = false;
        }

        public void SaveChanges()
        {
            // Nothing to write: the stand-in keeps no database, it reads the folder as it is.
        }

        public override string ToString()
        {
            return model;
        }

        #endregion Public methods

        #region Loading

        /// <summary>
        /// The device in the folder as GetConnectedIPod sees it, but null instead of an exception.
        /// Without media only the facts are read, which is quick.
        /// </summary>
        internal static IPod Probe(bool withMedia)
        {
            try
            {
                string deviceDir = findDeviceDir();
                if (deviceDir == null || !isDevice(deviceDir))
                {
                    return null;
                }
                return load(deviceDir, withMedia);
            }
            catch (Exception ex)
            {
                DebugLogger.Log("Error reading the device: " + ex.Message);
                return null;
            }
        }

        private static IPod load(string deviceDir, bool withMedia)
        {
            bool isIOS = Directory.Exists(Path.Combine(deviceDir, "iTunes_Control"));
            IPod ipod = new IPod(deviceDir, isIOS);
            if (withMedia)
            {
                ipod.loadMedia();
                DebugLogger.Log(string.Format("Device found: {0} ({1}) at {2}, {3} tracks",
                    ipod.model, ipod.DeviceInfo.SerialNumber, deviceDir, ipod.MasterPlaylist.TrackCount));
            }
            return ipod;
        }

        private static string findDeviceDir()
        {
            string dir = Environment.GetEnvironmentVariable(DeviceDirVariable);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                return null;
            }
            dir = Path.GetFullPath(dir);
            if (dir.Length > Path.GetPathRoot(dir).Length)
            {
                dir = dir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }
            return dir;
        }

        private static bool isDevice(string deviceDir)
        {
            return Directory.Exists(Path.Combine(deviceDir, "iPod_Control"))
                || Directory.Exists(Path.Combine(deviceDir, "iTunes_Control"));
        }

        private static IPodFamily parseFamily(string text, bool isIOS)
        {
            if (isIOS || string.Equals(text, "iOS", StringComparison.OrdinalIgnoreCase))
            {
                return (IPodFamily)IOSFamily;
            }
            foreach (IPodFamily family in Enum.GetValues(typeof(IPodFamily)))
            {
                if (string.Equals(text, family.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    return family;
                }
            }
            return IPodFamily.Unsupported;
        }

        /// <summary>
        /// Reads the tracks under Music/, the playlists and the photo albums.
        /// </summary>
        private void loadMedia()
        {
            List<Track> tracks = new List<Track>();
            string musicDir = Path.Combine(controlDir, "Music");
            if (Directory.Exists(musicDir))
            {
                foreach (string file in Directory.GetFiles(musicDir, "*", SearchOption.AllDirectories))
                {
                    if (Track.IsMediaFile(file))
                    {
                        tracks.Add(new Track(DeviceDir, file));
                    }
                }
            }
            tracks.Sort((a, b) => string.CompareOrdinal(a.FilePath, b.FilePath));

            MasterPlaylist = new Playlist(FileSystem.Name, true, tracks);
            List<Playlist> lists = new List<Playlist>();
            lists.Add(MasterPlaylist);
            lists.AddRange(Playlist.ReadPlaylistFiles(Path.Combine(controlDir, "iTunes", "Playlists"), tracks));
            Playlists = new PlaylistList(lists);

            Photos = PhotoDatabase.Read(DeviceDir);
        }

        #endregion Loading
    }
}

namespace SharePodLib.Parsers.PList
{
    /// <summary>
    /// Reads a SysInfo file: one "key: value" a line. Keys are matched ignoring case; lines
    /// without a colon are skipped. A missing file has no keys.
    /// </summary>
    public class SysInfoFile
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public SysInfoFile(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0)
                {
                    continue;
                }
                values[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
        }

        /// <summary>
        /// The key's value, or defaultValue when the key is missing or empty.
        /// </summary>
        public string Get(string key, string defaultValue)
        {
            string value;
            if (values.TryGetValue(key, out value) && value.Length > 0)
            {
                return value;
            }
            return defaultValue;
        }
    }
}

namespace SharePodLib.IPodDevice.FileSystems
{
    public delegate void FileCopyProgressHandler(long fileLength, long bytesTransferred);

    /// <summary>
    /// The device's files: the device folder on this computer's disk.
    /// </summary>
    public class DeviceFileSystem
    {
        private const int ChunkSize = 64 * 1024;
        private readonly string deviceDir;

        internal DeviceFileSystem(string deviceDir, string driveLetter, string name)
        {
            this.deviceDir = deviceDir;
            DriveLetter = driveLetter;
            Name = name;
        }

        /// <summary>
        /// Raised after each chunk that CopyFileFromDevice copies.
        /// </summary>
        public event FileCopyProgressHandler FileCopyProgress;

        /// <summary>
        /// "/" for an iOS device, the device folder's full path for an iPod.
        /// </summary>
        public string DriveLetter { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// The size of the drive holding the device folder; 0 when it cannot be found.
        /// </summary>
        public long TotalSize
        {
            get
            {
                try
                {
                    DriveInfo drive = findDrive();
                    return drive == null ? 0 : drive.TotalSize;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The free space on the drive holding the device folder; 0 when it cannot be found.
        /// </summary>
        public long AvailableFreeSpace
        {
            get
            {
                try
                {
                    DriveInfo drive = findDrive();
                    return drive == null ? 0 : drive.AvailableFreeSpace;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Copies a device file (a path relative to the device, a leading "/" allowed) to pcPath,
        /// replacing any file there. Throws when the device file does not exist.
        /// </summary>
        public void CopyFileFromDevice(string devicePath, string pcPath)
        {
            string source = Helpers.ToFullPath(deviceDir, devicePath);
            try
            {
                using (FileStream input = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (FileStream output = new FileStream(pcPath, FileMode.Create, FileAccess.Write))
                {
                    long length = input.Length;
                    long done = 0;
                    byte[] buffer = new byte[ChunkSize];
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        done += read;
                        raiseProgress(length, done);
                    }
                    if (length == 0)
                    {
                        raiseProgress(0, 0);
                    }
                }
                DebugLogger.Log("Copied " + devicePath + " to " + pcPath);
            }
            catch (Exception ex)
            {
                DebugLogger.Log("Error copying " + devicePath + " to " + pcPath + ": " + ex.Message);
                throw;
            }
        }

        private void raiseProgress(long length, long done)
        {
            FileCopyProgressHandler handler = FileCopyProgress;
            if (handler != null)
            {
                handler(length, done);
            }
        }

        /// <summary>
        /// The mounted drive whose root is the longest prefix of the device folder's path.
        /// </summary>
        private DriveInfo findDrive()
        {
            bool ignoreCase = Path.DirectorySeparatorChar == '\\';
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            DriveInfo best = null;
            int bestLength = -1;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string root;
                try
                {
                    root = drive.RootDirectory.FullName;
                }
                catch (Exception)
                {
                    continue;
                }
                bool under = string.Equals(deviceDir, root.TrimEnd('/', '\\'), comparison)
                    || deviceDir.StartsWith(root.TrimEnd('/', '\\') + Path.DirectorySeparatorChar, comparison);
                if (under && root.Length > bestLength && drive.IsReady)
                {
                    best = drive;
                    bestLength = root.Length;
                }
            }
            return best;
        }
    }
}
