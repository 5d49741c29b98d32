namespace TorvoZo.Oss.OrderServices.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetTicketItemDetailsEnhancedRequest {
        
        private string ticketItemIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId {
            get {
                return this.ticketItemIdField;
            }
            set {
                this.ticketItemIdField = value;
            }
        }
    }
}
