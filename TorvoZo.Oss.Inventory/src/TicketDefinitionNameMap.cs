using System;

namespace TorvoZo.Oss.Inventory
{
	#region TicketDefinitionNameMapItemKey

	/// <summary>
	/// Used to identify a <see cref="TicketDefinitionNameMapItem"/>.
	/// </summary>
	[Serializable]
	public class TicketDefinitionNameMapItemKey
	{
		#region properties

		/// <summary>
		/// Together with PriceCategoryId this identifies a map item; the class does not override
		/// Equals, so two keys with the same ids are still different objects.
		/// </summary>
		public Guid ConsumerCategoryId
		{
			get;
			private set;
		}

		public Guid PriceCategoryId
		{
			get;
			private set;
		}

		#endregion properties

		#region constructors

		/// <summary>
		/// Initializes a new instance of the ticket definition name map item key.
		/// </summary>
		/// <param name="consumerCategoryId">Consumer category id.</param>
		/// <param name="priceCategoryId">Price category id.</param>
		public TicketDefinitionNameMapItemKey(Guid consumerCategoryId, Guid priceCategoryId)
		{
			ConsumerCategoryId = consumerCategoryId;
			PriceCategoryId = priceCategoryId;
		}

		#endregion constructors
	}

	#endregion TicketDefinitionNameMapItemKey

	#region TicketDefinitionNameMapItem

	/// <summary>
	/// Has every information to print on ticket.
	/// </summary>
	[Serializable]
	public class TicketDefinitionNameMapItem
	{
		#region properties

		/// <summary>
		/// Key and name are stored unchecked and may be null.
		/// </summary>
		public TicketDefinitionNameMapItemKey Key
		{
			get;
			private set;
		}

		/// <summary>
		/// Name of the ticket definition used for this consumer and price category pair.
		/// </summary>
		public string TicketDefinitionName
		{
			get;
			private set;
		}

		#endregion properties

		#region constructors

		/// <summary>
		/// Initializes a new instance of the Ticket Definition Name Map Item.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="ticketDefinitionName">Ticket definition name.</param>
		public TicketDefinitionNameMapItem(TicketDefinitionNameMapItemKey key, string ticketDefinitionName)
		{
			Key = key;
			TicketDefinitionName = ticketDefinitionName;
		}

		#endregion constructors
	}

	#endregion TicketDefinitionNameMapItem
}
