using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// Base class.
	/// </summary>
	public class OposAutomationRequest
	{
		/// <summary>
		/// Request type.
		/// </summary>
		public string RequestType{ get; }

		/// <summary>
		/// Constructor.
		/// </summary>
		public OposAutomationRequest ( string requestType )
		{
			// Each subclass passes its own full type name, so the request type string changes if a
			// class is renamed or moved.
			RequestType = requestType;
		}
	}

	/// <summary>
	/// Class CheckAvailabilityRequest.
	/// </summary>
	public class CheckAvailabilityRequest : OposAutomationRequest
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CheckAvailabilityRequest()
			: base( typeof( CheckAvailabilityRequest ).ToString() )
		{
		}
	}

	/// <summary>
	/// Class GetPriceListsRequest.
	/// </summary>
	public class GetPriceListsRequest : OposAutomationRequest
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public GetPriceListsRequest ( PriceListOptions priceListOptions )
			: base( typeof( GetPriceListsRequest ).ToString() )
		{
			// Null options are stored as given; no check is made here.
			this.PriceListOptions = priceListOptions;
		}

		/// <summary>
		/// An options object that specifies the options to be used in the price list query.
		/// </summary>
		public PriceListOptions PriceListOptions { get; set; }
	}

	/// <summary>
	/// Class ProduceOrderRequest.
	/// </summary>
	public class ProduceOrderRequest : OposAutomationRequest
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ProduceOrderRequest ( TicketProductionOrder ticketProductionOrder, TicketHandlingSettings ticketHandlingSettings, DateTime productionTime )
			: base( typeof( ProduceOrderRequest ).ToString() )
		{
			// Neither the order nor the settings are checked for null.
			this.TicketProductionOrder = ticketProductionOrder;
			this.TicketHandlingSettings = ticketHandlingSettings;
			// The production time is stored as given, with no conversion of its DateTime kind.
			ProductionTime = productionTime;
		}

		/// <summary>
		/// The production order.
		/// </summary>
		public TicketProductionOrder TicketProductionOrder { get; set; }

		/// <summary>
		/// Option to prolongate or limit the command execution time.
		/// </summary>
		public TicketHandlingSettings TicketHandlingSettings { get; set; }

		/// <summary>
		/// The time of production.
		/// </summary>
		public DateTime ProductionTime { get; set; }
	}

	/// <summary>
	/// Class ProduceShoppingBasketRequest.
	/// </summary>
	public class ProduceShoppingBasketRequest : OposAutomationRequest
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ProduceShoppingBasketRequest ( TicketHandlingSettings ticketHandlingSettings, DateTime productionTime )
			: base( typeof( ProduceShoppingBasketRequest ).ToString() )
		{
			// This request carries no order; only settings and production time are stored.
			this.TicketHandlingSettings = ticketHandlingSettings;
			ProductionTime = productionTime;
		}

		/// <summary>
		/// Option to prolongate or limit the command execution time.
		/// </summary>
		public TicketHandlingSettings TicketHandlingSettings { get; set; }

		/// <summary>
		/// The time of production.
		/// </summary>
		public DateTime ProductionTime { get; set; }
	}

	/// <summary>
	/// Class CancelOrderRequest.
	/// </summary>
	public class CancelOrderRequest : OposAutomationRequest
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CancelOrderRequest ( TicketCancelationOrder ticketCancelationOrder, TicketHandlingSettings settings, DateTime cancelationTime )
			: base( typeof( CancelOrderRequest ).ToString() )
		{
			// The cancelation time is stored as given, independent of the time inside any order
			// entry.
			this.TicketCancelationOrder = ticketCancelationOrder;
			this.TicketHandlingSettings = settings;
			CancelationTime = cancelationTime;
		}
		/// <summary>
		/// The cancelation order.
		/// </summary>
		public TicketCancelationOrder TicketCancelationOrder { get; set; }

		/// <summary>
		/// Option to prolongate or limit the command execution time.
		/// </summary>
		public TicketHandlingSettings TicketHandlingSettings { get; set; }

		/// <summary>
		/// The time of the cancelation.
		/// </summary>
		public DateTime CancelationTime { get; set; }
	}	
}
