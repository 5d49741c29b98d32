namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System.Diagnostics;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetContractorRequest {
        
        private string contractorIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetContractorResponse {
        
        private Contractor contractorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Contractor Contractor {
            get {
                return this.contractorField;
            }
            set {
                this.contractorField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetContractorsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetContractorsRequest GetContractorsRequest;
        
        public GetContractorsRequest1() {
        }
        
        public GetContractorsRequest1(AuthenticationHeader AuthenticationHeader, GetContractorsRequest GetContractorsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContractorsRequest = GetContractorsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetContractorsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetContractorsResponse GetContractorsResponse;
        
        public GetContractorsResponse1() {
        }
        
        public GetContractorsResponse1(GetContractorsResponse GetContractorsResponse) {
            this.GetContractorsResponse = GetContractorsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetContractorRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetContractorRequest GetContractorRequest;
        
        public GetContractorRequest1() {
        }
        
        public GetContractorRequest1(AuthenticationHeader AuthenticationHeader, GetContractorRequest GetContractorRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContractorRequest = GetContractorRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetContractorResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetContractorResponse GetContractorResponse;
        
        public GetContractorResponse1() {
        }
        
        public GetContractorResponse1(GetContractorResponse GetContractorResponse) {
            this.GetContractorResponse = GetContractorResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetAccessLocationsOfContractorRequest {
        
        private string contractorIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetAccessLocationsOfContractorResponse {
        
        private LocationDescriptor[] locationDescriptorListField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("", Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata", IsNullable=false)]
        public LocationDescriptor[] LocationDescriptorList {
            get {
                return this.locationDescriptorListField;
            }
            set {
                this.locationDescriptorListField = value;
            }
        }
    }
}
