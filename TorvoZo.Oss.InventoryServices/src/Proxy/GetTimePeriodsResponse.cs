namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), DebuggerStepThrough, XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetTimePeriodsResponse
    {
        private TimePeriod[] timePeriodsField;

        [XmlArray(Order=0), XmlArrayItem(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public TimePeriod[] TimePeriods
        {
            get
            {
                return this.timePeriodsField;
            }
            set
            {
                this.timePeriodsField = value;
            }
        }
    }
}
