using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.ServiceCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Identifications = TorvoZo.Oss.Common.Identifications;
using Orders = TorvoZo.Oss.Orders;
using Product = TorvoZo.Oss.Inventory.Product;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class IdentificationReplacement
    {
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public Identification OldIdentification { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public Identification NewIdentification { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public IdentificationReplacementStatus Status { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public System.DateTime ReplacementDate { get; set; }
        public IdentificationReplacement()
        {
        }

        public IdentificationReplacement(Orders.TicketReplacement sdIdentificationReplacement)
        {
            if (sdIdentificationReplacement == null)
                throw new ArgumentNullException(nameof(sdIdentificationReplacement));

            if (sdIdentificationReplacement.NewIdentification != null)
                NewIdentification = Identification.Convert(sdIdentificationReplacement.NewIdentification);

            if (sdIdentificationReplacement.OldIdentification != null)
                OldIdentification = Identification.Convert(sdIdentificationReplacement.OldIdentification);

            ReplacementDate = ServiceTimeConverter.ConvertTimeToService(sdIdentificationReplacement.ReplacementDate);
            Status = (IdentificationReplacementStatus)Enum.Parse(typeof(IdentificationReplacementStatus), sdIdentificationReplacement.Status.ToString());
        }

        public Orders.TicketReplacement Convert()
        {
            var result = new Orders.TicketReplacement();

            if (NewIdentification != null)
                result.NewIdentification = NewIdentification.Convert();

            if (OldIdentification != null)
                result.OldIdentification = OldIdentification.Convert();

            result.ReplacementDate = ServiceTimeConverter.ConvertTimeFromService(ReplacementDate);
            result.Status = (Orders.TicketReplacementStatus)Enum.Parse(typeof(Orders.TicketReplacementStatus), Status.ToString());
            return result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class PackageOrderItem : OrderItem
    {
        [System.Xml.Serialization.XmlArrayAttribute(Order = 0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public OrderItem[] PackageOrderSubItems { get; set; }

        public PackageOrderItem()
        {
        }

        public PackageOrderItem(Orders.PackageOrderItem packageOrderItem, string languageCode) : base(packageOrderItem, languageCode)
        {
            var orderSubItems = new List<OrderItem>();
            foreach (var item in packageOrderItem.PackageOrderItems)
            {
                if (item is Orders.TicketOrderItem)
                {
                    var ticketOrderItem = new TicketOrderItem((Orders.TicketOrderItem)item, languageCode);
                    orderSubItems.Add(ticketOrderItem);
                }
                else if (item is Orders.PackageOrderItem)
                {
                    var ticketPackageOrderItem = new PackageOrderItem((Orders.PackageOrderItem)item, languageCode);
                    orderSubItems.Add(ticketPackageOrderItem);
                }
                else if (item != null)
                {
                    var orderItem = new OrderItem(item, languageCode);
                    orderSubItems.Add(orderItem);
                }
            }
            if (orderSubItems.Count > 0)
                PackageOrderSubItems = orderSubItems?.ToArray();
            else
                PackageOrderSubItems = null;
        }

        public override void ConvertArguments(DateTime orderDate, ConversionContext context, out Guid id, out Guid productId, out string productName, out bool isAdditionalProductOnly, out TorvoZo.Oss.Inventory.Category productCategory, out Guid productCategoryId, out TorvoZo.Oss.Inventory.Product product, out TorvoZo.Oss.Common.Quantity quantity, out TorvoZo.Oss.Common.Quantity cancelationQuantity, out TorvoZo.Oss.Common.Price unitPrice, out TorvoZo.Oss.Common.Price baseUnitPrice, out TorvoZo.Oss.Common.Price linePrice, out decimal discount, out bool canceled, out TorvoZo.Oss.Inventory.Category consumerCategory, out Guid consumerCategoryId, out TorvoZo.Oss.Inventory.Category priceCategory, out Guid priceCategoryId, out TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attributes, out Guid contactId, out Guid cancelationOrderItemId, out Guid ruleId, out Guid? contractReservationId, out Orders.SalesStatus salesStatus, out short? sortOrder, out bool isManualPrice, out string description)
        {
            base.ConvertArguments(orderDate, context, out id, out productId, out productName, out isAdditionalProductOnly, out productCategory, out productCategoryId, out product, out quantity, out cancelationQuantity, out unitPrice, out baseUnitPrice, out linePrice, out discount, out canceled, out consumerCategory, out consumerCategoryId, out priceCategory, out priceCategoryId, out attributes, out contactId, out cancelationOrderItemId, out ruleId, out contractReservationId, out salesStatus, out sortOrder, out isManualPrice, out description);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class Seller
    {
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string SaleschannelShortName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string SaleschannelExternalId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string UserName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string PointOfSaleName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string PosType { get; set; }
        public Seller()
        {
        }

        internal Seller(Orders.Seller seller)
        {
            SaleschannelShortName = seller.SalesChannelShortName;
            SaleschannelExternalId = seller.SalesChannelExternalId;
            UserName = seller.UserName;
            PointOfSaleName = seller.PointOfSaleName;
            if (!string.IsNullOrEmpty(seller.PointOfSaleType))
                PosType = seller.PointOfSaleType;
        }

        internal Orders.Seller Convert()
        {
            var result = new Orders.Seller(SaleschannelShortName, SaleschannelExternalId, UserName, PointOfSaleName);
            if (!string.IsNullOrEmpty(PosType))
                result.PointOfSaleType = PosType;
            return result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateOrderResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string OrderId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string ConfirmationNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public AsynchronousExecutionToken AsynchronousExecutionToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("OrderElements", IsNullable = true, Order = 3)]
        public OrderElement[] OrderElements { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class OrderElement
    {
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string ParentId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public short SortOrder { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortOrderSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public OrderElementTypeEnum ElementType { get; set; }

        internal OrderIdDefinition Convert()
        {
            var result = new OrderIdDefinition(new Guid(Id), new Guid(ParentId), (OrderElementType)Enum.Parse(typeof(OrderElementType), ElementType.ToString(), true));
            if (SortOrderSpecified)
                result.SortOrder = SortOrder;
            return result;
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
    public class CreateOrderRequest1
    {

        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.OrderServices.Proxy.AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public TorvoZo.Oss.OrderServices.Proxy.CreateOrderRequest CreateOrderRequest;

        public CreateOrderRequest1()
        {
        }

        public CreateOrderRequest1(TorvoZo.Oss.OrderServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.OrderServices.Proxy.CreateOrderRequest CreateOrderRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateOrderRequest = CreateOrderRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
    public class CreateOrderResponse1
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public TorvoZo.Oss.OrderServices.Proxy.CreateOrderResponse CreateOrderResponse;

        public CreateOrderResponse1()
        {
        }

        public CreateOrderResponse1(TorvoZo.Oss.OrderServices.Proxy.CreateOrderResponse CreateOrderResponse)
        {
            this.CreateOrderResponse = CreateOrderResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrdersRequest
    {

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public Proxy.OrderSearchCriteriaExt OrderSearchCriteria { get; set; }

        public GetOrdersRequest()
        {
        }

        public GetOrdersRequest(Orders.OrderSearchCriteria criteria)
        {
            if (criteria != null)
                this.OrderSearchCriteria = new Proxy.OrderSearchCriteriaExt(criteria);
        }
    }
}
