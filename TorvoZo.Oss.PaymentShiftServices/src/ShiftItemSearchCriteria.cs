namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdentificationReplacementSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyMovementSearchCriteria))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShiftTransactionSearchCriteria))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ShiftItemSearchCriteria : BaseSearchCriteria {
        
        private string shiftIdField;
        
        private string shiftNumberField;
        
        private string userIdField;
        
        private string shiftUserIdField;
        
        private string pointOfSaleIdField;
        
        private string sortOrderField;
        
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
        public string ShiftUserId {
            get {
                return this.shiftUserIdField;
            }
            set {
                this.shiftUserIdField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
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

        public ShiftItemSearchCriteria() {
        }

        public ShiftItemSearchCriteria(PaymentShifts.ShiftItemSearchCriteria searchCriteria)
            : base(searchCriteria) {
            if (searchCriteria == null) {
                throw new ArgumentNullException(nameof(searchCriteria));
            }
            if (searchCriteria.ShiftId != null) {
                ShiftId = searchCriteria.ShiftId.Value.ToString();
            }
            if (searchCriteria.UserId != null) {
                UserId = searchCriteria.UserId.Value.ToString();
            }
            if (searchCriteria.PointOfSaleId != null) {
                PointOfSaleId = searchCriteria.PointOfSaleId.Value.ToString();
            }
            if (searchCriteria.ShiftUserId != null) {
                ShiftUserId = searchCriteria.ShiftUserId.Value.ToString();
            }
            if (searchCriteria.FromTimestamp != null) {
                FromDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(searchCriteria.FromTimestamp.Value);
                FromDateTimeSpecified = true;
            }
            if (searchCriteria.ToTimestamp != null) {
                ToDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(searchCriteria.ToTimestamp.Value);
                ToDateTimeSpecified = true;
            }
            if (!string.IsNullOrEmpty(searchCriteria.ShiftNumber)) {
                ShiftNumber = searchCriteria.ShiftNumber;
            }
            if (!string.IsNullOrEmpty(searchCriteria.SortOrder)) {
                SortOrder = searchCriteria.SortOrder;
            }
        }
    }
}
