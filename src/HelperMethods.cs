using System;
using System.IO;

namespace pribera
{
    /// <summary>
    /// Builds the folders files are copied to: the rip-to folder, then the device's serial number,
    /// then the file category and the app the files came from.
    /// </summary>
    static class HelperMethods
    {
        /// <summary>
        /// Kept once read, so paths can still be built while the device is being dropped.
        /// ResetDeviceSerialNumber clears it for the next device.
        /// </summary>
        private static string deviceSerialNumber;

        public static string GetDestinationSerialNumberDir()
        {
            if (deviceSerialNumber == null && Form1.IPod != null)
            {
                deviceSerialNumber = Form1.IPod.DeviceInfo.SerialNumber;
            }
            return Path.Combine(Properties.Settings.Default.GR5RipToDirectory, deviceSerialNumber ?? string.Empty);
        }

        public static string GetDestination_SerialNumber_FileCategory_AppName_Dir(FileCategories fileCategory, string appName)
        {
            return Path.Combine(GetDestinationSerialNumberDir(), fileCategory.ToString(), appName);
        }

        public static string GetDestinationSerialNumberPictureAlbumDir(string albumKey)
        {
            return Path.Combine(GetDestinationSerialNumberDir(), FileCategories.Picture.ToString(), albumKey);
        }

        public static void ResetDeviceSerialNumber()
        {
            deviceSerialNumber = null;
        }

        public static void CreateFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public static void CreateFolderForFile(string filePath)
        {
            CreateFolder(Path.GetDirectoryName(filePath));
        }

        public static ulong GetFreeSpaceOfDrive(string root)
        {
            return (ulong)new DriveInfo(root).AvailableFreeSpace;
        }

        public static string StringArrayToStringSeparatedByComma(string[] strings)
        {
            return strings == null ? string.Empty : string.Join(", ", strings);
        }
    }
}
