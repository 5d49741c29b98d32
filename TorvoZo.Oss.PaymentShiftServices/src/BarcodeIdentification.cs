namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System.Xml.Serialization;
    using TorvoZo.Oss.Common.Identifications;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
    public class BarcodeIdentification : ETicketAbleIdentification {
        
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

        public BarcodeIdentification() {
        }

        public BarcodeIdentification(BarcodeTicketIdentification sdBarcodeIdentification) {
            Identificator = sdBarcodeIdentification.TicketId;
            Symbology = BarcodeSymbologyHelper.Convert(sdBarcodeIdentification.Symbology);
            if (sdBarcodeIdentification.ETicketData != null) {
                ETicketData = new ETicketData(sdBarcodeIdentification.ETicketData);
            }
        }

        public override Common.Identifications.Identification Convert() {
            var ret = IdentificationHelper.CreateBarcodeTicketIdentification(Identificator, BarcodeSymbologyHelper.Convert(Symbology));
            if (ETicketData != null) {
                ret.ETicketData = ETicketData.Convert();
            }

            return ret;
        }
    }
}
