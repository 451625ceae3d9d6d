/*
 * Event data carrying one read-only flag that says whether the network is available.
 */
using System;

namespace iTuner
{
    public class NetworkStatusChangedArgs : EventArgs
    {
        private bool isAvailable;
        public NetworkStatusChangedArgs(bool isAvailable)
        {
            this.isAvailable = isAvailable;
        }
        public bool IsAvailable
        {
            get { return isAvailable; }
        }
    }
}
