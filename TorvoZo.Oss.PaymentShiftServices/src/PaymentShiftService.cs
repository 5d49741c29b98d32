namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetPaymentsPagingRequest {
        
        private PaymentSearchCriteria paymentSearchCriteriaField;
        
        private PaymentPagingRequest pagingRequestField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PaymentSearchCriteria PaymentSearchCriteria {
            get {
                return this.paymentSearchCriteriaField;
            }
            set {
                this.paymentSearchCriteriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PaymentPagingRequest PagingRequest {
            get {
                return this.pagingRequestField;
            }
            set {
                this.pagingRequestField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class PaymentSearchCriteria : BaseSearchCriteria {
        
        private string transactionNumberField;
        
        private string orderIdField;
        
        private string contactIdField;
        
        private PaymentTypeEnum paymentTypeField;
        
        private bool paymentTypeFieldSpecified;
        
        private string userIdField;
        
        private string pointOfSaleIdField;
        
        private string shiftNumberField;
        
        private System.DateTime fromDateTimeField;
        
        private bool fromDateTimeFieldSpecified;
        
        private System.DateTime toDateTimeField;
        
        private bool toDateTimeFieldSpecified;
        
        private string contractIdField;
        
        private PaymentItemUsageEnum paymentItemUsageField;
        
        private bool paymentItemUsageFieldSpecified;
        
        private MoneyRange paymentItemAmountRangeField;
        
        private string paymentItemDescriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PaymentTypeEnum PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentTypeSpecified {
            get {
                return this.paymentTypeFieldSpecified;
            }
            set {
                this.paymentTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ShiftNumber {
            get {
                return this.shiftNumberField;
            }
            set {
                this.shiftNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime FromDateTime {
            get {
                return this.fromDateTimeField;
            }
            set {
                this.fromDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromDateTimeSpecified {
            get {
                return this.fromDateTimeFieldSpecified;
            }
            set {
                this.fromDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime ToDateTime {
            get {
                return this.toDateTimeField;
            }
            set {
                this.toDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToDateTimeSpecified {
            get {
                return this.toDateTimeFieldSpecified;
            }
            set {
                this.toDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string ContractId {
            get {
                return this.contractIdField;
            }
            set {
                this.contractIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public PaymentItemUsageEnum PaymentItemUsage {
            get {
                return this.paymentItemUsageField;
            }
            set {
                this.paymentItemUsageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentItemUsageSpecified {
            get {
                return this.paymentItemUsageFieldSpecified;
            }
            set {
                this.paymentItemUsageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public MoneyRange PaymentItemAmountRange {
            get {
                return this.paymentItemAmountRangeField;
            }
            set {
                this.paymentItemAmountRangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string PaymentItemDescription {
            get {
                return this.paymentItemDescriptionField;
            }
            set {
                this.paymentItemDescriptionField = value;
            }
        }
        
        public PaymentSearchCriteria() {}

        public PaymentSearchCriteria(TorvoZo.Oss.PaymentShifts.PaymentSearchCriteria searchCriteria) : base(searchCriteria) {
            if (searchCriteria is null) {
                throw new ArgumentNullException(nameof(searchCriteria));
            }

            if (searchCriteria.OrderId is not null) {
                this.OrderId = searchCriteria.OrderId.Value.ToString();
            }

            if (searchCriteria.ContactId is not null) {
                this.ContactId = searchCriteria.ContactId.Value.ToString();
            }

            if (searchCriteria.ContractId is not null) {
                this.ContractId = searchCriteria.ContractId.Value.ToString();
            }

            if (searchCriteria.PaymentType is not null) {
                this.PaymentType =
                    PaymentTypeEnumHelper.Convert(searchCriteria.PaymentType.Value);
                this.PaymentTypeSpecified = true;
            }

            if (searchCriteria.PointOfSaleId is not null) {
                this.PointOfSaleId = searchCriteria.PointOfSaleId.Value.ToString();
            }

            if (searchCriteria.UserId is not null) {
                this.UserId = searchCriteria.UserId.Value.ToString();
            }

            if (searchCriteria.FromTimestamp is not null) {
                this.FromDateTime = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.
                    ConvertTimeToService(searchCriteria.FromTimestamp.Value);
                this.FromDateTimeSpecified = true;
            }

            if (searchCriteria.ToTimestamp is not null) {
                this.ToDateTime = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.
                    ConvertTimeToService(searchCriteria.ToTimestamp.Value);
                this.ToDateTimeSpecified = true;
            }

            if (searchCriteria.PaymentItemUsage is not null) {
                this.PaymentItemUsage = (PaymentItemUsageEnum)Enum.Parse(
                    typeof(PaymentItemUsageEnum), searchCriteria.PaymentItemUsage.ToString()
                );
                this.PaymentItemUsageSpecified = true;
            }

            if (!string.IsNullOrEmpty(searchCriteria.ShiftNumber)) {
                this.ShiftNumber = searchCriteria.ShiftNumber;
            }

            if (!string.IsNullOrEmpty(searchCriteria.TransactionNumber)) {
                this.TransactionNumber = searchCriteria.TransactionNumber;
            }

            if (!string.IsNullOrEmpty(searchCriteria.PaymentItemDescription)) {
                this.PaymentItemDescription = searchCriteria.PaymentItemDescription;
            }

            if (searchCriteria.PaymentItemAmountRange is not null) {
                this.PaymentItemAmountRange = new MoneyRange() {
                    AmountFrom = searchCriteria.PaymentItemAmountRange.AmountFrom,
                    AmountTo = searchCriteria.PaymentItemAmountRange.AmountTo,
                    CurrencyCode = MoneyConverter.GetCurrencyCode(
                        searchCriteria.PaymentItemAmountRange.CurrencyCode
                    )
                };
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/common")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreditNoteSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyLevelSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LastMoneyLevelSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShiftSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShiftItemSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdentificationReplacementSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyMovementSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShiftTransactionSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PaymentItemSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReceiptSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PaymentSearchCriteria))]
    public abstract class BaseSearchCriteria {
        
        private ActiveFilterEnum activeFilterEnumField;
        
        private bool activeFilterEnumFieldSpecified;
        
        private string tenantNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ActiveFilterEnum ActiveFilterEnum {
            get {
                return this.activeFilterEnumField;
            }
            set {
                this.activeFilterEnumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveFilterEnumSpecified {
            get {
                return this.activeFilterEnumFieldSpecified;
            }
            set {
                this.activeFilterEnumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TenantName {
            get {
                return this.tenantNameField;
            }
            set {
                this.tenantNameField = value;
            }
        }
        
        public BaseSearchCriteria() {}

        internal BaseSearchCriteria(TorvoZo.Oss.Common.DcmSearchCriteriaBase searchCriteria) {
            if (searchCriteria is null) {
                throw new ArgumentNullException(nameof(searchCriteria));
            }

            if (!string.IsNullOrEmpty(searchCriteria.TenantName)) {
                this.TenantName = searchCriteria.TenantName;
            }

            if (searchCriteria.ActiveFilter is not null) {
                this.ActiveFilterEnum = ActiveFilterEnumHelper.Convert(
                    searchCriteria.ActiveFilter.Value
                );
                this.ActiveFilterEnumSpecified = true;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CreditNoteSearchCriteria : BaseSearchCriteria {
        
        private string ticketIdField;
        
        private bool onlyWithOpenAmountField;
        
        private bool onlyWithOpenAmountFieldSpecified;
        
        private System.DateTime fromDateTimeField;
        
        private bool fromDateTimeFieldSpecified;
        
        private System.DateTime toDateTimeField;
        
        private bool toDateTimeFieldSpecified;
        
        private string pointOfSaleIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketId {
            get {
                return this.ticketIdField;
            }
            set {
                this.ticketIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool OnlyWithOpenAmount {
            get {
                return this.onlyWithOpenAmountField;
            }
            set {
                this.onlyWithOpenAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OnlyWithOpenAmountSpecified {
            get {
                return this.onlyWithOpenAmountFieldSpecified;
            }
            set {
                this.onlyWithOpenAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime FromDateTime {
            get {
                return this.fromDateTimeField;
            }
            set {
                this.fromDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromDateTimeSpecified {
            get {
                return this.fromDateTimeFieldSpecified;
            }
            set {
                this.fromDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime ToDateTime {
            get {
                return this.toDateTimeField;
            }
            set {
                this.toDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToDateTimeSpecified {
            get {
                return this.toDateTimeFieldSpecified;
            }
            set {
                this.toDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        public CreditNoteSearchCriteria() {}

        internal CreditNoteSearchCriteria(
            TorvoZo.Oss.PaymentShifts.CreditNoteSearchCriteria searchCriteria
        ) : base(searchCriteria) {
            if (searchCriteria is null) {
                throw new System.ArgumentNullException(nameof(searchCriteria));
            }

            if (searchCriteria.PointOfSaleId is not null) {
                this.PointOfSaleId = searchCriteria.PointOfSaleId.Value.ToString();
            }

            if (!string.IsNullOrEmpty(searchCriteria.TicketId)) {
                this.TicketId = searchCriteria.TicketId;
            }

            if (searchCriteria.OnlyWithOpenAmount is not null) {
                this.OnlyWithOpenAmount = searchCriteria.OnlyWithOpenAmount.Value;
                this.OnlyWithOpenAmountSpecified = true;
            }

            if (searchCriteria.FromTimestamp is not null) {
                this.FromDateTime = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.
                    ConvertTimeToService(searchCriteria.FromTimestamp.Value);
                this.FromDateTimeSpecified = true;
            }

            if (searchCriteria.ToTimestamp is not null) {
                this.ToDateTime = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.
                    ConvertTimeToService(searchCriteria.ToTimestamp.Value);
                this.ToDateTimeSpecified = true;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class MoneyLevelSearchCriteria : BaseSearchCriteria {
        
        private string shiftIdField;
        
        private string pointOfSaleIdField;
        
        private string userIdField;
        
        private MoneyLevelSourceEnum sourceField;
        
        private bool sourceFieldSpecified;
        
        private System.DateTime fromDateTimeField;
        
        private bool fromDateTimeFieldSpecified;
        
        private System.DateTime toDateTimeField;
        
        private bool toDateTimeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public MoneyLevelSourceEnum Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SourceSpecified {
            get {
                return this.sourceFieldSpecified;
            }
            set {
                this.sourceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime FromDateTime {
            get {
                return this.fromDateTimeField;
            }
            set {
                this.fromDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromDateTimeSpecified {
            get {
                return this.fromDateTimeFieldSpecified;
            }
            set {
                this.fromDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime ToDateTime {
            get {
                return this.toDateTimeField;
            }
            set {
                this.toDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToDateTimeSpecified {
            get {
                return this.toDateTimeFieldSpecified;
            }
            set {
                this.toDateTimeFieldSpecified = value;
            }
        }
        
        public MoneyLevelSearchCriteria() {}

        internal MoneyLevelSearchCriteria(
            TorvoZo.Oss.PaymentShifts.MoneyLevelSearchCriteria searchCriteria
        ) : base(searchCriteria) {
            if (searchCriteria is null) {
                throw new ArgumentNullException(nameof(searchCriteria));
            }

            if (searchCriteria.ShiftId is not null) {
                this.ShiftId = searchCriteria.ShiftId.Value.ToString();
            }

            if (searchCriteria.PointOfSaleId is not null) {
                this.PointOfSaleId = searchCriteria.PointOfSaleId.Value.ToString();
            }

            if (searchCriteria.UserId is not null) {
                this.UserId = searchCriteria.UserId.Value.ToString();
            }

            if (searchCriteria.FromTimestamp is not null) {
                this.FromDateTime = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.
                    ConvertTimeToService(searchCriteria.FromTimestamp.Value);
                this.FromDateTimeSpecified = true;
            }

            if (searchCriteria.ToTimestamp is not null) {
                this.ToDateTime = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.
                    ConvertTimeToService(searchCriteria.ToTimestamp.Value);
                this.ToDateTimeSpecified = true;
            }

            if (searchCriteria.Source is not null) {
                this.Source = MoneyLevelSourceEnumHelper.Convert(searchCriteria.Source.Value);
                this.SourceSpecified = true;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class LastMoneyLevelSearchCriteria : BaseSearchCriteria {
        
        private string shiftIdField;
        
        private string pointOfSaleIdField;
        
        private string userIdField;
        
        private MoneyLevelSourceEnum sourceField;
        
        private bool sourceFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public MoneyLevelSourceEnum Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SourceSpecified {
            get {
                return this.sourceFieldSpecified;
            }
            set {
                this.sourceFieldSpecified = value;
            }
        }
        
        public LastMoneyLevelSearchCriteria() {}

        internal LastMoneyLevelSearchCriteria(
            TorvoZo.Oss.PaymentShifts.LastMoneyLevelSearchCriteria searchCriteria
        ) : base(searchCriteria) {
            if (searchCriteria is null) {
                throw new ArgumentNullException(nameof(searchCriteria));
            }

            if (searchCriteria.ShiftId is not null) {
                this.ShiftId = searchCriteria.ShiftId.Value.ToString();
            }

            if (searchCriteria.PointOfSaleId is not null) {
                this.PointOfSaleId = searchCriteria.PointOfSaleId.Value.ToString();
            }

            if (searchCriteria.UserId is not null) {
                this.UserId = searchCriteria.UserId.Value.ToString();
            }

            if (searchCriteria.Source is not null) {
                this.Source = MoneyLevelSourceEnumHelper.Convert(
                    searchCriteria.Source.Value
                );
                this.SourceSpecified = true;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/common")]
    public class MoneyRange {
        
        private decimal amountFromField;
        
        private decimal amountToField;
        
        private CurrencyCodeEnum currencyCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal AmountFrom {
            get {
                return this.amountFromField;
            }
            set {
                this.amountFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal AmountTo {
            get {
                return this.amountToField;
            }
            set {
                this.amountToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CurrencyCodeEnum CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetPaymentResponse {
        
        private Payment paymentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Payment Payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public TorvoZo.Oss.PaymentShiftServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public TorvoZo.Oss.PaymentShiftServices.Proxy.GetPaymentRequest GetPaymentRequest;
        
        public GetPaymentRequest1() {
        }
        
        public GetPaymentRequest1(TorvoZo.Oss.PaymentShiftServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentShiftServices.Proxy.GetPaymentRequest GetPaymentRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPaymentRequest = GetPaymentRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public TorvoZo.Oss.PaymentShiftServices.Proxy.GetPaymentResponse GetPaymentResponse;
        
        public GetPaymentResponse1() {
        }
        
        public GetPaymentResponse1(TorvoZo.Oss.PaymentShiftServices.Proxy.GetPaymentResponse GetPaymentResponse) {
            this.GetPaymentResponse = GetPaymentResponse;
        }
    }
}
