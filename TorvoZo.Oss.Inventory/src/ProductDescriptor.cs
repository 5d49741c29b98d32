using System;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Represents a product descriptor.
	/// </summary>
	public class ProductDescriptor
	{
		#region fields

		/// <summary>
		/// All members are set only by the public constructor; the protected constructor leaves
		/// name empty and the nullable ids null.
		/// </summary>
		private Guid _id;
		private string _name = string.Empty;
		private Guid? _productCategoryId;
		private Guid? _validityCategoryId;
		private bool _isAdditionalProductOnly;
		private Guid? _taxModelId;
		private Guid? _contractorId;
		private Guid? _catalogId;

		#endregion fields

		#region properties

		/// <summary>
		/// Gets the id.
		/// </summary>
		public Guid Id {
			get { return _id; }
		}

		/// <summary>
		/// Gets the Product Category Id.
		/// </summary>
		public Guid? ProductCategoryId
		{
			get { return this._productCategoryId; }
		}

		/// <summary>
		/// Gets the Validity Category Id.
		/// </summary>
		public Guid? ValidityCategoryId
		{
			get { return this._validityCategoryId; }
		}

		/// <summary>
		/// Gets wether this Product is restricted to be only bought in
		/// conjunction with other products.
		/// </summary>
		public bool IsAdditionalProductOnly
		{
			get { return this._isAdditionalProductOnly; }
		}

		/// <summary>
		/// Gets the Tax Model Id.
		/// </summary>
		public Guid? TaxModelId
		{
			get { return this._taxModelId; }
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			get { return this._name; }
		}

		/// <summary>
		/// Gets the contractor id.
		/// </summary>
		public Guid? ContractorId
		{
			get
			{
				return _contractorId;
			}
		}

		/// <summary>
		/// Gets the Catalog id.
		/// </summary>
		public Guid? CatalogId
		{
			get { return this._catalogId; }
		}

		#endregion properties

		#region constructors

		/// <summary>
		/// Initializes an instance of the product descriptor.
		/// </summary>
		public ProductDescriptor(Guid id, string name, Guid? productCategoryId, Guid? validityCategoryId, bool isAdditionalProductOnly, Guid? taxModelId, Guid? contractorId, Guid? catalogId)
		{
			_id = id;
			// Stored as given, so a null name replaces the empty-string default.
			_name = name;
			_productCategoryId = productCategoryId;
			_validityCategoryId = validityCategoryId;
			// When true, the product may only be bought together with other products.
			_isAdditionalProductOnly = isAdditionalProductOnly;
			// Null when no tax model is assigned to the product.
			_taxModelId = taxModelId;
			_contractorId = contractorId;
			_catalogId = catalogId;
		}

		/// <summary>
		/// Initializes an instance of the product descriptor with mandatory members.
		/// </summary>
		protected ProductDescriptor()
		{ }

		#endregion constructors
	}
}
