/*
 * Scans folders on a connected iOS device on a background thread. Every listed entry's path is
 * recorded, and entries larger than a size limit are sorted into audio, video, picture and book
 * results. StartFinding stores the folders and options in fields and starts the thread. The thread
 * calls findFiles for each folder in turn and stops early if the device disconnects or the shared
 * stop flag is set. FilesFinderProgress fires after each folder that was listed, and
 * AllFilesProcessed fires once after the last folder; an early stop returns without raising it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace pribera
{
    public class FilesFinder
    {
        /// <summary>
        /// Both events are raised on the finder's background thread, with a null sender and null
        /// arguments.
        /// </summary>
        public event EventHandler AllFilesProcessed;
        public event EventHandler FilesFinderProgress;

        /// <summary>
        /// Holds every entry returned by a folder listing, directories included. It is sorted once,
        /// after all folders are done.
        /// </summary>
        public List<String> FilesFound = new List<string>();
        public List<TrackDeepSearchIOS> AudioFilesFound = new List<TrackDeepSearchIOS>();
        public List<TrackDeepSearchIOS> VideoFilesFound = new List<TrackDeepSearchIOS>();
        /// <summary>
        /// Keyed by path, with the size as the value. A path seen twice makes Add throw; the
        /// surrounding catch logs it and skips it.
        /// </summary>
        public Dictionary<string, ulong> PicturesFound = new Dictionary<string,ulong>();
        public List<TrackDeepSearchIOS> BooksFound = new List<TrackDeepSearchIOS>();

        private string service;
        private string appName; // Has to be app package name
        private List<string> allFolders;
        private DeepSearchOptions deepSearchOptions;
        /// <summary>
        /// Read only by needToCheckPictureFilesUnderFolder.
        /// </summary>
        private bool isFullScan;

        // Single Thread
        public void StartFinding(List<string> allFolders, string service, string appName, DeepSearchOptions deepSearchOptions, bool isFullScan)
        {
            this.allFolders = allFolders;
            this.service = service;
            this.appName = appName;
            this.deepSearchOptions = deepSearchOptions;
            this.isFullScan = isFullScan;

            // A background thread does not keep the process alive. The name, built from the app
            // name and the first folder, only helps tell finder threads apart.
            new Thread(findAllFilesFromFoundFolders)
            {
                Name = string.Format("FilesFinder {0} {1}", appName, allFolders.Count > 0 ? allFolders[0] : ""),
                IsBackground = true
            }.Start();
        }

        private void findAllFilesFromFoundFolders()
        {
            // All threads must set CurrentUICulture
            Thread.CurrentThread.CurrentUICulture = Loc.CultureSwitcher.GetCulture();

            // The disconnect and stop checks run between folders, so a folder already being listed
            // finishes first. The stop flag is also checked after each file inside findFiles.
            foreach (string folderFound in allFolders)
            {
                findFiles(folderFound);

                // Stop if iOS device disconnected
                if (!Form1.IOSDeviceForDeepSearch.IsConnected) return;

                // Stop if stop button is clicked
                if (P6DeepSearchProgressPane.StopDeepSearch) return;
            }

            FilesFound.Sort();

            // Send event to say all files processed
            AllFilesProcessed(null, null);
      
        }

        private void findFiles(string folderPath)
        {
            try
            {
                // Only the entries directly inside folderPath are visited; subfolders are not
                // descended into here.
                Manzana.IOSDevice.strDir[] allPathsInFolder = null;
                try
                {
                    allPathsInFolder = Form1.IOSDeviceForDeepSearch.GetFiles(folderPath); //Format: "/Books/iTunes Books";
                }
                catch (Exception)
                {
                    // Stop on error
                    LogWriter.LogHandledException(string.Format("Can not open folder {0}", folderPath));
                    return;
                }
                // A null listing ends the folder without raising FilesFinderProgress.
                if (allPathsInFolder == null) return;

                // Per-folder copy of the caller's options. Only the picture flag can differ from
                // the caller's.
                DeepSearchOptions dsOptions = new DeepSearchOptions(true, true, true, true);
                dsOptions.SearchForAudio = deepSearchOptions.SearchForAudio;
                dsOptions.SearchForVideo = deepSearchOptions.SearchForVideo;
                // Example: on a full scan of "/DCIM/100APPLE", pictures are not looked for, but
                // audio, video and books still are.
                dsOptions.SearchForPictures = deepSearchOptions.SearchForPictures && needToCheckPictureFilesUnderFolder(folderPath);
                dsOptions.SearchForBooks = deepSearchOptions.SearchForBooks;
                UInt64 size;
                bool isDirectory;

                foreach (Manzana.IOSDevice.strDir subPath in allPathsInFolder)
                {
                    try
                    {
                        string filePath = folderPath + @"/" + subPath.Dir;
                        
                        // The size filters out small files and is passed on to every track or
                        // picture that is kept.
                        Form1.IOSDeviceForDeepSearch.GetFileInfo(filePath, out size, out isDirectory);

                        FilesFound.Add(filePath);

                        // Read from file, dig out song information
                        if (size > Globals.DigFileSizeLowerLimit)
                        {
                            // CheckFileType gets the per-folder options, so the picture exclusion
                            // applies here.
                            MultimediaFile file = new MultimediaFile(filePath);
                            MultiMediaFileType fileType = file.CheckFileType(dsOptions);

                            switch (fileType)
                            {
                                // Files of no recognised type stay only in FilesFound.
                                case MultiMediaFileType.Non:
                                    break;
                                case MultiMediaFileType.Audio:
                                    try
                                    {
                                        // Protect against the file that's already in another list
                                        if (P11AudioListsPane.GetInstance().IsNew(filePath))
                                        {
                                            // A track is kept only if CanReadFromIOSDevice is
                                            // true. Exceptions from the constructor or the IsNew
                                            // check are logged, and the file is skipped.
                                            TrackDeepSearchIOS track = new TrackDeepSearchIOS(filePath, service, appName, FileCategories.Audio, size);
                                            if (track.CanReadFromIOSDevice)
                                            {
                                                AudioFilesFound.Add(track);
                                            }
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        LogWriter.LogHandledException(string.Format("FilesFinder: Failed to open audio file {0}", filePath));
                                    }
                                    break;
                                case MultiMediaFileType.Video:
                                    try
                                    {
                                        // Protect against the file that's already in another list
                                        if (P12VideoListsPane.GetInstance().IsNew(filePath))
                                        {
                                            TrackDeepSearchIOS track = new TrackDeepSearchIOS(filePath, service, appName, FileCategories.Video, size);
                                            if (track.CanReadFromIOSDevice)
                                            {
                                                VideoFilesFound.Add(track);
                                            }
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        LogWriter.LogHandledException(string.Format("FilesFinder: Failed to open video file {0}", filePath));
                                    }
                                    break;
                                case MultiMediaFileType.Pictures:
                                    // Handle here. Just check if it can be opened
                                    try
                                    {
                                        // The file is opened and closed at once only to prove it
                                        // can be read. Pictures get no track object, only a path
                                        // and a size.
                                        Manzana.IOSDeviceFile.OpenRead(Form1.IOSDeviceForDeepSearch, filePath).Close();
                                        PicturesFound.Add(filePath, size);
                                    }
                                    catch (Exception)
                                    {
                                        LogWriter.LogHandledException(string.Format("FilesFinder: Failed to open picture {0}", filePath));
                                    }
                                    break;
                                case MultiMediaFileType.Books:
                                    try
                                    {
                                        // Protect against the file that's already in another list
                                        if (P14BookListsPane.GetInstance().IsNew(filePath))
                                        {
                                            TrackDeepSearchIOS track = new TrackDeepSearchIOS(filePath, service, appName, FileCategories.Book, size);
                                            if (track.CanReadFromIOSDevice)
                                            {
                                                BooksFound.Add(track);
                                            }
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        LogWriter.LogHandledException(string.Format("FilesFinder: Failed to open book {0}", filePath));
                                    }

                                    break;
                            }
                        }

                        // Stop if stop button is clicked
                        if (P6DeepSearchProgressPane.StopDeepSearch) return;

                    }
                    catch (Exception err1)
                    {
                        // Go to next file upon any error
                        LogWriter.LogException("Failed to identify file " + folderPath + @"/" + subPath.Dir, err1);
                    }
                } 
                // Fires once per folder that was listed, even when nothing of interest was found
                // in it.
                FilesFinderProgress(null, null);
            }
            catch (Exception err)
            {
                // Go to next folder upon any error
                LogWriter.LogException("Failed to find files under " + folderPath, err);
            }

        }

        /// <summary>
        /// Returns true except on a full scan, where paths containing ".ibooks" or starting with
        /// the three listed prefixes return false. For example, "/PhotoData/Sync/100SYNCF" returns
        /// false, and "/Books/a.ibooks/OPS" does too.
        /// </summary>
        private bool needToCheckPictureFilesUnderFolder(string path)
        {
            if (isFullScan)
            {
                if (path.Contains(@".ibooks")
                    || path.StartsWith(@"/DCIM")
                    || path.StartsWith(@"/PhotoData/Sync")
                    || path.StartsWith(@"/PhotoStreamsData"))
                {
                    return false;
                }
            }
            return true;

        }
    }
}
