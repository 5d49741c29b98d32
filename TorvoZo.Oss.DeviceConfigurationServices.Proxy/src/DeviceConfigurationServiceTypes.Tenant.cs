// Members of the tenant configuration and media service authorization responses, which the generated
// types above hold without members; the facade (DeviceConfigurationService) reads them.
namespace TorvoZo.Oss.DeviceConfigurationServices.Proxy
{
    public partial class GetTenantConfigurationResponse {

        /// <summary>
        /// Order values 0 to 5 set the element sequence the serializer expects. Once any element
        /// member uses Order, XmlSerializer requires it on every element member, so a new property
        /// here needs its own number, such as 6.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ShortName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string TenantId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DefaultLanguage { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string MainCurrencyCode { get; set; }

        /// <summary>
        /// Naming the element on the array makes each currency a repeated sibling
        /// SupportedCurrencies element, with no wrapping element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SupportedCurrencies", Order=5)]
        public string[] SupportedCurrencies { get; set; }
    }

    public partial class GenerateMediaServiceAuthorizationResponse {

        /// <summary>
        /// Token, Path and BaseUri are read and written in element order 0, 1 and 2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Token { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Path { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string BaseUri { get; set; }
    }
}
