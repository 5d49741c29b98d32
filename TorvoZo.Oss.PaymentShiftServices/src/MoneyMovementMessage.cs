namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyMovementApm))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class MoneyMovement : ShiftItem {
        
        private Money amountField;
        
        private MoneyMovementEnum moneyMovementTypeField;
        
        private string commentField;
        
        private MoneyDetail[] moneyDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Money Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public MoneyMovementEnum MoneyMovementType {
            get {
                return this.moneyMovementTypeField;
            }
            set {
                this.moneyMovementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MoneyDetails", Order=3)]
        public MoneyDetail[] MoneyDetails {
            get {
                return this.moneyDetailsField;
            }
            set {
                this.moneyDetailsField = value;
            }
        }

        public MoneyMovement() {
        }

        internal MoneyMovement(Oss.PaymentShifts.MoneyMovement movement, string languageCode) : base((Oss.PaymentShifts.ShiftItem)movement) {
            if (movement == null) {
                throw new ArgumentNullException(nameof(movement));
            }

            this.Amount = MoneyConverter.Convert(movement.Amount);
            this.MoneyMovementType = MoneyMovementTypeEnumHelper.Convert(movement.MoneyMovementType);
            if(!String.IsNullOrEmpty(movement.Comment)) {
                this.Comment = movement.Comment;
            }

            if (movement.MoneyDetails.Count > 0) {
                this.MoneyDetails = new MoneyDetail[movement.MoneyDetails.Count];
                int i = 0;
                foreach(TorvoZo.Oss.PaymentShifts.MoneyDetail detail in movement.MoneyDetails) {
                    this.MoneyDetails[i++] = new MoneyDetail(detail);
                }
            }
        }

        internal override TorvoZo.Oss.PaymentShifts.ShiftItem Convert(IDictionary<Guid, TorvoZo.Oss.PaymentConfiguration.PaymentType> paymentTypeDictionary, IDictionary<Guid, TorvoZo.Oss.PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary, TorvoZo.Oss.PaymentShifts.ReceiptData lastReceipt) {
            var userId = default(Guid?);
            if(!String.IsNullOrEmpty(this.UserId)) {
                userId = new Guid(this.UserId);
            }

            List<TorvoZo.Oss.PaymentShifts.MoneyDetail> moneyDetailList = null;
            if(this.MoneyDetails != null) {
                moneyDetailList = new List<Oss.PaymentShifts.MoneyDetail>();
                foreach(MoneyDetail detail in this.MoneyDetails) {
                    moneyDetailList.Add(detail.Convert());
                }
            }
            var returnValue = new Oss.PaymentShifts.MoneyMovement(
                    TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.TransactionDateTime),
                    new Guid(this.PointOfSaleId),
                    userId,
                    MoneyConverter.Convert(this.Amount),
                    TorvoZo.Oss.PaymentShiftServices.Proxy.MoneyMovementTypeEnumHelper.Convert(this.MoneyMovementType),
                    moneyDetailList);

            SetOfflineTransactionFlag(returnValue, this.OfflineTransaction);

            if(!String.IsNullOrEmpty(this.TransactionNumber)) {
                returnValue.TransactionNumber = this.TransactionNumber;
            }

            if(!String.IsNullOrEmpty(this.Comment)) {
                returnValue.Comment = this.Comment;
            }

            if(!String.IsNullOrEmpty(this.Id)) {
                returnValue.Id = new Guid(this.Id);
            }

            if(!String.IsNullOrEmpty(this.SortOrder)) {
                returnValue.SortOrder = this.SortOrder;
            }

            if (lastReceipt != null) {
                returnValue.LastReceipt = lastReceipt;
            }

            return returnValue;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class MoneyDetail {
        
        private string paymentTypeIdField;
        
        private Money amountMainCurrencyField;
        
        private Money amountForeignCurrencyField;
        
        private ulong documentCountField;
        
        private bool documentCountFieldSpecified;
        
        private CashDetail[] cashDetailsField;

        private string tenantIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PaymentTypeId {
            get {
                return this.paymentTypeIdField;
            }
            set {
                this.paymentTypeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Money AmountMainCurrency {
            get {
                return this.amountMainCurrencyField;
            }
            set {
                this.amountMainCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Money AmountForeignCurrency {
            get {
                return this.amountForeignCurrencyField;
            }
            set {
                this.amountForeignCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ulong DocumentCount {
            get {
                return this.documentCountField;
            }
            set {
                this.documentCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DocumentCountSpecified {
            get {
                return this.documentCountFieldSpecified;
            }
            set {
                this.documentCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CashDetails", Order=4)]
        public CashDetail[] CashDetails {
            get {
                return this.cashDetailsField;
            }
            set {
                this.cashDetailsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string TenantId {
            get {
                return this.tenantIdField;
            }
            set {
                this.tenantIdField = value;
            }
        }

        public MoneyDetail() {
        }

        internal MoneyDetail(TorvoZo.Oss.PaymentShifts.MoneyDetail detail) {
            if (detail == null) {
                throw new ArgumentNullException(nameof(detail));
            }

            this.AmountMainCurrency = MoneyConverter.Convert(detail.Amount);

            if (detail.AmountForeignCurrency.HasValue) {
                this.AmountForeignCurrency = MoneyConverter.Convert(detail.AmountForeignCurrency.Value);
            }

            if (detail.DocumentCount.HasValue) {
                this.DocumentCount = detail.DocumentCount.Value;
                this.DocumentCountSpecified = true;
            }
            if (detail.PaymentTypeId != Guid.Empty) {
                this.PaymentTypeId = detail.PaymentTypeId.ToString();
            }

            if((detail.CashDetails?.Count ?? 0) > 0) {
                this.CashDetails = new CashDetail[detail.CashDetails.Count];
                int i = 0;
                foreach(TorvoZo.Oss.PaymentShifts.CashDetail cd in detail.CashDetails) {
                    this.CashDetails[i++] = new CashDetail(cd);
                }
            }
        }

        internal TorvoZo.Oss.PaymentShifts.MoneyDetail Convert() {
            List<TorvoZo.Oss.PaymentShifts.CashDetail> cashDetailList = null;
            if(this.CashDetails != null) {
                cashDetailList = new List<TorvoZo.Oss.PaymentShifts.CashDetail>();
                foreach(CashDetail cd in this.CashDetails) {
                    cashDetailList.Add(cd.Convert());
                }
            }
            var returnValue = new TorvoZo.Oss.PaymentShifts.MoneyDetail(
                    new Guid(this.PaymentTypeId),
                    MoneyConverter.Convert(this.AmountMainCurrency), cashDetailList);

            if(this.AmountForeignCurrency != null) {
                returnValue.AmountForeignCurrency = MoneyConverter.Convert(this.AmountForeignCurrency);
            }

            if(this.DocumentCountSpecified) {
                returnValue.DocumentCount = this.DocumentCount;
            }

            return returnValue;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class CashDetail {
        
        private string denominationCodeField;
        
        private ulong countField;

        private string tenantIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string DenominationCode {
            get {
                return this.denominationCodeField;
            }
            set {
                this.denominationCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ulong Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string TenantId {
            get {
                return this.tenantIdField;
            }
            set {
                this.tenantIdField = value;
            }
        }

        public CashDetail() {
        }

        internal CashDetail(TorvoZo.Oss.PaymentShifts.CashDetail cashDetail) {
            if (cashDetail == null) {
                throw new ArgumentNullException(nameof(cashDetail));
            }

            this.Count = cashDetail.Count;
            if(!String.IsNullOrEmpty(cashDetail.DenominationCode)) {
                this.DenominationCode = cashDetail.DenominationCode;
            }
        }

        internal TorvoZo.Oss.PaymentShifts.CashDetail Convert() {
            return new TorvoZo.Oss.PaymentShifts.CashDetail(
                    this.DenominationCode, this.Count);
        }
    }
}
