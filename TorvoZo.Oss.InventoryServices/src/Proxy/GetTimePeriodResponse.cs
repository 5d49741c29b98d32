/*
 * Body of a single time period reply, holding the TimePeriod element of the SOAP body in the
 * inventory messages namespace.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerStepThrough, XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs"), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class GetTimePeriodResponse
    {
        /// <summary>
        /// Null when the reply carries no TimePeriod element.
        /// </summary>
        private TimePeriod timePeriodField;

        [XmlElement(Order=0)]
        public TimePeriod TimePeriod
        {
            get
            {
                return this.timePeriodField;
            }
            set
            {
                this.timePeriodField = value;
            }
        }
    }
}
