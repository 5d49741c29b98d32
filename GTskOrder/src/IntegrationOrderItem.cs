/*
 * Adds a list of ticket items to an order item. It offers a copy constructor from a plain
 * GOrderItem and a Clone that copies the same fields. GetAllTicketItems fills the list through the
 * base class overload.
 */
using GBasic;
using GDta;

namespace GTskOrder
{
	public class IntegrationOrderItem : GOrderItem
	{
		public GGenericCollection<GTicketItem> TicketItems;
		/// <summary>
		/// Loads the ticket items into the TicketItems field and returns the base call's result.
		/// </summary>
		public bool GetAllTicketItems()
		{
			return GetAllTicketItems(ref TicketItems);
		}
		
		public IntegrationOrderItem() : base()
		{
			//
			// Déclaration
			//
			TicketItems = new GGenericCollection<GTicketItem>();
		}
		
		/// <summary>
		/// Copies the order item's fields onto a new object. TicketItems stays the empty list
		/// created by this(), so GetAllTicketItems is needed to load the tickets.
		/// </summary>
		public IntegrationOrderItem(GOrderItem go) : this()
		{
			this.Order_InternalRef.Value = go.Order_InternalRef.Value;
			this.OrderItemID.Value = go.OrderItemID.Value;
			this.Contact_CompanyCode.Value = go.Contact_CompanyCode.Value;
			this.Contact_ContactID.Value = go.Contact_ContactID.Value;
			this.ProductID.Value = go.ProductID.Value;
			this.ConsumerCategoryID.Value = go.ConsumerCategoryID.Value;
			this.PriceCategoryID.Value = go.PriceCategoryID.Value;
			this.MainOrderItemID.Value = go.MainOrderItemID.Value;
			this.ValidityStartDate.Value = go.ValidityStartDate.Value;
			this.TicketPrice.Value = go.TicketPrice.Value;
			this.Quantity = go.Quantity;
			this.CurrencyCode.Value = go.CurrencyCode.Value;
			this.IsDepotTicket.Value = go.IsDepotTicket.Value;
			this.OperationType = go.OperationType;
			this.CanceledQuantity = go.CanceledQuantity;
			this.OrderType = go.OrderType;
			this.IntegrationStatus = go.IntegrationStatus;
			this.OrderItemType = go.OrderItemType;
			this.ReservationNumber.Value = go.ReservationNumber.Value;
			this.ErrorCode = go.ErrorCode;
			this.ErrorMessage.Value = go.ErrorMessage.Value;
		}
		
		/// <summary>
		/// Field values are copied into a new item, but TicketItems is the same collection object.
		/// Adding or removing tickets through the clone therefore also changes the original.
		/// </summary>
		public IntegrationOrderItem Clone()
		{
			
			IntegrationOrderItem rIO = new IntegrationOrderItem();
			
			rIO.Order_InternalRef.Value = this.Order_InternalRef.Value;
			rIO.OrderItemID.Value = this.OrderItemID.Value;
			rIO.Contact_CompanyCode.Value = this.Contact_CompanyCode.Value;
			rIO.Contact_ContactID.Value = this.Contact_ContactID.Value;
			rIO.ProductID.Value = this.ProductID.Value;
			rIO.ConsumerCategoryID.Value = this.ConsumerCategoryID.Value;
			rIO.PriceCategoryID.Value = this.PriceCategoryID.Value;
			rIO.MainOrderItemID.Value = this.MainOrderItemID.Value;
			rIO.ValidityStartDate.Value = this.ValidityStartDate.Value;
			rIO.TicketPrice.Value = this.TicketPrice.Value;
			rIO.Quantity = this.Quantity;
			rIO.CurrencyCode.Value = this.CurrencyCode.Value;
			rIO.IsDepotTicket.Value = this.IsDepotTicket.Value;
			rIO.OperationType = this.OperationType;
			rIO.CanceledQuantity = this.CanceledQuantity;
			rIO.OrderType = this.OrderType;
			rIO.IntegrationStatus = this.IntegrationStatus;
			rIO.OrderItemType = this.OrderItemType;
			rIO.ReservationNumber.Value = this.ReservationNumber.Value;
			rIO.ErrorCode = this.ErrorCode;
			rIO.ErrorMessage.Value = this.ErrorMessage.Value;
			
			rIO.TicketItems = TicketItems;
			
			return rIO;
		}
	}
}
