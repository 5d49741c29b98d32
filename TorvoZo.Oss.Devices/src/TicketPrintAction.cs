using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies how the printing buffer take affect while printing.
    /// </summary>
    [Flags()]
    public enum TicketPrintAction
    {
        /// <summary>
        /// Don't affect the printing buffer.
        /// </summary>
        None = 0,

        /// <summary>
        /// Clears the printing buffer before printing.
        /// </summary>
        ClearPrintBuffer = 0x0001,

        /// <summary>
        /// Update the printing buffer before printing.
        /// </summary>
        UpdatePrintBuffer = 0x0002,

        /// <summary>
        /// Print the ticket.
        /// </summary>
        PrintTicket = 0x0004,

        /// <summary>
        /// Clears the printing buffer, fill new data in and print ticket.
        /// </summary>
        All = 0x0001 | 0x0002 | 0x0004,
    }
}
