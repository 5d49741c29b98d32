namespace TorvoZo.Oss.PermissionServices.Proxy {
    using System.Xml.Serialization;
    using TorvoZo.Oss.Common.Identifications;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public class ETicketSystemResult {

        private ETicketStatus statusField;

        private string webLinkField;

        private bool canceledField;

        private bool canceledFieldSpecified;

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

        public ETicketSystemResult() {
        }

        internal ETicketSystemResult(TorvoZo.Oss.Common.Identifications.ETicketSystemResult result) {
            this.Status = (ETicketStatus)System.Enum.Parse(typeof(ETicketStatus), result.Status.ToString(), true);

            if (!string.IsNullOrEmpty(result.WebLink)) {
                this.WebLink = result.WebLink;
            }
            
            if (result.Canceled != null) {
                this.Canceled = result.Canceled.Value;
                this.CanceledSpecified = true;
            }
        }

        internal TorvoZo.Oss.Common.Identifications.ETicketSystemResult Convert()
        {
            TorvoZo.Oss.Common.Identifications.ETicketSystemResult retVal = new TorvoZo.Oss.Common.Identifications.ETicketSystemResult((TorvoZo.Oss.Common.Identifications.ETicketStatus)System.Enum.Parse(typeof(TorvoZo.Oss.Common.Identifications.ETicketStatus), this.Status.ToString(), true));
            
            if (!string.IsNullOrEmpty(this.WebLink)) {
                retVal.WebLink = this.WebLink;
            }

            if (this.CanceledSpecified) {
                retVal.Canceled = Canceled;
            }

            return retVal;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public class ETicketData {

        private string recipientEmailField;

        private DeliveryType deliveryTypeField;

        private ETicketSystemResult eTicketSystemResultField;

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
        
        public ETicketData() {
        }
        
        internal ETicketData(TorvoZo.Oss.Common.Identifications.ETicketData data) {
            this.DeliveryType = (DeliveryType)System.Enum.Parse(typeof(DeliveryType), data.DeliveryType.ToString(), true);

            if (data.ETicketSystemResult != null) {
                this.ETicketSystemResult = new ETicketSystemResult(data.ETicketSystemResult);
            }
            
            if (!string.IsNullOrEmpty(data.RecipientEmail)) {
                this.RecipientEmail = data.RecipientEmail;
            }
        }
        
        internal TorvoZo.Oss.Common.Identifications.ETicketData Convert()
        {
            TorvoZo.Oss.Common.Identifications.ETicketData retVal = new TorvoZo.Oss.Common.Identifications.ETicketData((TorvoZo.Oss.Common.Identifications.ETicketDeliveryType)System.Enum.Parse(typeof(TorvoZo.Oss.Common.Identifications.ETicketDeliveryType), this.DeliveryType.ToString(), true));
            
            if (!string.IsNullOrEmpty(this.RecipientEmail)) { 
                retVal.RecipientEmail = this.RecipientEmail;
            }

            if (this.ETicketSystemResult != null)
            {
                retVal.ETicketSystemResult = this.ETicketSystemResult.Convert();
            }

            return retVal;
        }
    }
}
