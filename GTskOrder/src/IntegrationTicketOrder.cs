/*
 * Combines one order item with one of its tickets into a single flat record. The constructor
 * copies the order item's fields and, for anything other than a main order item, the ticket's
 * values into the ticket fields declared here. updateTicketItem later rebuilds a GTicketItem from
 * those fields and saves it, so ticket changes made on this object reach storage only through that
 * call.
 */
using GBasic;
using GDta;

namespace GTskOrder
{
	public class IntegrationTicketOrder : GOrderItem
	{
		/// <summary>
		/// Ticket-level values are kept in their own fields so they do not overwrite the inherited
		/// order-item values of the same kind, such as Contact_CompanyCode, IntegrationStatus,
		/// ReservationNumber and ErrorCode.
		/// </summary>
		public GBasic.GBString TicketItemID = new GBasic.GBString();
		
		public GBasic.GBString TContact_CompanyCode = new GBasic.GBString();
		public GBasic.GBString TContact_Id = new GBasic.GBString();
		public GDta.GDeclaration.EIntegrationStatus TIntegrationStatus;
		
		public GBasic.GBBoolean IsCanceled = new GBasic.GBBoolean();
		public int TicketNumber;
		
		public GBasic.GBString Identification = new GBasic.GBString();
		/// <summary>
		/// Defaults to Person, so a record built without ticket data never counts as a booking
		/// without data carrier.
		/// </summary>
		public GDta.GDeclaration.EIdentificationType IdentificationType = GDta.GDeclaration.EIdentificationType.Person;
		
		public GBasic.GBString TReservationNumber = new GBasic.GBString();
		public GBasic.GBString ACReservationNumber = new GBasic.GBString();
		
		public int TErrorCode;
		public GBasic.GBString TErrorMessage = new GBasic.GBString();
		
		public GBasic.GBString PermissionSerialNumber = new GBasic.GBString();
		public GBasic.GBString ACPermissionSerialNumber = new GBasic.GBString();
		
		/// <summary>
		/// TicketItem may be null; the record then carries only the order item's values.
		/// </summary>
		public IntegrationTicketOrder(GDta.GOrderItem OrderItem, GDta.GTicketItem TicketItem)
		{
			CopyVal(OrderItem, TicketItem);
		}
		
		private void CopyVal(GDta.GOrderItem OrderItem, GTicketItem TicketItem)
		{
			//
			// Reprend les valeurs de la commande principal
			//
			this.CanceledQuantity = OrderItem.CanceledQuantity;
			this.ConsumerCategoryID.Value = OrderItem.ConsumerCategoryID.Value;
			this.Contact_CompanyCode.Value = OrderItem.Contact_CompanyCode.Value;
			this.Contact_ContactID.Value = OrderItem.Contact_ContactID.Value;
			this.CurrencyCode.Value = OrderItem.CurrencyCode.Value;
			this.ErrorCode = OrderItem.ErrorCode;
			this.ErrorMessage.Value = OrderItem.ErrorMessage.Value;
			this.IntegrationStatus = OrderItem.IntegrationStatus;
			this.IsDepotTicket.Value = OrderItem.IsDepotTicket.Value;
			this.MainOrderItemID.Value = OrderItem.MainOrderItemID.Value;
			this.OperationType = OrderItem.OperationType;
			this.Order_InternalRef.Value = OrderItem.Order_InternalRef.Value;
			this.OrderItemID.Value = OrderItem.OrderItemID.Value;
			this.OrderItemType = OrderItem.OrderItemType;
			this.OrderType = OrderItem.OrderType;
			this.PriceCategoryID.Value = OrderItem.PriceCategoryID.Value;
			this.ProductID.Value = OrderItem.ProductID.Value;
			this.Quantity = OrderItem.Quantity;
			this.ReservationNumber.Value = OrderItem.ReservationNumber.Value;
			this.TicketPrice.Value = OrderItem.TicketPrice.Value;
			this.ValidityStartDate.Value = OrderItem.ValidityStartDate.Value;
			
			// Ticket values are taken only for items that are not the main order item. Otherwise
			// the ticket fields keep their defaults: empty strings, zero numbers and Person.
			if (TicketItem != null && (this.OrderItemType != GOrderItem.OrderItemTypeEnum.MainOrderItem)) {
				//
				// Reprend les valeurs du billet
				//
				this.TicketItemID.Value = TicketItem.TicketItemID.Value;
				// One record stands for one ticket, so the order item's quantity is replaced by 1.
				this.Quantity = 1;
				this.TContact_CompanyCode.Value = TicketItem.Contact_CompanyCode.Value;
				this.TContact_Id.Value = TicketItem.Contact_ContactID.Value;
				this.TIntegrationStatus = TicketItem.IntegrationStatus;
				this.IsCanceled.Value = TicketItem.IsCanceled.Value;
				this.TicketNumber = TicketItem.TicketNumber;
				this.Identification.Value = TicketItem.Identification.Value;
				this.IdentificationType = TicketItem.IdentificationType;
				this.TReservationNumber.Value = TicketItem.ReservationNumber.Value;
				this.ACReservationNumber.Value = TicketItem.ACReservationNumber.Value;
				this.TErrorCode = TicketItem.ErrorCode;
				this.TErrorMessage.Value = TicketItem.ErrorMessage.Value;
				this.PermissionSerialNumber.Value = TicketItem.PermissionSerialNumber.Value;
				this.ACPermissionSerialNumber.Value = TicketItem.ACPermissionSerialNumber.Value;
			}
		}
		
		/// <summary>
		/// Builds a fresh GTicketItem and saves it, passing GCommit through, and returns the result
		/// of Update. Order_InternalRef and OrderItemID come from the order-item side; everything
		/// else comes from the ticket fields filled by CopyVal or set afterwards.
		/// </summary>
		public bool updateTicketItem(bool GCommit)
		{
			GTicketItem localGTicketItem = new GTicketItem();
			
			localGTicketItem.ACReservationNumber.Value = this.ACReservationNumber.Value;
			localGTicketItem.Contact_CompanyCode.Value = this.TContact_CompanyCode.Value;
			localGTicketItem.Contact_ContactID.Value = this.TContact_Id.Value;
			localGTicketItem.ErrorCode = this.TErrorCode;
			localGTicketItem.ErrorMessage.Value = this.TErrorMessage.Value;
			localGTicketItem.IntegrationStatus = this.TIntegrationStatus;
			localGTicketItem.IsCanceled.Value = this.IsCanceled.Value;
			localGTicketItem.Identification.Value = this.Identification.Value;
			localGTicketItem.IdentificationType = this.IdentificationType;
			localGTicketItem.Order_InternalRef.Value = this.Order_InternalRef.Value;
			localGTicketItem.OrderItemID.Value = this.OrderItemID.Value;
			localGTicketItem.PermissionSerialNumber.Value = this.PermissionSerialNumber.Value;
			localGTicketItem.ReservationNumber.Value = this.TReservationNumber.Value;
			localGTicketItem.TicketItemID.Value = this.TicketItemID.Value;
			localGTicketItem.TicketNumber = this.TicketNumber;
			localGTicketItem.ACPermissionSerialNumber.Value = this.ACPermissionSerialNumber.Value;
			
			return localGTicketItem.Update(GCommit);
		}
		
		/// <summary>
		/// True only when IdentificationType is None.
		/// </summary>
		public bool IsBookingWithoutDataCarrier {
			get {
				return this.IdentificationType == GDta.GDeclaration.EIdentificationType.None;
			}
		}
	}
	
}
