using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketCancelationResult entry.
	/// </summary>
	[Serializable]
	public class TicketCancelationResultEntry : TicketHandlingResultEntry
	{
		/// <summary>
		/// New unit price after cancelation.
		/// </summary>
		private Price _newUnitPrice = Price.Zero;

		/// <summary>
		/// New unit price after cancelation.
		/// </summary>
		public Price NewUnitPrice
		{
			// This stays Price.Zero for the error constructor.
			get{ return _newUnitPrice; }
		}

		/// <summary>
		/// Money back.
		/// </summary>
		private Price _moneyBack = Price.Zero;

		/// <summary>
		/// Money back.
		/// </summary>
		public Price MoneyBack
		{
			get{ return _moneyBack; }
		}

		/// <summary>
		/// Cancel order item id.
		/// </summary>
		private Guid _cancelOrderItemId;

		/// <summary>
		/// Cancel order item id.
		/// </summary>
		public Guid CancelOrderItemId
		{
			get{ return _cancelOrderItemId; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public TicketCancelationResultEntry ( 
			string contractorName,
			string productName,
			string consumerCategory,
			Price unitPrice,
			Price newUnitPrice,
			Price moneyBack,
			decimal taxRate,
			Identification identification,
			string permissionSerialNumber,
			Guid cancelOrderItemId )
		:
			base( contractorName, productName, consumerCategory, taxRate )
		{
			// The unit price, identification and permission serial number arguments are not stored
			// by this class.
			_newUnitPrice = newUnitPrice;
			_moneyBack = moneyBack;
			_cancelOrderItemId = cancelOrderItemId;
		}

		/// <summary>
		/// Constructor used in error case.
		/// </summary>
		public TicketCancelationResultEntry ( 
			string contractorName,
			string productName,
			string consumerCategory,
			string errorMessage )
		:
			base( contractorName, productName, consumerCategory, errorMessage )
		{
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private TicketCancelationResultEntry ()
		{
		}
	}
}
