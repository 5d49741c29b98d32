namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), MessageContract(IsWrapped=false), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetTicketMediaResponse1
    {
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaResponse GetTicketMediaResponse;

        public GetTicketMediaResponse1()
        {
        }

        public GetTicketMediaResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaResponse GetTicketMediaResponse)
        {
            this.GetTicketMediaResponse = GetTicketMediaResponse;
        }
    }
}
