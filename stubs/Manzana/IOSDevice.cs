// Stand-in for Manzana's IOSDevice (not the real library): the device is the folder named by the
// environment variable STUB_DEVICE_DIR while it holds an iTunes_Control/ folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Manzana
{
    /// <summary>
    /// An iOS device seen through a folder. A background thread looks for the device once a
    /// second and raises Connect or Disconnect on that thread when it comes or goes.
    /// Paths are relative to the current service's root (see ConnectToService).
    /// </summary>
    public class IOSDevice
    {
        /// <summary>
        /// The service of the media area, whose root is the device folder itself.
        /// </summary>
        private const string MediaService = "com.apple.afc";

        private volatile bool isConnected;
        private volatile string currentService = MediaService;

        private readonly object modelLock = new object();
        private string[] productType;

        /// <summary>
        /// One entry of a folder listing.
        /// </summary>
        public struct strDir
        {
            /// <summary>
            /// The entry's name (a file or a folder).
            /// </summary>
            public string Dir;
        }

        public event ConnectEventHandler Connect;
        public event ConnectEventHandler Disconnect;

        /// <summary>
        /// Starts watching for the device. The first check comes one second after this, so
        /// handlers attached right after construction see a device that is already there.
        /// </summary>
        public IOSDevice()
        {
            Thread watcher = new Thread(WatchDevice);
            watcher.Name = "IOSDevice watcher";
            watcher.IsBackground = true;
            watcher.Start();
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }

        /// <summary>
        /// { SysInfo ProductType, SysInfo MarketingName }; a missing key gives "".
        /// Kept until ClearCachedModelData().
        /// </summary>
        public string[] ProductType
        {
            get
            {
                lock (modelLock)
                {
                    if (productType == null)
                    {
                        Dictionary<string, string> info = ReadSysInfo();
                        productType = new string[] { GetValue(info, "ProductType"), GetValue(info, "MarketingName") };
                    }
                    return productType;
                }
            }
        }

        /// <summary>
        /// SysInfo Name; "" when missing.
        /// </summary>
        public string DeviceName
        {
            get { return GetValue(ReadSysInfo(), "Name"); }
        }

        /// <summary>
        /// SysInfo DeviceClass; "" when missing.
        /// </summary>
        public string DeviceClass
        {
            get { return GetValue(ReadSysInfo(), "DeviceClass"); }
        }

        public void ClearCachedModelData()
        {
            lock (modelLock)
            {
                productType = null;
            }
        }

        /// <summary>
        /// Makes the service's folder the root of later paths: "com.apple.afc" is the device
        /// folder, any other service is the app folder Applications/&lt;service&gt;/.
        /// False when not connected or there is no such app.
        /// </summary>
        public bool ConnectToService(string service)
        {
            if (!isConnected || string.IsNullOrEmpty(service))
            {
                return false;
            }
            if (service != MediaService)
            {
                if (service == "." || service == ".." || service.IndexOf('/') >= 0 || service.IndexOf('\\') >= 0)
                {
                    return false;
                }
                if (!Directory.Exists(Path.Combine(DeviceFolder(), "Applications", service)))
                {
                    return false;
                }
            }
            currentService = service;
            return true;
        }

        /// <summary>
        /// Each app: key = its service (the folder name under Applications/), value = its name
        /// (the part after the last '.'). Sorted by service; null when not connected.
        /// </summary>
        public Dictionary<string, string> GetAppServices()
        {
            if (!isConnected)
            {
                return null;
            }
            Dictionary<string, string> apps = new Dictionary<string, string>();
            string appsFolder = Path.Combine(DeviceFolder(), "Applications");
            if (!Directory.Exists(appsFolder))
            {
                return apps;
            }
            List<string> services = new List<string>();
            foreach (string folder in Directory.GetDirectories(appsFolder))
            {
                services.Add(Path.GetFileName(folder));
            }
            services.Sort(StringComparer.Ordinal);
            foreach (string service in services)
            {
                apps.Add(service, service.Substring(service.LastIndexOf('.') + 1));
            }
            return apps;
        }

        /// <summary>
        /// True when the path names a file or a folder under the current root.
        /// </summary>
        public bool Exists(string path)
        {
            if (!isConnected)
            {
                return false;
            }
            string fullPath = ToFullPath(path);
            return fullPath != null && (File.Exists(fullPath) || Directory.Exists(fullPath));
        }

        /// <summary>
        /// The names of the files and folders in a folder, sorted. Throws when the folder is
        /// missing or the device is not connected.
        /// </summary>
        public strDir[] GetFiles(string path)
        {
            string fullPath = CheckedFullPath(path);
            if (!Directory.Exists(fullPath))
            {
                throw new DirectoryNotFoundException("No such folder on the device: " + path);
            }
            List<string> names = new List<string>();
            foreach (string entry in Directory.GetFileSystemEntries(fullPath))
            {
                if (ToFullPath(path + "/" + Path.GetFileName(entry)) != null)
                {
                    names.Add(Path.GetFileName(entry));
                }
            }
            names.Sort(StringComparer.Ordinal);
            strDir[] result = new strDir[names.Count];
            for (int i = 0; i < names.Count; i++)
            {
                result[i].Dir = names[i];
            }
            return result;
        }

        /// <summary>
        /// A file's size, or 0 and isDirectory = true for a folder. Throws when the entry is
        /// missing or the device is not connected.
        /// </summary>
        public void GetFileInfo(string path, out ulong size, out bool isDirectory)
        {
            string fullPath = CheckedFullPath(path);
            if (Directory.Exists(fullPath))
            {
                size = 0;
                isDirectory = true;
            }
            else if (File.Exists(fullPath))
            {
                size = (ulong)new FileInfo(fullPath).Length;
                isDirectory = false;
            }
            else
            {
                throw new FileNotFoundException("No such file on the device: " + path);
            }
        }

        /// <summary>
        /// The local path of a device path under the current root. Throws IOException when the
        /// device is not connected or the path is not allowed.
        /// </summary>
        internal string CheckedFullPath(string path)
        {
            if (!isConnected)
            {
                throw new IOException("The device is not connected.");
            }
            string fullPath = ToFullPath(path);
            if (fullPath == null)
            {
                throw new IOException("Path not allowed on the device: " + path);
            }
            return fullPath;
        }

        /// <summary>
        /// The local path of a device path under the current root, or null when the path has a
        /// ".." (or rooted) segment, or leads into the apps' folders from the media area (each
        /// app is a service of its own). A leading "/" is optional, empty segments are skipped.
        /// </summary>
        private string ToFullPath(string path)
        {
            string root = ServiceRoot();
            string fullPath = root;
            if (path == null)
            {
                return fullPath;
            }
            foreach (string segment in path.Split('/', '\\'))
            {
                if (segment == "" || segment == ".")
                {
                    continue;
                }
                if (segment == ".." || Path.IsPathRooted(segment)
                    || (fullPath == root && segment == "Applications" && root == DeviceFolder()))
                {
                    return null;
                }
                fullPath = Path.Combine(fullPath, segment);
            }
            return fullPath;
        }

        private string ServiceRoot()
        {
            string service = currentService;
            if (service == MediaService)
            {
                return DeviceFolder();
            }
            return Path.Combine(DeviceFolder(), "Applications", service);
        }

        private static string DeviceFolder()
        {
            return Environment.GetEnvironmentVariable("STUB_DEVICE_DIR") ?? "";
        }

        private static bool DevicePresent()
        {
            string folder = DeviceFolder();
            return folder != "" && Directory.Exists(Path.Combine(folder, "iTunes_Control"));
        }

        /// <summary>
        /// The "key: value" lines of iTunes_Control/Device/SysInfo; keys ignore case and the
        /// last line of a key wins. Empty when the file cannot be read.
        /// </summary>
        private static Dictionary<string, string> ReadSysInfo()
        {
            Dictionary<string, string> info = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string file = Path.Combine(DeviceFolder(), "iTunes_Control", "Device", "SysInfo");
            string[] lines;
            try
            {
                lines = File.ReadAllLines(file);
            }
            catch (Exception)
            {
                return info;
            }
            foreach (string line in lines)
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }
                string key = line.Substring(0, colon).Trim();
                if (key != "")
                {
                    info[key] = line.Substring(colon + 1).Trim();
                }
            }
            return info;
        }

        private static string GetValue(Dictionary<string, string> info, string key)
        {
            string value;
            return info.TryGetValue(key, out value) ? value : "";
        }

        /// <summary>
        /// Checks once a second, one check at a time, and raises Connect or Disconnect on a
        /// change. IsConnected is set before the event is raised.
        /// </summary>
        private void WatchDevice()
        {
            while (true)
            {
                Thread.Sleep(1000);
                bool present = DevicePresent();
                if (present == isConnected)
                {
                    continue;
                }
                currentService = MediaService;
                isConnected = present;
                ConnectEventHandler handler = present ? Connect : Disconnect;
                if (handler != null)
                {
                    handler(this, new ConnectEventArgs());
                }
            }
        }
    }
}
