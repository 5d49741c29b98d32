namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System.Xml.Serialization;
    using TorvoZo.Oss.Common.Identifications;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
    public class HashedCreditCard : Identification {
        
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

        public HashedCreditCard() {
        }

        public HashedCreditCard(CreditCardIdentification sdHashedCreditCardIdentification) {
            CardType = sdHashedCreditCardIdentification.CardType;
            HashedNo = sdHashedCreditCardIdentification.HashedNumber;
            MaskedNo = sdHashedCreditCardIdentification.MaskedNumber;
        }

        public override Common.Identifications.Identification Convert() {
            return new CreditCardIdentification(HashedNo) { MaskedNumber = MaskedNo, CardType = CardType };
        }
    }
}
