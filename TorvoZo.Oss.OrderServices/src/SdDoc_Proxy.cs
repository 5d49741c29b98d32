using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Diagnostics;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class TicketOrderItem : OrderItem
    {
        
        private System.DateTime validFromField;
        
        private bool validFromFieldSpecified;
        
        private bool isDepotTicketField;
        
        private Value valueField;
        
        private PermissionTypeEnum permissionTypeField;
        
        private bool permissionTypeFieldSpecified;
        
        private TicketItem[] ticketItemsField;
        
        private Price calculatedRefundPriceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime ValidFrom
        {
            get
            {
                return this.validFromField;
            }
            set
            {
                this.validFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidFromSpecified
        {
            get
            {
                return this.validFromFieldSpecified;
            }
            set
            {
                this.validFromFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool IsDepotTicket
        {
            get
            {
                return this.isDepotTicketField;
            }
            set
            {
                this.isDepotTicketField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public Value Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PermissionTypeEnum PermissionType
        {
            get
            {
                return this.permissionTypeField;
            }
            set
            {
                this.permissionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PermissionTypeSpecified
        {
            get
            {
                return this.permissionTypeFieldSpecified;
            }
            set
            {
                this.permissionTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TicketItem[] TicketItems
        {
            get
            {
                return this.ticketItemsField;
            }
            set
            {
                this.ticketItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public Price CalculatedRefundPrice
        {
            get
            {
                return this.calculatedRefundPriceField;
            }
            set
            {
                this.calculatedRefundPriceField = value;
            }
        }

        public TicketOrderItem()
        {
        }

        public TicketOrderItem(TorvoZo.Oss.Orders.TicketOrderItem ticketOrderItem, string languageCode) : base(ticketOrderItem, languageCode)
        {
            TicketItems = new TicketItem[ticketOrderItem.TicketItems.ToArray().Length];
            int i = 0;

            foreach (TorvoZo.Oss.Orders.TicketItem ticketItem in ticketOrderItem.TicketItems)
            {
                TicketItems[i++] = new TicketItem(ticketItem, languageCode);
            }

            this.IsDepotTicket = ticketOrderItem.IsDepotTicket;

            this.ValidFrom = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(ticketOrderItem.ValidFrom);
            this.ValidFromSpecified = !(this.ValidFrom <= DateTime.MinValue || this.ValidFrom >= DateTime.MaxValue);

            if (ticketOrderItem.ValueQuantity != TorvoZo.Oss.Common.Quantity.Zero)
            {
                this.Value = new Value(ticketOrderItem.ValueQuantity);
            }

            ContactId = ticketOrderItem.ContactId != Guid.Empty ? ticketOrderItem.ContactId.ToString() : null;

            if (ticketOrderItem.ContractReservationId.HasValue)
            {
                this.ContractReservationId = ticketOrderItem.ContractReservationId.ToString();
            }

            Nullable<PermissionTypeEnum> permType = PermissionTypeConverter.Convert(ticketOrderItem.PermissionType);
            if (permType.HasValue)
            {
                this.PermissionType = PermissionTypeConverter.Convert(ticketOrderItem.PermissionType).Value;
                this.PermissionTypeSpecified = true;
            }
            else
            {
                this.PermissionType = PermissionTypeEnum.NEW;
                this.PermissionTypeSpecified = false;
            }

            if (ticketOrderItem.CalculatedRefundPrice != null)
            {
                this.CalculatedRefundPrice = new Price(ticketOrderItem.CalculatedRefundPrice.Value);
            }
        }

        public void ConvertArguments(DateTime orderDate, ConversionContext context, out Guid id, out Guid productId, out string productName, out bool isAdditionalProductOnly, out TorvoZo.Oss.Inventory.Category productCategory, out Guid productCategoryId, out TorvoZo.Oss.Inventory.Product product, out TorvoZo.Oss.Common.Quantity quantity, out TorvoZo.Oss.Common.Quantity valueQuantity, out TorvoZo.Oss.Common.Quantity cancelationQuantity, out TorvoZo.Oss.Common.Price unitPrice, out TorvoZo.Oss.Common.Price baseUnitPrice, out TorvoZo.Oss.Common.Price linePrice, out decimal discount, out bool canceled, out TorvoZo.Oss.Inventory.Category consumerCategory, out Guid consumerCategoryId, out TorvoZo.Oss.Inventory.Category priceCategory, out Guid priceCategoryId, out TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attributes, out Guid contactId, out Guid cancelationOrderItemId, out Guid ruleId, out Guid? contractReservationId, out DateTime validFrom, out bool isDepotTicket, out Guid ticketContactId, out TorvoZo.Oss.Orders.SalesStatus salesStatus, out short? sortOrder, out bool isManualPrice, out string description, out TorvoZo.Oss.Orders.PermissionTypes permissionType)
        {
            base.ConvertArguments(orderDate, context, out id, out productId, out productName, out isAdditionalProductOnly, out productCategory, out productCategoryId, out product, out quantity, out  cancelationQuantity, out unitPrice, out baseUnitPrice, out linePrice, out discount, out canceled, out consumerCategory, out consumerCategoryId, out priceCategory, out priceCategoryId, out attributes, out contactId, out cancelationOrderItemId, out ruleId, out contractReservationId, out salesStatus, out sortOrder, out isManualPrice, out description);
            validFrom = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.ValidFrom);
            isDepotTicket = IsDepotTicket;
            ticketContactId = ContactId != null && ContactId.Length > 0 ? new Guid(ContactId) : Guid.Empty;
            if (Value != null)
            {
                valueQuantity = Value.Convert();
            }
            else
            {
                valueQuantity = TorvoZo.Oss.Common.Quantity.Zero;
            }
            if (PermissionTypeSpecified)
                permissionType = PermissionTypeConverter.Convert(PermissionType);
            else
                permissionType = 0;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class Value
    {
        private decimal amountField;
        private ValueUnitEnum unitField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public decimal Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public ValueUnitEnum Unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }

        public Value()
        {
        }

        public TorvoZo.Oss.Common.Quantity Convert()
        {
            return new TorvoZo.Oss.Common.Quantity(TorvoZo.Oss.ServiceCommon.ServiceHelper.DecimalTrimTrailingZeros(System.Convert.ToDecimal(this.Amount)), ConversionContext.ConvertQuantityUnit(this.Unit));
        }

        public Value(TorvoZo.Oss.Common.Quantity quantity)
        {
            decimal amount = quantity.Number;
            ValueUnitEnum valueUnit = ValueUnitEnum.Point;

            if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.DayQuantityUnit)
                valueUnit = ValueUnitEnum.Day;
            else if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.HourQuantityUnit)
                valueUnit = ValueUnitEnum.Hour;
            else if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.MinuteQuantityUnit)
                valueUnit = ValueUnitEnum.Minute;
            else if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.MonthQuantityUnit)
                valueUnit = ValueUnitEnum.Month;
            else if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.PointQuantityUnit)
                valueUnit = ValueUnitEnum.Point;
            else if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.UsageQuantityUnit)
                valueUnit = ValueUnitEnum.Usage;
            else if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.ValuePursePointQuantityUnit)
                valueUnit = ValueUnitEnum.ValuePoint;
            else if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.WeekQuantityUnit)
                valueUnit = ValueUnitEnum.Week;
            else if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.YearQuantityUnit)
                valueUnit = ValueUnitEnum.Year;
            else if (quantity.QuantityUnit == TorvoZo.Oss.Common.QuantityUnit.SeasonQuantityUnit)
                valueUnit = ValueUnitEnum.Season;
            else
                throw new ArgumentException("Could not convert quantity");

            this.Amount = amount;
            this.Unit = valueUnit;
        }

        public override string ToString()
        {
            return this.Amount.ToString() + " " + this.Unit.ToString();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class TicketItem
    {
        
        private string idField;
        
        private Identification[] identificationsField;
        
        private bool isBookingWithoutIdentificationField;
        
        private string permissionIdField;
        
        private string permissionSerialNumberField;
        
        private string contactIdField;
        
        private PermissionStatusEnum permissionStatusField;
        
        private bool permissionStatusFieldSpecified;
        
        private SalesStatusEnum salesStatusField;
        
        private bool salesStatusFieldSpecified;
        
        private Attribute[] attributesField;
        
        private OrderStateHistory[] orderStateHistoriesField;
        
        private IdentificationReplacement[] identificationReplacementsField;
        
        private int versionField;
        
        private bool versionFieldSpecified;
        
        private IdentificationStatusEnum identificationStatusField;
        
        private bool identificationStatusFieldSpecified;

        private string originalTicketItemIdField;

        private string nextTicketItemIdField;

        private short sortOrderField;

        private bool sortOrderFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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

        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Identification", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Identification[] Identifications
        {
            get
            {
                return this.identificationsField;
            }
            set
            {
                this.identificationsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public bool IsBookingWithoutIdentification
        {
            get
            {
                return this.isBookingWithoutIdentificationField;
            }
            set
            {
                this.isBookingWithoutIdentificationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PermissionId
        {
            get
            {
                return this.permissionIdField;
            }
            set
            {
                this.permissionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PermissionSerialNumber
        {
            get
            {
                return this.permissionSerialNumberField;
            }
            set
            {
                this.permissionSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public PermissionStatusEnum PermissionStatus
        {
            get
            {
                return this.permissionStatusField;
            }
            set
            {
                this.permissionStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PermissionStatusSpecified
        {
            get
            {
                return this.permissionStatusFieldSpecified;
            }
            set
            {
                this.permissionStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public SalesStatusEnum SalesStatus
        {
            get
            {
                return this.salesStatusField;
            }
            set
            {
                this.salesStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalesStatusSpecified
        {
            get
            {
                return this.salesStatusFieldSpecified;
            }
            set
            {
                this.salesStatusFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order = 8)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Attribute", Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable = false)]
        public Attribute[] Attributes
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public OrderStateHistory[] OrderStateHistories
        {
            get
            {
                return this.orderStateHistoriesField;
            }
            set
            {
                this.orderStateHistoriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=10)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public IdentificationReplacement[] IdentificationReplacements
        {
            get
            {
                return this.identificationReplacementsField;
            }
            set
            {
                this.identificationReplacementsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public IdentificationStatusEnum IdentificationStatus
        {
            get
            {
                return this.identificationStatusField;
            }
            set
            {
                this.identificationStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdentificationStatusSpecified
        {
            get
            {
                return this.identificationStatusFieldSpecified;
            }
            set
            {
                this.identificationStatusFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 13)]
        public string OriginalTicketItemId
        {
            get
            {
                return this.originalTicketItemIdField;
            }
            set
            {
                this.originalTicketItemIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 14)]
        public string NextTicketItemId
        {
            get
            {
                return this.nextTicketItemIdField;
            }
            set
            {
                this.nextTicketItemIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 15)]
        public short SortOrder
        {
            get
            {
                return this.sortOrderField;
            }
            set
            {
                this.sortOrderField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortOrderSpecified
        {
            get
            {
                return this.sortOrderFieldSpecified;
            }
            set
            {
                this.sortOrderFieldSpecified = value;
            }
        }

        public TicketItem()
        {
        }

        public TicketItem(TorvoZo.Oss.Orders.TicketItem sdTicketItem, string languageCode)
        {
            this.Id = sdTicketItem.Id != Guid.Empty ? sdTicketItem.Id.ToString() : null;
            this.ContactId = sdTicketItem.ContactId != Guid.Empty ? sdTicketItem.ContactId.ToString() : null;
            this.PermissionSerialNumber = sdTicketItem.PermissionSerialNumber;
            this.IsBookingWithoutIdentification = sdTicketItem.IsBookingWithoutDataCarrier;

            if (sdTicketItem.Identifications.Count > 0)
            {
                this.Identifications = new Identification[sdTicketItem.Identifications.Count];
                for (int i = 0; i < sdTicketItem.Identifications.Count; i++)
                {
                    this.Identifications[i] = TorvoZo.Oss.OrderServices.Proxy.Identification.Convert(sdTicketItem.Identifications[i]);
                }
            }
            if (sdTicketItem.PermissionId == Guid.Empty)
            {
                PermissionId = null;
            }
            else
            {
                PermissionId = sdTicketItem.PermissionId.ToString();               
            }
            
            this.PermissionStatusSpecified = false;
            this.PermissionStatus = PermissionStatusEnum.Issued;

            if (sdTicketItem.PermissionStatus != TorvoZo.Oss.Orders.PermissionStatus.NoStatus)
            {
                try
                {
                    PermissionStatus = (PermissionStatusEnum)Enum.Parse(typeof(PermissionStatusEnum), sdTicketItem.PermissionStatus.ToString());
                    PermissionStatusSpecified = true;
                }
                catch
                {
                    PermissionStatusSpecified = false;
                    TorvoZo.Common.Trace.Trace.Write(String.Format("PermissionStatus '{0}' could not be converted", sdTicketItem.PermissionStatus.ToString()), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                }
            }

            this.SalesStatusSpecified = false;
            this.SalesStatus = SalesStatusEnum.NoStatus;

            if (sdTicketItem.SalesStatus != TorvoZo.Oss.Orders.SalesStatus.NoStatus)
            {
                try
                {
                    SalesStatus = (SalesStatusEnum)Enum.Parse(typeof(SalesStatusEnum), sdTicketItem.SalesStatus.ToString());
                    SalesStatusSpecified = true;
                }
                catch
                {
                    SalesStatusSpecified = false;
                    TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " + sdTicketItem.SalesStatus.ToString(), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                }
            }
            this.Attributes = OrderItem.CreateAttributes(languageCode, sdTicketItem.Attributes)?.ToArray();

            if (sdTicketItem.OrderStateHistories != null && sdTicketItem.OrderStateHistories.Count > 0)
            {
                this.OrderStateHistories = new OrderStateHistory[sdTicketItem.OrderStateHistories.Count];
                for(int i =0;i< sdTicketItem.OrderStateHistories.Count; i++)
                {
                    TorvoZo.Oss.Orders.SalesStatusOrderStateHistory saleStatusHistory = sdTicketItem.OrderStateHistories[i] as TorvoZo.Oss.Orders.SalesStatusOrderStateHistory;
                    TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory permissionStatusHistory = sdTicketItem.OrderStateHistories[i] as TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory;
                    TorvoZo.Oss.Orders.GenericOrderStateHistory genericHistory = sdTicketItem.OrderStateHistories[i] as TorvoZo.Oss.Orders.GenericOrderStateHistory;
                    if(saleStatusHistory != null)
                    {
                        OrderStateHistory orderStateHistory = new OrderStateHistory
                        {
                            FieldName = "salesStatus",
                            FieldValue = saleStatusHistory.SalesStatus.ToString(),
                            ChangedAt = saleStatusHistory.ChangedAt,
                            ChangedByOrganizatioExternalId = saleStatusHistory.ChangedByOrganizationExternalId,
                            ChangedByOrganizationShortName = saleStatusHistory.ChangedByOrganizationShortName,
                            ChangedByPointOfSaleName = saleStatusHistory.ChangedByPointOfSaleName,
                            ChangedByUserName = saleStatusHistory.ChangedByUserName
                        };
                        this.OrderStateHistories[i] = orderStateHistory;
                    }
                    else if (permissionStatusHistory != null)
                    {
                        OrderStateHistory orderStateHistory = new OrderStateHistory
                        {
                            FieldName = "permissionStatus",
                            FieldValue = permissionStatusHistory.PermissionStatus.ToString(),
                            ChangedAt = permissionStatusHistory.ChangedAt,
                            ChangedByOrganizatioExternalId = permissionStatusHistory.ChangedByOrganizationExternalId,
                            ChangedByOrganizationShortName = permissionStatusHistory.ChangedByOrganizationShortName,
                            ChangedByPointOfSaleName = permissionStatusHistory.ChangedByPointOfSaleName,
                            ChangedByUserName = permissionStatusHistory.ChangedByUserName
                        };
                        this.OrderStateHistories[i] = orderStateHistory;
                    }
                    else if (genericHistory != null)
                    {
                        OrderStateHistory orderStateHistory = new OrderStateHistory
                        {
                            FieldName = genericHistory.FieldName,
                            FieldValue = genericHistory.FieldValue.ToString(),
                            ChangedAt = genericHistory.ChangedAt,
                            ChangedByOrganizatioExternalId = genericHistory.ChangedByOrganizationExternalId,
                            ChangedByOrganizationShortName = genericHistory.ChangedByOrganizationShortName,
                            ChangedByPointOfSaleName = genericHistory.ChangedByPointOfSaleName,
                            ChangedByUserName = genericHistory.ChangedByUserName
                        };
                        this.OrderStateHistories[i] = orderStateHistory;
                    }
                }
            }
            this.Version = sdTicketItem.Version;
            this.VersionSpecified = true;
            short? sortOrder = sdTicketItem.SortOrder;
            if (sortOrder.HasValue)
            {
                this.SortOrder = sortOrder.Value;
                this.SortOrderSpecified = true;
            }
            if (sdTicketItem.TicketReplacements.Count > 0)
            {
                this.IdentificationReplacements = new IdentificationReplacement[sdTicketItem.TicketReplacements.Count];
                for (int i = 0; i < sdTicketItem.TicketReplacements.Count; i++)
                {
                    try
                    {
                        this.IdentificationReplacements[i] = new IdentificationReplacement(sdTicketItem.TicketReplacements[i]);
                    }
                    catch (Exception ex)
                    {
                        TorvoZo.Common.Trace.Trace.WriteException("IdentificationReplacement could not be converted: ", ex, "Order", "OSS");
                    }
                }
            }

            if (sdTicketItem.OriginalTicketItemId != null)
            {
                this.OriginalTicketItemId = sdTicketItem.OriginalTicketItemId.ToString();
            }
            if (sdTicketItem.NextTicketItemId != null)
            {
                this.NextTicketItemId = sdTicketItem.NextTicketItemId.ToString();
            }

            if (sdTicketItem.IdentificationStatus.HasValue)
            {
                this.IdentificationStatus = (IdentificationStatusEnum)Enum.Parse(typeof(IdentificationStatusEnum), sdTicketItem.IdentificationStatus.Value.ToString());
                this.IdentificationStatusSpecified = true;
            }
        }

        public TorvoZo.Oss.Orders.TicketItem Convert(TorvoZo.Oss.Orders.TicketOrderItem parentOrderItem, ConversionContext context)
        {
            Guid permissionId = this.PermissionId != null && this.PermissionId.Length > 0 ? new Guid(this.PermissionId) : Guid.Empty;
            Guid contactId = this.ContactId != null && this.ContactId.Length > 0 ? new Guid(this.ContactId) : Guid.Empty;
            Guid id = Id != null && Id.Length > 0 ? new Guid(Id) : Guid.Empty;

            TorvoZo.Oss.Orders.PermissionStatus permissionStatus = TorvoZo.Oss.Orders.PermissionStatus.NoStatus;
            if(PermissionStatusSpecified)
            {
                try
                {
                    permissionStatus = (TorvoZo.Oss.Orders.PermissionStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.PermissionStatus), PermissionStatus.ToString());
                }
                catch
                {
                    TorvoZo.Common.Trace.Trace.Write(String.Format("PermissionStatus '{0}' could not be converted", PermissionStatus.ToString()), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                }
            }

            TorvoZo.Oss.Orders.SalesStatus salesStatus = TorvoZo.Oss.Orders.SalesStatus.NoStatus;
            if (SalesStatusSpecified)
            {
                try
                {
                    salesStatus = (TorvoZo.Oss.Orders.SalesStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.SalesStatus), SalesStatus.ToString(), true);
                }
                catch
                {
                    TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " + SalesStatus.ToString(), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                }
            }

            TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attributes = OrderItem.ConvertAttributes(context, Attributes?.ToList());

            TorvoZo.Oss.Orders.TicketItem result = new TorvoZo.Oss.Orders.TicketItem(id, parentOrderItem, null, permissionId, this.PermissionSerialNumber, contactId, attributes);
            result.IsBookingWithoutDataCarrier = this.IsBookingWithoutIdentification;

            if (this.Identifications != null && this.Identifications.Length > 0)
            {
                foreach (TorvoZo.Oss.OrderServices.Proxy.Identification identification in this.Identifications)
                {
                    result.Identifications.Add(identification.Convert());
                }
            }

            bool canceled = false;
            if (this.SalesStatus == SalesStatusEnum.Canceled || this.SalesStatus == SalesStatusEnum.CanceledAndTransferred || this.SalesStatus == SalesStatusEnum.CanceledAndRejected)
            {
                canceled = true;
            }

            result.Canceled = canceled;
            result.SalesStatus = salesStatus;
            result.PermissionStatus = permissionStatus;

            if (this.SortOrderSpecified)
                result.SortOrder = this.SortOrder;

            if (result.Identifications.Count > 0)
                parentOrderItem.TicketMediaType = TorvoZo.Oss.Common.Identifications.IdentificationHelper.DetermineTicketMediaType(result.Identifications[0]);

            if (this.OrderStateHistories != null)
            {
                result.OrderStateHistories = new List<TorvoZo.Oss.Orders.OrderStateHistory>();
                foreach (OrderStateHistory orderStateHistory in this.OrderStateHistories)
                {
                    if (orderStateHistory.FieldName == "salesStatus")
                    {
                        TorvoZo.Oss.Orders.SalesStatus status = TorvoZo.Oss.Orders.SalesStatus.NoStatus;
                        try
                        {
                            status = (TorvoZo.Oss.Orders.SalesStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.SalesStatus), orderStateHistory.FieldValue);
                        }
                        catch
                        {
                            TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " + orderStateHistory.FieldValue, System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                        }
                        TorvoZo.Oss.Orders.SalesStatusOrderStateHistory history = new TorvoZo.Oss.Orders.SalesStatusOrderStateHistory(status, orderStateHistory.ChangedAt, orderStateHistory.ChangedByOrganizationShortName, orderStateHistory.ChangedByOrganizatioExternalId, orderStateHistory.ChangedByUserName, orderStateHistory.ChangedByPointOfSaleName);
                        result.OrderStateHistories.Add(history);
                    }
                    else if (orderStateHistory.FieldName == "permissionStatus")
                    {
                        TorvoZo.Oss.Orders.PermissionStatus status = TorvoZo.Oss.Orders.PermissionStatus.NoStatus;
                        try
                        {
                            status = (TorvoZo.Oss.Orders.PermissionStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.PermissionStatus), orderStateHistory.FieldValue);
                        }
                        catch
                        {
                            TorvoZo.Common.Trace.Trace.Write(String.Format("PermissionStatus '{0}' could not be converted", orderStateHistory.FieldValue), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                        }
                        TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory history = new TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory(status, orderStateHistory.ChangedAt, orderStateHistory.ChangedByOrganizationShortName, orderStateHistory.ChangedByOrganizatioExternalId, orderStateHistory.ChangedByUserName, orderStateHistory.ChangedByPointOfSaleName);
                        result.OrderStateHistories.Add(history);

                    }
                    else
                    {
                        TorvoZo.Oss.Orders.GenericOrderStateHistory history = new TorvoZo.Oss.Orders.GenericOrderStateHistory(orderStateHistory.FieldName, orderStateHistory.FieldValue, orderStateHistory.ChangedAt, orderStateHistory.ChangedByOrganizationShortName, orderStateHistory.ChangedByOrganizatioExternalId, orderStateHistory.ChangedByUserName, orderStateHistory.ChangedByPointOfSaleName);
                        result.OrderStateHistories.Add(history);
                    }
                }
            }

            if (this.VersionSpecified)
                result.Version = this.Version;
            else
                result.Version = 0;

            if (this.IdentificationReplacements != null)
            {
                foreach (IdentificationReplacement identificationReplacement in this.IdentificationReplacements)
                {
                    try
                    {
                        result.TicketReplacements.Add(identificationReplacement.Convert());
                    }
                    catch (Exception ex)
                    {
                        TorvoZo.Common.Trace.Trace.WriteException("IdentificationReplacement not be converted: ", ex, "Order", "OSS");
                    }
                }
            }

            if (!string.IsNullOrEmpty(OriginalTicketItemId))
                result.OriginalTicketItemId = new Guid(OriginalTicketItemId);

            if (!string.IsNullOrEmpty(NextTicketItemId))
                result.NextTicketItemId = new Guid(NextTicketItemId);

            if (IdentificationStatusSpecified)
                result.IdentificationStatus = (TorvoZo.Oss.Orders.IdentificationStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.IdentificationStatus), IdentificationStatus.ToString(), true);

            return result;
        }
    }
}
