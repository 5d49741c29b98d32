using System;

namespace TorvoZo.Oss.ServiceCommon
{
    /// <summary>
    /// Groups of back-office services a device needs, checked together for availability (each group
    /// stands for the services of its kind of work).
    /// </summary>
    [Flags]
    public enum Services
    {
        None = 0,
        /// <summary>Payment shifts and payment configuration.</summary>
        Payment = 1,
        /// <summary>Sales, inventory, permissions and contacts of the ticket sale.</summary>
        Ticket = 2,
        /// <summary>Reservations: sales and sales messages.</summary>
        Reservation = 4,
        /// <summary>Device, point-of-sale and sales configuration, indicators and execution status.</summary>
        Technical = 8
    }
}
