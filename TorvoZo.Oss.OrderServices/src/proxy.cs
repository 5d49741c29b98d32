using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Reflection; // For BindingFlags

#pragma warning disable 1591

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class OrderInfo {
        
        private string idField;
        
        private System.DateTime dateField;
        
        private System.DateTime systemDateField;
        
        private bool systemDateFieldSpecified;
        
        private ContactInfo contactInfoField;
        
        private Price totalPriceField;
        
        private string paymentTransactionCodeField;
        
        private string voucherNumberField;
        
        private string confirmationNumberField;
        
        private OrderItemInfo[] orderItemInfosField;
        
        private DeliveryModeEnum deliveryModeField;
        
        private bool deliveryModeFieldSpecified;
        
        private Seller sellerField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime SystemDate {
            get {
                return this.systemDateField;
            }
            set {
                this.systemDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SystemDateSpecified {
            get {
                return this.systemDateFieldSpecified;
            }
            set {
                this.systemDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ContactInfo ContactInfo {
            get {
                return this.contactInfoField;
            }
            set {
                this.contactInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Price TotalPrice {
            get {
                return this.totalPriceField;
            }
            set {
                this.totalPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PaymentTransactionCode {
            get {
                return this.paymentTransactionCodeField;
            }
            set {
                this.paymentTransactionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string VoucherNumber {
            get {
                return this.voucherNumberField;
            }
            set {
                this.voucherNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ConfirmationNumber {
            get {
                return this.confirmationNumberField;
            }
            set {
                this.confirmationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public OrderItemInfo[] OrderItemInfos {
            get {
                return this.orderItemInfosField;
            }
            set {
                this.orderItemInfosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public DeliveryModeEnum DeliveryMode {
            get {
                return this.deliveryModeField;
            }
            set {
                this.deliveryModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryModeSpecified {
            get {
                return this.deliveryModeFieldSpecified;
            }
            set {
                this.deliveryModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public Seller Seller {
            get {
                return this.sellerField;
            }
            set {
                this.sellerField = value;
            }
        }

        public Orders.Order Convert(ConversionContext context)
        {
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			DateTime orderDate = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.Date);

			TorvoZo.Oss.Common.CountryCode? countryCode = context.CountryCode;
			Guid contactId = (ContactInfo != null && ContactInfo.ContactId != null && ContactInfo.ContactId.Length > 0 ? new Guid(ContactInfo.ContactId) : Guid.Empty);

			TorvoZo.Oss.Orders.Order order = new TorvoZo.Oss.Orders.Order(orderDate, countryCode, this.PaymentTransactionCode, this.VoucherNumber, this.ConfirmationNumber, contactId);

			order.Id = (this.Id != null && this.Id.Length > 0 ? new Guid(this.Id) : Guid.Empty);

			order.DeliveryMode = TorvoZo.Oss.Orders.DeliveryModeEnum.Other;
			try
			{
				if (this.DeliveryModeSpecified)
				{
					order.DeliveryMode = (TorvoZo.Oss.Orders.DeliveryModeEnum)Enum.Parse(typeof(TorvoZo.Oss.Orders.DeliveryModeEnum), this.DeliveryMode.ToString(), true);
				}
			}
			catch
			{
				TorvoZo.Common.Trace.Trace.Write("DeliveryMode not be converted: " + this.DeliveryMode.ToString(), TraceLevel.Warning, "Order", "OSS");
			}

			if (this.Seller != null)
			{
				order.Seller = this.Seller.Convert();
			}

			if (this.OrderItemInfos != null)
			{
				foreach (TorvoZo.Oss.Orders.OrderItem orderItem in this.GetOrderItemInfos(this.OrderItemInfos.ToList(), 1, context, order.Date))
				{
					order.AddOrderItem(orderItem);
				}
			}

			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			System.Reflection.FieldInfo fieldInfo = typeof(TorvoZo.Oss.Orders.Order).GetField("_compressed", flags); //OSS has no public setter - so we have to use reflections
			fieldInfo.SetValue(order, true);
			return order;
        }

		private TorvoZo.Oss.Orders.OrderItemCollection GetOrderItemInfos(List<OrderItemInfo> wsOrderItemInfoList, int totalItems, ConversionContext context, DateTime orderDate)
		{
			TorvoZo.Oss.Orders.OrderItemCollection orderItems = new TorvoZo.Oss.Orders.OrderItemCollection();

			foreach (OrderItemInfo wsOrderItemInfo in wsOrderItemInfoList)
			{
				TorvoZo.Oss.Orders.OrderItemCollection ossOrderItems = new TorvoZo.Oss.Orders.OrderItemCollection();
				if (wsOrderItemInfo.OrderItemInfos != null)
				{
					ossOrderItems = this.GetOrderItemInfos(wsOrderItemInfo.OrderItemInfos.ToList(), (int)wsOrderItemInfo.Quantity * totalItems, context, orderDate);
				}

				TorvoZo.Oss.Orders.OrderItem orderItem = null;
				if (wsOrderItemInfo is PackageOrderItemInfo)
				{
					PackageOrderItemInfo packageOrderItemInfo = wsOrderItemInfo as PackageOrderItemInfo;
					Guid id;
					Guid productId;
					string productName;
					bool isAdditionalProductOnly;
					TorvoZo.Oss.Inventory.Category productCategory;
					Guid productCategoryId;
					Inventory.Product product;
					TorvoZo.Oss.Common.Quantity quantity;
					TorvoZo.Oss.Common.Quantity cancelationQuantity;
					TorvoZo.Oss.Common.Price unitPrice;
					TorvoZo.Oss.Common.Price linePrice;
					decimal discount;
					bool canceled;
					TorvoZo.Oss.Inventory.Category consumerCategory;
					Guid consumerCategoryId;
					TorvoZo.Oss.Inventory.Category priceCategory;
					Guid priceCategoryId;
					TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attributes;
					Guid contactId;
					Guid cancelationOrderItemId;
					TorvoZo.Oss.Orders.SalesStatus salesStatus;

					packageOrderItemInfo.ConvertArguments(orderDate, context, out id, out productId, out productName, out isAdditionalProductOnly, out productCategory, out productCategoryId,
						out product, out quantity, out cancelationQuantity, out unitPrice, out linePrice, out discount, out canceled, out consumerCategory, out consumerCategoryId,
						out priceCategory, out priceCategoryId, out attributes, out contactId, out cancelationOrderItemId, out salesStatus);

					TorvoZo.Oss.Orders.OrderItemCollection subOrderItems = new TorvoZo.Oss.Orders.OrderItemCollection();
					if (packageOrderItemInfo.PackageOrderSubItems != null)
					{
						subOrderItems = GetOrderItemInfos(packageOrderItemInfo.PackageOrderSubItems.ToList(), (totalItems * (int)packageOrderItemInfo.Quantity), context, orderDate);
					}
					TorvoZo.Oss.Orders.PackageOrderItem packageOrderItem = new TorvoZo.Oss.Orders.PackageOrderItem(id, productId, productName, product, quantity, unitPrice, discount,
						canceled, salesStatus, null, consumerCategory, consumerCategoryId, priceCategory, priceCategoryId, attributes, contactId, cancelationOrderItemId, ossOrderItems, subOrderItems,
						isAdditionalProductOnly, productCategory, productCategoryId, OrderItemInfo.GetNetPrices(packageOrderItemInfo) ?? false);
					packageOrderItem.CancelationQuantity = cancelationQuantity;
					if (linePrice != TorvoZo.Oss.Common.Price.Zero)
					{
						packageOrderItem.OrderItemPrice = new TorvoZo.Oss.Orders.OrderItemPrice(linePrice);
						packageOrderItem.OrderItemPrice.LinePrice = linePrice;
					}
					if (packageOrderItem.UnitPrice != TorvoZo.Oss.Common.Price.Zero)
					{
						foreach (TorvoZo.Oss.Orders.OrderItem subOrderItem in subOrderItems)
						{
							if (subOrderItem.UnitPrice == TorvoZo.Oss.Common.Price.Zero)
							{
								OrderItem.SetNetPrices(subOrderItem, packageOrderItem.NetPrices);
							}
						}
					}
					foreach (TorvoZo.Oss.Orders.OrderItem subOrderItem in subOrderItems)
					{
						if (subOrderItem.UnitPrice != TorvoZo.Oss.Common.Price.Zero)
						{
							packageOrderItem.UnitPrice = TorvoZo.Oss.Common.Price.Zero;
							break;
						}
					}
					orderItem = packageOrderItem;
				}
				else if (wsOrderItemInfo is TicketOrderItemInfo)
				{
					TicketOrderItemInfo ticketOrderItemInfo = wsOrderItemInfo as TicketOrderItemInfo;
					Guid id;
					Guid productId;
					string productName;
					TorvoZo.Oss.Inventory.Product product;
					bool isAdditionalProductOnly;
					TorvoZo.Oss.Inventory.Category productCategory;
					Guid productCategoryId;
					TorvoZo.Oss.Common.Quantity quantity;
					TorvoZo.Oss.Common.Quantity valueQuantity;
					TorvoZo.Oss.Common.Quantity cancelationQuantity;
					TorvoZo.Oss.Common.Price unitPrice;
					TorvoZo.Oss.Common.Price linePrice;
					decimal discount;
					bool canceled;
					TorvoZo.Oss.Inventory.Category consumerCategory;
					Guid consumerCategoryId;
					TorvoZo.Oss.Inventory.Category priceCategory;
					Guid priceCategoryId;
					TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attributes;
					Guid contactId;
					Guid cancelationOrderItemId;
					DateTime validFrom;
					bool validFromSpecified;
					Guid mainOrderItemId;
					TorvoZo.Oss.Orders.SalesStatus salesStatus;

					ticketOrderItemInfo.ConvertArguments(orderDate, context, out id, out productId, out productName, out isAdditionalProductOnly, out productCategory, out productCategoryId,
						out product, out quantity, out valueQuantity, out cancelationQuantity, out unitPrice, out linePrice, out discount, out canceled, out consumerCategory, out consumerCategoryId,
						out priceCategory, out priceCategoryId, out attributes, out contactId, out cancelationOrderItemId, out validFrom, out validFromSpecified, out mainOrderItemId, out salesStatus);

					TorvoZo.Oss.Orders.TicketItemCollection ticketItemCollection = new TorvoZo.Oss.Orders.TicketItemCollection();
					TorvoZo.Oss.Orders.TicketOrderItem ossTicketOrderItem = new TorvoZo.Oss.Orders.TicketOrderItem(id, productId, productName, product, quantity, unitPrice, discount,
						canceled, salesStatus, null, consumerCategory, consumerCategoryId, priceCategory, priceCategoryId, attributes, contactId, cancelationOrderItemId, TorvoZo.Oss.Common.Ticketing.TicketMediaType.Undefined,
						validFrom, validFromSpecified, ticketItemCollection, ossOrderItems, isAdditionalProductOnly, productCategory, productCategoryId,
						OrderItemInfo.GetNetPrices(ticketOrderItemInfo) ?? false);
					if (linePrice != TorvoZo.Oss.Common.Price.Zero)
					{
						ossTicketOrderItem.OrderItemPrice = new TorvoZo.Oss.Orders.OrderItemPrice(linePrice);
						ossTicketOrderItem.OrderItemPrice.LinePrice = linePrice;

						TorvoZo.Oss.Common.Price totalPrice = linePrice;
						foreach (TorvoZo.Oss.Orders.OrderItem subOrderItem in ossOrderItems)
						{
							totalPrice += OrderItem.GetOrderItemTotalPrice(subOrderItem);
						}
						if (totalPrice != linePrice)
						{
							ossTicketOrderItem.OrderItemPrice.Price = totalPrice;
						}
					}
					ossTicketOrderItem.CancelationQuantity = cancelationQuantity;
					ossTicketOrderItem.ValueQuantity = valueQuantity;
					foreach (TicketItemInfo ticketItemInfo in ticketOrderItemInfo.TicketItemInfos)
					{
						ticketItemCollection.Add(ticketItemInfo.Convert(ossTicketOrderItem, context));
					}
					orderItem = ossTicketOrderItem;
				}
				else if (wsOrderItemInfo != null)
				{
					Guid id;
					Guid productId;
					string productName;
					bool isAdditionalProductOnly;
					TorvoZo.Oss.Inventory.Category productCategory;
					Guid productCategoryId;
					TorvoZo.Oss.Inventory.Product product;
					TorvoZo.Oss.Common.Quantity quantity;
					TorvoZo.Oss.Common.Quantity cancelationQuantity;
					TorvoZo.Oss.Common.Price unitPrice;
					TorvoZo.Oss.Common.Price linePrice;
					decimal discount;
					bool canceled;
					TorvoZo.Oss.Inventory.Category consumerCategory;
					Guid consumerCategoryId;
					TorvoZo.Oss.Inventory.Category priceCategory;
					Guid priceCategoryId;
					TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attributes;
					Guid contactId;
					Guid cancelationOrderItemId;
					TorvoZo.Oss.Orders.SalesStatus salesStatus;

					wsOrderItemInfo.ConvertArguments(orderDate, context, out id, out productId, out productName, out isAdditionalProductOnly, out productCategory, out productCategoryId,
						out product, out quantity, out cancelationQuantity, out unitPrice, out linePrice, out discount, out canceled, out consumerCategory, out consumerCategoryId,
						out priceCategory, out priceCategoryId, out attributes, out contactId, out cancelationOrderItemId, out salesStatus);

					orderItem = new TorvoZo.Oss.Orders.OrderItem(id, productId, productName, product, quantity, unitPrice, discount,
						canceled, salesStatus, null, consumerCategory, consumerCategoryId, priceCategory, priceCategoryId, attributes, contactId, cancelationOrderItemId, ossOrderItems,
						isAdditionalProductOnly, productCategory, productCategoryId, OrderItemInfo.GetNetPrices(wsOrderItemInfo) ?? false);
					if (linePrice != TorvoZo.Oss.Common.Price.Zero)
					{
						orderItem.OrderItemPrice = new TorvoZo.Oss.Orders.OrderItemPrice(linePrice);
						orderItem.OrderItemPrice.LinePrice = linePrice;

						TorvoZo.Oss.Common.Price totalPrice = linePrice;
						foreach (TorvoZo.Oss.Orders.OrderItem subOrderItem in ossOrderItems)
						{
							totalPrice += OrderItem.GetOrderItemTotalPrice(subOrderItem);
						}
						if (totalPrice != linePrice)
						{
							orderItem.OrderItemPrice.Price = totalPrice;
						}
					}
					orderItem.CancelationQuantity = cancelationQuantity;
				}

				System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				System.Reflection.FieldInfo fieldInfo = typeof(TorvoZo.Oss.Orders.OrderItem).GetField("_compressed", flags); //OSS has no public setter - so we have to use reflections
				fieldInfo.SetValue(orderItem, true);
				orderItems.Add(orderItem);

				if (!wsOrderItemInfo.OrderTypeSpecified)
				{
					orderItem.Type = TorvoZo.Oss.Orders.OrderType.None;
				}
				else
				{
					orderItem.Type = OrderTypeConverter.Convert(wsOrderItemInfo.OrderType);
				}

				if (!wsOrderItemInfo.SalesStatusSpecified)
				{
					orderItem.SalesStatus = TorvoZo.Oss.Orders.SalesStatus.NoStatus;
				}
				else
				{
					try
					{
						orderItem.SalesStatus = (TorvoZo.Oss.Orders.SalesStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.SalesStatus), wsOrderItemInfo.SalesStatus.ToString());
					}
					catch
					{
						orderItem.SalesStatus = TorvoZo.Oss.Orders.SalesStatus.NoStatus;
						TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " + wsOrderItemInfo.SalesStatus.ToString(), TraceLevel.Warning, "Order", "OSS");
					}
				}
			}

			return orderItems;
		}
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class ContactInfo {
        
        private string contactIdField;
        
        private string firstNameField;
        
        private string lastNameField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }

        internal TorvoZo.Oss.Orders.ContactInfo Convert()
        {
            TorvoZo.Oss.Orders.ContactInfo contactInfo = new TorvoZo.Oss.Orders.ContactInfo();
            if (!string.IsNullOrEmpty(this.ContactId))
                contactInfo.ContactId = new Guid(this.ContactId);
            if (!string.IsNullOrEmpty(this.FirstName))
                contactInfo.FirstName = this.FirstName;
            if (!string.IsNullOrEmpty(this.LastName))
                contactInfo.LastName = this.LastName;
            return contactInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TicketOrderItemInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PackageOrderItemInfo))]
    public class OrderItemInfo {
        
        private string idField;
        
        private ProductInfo productInfoField;
        
        private ContactInfo contactInfoField;
        
        private Price unitPriceField;
        
        private ulong quantityField;
        
        private CategoryInfo consumerCategoryInfoField;
        
        private CategoryInfo priceCategoryInfoField;
        
        private OrderItemInfo[] orderItemInfosField;
        
        private SalesStatusEnum salesStatusField;
        
        private bool salesStatusFieldSpecified;
        
        private OrderTypeEnum orderTypeField;
        
        private bool orderTypeFieldSpecified;
        
        private Price linePriceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ProductInfo ProductInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ContactInfo ContactInfo {
            get {
                return this.contactInfoField;
            }
            set {
                this.contactInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Price UnitPrice {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ulong Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public CategoryInfo ConsumerCategoryInfo {
            get {
                return this.consumerCategoryInfoField;
            }
            set {
                this.consumerCategoryInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public CategoryInfo PriceCategoryInfo {
            get {
                return this.priceCategoryInfoField;
            }
            set {
                this.priceCategoryInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public OrderItemInfo[] OrderItemInfos {
            get {
                return this.orderItemInfosField;
            }
            set {
                this.orderItemInfosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public SalesStatusEnum SalesStatus {
            get {
                return this.salesStatusField;
            }
            set {
                this.salesStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalesStatusSpecified {
            get {
                return this.salesStatusFieldSpecified;
            }
            set {
                this.salesStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public OrderTypeEnum OrderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderTypeSpecified {
            get {
                return this.orderTypeFieldSpecified;
            }
            set {
                this.orderTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public Price LinePrice {
            get {
                return this.linePriceField;
            }
            set {
                this.linePriceField = value;
            }
        }

        public virtual void ConvertArguments(DateTime orderDate, ConversionContext context, out Guid id, out Guid productId, out string productName,
            out bool isAdditionalProductOnly, out TorvoZo.Oss.Inventory.Category productCategory, out Guid productCategoryId, out TorvoZo.Oss.Inventory.Product product,
            out TorvoZo.Oss.Common.Quantity quantity, out TorvoZo.Oss.Common.Quantity cancelationQuantity, out TorvoZo.Oss.Common.Price unitPrice,
            out TorvoZo.Oss.Common.Price linePrice, out decimal discount, out bool canceled, out TorvoZo.Oss.Inventory.Category consumerCategory, out Guid consumerCategoryId,
            out TorvoZo.Oss.Inventory.Category priceCategory, out Guid priceCategoryId, out TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attributes, out Guid contactId, out Guid cancelationOrderItemId,
            out TorvoZo.Oss.Orders.SalesStatus salesStatus)
        {
            attributes = new TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection();
            cancelationOrderItemId = Guid.Empty;
            cancelationQuantity = TorvoZo.Oss.Common.Quantity.Zero;
            discount = 0;

            id = (this.Id != null && this.Id.Length > 0 ? new Guid(this.Id) : Guid.Empty);
            productId = (this.ProductInfo.ProductId != null && this.ProductInfo.ProductId.Length > 0 ? new Guid(this.ProductInfo.ProductId) : Guid.Empty);
            TorvoZo.Oss.InventoryServices.CatalogContext catalogContext = context.GetCatalogContext(productId);

            TorvoZo.Oss.Inventory.Catalog catalog = null;
            product = null;
            productName = "";
            isAdditionalProductOnly = false;
            productCategory = null;
            productCategoryId = Guid.Empty;
            if (catalogContext != null)
            {
                catalog = catalogContext.Catalog;
                if (catalog != null)
                {
                    product = catalog.GetProduct(productId);
                }
                if (product != null)
                {
                    productName = product.Name;
                    isAdditionalProductOnly = product.IsAdditionalProductOnly;
                    productCategory = product.ProductCategory;
                    productCategoryId = (product.ProductCategory != null ? new Guid(product.ProductCategory.Guid) : Guid.Empty);
                }
            }
            quantity = new TorvoZo.Oss.Common.Quantity((decimal)this.Quantity, TorvoZo.Oss.Common.QuantityUnit.ItemQuantityUnit);

			try
			{
				if ((catalogContext != null) && (catalogContext.Contractor != null))
				{
					if (this.UnitPrice != null)
					{
						TorvoZo.Common.Financial.Currency currency = context.GetCurrency(catalogContext.Contractor.Id, this.UnitPrice.CurrencyCode.ToString());
					}
				}
				else
				{
					if (this.UnitPrice != null)
					{
						TorvoZo.Common.Financial.Currency currency = new TorvoZo.Common.Financial.Currency(this.UnitPrice.CurrencyCode.ToString());
					}
				}
			}
			catch
			{
				if (this.UnitPrice != null)
				{
					TorvoZo.Common.Financial.Currency currency = new TorvoZo.Common.Financial.Currency(this.UnitPrice.CurrencyCode.ToString());
				}
			}
            unitPrice = (this.UnitPrice != null ? OrderService.CheckAndCompletePrice(this.UnitPrice, context, productId, false) : TorvoZo.Oss.Common.Price.Zero);
            linePrice = (this.LinePrice != null ? OrderService.CheckAndCompletePrice(this.LinePrice, context, productId, true) : TorvoZo.Oss.Common.Price.Zero);
            canceled = false;
            if (this.SalesStatus == SalesStatusEnum.Canceled || this.SalesStatus == SalesStatusEnum.CanceledAndTransferred || this.SalesStatus == SalesStatusEnum.CanceledAndRejected)
            {
                canceled = true;
            }

            if ((product != null) && (product.ConsumerCategory != null))
            {
                try
                {
                    consumerCategory = new TorvoZo.Oss.Inventory.Category((TorvoZo.Oss.Common.Attributes.AttributeInstance<string>)product.ConsumerCategory.AttributeInstance.AttributeType.CreateAttribute(this.ConsumerCategoryInfo.CategoryId));
                }
                catch
                {
                    consumerCategory = null;
                }
            }
            else
            {
                consumerCategory = null;
            }
            consumerCategoryId = ((this.ConsumerCategoryInfo != null && this.ConsumerCategoryInfo.CategoryId != null && this.ConsumerCategoryInfo.CategoryId.Length > 0) ? new Guid(this.ConsumerCategoryInfo.CategoryId) : Guid.Empty);
            
            if ((product != null) && (product.PriceCategory != null))
            {
                try
                {
                    priceCategory = new TorvoZo.Oss.Inventory.Category((TorvoZo.Oss.Common.Attributes.AttributeInstance<string>)product.PriceCategory.AttributeInstance.AttributeType.CreateAttribute(this.PriceCategoryInfo.CategoryId));
                }
                catch
                {
                    priceCategory = null;
                }
            }
            else
            {
                priceCategory = null;
            }
            priceCategoryId = ((this.PriceCategoryInfo != null && this.PriceCategoryInfo.CategoryId != null && this.PriceCategoryInfo.CategoryId.Length > 0) ? new Guid(this.PriceCategoryInfo.CategoryId) : Guid.Empty);
            attributes = new TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection();
            if (product != null)
                attributes = product.GetAttributes(consumerCategory, priceCategory, false);
            contactId = (this.ContactInfo != null && this.ContactInfo.ContactId != null && this.ContactInfo.ContactId.Length > 0 ? new Guid(this.ContactInfo.ContactId) : Guid.Empty);
			salesStatus = TorvoZo.Oss.Orders.SalesStatus.NoStatus;
			try
			{
				if (this.SalesStatusSpecified)
				{
					salesStatus = (TorvoZo.Oss.Orders.SalesStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.SalesStatus), this.SalesStatus.ToString(), true);
				}
			}
			catch
			{
				TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " + this.SalesStatus.ToString(), TraceLevel.Warning, "Order", "OSS");
			}
		}

		internal static bool? GetNetPrices(OrderItemInfo orderItem)
		{
			if (orderItem == null)
			{
				throw new ArgumentNullException("orderItem");
			}

			bool? netPrices = null;
			if (orderItem.UnitPrice != null)
			{
				netPrices = orderItem.UnitPrice.NetPrice;
			}
			else if (orderItem.LinePrice != null)
			{
				netPrices = orderItem.LinePrice.NetPrice;
			}
			if (netPrices.HasValue)
				return netPrices;

			if (orderItem.OrderItemInfos != null)
			{
				foreach (var subOrderItem in orderItem.OrderItemInfos)
				{
					var subNetPrices = GetNetPrices(subOrderItem);
					if (subNetPrices.HasValue)
						return subNetPrices;
				}
			}
			if (orderItem is PackageOrderItemInfo packageOrderItemInfo && packageOrderItemInfo.PackageOrderSubItems != null)
			{
				foreach (var subOrderItem in packageOrderItemInfo.PackageOrderSubItems)
				{
					var subNetPrices = GetNetPrices(subOrderItem);
					if (subNetPrices.HasValue)
						return subNetPrices;
				}
			}
			return null;
		}
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class ProductInfo {
        
        private string productIdField;
        
        private string productNameField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
    }
}

#pragma warning restore 1591
