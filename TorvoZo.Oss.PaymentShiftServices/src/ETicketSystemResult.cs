namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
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

        internal ETicketSystemResult(Common.Identifications.ETicketSystemResult result) {
            Status = (ETicketStatus)Enum.Parse(typeof(ETicketStatus), result.Status.ToString(), true);

            if (!string.IsNullOrEmpty(result.WebLink)) {
                WebLink = result.WebLink;
            }

            if (result.Canceled.HasValue) {
                Canceled = result.Canceled.Value;
                CanceledSpecified = true;
            }
        }

        internal Common.Identifications.ETicketSystemResult Convert() {
            var ret = new Common.Identifications.ETicketSystemResult((Common.Identifications.ETicketStatus)Enum.Parse(typeof(Common.Identifications.ETicketStatus), Status.ToString(), true));
            if (!string.IsNullOrEmpty(WebLink)) {
                ret.WebLink = WebLink;
            }

            if (CanceledSpecified) {
                ret.Canceled = Canceled;
            }

            return ret;
        }
    }
}
