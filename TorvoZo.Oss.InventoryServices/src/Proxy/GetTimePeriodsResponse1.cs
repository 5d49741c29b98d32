/*
 * Unwrapped reply contract for the time period list call: WCF maps the GetTimePeriodsResponse
 * element of the SOAP body directly onto the public field, without a wrapper or SOAP headers.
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
    public class GetTimePeriodsResponse1
    {
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodsResponse GetTimePeriodsResponse;

        /// <summary>
        /// Used by WCF to create the object before it fills the field.
        /// </summary>
        public GetTimePeriodsResponse1()
        {
        }

        /// <summary>
        /// Stores the given reference as is, with no null check.
        /// </summary>
        public GetTimePeriodsResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodsResponse GetTimePeriodsResponse)
        {
            this.GetTimePeriodsResponse = GetTimePeriodsResponse;
        }
    }
}
