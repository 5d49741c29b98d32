namespace TorvoZo.Oss.OrderServices.Proxy {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderSearchCriteriaExt))]
    public class OrderSearchCriteria {
        
        private IdentificationSearchCriteria identificationSearchCriteriaField;
        
        private string contractorIdField;
        
        private System.DateTime startDateField;
        
        private bool startDateFieldSpecified;
        
        private System.DateTime endDateField;
        
        private bool endDateFieldSpecified;
        
        private string contactIdField;
        
        private string orderContactIdField;
        
        private string orderItemContactIdField;
        
        private string ticketItemContactIdField;
        
        private string confirmationNumberField;
        
        private bool includeCancelationsAndCorrectionsField;
        
        private bool includeCancelationsAndCorrectionsFieldSpecified;
        
        private bool restrictToOwnSalesChannelField;
        
        private bool restrictToOwnPointOfSaleField;
        
        private bool restrictToUserField;
        
        private System.DateTime minValidityStartDateField;
        
        private bool minValidityStartDateFieldSpecified;
        
        private System.DateTime maxValidityStartDateField;
        
        private bool maxValidityStartDateFieldSpecified;
        
        private string paymentTransactionCodeField;
        
        private string voucherNumberField;
        
        private string[] productIdField;
        
        private decimal totalPriceAmountField;
        
        private bool totalPriceAmountFieldSpecified;
        
        private decimal totalPriceAmountGrossField;
        
        private bool totalPriceAmountGrossFieldSpecified;
        
        private decimal totalPriceAmountNetField;
        
        private bool totalPriceAmountNetFieldSpecified;
        
        private string orderContactFirstNameField;
        
        private string orderContactLastNameField;
        
        private DeliveryModeEnum[] deliveryModeField;
        
        private SalesStatusEnum[] salesStatusField;
        
        private PermissionStatusEnum[] permissionStatusField;
        
        private BaseAttribute[] orderAttributesField;
        
        private BaseAttribute[] orderItemAttributesField;
        
        private BaseAttribute[] ticketItemAttributesField;
        
        private OrderPagingRequest pagingRequestField;
        
        private System.DateTime ticketProductionStartDateField;
        
        private bool ticketProductionStartDateFieldSpecified;
        
        private System.DateTime ticketProductionEndDateField;
        
        private bool ticketProductionEndDateFieldSpecified;
        
        private string permissionSerialNumberField;
        
        private bool includeRefundsField;
        
        private bool includeRefundsFieldSpecified;
        
        private string[] orderIdsField;
        
        private string shiftIdField;
        
        private string[] orderItemIdsField;
        
        private string[] ticketItemIdsField;
        
        private string cartIdField;
        
        private string commitIdField;
        
        private string shiftTransactionIdField;
        
        private string orderItemContactFirstNameField;
        
        private string orderItemContactLastNameField;
        
        public OrderSearchCriteria() {
            this.restrictToOwnSalesChannelField = false;
            this.restrictToOwnPointOfSaleField = false;
            this.restrictToUserField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IdentificationSearchCriteria IdentificationSearchCriteria {
            get {
                return this.identificationSearchCriteriaField;
            }
            set {
                this.identificationSearchCriteriaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartDateSpecified {
            get {
                return this.startDateFieldSpecified;
            }
            set {
                this.startDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string OrderContactId {
            get {
                return this.orderContactIdField;
            }
            set {
                this.orderContactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string OrderItemContactId {
            get {
                return this.orderItemContactIdField;
            }
            set {
                this.orderItemContactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string TicketItemContactId {
            get {
                return this.ticketItemContactIdField;
            }
            set {
                this.ticketItemContactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ConfirmationNumber {
            get {
                return this.confirmationNumberField;
            }
            set {
                this.confirmationNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool IncludeCancelationsAndCorrections {
            get {
                return this.includeCancelationsAndCorrectionsField;
            }
            set {
                this.includeCancelationsAndCorrectionsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeCancelationsAndCorrectionsSpecified {
            get {
                return this.includeCancelationsAndCorrectionsFieldSpecified;
            }
            set {
                this.includeCancelationsAndCorrectionsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool RestrictToOwnSalesChannel {
            get {
                return this.restrictToOwnSalesChannelField;
            }
            set {
                this.restrictToOwnSalesChannelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool RestrictToOwnPointOfSale {
            get {
                return this.restrictToOwnPointOfSaleField;
            }
            set {
                this.restrictToOwnPointOfSaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool RestrictToUser {
            get {
                return this.restrictToUserField;
            }
            set {
                this.restrictToUserField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public System.DateTime MinValidityStartDate {
            get {
                return this.minValidityStartDateField;
            }
            set {
                this.minValidityStartDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinValidityStartDateSpecified {
            get {
                return this.minValidityStartDateFieldSpecified;
            }
            set {
                this.minValidityStartDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public System.DateTime MaxValidityStartDate {
            get {
                return this.maxValidityStartDateField;
            }
            set {
                this.maxValidityStartDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxValidityStartDateSpecified {
            get {
                return this.maxValidityStartDateFieldSpecified;
            }
            set {
                this.maxValidityStartDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string PaymentTransactionCode {
            get {
                return this.paymentTransactionCodeField;
            }
            set {
                this.paymentTransactionCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string VoucherNumber {
            get {
                return this.voucherNumberField;
            }
            set {
                this.voucherNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProductId", Order=17)]
        public string[] ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public decimal TotalPriceAmount {
            get {
                return this.totalPriceAmountField;
            }
            set {
                this.totalPriceAmountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalPriceAmountSpecified {
            get {
                return this.totalPriceAmountFieldSpecified;
            }
            set {
                this.totalPriceAmountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public decimal TotalPriceAmountGross {
            get {
                return this.totalPriceAmountGrossField;
            }
            set {
                this.totalPriceAmountGrossField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalPriceAmountGrossSpecified {
            get {
                return this.totalPriceAmountGrossFieldSpecified;
            }
            set {
                this.totalPriceAmountGrossFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public decimal TotalPriceAmountNet {
            get {
                return this.totalPriceAmountNetField;
            }
            set {
                this.totalPriceAmountNetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalPriceAmountNetSpecified {
            get {
                return this.totalPriceAmountNetFieldSpecified;
            }
            set {
                this.totalPriceAmountNetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string OrderContactFirstName {
            get {
                return this.orderContactFirstNameField;
            }
            set {
                this.orderContactFirstNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string OrderContactLastName {
            get {
                return this.orderContactLastNameField;
            }
            set {
                this.orderContactLastNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DeliveryMode", Order=23)]
        public DeliveryModeEnum[] DeliveryMode {
            get {
                return this.deliveryModeField;
            }
            set {
                this.deliveryModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SalesStatus", Order=24)]
        public SalesStatusEnum[] SalesStatus {
            get {
                return this.salesStatusField;
            }
            set {
                this.salesStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PermissionStatus", Order=25)]
        public PermissionStatusEnum[] PermissionStatus {
            get {
                return this.permissionStatusField;
            }
            set {
                this.permissionStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=26)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public BaseAttribute[] OrderAttributes {
            get {
                return this.orderAttributesField;
            }
            set {
                this.orderAttributesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=27)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public BaseAttribute[] OrderItemAttributes {
            get {
                return this.orderItemAttributesField;
            }
            set {
                this.orderItemAttributesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=28)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public BaseAttribute[] TicketItemAttributes {
            get {
                return this.ticketItemAttributesField;
            }
            set {
                this.ticketItemAttributesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public OrderPagingRequest PagingRequest {
            get {
                return this.pagingRequestField;
            }
            set {
                this.pagingRequestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public System.DateTime TicketProductionStartDate {
            get {
                return this.ticketProductionStartDateField;
            }
            set {
                this.ticketProductionStartDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TicketProductionStartDateSpecified {
            get {
                return this.ticketProductionStartDateFieldSpecified;
            }
            set {
                this.ticketProductionStartDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public System.DateTime TicketProductionEndDate {
            get {
                return this.ticketProductionEndDateField;
            }
            set {
                this.ticketProductionEndDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TicketProductionEndDateSpecified {
            get {
                return this.ticketProductionEndDateFieldSpecified;
            }
            set {
                this.ticketProductionEndDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public bool IncludeRefunds {
            get {
                return this.includeRefundsField;
            }
            set {
                this.includeRefundsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeRefundsSpecified {
            get {
                return this.includeRefundsFieldSpecified;
            }
            set {
                this.includeRefundsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=34)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Id", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public string[] OrderIds {
            get {
                return this.orderIdsField;
            }
            set {
                this.orderIdsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=36)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Id", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public string[] OrderItemIds {
            get {
                return this.orderItemIdsField;
            }
            set {
                this.orderItemIdsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=37)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Id", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public string[] TicketItemIds {
            get {
                return this.ticketItemIdsField;
            }
            set {
                this.ticketItemIdsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string CartId {
            get {
                return this.cartIdField;
            }
            set {
                this.cartIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public string CommitId {
            get {
                return this.commitIdField;
            }
            set {
                this.commitIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public string ShiftTransactionId {
            get {
                return this.shiftTransactionIdField;
            }
            set {
                this.shiftTransactionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string OrderItemContactFirstName {
            get {
                return this.orderItemContactFirstNameField;
            }
            set {
                this.orderItemContactFirstNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public string OrderItemContactLastName {
            get {
                return this.orderItemContactLastNameField;
            }
            set {
                this.orderItemContactLastNameField = value;
            }
        }

        /// <summary>
        /// Parameter constructor
        /// </summary>
        /// <param name="criteria">Reserved search criteria containing the search parameters.</param>
        public OrderSearchCriteria(Orders.ReservedOrderSearchCriteria criteria)
        {
            //------------------ ConfirmationNumber
            if (!string.IsNullOrEmpty(criteria.ConfirmationNumber))
            {
                this.ConfirmationNumber = criteria.ConfirmationNumber;
            }

            //------------------ ContactId
            if (criteria.ContactId != System.Guid.Empty)
            {
                this.ContactId = criteria.ContactId.ToString();
            }

            //------------------ ContractorId
            if (criteria.ContractorId != System.Guid.Empty)
            {
                this.ContractorId = criteria.ContractorId.ToString();
            }

            //------------------ DeliveryMode
            if (criteria.DeliveryModes.Count > 0)
            {
                this.DeliveryMode = new DeliveryModeEnum[criteria.DeliveryModes.Count];
                for (int i = 0; i < criteria.DeliveryModes.Count; i++)
                {
                    try
                    {
                        this.DeliveryMode[i] = (DeliveryModeEnum)System.Enum.Parse(typeof(DeliveryModeEnum), criteria.DeliveryModes[i].ToString(), true);
                    }
                    catch
                    {
                        TorvoZo.Common.Trace.Trace.Write("DeliveryMode not be converted: " + criteria.DeliveryModes[i].ToString(), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                    }
                }
            }

            //------------------ EndDate
            this.EndDate = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(criteria.EndDate);
            this.EndDateSpecified = this.EndDate != System.DateTime.MaxValue;

            //------------------ IdentificationSearchCriteria
            if (criteria.IdentificationSearchCriteria != null)
            {
                this.IdentificationSearchCriteria = TorvoZo.Oss.OrderServices.Proxy.IdentificationSearchCriteria.Convert(criteria.IdentificationSearchCriteria);
            }

            //------------------ IncludeCancelationsAndCorrections
            this.IncludeCancelationsAndCorrections = ((criteria.IncludeCancelationsAndCorrections != null) && ((bool)criteria.IncludeCancelationsAndCorrections));
            this.IncludeCancelationsAndCorrectionsSpecified = (criteria.IncludeCancelationsAndCorrections != null);

            //------------------ MinValidityStartDate
            this.MinValidityStartDate = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(criteria.MinValidityStartDate);
            this.MinValidityStartDateSpecified = (this.MinValidityStartDate != System.DateTime.MinValue);

            //------------------ OrderAttributes
            if (criteria.OrderAttributes.Count > 0)
            {
                this.OrderAttributes = new BaseAttribute[criteria.OrderAttributes.Count];
                for (int i = 0; i < criteria.OrderAttributes.Count; i++)
                {
                    this.OrderAttributes[i] = new BaseAttribute
                    {
                        Key = criteria.OrderAttributes[i].Key,
                        Value = Attribute.GetAttributeValue(criteria.OrderAttributes[i])
                    };
                }
            }

            //------------------ OrderContactId
            if (criteria.OrderContactId != null)
            {
                this.OrderContactId = criteria.OrderContactId.Value.ToString();
            }

            //------------------ OrderItemContactId
            if (criteria.OrderItemContactId != null)
            {
                this.OrderItemContactId = criteria.OrderItemContactId.Value.ToString();
            }

            //------------------ TicketItemContactId
            if (criteria.TicketItemContactId != null)
            {
                this.TicketItemContactId = criteria.TicketItemContactId.Value.ToString();
            }

            //------------------ OrderItemAttributes
            if (criteria.OrderItemAttributes.Count > 0)
            {
                this.OrderItemAttributes = new BaseAttribute[criteria.OrderItemAttributes.Count];
                for (int i = 0; i < criteria.OrderItemAttributes.Count; i++)
                {
                    this.OrderItemAttributes[i] = new BaseAttribute
                    {
                        Key = criteria.OrderItemAttributes[i].Key,
                        Value = Attribute.GetAttributeValue(criteria.OrderItemAttributes[i])
                    };
                }
            }

            //------------------ PagingRequest
            if (criteria.PagingData != null)
            {
                this.PagingRequest = new OrderPagingRequest(criteria.PagingData);
            }

            //------------------ PaymentTransactionCode
            this.PaymentTransactionCode = criteria.PaymentTransactionCode;

            //------------------ PermissionStatus
            if (criteria.PermissionStatus.Count > 0)
            {
                this.PermissionStatus = new PermissionStatusEnum[criteria.PermissionStatus.Count];
                for (int i = 0; i < criteria.PermissionStatus.Count; i++)
                {
                    try
                    {
                        this.PermissionStatus[i] = (PermissionStatusEnum)System.Enum.Parse(typeof(PermissionStatusEnum), criteria.PermissionStatus[i].ToString(), true);
                    }
                    catch
                    {
                        TorvoZo.Common.Trace.Trace.Write(string.Format("PermissionStatus '{0}' could not be converted", criteria.PermissionStatus[i].ToString()), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                    }
                }
            }

            //------------------ ProductIds
            if (criteria.ProductIds.Count > 0)
            {
                this.ProductId = new string[criteria.ProductIds.Count];
                for (int i = 0; i < criteria.ProductIds.Count; i++)
                {
                    this.ProductId[i] = criteria.ProductIds[i].ToString();
                }
            }

            //------------------ RestrictToOwnPointOfSale
            this.RestrictToOwnPointOfSale = criteria.RestrictToOwnPointOfSale;

            //------------------ RestrictToOwnSalesChannel
            this.RestrictToOwnSalesChannel = criteria.RestrictToOwnSalesChannel;

            //------------------ RestrictToUser
            this.RestrictToUser = criteria.RestrictToUser;

            //------------------ SalesStatus
            if (criteria.SalesStatus.Count > 0)
            {
                this.SalesStatus = new SalesStatusEnum[criteria.SalesStatus.Count];
                for (int i = 0; i < criteria.SalesStatus.Count; i++)
                {
                    try
                    {
                        this.SalesStatus[i] = (SalesStatusEnum)System.Enum.Parse(typeof(SalesStatusEnum), criteria.SalesStatus[i].ToString(), true);
                    }
                    catch
                    {
                        TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " + criteria.SalesStatus[i].ToString(), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                    }
                }
            }

            //------------------ StartDate
            this.StartDate = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(criteria.StartDate);
            this.StartDateSpecified = this.StartDate != System.DateTime.MinValue;

            if (this.EndDate <= this.StartDate) // if not valid start and end dates are used, then no date filter is used
            {
                this.StartDateSpecified = false;
                this.EndDateSpecified = false;
            }

            //------------------ TicketItemAttributes
            if (criteria.TicketItemAttributes.Count > 0)
            {
                this.TicketItemAttributes = new BaseAttribute[criteria.TicketItemAttributes.Count];
                for (int i = 0; i < criteria.TicketItemAttributes.Count; i++)
                {
                    this.TicketItemAttributes[i] = new BaseAttribute
                    {
                        Key = criteria.TicketItemAttributes[i].Key,
                        Value = Attribute.GetAttributeValue(criteria.TicketItemAttributes[i])
                    };
                }
            }

            //------------------ TotalPriceAmount
            if (criteria.TotalPriceAmount != null)
            {
                this.TotalPriceAmount = (decimal)criteria.TotalPriceAmount;
                this.TotalPriceAmountSpecified = true;
            }

            //------------------ VoucherNumber
            this.VoucherNumber = criteria.VoucherNumber;

            //------------------ TicketProductionStartDate
            this.TicketProductionStartDate = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(criteria.TicketProductionDateFrom);
            this.TicketProductionStartDateSpecified = this.TicketProductionStartDate != System.DateTime.MinValue;

            //------------------ TicketProductionEndDate
            this.TicketProductionEndDate = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(criteria.TicketProductionDateTo);
            this.TicketProductionEndDateSpecified = this.TicketProductionEndDate != System.DateTime.MaxValue;

            if (this.TicketProductionEndDate <= this.TicketProductionStartDate) // if not valid start and end dates are used, then no date filter is used
            {
                this.TicketProductionStartDateSpecified = false;
                this.TicketProductionEndDateSpecified = false;
            }

            //------------------ PermissionSerialNumber
            if (!string.IsNullOrEmpty(criteria.PermissionSerialNumber))
            {
                this.PermissionSerialNumber = criteria.PermissionSerialNumber;
            }

            //------------------ IncludeRefunds
            this.IncludeRefunds = criteria.IncludeRefunds;
            this.IncludeRefundsSpecified = true;

            //------------------ OrderIds
            if (criteria.OrderIds.Count > 0)
            {
                this.OrderIds = new string[criteria.OrderIds.Count];
                for (int i = 0; i < criteria.OrderIds.Count; i++)
                {
                    this.OrderIds[i] = criteria.OrderIds[i].ToString();
                }
            }

            //------------------ ShiftId
            if (criteria.ShiftId != null)
            {
                this.ShiftId = criteria.ShiftId.Value.ToString();
            }

            //------------------ TotalPriceAmountGross
            if (criteria.TotalPriceAmountGross != null)
            {
                this.TotalPriceAmountGross = (decimal)criteria.TotalPriceAmountGross;
                this.TotalPriceAmountGrossSpecified = true;
            }

            //------------------ TotalPriceAmountNet
            if (criteria.TotalPriceAmountNet != null)
            {
                this.TotalPriceAmountNet = (decimal)criteria.TotalPriceAmountNet;
                this.TotalPriceAmountNetSpecified = true;
            }

            //------------------ OrderItemIds
            if (criteria.OrderItemIds.Count > 0)
            {
                this.OrderItemIds = new string[criteria.OrderItemIds.Count];
                for (int i = 0; i < criteria.OrderItemIds.Count; i++)
                {
                    this.OrderItemIds[i] = criteria.OrderItemIds[i].ToString();
                }
            }

            //------------------ TicketItemIds
            if (criteria.TicketItemIds.Count > 0)
            {
                this.TicketItemIds = new string[criteria.TicketItemIds.Count];
                for (int i = 0; i < criteria.TicketItemIds.Count; i++)
                {
                    this.TicketItemIds[i] = criteria.TicketItemIds[i].ToString();
                }
            }

            //------------------ ShiftTransactionId
            if (criteria.ShiftTransactionId != null)
            {
                this.ShiftTransactionId = criteria.ShiftTransactionId.Value.ToString();
            }
        }
    }
}
