namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class IdentificationReplacement : ShiftItem {
        
        private Identification oldIdentificationField;
        
        private Identification newIdentificationField;
        
        private PermissionReplacement[] permissionReplacementsField;
        
        private IdentificationReplacementTypeEnum identificationReplacementTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Identification OldIdentification {
            get {
                return this.oldIdentificationField;
            }
            set {
                this.oldIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Identification NewIdentification {
            get {
                return this.newIdentificationField;
            }
            set {
                this.newIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PermissionReplacements", Order=2)]
        public PermissionReplacement[] PermissionReplacements {
            get {
                return this.permissionReplacementsField;
            }
            set {
                this.permissionReplacementsField = value;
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

        public IdentificationReplacement() {
        }

        internal IdentificationReplacement(TorvoZo.Oss.PaymentShifts.IdentificationReplacement identificationReplacement) :
                base(identificationReplacement) {
            if (identificationReplacement == null) {
                throw new System.ArgumentNullException(nameof(identificationReplacement));
            }
            this.OldIdentification = Identification.Convert(identificationReplacement.OldIdentification);
            this.NewIdentification = Identification.Convert(identificationReplacement.NewIdentification);
            this.IdentificationReplacementType = (IdentificationReplacementTypeEnum)Enum.Parse(typeof(IdentificationReplacementTypeEnum), identificationReplacement.ReplacementType.ToString(), true);
         
            if ((identificationReplacement.PermissionReplacements != null) && (identificationReplacement.PermissionReplacements.Count > 0)) {
                this.PermissionReplacements = new PermissionReplacement[identificationReplacement.PermissionReplacements.Count];
                int i = 0;
                foreach (TorvoZo.Oss.PaymentShifts.PermissionReplacement permissionReplacement in identificationReplacement.PermissionReplacements) {
                    this.PermissionReplacements[i++] = new PermissionReplacement(permissionReplacement);
                }
            }
        }

        internal override TorvoZo.Oss.PaymentShifts.ShiftItem Convert(IDictionary<Guid, TorvoZo.Oss.PaymentConfiguration.PaymentType> paymentTypeDictionary, IDictionary<Guid, TorvoZo.Oss.PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary, TorvoZo.Oss.PaymentShifts.ReceiptData lastReceipt) {
            var userId = default(Guid?);
            if(!String.IsNullOrEmpty(this.UserId)) {
                userId = new Guid(this.UserId);
            }

            List<TorvoZo.Oss.PaymentShifts.PermissionReplacement> permissionList = null;
            if(this.PermissionReplacements != null) {
                permissionList = new List<TorvoZo.Oss.PaymentShifts.PermissionReplacement>();
                foreach(PermissionReplacement permissionReplacement in this.PermissionReplacements) {
                    permissionList.Add(permissionReplacement.Convert());
                }
            }

            var returnValue = new TorvoZo.Oss.PaymentShifts.IdentificationReplacement(
                    TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.TransactionDateTime),
                    new Guid(this.PointOfSaleId),
                    userId,
                    this.OldIdentification.Convert(),
                    this.NewIdentification.Convert(),
                     permissionList,
                     (TorvoZo.Oss.PaymentShifts.IdentificationReplacementType)Enum.Parse(typeof(TorvoZo.Oss.PaymentShifts.IdentificationReplacementType), this.IdentificationReplacementType.ToString(), true));

            SetOfflineTransactionFlag(returnValue, this.OfflineTransaction);

            if(!String.IsNullOrEmpty(this.TransactionNumber)) {
                returnValue.TransactionNumber = this.TransactionNumber;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
    public class PermissionReplacement {
        
        private string oldPermissionSerialNumberField;
        
        private string newPermissionSerialNumberField;
        
        private string orderIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OldPermissionSerialNumber {
            get {
                return this.oldPermissionSerialNumberField;
            }
            set {
                this.oldPermissionSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string NewPermissionSerialNumber {
            get {
                return this.newPermissionSerialNumberField;
            }
            set {
                this.newPermissionSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }

        public PermissionReplacement() {
        }

        internal PermissionReplacement(TorvoZo.Oss.PaymentShifts.PermissionReplacement permissionReplacement) {
            if (permissionReplacement == null) {
                throw new System.ArgumentNullException(nameof(permissionReplacement));
            }

            this.OldPermissionSerialNumber = permissionReplacement.OldPermissionSerialNumber;
            this.NewPermissionSerialNumber = permissionReplacement.NewPermissionSerialNumber;
            
            if(permissionReplacement.OrderId.HasValue) {
                this.OrderId = permissionReplacement.OrderId.Value.ToString();
            }
        }

        internal TorvoZo.Oss.PaymentShifts.PermissionReplacement Convert() {
            var orderId = default(Guid?);
            if (!String.IsNullOrEmpty(this.OrderId)) {
                orderId = new Guid(this.OrderId);
            }

            return new TorvoZo.Oss.PaymentShifts.PermissionReplacement(
                this.OldPermissionSerialNumber,
                this.NewPermissionSerialNumber,
                orderId);
        }
    }
}
