using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Define the available trays in the printer.
    /// </summary>
    [Flags()]
    public enum TrayEquipment
    {
        /// <summary>
        /// Values are single bits so installed trays combine, for example Tray1 | Leporello1 is 9;
        /// they are not TicketPosition values.
        /// </summary>
        None = 0,

        Tray1 = 1,

        Tray2 = 2,

        Tray3 = 4,

        Leporello1 = 8,

        Leporello2 = 16,
        // Feed modules, as the Ski370 plug-in (043) reports its trays.
        FeedModule1 = 32,
        FeedModule2 = 64,
        FeedModule3 = 128,
    }
}
