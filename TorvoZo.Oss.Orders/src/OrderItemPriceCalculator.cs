using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
  /// <summary>
  /// Represents a global price calculator which allows to calculate an unit price on the products of all catalogs registered with it.
  /// </summary>
  public class OrderItemPriceCalculator : IOrderItemPriceCalculator
  {
    /// <summary>
    /// Keyed by contractor id, so each contractor has at most one registered catalog; adding again
    /// for the same id replaces the earlier one.
    /// </summary>
    private Dictionary<Guid, Inventory.Catalog> _catalogDictionary;
    private Currency _defaultCurrency;

    /// <summary>
    /// Gets/sets the default currency used in price calculation.
    /// </summary>
    public Currency DefaultCurrency
    {
      get
      {
        return _defaultCurrency;
      }
      set
      {
        _defaultCurrency = value;
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public OrderItemPriceCalculator()
    {
      // Starts empty; until a catalog is added, every GetUnitPrice call throws because no product
      // can be found.
      _catalogDictionary = new Dictionary<Guid, Catalog>();
    }

    /// <summary>
    /// Adds a catalog to the price calculator 
    /// </summary>
    /// <param name="contractorId">the contractorId the catalog belongs to</param>
    /// <param name="catalog">the catalog to add</param>
    public void AddCatalog(Guid contractorId, Catalog catalog)
    {
      // A null catalog is rejected up front, because GetCatalogForProduct calls GetProduct on
      // every stored value and would fail there instead.
      if (catalog == null)
      {
        throw new ArgumentNullException("catalog");
      }

      // Re-adding for a known contractor overwrites rather than throwing, which Dictionary.Add
      // would do on a duplicate key.
      if (_catalogDictionary.ContainsKey(contractorId))
      {
        _catalogDictionary[contractorId] = catalog;
        return;
      }

      _catalogDictionary.Add(contractorId, catalog);
    }

    /// <summary>
    /// Removes a catalog from the price calculator 
    /// </summary>
    /// <param name="contractorId">the contractorId which the catalog belongs to</param>
    public void RemoveCatalog(Guid contractorId)
    {
      // Removing an unknown contractor id is a silent no-op.
      if (_catalogDictionary.ContainsKey(contractorId))
      {
        _catalogDictionary.Remove(contractorId);
      }
    }

    /// <summary>
    /// Removes a catalog from the price calculator 
    /// </summary>
    /// <param name="catalog">the catalog to remove </param>
    public void RemoveCatalog(Catalog catalog)
    {
      // Matching is by reference equality, and only the first contractor holding this catalog is
      // removed; the loop returns right after Remove, so the enumerator is never advanced over a
      // modified dictionary.
      if (_catalogDictionary.ContainsValue(catalog))
      {
        foreach (KeyValuePair<Guid, Catalog> pair in _catalogDictionary)
        {
          if (pair.Value == catalog)
          {
            _catalogDictionary.Remove(pair.Key);
            return;
          }
        }
      }
    }

    /// <summary>
    /// Returns the first catalog that knows the product, in dictionary enumeration order, or null
    /// if none does. If several contractors' catalogs hold the same product id, which one wins is
    /// not defined.
    /// </summary>
    private Catalog GetCatalogForProduct(Guid productId)
    {
      foreach (Catalog catalog in _catalogDictionary.Values)
      {
        if (catalog.GetProduct(productId) != null)
        {
          return catalog;
        }
      }

      return null;
    }

    /// <summary>
    /// Calculates an unit price for a product.
    /// </summary>
    /// <param name="productId">The id of the product.</param>
    /// <param name="dateTime">Specifies the current point in time for which the unit price calculation is being performed.
    /// This aspect is used for example by tax calculators that are based on date/time (such as country-based tax calculators).</param>
    /// <param name="validityStart">The start of the product's validity period. This information is used mostly for price lookup.</param>
    /// <param name="quantity">The quantity for which the unit price should be calculated.</param>
    /// <param name="valueQuantity">The value quantity to use for price lookup.</param>
    /// <param name="parentProductId">Specifies the unqiue identifier of the parent product if the given product is part of a package or the given product is a package member (part of a bunch). If the sales item that is represented by the product is not part of a package/bunch this parameter must contain Guid.Empty.</param>
    /// <param name="packageProductId">Specifies the unqiue identifier of the package if the given product is a package member (part of a bunch). If the sales item that is represented by the product is not part of a package/bunch this parameter must contain Guid.Empty.</param>
    /// <param name="consumerCategory">The consumer category, or null if this aspect should be ignored.</param>
    /// <param name="priceCategory">The price category, or null if this aspect should be ignored.</param>
    /// <param name="attributes">The attribute instances, the price is calculated for</param>
    /// <param name="depotTicket">Indictaes the ticket is a depot ticket.</param>
    /// <param name="contactId">The contactId, the price is calculated for.</param>
    /// <param name="netPrices">Indicates whether net amounts are used in the calculation (= true).</param>
    /// <param name="foreignCurrencyIndex">The index of the foreign currency. If this value is null, then the price is derived from the currency of the origin amount (depending on how a concrete discount calculator would do it).</param>
    /// <param name="countryCode">The country code in which the corresponding physical unit would be received
    /// (for instance, a package deal carries the country code where it is issued)</param>
    /// <param name="catalogId">Id of catalog for which to get unit price.</param>
    /// <returns>The calculated unit price.</returns>
    public UnitPriceCalculation GetUnitPrice(Guid productId, DateTime dateTime, DateTime validityStart, Quantity quantity, Quantity valueQuantity, Guid parentProductId, Guid packageProductId, Category consumerCategory, Category priceCategory, ObjectAttributesCollection attributes, bool depotTicket, Guid contactId, bool netPrices, ulong? foreignCurrencyIndex, CountryCode? countryCode, Guid? catalogId = null)
    {
      // The catalogId argument plays no part in the lookup; the product is taken from whichever
      // registered catalog holds it first.
      Product product = GetCatalogForProduct(productId)?.GetProduct(productId);

      // An unknown product id surfaces as ArgumentOutOfRangeException, not as a null result.
      if (product == null)
      {
        throw new ArgumentOutOfRangeException("productId");
      }

      // A zero quantity short-circuits to a zero price in the default currency, without any
      // catalog price or tax lookup. If no default currency is set, a zero quantity falls through
      // to the normal lookup.
      if (quantity.Number == 0 && _defaultCurrency != null)
      {
        // even in case the price is deferred, this will not be the case if the quantity value is 0, so we ceate a price with zeros for the duration of the POS calculation
        var priceZero = new Price(new Money(0, _defaultCurrency), new Money(0, _defaultCurrency), new List<TaxDetail>(), false);
        return new UnitPriceCalculation(priceZero, 0, true, false, netPrices);
      }

      // Builds a fresh collection so that adding the category attributes never changes the
      // caller's attributes collection. A null attributes argument throws in the foreach.
      ObjectAttributesCollection attributesForCalc = new  ObjectAttributesCollection();

      foreach(AttributeInstance attributeInstance in attributes)
      {
        attributesForCalc.Add(attributeInstance);
      }

      // Null categories are skipped, matching the documented meaning of null as "ignore this
      // aspect".
      if (consumerCategory != null)
      {
        attributesForCalc.Add(consumerCategory.AttributeInstance);
      }

      if (priceCategory != null)
      {
        attributesForCalc.Add(priceCategory.AttributeInstance);
      }

      // The amount is named gross, but when netPrices is true it is passed to the tax calculator
      // as a net amount.
      Money unitPriceGross = product.GetUnitPrice(validityStart, attributesForCalc, quantity);

      Price unitPrice;
      // The netPrices flag selects whether tax is added on top of the catalog amount or taken out
      // of it; both calls use the same tax model, date and country.
      if (netPrices)
      {
        unitPrice = TaxCalculator.GetPriceFromNetAmountForNetPrices(unitPriceGross, product.TaxModel, dateTime, countryCode, false, 1);
      }
      else
      {
        unitPrice = TaxCalculator.GetPriceFromGrossAmountForGrossPrices(unitPriceGross, product.TaxModel, dateTime, countryCode, false, 1);
      }

      // This uses the same flag values as the zero-quantity result, so callers see the same shape
      // of result either way.
      return new UnitPriceCalculation(unitPrice, 0, true, false, netPrices);
    }


    /// <summary>
    /// Gets a Boolean value indicating whether this calculator uses dynamic prices or not. In case
    /// dynamic prices are used the cached price calculations are ignored.
    /// </summary>
    public bool DynamicPricing
    {
      // Always false, so callers may rely on cached price calculations from this calculator.
      get { return false; }
    }

    /// <summary>
    /// Returns the ids of the catalogs that are needed to return the unit price of the given product.
    /// </summary>
    /// <param name="productId">Product Id to ask for.</param>
    /// <returns>List of catalog ids for the given product.</returns>
    public IList<Guid> GetCatalogIdsForProduct(Guid productId)
    {
      // At the moment, the catalog name wil only be interpreted by the calculation itself and not by the client.
      return new List<Guid>();
    }

    /// <summary>
    /// Calculates an unit price for a product for the given currency.
    /// </summary>
    /// <param name="productId">The id of the product.</param>
    /// <param name="dateTime">Specifies the current point in time for which the unit price calculation is being performed.
    /// This aspect is used for example by tax calculators that are based on date/time (such as country-based tax calculators).</param>
    /// <param name="validityStart">The start of the product's validity period. This information is used mostly for price lookup.</param>
    /// <param name="quantity">The quantity for which the unit price should be calculated.</param>
    /// <param name="valueQuantity">The value quantity to use for price lookup.</param>
    /// <param name="parentProductId">Specifies the unqiue identifier of the parent product if the given product is part of a package or the given product is a package member (part of a bunch). If the sales item that is represented by the product is not part of a package/bunch this parameter must contain Guid.Empty.</param>
    /// <param name="packageProductId">Specifies the unqiue identifier of the package if the given product is a package member (part of a bunch). If the sales item that is represented by the product is not part of a package/bunch this parameter must contain Guid.Empty.</param>
    /// <param name="consumerCategory">The consumer category, or null if this aspect should be ignored.</param>
    /// <param name="priceCategory">The price category, or null if this aspect should be ignored.</param>
    /// <param name="attributes">The attribute instances, the price is calculated for</param>
    /// <param name="depotTicket">Indicates the ticket is a depot ticket.</param>
    /// <param name="contactId">The contactId, the price is calculated for.</param>
    /// <param name="netPrices">Indicates whether net amounts are used in the calculation (= true).</param>
    /// <param name="currency">The currency to use in the calculation.</param>
    /// <param name="countryCode">The country code in which the corresponding physical unit would be received
    /// (for instance, a package deal carries the country code where it is issued)</param>
    /// <param name="catalogId">Id of catalog for which to get unit price.</param>
    /// <returns>The calculated unit price.</returns>
    public UnitPriceCalculation GetUnitPriceForCurrency(Guid productId, DateTime dateTime, DateTime validityStart, Quantity quantity, Quantity valueQuantity, Guid parentProductId, Guid packageProductId, Category consumerCategory, Category priceCategory, ObjectAttributesCollection attributes, bool depotTicket, Guid contactId, bool netPrices, Currency currency, CountryCode? countryCode, Guid? catalogId = null)
    {
      // The currency argument plays no part; this forwards with a null foreign currency index, so
      // the result is the same as calling GetUnitPrice.
      return GetUnitPrice(productId, dateTime, validityStart, quantity, valueQuantity, parentProductId, packageProductId, consumerCategory, priceCategory, attributes, depotTicket, contactId, netPrices, null, countryCode, catalogId);
    }
  }
}
