namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Defines valid types of paper.
    /// </summary>
    public enum PaperType
    {
        /// <summary>
        /// Zero is the default, so an unset paper type reads as None.
        /// </summary>
        None = 0,

        Single = 1,

        /// <summary>
        /// Accordion fold is used with chip tickets.
        /// </summary>
        Leporello = 2,

        /// <summary>
        /// Endless pairs with TicketPosition.EndlessPaper.
        /// </summary>
        Endless = 3,
        Paper = 4,
    }
}
