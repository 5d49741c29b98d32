using System;

namespace TorvoZo.Oss.ServiceCommon
{
    /// <summary>
    /// The back-office service groups a device may ask after (missing from the first commit; the
    /// offline replay asks for all four before it sends a queued entry).
    /// </summary>
    [Flags]
    public enum Services
    {
        Payment = 1,
        Ticket = 2,
        Reservation = 4,
        Technical = 8
    }
}
