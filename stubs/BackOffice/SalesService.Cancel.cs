// Stand-in for the back office's sales service (part 051's client), its cancel side: cancels booked order items
// (all of what is open or a quantity) and ticket items, each time booking a cancelation order that pays the
// cancelled part back and, where the cashier corrects the unit price of what stays, a correction order;
// calculates and books the refund of a ticket item (its unit price less the product's refund fee in
// Data/Sales.xml); checks whether a data carrier can be taken back (not while a booked ticket item on it is
// active); keeps the contacts added to shift transactions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Xml.Linq;
using System.Xml.Serialization;
using TorvoZo.Oss.OrderServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    public partial class SalesService
    {
        private readonly Dictionary<string, string> _shiftTransactionContacts = new Dictionary<string, string>();

        // The faults the operations declare, each a business exception of its kind.
        private static FaultException<T> Fault<T>(string number, string message) where T : BusinessException, new()
        {
            return new FaultException<T>(new T { errorNumber = number, errorMessage = message }, new FaultReason(message));
        }

        /// <summary>
        /// Runs an operation whose refusals reach the client as the first fault its contract declares: the
        /// Mono client reads a fault as that type only.
        /// </summary>
        private static TResult Refusing<TFault, TResult>(Func<TResult> operation) where TFault : BusinessException, new()
        {
            try
            {
                return operation();
            }
            catch (FaultException exc) when (exc.GetType().IsGenericType && !(exc is FaultException<TFault>))
            {
                var detail = (BusinessException)exc.GetType().GetProperty("Detail").GetValue(exc, null);
                throw Fault<TFault>(detail.errorNumber, detail.errorMessage);
            }
        }

        public CancelOrderItemResponse1 CancelOrderItem(CancelOrderItemRequest1 request)
        {
            return Refusing<InvalidIdException, CancelOrderItemResponse1>(() =>
            {
                Authenticate();
                CancelOrderItemRequest cancel = request.CancelOrderItemRequest;
                Order order = Find(cancel.OrderId);
                OrderItem item = ItemOf(order, cancel.OrderItemId);
                // The whole item goes: its open ticket items and the items inside it (a package's) with it.
                List<TicketItem> ticketItems = ((item as TicketOrderItem)?.TicketItems ?? new TicketItem[0]).Where(t => !IsCanceled(t.SalesStatus)).ToList();
                CancelOrderItemsResponse canceled = Cancel(order, item, item.Quantity - item.CancelationQuantity, ticketItems, null, null, cancel.CancelationDate);
                foreach (OrderItem sub in AllItems(item.OrderItems).Concat(AllItems((item as PackageOrderItem)?.PackageOrderSubItems)))
                {
                    sub.CancelationQuantity = sub.Quantity;
                    sub.CancelationQuantitySpecified = true;
                    sub.SalesStatus = SalesStatusEnum.Canceled;
                    sub.SalesStatusSpecified = true;
                    foreach (TicketItem ticketItem in (sub as TicketOrderItem)?.TicketItems ?? new TicketItem[0])
                    {
                        ticketItem.SalesStatus = SalesStatusEnum.Canceled;
                        ticketItem.SalesStatusSpecified = true;
                    }
                }
                return new CancelOrderItemResponse1(new CancelOrderItemResponse
                {
                    OriginalOrderId = canceled.OriginalOrderId,
                    CancelationOrderId = canceled.CancelationOrderId,
                    CancelationSystemDate = canceled.CancelationSystemDate,
                    AsynchronousExecutionToken = canceled.AsynchronousExecutionToken
                });
            });
        }

        public CancelOrderItemsResponse1 CancelOrderItems(CancelOrderItemsRequest1 request)
        {
            return Refusing<InvalidIdException, CancelOrderItemsResponse1>(() =>
            {
                Authenticate();
                CancelOrderItemsRequest cancel = request.CancelOrderItemsRequest;
                Order order = Find(cancel.OrderId);
                OrderItem item = ItemOf(order, cancel.OrderItemId);
                if (item is TicketOrderItem)
                    throw Fault<CancelationException>("TicketOrderItem", "Ticket items are cancelled one by one");
                return new CancelOrderItemsResponse1(Cancel(order, item, cancel.Quantity, null, cancel.CorrectedOrderItemUnitPrice, cancel.CorrectedOrderItemRuleId, cancel.CancelationDate));
            });
        }

        public CancelTicketOrderItemsResponse1 CancelTicketOrderItems(CancelTicketOrderItemsRequest1 request)
        {
            return Refusing<InvalidIdException, CancelTicketOrderItemsResponse1>(() =>
            {
                Authenticate();
                CancelTicketOrderItemsRequest cancel = request.CancelTicketOrderItemsRequest;
                Order order = Find(cancel.OrderId);
                var item = ItemOf(order, cancel.OrderItemId) as TicketOrderItem;
                if (item == null)
                    throw Fault<InvalidIdException>("NoTicketOrderItem", "Order item " + cancel.OrderItemId + " holds no ticket items");
                var ticketItems = new List<TicketItem>();
                foreach (string id in cancel.TicketItemIds ?? new string[0])
                {
                    TicketItem ticketItem = (item.TicketItems ?? new TicketItem[0]).FirstOrDefault(t => t.Id == id);
                    if (ticketItem == null)
                        throw Fault<InvalidIdException>("UnknownTicketItem", "Order item " + item.Id + " holds no ticket item " + id);
                    if (IsCanceled(ticketItem.SalesStatus))
                        throw Fault<CancelationException>("AlreadyCanceled", "Ticket item " + id + " is cancelled already");
                    ticketItems.Add(ticketItem);
                }
                if (ticketItems.Count == 0)
                    throw Fault<CancelationException>("NothingToCancel", "No ticket item given");
                CancelOrderItemsResponse canceled = Cancel(order, item, (ulong)ticketItems.Count, ticketItems, cancel.CorrectedOrderItemUnitPrice, cancel.CorrectedOrderItemRuleId, cancel.CancelationDate);
                return new CancelTicketOrderItemsResponse1(new CancelTicketOrderItemsResponse
                {
                    OriginalOrderId = canceled.OriginalOrderId,
                    CancelationOrderId = canceled.CancelationOrderId,
                    CorrectionOrderId = canceled.CorrectionOrderId,
                    CancelationSystemDate = canceled.CancelationSystemDate,
                    AsynchronousExecutionToken = canceled.AsynchronousExecutionToken
                });
            });
        }

        public CalculateRefundAmountResponse1 CalculateRefundAmount(CalculateRefundAmountRequest1 request)
        {
            return Refusing<FieldValidationException, CalculateRefundAmountResponse1>(() =>
            {
                Authenticate();
                TicketOrderItem item;
                TicketItem ticketItem = Refundable(request.CalculateRefundAmountRequest.TicketItemId, out item);
                return new CalculateRefundAmountResponse1(new CalculateRefundAmountResponse { RefundAmount = RefundAmount(item) });
            });
        }

        public RefundTicketItemResponse1 RefundTicketItem(RefundTicketItemRequest1 request)
        {
            return Refusing<FieldValidationException, RefundTicketItemResponse1>(() =>
            {
                Authenticate();
                RefundTicketItemRequest refund = request.RefundTicketItemRequest;
                TicketOrderItem item;
                TicketItem ticketItem = Refundable(refund.TicketItemId, out item);
                Price amount = refund.CalculatedRefundPrice ?? RefundAmount(item);
                if (Gross(amount) > Gross(item.UnitPrice))
                    throw Fault<RefundException>("RefundTooHigh", "A refund of " + Gross(amount) + " exceeds the ticket's price " + Gross(item.UnitPrice));
                ticketItem.SalesStatus = SalesStatusEnum.Canceled;
                ticketItem.SalesStatusSpecified = true;
                item.CancelationQuantity++;
                item.CancelationQuantitySpecified = true;
                Order refundOrder = BookTakeBack(OrderTypeEnum.REFUND, item, 1, refund.RefundUnitPrice ?? amount, Negative(amount), refund.RefundRuleId, refund.RefundDate);
                return new RefundTicketItemResponse1(new RefundTicketItemResponse
                {
                    OrderId = refundOrder.Id,
                    AsynchronousExecutionToken = new AsynchronousExecutionToken { ExecutionId = Guid.NewGuid().ToString() }
                });
            });
        }

        public CheckDataCarrierReturnResponse1 CheckDataCarrierReturn(CheckDataCarrierReturnRequest1 request)
        {
            return Refusing<FieldValidationException, CheckDataCarrierReturnResponse1>(() =>
            {
                Authenticate();
                CheckDataCarrierReturnRequest check = request.CheckDataCarrierReturnRequest;
                if (!_data.Root.Elements("Product").Any(p => String.Equals((string)p.Attribute("id"), check.ProductId, StringComparison.OrdinalIgnoreCase)))
                    throw Fault<InvalidIdException>("UnknownProduct", "Unknown product " + check.ProductId);
                Identification identification = check.DataCarrier?.Identification;
                if (identification == null)
                    return new CheckDataCarrierReturnResponse1(new CheckDataCarrierReturnResponse { Status = CheckDataCarrierReturnStatusEnum.No, Code = CheckDataCarrierReturnCodeEnum.DataCarrierEmpty });
                string key = Key(identification);
                bool active = _orders.Values.SelectMany(o => AllItems(o.OrderItems)).OfType<TicketOrderItem>().SelectMany(i => i.TicketItems ?? new TicketItem[0])
                    .Any(t => !IsCanceled(t.SalesStatus) && (t.Identifications ?? new Identification[0]).Any(i => Key(i) == key));
                return new CheckDataCarrierReturnResponse1(new CheckDataCarrierReturnResponse
                {
                    Status = active ? CheckDataCarrierReturnStatusEnum.No : CheckDataCarrierReturnStatusEnum.Yes,
                    Code = active ? CheckDataCarrierReturnCodeEnum.PermissionNotExpired : CheckDataCarrierReturnCodeEnum.Success,
                    DataCarrierCheckId = active ? null : Guid.NewGuid().ToString()
                });
            });
        }

        public AddContactToShiftTransactionResponse1 AddContactToShiftTransaction(AddContactToShiftTransactionRequest1 request)
        {
            return Refusing<InvalidIdException, AddContactToShiftTransactionResponse1>(() =>
            {
                Authenticate();
                AddContactToShiftTransactionRequest add = request.AddContactToShiftTransactionRequest;
                Guid id;
                if (!Guid.TryParse(add.ShiftTransactionId, out id) || !Guid.TryParse(add.ContactId, out id))
                    throw Fault<InvalidIdException>("InvalidId", "A shift transaction and a contact are named by their IDs");
                _shiftTransactionContacts[add.ShiftTransactionId] = add.ContactId;
                return new AddContactToShiftTransactionResponse1(new AddContactToShiftTransactionResponse());
            });
        }

        /// <summary>
        /// Cancels a quantity of an order item: books the cancelation order that pays it back and, with a
        /// corrected unit price for what stays, the correction order for the difference.
        /// </summary>
        private CancelOrderItemsResponse Cancel(Order order, OrderItem item, ulong quantity, List<TicketItem> ticketItems, Price correctedUnitPrice, string correctedRuleId, DateTime cancelationDate)
        {
            ulong open = item.Quantity - item.CancelationQuantity;
            if (quantity == 0 || quantity > open)
                throw Fault<CancelationException>("CancelationQuantity", "Order item " + item.Id + " has " + open + " open, " + quantity + " cannot be cancelled");
            foreach (TicketItem ticketItem in ticketItems ?? new List<TicketItem>())
            {
                ticketItem.SalesStatus = SalesStatusEnum.Canceled;
                ticketItem.SalesStatusSpecified = true;
            }
            item.CancelationQuantity += quantity;
            item.CancelationQuantitySpecified = true;
            if (item.CancelationQuantity == item.Quantity)
            {
                item.SalesStatus = SalesStatusEnum.Canceled;
                item.SalesStatusSpecified = true;
            }
            Order cancelation = BookTakeBack(OrderTypeEnum.CANCELATION, item, quantity, item.UnitPrice, Times(item.UnitPrice, -(decimal)quantity), null, cancelationDate);
            Order correction = null;
            ulong staying = item.Quantity - item.CancelationQuantity;
            if (correctedUnitPrice != null && staying > 0 && Gross(correctedUnitPrice) != Gross(item.UnitPrice))
            {
                Price difference = Times(correctedUnitPrice, 1m);
                difference.AmountGross = Gross(correctedUnitPrice) - Gross(item.UnitPrice);
                difference.AmountNet = (correctedUnitPrice.AmountNetSpecified ? correctedUnitPrice.AmountNet : Gross(correctedUnitPrice))
                    - (item.UnitPrice.AmountNetSpecified ? item.UnitPrice.AmountNet : Gross(item.UnitPrice));
                correction = BookTakeBack(OrderTypeEnum.CORRECTION, item, staying, correctedUnitPrice, Times(difference, staying), correctedRuleId, cancelationDate);
                item.UnitPrice = correctedUnitPrice;
                item.RuleId = correctedRuleId ?? item.RuleId;
            }
            return new CancelOrderItemsResponse
            {
                OriginalOrderId = order.Id,
                CancelationOrderId = cancelation.Id,
                CorrectionOrderId = correction?.Id,
                CancelationSystemDate = cancelation.SystemDate,
                AsynchronousExecutionToken = new AsynchronousExecutionToken { ExecutionId = Guid.NewGuid().ToString() }
            };
        }

        /// <summary>
        /// Books an order of the kind that takes the order item back: its one item carries what the booked item
        /// carries (product, contact, consumer and price categories, attributes, ...), refers to it and has the
        /// quantity, prices and rule given; the items inside the booked one and its history stay with it.
        /// </summary>
        private Order BookTakeBack(OrderTypeEnum type, OrderItem item, ulong quantity, Price unitPrice, Price linePrice, string ruleId, DateTime date)
        {
            var takeBack = new OrderItem();
            foreach (PropertyInfo property in typeof(OrderItem).GetProperties().Where(p => p.CanWrite))
                property.SetValue(takeBack, property.GetValue(item, null), null);
            takeBack.Id = Guid.NewGuid().ToString();
            takeBack.OriginalOrderItemId = item.Id;
            takeBack.Quantity = quantity;
            takeBack.CancelationQuantity = 0;
            takeBack.CancelationQuantitySpecified = false;
            takeBack.UnitPrice = unitPrice;
            takeBack.LinePrice = linePrice;
            takeBack.RuleId = ruleId;
            takeBack.OrderType = type;
            takeBack.OrderTypeSpecified = true;
            takeBack.SalesStatus = SalesStatusEnum.Booked;
            takeBack.SalesStatusSpecified = true;
            takeBack.OrderItems = null;
            takeBack.OrderStateHistories = null;
            var order = new Order
            {
                Id = Guid.NewGuid().ToString(),
                ConfirmationNumber = "C" + (++_confirmationNumber).ToString("D6"),
                Date = date,
                SystemDate = DateTime.Now,
                SystemDateSpecified = true,
                TotalPrice = linePrice,
                OrderItems = new[] { takeBack }
            };
            _orders.Add(order.Id, order);
            return order;
        }

        private OrderItem ItemOf(Order order, string orderItemId)
        {
            OrderItem item = AllItems(order.OrderItems).FirstOrDefault(i => i.Id == orderItemId);
            if (item == null)
                throw Fault<InvalidIdException>("UnknownOrderItem", "Order " + order.Id + " holds no order item " + orderItemId);
            return item;
        }

        private TicketItem Refundable(string ticketItemId, out TicketOrderItem item)
        {
            foreach (TicketOrderItem ticketOrderItem in _orders.Values.SelectMany(o => AllItems(o.OrderItems)).OfType<TicketOrderItem>())
            {
                TicketItem ticketItem = (ticketOrderItem.TicketItems ?? new TicketItem[0]).FirstOrDefault(t => t.Id == ticketItemId);
                if (ticketItem != null)
                {
                    if (IsCanceled(ticketItem.SalesStatus))
                        throw Fault<InvalidIdException>("AlreadyCanceled", "Ticket item " + ticketItemId + " is cancelled already");
                    item = ticketOrderItem;
                    return ticketItem;
                }
            }
            throw Fault<InvalidIdException>("UnknownTicketItem", "No ticket item " + ticketItemId);
        }

        /// <summary>The ticket's unit price less the refund fee of its product, never below zero.</summary>
        private Price RefundAmount(TicketOrderItem item)
        {
            decimal fee = _data.Root.Elements("RefundFee").Where(f => String.Equals((string)f.Attribute("product"), item.ProductId, StringComparison.OrdinalIgnoreCase))
                .Select(f => Decimal.Parse((string)f.Attribute("amount"), System.Globalization.CultureInfo.InvariantCulture)).FirstOrDefault();
            decimal gross = Gross(item.UnitPrice);
            decimal refund = Math.Max(0m, gross - fee);
            Price price = Times(item.UnitPrice, gross == 0m ? 0m : refund / gross);
            // The gross amount as it is paid back; the net amount and the taxes in cents.
            price.AmountGross = refund;
            price.AmountNet = Math.Round(price.AmountNet, 2);
            foreach (TaxDetail tax in price.TaxDetails ?? new TaxDetail[0])
                tax.TaxAmount = Math.Round(tax.TaxAmount, 2);
            return price;
        }

        private static bool IsCanceled(SalesStatusEnum status)
        {
            return status == SalesStatusEnum.Canceled || status == SalesStatusEnum.CanceledAndTransferred || status == SalesStatusEnum.CanceledAndRejected;
        }

        private static decimal Gross(Price price)
        {
            return price == null ? 0m : price.AmountGrossSpecified ? price.AmountGross : price.AmountNet;
        }

        private static Price Negative(Price price)
        {
            return Times(price, -1m);
        }

        /// <summary>The price multiplied, its net and gross amounts and its taxes alike.</summary>
        private static Price Times(Price price, decimal factor)
        {
            return new Price
            {
                AmountGross = price.AmountGross * factor, AmountGrossSpecified = price.AmountGrossSpecified,
                AmountNet = price.AmountNet * factor, AmountNetSpecified = price.AmountNetSpecified,
                CurrencyCode = price.CurrencyCode, NetPrice = price.NetPrice,
                TaxDetails = price.TaxDetails?.Select(t => new TaxDetail { Name = t.Name, TaxValue = t.TaxValue, TaxValueSpecified = t.TaxValueSpecified, TaxAmount = t.TaxAmount * factor, TaxShortName = t.TaxShortName, SortOrder = t.SortOrder }).ToArray()
            };
        }

        /// <summary>An identification compared by its serialized form: the same type with the same numbers.</summary>
        private static string Key(Identification identification)
        {
            var writer = new StringWriter();
            new XmlSerializer(identification.GetType()).Serialize(writer, identification);
            return writer.ToString();
        }
    }
}
