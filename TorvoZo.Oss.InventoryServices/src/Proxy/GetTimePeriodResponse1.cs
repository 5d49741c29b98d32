/*
 * Unwrapped reply contract for the single time period call: WCF reads the GetTimePeriodResponse
 * element straight from the SOAP body into the public field, and no headers are mapped.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), MessageContract(IsWrapped=false)]
    public class GetTimePeriodResponse1
    {
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodResponse GetTimePeriodResponse;

        /// <summary>
        /// Lets WCF create the object before it sets the field.
        /// </summary>
        public GetTimePeriodResponse1()
        {
        }

        /// <summary>
        /// Keeps the given reference as is, with no null check.
        /// </summary>
        public GetTimePeriodResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodResponse GetTimePeriodResponse)
        {
            this.GetTimePeriodResponse = GetTimePeriodResponse;
        }
    }
}
