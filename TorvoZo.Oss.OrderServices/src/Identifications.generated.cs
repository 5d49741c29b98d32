namespace TorvoZo.Oss.OrderServices.Proxy {
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HashedCreditCard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicensePlateIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ETicketAbleIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public abstract partial class Identification {
    }
    


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public partial class HashedCreditCard : Identification {
        
        private string hashedNoField;
        
        private string maskedNoField;
        
        private string cardTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string HashedNo {
            get {
                return this.hashedNoField;
            }
            set {
                this.hashedNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MaskedNo {
            get {
                return this.maskedNoField;
            }
            set {
                this.maskedNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public partial class LicensePlateIdentification : Identification {
        
        private string licenseNoField;
        
        private CountryCodeEnum countryField;
        
        private string provinceField;
        
        private string licenseTypeField;
        
        private string vehicleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LicenseNo {
            get {
                return this.licenseNoField;
            }
            set {
                this.licenseNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CountryCodeEnum Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Province {
            get {
                return this.provinceField;
            }
            set {
                this.provinceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string LicenseType {
            get {
                return this.licenseTypeField;
            }
            set {
                this.licenseTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Vehicle {
            get {
                return this.vehicleField;
            }
            set {
                this.vehicleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public abstract partial class ETicketAbleIdentification : Identification {
        
        private ETicketData eTicketDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ETicketData ETicketData {
            get {
                return this.eTicketDataField;
            }
            set {
                this.eTicketDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public partial class ETicketData {
        
        private string recipientEmailField;
        
        private DeliveryType deliveryTypeField;
        
        private ETicketSystemResult eTicketSystemResultField;

        internal ETicketData(TorvoZo.Oss.Common.Identifications.ETicketData data) {
            this.DeliveryType = (DeliveryType)Enum.Parse(typeof(DeliveryType), data.DeliveryType.ToString(), true);
            if (data.ETicketSystemResult != null)
                this.ETicketSystemResult = new ETicketSystemResult(data.ETicketSystemResult);
            if (!string.IsNullOrEmpty(data.RecipientEmail))
                RecipientEmail = data.RecipientEmail;
        }

        internal TorvoZo.Oss.Common.Identifications.ETicketData Convert() {
            TorvoZo.Oss.Common.Identifications.ETicketData eTicketData = new TorvoZo.Oss.Common.Identifications.ETicketData((TorvoZo.Oss.Common.Identifications.ETicketDeliveryType)Enum.Parse(typeof(TorvoZo.Oss.Common.Identifications.ETicketDeliveryType), this.DeliveryType.ToString(), true));
            if (!string.IsNullOrEmpty(RecipientEmail)) {
                eTicketData.RecipientEmail = RecipientEmail;
            }
            if (this.ETicketSystemResult != null) {
                eTicketData.ETicketSystemResult = this.ETicketSystemResult.Convert();
            }
            return eTicketData;
        }

        public ETicketData() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RecipientEmail {
            get {
                return this.recipientEmailField;
            }
            set {
                this.recipientEmailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DeliveryType DeliveryType {
            get {
                return this.deliveryTypeField;
            }
            set {
                this.deliveryTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ETicketSystemResult ETicketSystemResult {
            get {
                return this.eTicketSystemResultField;
            }
            set {
                this.eTicketSystemResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public partial class ETicketSystemResult {
        
        private ETicketStatus statusField;
        
        private string webLinkField;
        
        private bool canceledField;
        
        private bool canceledFieldSpecified;

        internal ETicketSystemResult(TorvoZo.Oss.Common.Identifications.ETicketSystemResult result) {
            Status = (ETicketStatus)Enum.Parse(typeof(ETicketStatus), result.Status.ToString(), true);
            if (!string.IsNullOrEmpty(result.WebLink))
                WebLink = result.WebLink;
            if (result.Canceled.HasValue) {
                Canceled = result.Canceled.Value;
                CanceledSpecified = true;
            }
        }
        
        internal TorvoZo.Oss.Common.Identifications.ETicketSystemResult Convert() {
            TorvoZo.Oss.Common.Identifications.ETicketSystemResult eTicketSystemResult = new TorvoZo.Oss.Common.Identifications.ETicketSystemResult((TorvoZo.Oss.Common.Identifications.ETicketStatus)Enum.Parse(typeof(TorvoZo.Oss.Common.Identifications.ETicketStatus), Status.ToString(), true));
            if (!string.IsNullOrEmpty(WebLink)) {
                eTicketSystemResult.WebLink = WebLink;
            }
            if (this.CanceledSpecified) {
                eTicketSystemResult.Canceled = Canceled;
            }
            return eTicketSystemResult;
        }

        public ETicketSystemResult() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ETicketStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WebLink {
            get {
                return this.webLinkField;
            }
            set {
                this.webLinkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Canceled {
            get {
                return this.canceledField;
            }
            set {
                this.canceledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CanceledSpecified {
            get {
                return this.canceledFieldSpecified;
            }
            set {
                this.canceledFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public partial class BarcodeIdentification : ETicketAbleIdentification {
        
        private string identificatorField;
        
        private BarcodeSymbologyEnum symbologyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identificator {
            get {
                return this.identificatorField;
            }
            set {
                this.identificatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BarcodeSymbologyEnum Symbology {
            get {
                return this.symbologyField;
            }
            set {
                this.symbologyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public partial class GenericIdentification : ETicketAbleIdentification {
        
        private string identificatorField;
        
        private string typeField;
        
        private string subTypeField;
        
        private string infoField1Field;
        
        private string infoField2Field;
        
        private string externalIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identificator {
            get {
                return this.identificatorField;
            }
            set {
                this.identificatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string SubType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string InfoField1 {
            get {
                return this.infoField1Field;
            }
            set {
                this.infoField1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string InfoField2 {
            get {
                return this.infoField2Field;
            }
            set {
                this.infoField2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ExternalId {
            get {
                return this.externalIdField;
            }
            set {
                this.externalIdField = value;
            }
        }
    }
}
