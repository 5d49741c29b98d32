/*
 * Event data naming the position where a ticket was inserted. The parameterless constructor leaves
 * Position at the enum's default, which can be set later.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Event arguments for ticket inserted events
    /// </summary>
    public class TicketInsertedEventArgs
        : EventArgs
    {
        public TicketInsertedEventArgs()
            : base()
        {
        }

        public TicketInsertedEventArgs(TicketPosition position)
            : base()
        {
            this.Position = position;
        }

        public TicketPosition Position { get; set; }
    }
}
