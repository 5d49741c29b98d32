using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ReturnCheckedDataCarriersResponse {
        
        private string orderIdField;
        
        private string confirmationNumberField;
        
        private AsynchronousExecutionToken asynchronousExecutionTokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ConfirmationNumber {
            get {
                return this.confirmationNumberField;
            }
            set {
                this.confirmationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AsynchronousExecutionToken AsynchronousExecutionToken {
            get {
                return this.asynchronousExecutionTokenField;
            }
            set {
                this.asynchronousExecutionTokenField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReturnCheckedDataCarriersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.OrderServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ReturnCheckedDataCarriersRequest ReturnCheckedDataCarriersRequest;
        
        public ReturnCheckedDataCarriersRequest1() {
        }
        
        public ReturnCheckedDataCarriersRequest1(TorvoZo.Oss.OrderServices.Proxy.AuthenticationHeader AuthenticationHeader, ReturnCheckedDataCarriersRequest ReturnCheckedDataCarriersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ReturnCheckedDataCarriersRequest = ReturnCheckedDataCarriersRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReturnCheckedDataCarriersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ReturnCheckedDataCarriersResponse ReturnCheckedDataCarriersResponse;
        
        public ReturnCheckedDataCarriersResponse1() {
        }
        
        public ReturnCheckedDataCarriersResponse1(ReturnCheckedDataCarriersResponse ReturnCheckedDataCarriersResponse) {
            this.ReturnCheckedDataCarriersResponse = ReturnCheckedDataCarriersResponse;
        }
    }
}
