/*
 * A ticket-based pay-later product that adds no state of its own to Product. Its constructor
 * forwards every argument to the base. The copy constructor and the Clone override exist so a copy
 * keeps the PayLaterProduct runtime type.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Inventory
{
  /// <summary>
  /// Represents a ticket based payLater product.
  /// </summary>
  [Serializable]
  public class PayLaterProduct : Product
  {
    #region Constructors

    public PayLaterProduct(Guid id, string name, string description, string accountNumber, ulong sortOrder,
      Category productCategory, Category consumerCategory, Category priceCategory, bool isAdditionalProductOnly,
			TaxModel taxModel, bool automaticReceipt, bool reservedForSpecialUseCase, DataDeletionMode? contactDataDeletionMode,
			int? contactDataDeletionOffsetDays, string externalId, bool active)
        : base(id, name, description, accountNumber, sortOrder, productCategory, consumerCategory, priceCategory,
          isAdditionalProductOnly, taxModel, automaticReceipt, reservedForSpecialUseCase, contactDataDeletionMode,
          contactDataDeletionOffsetDays, externalId, active)
    {
    }

    public PayLaterProduct(PayLaterProduct obj)
      : base(obj)
    {
      // base(obj) runs before this line, so the check only happens after the base copy constructor
      // has returned.
      if (obj == null)
      {
        throw new ArgumentNullException(nameof(obj));
      }
    }

    #endregion

    #region Implementation of IClonable

    public override Product Clone()
    {
      // Overrides Product.Clone so the clone is a PayLaterProduct rather than a base Product.
      return new PayLaterProduct(this);
    }

    #endregion
  }
}
