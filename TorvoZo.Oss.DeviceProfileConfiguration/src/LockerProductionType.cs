using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    /// <summary>
    /// Enumeration of how the 'production' of the locker ticket/card (registration and/or ticket printing)
    /// should be handled based on the products that the customer has selected.
    /// </summary>
    [Serializable]
    public enum LockerProductionType
    {
        /// <summary>
        /// Locker gets only registered if the customer also buys some other product (tickets, PASSMaXX).
        /// </summary>
        OnlySellWithOtherTicket,
        /// <summary>
        /// Locker gets an own ticket if he doesn't select any other product.
        /// Otherwise the ticket is included in the ticket class ('book') or on the PASSMaXX.
        /// </summary>
        SeperateIfNoOtherTicket,
        /// <summary>
        /// Locker gets always an own ticket/card - even if the customer also buys other tickets or PASSMaXX.
        /// </summary>
        AlwaysSeperateTicket
    }   
}
