namespace TorvoZo.Oss.OrderServices.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketItemDetailsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetTicketItemDetailsResponse GetTicketItemDetailsResponse;
        
        public GetTicketItemDetailsResponse1() {
        }
        
        public GetTicketItemDetailsResponse1(GetTicketItemDetailsResponse GetTicketItemDetailsResponse) {
            this.GetTicketItemDetailsResponse = GetTicketItemDetailsResponse;
        }
    }
}
