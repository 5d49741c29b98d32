using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// This class links a ticket media with a product.
	/// </summary>
	[Serializable]
	public class TicketMediaProductAssignment
	{
		#region properties

		/// <summary>
		/// Gets the id of the ticket media.
		/// </summary>
		public Guid TicketMediaId {
			get; private set;
		}

		/// <summary>
		/// Gets the identifier of the product.
		/// </summary>
		public ProductIdentifier ProductIdentifier
		{
			get; private set;
		}

		#endregion properties

		#region constructors

		/// <summary>
		/// Initializes a new instance of the ticket media product assignment.
		/// </summary>
		/// <param name="ticketMediaId">Ticket media id.</param>
		/// <param name="productIdentifier">Product identifier.</param>
		public TicketMediaProductAssignment(Guid ticketMediaId, ProductIdentifier productIdentifier)
		{
			// The identifier is required; the ticket media id is not checked and may be
			// Guid.Empty.
			if (productIdentifier == null)
			{
				throw new ArgumentNullException("productIdentifier");
			}

			TicketMediaId = ticketMediaId;
			ProductIdentifier = productIdentifier;
		}

		/// <summary>
		/// Creates an instance with no identifier set, bypassing the null check.
		/// </summary>
		private TicketMediaProductAssignment()
		{
		}

		#endregion constructors
	}
}
