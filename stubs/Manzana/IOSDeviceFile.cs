// Stand-in for Manzana's IOSDeviceFile (not the real library): a file of the device folder
// opened for reading.
using System;
using System.IO;

namespace Manzana
{
    /// <summary>
    /// A device file open for reading.
    /// </summary>
    public class IOSDeviceFile
    {
        private readonly FileStream stream;

        private IOSDeviceFile(FileStream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Opens a file under the device's current root. Throws IOException (FileNotFoundException
        /// when there is no such file) when the device is not connected or the file can't be
        /// opened.
        /// </summary>
        public static IOSDeviceFile OpenRead(IOSDevice device, string path)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            string fullPath = device.CheckedFullPath(path);
            if (!File.Exists(fullPath))
            {
                throw new FileNotFoundException("No such file on the device: " + path);
            }
            try
            {
                return new IOSDeviceFile(new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
            }
            catch (UnauthorizedAccessException err)
            {
                throw new IOException("Can't open the device file " + path, err);
            }
        }

        /// <summary>
        /// Reads up to count bytes; returns how many were read, 0 at the end.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            return stream.Read(buffer, offset, count);
        }

        public void Close()
        {
            stream.Close();
        }
    }
}
