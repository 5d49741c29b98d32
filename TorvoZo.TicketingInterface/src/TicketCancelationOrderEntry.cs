using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketCancelationOrderEntry class represent one line of the ticket cancelation
	/// order. Contains a contractorName, productName, consumerCategory, productQuantity,
	/// ticketMediaName and transactionNumber.
	/// </summary>
	[Serializable]
	public class TicketCancelationOrderEntry : TicketHandlingOrderEntry
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TicketCancelationOrderEntry(
			string contractorName,
			string productName,
			string consumerCategory,
			int productQuantity,
			string ticketMediaName,
			string transactionNumber)
            : base(
			contractorName,
			productName,
			consumerCategory,
			productQuantity,
			ticketMediaName,
			transactionNumber )
        {
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="productQuantity">product quantity</param>
		public TicketCancelationOrderEntry( int productQuantity )
            : base( productQuantity )
        {
        }

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private TicketCancelationOrderEntry ()
		{
		}
	}
}
