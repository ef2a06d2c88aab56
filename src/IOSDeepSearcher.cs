using System;
using System.Collections.Generic;
using System.Drawing;

namespace pribera
{
    /// <summary>
    /// Searches one service of an iOS device from a starting folder: it lists that folder and every
    /// folder below it, hands them to a FilesFinder (which reads each folder's own files only) and
    /// raises SearchDone, with itself as the sender, once every folder is processed.
    /// </summary>
    public class IOSDeepSearcher
    {
        private readonly string relativePath;
        private readonly DeepSearchOptions deepSearchOptions;
        private readonly bool isFullScan;

        public IOSDeepSearcher(string service, string appName, string relativePath, DeepSearchOptions deepSearchOptions, bool isFullScan)
        {
            Service = service;
            AppName = appName;
            AppIcon = service == Globals.ComAppleAfc ? null : Properties.Resources.appstore_icon;
            // The root is kept as "", so the paths built below it start with a single slash.
            this.relativePath = relativePath.TrimEnd('/');
            this.deepSearchOptions = deepSearchOptions;
            this.isFullScan = isFullScan;

            FilesFinder = new FilesFinder();
            FilesFinder.FilesFinderProgress += (sender, e) => FoldersScanned++;
            FilesFinder.AllFilesProcessed += (sender, e) =>
            {
                if (SearchDone != null)
                {
                    SearchDone(this, EventArgs.Empty);
                }
            };
        }

        public event EventHandler SearchDone;

        public FilesFinder FilesFinder { get; private set; }
        public string Service { get; private set; }
        public string AppName { get; private set; }
        public Image AppIcon { get; private set; }
        public int FolderCount { get; private set; }
        public int FoldersScanned { get; private set; }

        public void StartSearching()
        {
            List<string> folders = new List<string>();
            if (Form1.IOSDeviceForDeepSearch.ConnectToService(Service))
            {
                addFolderAndSubfolders(relativePath, folders);
            }
            FolderCount = folders.Count;
            FilesFinder.StartFinding(folders, Service, AppName, deepSearchOptions, isFullScan);
        }

        private void addFolderAndSubfolders(string folderPath, List<string> folders)
        {
            folders.Add(folderPath);
            try
            {
                foreach (Manzana.IOSDevice.strDir entry in Form1.IOSDeviceForDeepSearch.GetFiles(folderPath))
                {
                    string path = folderPath + "/" + entry.Dir;
                    ulong size;
                    bool isDirectory;
                    Form1.IOSDeviceForDeepSearch.GetFileInfo(path, out size, out isDirectory);
                    if (isDirectory)
                    {
                        addFolderAndSubfolders(path, folders);
                    }
                }
            }
            catch (Exception)
            {
                LogWriter.LogHandledException(string.Format("IOSDeepSearcher: can not list folder {0}", folderPath));
            }
        }
    }
}
