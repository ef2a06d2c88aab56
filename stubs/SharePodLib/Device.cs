// A stand-in for SharePodLib (not the real library): it reads a "device" from the folder named by
// the environment variable STUB_DEVICE_DIR. This file: device facts and connect/disconnect events.
// The folder appearing counts as plugging the device in, the folder going away as unplugging it.
using System;
using System.Threading;

namespace SharePodLib
{
    /// <summary>
    /// How to load a device. The stand-in always loads everything, so there are no choices.
    /// </summary>
    public enum IPodLoadAction
    {
    }

    /// <summary>
    /// iPod families. An iOS device has the family number 2000, which has no name here.
    /// </summary>
    public enum IPodFamily
    {
        First,
        Second,
        Fourth,
        FourthNew,
        Fifth,
        Sixth,
        Mini,
        Nano1G,
        Nano2G,
        Nano3G,
        Nano4G,
        Nano5G,
        Nano6G,
        ShuffleG1,
        ShuffleG2,
        ShuffleG3,
        ShuffleG4,
        Unsupported
    }

    /// <summary>
    /// The device's facts, read from its SysInfo file.
    /// </summary>
    public class DeviceInfo
    {
        internal DeviceInfo(string serialNumber, int familyId, string firewireId, string version, IPodFamily family)
        {
            SerialNumber = serialNumber;
            FamilyId = familyId;
            FirewireId = firewireId;
            Version = version;
            Family = family;
        }

        public string SerialNumber { get; private set; }
        public int FamilyId { get; private set; }
        public string FirewireId { get; private set; }
        public string Version { get; private set; }
        public IPodFamily Family { get; private set; }
    }

    /// <summary>
    /// Raised with IPodDisconnected when an iOS device goes away.
    /// </summary>
    public class IPhoneDisconnectEventArgs : EventArgs
    {
        internal IPhoneDisconnectEventArgs(DeviceInfo device)
        {
            Device = device;
        }

        public DeviceInfo Device { get; private set; }
    }

    /// <summary>
    /// Raised with IPodDisconnected when an iPod goes away.
    /// </summary>
    public class StandardIPodDisconnectEventArgs : EventArgs
    {
        internal StandardIPodDisconnectEventArgs(string driveLetter)
        {
            DriveLetter = driveLetter;
        }

        public string DriveLetter { get; private set; }
    }

    /// <summary>
    /// Tells when a device comes or goes. A background thread looks at the device folder once a
    /// second and raises the events on that thread.
    /// </summary>
    public static class Device
    {
        public delegate void IPodConnectedHandler(IPod iPod);
        public delegate void IPodDisconnectedHandler(EventArgs args);

        public static event IPodConnectedHandler IPodConnected;
        public static event IPodDisconnectedHandler IPodDisconnected;

        private static readonly object listenerLock = new object();
        private static Thread listener;

        /// <summary>
        /// Starts listening, once. The window handle is not needed by the stand-in.
        /// </summary>
        public static void ListenForDeviceChanges(IntPtr handle)
        {
            lock (listenerLock)
            {
                if (listener != null)
                {
                    return;
                }
                listener = new Thread(listen);
                listener.IsBackground = true;
                listener.Name = "SharePodLib device listener";
                listener.Start();
            }
        }

        private static void listen()
        {
            // The state at the start raises nothing; only changes from it do.
            IPod present = IPod.Probe(false);
            while (true)
            {
                Thread.Sleep(1000);
                IPod now = IPod.Probe(false);

                if (present != null && (now == null || now.DeviceInfo.SerialNumber != present.DeviceInfo.SerialNumber))
                {
                    DebugLogger.Log("Device lost: " + present + " (" + present.DeviceInfo.SerialNumber + ")");
                    raiseDisconnected(present);
                    present = null;
                }

                if (present == null && now != null)
                {
                    // A device that fails to load is tried again a second later.
                    present = IPod.Probe(true);
                    if (present != null)
                    {
                        raiseConnected(present);
                    }
                }
            }
        }

        private static void raiseConnected(IPod iPod)
        {
            IPodConnectedHandler handler = IPodConnected;
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(iPod);
            }
            catch (Exception ex)
            {
                DebugLogger.Log("Error in an IPodConnected handler: " + ex);
            }
        }

        private static void raiseDisconnected(IPod iPod)
        {
            IPodDisconnectedHandler handler = IPodDisconnected;
            if (handler == null)
            {
                return;
            }
            EventArgs args;
            if (iPod.IsIOS)
            {
                args = new IPhoneDisconnectEventArgs(iPod.DeviceInfo);
            }
            else
            {
                args = new StandardIPodDisconnectEventArgs(iPod.FileSystem.DriveLetter);
            }
            try
            {
                handler(args);
            }
            catch (Exception ex)
            {
                DebugLogger.Log("Error in an IPodDisconnected handler: " + ex);
            }
        }
    }
}
