namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Xml.Serialization;
    using TorvoZo.Oss.Common.Identifications;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HashedCreditCard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicensePlateIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ETicketAbleIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
    public abstract class Identification {
        public static Identification Convert(Common.Identifications.Identification sdIdentification) {
            if (sdIdentification == null) {
                throw new ArgumentNullException(nameof(sdIdentification));
            }
            if (sdIdentification is Common.Identifications.GenericIdentification) {
                return new Proxy.GenericIdentification((Common.Identifications.GenericIdentification)sdIdentification);
            }
            if (sdIdentification is Common.Identifications.BarcodeTicketIdentification) {
                return new Proxy.BarcodeIdentification((Common.Identifications.BarcodeTicketIdentification)sdIdentification);
            }
            if (sdIdentification is Common.Identifications.MagnetTicketIdentification) {
                return new Proxy.GenericIdentification((Common.Identifications.MagnetTicketIdentification)sdIdentification);
            }
            if (sdIdentification is Common.Identifications.DataCarrierDescriptor) {
                return new Proxy.DataCarrierDescriptor((Common.Identifications.DataCarrierDescriptor)sdIdentification);
            }
            if (sdIdentification is Common.Identifications.RfidTicketIdentification) {
                return new Proxy.GenericIdentification((Common.Identifications.RfidTicketIdentification)sdIdentification);
            }
            if (sdIdentification is Common.Identifications.CreditCardIdentification) {
                return new Proxy.HashedCreditCard((Common.Identifications.CreditCardIdentification)sdIdentification);
            }
            throw new NotSupportedException(sdIdentification.ToString());
        }

        public abstract Common.Identifications.Identification Convert();
    }
}
