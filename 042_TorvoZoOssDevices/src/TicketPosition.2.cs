namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Defines ticket positions valid for translator, (card) printer, chip printer.
    /// </summary>
    public enum TicketPosition
    {
        /// <summary>
        /// Zero is the default, so an unset position reads as Unknown. Tray1 to Tray3 and
        /// Leporello1 and Leporello2 are sequential positions here, while TrayEquipment uses bit
        /// values for the same trays, so the two cannot be cast into each other. Front and Retract
        /// apply only to the chip printer.
        /// </summary>
        Unknown = 0,

        Manual = 1,

        FrontTray = 2,

        Tray1 = 3,
        Tray2 = 4,
        Tray3 = 5,

        Internal = 6,

        External = 7,

        ParkPosition1 = 8,

        ParkPosition2 = 9,

        /// <summary>
        /// Left-hand leporello.
        /// </summary>
        Leporello1 = 10,

        /// <summary>
        /// Right-hand leporello.
        /// </summary>
        Leporello2 = 11,

        /// <summary>
        /// Chip printer only.
        /// </summary>
        Front = 12,

        /// <summary>
        /// Chip printer only.
        /// </summary>
        Retract = 13,

        EndlessPaper = 14,
        // Positions the Ski370 plug-in (043) and the ticket production workflows (067) name.
        Coder = 15,
        Reader = 16,
        Discard = 17,
        Eject = 18,
        ReaderTray1 = 19,
        ReaderTray2 = 20,
        Insert = 21,
        Insert2 = 22,
        Reading = 23,
        EncodePosition = 24,
        Top = 25,
        FrontSide = 26,
        FrontOfPrintZone = 27,
    }
}
