// Members of the currency, which the generated type holds without members: its code and the codes of its
// denominations (Denomination.Code, e.g. "B-EUR-50"); the facade's GetDenominations reads them.
namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
    public partial class Currency {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CurrencyCodeEnum CurrencyCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Denominations", Order=1)]
        public string[] Denominations { get; set; }
    }
}
