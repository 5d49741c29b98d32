/*
 * Ties a consumer category and a price category to a price calculation code. The values are set
 * once in the constructor and then only read, and the class is internal to this assembly.
 */
using System;

namespace TorvoZo.Oss.Inventory
{
  /// <summary>
  /// Internal class PriceCalculationRule.
  /// </summary>
  [Serializable]
  class PriceCalculationRule
  {
    #region Fields

    Category _consumerCategory;
    Category _priceCategory;
    PriceCalculationCode _priceCalculationCode;

    #endregion

    #region Constructors

    public PriceCalculationRule(Category consumerCategory, Category priceCategory,
      PriceCalculationCode priceCalculationCode)
    {
      // Null categories are stored as given; nothing here checks them.
      _consumerCategory = consumerCategory;
      _priceCategory = priceCategory;
      _priceCalculationCode = priceCalculationCode;
    }

    #endregion

    #region Properties

    public Category ConsumerCategory
    {
      get { return _consumerCategory; }
    }

    public Category PriceCategory
    {
      get { return _priceCategory; }
    }

    public PriceCalculationCode PriceCalculationCode
    {
      get { return _priceCalculationCode; }
    }

    #endregion
  }
}
