using System;
using System.Collections.Generic;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketHandlingOrder base class, contains an list of OrderEntries.
	/// </summary>
	[Serializable]
	public abstract class TicketHandlingOrder
	{
		/// <summary>
		/// Used internally to store the orders.
		/// </summary>
		protected List< TicketHandlingOrderEntry > _orderEntries = new List<TicketHandlingOrderEntry>();

		/// <summary>
		/// Adds an order entry to the order.
		/// </summary>
		/// <param name="orderEntry">order entry to add</param>
		public abstract void AddOrderEntry( TicketHandlingOrderEntry orderEntry );

		/// <summary>
		/// Gets the orders.
		/// </summary>
		public System.Collections.Generic.IEnumerable<TicketHandlingOrderEntry> OrderEntries
		{
			get
			{
				// The backing list is exposed as an IEnumerable, but a caller can cast it back and
				// change it.
				return _orderEntries;
			}
		}

		/// <summary>
		/// Gets the number of order entries.
		/// </summary>
		public int OrderEntriesCount
		{
			get
			{
				return _orderEntries.Count;
			}
		}

		/// <summary>
		/// Gets the order entry with the specified index.
		/// </summary>
		/// <param name="idx">index of the order entry</param>
		/// <returns>an object of type TicketHandlingOrderEntry</returns>
		public TicketHandlingOrderEntry GetOrderEntry( int idx )
		{
			// A negative index passes this check and is then rejected by the list indexer itself.
			if( idx >= _orderEntries.Count )
			{
				throw new ArgumentOutOfRangeException( "idx" );
			}

			return _orderEntries[ idx ];
		}
	}
}
