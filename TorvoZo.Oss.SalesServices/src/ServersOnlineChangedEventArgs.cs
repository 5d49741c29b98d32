/*
 * Reports a change in server reachability as a single flag that is fixed by the constructor.
 */
#pragma warning disable 1591

using System;

namespace TorvoZo.Oss.SalesServices
{
    [Serializable]
    public class ServersOnlineChangedEventArgs : EventArgs
    {
        public ServersOnlineChangedEventArgs(bool online)
        {
            Online = online;
        }

        public bool Online { get; }
    }
}
