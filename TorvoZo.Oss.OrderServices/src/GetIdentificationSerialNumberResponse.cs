using System.CodeDom.Compiler;
using System.Diagnostics; 
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetIdentificationSerialNumberResponse
    {     
        private string identificationSerialNumberField;

        private string chipIdField;

        private string luhnNumberField;

        private bool identificationValidField;

        [XmlElementAttribute(Order=0)]
        public string IdentificationSerialNumber
        {
            get
            {
                return this.identificationSerialNumberField;
            }
            set
            {
                this.identificationSerialNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string ChipId
        {
            get
            {
                return this.chipIdField;
            }
            set
            {
                this.chipIdField = value;
            }
        }
        
        [XmlElementAttribute(DataType="integer", Order=2)]
        public string LuhnNumber
        {
            get
            {
                return this.luhnNumberField;
            }
            set
            {
                this.luhnNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public bool IdentificationValid
        {
            get
            {
                return this.identificationValidField;
            }
            set
            {
                this.identificationValidField = value;
            }
        }
    }
}
