/*
 * Event data naming the position a ticket was removed from. The parameterless constructor leaves
 * Position at the enum's default, which can be set later.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Event arguments for ticket removed event
    /// </summary>
    public class TicketRemovedEventArgs
        : EventArgs
    {
        public TicketRemovedEventArgs()
            : base()
        {
        }

        public TicketRemovedEventArgs(TicketPosition position)
            : base()
        {
            this.Position = position;
        }

        public TicketPosition Position { get; set; }
    }
}
