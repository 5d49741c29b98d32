/*
 * Extends Product with sales settings for goods: issue quantity limits, an optional variable price
 * range, an issue validity period, a contact requirement, default consumer and price categories,
 * contingent-management flags, and additional product items filed under a consumer/price category
 * pair. Both AddAdditionalProductItem overloads run the inherited IsCircular check on the item's
 * product and throw CircularReferenceException before storing anything. The copy constructor
 * clones categories and the validity period but shares the additional item dictionary with its
 * source. Clone is overridden to go through that copy constructor, so a copy keeps this runtime
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.Inventory
{
  /// <remarks>
  /// This Additional Product is a generic Part Of AdditionalProduct
  /// </remarks>
  [Serializable]
  public class MerchandizeProduct : Product
  {
    #region Fields

    Quantity _minIssueQuantity;
    Quantity _maxIssueQuantity;
    bool _variablePriceInput;
    /// <summary>
    /// Money.Zero defaults mean VariablePriceMin and VariablePriceMax read zero whenever variable
    /// price input stays off.
    /// </summary>
    Money _minVariablePriceInput = Money.Zero;
    Money _maxVariablePriceInput = Money.Zero;
    TimePeriod _issueValidityTime;
    /// <summary>
    /// Protected so derived product types can set it directly.
    /// </summary>
    protected bool _contactRequired;
    Category _defaultConsumerCategory;
    Category _defaultPriceCategory;

    /// <summary>
    /// Each new instance gets its own empty dictionary; only the copy constructor replaces it with
    /// the source's instance.
    /// </summary>
    VariableCategoryDictionary<AdditionalProductItem> _additionalProductItems =
      new VariableCategoryDictionary<AdditionalProductItem>(null, null);

    #endregion
    #region Constructors

    /// <summary>
    /// Leaves every field at its initializer; for use by derived types only.
    /// </summary>
    protected MerchandizeProduct()
    {
    }

    /// <summary>
    /// Sets only name and description through the base; all merchandize settings keep their
    /// defaults.
    /// </summary>
    public MerchandizeProduct(string name, string description)
      : base(name, description)
    {
    }

    /// <summary>
    /// Passes everything to the base; quantities, variable price, validity time and contact
    /// requirement keep their defaults, so VariablePriceInput is false.
    /// </summary>
    public MerchandizeProduct(Guid id, string name, string description, string accountNumber, ulong sortOrder,
      Category productCategory, Category consumerCategory, Category priceCategory, bool isAdditionalProductOnly,
      TaxModel taxModel, bool automaticReceipt, bool reservedForSpecialUseCase, DataDeletionMode? contactDataDeletionMode,
      int? contactDataDeletionOffsetDays, string externalId, bool active)
      : base(id, name, description, accountNumber, sortOrder, productCategory, consumerCategory, priceCategory,
        isAdditionalProductOnly, taxModel, automaticReceipt, reservedForSpecialUseCase, contactDataDeletionMode,
        contactDataDeletionOffsetDays, externalId, active)
    {
      // Do nothing
    }

    /// <summary>
    /// Here externalId and active come before the deletion settings, while the base call passes
    /// them in the base order; callers must follow this signature, not the base one.
    /// </summary>
    public MerchandizeProduct(Guid id, string name, string description, string accountNumber, ulong sortOrder,
      Category productCategory, Category consumerCategory, Category priceCategory, bool isAdditionalProductOnly, 
      TaxModel taxModel, bool automaticReceipt, bool reservedForSpecialUseCase, string externalId,
      bool active, DataDeletionMode? contactDataDeletionMode, int? contactDataDeletionOffsetDays, 
      Quantity minIssueQuantity, Quantity maxIssueQuantity, Money variablePriceMin,
      Money variablePriceMax, TimePeriod issueValidityTime, bool contactRequired, bool externalContingentManagement,
      bool internalContingentManagement)
      : base(id, name, description, accountNumber, sortOrder, productCategory, consumerCategory, priceCategory,
        isAdditionalProductOnly, taxModel, automaticReceipt, reservedForSpecialUseCase, contactDataDeletionMode,
        contactDataDeletionOffsetDays, externalId, active)
    {
      _minIssueQuantity = minIssueQuantity;
      _maxIssueQuantity = maxIssueQuantity;
      // Variable price input switches on when either bound is non-zero: min 0 and max 50 gives
      // true with a min of zero, while both zero leaves the flag false and both fields at
      // Money.Zero.
      if (variablePriceMin != Money.Zero || variablePriceMax != Money.Zero)
      {
        _variablePriceInput = true;
        _minVariablePriceInput = variablePriceMin;
        _maxVariablePriceInput = variablePriceMax;
      }
      _issueValidityTime = issueValidityTime;
      _contactRequired = contactRequired;
      ExternalContingentManagement = externalContingentManagement;
      InternalContingentManagement = internalContingentManagement;
    }

    /// <summary>
    /// Variable price and issue validity time are not taken here and keep their defaults.
    /// </summary>
    public MerchandizeProduct(IList<LocalizedText> localizedName, string description, TaxModel taxModel, string externalId, 
      bool active, Quantity minIssueQuantity, Quantity maxIssueQuantity, 
      bool contactRequired, bool externalContingentManagement, bool internalContingentManagement)
      : base(localizedName, description, taxModel, externalId, active)
    {
      _minIssueQuantity = minIssueQuantity;
      _maxIssueQuantity = maxIssueQuantity;
      _contactRequired = contactRequired;
      ExternalContingentManagement = externalContingentManagement;
      InternalContingentManagement = internalContingentManagement;
    }

    public MerchandizeProduct(MerchandizeProduct obj) : base(obj)
    {
      if (obj == null)
      {
        throw new ArgumentNullException(nameof(obj));
      }
      _contactRequired = obj._contactRequired;
      if (obj._defaultConsumerCategory != null)
      {
        // Category.Clone builds a new Category over the same AttributeInstance, so the copy wraps
        // the source's attribute instance rather than a duplicate.
        _defaultConsumerCategory = (Category)obj._defaultConsumerCategory.Clone();
      }
      if (obj._defaultPriceCategory != null)
      {
        _defaultPriceCategory = (Category) obj._defaultPriceCategory.Clone();
      }
      _variablePriceInput = obj._variablePriceInput;
      _minVariablePriceInput = obj._minVariablePriceInput;
      _maxVariablePriceInput = obj._maxVariablePriceInput;
      if (obj._issueValidityTime != null)
      {
        // A null validity period stays null in the copy.
        _issueValidityTime = (TimePeriod) obj._issueValidityTime.Clone();
      }
      _minIssueQuantity = obj._minIssueQuantity;
      _maxIssueQuantity = obj._maxIssueQuantity;
      ExternalContingentManagement = obj.ExternalContingentManagement;
      InternalContingentManagement = obj.InternalContingentManagement;
      // The dictionary is shared by reference, so items added to the copy also show up in the
      // original and the reverse.
      _additionalProductItems = obj._additionalProductItems;
    }

    #endregion
    #region Properties

    public Quantity MinIssueQuantity
    {
      get { return _minIssueQuantity; }
    }

    public Quantity MaxIssueQuantity
    {
      get { return _maxIssueQuantity; }
    }

    public bool VariablePriceInput
    {
      get { return _variablePriceInput; }
    }

    /// <summary>
    /// Defines the minimum variable price input 
    /// </summary>
    /// <remarks>Must be zero if <see cref="VariablePriceInput"/> is <c>false</c>.</remarks>
    public Money VariablePriceMin
    {
      get { return _minVariablePriceInput; }
    }

    /// <summary>
    /// Defines the maximum variable price input 
    /// </summary>
    /// <remarks>Must be zero if <see cref="VariablePriceInput"/> is <c>false</c>.</remarks>
    public Money VariablePriceMax
    {
      get { return _maxVariablePriceInput; }
    }

    public TimePeriod IssueValidityTime
    {
      get { return _issueValidityTime; }
    }

    public VariableCategoryDictionary<AdditionalProductItem> AdditionalProductItems
    {
      get { return _additionalProductItems; }
    }

    public IEnumerable<AdditionalProductItem> GetAdditionalProductItems()
    {
      return _additionalProductItems.Values;
    }

    /// <summary>
    /// Method GetAdditionalProductItems
    /// </summary>
    /// <remarks>If additionalProducts collection is sorted, it returns a sorted collection (see comparer parameter in constructor).
    /// </remarks>
    public virtual IEnumerable<AdditionalProductItem> GetAdditionalProductItems(Category consumerCategory, Category priceCategory)
    {
      // The ordering of the result is whatever the dictionary provides for that category pair.
      return _additionalProductItems.GetValue(consumerCategory, priceCategory);
    }

    public void AddAdditionalProductItem(AdditionalProductItem additionalProductItem)
    {
      // The check runs before storing, so a circular item leaves the dictionary unchanged; a null
      // item throws NullReferenceException when its Product is read.
      if (IsCircular(additionalProductItem.Product))
      {
        throw new CircularReferenceException("Circular reference found !");
      }
      // Items added without categories are filed under a null consumer and a null price category.
      _additionalProductItems.AddValue(null, null, additionalProductItem);
    }

    public void AddAdditionalProductItem(Category forConsumerCategory, Category forPriceCategory, 
      AdditionalProductItem additionalProductItem)
    {
      if (IsCircular(additionalProductItem.Product))
      {
        throw new CircularReferenceException("Circular reference found !");
      }
      _additionalProductItems.AddValue(forConsumerCategory, forPriceCategory, additionalProductItem);
    }

    public bool ContactRequired
    {
      get { return _contactRequired; }
    }

    public Category DefaultConsumerCategory
    {
      get { return _defaultConsumerCategory; }
      set { _defaultConsumerCategory = value; }
    }

    public Category DefaultPriceCategory
    {
      get { return _defaultPriceCategory; }
      set { _defaultPriceCategory = value; }
    }

    /// <remarks>
    /// Enables the usage of external contingent management for products that don't use PLU.
    /// E.g.: SPU Products, multi-day-tickets, ...
    /// </remarks>
    public bool ExternalContingentManagement
    {
      // Set by the constructors that take the flag and copied by the copy constructor; otherwise
      // false.
      get;
      set;
    }

    public bool InternalContingentManagement
    {
      get;
      set; 
    }

    #endregion
    #region Implementation of IClonable

    /// <summary>
    /// Derived types override this again so a clone keeps their own runtime type.
    /// </summary>
    public override Product Clone()
    {
      return new MerchandizeProduct(this);
    }

    #endregion
  }
}
