namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
    public abstract class ETicketAbleIdentification : Identification {
        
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
}
