using System;
using System.Collections.Generic;

namespace TorvoZo.TicketingInterface
{
    /// <summary>
    /// Interface that represents services that accept orders and produce tickets
    /// </summary>
    public interface ITicketing
    {
        /// <summary>
        /// Get application infos.
        /// </summary>
        /// <returns>Application info.</returns>
        ApplicationInfo CheckAvailability();

        /// <summary>
        /// Gets the price lists.
        /// </summary>
        /// <param name="options">Options for how to read price lists</param>
        /// <returns>A list of PriceList objects for further use.</returns>
        IList<PriceList> GetPriceLists(PriceListOptions options);

        /// <summary>
        /// Process the order.
        /// </summary>
        /// <param name="order">Ticket production order</param>
        /// <param name="settings">Ticket handling settings</param>
        /// <param name="productionTime">The production time is the time the ticket was exported to ticketing system</param>
        /// <returns>The result of the order.</returns>
        TicketProductionResult ProduceOrder(TicketProductionOrder order, TicketHandlingSettings settings, DateTime productionTime);

        /// <summary>
        /// Process the cancelation order.
        /// </summary>
        /// <param name="order">Ticket cancelation order</param>
        /// <param name="settings">Ticket handling settings</param>
        /// <param name="cancelationTime">The cancelation time is the time the ticket was cancelled by ticketing system.</param>
        /// <returns>The result of the cancelation order.</returns>
        TicketCancelationResult CancelOrder(TicketCancelationOrder order, TicketHandlingSettings settings, DateTime cancelationTime);

        /// <summary>
        /// Process the shopping basket.
        /// </summary>
        /// <param name="settings">Ticket handling settings</param>
        /// <param name="productionTime">The production time is the time the ticket was exported to ticketing system</param>
        /// <returns>The result of the order.</returns>
        TicketHandlingOrderAndResult ProduceShoppingBasket(TicketHandlingSettings settings, DateTime productionTime);
    }
}
