using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Oss.Common;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// PriceListEntry contains all information related to one product, e.g.
	/// a corresponding consumer category.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{this.GetType()}: {ProductName}")]
	public class PriceListEntry
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public PriceListEntry(
			String contractorName,
			String productName,
			Boolean isPackage,
			Boolean depotPossible,
			Boolean predatingPossible,
			Nullable< int > sortOrder,
			List< String > ticketMediaTypes
			)
		{
			// Contractor and product names must be non-empty, but an empty media type list is
			// accepted.
			if( string.IsNullOrEmpty( contractorName ) )
			{
				throw new ArgumentNullException( "contractorName" );
			}
			if( string.IsNullOrEmpty( productName ) )
			{
				throw new ArgumentNullException( "productName" );
			}
			if( ticketMediaTypes == null )
			{
				throw new ArgumentNullException( "ticketMediaTypes" );
			}

			_contractorName = contractorName;
			_productName = productName;
			_isPackage = isPackage;
			_depotPossible = depotPossible;
			_predatingPossible = predatingPossible;
			_sortOrder = sortOrder;
			// The caller's list is kept without copying, so later changes by the caller show
			// through TicketMediaTypes.
			_ticketMediaTypes = ticketMediaTypes;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private PriceListEntry()
		{
		}

		/// <summary>
		/// Product name.
		/// </summary>
		private string _productName;

		/// <summary>
		/// Contractor name.
		/// </summary>
		private string _contractorName;

		/// <summary>
		/// Is package yes/no.
		/// </summary>
		private Boolean _isPackage;

		/// <summary>
		/// Depot possible yes/no.
		/// </summary>
		private Boolean _depotPossible;

		/// <summary>
		/// Predating possible yes/no.
		/// </summary>
		private Boolean _predatingPossible;

		/// <summary>
		/// Product sort order (nullable).
		/// </summary>
		private Nullable< int > _sortOrder;

		/// <summary>
		/// Product name.
		/// </summary>
		public string ProductName
		{
			get{ return _productName; }
		}

		/// <summary>
		/// Contractor name.
		/// </summary>
		public string ContractorName
		{
			get{ return _contractorName; }
		}

		/// <summary>
		/// Is package yes/no.
		/// </summary>
		public Boolean IsPackage
		{
			get{ return _isPackage; }
		}

		/// <summary>
		/// Depot possible yes/no.
		/// </summary>
		public Boolean DepotPossible
		{
			get{ return _depotPossible; }
		}

		/// <summary>
		/// Predating possible yes/no.
		/// </summary>
		public Boolean PredatingPossible
		{
			get{ return _predatingPossible; }
		}

		/// <summary>
		/// Product sort order (nullable).
		/// </summary>
		public Nullable< int > SortOrder
		{
			get{ return _sortOrder; }
		}

		/// <summary>
		/// Ticket media types list.
		/// </summary>
		private List< string > _ticketMediaTypes = new List< string >();

		/// <summary>
		/// Ticket media types list.
		/// </summary>
		public IList< string > TicketMediaTypes
		{
			// The list is returned as a mutable IList, so entries can be edited in place.
			get{ return _ticketMediaTypes; }
		}

		/// <summary>
		/// The details associated with this price list entry.
		/// </summary>
		private List< PriceListEntryDetails > _details = new List< PriceListEntryDetails >();

		/// <summary>
		/// The details associated with this price list entry.
		/// </summary>
		public IList< PriceListEntryDetails > Details
		{
			// Details begin empty and are added by callers through this mutable list.
			get{ return _details; }
		}
	}
}
