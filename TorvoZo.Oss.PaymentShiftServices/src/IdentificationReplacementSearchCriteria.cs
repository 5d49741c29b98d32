namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class IdentificationReplacementSearchCriteria : ShiftItemSearchCriteria {
        
        private string transactionNumberField;
        
        private Identification identificationField;
        
        private string permissionSerialNumberField;
        
        private IdentificationReplacementTypeEnum identificationReplacementTypeField;
        
        private bool identificationReplacementTypeFieldSpecified;
        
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
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public IdentificationReplacementTypeEnum IdentificationReplacementType {
            get {
                return this.identificationReplacementTypeField;
            }
            set {
                this.identificationReplacementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdentificationReplacementTypeSpecified {
            get {
                return this.identificationReplacementTypeFieldSpecified;
            }
            set {
                this.identificationReplacementTypeFieldSpecified = value;
            }
        }

        public IdentificationReplacementSearchCriteria() {
        }

        public IdentificationReplacementSearchCriteria(PaymentShifts.IdentificationReplacementSearchCriteria criteria) {
            if (criteria == null) {
                throw new ArgumentNullException(nameof(criteria));
            }
            if (criteria.ShiftId != null) {
                ShiftId = criteria.ShiftId.Value.ToString();
            }

            if (criteria.UserId != null) {
                UserId = criteria.UserId.Value.ToString();
            }

            if (criteria.PointOfSaleId != null) {
                PointOfSaleId = criteria.PointOfSaleId.Value.ToString();
            }

            if (criteria.ShiftUserId != null) {
                ShiftUserId = criteria.ShiftUserId.Value.ToString();
            }

            if (criteria.FromTimestamp != null) {
                FromDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(criteria.FromTimestamp.Value);
                FromDateTimeSpecified = true;
            }

            if (criteria.ToTimestamp != null) {
                ToDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(criteria.ToTimestamp.Value);
                ToDateTimeSpecified = true;
            }

            if (!string.IsNullOrEmpty(criteria.ShiftNumber)) {
                ShiftNumber = criteria.ShiftNumber;
            }
            if (!string.IsNullOrEmpty(criteria.SortOrder)) {
                SortOrder = criteria.SortOrder;
            }
            if (!string.IsNullOrEmpty(criteria.TransactionNumber)) {
                TransactionNumber = criteria.TransactionNumber;
            }
            if (!string.IsNullOrEmpty(criteria.PermissionSerialNumber)) {
                PermissionSerialNumber = criteria.PermissionSerialNumber;
            }
            if (criteria.Identification != null) {
                Identification = Proxy.Identification.Convert(criteria.Identification);
            }

            if (criteria.ReplacementType != null) {
                IdentificationReplacementType = (IdentificationReplacementTypeEnum)Enum.Parse(typeof(IdentificationReplacementTypeEnum), criteria.ReplacementType.Value.ToString());
                IdentificationReplacementTypeSpecified = true;
            }
        }
    }
}
