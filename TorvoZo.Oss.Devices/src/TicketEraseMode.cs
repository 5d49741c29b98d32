using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies the ticket erase mode.
    /// </summary>
    public enum TicketEraseMode
    {
        /// <summary>
        /// No cleanup
        /// </summary>
        [Obsolete("do not use any more!")]
        None = 0,

        /// <summary>
        /// Standard cleanup, takes about 50 s
        /// </summary>
        Standard = 1,

        /// <summary>
        /// Fast cleanup, takes between 11 s and 15 s
        /// </summary>
        Fast = 2,

        OutOfPrintedArea = 3,

        Vertical = 4,
        // Surface clearing of the Ski370 plug-in (043): the whole image, or above a threshold.
        FullImage = 5,
        Threshold = 6,
    }
}
