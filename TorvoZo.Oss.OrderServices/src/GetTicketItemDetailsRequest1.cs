namespace TorvoZo.Oss.OrderServices.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketItemDetailsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetTicketItemDetailsRequest GetTicketItemDetailsRequest;
        
        public GetTicketItemDetailsRequest1() {
        }
        
        public GetTicketItemDetailsRequest1(AuthenticationHeader AuthenticationHeader, GetTicketItemDetailsRequest GetTicketItemDetailsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTicketItemDetailsRequest = GetTicketItemDetailsRequest;
        }
    }
}
