namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Enumeration to specify the insertion orientation of a ticket into a printer.
    /// </summary>
    public enum TicketInsertionOrientation
    {
        /// <summary>
        /// The orientation is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The ticket has been inserted face-up.
        /// </summary>
        Native = 1,

        /// <summary>
        /// The ticket has been inserted face-down.
        /// </summary>
        Reversed = 2,
    }
}
