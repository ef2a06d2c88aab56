// Stand-in for Manzana's connect events (not the real library).
using System;

namespace Manzana
{
    /// <summary>
    /// Handler of IOSDevice.Connect and IOSDevice.Disconnect.
    /// </summary>
    public delegate void ConnectEventHandler(object sender, ConnectEventArgs args);

    /// <summary>
    /// Arguments of IOSDevice.Connect and IOSDevice.Disconnect. They carry nothing.
    /// </summary>
    public class ConnectEventArgs : EventArgs
    {
    }
}
