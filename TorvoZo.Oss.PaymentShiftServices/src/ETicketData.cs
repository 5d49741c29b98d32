namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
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

        internal ETicketData(Common.Identifications.ETicketData data) {
            DeliveryType = (DeliveryType)Enum.Parse(typeof(DeliveryType), data.DeliveryType.ToString(), true);
            if (data.ETicketSystemResult != null) {
                ETicketSystemResult = new ETicketSystemResult(data.ETicketSystemResult);
            }

            if (!string.IsNullOrEmpty(data.RecipientEmail)) {
                RecipientEmail = data.RecipientEmail;
            }
        }

        internal Common.Identifications.ETicketData Convert() {
            var ret = new Common.Identifications.ETicketData((Common.Identifications.ETicketDeliveryType)Enum.Parse(typeof(Common.Identifications.ETicketDeliveryType), DeliveryType.ToString(), true));
            if (!string.IsNullOrEmpty(RecipientEmail)) {
                ret.RecipientEmail = RecipientEmail;
            }

            if (ETicketSystemResult != null) {
                ret.ETicketSystemResult = ETicketSystemResult.Convert();
            }

            return ret;
        }
    }
}
