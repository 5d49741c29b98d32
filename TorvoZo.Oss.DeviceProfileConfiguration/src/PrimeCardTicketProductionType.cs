using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    /// <summary>
    /// Defines the ticket production type of prime card service.
    /// </summary>
    [Serializable]
    public enum PrimeCardTicketProductionType
    {
        /// <summary>
        /// Tickets will always be written/sold on the presented card.
        /// </summary>
        PresentedCard,
        /// <summary>
        /// Tickets will be printed on ticket cards.
        /// </summary>
        Tickets,
        /// <summary>
        /// If customer presents a card tickets will be written/sold on the card. Otherwise tickets will printed.
        /// It is also possible that the operator selects the desired ticket production type per transaction.
        /// </summary>
        PresentedCardOrTickets
    }
}
