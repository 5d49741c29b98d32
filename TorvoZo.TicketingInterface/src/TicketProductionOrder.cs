using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketProductionOrder class containing a list of TicketProductionOrderEntries.
	/// </summary>
	[Serializable]
	public class TicketProductionOrder : TicketHandlingOrder
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TicketProductionOrder()
		{	
		}

		/// <summary>
		/// Adds a TicketProductionOrderEntry to the list.
		/// </summary>
		/// <param name="orderEntry">a TicketProductionOrderEntry object</param>
		public override void AddOrderEntry ( TicketHandlingOrderEntry orderEntry )
		{
			//Dynamic cast to TicketProductionOrderEntry, test if it is valid:
			TicketProductionOrderEntry productionOrderEntry = orderEntry as TicketProductionOrderEntry;
			// Only production entries are accepted, so a cancelation entry added here throws.
			if ( productionOrderEntry == null )
			{
				throw new ArgumentException( "Argument must be from type TicketProductionOrderEntry" ,"orderEntry" );
			}

			//Add productionOrderEntry:
			_orderEntries.Add( productionOrderEntry );
		}
	}
}
