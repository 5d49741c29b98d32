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

        Tray4 = 15,
        TrayCN2 = 16,
        TrayCN3 = 17,
        Stack = 18,
        Read = 19,
        ReadPosition = 20,
        Print = 21,
        PrintPosition = 22,
        ChipReader = 23,
        ChipReaderShiftEx2 = 24,
        ChipReaderShiftEx3 = 25,
        ChipReaderShiftEx4 = 26,
        ChipReaderShiftEx5 = 27,
        Lifter = 28,
        PositionPath2 = 29,
        PositionPath3 = 30,
        ExternalInteriorPosition = 31,
        ExternalExteriorPosition = 32,
        ExternalExteriorPosition1 = 33,
        // Positions the Ski370 plug-in (043) and the ticket production workflows (067) name.
        Coder = 34,
        Reader = 35,
        Discard = 36,
        Eject = 37,
        ReaderTray1 = 38,
        ReaderTray2 = 39,
        Insert = 40,
        Insert2 = 41,
        Reading = 42,
        EncodePosition = 43,
        Top = 44,
        FrontSide = 45,
        FrontOfPrintZone = 46,
        // Positions TicketHandler (064) names: reject and RFID trays, the cover trays of a
        // cover-feeding printer, the rear entry, and the read/print positions it feeds to.
        Reject = 47,
        RfidPosition = 48,
        TopCover = 49,
        MiddleCover = 50,
        BottomCover = 51,
        Rear = 52,
        BarcodeAboveRetracted = 53,
        Selective = 54,
        SelectiveContactless = 55,
        LongMediaNoPrintZone = 56,
        PrintCover = 57,
        PrintCoverChip = 58,
        // Positions the cash desk automation (029) feeds and reads tickets at.
        Click = 59,
        Gate = 60,
        // Eject positions the cash desk (029) gives the coder: entry and middle.
        EntryPos = 61,
        MiddlePos = 62,
    }
}
