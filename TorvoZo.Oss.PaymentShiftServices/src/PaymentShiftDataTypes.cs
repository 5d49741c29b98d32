namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class Shift {
        
        private string idField;
        
        private string shiftNumberField;
        
        private string userIdField;
        
        private string pointOfSaleIdField;
        
        private System.DateTime openDateTimeField;
        
        private System.DateTime closeDateTimeField;
        
        private bool closeDateTimeFieldSpecified;
        
        private System.DateTime accountingDateField;
        
        private bool accountingDateFieldSpecified;
        
        private System.DateTime validatedDateTimeField;
        
        private bool validatedDateTimeFieldSpecified;
        
        private ShiftStatusEnum statusField;
        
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
        public string ShiftNumber {
            get {
                return this.shiftNumberField;
            }
            set {
                this.shiftNumberField = value;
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
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime OpenDateTime {
            get {
                return this.openDateTimeField;
            }
            set {
                this.openDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime CloseDateTime {
            get {
                return this.closeDateTimeField;
            }
            set {
                this.closeDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CloseDateTimeSpecified {
            get {
                return this.closeDateTimeFieldSpecified;
            }
            set {
                this.closeDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=6)]
        public System.DateTime AccountingDate {
            get {
                return this.accountingDateField;
            }
            set {
                this.accountingDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountingDateSpecified {
            get {
                return this.accountingDateFieldSpecified;
            }
            set {
                this.accountingDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime ValidatedDateTime {
            get {
                return this.validatedDateTimeField;
            }
            set {
                this.validatedDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidatedDateTimeSpecified {
            get {
                return this.validatedDateTimeFieldSpecified;
            }
            set {
                this.validatedDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public ShiftStatusEnum Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    
        
        public Shift() {
        }
        
        internal Shift(TorvoZo.Oss.PaymentShifts.Shift shift) {
            if (shift == null) {
                throw new ArgumentNullException("shift");
            }
            if (shift.Id != Guid.Empty) {
                this.Id = PaymentShiftService.ConvertGuid(shift.Id);
            }
            this.ShiftNumber = shift.ShiftNumber;
            var userShift = shift as TorvoZo.Oss.PaymentShifts.UserShift;
            if (userShift != null) {
                this.UserId = PaymentShiftService.ConvertGuid(userShift.UserId);
            }
            var pointOfSaleShift = shift as TorvoZo.Oss.PaymentShifts.PointOfSaleShift;
            if (pointOfSaleShift != null) {
                this.PointOfSaleId = PaymentShiftService.ConvertGuid(pointOfSaleShift.PointOfSaleId);
            }
            this.OpenDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(shift.OpenTimestamp);
            if (shift.CloseTimestamp.HasValue) {
                this.CloseDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(shift.CloseTimestamp.Value);
                this.CloseDateTimeSpecified = true;
            }
            if (shift.AccountingDate.HasValue) {
                this.AccountingDate = shift.AccountingDate.Value.DateTime;
                this.AccountingDateSpecified = true;
            }
            if (shift.ValidatedTimestamp.HasValue) {
                this.ValidatedDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(shift.ValidatedTimestamp.Value);
                this.ValidatedDateTimeSpecified = true;
            }
            this.Status = ShiftStatusEnumHelper.Convert(shift.Status);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class Receipt {
        
        private string idField;
        
        private string shiftItemIdField;
        
        private string transactionNumberField;
        
        private System.DateTime dateTimePrintedField;
        
        private uint numberOfReceiptsPrintedField;
        
        private string customerNameField;
        
        private string customerCommentField;
        
        private string electronicFiscalReceiptDataField;
        
        private FiscalReceiptElement[] fiscalReceiptElementsField;
        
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
        public string ShiftItemId {
            get {
                return this.shiftItemIdField;
            }
            set {
                this.shiftItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime DateTimePrinted {
            get {
                return this.dateTimePrintedField;
            }
            set {
                this.dateTimePrintedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public uint NumberOfReceiptsPrinted {
            get {
                return this.numberOfReceiptsPrintedField;
            }
            set {
                this.numberOfReceiptsPrintedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CustomerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CustomerComment {
            get {
                return this.customerCommentField;
            }
            set {
                this.customerCommentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ElectronicFiscalReceiptData {
            get {
                return this.electronicFiscalReceiptDataField;
            }
            set {
                this.electronicFiscalReceiptDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FiscalReceiptElements", Order=8)]
        public FiscalReceiptElement[] FiscalReceiptElements {
            get {
                return this.fiscalReceiptElementsField;
            }
            set {
                this.fiscalReceiptElementsField = value;
            }
        }
    
        
        public Receipt() {
        }
        
        internal Receipt(TorvoZo.Oss.PaymentShifts.ReceiptData receipt) {
            if (receipt == null) {
                throw new ArgumentNullException("receipt");
            }
            if (receipt.Id.HasValue) {
                this.Id = PaymentShiftService.ConvertGuid(receipt.Id.Value);
            }
            this.ShiftItemId = PaymentShiftService.ConvertGuid(receipt.ShiftItemId);
            this.TransactionNumber = receipt.TransactionNumber;
            this.DateTimePrinted = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(receipt.TimestampPrinted);
            this.NumberOfReceiptsPrinted = receipt.NumberOfReceiptsPrinted;
            this.CustomerName = receipt.CustomerName;
            this.CustomerComment = receipt.CustomerComment;
            this.ElectronicFiscalReceiptData = receipt.ElectronicFiscalReceiptData;
            if (receipt.FiscalReceiptElements.Count > 0) {
                this.FiscalReceiptElements = new FiscalReceiptElement[receipt.FiscalReceiptElements.Count];
                for (int i = 0; i < this.FiscalReceiptElements.Length; i++) {
                    this.FiscalReceiptElements[i] = new FiscalReceiptElement(receipt.FiscalReceiptElements[i]);
                }
            }
        }
        
        internal TorvoZo.Oss.PaymentShifts.ReceiptData Convert() {
            var receipt = new TorvoZo.Oss.PaymentShifts.ReceiptData(new Guid(this.ShiftItemId), this.TransactionNumber,
                ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.DateTimePrinted));
            if (!String.IsNullOrEmpty(this.Id)) {
                receipt.Id = new Guid(this.Id);
            }
            receipt.NumberOfReceiptsPrinted = this.NumberOfReceiptsPrinted;
            receipt.CustomerName = this.CustomerName;
            receipt.CustomerComment = this.CustomerComment;
            receipt.ElectronicFiscalReceiptData = this.ElectronicFiscalReceiptData;
            if (this.FiscalReceiptElements != null) {
                foreach (FiscalReceiptElement element in this.FiscalReceiptElements) {
                    receipt.FiscalReceiptElements.Add(element.Convert());
                }
            }
            return receipt;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class MoneyLevel {
        
        private string idField;
        
        private string pointOfSaleIdField;
        
        private string userIdField;
        
        private string shiftIdField;
        
        private System.DateTime dateTimeField;
        
        private Money amountField;
        
        private MoneyLevelSourceEnum sourceField;
        
        private MoneyDetail[] moneyDetailsField;
        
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
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DateTime {
            get {
                return this.dateTimeField;
            }
            set {
                this.dateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Money Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public MoneyLevelSourceEnum Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MoneyDetails", Order=7)]
        public MoneyDetail[] MoneyDetails {
            get {
                return this.moneyDetailsField;
            }
            set {
                this.moneyDetailsField = value;
            }
        }
    
        
        public MoneyLevel() {
        }
        
        internal MoneyLevel(TorvoZo.Oss.PaymentShifts.MoneyLevel moneyLevel) {
            if (moneyLevel == null) {
                throw new ArgumentNullException("moneyLevel");
            }
            if (moneyLevel.Id.HasValue) {
                this.Id = PaymentShiftService.ConvertGuid(moneyLevel.Id.Value);
            }
            if (moneyLevel.PointOfSaleId.HasValue) {
                this.PointOfSaleId = PaymentShiftService.ConvertGuid(moneyLevel.PointOfSaleId.Value);
            }
            if (moneyLevel.UserId.HasValue) {
                this.UserId = PaymentShiftService.ConvertGuid(moneyLevel.UserId.Value);
            }
            if (moneyLevel.ShiftId.HasValue) {
                this.ShiftId = PaymentShiftService.ConvertGuid(moneyLevel.ShiftId.Value);
            }
            this.DateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(moneyLevel.Timestamp);
            this.Amount = MoneyConverter.Convert(moneyLevel.Amount);
            this.Source = MoneyLevelSourceEnumHelper.Convert(moneyLevel.Source);
            if (moneyLevel.MoneyDetails.Count > 0) {
                this.MoneyDetails = new MoneyDetail[moneyLevel.MoneyDetails.Count];
                for (int i = 0; i < this.MoneyDetails.Length; i++) {
                    this.MoneyDetails[i] = new MoneyDetail(moneyLevel.MoneyDetails[i]);
                }
            }
        }

        internal TorvoZo.Oss.PaymentShifts.MoneyLevel Convert() {
            var details = new System.Collections.Generic.List<TorvoZo.Oss.PaymentShifts.MoneyDetail>();
            if (this.MoneyDetails != null) {
                foreach (MoneyDetail detail in this.MoneyDetails) {
                    details.Add(detail.Convert());
                }
            }
            var moneyLevel = new TorvoZo.Oss.PaymentShifts.MoneyLevel(
                String.IsNullOrEmpty(this.PointOfSaleId) ? (Guid?)null : new Guid(this.PointOfSaleId),
                String.IsNullOrEmpty(this.UserId) ? (Guid?)null : new Guid(this.UserId),
                ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.DateTime),
                MoneyConverter.Convert(this.Amount), MoneyLevelSourceEnumHelper.Convert(this.Source), details);
            moneyLevel.Id = String.IsNullOrEmpty(this.Id) ? (Guid?)null : new Guid(this.Id);
            moneyLevel.ShiftId = String.IsNullOrEmpty(this.ShiftId) ? (Guid?)null : new Guid(this.ShiftId);
            return moneyLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class ExtendedShiftTransaction : ShiftTransaction {
        
        private string shiftNumberField;
        
        private string shiftIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftNumber {
            get {
                return this.shiftNumberField;
            }
            set {
                this.shiftNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }

        internal override TorvoZo.Oss.PaymentShifts.ShiftItem Convert(System.Collections.Generic.IDictionary<Guid, PaymentConfiguration.PaymentType> paymentTypeDictionary, System.Collections.Generic.IDictionary<Guid, PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary, TorvoZo.Oss.PaymentShifts.ReceiptData lastReceipt) {
            var read = (TorvoZo.Oss.PaymentShifts.ShiftTransaction)base.Convert(paymentTypeDictionary, bankCardIssuerDictionary, lastReceipt);
            var transaction = new TorvoZo.Oss.PaymentShifts.ExtendedShiftTransaction(read.TransactionTimestamp, read.PointOfSaleId, read.UserId,
                read.SalesChannelId, read.OrderTotalPrice, read.Payment, read.OrderId, read.CancelationInfos, this.ShiftNumber, new Guid(this.ShiftId));
            transaction.Id = read.Id;
            transaction.TransactionNumber = read.TransactionNumber;
            transaction.SortOrder = read.SortOrder;
            transaction.LastReceipt = read.LastReceipt;
            transaction.FiscalTransactionId = read.FiscalTransactionId;
            SetOfflineTransactionFlag(transaction, this.OfflineTransaction);
            return transaction;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class ShiftHeader : Shift {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class Denomination {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CurrencyCodeEnum CurrencyCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal NominalValue { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DenominationTypeEnum Type { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IsOldVariant { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime LastModified { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastModifiedSpecified { get; set; }

        internal TorvoZo.Oss.PaymentShifts.DenominationInfo Convert() {
            var denomination = new TorvoZo.Common.Financial.Denomination(MoneyConverter.GetCurrencyCode(this.CurrencyCode), this.NominalValue,
                DenominationTypeEnumHelper.Convert(this.Type), this.IsOldVariant);
            return new TorvoZo.Oss.PaymentShifts.DenominationInfo(denomination, this.LastModifiedSpecified ? ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.LastModified) : (System.DateTime?)null);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class CreditNote {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TicketId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PaymentId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PointOfSaleId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime IssuedDateTime { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Money IssuedAmount { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Money OpenAmount { get; set; }

        internal TorvoZo.Oss.PaymentShifts.CreditNote Convert() {
            var creditNote = new TorvoZo.Oss.PaymentShifts.CreditNote(new Guid(this.PointOfSaleId), new Guid(this.PaymentId),
                ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.IssuedDateTime), MoneyConverter.Convert(this.IssuedAmount), MoneyConverter.Convert(this.OpenAmount));
            creditNote.Id = new Guid(this.Id);
            creditNote.TicketId = this.TicketId;
            return creditNote;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class Closure {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class StartedShiftTransaction {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class PaymentItemPagingRequest : PagingRequest {
        public PaymentItemPagingRequest() {
        }

        internal PaymentItemPagingRequest(Common.PagingRequestData pagingRequest) : base(pagingRequest) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class MoneyLevelPagingRequest : PagingRequest {
        public MoneyLevelPagingRequest() {
        }

        internal MoneyLevelPagingRequest(Common.PagingRequestData pagingRequest) : base(pagingRequest) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ShiftItemPagingRequest : PagingRequest {
        public ShiftItemPagingRequest() {
        }

        internal ShiftItemPagingRequest(Common.PagingRequestData pagingRequest) : base(pagingRequest) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ShiftTransactionPagingRequest : PagingRequest {
        public ShiftTransactionPagingRequest() {
        }

        internal ShiftTransactionPagingRequest(Common.PagingRequestData pagingRequest) : base(pagingRequest) {
        }
    }

    /// <summary>Where a block of a paged search stands in the whole result.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/common")]
    public class PagingResponse {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string TotalNumberOfEntries { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=1)]
        public string BlockSize { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=2)]
        public string FirstRow { get; set; }

        internal Common.PagingResponseData Convert() {
            return new Common.PagingResponseData(int.Parse(this.TotalNumberOfEntries),
                String.IsNullOrEmpty(this.BlockSize) ? (int?)null : int.Parse(this.BlockSize),
                String.IsNullOrEmpty(this.FirstRow) ? (int?)null : int.Parse(this.FirstRow));
        }
    }
}
