namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [MessageContract(IsWrapped=false), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class GetTicketMediaRequest1
    {
        [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaRequest GetTicketMediaRequest;

        public GetTicketMediaRequest1()
        {
        }

        public GetTicketMediaRequest1(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaRequest GetTicketMediaRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTicketMediaRequest = GetTicketMediaRequest;
        }
    }
}
