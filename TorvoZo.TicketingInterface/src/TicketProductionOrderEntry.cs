using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketProductionOrderEntry represents one line of the ticket production order.
	/// Contains a contractorName, productName, consumerCategory, productQuantity, 
	/// ticketMediaName and transactionNumber.
	/// </summary>
    [Serializable]
    public class TicketProductionOrderEntry : TicketHandlingOrderEntry
    {
		/// <summary>
		/// Constructor.
		/// </summary>
		public TicketProductionOrderEntry(
			string contractorName,
			string productName,
			string consumerCategory,
			int productQuantity,
			string ticketMediaName,
			DateTime? validFrom,
			bool depot,
			string transactionNumber,
			bool packageItem )
		:
			base(
			contractorName,
			productName,
			consumerCategory,
			productQuantity,
			ticketMediaName,
			transactionNumber )
		{
			// Leaving ValidFrom null keeps the field unset.
			if ( validFrom != null ) //Might no be supported in merchandising operatoins
			{
				_validFrom = validFrom;
			}
			_packageItem = packageItem;
			_depot = depot;			
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private TicketProductionOrderEntry ()
		{
		}

		/// <summary>
		/// Depot.
		/// </summary>
		private bool _depot;

		/// <summary>
		/// ValidFrom.
		/// </summary>
		private DateTime? _validFrom;

		/// <summary>
		/// PackageItem.
		/// </summary>
		private bool _packageItem;
		
		/// <summary>
		/// ContactDefinitions.
		/// </summary>
		private List<ContactDefinition> _contactDefinitions = new List<ContactDefinition>();

		/// <summary>
		/// ContactIds.
		/// </summary>
		private List<Guid?> _contactIds = new List<Guid?>();
		
		/// <summary>
		/// Depot gate allowed.
		/// </summary>
		public bool Depot
		{
			get{ return _depot; }
			set{ _depot = value; }
		}

		/// <summary>
		/// Valid from (nullable).
		/// </summary>
		public DateTime? ValidFrom
		{
			get{ return _validFrom; }
			set{ _validFrom = value; }
		}

		/// <summary>
		/// Is single product or package item ?
		/// </summary>
		public bool IsPackageItem
		{
			get{ return _packageItem; }
			set{ _packageItem = value; }
		}

		/// <summary>
		/// Contact definition container.
		/// </summary>
		public List<ContactDefinition> ContactDefinitions
		{
			get{ return _contactDefinitions; }
			// Assigning null replaces the list, and later reads then return null.
			set{ _contactDefinitions = value; }
		}

		/// <summary>
		/// Contact reference container.
		/// </summary>
		public List<Guid?> ContactIds
		{
			// Ids may be null entries, and nothing keeps their count in step with
			// ContactDefinitions.
			get{ return _contactIds; }
			set{ _contactIds = value; }
		}
    }
}
