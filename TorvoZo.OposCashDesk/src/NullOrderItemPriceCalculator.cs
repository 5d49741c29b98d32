/*
 * Supplies order item prices that are always zero, with a single zero tax detail, so pricing can
 * run without a real price source. Both unit-price methods build the same result and differ only
 * in currency: one is fixed to "EUR", the other uses the currency passed in, and every other
 * argument is ignored.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// IOrderItemPriceCalculator implementation that should be used for zero price calculation.
    /// Used for zero pricing functionality, to save some external dependencies.
    /// </summary>
    public class NullOrderItemPriceCalculator : IOrderItemPriceCalculator
    {
        /// <summary>
        /// Fixed to false, since nothing computed here depends on time, quantity or customer.
        /// </summary>
        public bool DynamicPricing => false;
        
        public IList<Guid> GetCatalogIdsForProduct(Guid productId)
        {
            // No catalogs are known, so callers receive null rather than an empty list and must
            // handle that.
            return null;
        }

        public UnitPriceCalculation GetUnitPrice(Guid productId, DateTime dateTime, DateTime validityStart, Quantity quantity, Quantity valueQuantity, Guid parentProductId, Guid packageProductId, Category consumerCategory, Category priceCategory, ObjectAttributesCollection attributes, bool depotTicket, Guid contactId, bool netPrices, ulong? foreignCurrencyIndex, CountryCode? countryCode, Guid? catalogId = null)
        {
            // Net and gross amounts are both zero, and the list holds one TaxDetail with a zero
            // amount and 0; the trailing flags are fixed constants, not derived from any argument.
            return new UnitPriceCalculation(new Price(new Money(0M, "EUR"), new Money(0M, "EUR"), new List<TaxDetail>
            {
                new TaxDetail(new Money(0M, "EUR"), 0)
            }, false), 0M, true, true, false);
        }

        public UnitPriceCalculation GetUnitPriceForCurrency(Guid productId, DateTime dateTime, DateTime validityStart, Quantity quantity, Quantity valueQuantity, Guid parentProductId, Guid packageProductId, Category consumerCategory, Category priceCategory, ObjectAttributesCollection attributes, bool depotTicket, Guid contactId, bool netPrices, Currency currency, CountryCode? countryCode, Guid? catalogId = null)
        {
            // Same zero result as GetUnitPrice, except that every Money uses the requested
            // currency, so totals stay in the caller's currency.
            return new UnitPriceCalculation(new Price(new Money(0M, currency), new Money(0M, currency), new List<TaxDetail>
            {
                new TaxDetail(new Money(0M, currency), 0)
            }, false), 0M, true, true, false);
        }
    }
}
