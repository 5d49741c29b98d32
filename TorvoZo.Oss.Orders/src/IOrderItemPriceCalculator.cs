/*
 * Contract for working out an order item's unit price from the product, dates, quantities,
 * categories, attributes and contact. Both price methods take an optional catalog id that defaults
 * to null, and GetCatalogIdsForProduct returns the catalog ids a product belongs to.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
    public interface IOrderItemPriceCalculator
    {
        /// <summary>
        /// Chooses the currency through an optional index; netPrices selects net or gross pricing.
        /// </summary>
        UnitPriceCalculation GetUnitPrice(
            Guid productId,
            DateTime dateTime,
            DateTime validityStart,
            Quantity quantity,
            Quantity valueQuantity,
            Guid parentProductId,
            Guid packageProductId,
            Category consumerCategory,
            Category priceCategory,
            ObjectAttributesCollection attributes,
            bool depotTicket,
            Guid contactId,
            bool netPrices,
            ulong? foreignCurrencyIndex,
            CountryCode? countryCode,
            Guid? catalogId = null);

        /// <summary>
        /// Takes the same inputs as GetUnitPrice, but the currency is passed as a Currency value
        /// instead of an optional index.
        /// </summary>
        UnitPriceCalculation GetUnitPriceForCurrency(
            Guid productId,
            DateTime dateTime,
            DateTime validityStart,
            Quantity quantity,
            Quantity valueQuantity,
            Guid parentProductId,
            Guid packageProductId,
            Category consumerCategory,
            Category priceCategory,
            ObjectAttributesCollection attributes,
            bool depotTicket,
            Guid contactId,
            bool netPrices,
            Currency currency,
            CountryCode? countryCode,
            Guid? catalogId = null);

        /// <summary>
        /// Read-only flag telling callers whether dynamic pricing applies.
        /// </summary>
        bool DynamicPricing { get; }

        IList<Guid> GetCatalogIdsForProduct(Guid productId);
    }
}
