/*
 * One entry of a package: a quantity of a product, optionally with attributes, a consumer category
 * and a sort order. Only the constructor that takes min and max quantities marks the item
 * variable; the other constructors leave both bounds at zero. The copy constructor clones the
 * product, the category and each attribute, and copies quantities, the variable flag and the sort
 * order directly.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.Inventory
{
	[Serializable]
	public class PackageItem
	{
		#region Fields

		Category _consumerCategory;
		ObjectAttributesCollection _attributes;
		Product _product;
		Quantity _quantity;
		/// <summary>
		/// Quantity.Zero is what fixed (non-variable) items report as their bounds.
		/// </summary>
		Quantity _minQuantity = Quantity.Zero;
		Quantity _maxQuantity = Quantity.Zero;
		/// <summary>
		/// Only the min/max constructor sets this; the copy constructor carries it over.
		/// </summary>
		bool _isVariable;
		Nullable<UInt64> _sortOrder;

		#endregion

		#region Constructors

		public PackageItem(Quantity quantity, Product product)
		{
			_quantity = quantity;
			_product = product;
		}

		public PackageItem(Quantity quantity, Product product, ObjectAttributesCollection attributes, Category consumerCategory)
		{
			_quantity = quantity;
			_product = product;
			_attributes = attributes;
			_consumerCategory = consumerCategory;
		}

		/// <summary>
		/// The bounds are stored as given, without checking that min, quantity and max are in
		/// order.
		/// </summary>
		public PackageItem(Quantity quantity, Quantity minQuantity, Quantity maxQuantity, Product product,
		                   ObjectAttributesCollection attributes, Category consumerCategory)
		{
			_quantity = quantity;
			_product = product;
			_minQuantity = minQuantity;
			_maxQuantity = maxQuantity;
			_isVariable = true;
			_attributes = attributes;
			_consumerCategory = consumerCategory;
		}

		public PackageItem(PackageItem obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(nameof(obj));
			}
			_quantity = obj._quantity;
			_minQuantity = obj._minQuantity;
			_maxQuantity = obj._maxQuantity;
			_isVariable = obj._isVariable;
			_sortOrder = obj._sortOrder;
			if (obj._product != null)
			{
				// Product.Clone is virtual, so the copy keeps the product's runtime type; a
				// Package product is cloned together with its own items.
				_product = obj._product.Clone();
			}
			if (obj._consumerCategory != null)
			{
				_consumerCategory = (Category)obj._consumerCategory.Clone();
			}
			if ((obj._attributes != null))
			{
				// The copy gets its own collection with each attribute cloned; a null source
				// collection stays null.
				_attributes = new ObjectAttributesCollection();
				foreach (AttributeInstance attribute in obj._attributes)
				{
					_attributes.Add((AttributeInstance)attribute.Clone());
				}
			}
		}

		#endregion

		#region Properties

		public Category ConsumerCategory
		{
			get { return _consumerCategory; }
		}

		public ObjectAttributesCollection Attributes
		{
			get { return _attributes; }
		}

		public Product Product
		{
			get { return _product; }
			// Internal, so code in this assembly can swap the product after construction.
			internal set { _product = value; }
		}

		public Quantity Quantity
		{
			get { return _quantity; }
		}

		public bool IsVariablePackageItem
		{
			get { return _isVariable; }
		}

		public Quantity MinQuantity
		{
			get { return _minQuantity; }
		}

		public Quantity MaxQuantity
		{
			get { return _maxQuantity; }
		}

    public UInt64? SortOrder
    {
      get { return _sortOrder; }
      // Null means no sort order was given; only this setter and the copy constructor fill it.
      set { _sortOrder = value; }
    }

		#endregion

		#region Methods

		#endregion

		#region Implementation of ICloneable

		public PackageItem Clone()
		{
			// Returns a typed copy through the copy constructor.
			return new PackageItem(this);
		}

		#endregion
	}
}
