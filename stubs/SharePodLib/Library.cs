// A stand-in for SharePodLib (not the real library): it reads a "device" from the folder named by
// the environment variable STUB_DEVICE_DIR. This file: the licence call, the log and the exception.
using System;
using System.IO;

namespace SharePodLib
{
    /// <summary>
    /// The library's own licence call. The stand-in needs no licence and just accepts it.
    /// </summary>
    public static class SharePodLib
    {
        public static void SetLicence(string name, string licenceKey)
        {
        }
    }

    /// <summary>
    /// Writes the stand-in's own log lines (device found or lost, each copy, errors) to one file.
    /// Nothing is written until StartLogging is called.
    /// </summary>
    public static class DebugLogger
    {
        private static readonly object logLock = new object();
        private static string logFile;

        public static void StartLogging(string file)
        {
            lock (logLock)
            {
                logFile = Path.GetFullPath(file);
            }
            Log("Logging started");
        }

        internal static void Log(string message)
        {
            lock (logLock)
            {
                if (logFile == null)
                {
                    return;
                }
                try
                {
                    File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
                }
                catch (Exception)
                {
                    // A log that cannot be written must not break the caller.
                }
            }
        }
    }
}

namespace SharePodLib.Exceptions
{
    /// <summary>
    /// Thrown when something that should be a device cannot be read as one.
    /// </summary>
    public class DeviceQueryException : Exception
    {
        public DeviceQueryException(string message) : base(message)
        {
        }
    }
}
