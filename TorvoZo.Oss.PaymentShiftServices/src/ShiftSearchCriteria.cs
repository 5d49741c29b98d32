namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ShiftSearchCriteria : BaseSearchCriteria {
        
        private string transactionNumberField;
        
        private string shiftNumberField;
        
        private ShiftStatusEnum shiftStatusField;
        
        private bool shiftStatusFieldSpecified;
        
        private string shiftItemIdField;
        
        private string userIdField;
        
        private string pointOfSaleIdField;
        
        private System.DateTime fromOpenDateTimeField;
        
        private bool fromOpenDateTimeFieldSpecified;
        
        private System.DateTime toOpenDateTimeField;
        
        private bool toOpenDateTimeFieldSpecified;
        
        private System.DateTime fromCloseDateTimeField;
        
        private bool fromCloseDateTimeFieldSpecified;
        
        private System.DateTime toCloseDateTimeField;
        
        private bool toCloseDateTimeFieldSpecified;
        
        private System.DateTime fromAccountDateField;
        
        private bool fromAccountDateFieldSpecified;
        
        private System.DateTime toAccountDateField;
        
        private bool toAccountDateFieldSpecified;
        
        private string dayClosureIdField;
        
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
        public string ShiftNumber {
            get {
                return this.shiftNumberField;
            }
            set {
                this.shiftNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ShiftStatusEnum ShiftStatus {
            get {
                return this.shiftStatusField;
            }
            set {
                this.shiftStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShiftStatusSpecified {
            get {
                return this.shiftStatusFieldSpecified;
            }
            set {
                this.shiftStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ShiftItemId {
            get {
                return this.shiftItemIdField;
            }
            set {
                this.shiftItemIdField = value;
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
        public System.DateTime FromOpenDateTime {
            get {
                return this.fromOpenDateTimeField;
            }
            set {
                this.fromOpenDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromOpenDateTimeSpecified {
            get {
                return this.fromOpenDateTimeFieldSpecified;
            }
            set {
                this.fromOpenDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime ToOpenDateTime {
            get {
                return this.toOpenDateTimeField;
            }
            set {
                this.toOpenDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToOpenDateTimeSpecified {
            get {
                return this.toOpenDateTimeFieldSpecified;
            }
            set {
                this.toOpenDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime FromCloseDateTime {
            get {
                return this.fromCloseDateTimeField;
            }
            set {
                this.fromCloseDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromCloseDateTimeSpecified {
            get {
                return this.fromCloseDateTimeFieldSpecified;
            }
            set {
                this.fromCloseDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime ToCloseDateTime {
            get {
                return this.toCloseDateTimeField;
            }
            set {
                this.toCloseDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToCloseDateTimeSpecified {
            get {
                return this.toCloseDateTimeFieldSpecified;
            }
            set {
                this.toCloseDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=10)]
        public System.DateTime FromAccountDate {
            get {
                return this.fromAccountDateField;
            }
            set {
                this.fromAccountDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromAccountDateSpecified {
            get {
                return this.fromAccountDateFieldSpecified;
            }
            set {
                this.fromAccountDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=11)]
        public System.DateTime ToAccountDate {
            get {
                return this.toAccountDateField;
            }
            set {
                this.toAccountDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToAccountDateSpecified {
            get {
                return this.toAccountDateFieldSpecified;
            }
            set {
                this.toAccountDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string DayClosureId {
            get {
                return this.dayClosureIdField;
            }
            set {
                this.dayClosureIdField = value;
            }
        }

        public ShiftSearchCriteria() {
        }

        public ShiftSearchCriteria(PaymentShifts.ShiftSearchCriteria searchCriteria)
            : base(searchCriteria) {
            if (searchCriteria == null) {
                throw new ArgumentNullException(nameof(searchCriteria));
            }
            if (!string.IsNullOrEmpty(searchCriteria.ShiftNumber)) {
                ShiftNumber = searchCriteria.ShiftNumber;
            }
            if (searchCriteria.ShiftStatus != null) {
                ShiftStatus = ShiftStatusEnumHelper.Convert(searchCriteria.ShiftStatus.Value);
                ShiftStatusSpecified = true;
            }
            if (searchCriteria.ShiftItemId != null) {
                ShiftItemId = searchCriteria.ShiftItemId.Value.ToString();
            }
            if (searchCriteria.UserId != null) {
                UserId = searchCriteria.UserId.Value.ToString();
            }
            if (searchCriteria.PointOfSaleId != null) {
                PointOfSaleId = searchCriteria.PointOfSaleId.Value.ToString();
            }
            if (searchCriteria.FromOpenTimestamp != null) {
                FromOpenDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(searchCriteria.FromOpenTimestamp.Value);
                FromOpenDateTimeSpecified = true;
            }
            if (searchCriteria.ToOpenTimestamp != null) {
                ToOpenDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(searchCriteria.ToOpenTimestamp.Value);
                ToOpenDateTimeSpecified = true;
            }
            if (searchCriteria.FromCloseTimestamp != null) {
                FromCloseDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(searchCriteria.FromCloseTimestamp.Value);
                FromCloseDateTimeSpecified = true;
            }
            if (searchCriteria.ToCloseTimestamp != null) {
                ToCloseDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(searchCriteria.ToCloseTimestamp.Value);
                ToCloseDateTimeSpecified = true;
            }
            if (searchCriteria.FromAccountingDate != null) {
                FromAccountDate = new DateTime(searchCriteria.FromAccountingDate.Value.Year,
                    searchCriteria.FromAccountingDate.Value.Month,
                    searchCriteria.FromAccountingDate.Value.Day);
                FromAccountDateSpecified = true;
            }
            if (searchCriteria.ToAccountingDate != null) {
                ToAccountDate = new DateTime(searchCriteria.ToAccountingDate.Value.Year,
                    searchCriteria.ToAccountingDate.Value.Month,
                    searchCriteria.ToAccountingDate.Value.Day);
                ToAccountDateSpecified = true;
            }
            if (!string.IsNullOrEmpty(searchCriteria.ShiftNumber)) {
                ShiftNumber = searchCriteria.ShiftNumber;
            }
            if (!string.IsNullOrEmpty(searchCriteria.TransactionNumber)) {
                TransactionNumber = searchCriteria.TransactionNumber;
            }
        }
    }
}
