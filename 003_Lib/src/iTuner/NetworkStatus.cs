/*
 * IsAvailable recomputes the answer each time it is read. The event's add accessor hooks the two
 * NetworkChange events only for the first subscriber, and remove unhooks them once the last
 * subscriber leaves. Degisti re-reads the answer, compares it with sonDurum under the lock and
 * raises the event only when the answer flipped.
 */
using System;
using System.Net.NetworkInformation;

namespace iTuner
{
    /// <summary>
    /// Whether a network other than loopback or a tunnel is up, and an event raised when that
    /// answer changes.
    /// </summary>
    public static class NetworkStatus
    {
        private static readonly object kilit = new object();
        private static EventHandler<NetworkStatusChangedArgs> handler;
        /// <summary>
        /// The last answer handed to subscribers. It is seeded when the first handler subscribes,
        /// so the first event reports a real change.
        /// </summary>
        private static bool sonDurum;

        public static bool IsAvailable
        {
            get
            {
                // The cheap system-wide check runs first; when it says no network, the interfaces
                // are not enumerated at all.
                if (!NetworkInterface.GetIsNetworkAvailable()) return false;
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus == OperationalStatus.Up
                        && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && ni.NetworkInterfaceType != NetworkInterfaceType.Tunnel) return true;
                }
                return false;
            }
        }

        public static event EventHandler<NetworkStatusChangedArgs> AvailabilityChanged
        {
            add
            {
                lock (kilit)
                {
                    if (handler == null)
                    {
                        sonDurum = IsAvailable;
                        NetworkChange.NetworkAddressChanged += Degisti;
                        NetworkChange.NetworkAvailabilityChanged += Degisti;
                    }
                    handler += value;
                }
            }
            remove
            {
                lock (kilit)
                {
                    handler -= value;
                    if (handler == null)
                    {
                        NetworkChange.NetworkAddressChanged -= Degisti;
                        NetworkChange.NetworkAvailabilityChanged -= Degisti;
                    }
                }
            }
        }

        private static void Degisti(object sender, EventArgs e)
        {
            bool durum = IsAvailable;
            EventHandler<NetworkStatusChangedArgs> h;
            lock (kilit)
            {
                // Both NetworkChange events can fire for a single change; this comparison turns
                // them into at most one notification.
                if (durum == sonDurum) return;
                sonDurum = durum;
                h = handler;
            }
            // The handler is invoked outside the lock, so a handler may subscribe or unsubscribe
            // without blocking. The sender is null.
            h?.Invoke(null, new NetworkStatusChangedArgs(durum));
        }
    }
}
