namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), MessageContract(IsWrapped=false), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetAttributeTypesRequest1
    {
        [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypesRequest GetAttributeTypesRequest;

        public GetAttributeTypesRequest1()
        {
        }

        public GetAttributeTypesRequest1(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypesRequest GetAttributeTypesRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetAttributeTypesRequest = GetAttributeTypesRequest;
        }
    }
}
