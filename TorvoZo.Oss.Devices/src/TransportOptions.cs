using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies the ticket transport options valid for chip encoders, chip printers and translator.
    /// </summary>
    [Flags()]
    public enum TransportOptions
    {
        /// <summary>
        /// No option is specified.
        /// </summary>
        None = 0,

        /// <summary>
        /// After encoding the ticket is cut.
        /// </summary>
        CutOneCard = 0x0001,

        /// <summary>
        /// After encoding the ticket is pulled back, the next ticket is pulled in, both are cut.
        /// </summary>
        CutTwoCards = 0x0002,

        /// <summary>
        /// Bits combine under Flags; 0x10 to 0x40 have no member, and FastRetract is 0x80.
        /// CutOneCard and CutTwoCards describe different cut sequences, so setting both asks for
        /// two.
        /// </summary>
        PrepareNextCard = 0x0004,

        DelayedTransport = 0x0008,

        /// <summary>
        /// For chip hardware V3.0.
        /// </summary>
        FastRetract = 0x0080,
    }
}
