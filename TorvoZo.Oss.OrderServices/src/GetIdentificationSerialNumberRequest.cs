using System.CodeDom.Compiler;
using System.Diagnostics; 
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetIdentificationSerialNumberRequest
    {     
        private string barcodeHashField;

        [XmlElementAttribute(Order=0)]
        public string BarcodeHash
        {
            get
            {
                return this.barcodeHashField;
            }
            set
            {
                this.barcodeHashField = value;
            }
        }
    }
}
