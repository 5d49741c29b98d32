using System;
using System.Collections.Generic;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// PriceList is part of the result of a price list query, i.e. a list of products 
	/// contained in a catalog (one catalog can have only one price list).
	/// </summary>
	[Serializable]
	public class PriceList
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="timestamp">timestamp when the price list was read</param>
		/// <param name="contractorName">contractor name</param>
		/// <param name="catalogIdentifier">catalog identifier</param>
		public PriceList ( DateTime timestamp, string contractorName, CatalogIdentifier catalogIdentifier )
		{
			// The catalog identifier is required, while the timestamp is not checked.
			if( string.IsNullOrEmpty( contractorName ) )
			{
				throw new ArgumentNullException( "contractorName" );
			}
			if( catalogIdentifier == null )
			{
				throw new ArgumentNullException( "catalogIdentifier" );
			}

			_timestamp = timestamp;
			_contractorName = contractorName;
			// The identifier is shared by reference with the caller.
			_catalogIdentifier = catalogIdentifier;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private PriceList ()
		{
		}

		/// <summary>
		/// Catalog timestamp.
		/// </summary>
		private DateTime _timestamp;

		/// <summary>
		/// Contractor name.
		/// </summary>
		private string _contractorName;

		/// <summary>
		/// Catalog identifier.
		/// </summary>
		private CatalogIdentifier _catalogIdentifier;

		/// <summary>
		/// Catalog timestamp.
		/// </summary>
		public DateTime Timestamp
		{
			get{ return _timestamp; }
		}

		/// <summary>
		/// Price list contractor name.
		/// </summary>
		public string ContractorName
		{
			get{ return _contractorName; }
		}

		/// <summary>
		/// Catalog identifier.
		/// </summary>
		public CatalogIdentifier CatalogIdentifier
		{
			get{ return _catalogIdentifier; }
		}

		/// <summary>
		/// Price list products.
		/// </summary>
		private List< PriceListEntry > _products = new List< PriceListEntry >();

		/// <summary>
		/// Price list product.
		/// </summary>
		public IList< PriceListEntry > Products
		{
			// Products begin empty; callers fill the list, and no check ties an entry's contractor
			// name to this one.
			get{ return _products; }
		}
	}
}
