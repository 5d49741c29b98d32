// Stand-in for the back office's sales service (part 051's client): books the orders whose products
// Data/Sales.xml lists (the order, its items, package items and ticket items get server IDs and the order a
// confirmation number), answers them by ID, rolls them back and keeps their attributes and receipt images; books
// reservations (picked up by committing them, or canceled) and pending orders (committed, replaced or aborted), searches
// orders, reservations and ticket items, gives ticket item details and e-ticket identifications, sets contacts of items,
// adds, removes and replaces the identifications of ticket items.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using TorvoZo.Oss.OrderServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/sc/v16/services/DTASalesServiceInterfacePort", typeof(TorvozoSalesServiceInterface))]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public partial class SalesService : TorvozoSalesServiceInterface
    {
        private const string HeaderNamespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader";

        private readonly XDocument _data = BackOfficeHost.LoadData("Sales.xml");
        private readonly Dictionary<string, Order> _orders = new Dictionary<string, Order>();
        private readonly Dictionary<string, byte[]> _receiptImages = new Dictionary<string, byte[]>();
        private readonly HashSet<string> _pending = new HashSet<string>();
        private readonly HashSet<string> _replaced = new HashSet<string>();
        private int _confirmationNumber;

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            return new GetVersionResponse1(new GetVersionResponse());
        }

        public CreateOrderResponse1 CreateOrder(CreateOrderRequest1 request)
        {
            Authenticate();
            return new CreateOrderResponse1(Book(request.CreateOrderRequest.Order));
        }

        public PersistOrderResponse1 PersistOrder(PersistOrderRequest1 request)
        {
            Authenticate();
            PersistOrderRequest persist = request.PersistOrderRequest;
            if (String.IsNullOrEmpty(persist.ShiftId) || String.IsNullOrEmpty(persist.ShiftTransactionId))
                throw Business("ShiftTransactionMissing", "An order paid in a shift needs the shift and its transaction");
            persist.Order.ShiftId = persist.ShiftId;
            CreateOrderResponse booked = Book(persist.Order);
            return new PersistOrderResponse1(new PersistOrderResponse
            {
                OrderId = booked.OrderId,
                ConfirmationNumber = booked.ConfirmationNumber,
                AsynchronousExecutionToken = booked.AsynchronousExecutionToken,
                OrderElements = booked.OrderElements
            });
        }

        public GetOrderResponse1 GetOrder(GetOrderRequest1 request)
        {
            Authenticate();
            return new GetOrderResponse1(new GetOrderResponse { Order = Find(request.GetOrderRequest.OrderId) });
        }

        public RollbackOrderResponse1 RollbackOrder(RollbackOrderRequest1 request)
        {
            Authenticate();
            return new RollbackOrderResponse1(new RollbackOrderResponse { Success = _orders.Remove(request.RollbackOrderRequest.OrderId ?? "") });
        }

        public UpdateOrderAttributesResponse1 UpdateOrderAttributes(UpdateOrderAttributesRequest1 request)
        {
            Authenticate();
            Find(request.UpdateOrderAttributesRequest.OrderId).Attributes = request.UpdateOrderAttributesRequest.Attributes;
            return new UpdateOrderAttributesResponse1(new UpdateOrderAttributesResponse());
        }

        public SaveReceiptImageToOrderResponse1 SaveReceiptImageToOrder(SaveReceiptImageToOrderRequest1 request)
        {
            Authenticate();
            Order order = Find(request.SaveReceiptImageToOrderRequest.OrderId);
            _receiptImages[order.Id] = request.SaveReceiptImageToOrderRequest.ReceiptImage;
            return new SaveReceiptImageToOrderResponse1(new SaveReceiptImageToOrderResponse());
        }

        /// <summary>Books an order as a reservation: its items stay reserved until it is picked up (committed) or canceled.</summary>
        public CreateReservedOrderResponse1 CreateReservedOrder(CreateReservedOrderRequest1 request)
        {
            Authenticate();
            Order order = request.CreateReservedOrderRequest.Order;
            CreateOrderResponse booked = Book(order);
            order.IsCreatedAsReservation = true;
            order.IsCreatedAsReservationSpecified = true;
            SetSalesStatus(order.OrderItems, SalesStatusEnum.Reserved);
            return new CreateReservedOrderResponse1(new CreateReservedOrderResponse
            {
                OrderId = booked.OrderId,
                ConfirmationNumber = booked.ConfirmationNumber,
                AsynchronousExecutionToken = booked.AsynchronousExecutionToken,
                OrderElements = booked.OrderElements
            });
        }

        /// <summary>Picks a reservation up: its reserved items become booked.</summary>
        public CommitReservedOrderResponse1 CommitReservedOrder(CommitReservedOrderRequest1 request)
        {
            Authenticate();
            Order order = FindReserved(request.CommitReservedOrderRequest.OrderId);
            SetSalesStatus(order.OrderItems, SalesStatusEnum.Booked);
            return new CommitReservedOrderResponse1(new CommitReservedOrderResponse { OrderId = order.Id });
        }

        /// <summary>Cancels a reservation not picked up: its items become canceled; answers the cancelation's ID.</summary>
        public CancelReservedOrderResponse1 CancelReservedOrder(CancelReservedOrderRequest1 request)
        {
            Authenticate();
            Order order = FindReserved(request.CancelReservedOrderRequest.OrderId);
            SetSalesStatus(order.OrderItems, SalesStatusEnum.Canceled);
            return new CancelReservedOrderResponse1(new CancelReservedOrderResponse { OrderId = Guid.NewGuid().ToString() });
        }

        public GetOrdersResponse1 GetOrders(GetOrdersRequest1 request)
        {
            Authenticate();
            OrderSearchCriteriaExt criteria = request.GetOrdersRequest.OrderSearchCriteria;
            int total;
            Order[] page = Search(_orders.Values.Where(o => criteria == null
                || (!criteria.RestrictToReservations || o.IsCreatedAsReservation) && (!criteria.RestrictToNormalOrders || !o.IsCreatedAsReservation)), criteria, out total);
            return new GetOrdersResponse1(new GetOrdersResponse { Orders = page, TotalNumberOfEntries = total });
        }

        /// <summary>The matching orders without the attributes of the order and its items.</summary>
        public GetOrdersCompressedResponse1 GetOrdersCompressed(GetOrdersCompressedRequest1 request)
        {
            Authenticate();
            int total;
            Order[] page = Search(_orders.Values, request.GetOrdersCompressedRequest.OrderSearchCriteria, out total);
            var serializer = new XmlSerializer(typeof(Order));
            var compressed = new List<Order>();
            foreach (Order order in page)
            {
                var xml = new StringWriter();
                serializer.Serialize(xml, order);
                var copy = (Order)serializer.Deserialize(new StringReader(xml.ToString()));
                copy.Attributes = null;
                foreach (OrderItem item in AllItems(copy.OrderItems))
                    item.Attributes = null;
                compressed.Add(copy);
            }
            return new GetOrdersCompressedResponse1(new GetOrdersCompressedResponse { Orders = compressed.ToArray(), TotalNumberOfEntries = total });
        }

        /// <summary>The reservations not picked up or canceled yet that match the criteria.</summary>
        public GetReservedOrdersResponse1 GetReservedOrders(GetReservedOrdersRequest1 request)
        {
            Authenticate();
            int total;
            Order[] page = Search(_orders.Values.Where(o => o.IsCreatedAsReservation && AllItems(o.OrderItems).Any(i => i.SalesStatus == SalesStatusEnum.Reserved)),
                request.GetReservedOrdersRequest.OrderSearchCriteria, out total);
            return new GetReservedOrdersResponse1(new GetReservedOrdersResponse { Orders = page, TotalNumberOfEntries = total });
        }

        public UpdateContactOfOrderItemResponse1 UpdateContactOfOrderItem(UpdateContactOfOrderItemRequest1 request)
        {
            Authenticate();
            UpdateContactOfOrderItemRequest update = request.UpdateContactOfOrderItemRequest;
            OrderItem item = _orders.Values.SelectMany(o => AllItems(o.OrderItems)).FirstOrDefault(i => i.Id == update.OrderItemId);
            if (item == null)
                throw InvalidId("Unknown order item " + update.OrderItemId);
            item.ContactId = update.ContactId;
            return new UpdateContactOfOrderItemResponse1(new UpdateContactOfOrderItemResponse());
        }

        public UpdateContactOfTicketItemResponse1 UpdateContactOfTicketItem(UpdateContactOfTicketItemRequest1 request)
        {
            Authenticate();
            UpdateContactOfTicketItemRequest update = request.UpdateContactOfTicketItemRequest;
            TicketItem ticketItem = FindTicketItem(update.TicketItemId);
            ticketItem.ContactId = update.ContactId;
            return new UpdateContactOfTicketItemResponse1(new UpdateContactOfTicketItemResponse());
        }

        /// <summary>Books an order as pending: its items stay pending until it is committed, replaced or aborted.</summary>
        public CreatePendingOrderResponse1 CreatePendingOrder(CreatePendingOrderRequest1 request)
        {
            Authenticate();
            CreateOrderResponse booked = BookPending(request.CreatePendingOrderRequest.Order);
            return new CreatePendingOrderResponse1(new CreatePendingOrderResponse
            {
                OrderId = booked.OrderId,
                ConfirmationNumber = booked.ConfirmationNumber,
                AsynchronousExecutionToken = booked.AsynchronousExecutionToken,
                OrderElements = booked.OrderElements
            });
        }

        public CommitPendingOrderResponse1 CommitPendingOrder(CommitPendingOrderRequest1 request)
        {
            Authenticate();
            Order order = FindPending(request.CommitPendingOrderRequest.OrderId);
            SetSalesStatus(order.OrderItems, SalesStatusEnum.Booked);
            return new CommitPendingOrderResponse1(new CommitPendingOrderResponse
            {
                OrderId = order.Id,
                ConfirmationNumber = order.ConfirmationNumber,
                AsynchronousExecutionToken = new AsynchronousExecutionToken { ExecutionId = Guid.NewGuid().ToString() }
            });
        }

        /// <summary>Cancels the pending order and books the replacement as pending.</summary>
        public ReplacePendingOrderResponse1 ReplacePendingOrder(ReplacePendingOrderRequest1 request)
        {
            Authenticate();
            Order pending = FindPending(request.ReplacePendingOrderRequest.PendingOrderId);
            CreateOrderResponse booked = BookPending(request.ReplacePendingOrderRequest.Order);
            SetSalesStatus(pending.OrderItems, SalesStatusEnum.Canceled);
            return new ReplacePendingOrderResponse1(new ReplacePendingOrderResponse
            {
                OrderId = booked.OrderId,
                ConfirmationNumber = booked.ConfirmationNumber,
                AsynchronousExecutionToken = booked.AsynchronousExecutionToken,
                OrderElements = booked.OrderElements
            });
        }

        /// <summary>Cancels the pending order; answers the permission its production had created, if any.</summary>
        public AbortProductionOfPendingOrderResponse1 AbortProductionOfPendingOrder(AbortProductionOfPendingOrderRequest1 request)
        {
            Authenticate();
            Order order = FindPending(request.AbortProductionOfPendingOrderRequest.OrderId);
            SetSalesStatus(order.OrderItems, SalesStatusEnum.Canceled);
            TicketItem produced = TicketItems(order).FirstOrDefault(t => !String.IsNullOrEmpty(t.PermissionId));
            return new AbortProductionOfPendingOrderResponse1(new AbortProductionOfPendingOrderResponse { PermissionId = produced?.PermissionId });
        }

        public AddTicketItemIdentificationResponse1 AddTicketItemIdentification(AddTicketItemIdentificationRequest1 request)
        {
            Authenticate();
            AddTicketItemIdentificationRequest add = request.AddTicketItemIdentificationRequest;
            TicketItem ticketItem = FindTicketItem(add.TicketItemId);
            ticketItem.Identifications = (ticketItem.Identifications ?? new Identification[0]).Concat(new[] { add.Identification }).ToArray();
            return new AddTicketItemIdentificationResponse1(new AddTicketItemIdentificationResponse { TicketItemId = ticketItem.Id });
        }

        public RemoveTicketItemIdentificationResponse1 RemoveTicketItemIdentification(RemoveTicketItemIdentificationRequest1 request)
        {
            Authenticate();
            RemoveTicketItemIdentificationRequest remove = request.RemoveTicketItemIdentificationRequest;
            TicketItem ticketItem = FindTicketItem(remove.TicketItemId);
            Identification held = (ticketItem.Identifications ?? new Identification[0]).FirstOrDefault(i => SameIdentification(i, remove.Identification));
            if (held == null)
                throw Business("IdentificationNotFound", "Ticket item " + ticketItem.Id + " does not hold the identification");
            ticketItem.Identifications = ticketItem.Identifications.Where(i => i != held).ToArray();
            return new RemoveTicketItemIdentificationResponse1(new RemoveTicketItemIdentificationResponse { TicketItemId = ticketItem.Id });
        }

        /// <summary>The ticket item (by ID, or coded: by its permission's serial number) gets the new identification in
        /// place of the old one (and the new permission serial number, if given).</summary>
        public ReplaceTicketItemIdentificationResponse1 ReplaceTicketItemIdentification(ReplaceTicketItemIdentificationRequest1 request)
        {
            Authenticate();
            ReplaceTicketItemIdentificationRequest replace = request.ReplaceTicketItemIdentificationRequest;
            Order order = _orders.Values.FirstOrDefault(o => TicketItems(o).Any(t => replace.TicketItemId != null ? t.Id == replace.TicketItemId
                : t.PermissionSerialNumber != null && t.PermissionSerialNumber == replace.OldPermissionSerialNumber));
            if (order == null)
                throw InvalidId("Unknown ticket item " + (replace.TicketItemId ?? replace.OldPermissionSerialNumber));
            TicketItem ticketItem = TicketItems(order).First(t => replace.TicketItemId != null ? t.Id == replace.TicketItemId : t.PermissionSerialNumber == replace.OldPermissionSerialNumber);
            ticketItem.Identifications = (ticketItem.Identifications ?? new Identification[0])
                .Where(i => replace.OldIdentification == null || !SameIdentification(i, replace.OldIdentification))
                .Concat(new[] { replace.NewIdentification }).ToArray();
            if (!String.IsNullOrEmpty(replace.NewPermissionSerialNumber))
                ticketItem.PermissionSerialNumber = replace.NewPermissionSerialNumber;
            _replaced.Add(ticketItem.Id);
            return new ReplaceTicketItemIdentificationResponse1(new ReplaceTicketItemIdentificationResponse
            {
                OrderId = order.Id,
                AsynchronousExecutionToken = new AsynchronousExecutionToken { ExecutionId = Guid.NewGuid().ToString() }
            });
        }

        /// <summary>The ticket items matching the ticket item ID, permission ID or serial number and the order date range.</summary>
        public SearchTicketItemResponse1 SearchTicketItem(SearchTicketItemRequest1 request)
        {
            Authenticate();
            SearchTicketItemRequest search = request.SearchTicketItemRequest;
            var found = new List<TicketItemSearchResult>();
            foreach (Order order in _orders.Values.Where(o => (!search.FromDateSpecified || o.Date >= search.FromDate) && (!search.UntilDateSpecified || o.Date <= search.UntilDate)))
            {
                foreach (TicketOrderItem item in AllItems(order.OrderItems).OfType<TicketOrderItem>())
                {
                    foreach (TicketItem ticketItem in (item.TicketItems ?? new TicketItem[0]).Where(t =>
                        (search.TicketItemId == null || t.Id == search.TicketItemId) && (search.PermissionId == null || t.PermissionId == search.PermissionId)
                        && (search.PermissionSerialNumber == null || t.PermissionSerialNumber == search.PermissionSerialNumber)))
                    {
                        found.Add(new TicketItemSearchResult
                        {
                            Id = ticketItem.Id,
                            ContractorId = ContractorId(),
                            OrderId = order.Id,
                            OrderStatus = item.SalesStatus,
                            TicketItemStatus = item.SalesStatus,
                            TicketItemStatusSpecified = true,
                            PermissionId = ticketItem.PermissionId,
                            PermissionSerialNumber = ticketItem.PermissionSerialNumber,
                            PermissionStatus = ticketItem.PermissionStatus,
                            PermissionStartDate = item.ValidFrom,
                            PermissionStartDateSpecified = true,
                            IdentificationStatus = IdentificationStatus(ticketItem),
                            Identifications = ticketItem.Identifications,
                            CancellationAllowed = item.SalesStatus == SalesStatusEnum.Booked,
                            RenewalAllowed = false
                        });
                    }
                }
            }
            return new SearchTicketItemResponse1(new SearchTicketItemResponse { TicketItemSearchResultList = found.ToArray() });
        }

        public GetTicketItemDetailsResponse1 GetTicketItemDetails(GetTicketItemDetailsRequest1 request)
        {
            AuthenticationHeader header = Authenticate();
            string ticketItemId = request.GetTicketItemDetailsRequest.TicketItemId;
            foreach (Order order in _orders.Values)
            {
                foreach (TicketOrderItem item in AllItems(order.OrderItems).OfType<TicketOrderItem>())
                {
                    TicketItem ticketItem = (item.TicketItems ?? new TicketItem[0]).FirstOrDefault(t => t.Id == ticketItemId);
                    if (ticketItem == null)
                        continue;
                    return new GetTicketItemDetailsResponse1(new GetTicketItemDetailsResponse
                    {
                        TicketItemDetails = new TicketItemDetails
                        {
                            Id = ticketItem.Id,
                            Seller = order.Seller ?? new Seller { UserName = BackOfficeHost.UserNameOf(header.UserName) },
                            ContractorId = ContractorId(),
                            ProductId = item.ProductId,
                            ProductName = ProductName(item.ProductId),
                            OrderId = order.Id,
                            OrderDate = order.Date,
                            OrderIsCreatedAsReservation = order.IsCreatedAsReservation,
                            OrderItemId = item.Id,
                            OrderItemType = item.OrderType,
                            OrderStatus = item.SalesStatus,
                            TicketItemStatus = item.SalesStatus,
                            PermissionId = ticketItem.PermissionId,
                            PermissionSerialNumber = ticketItem.PermissionSerialNumber,
                            PermissionStatus = ticketItem.PermissionStatus,
                            PermissionStartDate = item.ValidFrom,
                            IdentificationStatus = IdentificationStatus(ticketItem),
                            Identifications = ticketItem.Identifications,
                            UnitPrice = item.UnitPrice,
                            CancellationAllowed = item.SalesStatus == SalesStatusEnum.Booked,
                            RenewalAllowed = false
                        }
                    });
                }
            }
            throw InvalidId("Unknown ticket item " + ticketItemId);
        }

        /// <summary>The e-ticket identifications the order's ticket items hold.</summary>
        public GetETicketInfosResponse GetETicketInfos(GetETicketInfosRequest1 request)
        {
            Authenticate();
            Order order = Find(request.GetETicketInfosRequest.OrderId);
            return new GetETicketInfosResponse(TicketItems(order).SelectMany(t => t.Identifications ?? new Identification[0]).OfType<ETicketAbleIdentification>().ToArray());
        }

        private CreateOrderResponse BookPending(Order order)
        {
            CreateOrderResponse booked = Book(order);
            SetSalesStatus(order.OrderItems, SalesStatusEnum.Pending);
            _pending.Add(order.Id);
            return booked;
        }

        private Order FindPending(string orderId)
        {
            Order order = Find(orderId);
            if (!_pending.Contains(order.Id) || !AllItems(order.OrderItems).Any(i => i.SalesStatus == SalesStatusEnum.Pending))
                throw Business("NotPending", "Order " + orderId + " is no pending order");
            return order;
        }

        private static IEnumerable<TicketItem> TicketItems(Order order)
        {
            return AllItems(order.OrderItems).OfType<TicketOrderItem>().SelectMany(i => i.TicketItems ?? new TicketItem[0]);
        }

        private IdentificationStatusEnum IdentificationStatus(TicketItem ticketItem)
        {
            return _replaced.Contains(ticketItem.Id) ? IdentificationStatusEnum.Replaced : IdentificationStatusEnum.Original;
        }

        /// <summary>Identifications are the same when they serialize alike.</summary>
        private static bool SameIdentification(Identification a, Identification b)
        {
            var serializer = new XmlSerializer(typeof(Identification));
            var xa = new StringWriter();
            var xb = new StringWriter();
            serializer.Serialize(xa, a);
            serializer.Serialize(xb, b);
            return xa.ToString() == xb.ToString();
        }

        private string ContractorId()
        {
            return (string)_data.Root.Element("Contractor").Attribute("id");
        }

        private string ProductName(string productId)
        {
            return (string)_data.Root.Elements("Product").FirstOrDefault(p => String.Equals((string)p.Attribute("id"), productId, StringComparison.OrdinalIgnoreCase))?.Attribute("name");
        }

        /// <summary>The orders matching the criteria (confirmation number, contact, order IDs, products, sales status,
        /// date range), ordered by date, one page as the paging asks; <paramref name="total"/> counts all matches.</summary>
        private static Order[] Search(IEnumerable<Order> orders, OrderSearchCriteria criteria, out int total)
        {
            List<Order> found = orders.Where(o => Matches(o, criteria)).OrderBy(o => o.Date).ToList();
            total = found.Count;
            OrderPagingRequest paging = criteria?.PagingRequest;
            if (paging == null || paging.BlockSize <= 0)
                return found.ToArray();
            return found.Skip(paging.FirstRow).Take(paging.BlockSize).ToArray();
        }

        private static bool Matches(Order order, OrderSearchCriteria criteria)
        {
            if (criteria == null)
                return true;
            List<OrderItem> items = AllItems(order.OrderItems).ToList();
            if (!String.IsNullOrEmpty(criteria.ConfirmationNumber) && criteria.ConfirmationNumber != order.ConfirmationNumber)
                return false;
            if (!String.IsNullOrEmpty(criteria.ContactId) && criteria.ContactId != order.ContactId && items.All(i => i.ContactId != criteria.ContactId))
                return false;
            if (criteria.OrderIds != null && criteria.OrderIds.Length > 0 && !criteria.OrderIds.Contains(order.Id))
                return false;
            if (criteria.ProductId != null && criteria.ProductId.Length > 0 && !items.Any(i => criteria.ProductId.Contains(i.ProductId)))
                return false;
            if (criteria.SalesStatus != null && criteria.SalesStatus.Length > 0 && !items.Any(i => criteria.SalesStatus.Contains(i.SalesStatus)))
                return false;
            if (criteria.StartDateSpecified && order.Date < criteria.StartDate || criteria.EndDateSpecified && order.Date > criteria.EndDate)
                return false;
            string identificator = criteria.IdentificationSearchCriteria?.AllIdentificators;
            if (!String.IsNullOrEmpty(identificator) && !items.OfType<TicketOrderItem>().SelectMany(i => i.TicketItems ?? new TicketItem[0])
                    .SelectMany(t => t.Identifications ?? new Identification[0]).Any(i => Identificator(i) == identificator))
                return false;
            return true;
        }

        private static IEnumerable<OrderItem> AllItems(IEnumerable<OrderItem> orderItems)
        {
            foreach (OrderItem item in orderItems ?? new OrderItem[0])
            {
                yield return item;
                foreach (OrderItem sub in AllItems(item.OrderItems).Concat(AllItems((item as PackageOrderItem)?.PackageOrderSubItems)))
                    yield return sub;
            }
        }

        private static void SetSalesStatus(IEnumerable<OrderItem> orderItems, SalesStatusEnum status)
        {
            foreach (OrderItem item in AllItems(orderItems))
            {
                item.SalesStatus = status;
                item.SalesStatusSpecified = true;
            }
        }

        private Order FindReserved(string orderId)
        {
            Order order = Find(orderId);
            if (!order.IsCreatedAsReservation || !AllItems(order.OrderItems).Any(i => i.SalesStatus == SalesStatusEnum.Reserved))
                throw Business("NotReserved", "Order " + orderId + " is no open reservation");
            return order;
        }

        private TicketItem FindTicketItem(string ticketItemId)
        {
            TicketItem ticketItem = _orders.Values.SelectMany(o => AllItems(o.OrderItems)).OfType<TicketOrderItem>()
                .SelectMany(i => i.TicketItems ?? new TicketItem[0]).FirstOrDefault(t => t.Id == ticketItemId);
            if (ticketItem == null)
                throw InvalidId("Unknown ticket item " + ticketItemId);
            return ticketItem;
        }

        private static FaultException<InvalidIdException> InvalidId(string message)
        {
            return new FaultException<InvalidIdException>(new InvalidIdException { errorNumber = "InvalidId", errorMessage = message }, new FaultReason(message));
        }

        /// <summary>Books an order: it and every element in it get server IDs, listed as order elements.</summary>
        private CreateOrderResponse Book(Order order)
        {
            if (order.OrderItems == null || order.OrderItems.Length == 0)
                throw Business("EmptyOrder", "An order needs order items");
            order.Id = Guid.NewGuid().ToString();
            order.ConfirmationNumber = "C" + (++_confirmationNumber).ToString("D6");
            var elements = new List<OrderElement>();
            BookItems(order.OrderItems, order.Id, elements);
            _orders.Add(order.Id, order);
            return new CreateOrderResponse
            {
                OrderId = order.Id,
                ConfirmationNumber = order.ConfirmationNumber,
                AsynchronousExecutionToken = new AsynchronousExecutionToken { ExecutionId = Guid.NewGuid().ToString() },
                OrderElements = elements.ToArray()
            };
        }

        private void BookItems(OrderItem[] orderItems, string parentId, List<OrderElement> elements)
        {
            foreach (OrderItem item in orderItems ?? new OrderItem[0])
            {
                if (!_data.Root.Elements("Product").Any(p => String.Equals((string)p.Attribute("id"), item.ProductId, StringComparison.OrdinalIgnoreCase)))
                    throw Business("UnknownProduct", "Unknown product " + item.ProductId);
                item.Id = Guid.NewGuid().ToString();
                var ticketOrderItem = item as TicketOrderItem;
                var packageOrderItem = item as PackageOrderItem;
                elements.Add(Element(item.Id, parentId, item.SortOrderSpecified ? item.SortOrder : (short?)null,
                    ticketOrderItem != null ? OrderElementTypeEnum.TicketOrderItem : packageOrderItem != null ? OrderElementTypeEnum.PackageOrderItem : OrderElementTypeEnum.OrderItem));
                BookItems(item.OrderItems, item.Id, elements);
                if (packageOrderItem != null)
                    BookItems(packageOrderItem.PackageOrderSubItems, item.Id, elements);
                foreach (TicketItem ticketItem in ticketOrderItem?.TicketItems ?? new TicketItem[0])
                {
                    ticketItem.Id = Guid.NewGuid().ToString();
                    elements.Add(Element(ticketItem.Id, item.Id, ticketItem.SortOrderSpecified ? ticketItem.SortOrder : (short?)null, OrderElementTypeEnum.TicketItem));
                }
            }
        }

        private static OrderElement Element(string id, string parentId, short? sortOrder, OrderElementTypeEnum type)
        {
            return new OrderElement { Id = id, ParentId = parentId, SortOrder = sortOrder ?? 0, SortOrderSpecified = sortOrder.HasValue, ElementType = type };
        }

        private Order Find(string orderId)
        {
            Order order;
            if (orderId == null || !_orders.TryGetValue(orderId, out order))
                throw new FaultException<InvalidIdException>(new InvalidIdException { errorNumber = "InvalidId", errorMessage = "Unknown order " + orderId }, new FaultReason("Unknown order " + orderId));
            return order;
        }

        /// <summary>Every call must come from a user the back office knows.</summary>
        private AuthenticationHeader Authenticate()
        {
            AuthenticationHeader header = BackOfficeHost.Header<AuthenticationHeader>("AuthenticationHeader", HeaderNamespace);
            if (header == null || !_data.Root.Elements("User").Any(u => (string)u.Attribute("name") == BackOfficeHost.UserNameOf(header.UserName)))
                throw Business("401", "Unknown user " + header?.UserName);
            return header;
        }

        private static FaultException<BusinessException> Business(string number, string message)
        {
            return new FaultException<BusinessException>(new BusinessException { errorNumber = number, errorMessage = message }, new FaultReason(message));
        }

        /// <summary>
        /// Every operation that calls this fails with a NotOffered business fault, whatever its
        /// request, where the sales service this class imitates carries that operation out; a
        /// caller that relies on such an operation cannot be exercised against this class.
        /// </summary>
        private static Exception NotOffered()
        {
            return new FaultException<BusinessException>(new BusinessException { errorNumber = "NotOffered", errorMessage = "The back-office stand-in does not offer this operation" },
                new FaultReason("The back-office stand-in does not offer this operation"));
        }
    }

    public partial class SalesService
    {
        public Task<UpdateContactOfOrderItemResponse1> UpdateContactOfOrderItemAsync(UpdateContactOfOrderItemRequest1 request)
        {
            return Task.FromResult(UpdateContactOfOrderItem(request));
        }

        public Task<AddContactToShiftTransactionResponse1> AddContactToShiftTransactionAsync(AddContactToShiftTransactionRequest1 request)
        {
            return Task.FromResult(AddContactToShiftTransaction(request));
        }

        public Task<UpdateContactOfTicketItemResponse1> UpdateContactOfTicketItemAsync(UpdateContactOfTicketItemRequest1 request)
        {
            return Task.FromResult(UpdateContactOfTicketItem(request));
        }

        public Task<CheckDataCarrierReturnResponse1> CheckDataCarrierReturnAsync(CheckDataCarrierReturnRequest1 request)
        {
            return Task.FromResult(CheckDataCarrierReturn(request));
        }

        public ReturnDataCarriersResponse1 ReturnDataCarriers(ReturnDataCarriersRequest1 request)
        {
            throw NotOffered();
        }

        public Task<ReturnDataCarriersResponse1> ReturnDataCarriersAsync(ReturnDataCarriersRequest1 request)
        {
            return Task.FromResult(ReturnDataCarriers(request));
        }

        public ReturnCheckedDataCarriersResponse1 ReturnCheckedDataCarriers(ReturnCheckedDataCarriersRequest1 request)
        {
            throw NotOffered();
        }

        public Task<ReturnCheckedDataCarriersResponse1> ReturnCheckedDataCarriersAsync(ReturnCheckedDataCarriersRequest1 request)
        {
            return Task.FromResult(ReturnCheckedDataCarriers(request));
        }

        public Task<CreateOrderResponse1> CreateOrderAsync(CreateOrderRequest1 request)
        {
            return Task.FromResult(CreateOrder(request));
        }

        public Task<GetOrdersResponse1> GetOrdersAsync(GetOrdersRequest1 request)
        {
            return Task.FromResult(GetOrders(request));
        }

        public Task<GetReservedOrdersResponse1> GetReservedOrdersAsync(GetReservedOrdersRequest1 request)
        {
            return Task.FromResult(GetReservedOrders(request));
        }

        public Task<GetOrdersCompressedResponse1> GetOrdersCompressedAsync(GetOrdersCompressedRequest1 request)
        {
            return Task.FromResult(GetOrdersCompressed(request));
        }

        public GetOrdersPagedResponse1 GetOrdersPaged(GetOrdersPagedRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetOrdersPagedResponse1> GetOrdersPagedAsync(GetOrdersPagedRequest1 request)
        {
            return Task.FromResult(GetOrdersPaged(request));
        }

        public GetReservedOrdersPagedResponse1 GetReservedOrdersPaged(GetReservedOrdersPagedRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetReservedOrdersPagedResponse1> GetReservedOrdersPagedAsync(GetReservedOrdersPagedRequest1 request)
        {
            return Task.FromResult(GetReservedOrdersPaged(request));
        }

        public GetOrdersCompressedPagedResponse1 GetOrdersCompressedPaged(GetOrdersCompressedPagedRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetOrdersCompressedPagedResponse1> GetOrdersCompressedPagedAsync(GetOrdersCompressedPagedRequest1 request)
        {
            return Task.FromResult(GetOrdersCompressedPaged(request));
        }

        public GetTicketItemsByStatusChangeResponse1 GetTicketItemsByStatusChange(GetTicketItemsByStatusChangeRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetTicketItemsByStatusChangeResponse1> GetTicketItemsByStatusChangeAsync(GetTicketItemsByStatusChangeRequest1 request)
        {
            return Task.FromResult(GetTicketItemsByStatusChange(request));
        }

        public Task<SearchTicketItemResponse1> SearchTicketItemAsync(SearchTicketItemRequest1 request)
        {
            return Task.FromResult(SearchTicketItem(request));
        }

        public Task<GetTicketItemDetailsResponse1> GetTicketItemDetailsAsync(GetTicketItemDetailsRequest1 request)
        {
            return Task.FromResult(GetTicketItemDetails(request));
        }

        public GetTicketItemDetailsEnhancedResponse1 GetTicketItemDetailsEnhanced(GetTicketItemDetailsEnhancedRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetTicketItemDetailsEnhancedResponse1> GetTicketItemDetailsEnhancedAsync(GetTicketItemDetailsEnhancedRequest1 request)
        {
            return Task.FromResult(GetTicketItemDetailsEnhanced(request));
        }

        public Task<GetOrderResponse1> GetOrderAsync(GetOrderRequest1 request)
        {
            return Task.FromResult(GetOrder(request));
        }

        public Task<UpdateOrderAttributesResponse1> UpdateOrderAttributesAsync(UpdateOrderAttributesRequest1 request)
        {
            return Task.FromResult(UpdateOrderAttributes(request));
        }

        public UpdateOrderItemAttributesResponse1 UpdateOrderItemAttributes(UpdateOrderItemAttributesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<UpdateOrderItemAttributesResponse1> UpdateOrderItemAttributesAsync(UpdateOrderItemAttributesRequest1 request)
        {
            return Task.FromResult(UpdateOrderItemAttributes(request));
        }

        public UpdateTicketItemAttributesResponse1 UpdateTicketItemAttributes(UpdateTicketItemAttributesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<UpdateTicketItemAttributesResponse1> UpdateTicketItemAttributesAsync(UpdateTicketItemAttributesRequest1 request)
        {
            return Task.FromResult(UpdateTicketItemAttributes(request));
        }

        public CancelOrderResponse1 CancelOrder(CancelOrderRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CancelOrderResponse1> CancelOrderAsync(CancelOrderRequest1 request)
        {
            return Task.FromResult(CancelOrder(request));
        }

        public Task<RollbackOrderResponse1> RollbackOrderAsync(RollbackOrderRequest1 request)
        {
            return Task.FromResult(RollbackOrder(request));
        }

        public Task<DeleteConsumptionItemResponse1> DeleteConsumptionItemAsync(DeleteConsumptionItemRequest1 request)
        {
            return Task.FromResult(DeleteConsumptionItem(request));
        }

        public Task<CancelReservedOrderResponse1> CancelReservedOrderAsync(CancelReservedOrderRequest1 request)
        {
            return Task.FromResult(CancelReservedOrder(request));
        }

        public Task<CommitReservedOrderResponse1> CommitReservedOrderAsync(CommitReservedOrderRequest1 request)
        {
            return Task.FromResult(CommitReservedOrder(request));
        }

        public Task<CancelOrderItemResponse1> CancelOrderItemAsync(CancelOrderItemRequest1 request)
        {
            return Task.FromResult(CancelOrderItem(request));
        }

        public Task<CancelOrderItemsResponse1> CancelOrderItemsAsync(CancelOrderItemsRequest1 request)
        {
            return Task.FromResult(CancelOrderItems(request));
        }

        public Task<CancelTicketOrderItemsResponse1> CancelTicketOrderItemsAsync(CancelTicketOrderItemsRequest1 request)
        {
            return Task.FromResult(CancelTicketOrderItems(request));
        }

        public Task<CreateReservedOrderResponse1> CreateReservedOrderAsync(CreateReservedOrderRequest1 request)
        {
            return Task.FromResult(CreateReservedOrder(request));
        }

        public UpdateReservedOrderResponse1 UpdateReservedOrder(UpdateReservedOrderRequest1 request)
        {
            throw NotOffered();
        }

        public Task<UpdateReservedOrderResponse1> UpdateReservedOrderAsync(UpdateReservedOrderRequest1 request)
        {
            return Task.FromResult(UpdateReservedOrder(request));
        }

        public Task<ValidateIdentificationResponse1> ValidateIdentificationAsync(ValidateIdentificationRequest1 request)
        {
            return Task.FromResult(ValidateIdentification(request));
        }

        public Task<ValidateTorvozoIdentificationResponse1> ValidateTorvozoIdentificationAsync(ValidateTorvozoIdentificationRequest1 request)
        {
            return Task.FromResult(ValidateTorvozoIdentification(request));
        }

        public Task<BlockIdentificationResponse1> BlockIdentificationAsync(BlockIdentificationRequest1 request)
        {
            return Task.FromResult(BlockIdentification(request));
        }

        public Task<UnblockIdentificationResponse1> UnblockIdentificationAsync(UnblockIdentificationRequest1 request)
        {
            return Task.FromResult(UnblockIdentification(request));
        }

        public Task<GetIdentificationResponse1> GetIdentificationAsync(GetIdentificationRequest1 request)
        {
            return Task.FromResult(GetIdentification(request));
        }

        public Task<GetIdentificationsResponse1> GetIdentificationsAsync(GetIdentificationsRequest1 request)
        {
            return Task.FromResult(GetIdentifications(request));
        }

        public Task<GetIdentificationStatusResponse1> GetIdentificationStatusAsync(GetIdentificationStatusRequest1 request)
        {
            return Task.FromResult(GetIdentificationStatus(request));
        }

        public Task<GetAllIdentificationConsumptionPricesResponse1> GetAllIdentificationConsumptionPricesAsync(GetAllIdentificationConsumptionPricesRequest1 request)
        {
            return Task.FromResult(GetAllIdentificationConsumptionPrices(request));
        }

        public Task<DetermineAvailableContingentResponse1> DetermineAvailableContingentAsync(DetermineAvailableContingentRequest1 request)
        {
            return Task.FromResult(DetermineAvailableContingent(request));
        }

        public Task<ReplaceTicketItemIdentificationResponse1> ReplaceTicketItemIdentificationAsync(ReplaceTicketItemIdentificationRequest1 request)
        {
            return Task.FromResult(ReplaceTicketItemIdentification(request));
        }

        public Task<AddTicketItemIdentificationResponse1> AddTicketItemIdentificationAsync(AddTicketItemIdentificationRequest1 request)
        {
            return Task.FromResult(AddTicketItemIdentification(request));
        }

        public Task<RemoveTicketItemIdentificationResponse1> RemoveTicketItemIdentificationAsync(RemoveTicketItemIdentificationRequest1 request)
        {
            return Task.FromResult(RemoveTicketItemIdentification(request));
        }

        public CalculateOrderItemPriceResponse1 CalculateOrderItemPrice(CalculateOrderItemPriceRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CalculateOrderItemPriceResponse1> CalculateOrderItemPriceAsync(CalculateOrderItemPriceRequest1 request)
        {
            return Task.FromResult(CalculateOrderItemPrice(request));
        }

        public CalculateOrderPriceResponse1 CalculateOrderPrice(CalculateOrderPriceRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CalculateOrderPriceResponse1> CalculateOrderPriceAsync(CalculateOrderPriceRequest1 request)
        {
            return Task.FromResult(CalculateOrderPrice(request));
        }

        public Task<CreateSinglePermissionTicketResponse1> CreateSinglePermissionTicketAsync(CreateSinglePermissionTicketRequest1 request)
        {
            return Task.FromResult(CreateSinglePermissionTicket(request));
        }

        public Task<CalculateConsumptionPriceResponse1> CalculateConsumptionPriceAsync(CalculateConsumptionPriceRequest1 request)
        {
            return Task.FromResult(CalculateConsumptionPrice(request));
        }

        public Task<CreateConsumptionItemResponse1> CreateConsumptionItemAsync(CreateConsumptionItemRequest1 request)
        {
            return Task.FromResult(CreateConsumptionItem(request));
        }

        public Task<CalculateRefundAmountResponse1> CalculateRefundAmountAsync(CalculateRefundAmountRequest1 request)
        {
            return Task.FromResult(CalculateRefundAmount(request));
        }

        public Task<RefundTicketItemResponse1> RefundTicketItemAsync(RefundTicketItemRequest1 request)
        {
            return Task.FromResult(RefundTicketItem(request));
        }

        public Task<ReserveItemResponse1> ReserveItemAsync(ReserveItemRequest1 request)
        {
            return Task.FromResult(ReserveItem(request));
        }

        public Task<UnreserveItemResponse1> UnreserveItemAsync(UnreserveItemRequest1 request)
        {
            return Task.FromResult(UnreserveItem(request));
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request)
        {
            return Task.FromResult(GetVersion(request));
        }

        public GetDynamicPricingRuleResponse1 GetDynamicPricingRule(GetDynamicPricingRuleRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetDynamicPricingRuleResponse1> GetDynamicPricingRuleAsync(GetDynamicPricingRuleRequest1 request)
        {
            return Task.FromResult(GetDynamicPricingRule(request));
        }

        public IdentificationFeasibilityCheckResponse1 IdentificationFeasibilityCheck(IdentificationFeasibilityCheckRequest1 request)
        {
            throw NotOffered();
        }

        public Task<IdentificationFeasibilityCheckResponse1> IdentificationFeasibilityCheckAsync(IdentificationFeasibilityCheckRequest1 request)
        {
            return Task.FromResult(IdentificationFeasibilityCheck(request));
        }

        public GetIdentificationSerialNumberResponse1 GetIdentificationSerialNumber(GetIdentificationSerialNumberRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetIdentificationSerialNumberResponse1> GetIdentificationSerialNumberAsync(GetIdentificationSerialNumberRequest1 request)
        {
            return Task.FromResult(GetIdentificationSerialNumber(request));
        }

        public CreateOrderWithPaymentsResponse1 CreateOrderWithPayments(CreateOrderWithPaymentsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CreateOrderWithPaymentsResponse1> CreateOrderWithPaymentsAsync(CreateOrderWithPaymentsRequest1 request)
        {
            return Task.FromResult(CreateOrderWithPayments(request));
        }

        public CreateReservedOrderWithPaymentsResponse1 CreateReservedOrderWithPayments(CreateReservedOrderWithPaymentsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CreateReservedOrderWithPaymentsResponse1> CreateReservedOrderWithPaymentsAsync(CreateReservedOrderWithPaymentsRequest1 request)
        {
            return Task.FromResult(CreateReservedOrderWithPayments(request));
        }

        public CancelOrderWithPaymentsResponse1 CancelOrderWithPayments(CancelOrderWithPaymentsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CancelOrderWithPaymentsResponse1> CancelOrderWithPaymentsAsync(CancelOrderWithPaymentsRequest1 request)
        {
            return Task.FromResult(CancelOrderWithPayments(request));
        }

        public CancelOrderItemsWithPaymentsResponse1 CancelOrderItemsWithPayments(CancelOrderItemsWithPaymentsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CancelOrderItemsWithPaymentsResponse1> CancelOrderItemsWithPaymentsAsync(CancelOrderItemsWithPaymentsRequest1 request)
        {
            return Task.FromResult(CancelOrderItemsWithPayments(request));
        }

        public CancelOrderItemWithPaymentsResponse1 CancelOrderItemWithPayments(CancelOrderItemWithPaymentsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CancelOrderItemWithPaymentsResponse1> CancelOrderItemWithPaymentsAsync(CancelOrderItemWithPaymentsRequest1 request)
        {
            return Task.FromResult(CancelOrderItemWithPayments(request));
        }

        public CancelReservedOrderWithPaymentsResponse1 CancelReservedOrderWithPayments(CancelReservedOrderWithPaymentsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CancelReservedOrderWithPaymentsResponse1> CancelReservedOrderWithPaymentsAsync(CancelReservedOrderWithPaymentsRequest1 request)
        {
            return Task.FromResult(CancelReservedOrderWithPayments(request));
        }

        public CancelTicketOrderItemsWithPaymentsResponse1 CancelTicketOrderItemsWithPayments(CancelTicketOrderItemsWithPaymentsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CancelTicketOrderItemsWithPaymentsResponse1> CancelTicketOrderItemsWithPaymentsAsync(CancelTicketOrderItemsWithPaymentsRequest1 request)
        {
            return Task.FromResult(CancelTicketOrderItemsWithPayments(request));
        }

        public Task<CreatePendingOrderResponse1> CreatePendingOrderAsync(CreatePendingOrderRequest1 request)
        {
            return Task.FromResult(CreatePendingOrder(request));
        }

        public Task<CommitPendingOrderResponse1> CommitPendingOrderAsync(CommitPendingOrderRequest1 request)
        {
            return Task.FromResult(CommitPendingOrder(request));
        }

        public Task<ReplacePendingOrderResponse1> ReplacePendingOrderAsync(ReplacePendingOrderRequest1 request)
        {
            return Task.FromResult(ReplacePendingOrder(request));
        }

        public Task<AbortProductionOfPendingOrderResponse1> AbortProductionOfPendingOrderAsync(AbortProductionOfPendingOrderRequest1 request)
        {
            return Task.FromResult(AbortProductionOfPendingOrder(request));
        }

        public Task<GetETicketInfosResponse> GetETicketInfosAsync(GetETicketInfosRequest1 request)
        {
            return Task.FromResult(GetETicketInfos(request));
        }

        public DeliverPickupOrderAsETicketResponse1 DeliverPickupOrderAsETicket(DeliverPickupOrderAsETicketRequest1 request)
        {
            throw NotOffered();
        }

        public Task<DeliverPickupOrderAsETicketResponse1> DeliverPickupOrderAsETicketAsync(DeliverPickupOrderAsETicketRequest1 request)
        {
            return Task.FromResult(DeliverPickupOrderAsETicket(request));
        }

        public Task<SaveReceiptImageToOrderResponse1> SaveReceiptImageToOrderAsync(SaveReceiptImageToOrderRequest1 request)
        {
            return Task.FromResult(SaveReceiptImageToOrder(request));
        }

        public Task<PersistOrderResponse1> PersistOrderAsync(PersistOrderRequest1 request)
        {
            return Task.FromResult(PersistOrder(request));
        }

        public PersistReservedOrderResponse1 PersistReservedOrder(PersistReservedOrderRequest1 request)
        {
            throw NotOffered();
        }

        public Task<PersistReservedOrderResponse1> PersistReservedOrderAsync(PersistReservedOrderRequest1 request)
        {
            return Task.FromResult(PersistReservedOrder(request));
        }

        public SendAttributesToContractorResponse1 SendAttributesToContractor(SendAttributesToContractorRequest1 request)
        {
            throw NotOffered();
        }

        public Task<SendAttributesToContractorResponse1> SendAttributesToContractorAsync(SendAttributesToContractorRequest1 request)
        {
            return Task.FromResult(SendAttributesToContractor(request));
        }
    }
}
