using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketCancelationOrder class containing a list of TicketCancelationOrderEntries..
	/// </summary>
	[Serializable]
	public class TicketCancelationOrder : TicketHandlingOrder
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TicketCancelationOrder()
		{	
		}

		/// <summary>
		/// Adds a TicketCancelationOrderEntry to the list.
		/// </summary>
		/// <param name="orderEntry">a TicketCancelationOrderEntry object</param>
		public override void AddOrderEntry ( TicketHandlingOrderEntry orderEntry )
		{
			//Dynamic cast to TicketCancelationOrderEntry, test if it is valid:
			TicketCancelationOrderEntry cancelationOrderEntry = orderEntry as TicketCancelationOrderEntry;
			// Only cancelation entries are accepted, so a production entry added here throws.
			if ( cancelationOrderEntry == null )
			{
				throw new ArgumentException( "Argument must be from type TicketCancelationOrderEntry" ,"orderEntry" );
			}

			//Add cancelationOrderEntry:
			_orderEntries.Add( cancelationOrderEntry );
		}
	}
}
