using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class CheckedIdentification {
        
        private string checkIdField;
        
        private Identification identificationField;

        public CheckedIdentification() : base() { }
        
        [XmlElementAttribute(Order=0)]
        public string CheckId {
            get {
                return checkIdField;
            }
            set {
                checkIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public Identification Identification {
            get {
                return identificationField;
            }
            set {
                identificationField = value;
            }
        }

        internal CheckedIdentification(TorvoZo.Oss.Orders.CheckedIdentification checkedIdentification)
        {
            if (checkedIdentification == null) throw new ArgumentNullException(nameof(checkedIdentification));

            this.CheckId = checkedIdentification.CheckId.ToString();
            this.Identification = Identification.Convert(checkedIdentification.Identification);
        }
    }
}
