namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), MessageContract(IsWrapped=false), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class GetTimePeriodsRequest1
    {
        [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodsRequest GetTimePeriodsRequest;

        public GetTimePeriodsRequest1()
        {
        }

        public GetTimePeriodsRequest1(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodsRequest GetTimePeriodsRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTimePeriodsRequest = GetTimePeriodsRequest;
        }
    }
}
