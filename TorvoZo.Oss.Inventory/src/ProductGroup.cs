using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Represents a Product Group. A Product Group is a collection of products that
	/// can be addressed by one single Product Identifier.
	/// </summary>
	[Serializable]
	public class ProductGroup
	{
		#region fields

		/// <summary>
		/// Gets the id.
		/// </summary>
		private Guid _id;

		/// <summary>
		/// Gets the name.
		/// </summary>
		private string _name = string.Empty;

		/// <summary>
		/// Gets the description.
		/// </summary>
		private string _description = string.Empty;

		private List<LocalizedText> _localizedName = new List<LocalizedText>();
		private List<LocalizedText> _localizedDescription = new List<LocalizedText>();

		/// <summary>
		/// Gets the product group type.
		/// </summary>
		private ProductGroupType _productGroupType;

		/// <summary>
		/// Gets the product identifiers.
		/// </summary>
		private List<ProductIdentifier> _productIdentifiers = new List<ProductIdentifier>();

		/// <summary>
		/// Gets the owner id.
		/// </summary>
		private Guid? _ownerId;

		#endregion fields

		#region constructors

		/// <summary>
		/// Initializes the product group with mandatory members.
		/// </summary>
		protected ProductGroup()
		{
		}

		/// <summary>
		/// Initializes an instance of the Product Group class.
		/// </summary>
		/// <param name="id">Product Group Id.</param>
		/// <param name="name">Name of the Product Group.</param>
		/// <param name="description">Description of the Product Group.</param>
		/// <param name="productGroupType">Product Group type.</param>
		/// <param name="productIdentifiers">Product Identifiers of the Product Group.</param>
		public ProductGroup(Guid id, string name, string description, ProductGroupType productGroupType, List<ProductIdentifier> productIdentifiers)
		{
			// Both name and description are required; an empty string is rejected with the same
			// exception as null.
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			if (string.IsNullOrEmpty(description))
			{
				throw new ArgumentNullException("description");
			}

			_id = id;
			_name = name;
			_description = description;
			_productGroupType = productGroupType;

			// A null list keeps the empty default, so ProductIdentifiers is never null; a non-null
			// list is kept by reference, not copied.
			if (productIdentifiers != null)
			{
				_productIdentifiers = productIdentifiers;
			}
		}

		#endregion constructors

		#region properties

		public List<LocalizedText> LocalizedDescription
		{
			get { return _localizedDescription; }
		}

		public List<LocalizedText> LocalizedName
		{
			get { return _localizedName; }
		} 

		/// <summary>
		/// Gets the id.
		/// </summary>
		public Guid Id {
			get { return _id; }
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set
			{
				// The setter throws for a null or empty value, matching the constructor's check.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("value");
				}
				_name = value;
			}
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		public string Description {
			get { return _description; }
			set
			{
				// Same check as Name: null or empty values are rejected.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("value");
				}
				_description = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the product group.
		/// </summary>
		/// <value>The type of the product group.</value>
		public ProductGroupType ProductGroupType
		{
			get { return _productGroupType; }
			set { _productGroupType = value; }
		}

		/// <summary>
		/// Gets the product identifiers.
		/// </summary>
		public IList<ProductIdentifier> ProductIdentifiers {
			// Exposes the internal list itself, so callers can add or remove identifiers directly.
			get { return _productIdentifiers; }
		}

		/// <summary>
		/// Gets the owner id.
		/// </summary>
		public Guid? OwnerId {
			get { return _ownerId; }
			set { _ownerId = value; }
		}

		#endregion properties
	}
}
