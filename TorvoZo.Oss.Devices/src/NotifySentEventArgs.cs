/*
 * Base for the notification event args, recording the local creation time from DateTime.Now and an
 * optional source object, which the parameterless constructor leaves null.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    public class NotifySentEventArgs : EventArgs
    {
        public DateTime Timestamp { get; set; } = DateTime.Now;

        public object Source { get; set; }

        public NotifySentEventArgs()
        {
            Timestamp = DateTime.Now;
        }

        public NotifySentEventArgs(object source)
        {
            Timestamp = DateTime.Now;
            Source = source;
        }
    }
}
