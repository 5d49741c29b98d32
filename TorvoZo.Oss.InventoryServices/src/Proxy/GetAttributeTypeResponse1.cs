namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, MessageContract(IsWrapped=false)]
    public class GetAttributeTypeResponse1
    {
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypeResponse GetAttributeTypeResponse;

        public GetAttributeTypeResponse1()
        {
        }

        public GetAttributeTypeResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypeResponse GetAttributeTypeResponse)
        {
            this.GetAttributeTypeResponse = GetAttributeTypeResponse;
        }
    }
}
