// Stand-in for the back office's sales service (part 051's client), its consumption side (pay per use): keeps
// the ticket order items a point of sale reports consumed, each under a new id, while the stand-in runs;
// prices the open consumptions of an identification for its payment (those up to the payment time; earlier
// payments are the booked orders holding a ticket on the identification) and answers the consumption prices
// per identification.
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.OrderServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    public partial class SalesService
    {
        private readonly List<Consumption> _consumptions = new List<Consumption>();

        public CreateConsumptionItemResponse1 CreateConsumptionItem(CreateConsumptionItemRequest1 request)
        {
            Authenticate();
            CreateConsumptionItemRequest create = request.CreateConsumptionItemRequest;
            TicketOrderItem item = create.TicketOrderItem;
            if (item == null || item.TicketItems == null || item.TicketItems.Length == 0)
                throw Business("NoTicketItems", "A consumption item is made of a ticket order item with its ticket items");
            if (!_data.Root.Elements("Product").Any(p => string.Equals((string)p.Attribute("id"), item.ProductId, StringComparison.OrdinalIgnoreCase)))
                throw Business("UnknownProduct", "Unknown product " + item.ProductId);
            item.Id = Guid.NewGuid().ToString();
            item.OrderType = OrderTypeEnum.CONSUMPTION_ITEM;
            item.OrderTypeSpecified = true;
            _consumptions.Add(new Consumption { Item = item, Timestamp = create.Timestamp });
            return new CreateConsumptionItemResponse1(new CreateConsumptionItemResponse { OrderItemId = item.Id });
        }

        public DeleteConsumptionItemResponse1 DeleteConsumptionItem(DeleteConsumptionItemRequest1 request)
        {
            Authenticate();
            string id = request.DeleteConsumptionItemRequest.OrderItemId;
            int removed = _consumptions.RemoveAll(c => string.Equals(c.Item.Id, id, StringComparison.OrdinalIgnoreCase));
            return new DeleteConsumptionItemResponse1(new DeleteConsumptionItemResponse { Deleted = removed > 0 });
        }

        public CalculateConsumptionPriceResponse1 CalculateConsumptionPrice(CalculateConsumptionPriceRequest1 request)
        {
            Authenticate();
            CalculateConsumptionPriceRequest query = request.CalculateConsumptionPriceRequest;
            string key = KeyOf(query.Identification);
            return new CalculateConsumptionPriceResponse1(new CalculateConsumptionPriceResponse
            {
                OrderItems = _consumptions.Where(c => c.Timestamp <= query.PaymentTimestamp && c.Keys.Contains(key)).Select(c => (OrderItem)c.Item).ToArray(),
                PreviousPaymentsCount = _orders.Values.Count(o => AllItems(o.OrderItems).OfType<TicketOrderItem>()
                    .SelectMany(i => i.TicketItems ?? new TicketItem[0]).Any(t => (t.Identifications ?? new Identification[0]).Any(i => KeyOf(i) == key)))
            });
        }

        /// <summary>For each identification with open consumptions: their number, the unit price and product of the last one.</summary>
        public GetAllIdentificationConsumptionPricesResponse1 GetAllIdentificationConsumptionPrices(GetAllIdentificationConsumptionPricesRequest1 request)
        {
            Authenticate();
            var prices = _consumptions.SelectMany(c => c.Identifications.Select(i => new { Identification = i, Consumption = c }))
                .GroupBy(x => KeyOf(x.Identification))
                .Select(g =>
                {
                    Consumption last = g.OrderBy(x => x.Consumption.Timestamp).Last().Consumption;
                    return new IdentificationPrice
                    {
                        Identification = g.First().Identification,
                        Price = last.Item.UnitPrice,
                        Quantity = (ulong)g.Count(),
                        ProductId = last.Item.ProductId,
                        ConsumerCategoryId = last.Item.ConsumerCategoryId,
                        PriceCategoryId = last.Item.PriceCategoryId,
                        LastUpdated = last.Timestamp,
                        PermissionSerialNumber = last.Item.TicketItems.Select(t => t.PermissionSerialNumber).FirstOrDefault(n => n != null)
                    };
                }).ToArray();
            return new GetAllIdentificationConsumptionPricesResponse1(new GetAllIdentificationConsumptionPricesResponse { IdentificationPriceList = prices });
        }

        // An identification by its kind and what identifies it (a barcode or generic identificator, a license plate).
        private static string KeyOf(Identification identification)
        {
            if (identification is BarcodeIdentification barcode)
                return "B:" + barcode.Identificator;
            if (identification is GenericIdentification generic)
                return "G:" + generic.Type + ":" + generic.Identificator;
            if (identification is LicensePlateIdentification plate)
                return "L:" + plate.LicenseNo;
            return identification == null ? null : identification.GetType().Name;
        }

        private sealed class Consumption
        {
            public TicketOrderItem Item;
            public DateTime Timestamp;

            public IEnumerable<Identification> Identifications => Item.TicketItems.SelectMany(t => t.Identifications ?? new Identification[0]);

            public IEnumerable<string> Keys => Identifications.Select(KeyOf);
        }
    }
}
