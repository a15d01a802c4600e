/*
 * True when Unity reports the device reachable by carrier data or a local network.
 */
using UnityEngine;

namespace CalsaLio.Database
{
    public static class ConnectionMonitor
    {
        public static bool IsConnected => Application.internetReachability != NetworkReachability.NotReachable;
    }
}
