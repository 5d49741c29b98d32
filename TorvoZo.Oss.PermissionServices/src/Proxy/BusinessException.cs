namespace TorvoZo.Oss.PermissionServices.Proxy {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancelSubscriptionException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NotFoundException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValidationException))]
    public class BusinessException {

        private string errorNumberField;

        private string errorMessageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
}
