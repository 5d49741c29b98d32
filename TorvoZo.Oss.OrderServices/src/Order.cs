using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.OrderServices.Proxy;

namespace TorvoZo.Oss.OrderServices.Proxy
{
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.example/dta/saleschannel/v16/salesdata")]
	public class Order
	{
		private string idField;
		private System.DateTime dateField;
		private System.DateTime systemDateField;
		private bool systemDateFieldSpecified;
		private string contactIdField;
		private Price totalPriceField;
		private string paymentTransactionCodeField;
		private string voucherNumberField;
		private string confirmationNumberField;
		private OrderItem[] orderItemsField;
		private TorvoZo.Oss.OrderServices.Proxy.Attribute[] attributesField;
		private DeliveryModeEnum deliveryModeField;
		private bool deliveryModeFieldSpecified;
		private Seller sellerField;
		private bool isCreatedAsReservationField;
		private bool isCreatedAsReservationFieldSpecified;
		private string contractIdField;
		private int versionField;
		private bool versionFieldSpecified;
		private string shiftIdField;
		private CountryCodeEnum taxJurisdictionField;
		private bool taxJurisdictionFieldSpecified;
		private string authorizingUserNameField;

		[XmlElement(Order = 0)]
		public string Id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}

		[XmlElement(Order = 1)]
		public System.DateTime Date
		{
			get
			{
				return this.dateField;
			}
			set
			{
				this.dateField = value;
			}
		}

		[XmlElement(Order = 2)]
		public System.DateTime SystemDate
		{
			get
			{
				return this.systemDateField;
			}
			set
			{
				this.systemDateField = value;
			}
		}

		[XmlIgnore]
		public bool SystemDateSpecified
		{
			get
			{
				return this.systemDateFieldSpecified;
			}
			set
			{
				this.systemDateFieldSpecified = value;
			}
		}

		[XmlElement(Order = 3)]
		public string ContactId
		{
			get
			{
				return this.contactIdField;
			}
			set
			{
				this.contactIdField = value;
			}
		}

		[XmlElement(Order = 4)]
		public Price TotalPrice
		{
			get
			{
				return this.totalPriceField;
			}
			set
			{
				this.totalPriceField = value;
			}
		}

		[XmlElement(Order = 5)]
		public string PaymentTransactionCode
		{
			get
			{
				return this.paymentTransactionCodeField;
			}
			set
			{
				this.paymentTransactionCodeField = value;
			}
		}

		[XmlElement(Order = 6)]
		public string VoucherNumber
		{
			get
			{
				return this.voucherNumberField;
			}
			set
			{
				this.voucherNumberField = value;
			}
		}

		[XmlElement(Order = 7)]
		public string ConfirmationNumber
		{
			get
			{
				return this.confirmationNumberField;
			}
			set
			{
				this.confirmationNumberField = value;
			}
		}

		[XmlArrayItem(IsNullable = false)]
		[XmlArray(Order = 8)]
		public OrderItem[] OrderItems
		{
			get
			{
				return this.orderItemsField;
			}
			set
			{
				this.orderItemsField = value;
			}
		}

		[XmlArrayItem("Attribute", Namespace = "http://www.torvozo.example/dta/saleschannel/v16/commoncatalogdata", IsNullable = false)]
		[XmlArray(Order = 9)]
		public TorvoZo.Oss.OrderServices.Proxy.Attribute[] Attributes
		{
			get
			{
				return this.attributesField;
			}
			set
			{
				this.attributesField = value;
			}
		}

		[XmlElement(Order = 10)]
		public DeliveryModeEnum DeliveryMode
		{
			get
			{
				return this.deliveryModeField;
			}
			set
			{
				this.deliveryModeField = value;
			}
		}

		[XmlIgnore]
		public bool DeliveryModeSpecified
		{
			get
			{
				return this.deliveryModeFieldSpecified;
			}
			set
			{
				this.deliveryModeFieldSpecified = value;
			}
		}

		[XmlElement(Order = 11)]
		public Seller Seller
		{
			get
			{
				return this.sellerField;
			}
			set
			{
				this.sellerField = value;
			}
		}

		[XmlElement(Order = 12)]
		public bool IsCreatedAsReservation
		{
			get
			{
				return this.isCreatedAsReservationField;
			}
			set
			{
				this.isCreatedAsReservationField = value;
			}
		}

		[XmlIgnore]
		public bool IsCreatedAsReservationSpecified
		{
			get
			{
				return this.isCreatedAsReservationFieldSpecified;
			}
			set
			{
				this.isCreatedAsReservationFieldSpecified = value;
			}
		}

		[XmlElement(Order = 13)]
		public string ContractId
		{
			get
			{
				return this.contractIdField;
			}
			set
			{
				this.contractIdField = value;
			}
		}

		[XmlElement(Order = 14)]
		public int Version
		{
			get
			{
				return this.versionField;
			}
			set
			{
				this.versionField = value;
			}
		}

		[XmlIgnore]
		public bool VersionSpecified
		{
			get
			{
				return this.versionFieldSpecified;
			}
			set
			{
				this.versionFieldSpecified = value;
			}
		}

		[XmlElement(Order = 15)]
		public string ShiftId
		{
			get
			{
				return this.shiftIdField;
			}
			set
			{
				this.shiftIdField = value;
			}
		}

		[XmlElement(Order = 16)]
		public CountryCodeEnum TaxJurisdiction
		{
			get
			{
				return this.taxJurisdictionField;
			}
			set
			{
				this.taxJurisdictionField = value;
			}
		}

		[XmlIgnore]
		public bool TaxJurisdictionSpecified
		{
			get
			{
				return this.taxJurisdictionFieldSpecified;
			}
			set
			{
				this.taxJurisdictionFieldSpecified = value;
			}
		}

		[XmlElement(Order = 17)]
		public string AuthorizingUserName
		{
			get
			{
				return this.authorizingUserNameField;
			}
			set
			{
				this.authorizingUserNameField = value;
			}
		}

		public Order()
		{
		}

		public Order(Orders.Order order, string languageCode)
		{
			this.Date = ServiceTimeConverter.ConvertTimeToService(order.Date);
			this.ContactId = order.ContactId != Guid.Empty ? order.ContactId.ToString() : null;

			this.Id = order.Id != Guid.Empty ? order.Id.ToString() : null;
			if(order.ContractId.HasValue)
			{
				this.ContractId = order.ContractId.ToString();
			}

			if (order.Price != TorvoZo.Oss.Common.Price.Zero)
			{
				this.TotalPrice = new Proxy.Price(order.Price);
			}
			else
			{
				//das muss hier gesetzt werden
				//ohne Preis kommt bei ApplyTicket Odata der Fehler
				//@<Property Name="TotalPrice" Type="TorvoZo.Oss.Common.Price">  <PropertyRef Name="AmountGross" /><PropertyRef Name="AmountNet" /><PropertyRef Name="CurrencyCode" />  </Property>
				this.TotalPrice = new Price()
				{
					AmountGross = 0,
					AmountGrossSpecified = false,
					AmountNet = 0,
					AmountNetSpecified = false,
					CurrencyCode = CurrencyCodeEnum.EUR,
					TaxDetails = null,
					CalculateFromPreviousAmount = false,
					CalculateFromPreviousAmountSpecified = false,
					NetPrice = false
				};
			}

			this.DeliveryMode = (DeliveryModeEnum)Enum.Parse(typeof(DeliveryModeEnum), order.DeliveryMode.ToString(), true);
			this.DeliveryModeSpecified = true;

			this.IsCreatedAsReservation = order.IsCreatedAsReservation;
			this.IsCreatedAsReservationSpecified = true;

			this.VoucherNumber = order.VoucherNumber;
			this.PaymentTransactionCode = order.PaymentTransactionCode;
			this.ConfirmationNumber = order.ConfirmationNumber;
			if (!string.IsNullOrEmpty(order.AuthorizingUserName))
			{
				this.AuthorizingUserName = order.AuthorizingUserName;
			}

			if (order.ShiftId.HasValue)
			{
				this.ShiftId = order.ShiftId.Value.ToString();
			}

			if (order.TaxJurisdiction.HasValue)
			{
				this.TaxJurisdiction = (CountryCodeEnum)Enum.Parse(typeof(CountryCodeEnum), order.TaxJurisdiction.Value.ToString());
				this.taxJurisdictionFieldSpecified = true;
			}

			if (order.Seller != null)
			{
				this.Seller = new Proxy.Seller(order.Seller);
			}

			if (order.Attributes != null)
			{
				Attributes = OrderItem.CreateAttributes(languageCode, order.Attributes)?.ToArray();
			}

			List<OrderItem> osOrderItemList = new List<OrderItem>();
			foreach (TorvoZo.Oss.Orders.OrderItem orderItem in order.OrderItems)
			{
				if (orderItem is TorvoZo.Oss.Orders.TicketOrderItem)
				{
					OrderItem tOrderItem = new TicketOrderItem(orderItem as TorvoZo.Oss.Orders.TicketOrderItem, languageCode);
					osOrderItemList.Add(tOrderItem);
				}
				else if (orderItem is TorvoZo.Oss.Orders.PackageOrderItem)
				{
					OrderItem pOrderItem = new PackageOrderItem(orderItem as TorvoZo.Oss.Orders.PackageOrderItem, languageCode);
					osOrderItemList.Add(pOrderItem);
				}
				else if (orderItem != null)
				{
					OrderItem oOrderItem = new OrderItem(orderItem, languageCode);
					osOrderItemList.Add(oOrderItem);
				}
			}
			this.OrderItems = osOrderItemList?.ToArray();
		}

		public Orders.Order Convert(ConversionContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			DateTime orderDate = ServiceTimeConverter.ConvertTimeFromService(Date);
			CountryCode? countryCode = context.CountryCode;
			Guid contactId = ContactId != null && ContactId.Length > 0 ? new Guid(ContactId) : Guid.Empty;

			TorvoZo.Oss.Orders.Order order = new TorvoZo.Oss.Orders.Order(orderDate, countryCode, PaymentTransactionCode, VoucherNumber, ConfirmationNumber, contactId);
			order.Id = Id != null && Id.Length > 0 ? new Guid(Id) : Guid.Empty;
			if (DeliveryModeSpecified)
			{
				order.DeliveryMode = (TorvoZo.Oss.Orders.DeliveryModeEnum)Enum.Parse(typeof(TorvoZo.Oss.Orders.DeliveryModeEnum), DeliveryMode.ToString(), true);
			}
			order.IsCreatedAsReservation = IsCreatedAsReservation;
			if (!string.IsNullOrEmpty(ContractId))
			{
				order.ContractId = new Guid(ContractId);
			}
			if (!string.IsNullOrEmpty(ShiftId))
			{
				order.ShiftId = new Guid(ShiftId);
			}

			if (TaxJurisdictionSpecified)
			{
				order.TaxJurisdiction = (CountryCode)Enum.Parse(typeof(CountryCode), TaxJurisdiction.ToString(), true);
			}

			if (this.Seller != null)
			{
				order.Seller = this.Seller.Convert();
			}

			if (this.Attributes != null)
			{
				foreach (var attribute in OrderItem.ConvertAttributes(context, this.Attributes?.ToList()))
				{
					order.Attributes.Add(attribute);
				}
			}

			if (OrderItems != null)
			{
				foreach (var orderItem in GetOrderItems(OrderItems?.ToList(), 1, context, order.Date))
				{
					order.AddOrderItem(orderItem);
				}
			}

			// Alle OrderItems inkl. SubOrderItems sortieren
			order.SortOrderItems();

			return order;
		}

		public static OrderItemCollection ConvertOrderItems(List<OrderItem> orderItemList, ConversionContext context, DateTime timestamp)
		{
			return GetOrderItems(orderItemList, 1, context, timestamp);
		}

		private static OrderItemCollection GetOrderItems(List<OrderItem> wsOrderItemList, int totalItems, ConversionContext context, DateTime orderDate)
		{
			return GetOrderItems(wsOrderItemList, totalItems, context, orderDate, null, null, null);
		}

		private static OrderItemCollection GetOrderItems(List<OrderItem> wsOrderItemList, int totalItems, ConversionContext context, DateTime orderDate, TorvoZo.Oss.Inventory.Product parentProduct, TorvoZo.Oss.Inventory.Category parentConsumerCategory, TorvoZo.Oss.Inventory.Category parentPriceCategory)
		{
			OrderItemCollection orderItemCollection = new OrderItemCollection();
			foreach (OrderItem webOrderItem in wsOrderItemList)
			{
				TorvoZo.Oss.Orders.OrderItem nonWebOrderItem = null;

				//Pflichtfelder vom Web Service OrderItem lesen
				Guid id;
				Guid productId;
				string productName;
				bool isInstantTicketReservation;
				TorvoZo.Oss.Inventory.Category productGroup;
				Guid organizationUnitId;
				TorvoZo.Oss.Inventory.Product product;
				TorvoZo.Oss.Common.Quantity quantity;
				TorvoZo.Oss.Common.Quantity valueQuantity;
				TorvoZo.Oss.Common.Quantity cancelationQuantity;
				TorvoZo.Oss.Common.Price price;
				TorvoZo.Oss.Common.Price baseUnitPrice;
				TorvoZo.Oss.Common.Price unitPrice;
				decimal taxRate;
				bool isManualTaxRate;
				TorvoZo.Oss.Inventory.Category consumerCategory = null;
				Guid consumerCategoryId;
				TorvoZo.Oss.Inventory.Category priceCategory = null;
				Guid priceCategoryId;
				ObjectAttributesCollection attributes;
				Guid orderId;
				Guid bundleGroupId;
				Guid ruleId;
				Nullable<Guid> contractReservationId;
				DateTime requestedValidFrom;
				bool isPreactivated;
				Guid responsibleUserId;
				SalesStatus orderItemSalesStatus;
				Nullable<short> sortOrder;
				PermissionTypes permissionType;
				bool isGenericProduct;
				string validityDayTypes;

				//SubPackageItem-OrderItem
				if (webOrderItem is PackageOrderItem)
				{
					PackageOrderItem packageOrderItem = webOrderItem as PackageOrderItem;

					packageOrderItem.ConvertArguments(orderDate, context, out id, out organizationUnitId, out productName, out isGenericProduct, out productGroup, out productId, out product, out quantity, out cancelationQuantity, out unitPrice, out baseUnitPrice, out price, out taxRate, out isManualTaxRate, out consumerCategory, out consumerCategoryId, out priceCategory, out priceCategoryId, out attributes, out orderId, out bundleGroupId, out ruleId, out contractReservationId, out orderItemSalesStatus, out sortOrder, out isInstantTicketReservation, out validityDayTypes);

					// SubOrderItems des OrderItems vom Typ Package konvertieren
					OrderItemCollection subOrderItems = new OrderItemCollection();
					if (webOrderItem.OrderItems != null)
					{
						subOrderItems = GetOrderItems(webOrderItem.OrderItems?.ToList(), (int)webOrderItem.Quantity * totalItems, context, orderDate, product, consumerCategory, priceCategory);
					}

					AdditionalProductItem additionalProductItem = GetAdditionalProductItem(parentProduct, parentConsumerCategory, parentPriceCategory, product);

					OrderItemCollection packageOrderSubItems = new OrderItemCollection();
					if (packageOrderItem.PackageOrderSubItems != null)
					{
						packageOrderSubItems = GetOrderItems(packageOrderItem.PackageOrderSubItems?.ToList(), totalItems * (int)packageOrderItem.Quantity, context, orderDate);
					}

					nonWebOrderItem = new TorvoZo.Oss.Orders.PackageOrderItem(id, organizationUnitId, productName, product, quantity, unitPrice, taxRate, isManualTaxRate, orderItemSalesStatus, validityDayTypes, consumerCategory, consumerCategoryId, priceCategory, priceCategoryId, attributes, orderId, bundleGroupId, subOrderItems, packageOrderSubItems, additionalProductItem, isGenericProduct, productCategory: productGroup, productCategoryId: productId, netPrices: OrderItem.GetNetPrices(packageOrderItem) ?? false)
					{
						CancelationQuantity = cancelationQuantity,
						BaseUnitPrice = baseUnitPrice,
						RuleId = ruleId,
						ContractReservationId = contractReservationId
					};

					TorvoZo.Oss.Common.Price pkgPrice = OrderItem.GetPackageOrderItemTotalPrice(nonWebOrderItem as TorvoZo.Oss.Orders.PackageOrderItem);

					nonWebOrderItem.OrderItemPrice = new OrderItemPrice(pkgPrice);
					nonWebOrderItem.OrderItemPrice.LinePrice = price;

					// zusätzliches Sync., wenn Pauschalposten als Netto-Preis definiert ist (kommt i.d.R. auch nur bei Pauschalposten vor)
					if (nonWebOrderItem.UnitPrice != TorvoZo.Oss.Common.Price.Zero)
					{
						foreach (var orderItem in packageOrderSubItems)
						{
							if (orderItem.UnitPrice == TorvoZo.Oss.Common.Price.Zero) //true (Ware)
							{
								// Unit-Preis anpassen (falsches Netto wird hier übergeschrieben, was wir so haben wollen)
								OrderItem.SetNetPrices(orderItem, nonWebOrderItem.NetPrices);
							}
						}
					}
					// zusätzliches Sync., wenn Subitem als Gesamt-Preis
					// ok., damit in .NET (immer) gross und net konsistent ist, wird die Berechnung LINE-bzw. Total-Price über FillLinePrice- bzw. FillTotalPrice-Methoden fortgesetzt
					foreach (var orderItem in packageOrderSubItems)
					{
						if (orderItem.UnitPrice != TorvoZo.Oss.Common.Price.Zero)
						{
							nonWebOrderItem.UnitPrice = TorvoZo.Oss.Common.Price.Zero;
							nonWebOrderItem.OrderItemPrice.LinePrice = TorvoZo.Oss.Common.Price.Zero;
							break; // für die Konsistenz kommt die erste Position reichen
						}
					}
				}
				//Ticket-OrderItem
				else if (webOrderItem is TicketOrderItem)
				{
					TicketOrderItem ticketOrderItem = webOrderItem as TicketOrderItem;

					ticketOrderItem.ConvertArguments(orderDate, context, out id, out organizationUnitId, out productName, out isGenericProduct, out productGroup, out productId, out product, out quantity, out valueQuantity, out cancelationQuantity, out unitPrice, out baseUnitPrice, out price, out taxRate, out isManualTaxRate, out consumerCategory, out consumerCategoryId, out priceCategory, out priceCategoryId, out attributes, out orderId, out bundleGroupId, out ruleId, out contractReservationId, out requestedValidFrom, out isPreactivated, out responsibleUserId, out orderItemSalesStatus, out sortOrder, out isInstantTicketReservation, out validityDayTypes, out permissionType);

					OrderItemCollection orderItems = new OrderItemCollection();
					if (webOrderItem.OrderItems != null)
					{
						orderItems = GetOrderItems(webOrderItem.OrderItems?.ToList(), (int)webOrderItem.Quantity * totalItems, context, orderDate, product, consumerCategory, priceCategory);
					}

					AdditionalProductItem additionalProductItem = GetAdditionalProductItem(parentProduct, parentConsumerCategory, parentPriceCategory, product);

					TicketItemCollection ticketItems = new TicketItemCollection();

					nonWebOrderItem = new TorvoZo.Oss.Orders.TicketOrderItem(id, organizationUnitId, productName, product, quantity, unitPrice, taxRate, isManualTaxRate, orderItemSalesStatus, validityDayTypes, consumerCategory, consumerCategoryId, priceCategory, priceCategoryId, attributes, orderId, bundleGroupId, TicketMediaType.Undefined, requestedValidFrom, isPreactivated, ticketItems, orderItems, additionalProductItem, isGenericProduct, productCategory: productGroup, productCategoryId: productId, netPrices: OrderItem.GetNetPrices(ticketOrderItem) ?? false);

					// "höchste" Preisauszeichnung der eingebetteten TicketItems fortschreiben in TicketOrderItem.OrderItemPrice.LinePrice
					if (price != TorvoZo.Oss.Common.Price.Zero)
					{
						nonWebOrderItem.OrderItemPrice = new OrderItemPrice(price);
						nonWebOrderItem.OrderItemPrice.LinePrice = price;

						// das "höchste" Netto ermitteln, für den Fall, dass ein Subitem netto ist
						TorvoZo.Oss.Common.Price maxNetTicketPrice = price;
						foreach (var subTicket in orderItems)
						{
							maxNetTicketPrice = maxNetTicketPrice + OrderItem.GetOrderItemTotalPrice(subTicket);
						}
						if (maxNetTicketPrice != price)
						{
							nonWebOrderItem.OrderItemPrice.Price = maxNetTicketPrice;
						}
					}

					nonWebOrderItem.BaseUnitPrice = baseUnitPrice;
					nonWebOrderItem.RuleId = ruleId;
					nonWebOrderItem.ContractReservationId = contractReservationId;
					nonWebOrderItem.CancelationQuantity = cancelationQuantity;
					((TorvoZo.Oss.Orders.TicketOrderItem)nonWebOrderItem).ValueQuantity = valueQuantity;
					((TorvoZo.Oss.Orders.TicketOrderItem)nonWebOrderItem).PermissionType = permissionType;

					// TicketItems konvertieren
					{
						List<TorvoZo.Oss.Orders.TicketItem> wsTicketItems = new List<TorvoZo.Oss.Orders.TicketItem>();
						foreach (TicketItem ticket in ticketOrderItem.TicketItems)
						{
							wsTicketItems.Add(ticket.Convert(nonWebOrderItem as TorvoZo.Oss.Orders.TicketOrderItem, context));
						}
						((TorvoZo.Oss.Orders.TicketOrderItem)nonWebOrderItem).SetTicketItems(wsTicketItems);

						// zusätzlich konvertierten CalculatedRefundPrice setzen
						if (ticketOrderItem.CalculatedRefundPrice != null)
						{
							((TorvoZo.Oss.Orders.TicketOrderItem)nonWebOrderItem).CalculatedRefundPrice = OrderService.CheckAndCompletePrice(ticketOrderItem.CalculatedRefundPrice, context, organizationUnitId, true);
						}
					}
				}
				//sonstiges OrderItem
				else if (webOrderItem != null)
				{
					webOrderItem.ConvertArguments(orderDate, context, out id, out organizationUnitId, out productName, out isGenericProduct, out productGroup, out productId, out product, out quantity, out cancelationQuantity, out unitPrice, out baseUnitPrice, out price, out taxRate, out isManualTaxRate, out consumerCategory, out consumerCategoryId, out priceCategory, out priceCategoryId, out attributes, out orderId, out bundleGroupId, out ruleId, out contractReservationId, out orderItemSalesStatus, out sortOrder, out isInstantTicketReservation, out validityDayTypes);

					OrderItemCollection orderItems = new OrderItemCollection();
					if (webOrderItem.OrderItems != null)
					{
						orderItems = GetOrderItems(webOrderItem.OrderItems?.ToList(), (int)webOrderItem.Quantity * totalItems, context, orderDate, product, consumerCategory, priceCategory);
					}

					AdditionalProductItem additionalProductItem = GetAdditionalProductItem(parentProduct, parentConsumerCategory, parentPriceCategory, product);

					nonWebOrderItem = new TorvoZo.Oss.Orders.OrderItem(id, organizationUnitId, productName, product, quantity, unitPrice, taxRate, isManualTaxRate, orderItemSalesStatus, validityDayTypes, consumerCategory, consumerCategoryId, priceCategory, priceCategoryId, attributes, orderId, bundleGroupId, orderItems, additionalProductItem, isGenericProduct, productCategory: productGroup, productCategoryId: productId, netPrices: OrderItem.GetNetPrices(webOrderItem) ?? false);

					if (price != TorvoZo.Oss.Common.Price.Zero)
					{
						nonWebOrderItem.OrderItemPrice = new OrderItemPrice(price);
						nonWebOrderItem.OrderItemPrice.LinePrice = price;

						// das "höchste" Netto ermitteln, für den Fall, dass ein Subitem netto ist
						TorvoZo.Oss.Common.Price maxNetType = price;
						foreach (var subitem in orderItems)
						{
							maxNetType = maxNetType + OrderItem.GetOrderItemTotalPrice(subitem);
						}
						if (maxNetType != price)
						{
							nonWebOrderItem.OrderItemPrice.Price = maxNetType;
						}
					}

					((TorvoZo.Oss.Orders.OrderItem)nonWebOrderItem).CancelationQuantity = cancelationQuantity;
					((TorvoZo.Oss.Orders.OrderItem)nonWebOrderItem).BaseUnitPrice = baseUnitPrice;
					((TorvoZo.Oss.Orders.OrderItem)nonWebOrderItem).RuleId = ruleId;
					((TorvoZo.Oss.Orders.OrderItem)nonWebOrderItem).ContractReservationId = contractReservationId;
				}

				orderItemCollection.Add(nonWebOrderItem);

				//Nur beim Kopieren eines Orders der Fall....
				// hier müssen wir aufpassen!!!!
				if (webOrderItem.OrderStateHistories != null)
				{
					nonWebOrderItem.OrderStateHistories = new List<TorvoZo.Oss.Orders.OrderStateHistory>();

					foreach (var orderStateHistory in webOrderItem.OrderStateHistories)
					{
						if (orderStateHistory.FieldName == "salesStatus")
						{
							SalesStatus tmpSalesStatus = SalesStatus.NotPaid;
							try
							{
								tmpSalesStatus = (SalesStatus)Enum.Parse(typeof(SalesStatus), orderStateHistory.FieldValue);
							}
							catch
							{
								TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " + orderStateHistory.FieldValue, TraceLevel.Warning, "Order", "OSS");
							}
							var salesStatusHistory = new TorvoZo.Oss.Orders.SalesStatusOrderStateHistory(tmpSalesStatus, orderStateHistory.ChangedAt, orderStateHistory.ChangedByOrganizationShortName, orderStateHistory.ChangedByOrganizatioExternalId, orderStateHistory.ChangedByUserName, orderStateHistory.ChangedByPointOfSaleName);
							nonWebOrderItem.OrderStateHistories.Add(salesStatusHistory);
						}
						else if (orderStateHistory.FieldName == "permissionStatus")
						{
							PermissionStatus tmpPermissionStatus = PermissionStatus.NoStatus;
							try
							{
								tmpPermissionStatus = (PermissionStatus)Enum.Parse(typeof(PermissionStatus), orderStateHistory.FieldValue);
							}
							catch
							{
								TorvoZo.Common.Trace.Trace.Write(string.Format("PermissionStatus '{0}' could not be converted", orderStateHistory.FieldValue), TraceLevel.Warning, "Order", "OSS");
							}
							TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory newHistory = new TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory(tmpPermissionStatus, orderStateHistory.ChangedAt, orderStateHistory.ChangedByOrganizationShortName, orderStateHistory.ChangedByOrganizatioExternalId, orderStateHistory.ChangedByUserName, orderStateHistory.ChangedByPointOfSaleName);
							nonWebOrderItem.OrderStateHistories.Add(newHistory);
						}
						else
						{
							TorvoZo.Oss.Orders.GenericOrderStateHistory newHistory = new TorvoZo.Oss.Orders.GenericOrderStateHistory(orderStateHistory.FieldName, orderStateHistory.FieldValue, orderStateHistory.ChangedAt, orderStateHistory.ChangedByOrganizationShortName, orderStateHistory.ChangedByOrganizatioExternalId, orderStateHistory.ChangedByUserName, orderStateHistory.ChangedByPointOfSaleName);
							nonWebOrderItem.OrderStateHistories.Add(newHistory);
						}
					}
				}

				// sonstige namenlose properties konvertiert setzen
				if (webOrderItem.VersionSpecified)
				{
					nonWebOrderItem.Version = webOrderItem.Version;
				}
				else
				{
					nonWebOrderItem.Version = 0;
				}

				if (!webOrderItem.OrderTypeSpecified)
				{
					// Default auf Sales setzen
					nonWebOrderItem.Type = TorvoZo.Oss.Orders.OrderType.ProductOrder;
				}
				else
				{
					nonWebOrderItem.Type = Proxy.OrderTypeConverter.Convert(webOrderItem.OrderType);
				}

				if (!webOrderItem.SalesStatusSpecified)
				{
					// Default auf PaymentOpen setzen
					nonWebOrderItem.SalesStatus = TorvoZo.Oss.Orders.SalesStatus.NotPaid;
				}
				else
				{
					try
					{
						nonWebOrderItem.SalesStatus = (TorvoZo.Oss.Orders.SalesStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.SalesStatus), webOrderItem.SalesStatus.ToString());
					}
					catch
					{
						nonWebOrderItem.SalesStatus = TorvoZo.Oss.Orders.SalesStatus.NotPaid;                       // Default auf PaymentOpen bei Falschwert setzen.
						TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " + webOrderItem.SalesStatus.ToString(), TraceLevel.Warning, "Order", "OSS");
					}
				}

				if (webOrderItem.SortOrderSpecified)
				{
					nonWebOrderItem.SortOrder = webOrderItem.SortOrder;
				}
				else
				{
					nonWebOrderItem.SortOrder = null;
				}
			}

			return orderItemCollection;
		}

		/// <summary>
		/// Hole das additionale Produkt aus dem ParentProdukt für das Produkt
		/// ACHTUNG - Das ist ziemlich buggy da man den SO, SG und PG aus dem CachedOrdr nicht sicher erhalten kann
		///           deswegen wir hier zweimal gesucht. Einmal mit dem ObjectRef und einmal mit der ID
		/// </summary>
		/// <param name="parentProduct"></param>
		/// <param name="parentConsumerCategory"></param>
		/// <param name="parentPriceCategory"></param>
		/// <param name="product"></param>
		/// <returns></returns>
		private static AdditionalProductItem GetAdditionalProductItem(TorvoZo.Oss.Inventory.Product parentProduct, TorvoZo.Oss.Inventory.Category parentConsumerCategory, TorvoZo.Oss.Inventory.Category parentPriceCategory, TorvoZo.Oss.Inventory.Product product)
		{
			AdditionalProductItem additionalProductItem = null;
			try
			{
				MerchandizeProduct mpp = parentProduct as MerchandizeProduct;
				if (mpp != null)
				{
					// hole alle additionale-Produkte
					IEnumerable<AdditionalProductItem> itemList = mpp.GetAdditionalProductItems(parentConsumerCategory, parentPriceCategory);

					// erster Versuch mit ObjectRef
					foreach (AdditionalProductItem item in itemList)
					{
						if (item.Product == product)
						{
							additionalProductItem = item;
							break;
						}
					}

					// zweiter Versuch mit ID
					if (additionalProductItem == null)
					{
						foreach (AdditionalProductItem item in itemList)
						{
							if (item.Product.Id == product.Id)
							{
								additionalProductItem = item;
								break;
							}
						}
					}
				}
			}
			catch
			{
				TorvoZo.Common.Trace.Trace.Write("TorvoZo.Oss.OrderServices.Proxy.Order.GetOrderItems: Could not determine additional product item!", TraceLevel.Error, "Order", "OSS");
			}

			return additionalProductItem;
		}
	}
}
