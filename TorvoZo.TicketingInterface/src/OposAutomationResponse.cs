using System.Collections.Generic;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// Class CheckAvailabilityResponse: the reply to a CheckAvailabilityRequest.
	/// </summary>
	public class CheckAvailabilityResponse
	{
		/// <summary>
		/// Constructor, for deserialization.
		/// </summary>
		public CheckAvailabilityResponse ()
		{
		}

		/// <summary>
		/// Constructor: wraps the result of ITicketing.CheckAvailability.
		/// </summary>
		public CheckAvailabilityResponse ( ApplicationInfo applicationInfo )
		{
			ApplicationInfo = applicationInfo;
		}

		/// <summary>
		/// The state of the ticketing application.
		/// </summary>
		public ApplicationInfo ApplicationInfo { get; set; }
	}

	/// <summary>
	/// Class GetPriceListsResponse: the reply to a GetPriceListsRequest.
	/// </summary>
	public class GetPriceListsResponse
	{
		/// <summary>
		/// Constructor, for deserialization.
		/// </summary>
		public GetPriceListsResponse ()
		{
		}

		/// <summary>
		/// Constructor: wraps the result of ITicketing.GetPriceLists.
		/// </summary>
		public GetPriceListsResponse ( IList<PriceList> priceLists )
		{
			PriceLists = priceLists;
		}

		/// <summary>
		/// The price lists.
		/// </summary>
		public IList<PriceList> PriceLists { get; set; }
	}

	/// <summary>
	/// Class ProduceOrderResponse: the reply to a ProduceOrderRequest.
	/// </summary>
	public class ProduceOrderResponse
	{
		/// <summary>
		/// Constructor, for deserialization.
		/// </summary>
		public ProduceOrderResponse ()
		{
		}

		/// <summary>
		/// Constructor: wraps the result of ITicketing.ProduceOrder.
		/// </summary>
		public ProduceOrderResponse ( TicketProductionResult ticketProductionResult )
		{
			TicketProductionResult = ticketProductionResult;
		}

		/// <summary>
		/// The result of the production order.
		/// </summary>
		public TicketProductionResult TicketProductionResult { get; set; }
	}

	/// <summary>
	/// Class CancelOrderResponse: the reply to a CancelOrderRequest.
	/// </summary>
	public class CancelOrderResponse
	{
		/// <summary>
		/// Constructor, for deserialization.
		/// </summary>
		public CancelOrderResponse ()
		{
		}

		/// <summary>
		/// Constructor: wraps the result of ITicketing.CancelOrder.
		/// </summary>
		public CancelOrderResponse ( TicketCancelationResult ticketCancelationResult )
		{
			TicketCancelationResult = ticketCancelationResult;
		}

		/// <summary>
		/// The result of the cancelation order.
		/// </summary>
		public TicketCancelationResult TicketCancelationResult { get; set; }
	}
}
