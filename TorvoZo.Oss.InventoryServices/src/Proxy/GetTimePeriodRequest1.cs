/*
 * Unwrapped message contract for the single time period call: AuthenticationHeader travels as a
 * SOAP header in its own namespace, and the GetTimePeriodRequest body element sits directly in the
 * SOAP body.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, MessageContract(IsWrapped=false), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class GetTimePeriodRequest1
    {
        /// <summary>
        /// Null unless it is assigned or passed to the two-argument constructor.
        /// </summary>
        [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodRequest GetTimePeriodRequest;

        public GetTimePeriodRequest1()
        {
        }

        /// <summary>
        /// Assigns both parts by reference without checks, building the full message in one step.
        /// </summary>
        public GetTimePeriodRequest1(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodRequest GetTimePeriodRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTimePeriodRequest = GetTimePeriodRequest;
        }
    }
}
