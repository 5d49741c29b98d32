/*
 * Maps an internet order, its items, their tickets and their attributes to database rows. Find
 * loads a row into the public fields, and each Update writes back the fields named in its column
 * list; those strings are the field names, so renaming a field means changing its string too.
 * Child rows are fetched on each call into fresh collections, filtered by the order's InternalRef
 * and, for item children, the OrderItemID. Nothing is cached, so each Get call queries again.
 */
using GBasic;
using GDta.GDeclaration;

namespace GDta
{
    /// <summary>
    /// An internet order: partner and contract it was sold under, contact, dates.
    /// </summary>
    public class GOrder
    {
        public GBString InternalRef = new GBString();
        public GBString Partner_CompanyCode = new GBString();
        public GBString Partner_Code = new GBString();
        public GBString Contract_CompanyCode = new GBString();
        public GBString Contract_Code = new GBString();
        public GBString Contact_CompanyCode = new GBString();
        public GBString Contact_ContactID = new GBString();
        public GBString ConfirmationNumber = new GBString();
        public GBDate OrderDate = new GBDate();
        public GBDate InsertDate = new GBDate();

        /// <summary>
        /// Set when the order was taken into the accounts; the zero date while it waits.
        /// </summary>
        public GBDate AccountingDate = new GBDate();

        public bool Find(GBString internalRef)
        {
            // Order is a reserved word in SQL, hence the brackets around the table name here and
            // in Update.
            GMDBResultSet rs = GGDta.Find("Order", "SELECT * FROM [Order] WHERE InternalRef = @p0", internalRef.Value);
            if (rs == null)
                return false;
            // Load runs only when a row was found; when nothing matches, the fields keep their
            // earlier values and false is returned.
            GMDBMapper.Load(this, rs);
            return true;
        }

        public bool Update(bool commit)
        {
            // InternalRef is the key and is not among the columns written, so Update cannot change
            // it.
            return GMDBMapper.Update(GGDta.DB, this, "[Order]", new[] { "InternalRef" },
                new[] { "Partner_CompanyCode", "Partner_Code", "Contract_CompanyCode", "Contract_Code", "Contact_CompanyCode", "Contact_ContactID", "ConfirmationNumber", "OrderDate", "InsertDate", "AccountingDate" });
        }

        public bool GetAllOrderItems(ref GCollectionGOrderItem items)
        {
            // The caller's collection is replaced by a new one before the query, so earlier
            // contents are dropped even when the query finds nothing.
            items = new GCollectionGOrderItem();
            return GGDta.FindAll(items, "OrderItemID", "SELECT * FROM OrderItem WHERE Order_InternalRef = @p0 ORDER BY OrderItemID", InternalRef.Value);
        }

        public bool GetAllAttributes(ref GGenericCollection<GOrderAttribute> attributes)
        {
            attributes = new GGenericCollection<GOrderAttribute>();
            // There is no ORDER BY here, so attributes come in whatever order the database returns
            // them.
            return GGDta.FindAll(attributes, "AKey", "SELECT * FROM OrderAttribute WHERE Order_InternalRef = @p0", InternalRef.Value);
        }
    }

    /// <summary>
    /// Unlike GOrderItemAttribute, this class also carries a Type.
    /// </summary>
    public class GOrderAttribute
    {
        public GBString AKey = new GBString();
        public GBString StringValue = new GBString();
        public EAttributeType Type;
    }

    public class GOrderItemAttribute
    {
        public GBString AKey = new GBString();
        public GBString StringValue = new GBString();
    }

    public class GCollectionGOrderItem : GGenericCollection<GOrderItem>
    {
    }

    /// <summary>
    /// A line of an internet order: a product for a contact, its price and quantity.
    /// </summary>
    public class GOrderItem
    {
        /// <summary>
        /// A line of its own, or the main line grouping the tickets of several lines.
        /// </summary>
        public enum OrderItemTypeEnum
        {
            OrderItem = 0,
            MainOrderItem = 1,
        }

        public GBString Order_InternalRef = new GBString();
        public GBString OrderItemID = new GBString();

        /// <summary>
        /// "0" for a main item, else the OrderItemID of its main item.
        /// </summary>
        public GBString MainOrderItemID = new GBString("0");
        public GBString Contact_CompanyCode = new GBString();
        public GBString Contact_ContactID = new GBString();
        public GBString ProductID = new GBString();
        public GBString ConsumerCategoryID = new GBString();
        public GBString PriceCategoryID = new GBString();
        public GBDate ValidityStartDate = new GBDate();
        public GBDouble TicketPrice = new GBDouble();
        public int Quantity;
        public int CanceledQuantity;
        public GBString CurrencyCode = new GBString();
        public GBBoolean IsDepotTicket = new GBBoolean();
        public EOperationType OperationType;
        public EOrderType OrderType;
        public OrderItemTypeEnum OrderItemType;
        public EIntegrationStatus IntegrationStatus;
        public GBString ReservationNumber = new GBString();
        public int ErrorCode;
        public GBString ErrorMessage = new GBString();

        public bool GetAllTicketItems(ref GGenericCollection<GTicketItem> tickets)
        {
            tickets = new GGenericCollection<GTicketItem>();
            // Tickets are ordered by TicketNumber first, and TicketItemID only breaks ties.
            return GGDta.FindAll(tickets, "TicketItemID", "SELECT * FROM TicketItem WHERE Order_InternalRef = @p0 AND OrderItemID = @p1 ORDER BY TicketNumber, TicketItemID", Order_InternalRef.Value, OrderItemID.Value);
        }

        public bool GetAllAttributes(ref GGenericCollection<GOrderItemAttribute> attributes)
        {
            attributes = new GGenericCollection<GOrderItemAttribute>();
            return GGDta.FindAll(attributes, "AKey", "SELECT * FROM OrderItemAttribute WHERE Order_InternalRef = @p0 AND OrderItemID = @p1", Order_InternalRef.Value, OrderItemID.Value);
        }

        public bool UpdateIntegrationStatus(bool commit)
        {
            // Writes only the three status columns, keyed by the order and item ids, so other
            // fields changed in memory stay unsaved.
            return GMDBMapper.Update(GGDta.DB, this, "OrderItem", new[] { "Order_InternalRef", "OrderItemID" }, new[] { "IntegrationStatus", "ErrorCode", "ErrorMessage" });
        }

        /// <summary>
        /// A copy of the fields (the strings copied, not shared).
        /// </summary>
        public GOrderItem Clone()
        {
            // MemberwiseClone copies the int and enum fields by value but leaves the GB wrapper
            // fields pointing at the original objects; the loop below replaces those.
            GOrderItem c = (GOrderItem)MemberwiseClone();
            // GetFields() returns the public fields, which here are all of them. A wrapper type
            // not handled below would stay shared between the copy and the original.
            foreach (System.Reflection.FieldInfo f in typeof(GOrderItem).GetFields())
            {
                object v = f.GetValue(this);
                // For example, after cloning, setting the copy's ErrorMessage.Value leaves the
                // original's message unchanged.
                if (v is GBString) f.SetValue(c, new GBString(((GBString)v).Value));
                else if (v is GBDate) f.SetValue(c, new GBDate(((GBDate)v).Value));
                else if (v is GBBoolean) f.SetValue(c, new GBBoolean(((GBBoolean)v).Value));
                else if (v is GBDouble) f.SetValue(c, new GBDouble { Value = ((GBDouble)v).Value });
            }
            return c;
        }
    }

    /// <summary>
    /// One ticket of an order item, with the keycard or person it is for.
    /// </summary>
    public class GTicketItem
    {
        public GBString Order_InternalRef = new GBString();
        public GBString OrderItemID = new GBString();
        public GBString TicketItemID = new GBString();
        public GBString Contact_CompanyCode = new GBString();
        public GBString Contact_ContactID = new GBString();
        public int TicketNumber;
        public GBString Identification = new GBString();
        public EIdentificationType IdentificationType;
        public GBBoolean IsCanceled = new GBBoolean();
        public EIntegrationStatus IntegrationStatus;
        public GBString ReservationNumber = new GBString();
        public GBString ACReservationNumber = new GBString();
        public GBString PermissionSerialNumber = new GBString();
        public GBString ACPermissionSerialNumber = new GBString();
        public int ErrorCode;
        public GBString ErrorMessage = new GBString();

        /// <summary>
        /// True when no data carrier is attached to the ticket.
        /// </summary>
        public bool IsBookingWithoutDataCarrier
        {
            // Only EIdentificationType.None counts; any other type, whatever Identification holds,
            // means a data carrier is attached.
            get { return IdentificationType == EIdentificationType.None; }
        }

        public bool Update(bool commit)
        {
            // The row is keyed by Order_InternalRef and TicketItemID. OrderItemID is among the
            // written columns, so saving a ticket item can move it to another item of the same
            // order.
            return GMDBMapper.Update(GGDta.DB, this, "TicketItem", new[] { "Order_InternalRef", "TicketItemID" },
                new[] { "OrderItemID", "Contact_CompanyCode", "Contact_ContactID", "TicketNumber", "Identification", "IdentificationType", "IsCanceled", "IntegrationStatus",
                        "ReservationNumber", "ACReservationNumber", "PermissionSerialNumber", "ACPermissionSerialNumber", "ErrorCode", "ErrorMessage" });
        }
    }
}
