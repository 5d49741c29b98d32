/*
 * A merchandize product that bundles other products: it keeps a minimum item quantity and a list
 * of PackageItem entries in insertion order. Items are only added through AddPackageItem, which
 * first runs the inherited circular-reference check. IsVariablePackage scans the items for any
 * variable one. The copy constructor clones every package item, unlike the additional product
 * items, which the base copy constructor shares.
 */
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.Inventory
{
	using System;

	///<remarks>
	/// This Additional Product is a generic Part Of AdditionalProduct
	///</remarks>
	[Serializable]
	public class Package : MerchandizeProduct
	{
    #region Fields

    /// <summary>
    /// Defaults to one item; this value is kept by the name-and-description constructor.
    /// </summary>
    Quantity _minItemQuantity = new Quantity(1, QuantityUnit.ItemQuantityUnit);
    List<PackageItem> _packageItems = new List<PackageItem>();

    #endregion

    #region Constructors

    public Package(string name, string description)
			: base(name, description)
		{
			// Do nothing
		}

    public Package(Guid id, string name, string description, string accountNumber, ulong sortOrder,
      Category productCategory, Category consumerCategory, Category priceCategory, bool isAdditionalProductOnly,
      TaxModel taxModel,
			bool automaticReceipt, bool reservedForSpecialUseCase, string externalId, bool active,
      DataDeletionMode? contactDataDeletionMode, int? contactDataDeletionOffsetDays, 
      Quantity minIssueQuantity, Quantity maxIssueQuantity, Money variablePriceMin,
      Money variablePriceMax, TimePeriod issueValidityTime, Quantity minItemQuantity, bool contactRequired,
		  bool externalContingentManagement, bool internalContingentManagement)
			: base(id, name, description, accountNumber, sortOrder, productCategory, consumerCategory, priceCategory,
        isAdditionalProductOnly, taxModel, automaticReceipt, reservedForSpecialUseCase, externalId, active,
        contactDataDeletionMode, contactDataDeletionOffsetDays, minIssueQuantity, maxIssueQuantity, variablePriceMin, 
        variablePriceMax, issueValidityTime, contactRequired, externalContingentManagement, internalContingentManagement)
		{
			// Runs after the base constructor has finished; zero and negative numbers throw, so 0
			// is rejected while 0.5 is accepted.
			if (minItemQuantity.Number <= 0.0M)
			{
				throw new ArgumentOutOfRangeException(nameof(minItemQuantity), "must be greater equal 0");
			}
			_minItemQuantity = minItemQuantity;
		}

		public Package(Package obj)
			: base (obj)
		{
		  if (obj == null)
		  {
		    throw new ArgumentNullException(nameof(obj));
		  }
			_minItemQuantity = obj._minItemQuantity;
      // A new list of cloned items, so changing the copy's items leaves the source package
      // untouched.
      _packageItems = new List<PackageItem>();
      foreach (var packageItem in obj._packageItems)
      {
        _packageItems.Add(packageItem.Clone());
      }
		}

    #endregion

    #region Properties

    public Quantity MinItemQuantity
		{
			get { return _minItemQuantity; }
		}

    public IEnumerable<PackageItem> PackageItems
		{
			get { return _packageItems; }
		}

    /// <summary>
    /// One time usage package (use case example: package for ski and lift) has at least one package item variable (variable package item)
    /// </summary>
    public bool IsVariablePackage
    {
      get
      {
        // Stops at the first variable item; an empty package gives false.
        foreach (var packageItem in _packageItems)
        {
          if (packageItem.IsVariablePackageItem)
            return true;
        }
        return false;
      }
    }
		#endregion

    #region Methods

    public void AddPackageItem(PackageItem additionalPackageItem)
	  {
      // The check comes before the add, so a circular item leaves the list unchanged.
      if (IsCircular(additionalPackageItem.Product))
      {
        throw new CircularReferenceException("Circular reference found !");
      }
      _packageItems.Add(additionalPackageItem);
	  }

    #endregion

    #region Implementation of IClonable

    public override Product Clone()
    {
      // Goes through the copy constructor, so the package items are cloned as well.
      return new Package(this);
    }

    #endregion
  }
}
