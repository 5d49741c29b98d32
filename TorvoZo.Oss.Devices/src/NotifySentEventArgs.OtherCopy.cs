/*
 * Base event data that stamps each notification with the local time at construction and,
 * optionally, the object that raised it.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    public class NotifySentEventArgs : EventArgs
    {
        private readonly DateTime time;
        private readonly object source;

        public NotifySentEventArgs()
        {
            this.time = DateTime.Now;
        }

        public NotifySentEventArgs(object source)
        {
            this.time = DateTime.Now;
            this.source = source;
        }
    }
}
