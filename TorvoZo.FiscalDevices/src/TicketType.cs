using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum TicketType
    {
        /// <summary>
        /// None is -1, so a default-initialized TicketType is TorvoZoTicket, not None.
        /// </summary>
        None = -1,
        TorvoZoTicket = 0,
        CreditCard = 1,
        ElectronicPurse = 2,
        KeyCard = 3,
        LicensePlate = 4,
        CustomerCard = 5,
        EanCode = 6,
    }
}
