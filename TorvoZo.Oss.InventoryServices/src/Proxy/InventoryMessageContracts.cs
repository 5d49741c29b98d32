namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculatePriceRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public CalculatePriceRequest CalculatePriceRequest;
        
        public CalculatePriceRequest1() {
        }
        
        public CalculatePriceRequest1(AuthenticationHeader AuthenticationHeader, CalculatePriceRequest CalculatePriceRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CalculatePriceRequest = CalculatePriceRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculatePriceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public CalculatePriceResponse CalculatePriceResponse;
        
        public CalculatePriceResponse1() {
        }
        
        public CalculatePriceResponse1(CalculatePriceResponse CalculatePriceResponse) {
            this.CalculatePriceResponse = CalculatePriceResponse;
        }
    }
}
