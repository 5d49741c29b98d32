/*
 * Extends a price filter with two quantities, an interval step and a valid-until limit, which the
 * constructor stores as given and read-only properties return unchanged.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.Inventory
{
  /// <summary>
  /// Adds an interval step and a validity limit on top of a price filter.
  /// </summary>
  [Serializable]
  public class TariffFilter : PriceFilter
  {
    #region Fields

    /// <summary>
    /// Set only in the constructor and exposed without a setter, so it stays fixed after creation.
    /// </summary>
    Quantity _tariffIntervalStep;
    Quantity _tariffValidUntil;

    #endregion

    #region Constructors

    /// <summary>
    /// All arguments but the two tariff quantities pass to the base constructor in their order
    /// here.
    /// </summary>
    public TariffFilter(PriceListType priceListType, TimePeriod timePeriod, Filter attributeFilter, Quantity quantity,
      Quantity valueQuantity, int priority, int graduationNumber, Quantity tariffIntervalStep,
      Quantity tariffValidUntil, Guid additionalProductItemOfId, Guid packageItemOfId)
      : base(priceListType, timePeriod, attributeFilter, quantity, valueQuantity, priority, graduationNumber, additionalProductItemOfId,
        packageItemOfId)
    {
      _tariffIntervalStep = tariffIntervalStep;
      _tariffValidUntil = tariffValidUntil;
    }

    #endregion

    #region Properties

    public Quantity TariffIntervalStep
    {
      get { return _tariffIntervalStep; }
    }

    public Quantity TariffValidUntil
    {
      get { return _tariffValidUntil; }
    }

    #endregion
  }
}
