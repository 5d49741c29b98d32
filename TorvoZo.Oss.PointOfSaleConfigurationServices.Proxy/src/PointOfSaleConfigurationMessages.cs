// Written new: the message and data types of the point-of-sale configuration service that the generated
// client and the facade PointOfSaleConfigurationService use, in the style of the other generated proxies
// (members used only).
namespace TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetVersionRequest GetVersionRequest;
        
        public GetVersionRequest1() {
        }
        
        public GetVersionRequest1(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVersionRequest = GetVersionRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetVersionResponse GetVersionResponse;
        
        public GetVersionResponse1() {
        }
        
        public GetVersionResponse1(GetVersionResponse GetVersionResponse) {
            this.GetVersionResponse = GetVersionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetVersionRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetVersionResponse {
        
        private string systemNameField;
        
        private string serviceNameField;
        
        private string majorVersionField;
        
        private string minorVersionField;
        
        private string microVersionField;
        
        private System.DateTime systemDateField;
        
        private string systemVersionField;
        
        private string systemBuildNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SystemName {
            get {
                return this.systemNameField;
            }
            set {
                this.systemNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string MicroVersion {
            get {
                return this.microVersionField;
            }
            set {
                this.microVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime SystemDate {
            get {
                return this.systemDateField;
            }
            set {
                this.systemDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SystemVersion {
            get {
                return this.systemVersionField;
            }
            set {
                this.systemVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SystemBuildNumber {
            get {
                return this.systemBuildNumberField;
            }
            set {
                this.systemBuildNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPropertiesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetPropertiesRequest GetPropertiesRequest;
        
        public GetPropertiesRequest1() {
        }
        
        public GetPropertiesRequest1(AuthenticationHeader AuthenticationHeader, GetPropertiesRequest GetPropertiesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPropertiesRequest = GetPropertiesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPropertiesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Properties", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPropertiesResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public Property[] GetPropertiesResponse1;
        
        public GetPropertiesResponse() {
        }
        
        public GetPropertiesResponse(Property[] GetPropertiesResponse1) {
            this.GetPropertiesResponse1 = GetPropertiesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetPropertiesRequest {
        
        private string ownerIdField;
        
        private string keyField;
        
        private ActiveFilterEnum activeFilterField;
        
        private bool activeFilterSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ActiveFilterEnum ActiveFilter {
            get {
                return this.activeFilterField;
            }
            set {
                this.activeFilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveFilterSpecified {
            get {
                return this.activeFilterSpecifiedField;
            }
            set {
                this.activeFilterSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllPropertiesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetAllPropertiesRequest GetAllPropertiesRequest;
        
        public GetAllPropertiesRequest1() {
        }
        
        public GetAllPropertiesRequest1(AuthenticationHeader AuthenticationHeader, GetAllPropertiesRequest GetAllPropertiesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetAllPropertiesRequest = GetAllPropertiesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllPropertiesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Properties", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllPropertiesResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public Property[] GetAllPropertiesResponse1;
        
        public GetAllPropertiesResponse() {
        }
        
        public GetAllPropertiesResponse(Property[] GetAllPropertiesResponse1) {
            this.GetAllPropertiesResponse1 = GetAllPropertiesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetAllPropertiesRequest {
        
        private string ownerIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePropertyRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeletePropertyRequest DeletePropertyRequest;
        
        public DeletePropertyRequest1() {
        }
        
        public DeletePropertyRequest1(AuthenticationHeader AuthenticationHeader, DeletePropertyRequest DeletePropertyRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeletePropertyRequest = DeletePropertyRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePropertyResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeletePropertyResponse DeletePropertyResponse;
        
        public DeletePropertyResponse1() {
        }
        
        public DeletePropertyResponse1(DeletePropertyResponse DeletePropertyResponse) {
            this.DeletePropertyResponse = DeletePropertyResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeletePropertyRequest {
        
        private string ownerIdField;
        
        private string keyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeletePropertyResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePropertiesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeletePropertiesRequest DeletePropertiesRequest;
        
        public DeletePropertiesRequest1() {
        }
        
        public DeletePropertiesRequest1(AuthenticationHeader AuthenticationHeader, DeletePropertiesRequest DeletePropertiesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeletePropertiesRequest = DeletePropertiesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePropertiesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeletePropertiesResponse DeletePropertiesResponse;
        
        public DeletePropertiesResponse1() {
        }
        
        public DeletePropertiesResponse1(DeletePropertiesResponse DeletePropertiesResponse) {
            this.DeletePropertiesResponse = DeletePropertiesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeletePropertiesRequest {
        
        private string ownerIdField;
        
        private string keyField;
        
        private ActiveFilterEnum activeFilterField;
        
        private bool activeFilterSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ActiveFilterEnum ActiveFilter {
            get {
                return this.activeFilterField;
            }
            set {
                this.activeFilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveFilterSpecified {
            get {
                return this.activeFilterSpecifiedField;
            }
            set {
                this.activeFilterSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeletePropertiesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteAllPropertiesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteAllPropertiesRequest DeleteAllPropertiesRequest;
        
        public DeleteAllPropertiesRequest1() {
        }
        
        public DeleteAllPropertiesRequest1(AuthenticationHeader AuthenticationHeader, DeleteAllPropertiesRequest DeleteAllPropertiesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteAllPropertiesRequest = DeleteAllPropertiesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteAllPropertiesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteAllPropertiesResponse DeleteAllPropertiesResponse;
        
        public DeleteAllPropertiesResponse1() {
        }
        
        public DeleteAllPropertiesResponse1(DeleteAllPropertiesResponse DeleteAllPropertiesResponse) {
            this.DeleteAllPropertiesResponse = DeleteAllPropertiesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteAllPropertiesRequest {
        
        private string ownerIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteAllPropertiesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveRightRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveRightRequest SaveRightRequest;
        
        public SaveRightRequest1() {
        }
        
        public SaveRightRequest1(AuthenticationHeader AuthenticationHeader, SaveRightRequest SaveRightRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveRightRequest = SaveRightRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveRightResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveRightResponse SaveRightResponse;
        
        public SaveRightResponse1() {
        }
        
        public SaveRightResponse1(SaveRightResponse SaveRightResponse) {
            this.SaveRightResponse = SaveRightResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveRightRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveRightResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllRightsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Rights", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveAllRightsRequest", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public Right[] SaveAllRightsRequest1;
        
        public SaveAllRightsRequest() {
        }
        
        public SaveAllRightsRequest(AuthenticationHeader AuthenticationHeader, Right[] SaveAllRightsRequest1) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveAllRightsRequest1 = SaveAllRightsRequest1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllRightsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveAllRightsResponse SaveAllRightsResponse;
        
        public SaveAllRightsResponse1() {
        }
        
        public SaveAllRightsResponse1(SaveAllRightsResponse SaveAllRightsResponse) {
            this.SaveAllRightsResponse = SaveAllRightsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveAllRightsResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveRoleRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveRoleRequest SaveRoleRequest;
        
        public SaveRoleRequest1() {
        }
        
        public SaveRoleRequest1(AuthenticationHeader AuthenticationHeader, SaveRoleRequest SaveRoleRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveRoleRequest = SaveRoleRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveRoleResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveRoleResponse SaveRoleResponse;
        
        public SaveRoleResponse1() {
        }
        
        public SaveRoleResponse1(SaveRoleResponse SaveRoleResponse) {
            this.SaveRoleResponse = SaveRoleResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveRoleRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveRoleResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteRoleRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteRoleRequest DeleteRoleRequest;
        
        public DeleteRoleRequest1() {
        }
        
        public DeleteRoleRequest1(AuthenticationHeader AuthenticationHeader, DeleteRoleRequest DeleteRoleRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteRoleRequest = DeleteRoleRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteRoleResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteRoleResponse DeleteRoleResponse;
        
        public DeleteRoleResponse1() {
        }
        
        public DeleteRoleResponse1(DeleteRoleResponse DeleteRoleResponse) {
            this.DeleteRoleResponse = DeleteRoleResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteRoleRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteRoleResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllRolesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Roles", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveAllRolesRequest", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public Role[] SaveAllRolesRequest1;
        
        public SaveAllRolesRequest() {
        }
        
        public SaveAllRolesRequest(AuthenticationHeader AuthenticationHeader, Role[] SaveAllRolesRequest1) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveAllRolesRequest1 = SaveAllRolesRequest1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllRolesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveAllRolesResponse SaveAllRolesResponse;
        
        public SaveAllRolesResponse1() {
        }
        
        public SaveAllRolesResponse1(SaveAllRolesResponse SaveAllRolesResponse) {
            this.SaveAllRolesResponse = SaveAllRolesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveAllRolesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveRoleHeaderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveRoleHeaderRequest SaveRoleHeaderRequest;
        
        public SaveRoleHeaderRequest1() {
        }
        
        public SaveRoleHeaderRequest1(AuthenticationHeader AuthenticationHeader, SaveRoleHeaderRequest SaveRoleHeaderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveRoleHeaderRequest = SaveRoleHeaderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveRoleHeaderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveRoleHeaderResponse SaveRoleHeaderResponse;
        
        public SaveRoleHeaderResponse1() {
        }
        
        public SaveRoleHeaderResponse1(SaveRoleHeaderResponse SaveRoleHeaderResponse) {
            this.SaveRoleHeaderResponse = SaveRoleHeaderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveRoleHeaderRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveRoleHeaderResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllRoleHeadersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("RoleHeaders", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveAllRoleHeadersRequest", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public RoleHeader[] SaveAllRoleHeadersRequest1;
        
        public SaveAllRoleHeadersRequest() {
        }
        
        public SaveAllRoleHeadersRequest(AuthenticationHeader AuthenticationHeader, RoleHeader[] SaveAllRoleHeadersRequest1) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveAllRoleHeadersRequest1 = SaveAllRoleHeadersRequest1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllRoleHeadersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveAllRoleHeadersResponse SaveAllRoleHeadersResponse;
        
        public SaveAllRoleHeadersResponse1() {
        }
        
        public SaveAllRoleHeadersResponse1(SaveAllRoleHeadersResponse SaveAllRoleHeadersResponse) {
            this.SaveAllRoleHeadersResponse = SaveAllRoleHeadersResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveAllRoleHeadersResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveUserRolesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveUserRolesRequest SaveUserRolesRequest;
        
        public SaveUserRolesRequest1() {
        }
        
        public SaveUserRolesRequest1(AuthenticationHeader AuthenticationHeader, SaveUserRolesRequest SaveUserRolesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveUserRolesRequest = SaveUserRolesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveUserRolesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveUserRolesResponse SaveUserRolesResponse;
        
        public SaveUserRolesResponse1() {
        }
        
        public SaveUserRolesResponse1(SaveUserRolesResponse SaveUserRolesResponse) {
            this.SaveUserRolesResponse = SaveUserRolesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveUserRolesRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveUserRolesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllUserRolesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("UserRoles", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveAllUserRolesRequest", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public UserRoles[] SaveAllUserRolesRequest1;
        
        public SaveAllUserRolesRequest() {
        }
        
        public SaveAllUserRolesRequest(AuthenticationHeader AuthenticationHeader, UserRoles[] SaveAllUserRolesRequest1) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveAllUserRolesRequest1 = SaveAllUserRolesRequest1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllUserRolesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveAllUserRolesResponse SaveAllUserRolesResponse;
        
        public SaveAllUserRolesResponse1() {
        }
        
        public SaveAllUserRolesResponse1(SaveAllUserRolesResponse SaveAllUserRolesResponse) {
            this.SaveAllUserRolesResponse = SaveAllUserRolesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveAllUserRolesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetPropertyRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SetPropertyRequest SetPropertyRequest;
        
        public SetPropertyRequest1() {
        }
        
        public SetPropertyRequest1(AuthenticationHeader AuthenticationHeader, SetPropertyRequest SetPropertyRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SetPropertyRequest = SetPropertyRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetPropertyResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SetPropertyResponse SetPropertyResponse;
        
        public SetPropertyResponse1() {
        }
        
        public SetPropertyResponse1(SetPropertyResponse SetPropertyResponse) {
            this.SetPropertyResponse = SetPropertyResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SetPropertyRequest {
        
        private string ownerIdField;
        
        private Property propertyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Property Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SetPropertyResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetAllPropertiesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SetAllPropertiesRequest SetAllPropertiesRequest;
        
        public SetAllPropertiesRequest1() {
        }
        
        public SetAllPropertiesRequest1(AuthenticationHeader AuthenticationHeader, SetAllPropertiesRequest SetAllPropertiesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SetAllPropertiesRequest = SetAllPropertiesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetAllPropertiesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SetAllPropertiesResponse SetAllPropertiesResponse;
        
        public SetAllPropertiesResponse1() {
        }
        
        public SetAllPropertiesResponse1(SetAllPropertiesResponse SetAllPropertiesResponse) {
            this.SetAllPropertiesResponse = SetAllPropertiesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SetAllPropertiesRequest {
        
        private string ownerIdField;
        
        private Property[] propertiesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Properties", IsNullable=false)]
        public Property[] Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SetAllPropertiesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTenantLanguageRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetTenantLanguageRequest GetTenantLanguageRequest;
        
        public GetTenantLanguageRequest1() {
        }
        
        public GetTenantLanguageRequest1(AuthenticationHeader AuthenticationHeader, GetTenantLanguageRequest GetTenantLanguageRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTenantLanguageRequest = GetTenantLanguageRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTenantLanguageResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetTenantLanguageResponse GetTenantLanguageResponse;
        
        public GetTenantLanguageResponse1() {
        }
        
        public GetTenantLanguageResponse1(GetTenantLanguageResponse GetTenantLanguageResponse) {
            this.GetTenantLanguageResponse = GetTenantLanguageResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetTenantLanguageRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetTenantLanguageResponse {
        
        private LanguageCodeEnum languageCodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LanguageCodeEnum LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSupportedTenantLanguagesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetSupportedTenantLanguagesRequest GetSupportedTenantLanguagesRequest;
        
        public GetSupportedTenantLanguagesRequest1() {
        }
        
        public GetSupportedTenantLanguagesRequest1(AuthenticationHeader AuthenticationHeader, GetSupportedTenantLanguagesRequest GetSupportedTenantLanguagesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetSupportedTenantLanguagesRequest = GetSupportedTenantLanguagesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSupportedTenantLanguagesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("LanguageCodes", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSupportedTenantLanguagesResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public LanguageCodeEnum[] GetSupportedTenantLanguagesResponse1;
        
        public GetSupportedTenantLanguagesResponse() {
        }
        
        public GetSupportedTenantLanguagesResponse(LanguageCodeEnum[] GetSupportedTenantLanguagesResponse1) {
            this.GetSupportedTenantLanguagesResponse1 = GetSupportedTenantLanguagesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetSupportedTenantLanguagesRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRightByIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetRightByIdRequest GetRightByIdRequest;
        
        public GetRightByIdRequest1() {
        }
        
        public GetRightByIdRequest1(AuthenticationHeader AuthenticationHeader, GetRightByIdRequest GetRightByIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetRightByIdRequest = GetRightByIdRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRightByIdResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetRightByIdResponse GetRightByIdResponse;
        
        public GetRightByIdResponse1() {
        }
        
        public GetRightByIdResponse1(GetRightByIdResponse GetRightByIdResponse) {
            this.GetRightByIdResponse = GetRightByIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetRightByIdRequest {
        
        private string rightIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RightId {
            get {
                return this.rightIdField;
            }
            set {
                this.rightIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetRightByIdResponse {
        
        private Right rightField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Right Right {
            get {
                return this.rightField;
            }
            set {
                this.rightField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllRightsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetAllRightsRequest GetAllRightsRequest;
        
        public GetAllRightsRequest1() {
        }
        
        public GetAllRightsRequest1(AuthenticationHeader AuthenticationHeader, GetAllRightsRequest GetAllRightsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetAllRightsRequest = GetAllRightsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllRightsResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Rights", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllRightsResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public Right[] GetAllRightsResponse1;
        
        public GetAllRightsResponse() {
        }
        
        public GetAllRightsResponse(Right[] GetAllRightsResponse1) {
            this.GetAllRightsResponse1 = GetAllRightsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetAllRightsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleByIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetRoleByIdRequest GetRoleByIdRequest;
        
        public GetRoleByIdRequest1() {
        }
        
        public GetRoleByIdRequest1(AuthenticationHeader AuthenticationHeader, GetRoleByIdRequest GetRoleByIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetRoleByIdRequest = GetRoleByIdRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleByIdResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetRoleByIdResponse GetRoleByIdResponse;
        
        public GetRoleByIdResponse1() {
        }
        
        public GetRoleByIdResponse1(GetRoleByIdResponse GetRoleByIdResponse) {
            this.GetRoleByIdResponse = GetRoleByIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetRoleByIdRequest {
        
        private string roleIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RoleId {
            get {
                return this.roleIdField;
            }
            set {
                this.roleIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetRoleByIdResponse {
        
        private Role roleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Role Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllRolesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetAllRolesRequest GetAllRolesRequest;
        
        public GetAllRolesRequest1() {
        }
        
        public GetAllRolesRequest1(AuthenticationHeader AuthenticationHeader, GetAllRolesRequest GetAllRolesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetAllRolesRequest = GetAllRolesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllRolesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Roles", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllRolesResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public Role[] GetAllRolesResponse1;
        
        public GetAllRolesResponse() {
        }
        
        public GetAllRolesResponse(Role[] GetAllRolesResponse1) {
            this.GetAllRolesResponse1 = GetAllRolesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetAllRolesRequest {
        
        private ActiveFilterEnum activeFilterField;
        
        private bool activeFilterSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ActiveFilterEnum ActiveFilter {
            get {
                return this.activeFilterField;
            }
            set {
                this.activeFilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveFilterSpecified {
            get {
                return this.activeFilterSpecifiedField;
            }
            set {
                this.activeFilterSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserRolesByUserIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetUserRolesByUserIdRequest GetUserRolesByUserIdRequest;
        
        public GetUserRolesByUserIdRequest1() {
        }
        
        public GetUserRolesByUserIdRequest1(AuthenticationHeader AuthenticationHeader, GetUserRolesByUserIdRequest GetUserRolesByUserIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetUserRolesByUserIdRequest = GetUserRolesByUserIdRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserRolesByUserIdResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetUserRolesByUserIdResponse GetUserRolesByUserIdResponse;
        
        public GetUserRolesByUserIdResponse1() {
        }
        
        public GetUserRolesByUserIdResponse1(GetUserRolesByUserIdResponse GetUserRolesByUserIdResponse) {
            this.GetUserRolesByUserIdResponse = GetUserRolesByUserIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetUserRolesByUserIdRequest {
        
        private string userIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetUserRolesByUserIdResponse {
        
        private UserRoles userRolesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public UserRoles UserRoles {
            get {
                return this.userRolesField;
            }
            set {
                this.userRolesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllUserRolesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetAllUserRolesRequest GetAllUserRolesRequest;
        
        public GetAllUserRolesRequest1() {
        }
        
        public GetAllUserRolesRequest1(AuthenticationHeader AuthenticationHeader, GetAllUserRolesRequest GetAllUserRolesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetAllUserRolesRequest = GetAllUserRolesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllUserRolesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("UserRoles", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllUserRolesResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public UserRoles[] GetAllUserRolesResponse1;
        
        public GetAllUserRolesResponse() {
        }
        
        public GetAllUserRolesResponse(UserRoles[] GetAllUserRolesResponse1) {
            this.GetAllUserRolesResponse1 = GetAllUserRolesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetAllUserRolesRequest {
        
        private string rightKeyField;
        
        private ActiveFilterEnum activeFilterField;
        
        private bool activeFilterSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RightKey {
            get {
                return this.rightKeyField;
            }
            set {
                this.rightKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ActiveFilterEnum ActiveFilter {
            get {
                return this.activeFilterField;
            }
            set {
                this.activeFilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveFilterSpecified {
            get {
                return this.activeFilterSpecifiedField;
            }
            set {
                this.activeFilterSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRightsForUserRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetRightsForUserRequest GetRightsForUserRequest;
        
        public GetRightsForUserRequest1() {
        }
        
        public GetRightsForUserRequest1(AuthenticationHeader AuthenticationHeader, GetRightsForUserRequest GetRightsForUserRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetRightsForUserRequest = GetRightsForUserRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRightsForUserResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Rights", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetRightsForUserResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public Right[] GetRightsForUserResponse1;
        
        public GetRightsForUserResponse() {
        }
        
        public GetRightsForUserResponse(Right[] GetRightsForUserResponse1) {
            this.GetRightsForUserResponse1 = GetRightsForUserResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetRightsForUserRequest {
        
        private string userIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPropertyRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetPropertyRequest GetPropertyRequest;
        
        public GetPropertyRequest1() {
        }
        
        public GetPropertyRequest1(AuthenticationHeader AuthenticationHeader, GetPropertyRequest GetPropertyRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPropertyRequest = GetPropertyRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPropertyResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetPropertyResponse GetPropertyResponse;
        
        public GetPropertyResponse1() {
        }
        
        public GetPropertyResponse1(GetPropertyResponse GetPropertyResponse) {
            this.GetPropertyResponse = GetPropertyResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetPropertyRequest {
        
        private string ownerIdField;
        
        private string keyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetPropertyResponse {
        
        private Property propertyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Property Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplateRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetTemplateRequest GetTemplateRequest;
        
        public GetTemplateRequest1() {
        }
        
        public GetTemplateRequest1(AuthenticationHeader AuthenticationHeader, GetTemplateRequest GetTemplateRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTemplateRequest = GetTemplateRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetTemplateResponse GetTemplateResponse;
        
        public GetTemplateResponse1() {
        }
        
        public GetTemplateResponse1(GetTemplateResponse GetTemplateResponse) {
            this.GetTemplateResponse = GetTemplateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetTemplateRequest {
        
        private string templateIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TemplateId {
            get {
                return this.templateIdField;
            }
            set {
                this.templateIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetTemplateResponse {
        
        private Template templateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Template Template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplatesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetTemplatesRequest GetTemplatesRequest;
        
        public GetTemplatesRequest1() {
        }
        
        public GetTemplatesRequest1(AuthenticationHeader AuthenticationHeader, GetTemplatesRequest GetTemplatesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTemplatesRequest = GetTemplatesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplatesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Templates", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTemplatesResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public Template[] GetTemplatesResponse1;
        
        public GetTemplatesResponse() {
        }
        
        public GetTemplatesResponse(Template[] GetTemplatesResponse1) {
            this.GetTemplatesResponse1 = GetTemplatesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetTemplatesRequest {
        
        private string preDefinedNameField;
        
        private string templateTypeField;
        
        private string versionField;
        
        private string assignedIdField;
        
        private LanguageCodeEnum languageCodeField;
        
        private bool languageCodeSpecifiedField;
        
        private ActiveFilterEnum activeFilterField;
        
        private bool activeFilterSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PreDefinedName {
            get {
                return this.preDefinedNameField;
            }
            set {
                this.preDefinedNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TemplateType {
            get {
                return this.templateTypeField;
            }
            set {
                this.templateTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string AssignedId {
            get {
                return this.assignedIdField;
            }
            set {
                this.assignedIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public LanguageCodeEnum LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageCodeSpecified {
            get {
                return this.languageCodeSpecifiedField;
            }
            set {
                this.languageCodeSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ActiveFilterEnum ActiveFilter {
            get {
                return this.activeFilterField;
            }
            set {
                this.activeFilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveFilterSpecified {
            get {
                return this.activeFilterSpecifiedField;
            }
            set {
                this.activeFilterSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplateHeadersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetTemplateHeadersRequest GetTemplateHeadersRequest;
        
        public GetTemplateHeadersRequest1() {
        }
        
        public GetTemplateHeadersRequest1(AuthenticationHeader AuthenticationHeader, GetTemplateHeadersRequest GetTemplateHeadersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTemplateHeadersRequest = GetTemplateHeadersRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplateHeadersResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("TemplateHeaders", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTemplateHeadersResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public TemplateHeader[] GetTemplateHeadersResponse1;
        
        public GetTemplateHeadersResponse() {
        }
        
        public GetTemplateHeadersResponse(TemplateHeader[] GetTemplateHeadersResponse1) {
            this.GetTemplateHeadersResponse1 = GetTemplateHeadersResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetTemplateHeadersRequest {
        
        private string preDefinedNameField;
        
        private string templateTypeField;
        
        private string versionField;
        
        private string assignedIdField;
        
        private LanguageCodeEnum languageCodeField;
        
        private bool languageCodeSpecifiedField;
        
        private ActiveFilterEnum activeFilterField;
        
        private bool activeFilterSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PreDefinedName {
            get {
                return this.preDefinedNameField;
            }
            set {
                this.preDefinedNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TemplateType {
            get {
                return this.templateTypeField;
            }
            set {
                this.templateTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string AssignedId {
            get {
                return this.assignedIdField;
            }
            set {
                this.assignedIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public LanguageCodeEnum LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageCodeSpecified {
            get {
                return this.languageCodeSpecifiedField;
            }
            set {
                this.languageCodeSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ActiveFilterEnum ActiveFilter {
            get {
                return this.activeFilterField;
            }
            set {
                this.activeFilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveFilterSpecified {
            get {
                return this.activeFilterSpecifiedField;
            }
            set {
                this.activeFilterSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplateHeaderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetTemplateHeaderRequest GetTemplateHeaderRequest;
        
        public GetTemplateHeaderRequest1() {
        }
        
        public GetTemplateHeaderRequest1(AuthenticationHeader AuthenticationHeader, GetTemplateHeaderRequest GetTemplateHeaderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTemplateHeaderRequest = GetTemplateHeaderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplateHeaderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetTemplateHeaderResponse GetTemplateHeaderResponse;
        
        public GetTemplateHeaderResponse1() {
        }
        
        public GetTemplateHeaderResponse1(GetTemplateHeaderResponse GetTemplateHeaderResponse) {
            this.GetTemplateHeaderResponse = GetTemplateHeaderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetTemplateHeaderRequest {
        
        private string templateIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TemplateId {
            get {
                return this.templateIdField;
            }
            set {
                this.templateIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetTemplateHeaderResponse {
        
        private TemplateHeader templateHeaderField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TemplateHeader TemplateHeader {
            get {
                return this.templateHeaderField;
            }
            set {
                this.templateHeaderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveTemplateRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveTemplateRequest SaveTemplateRequest;
        
        public SaveTemplateRequest1() {
        }
        
        public SaveTemplateRequest1(AuthenticationHeader AuthenticationHeader, SaveTemplateRequest SaveTemplateRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveTemplateRequest = SaveTemplateRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveTemplateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveTemplateResponse SaveTemplateResponse;
        
        public SaveTemplateResponse1() {
        }
        
        public SaveTemplateResponse1(SaveTemplateResponse SaveTemplateResponse) {
            this.SaveTemplateResponse = SaveTemplateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveTemplateRequest {
        
        private Template templateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Template Template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveTemplateResponse {
        
        private string templateIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TemplateId {
            get {
                return this.templateIdField;
            }
            set {
                this.templateIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteTemplateRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteTemplateRequest DeleteTemplateRequest;
        
        public DeleteTemplateRequest1() {
        }
        
        public DeleteTemplateRequest1(AuthenticationHeader AuthenticationHeader, DeleteTemplateRequest DeleteTemplateRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteTemplateRequest = DeleteTemplateRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteTemplateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteTemplateResponse DeleteTemplateResponse;
        
        public DeleteTemplateResponse1() {
        }
        
        public DeleteTemplateResponse1(DeleteTemplateResponse DeleteTemplateResponse) {
            this.DeleteTemplateResponse = DeleteTemplateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteTemplateRequest {
        
        private string templateIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TemplateId {
            get {
                return this.templateIdField;
            }
            set {
                this.templateIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteTemplateResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEpiConfigsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetEpiConfigsRequest GetEpiConfigsRequest;
        
        public GetEpiConfigsRequest1() {
        }
        
        public GetEpiConfigsRequest1(AuthenticationHeader AuthenticationHeader, GetEpiConfigsRequest GetEpiConfigsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetEpiConfigsRequest = GetEpiConfigsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEpiConfigsResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EpiConfigs", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEpiConfigsResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public EpiConfig[] GetEpiConfigsResponse1;
        
        public GetEpiConfigsResponse() {
        }
        
        public GetEpiConfigsResponse(EpiConfig[] GetEpiConfigsResponse1) {
            this.GetEpiConfigsResponse1 = GetEpiConfigsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetEpiConfigsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveEpiConfigsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EpiConfigs", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveEpiConfigsRequest", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public EpiConfig[] SaveEpiConfigsRequest1;
        
        public SaveEpiConfigsRequest() {
        }
        
        public SaveEpiConfigsRequest(AuthenticationHeader AuthenticationHeader, EpiConfig[] SaveEpiConfigsRequest1) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveEpiConfigsRequest1 = SaveEpiConfigsRequest1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveEpiConfigsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveEpiConfigsResponse SaveEpiConfigsResponse;
        
        public SaveEpiConfigsResponse1() {
        }
        
        public SaveEpiConfigsResponse1(SaveEpiConfigsResponse SaveEpiConfigsResponse) {
            this.SaveEpiConfigsResponse = SaveEpiConfigsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveEpiConfigsResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleEpiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetPointOfSaleEpiConfigRequest GetPointOfSaleEpiConfigRequest;
        
        public GetPointOfSaleEpiConfigRequest1() {
        }
        
        public GetPointOfSaleEpiConfigRequest1(AuthenticationHeader AuthenticationHeader, GetPointOfSaleEpiConfigRequest GetPointOfSaleEpiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfSaleEpiConfigRequest = GetPointOfSaleEpiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleEpiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetPointOfSaleEpiConfigResponse GetPointOfSaleEpiConfigResponse;
        
        public GetPointOfSaleEpiConfigResponse1() {
        }
        
        public GetPointOfSaleEpiConfigResponse1(GetPointOfSaleEpiConfigResponse GetPointOfSaleEpiConfigResponse) {
            this.GetPointOfSaleEpiConfigResponse = GetPointOfSaleEpiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetPointOfSaleEpiConfigRequest {
        
        private string pointOfSaleIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetPointOfSaleEpiConfigResponse {
        
        private PointOfSaleEpiConfig pointOfSaleEpiConfigField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointOfSaleEpiConfig PointOfSaleEpiConfig {
            get {
                return this.pointOfSaleEpiConfigField;
            }
            set {
                this.pointOfSaleEpiConfigField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SavePointOfSaleEpiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SavePointOfSaleEpiConfigRequest SavePointOfSaleEpiConfigRequest;
        
        public SavePointOfSaleEpiConfigRequest1() {
        }
        
        public SavePointOfSaleEpiConfigRequest1(AuthenticationHeader AuthenticationHeader, SavePointOfSaleEpiConfigRequest SavePointOfSaleEpiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SavePointOfSaleEpiConfigRequest = SavePointOfSaleEpiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SavePointOfSaleEpiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SavePointOfSaleEpiConfigResponse SavePointOfSaleEpiConfigResponse;
        
        public SavePointOfSaleEpiConfigResponse1() {
        }
        
        public SavePointOfSaleEpiConfigResponse1(SavePointOfSaleEpiConfigResponse SavePointOfSaleEpiConfigResponse) {
            this.SavePointOfSaleEpiConfigResponse = SavePointOfSaleEpiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SavePointOfSaleEpiConfigRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SavePointOfSaleEpiConfigResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePointOfSaleEpiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeletePointOfSaleEpiConfigRequest DeletePointOfSaleEpiConfigRequest;
        
        public DeletePointOfSaleEpiConfigRequest1() {
        }
        
        public DeletePointOfSaleEpiConfigRequest1(AuthenticationHeader AuthenticationHeader, DeletePointOfSaleEpiConfigRequest DeletePointOfSaleEpiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeletePointOfSaleEpiConfigRequest = DeletePointOfSaleEpiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePointOfSaleEpiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeletePointOfSaleEpiConfigResponse DeletePointOfSaleEpiConfigResponse;
        
        public DeletePointOfSaleEpiConfigResponse1() {
        }
        
        public DeletePointOfSaleEpiConfigResponse1(DeletePointOfSaleEpiConfigResponse DeletePointOfSaleEpiConfigResponse) {
            this.DeletePointOfSaleEpiConfigResponse = DeletePointOfSaleEpiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeletePointOfSaleEpiConfigRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeletePointOfSaleEpiConfigResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteEpiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteEpiConfigRequest DeleteEpiConfigRequest;
        
        public DeleteEpiConfigRequest1() {
        }
        
        public DeleteEpiConfigRequest1(AuthenticationHeader AuthenticationHeader, DeleteEpiConfigRequest DeleteEpiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteEpiConfigRequest = DeleteEpiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteEpiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteEpiConfigResponse DeleteEpiConfigResponse;
        
        public DeleteEpiConfigResponse1() {
        }
        
        public DeleteEpiConfigResponse1(DeleteEpiConfigResponse DeleteEpiConfigResponse) {
            this.DeleteEpiConfigResponse = DeleteEpiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteEpiConfigRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteEpiConfigResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveEpiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveEpiConfigRequest SaveEpiConfigRequest;
        
        public SaveEpiConfigRequest1() {
        }
        
        public SaveEpiConfigRequest1(AuthenticationHeader AuthenticationHeader, SaveEpiConfigRequest SaveEpiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveEpiConfigRequest = SaveEpiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveEpiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveEpiConfigResponse SaveEpiConfigResponse;
        
        public SaveEpiConfigResponse1() {
        }
        
        public SaveEpiConfigResponse1(SaveEpiConfigResponse SaveEpiConfigResponse) {
            this.SaveEpiConfigResponse = SaveEpiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveEpiConfigRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveEpiConfigResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleEpiConfigsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetPointOfSaleEpiConfigsRequest GetPointOfSaleEpiConfigsRequest;
        
        public GetPointOfSaleEpiConfigsRequest1() {
        }
        
        public GetPointOfSaleEpiConfigsRequest1(AuthenticationHeader AuthenticationHeader, GetPointOfSaleEpiConfigsRequest GetPointOfSaleEpiConfigsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfSaleEpiConfigsRequest = GetPointOfSaleEpiConfigsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleEpiConfigsResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PointOfSaleEpiConfigs", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPointOfSaleEpiConfigsResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public PointOfSaleEpiConfig[] GetPointOfSaleEpiConfigsResponse1;
        
        public GetPointOfSaleEpiConfigsResponse() {
        }
        
        public GetPointOfSaleEpiConfigsResponse(PointOfSaleEpiConfig[] GetPointOfSaleEpiConfigsResponse1) {
            this.GetPointOfSaleEpiConfigsResponse1 = GetPointOfSaleEpiConfigsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetPointOfSaleEpiConfigsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFdiConfigsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetFdiConfigsRequest GetFdiConfigsRequest;
        
        public GetFdiConfigsRequest1() {
        }
        
        public GetFdiConfigsRequest1(AuthenticationHeader AuthenticationHeader, GetFdiConfigsRequest GetFdiConfigsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetFdiConfigsRequest = GetFdiConfigsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFdiConfigsResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("FdiConfigs", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFdiConfigsResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public FdiConfig[] GetFdiConfigsResponse1;
        
        public GetFdiConfigsResponse() {
        }
        
        public GetFdiConfigsResponse(FdiConfig[] GetFdiConfigsResponse1) {
            this.GetFdiConfigsResponse1 = GetFdiConfigsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetFdiConfigsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveFdiConfigsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("FdiConfigs", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveFdiConfigsRequest", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public FdiConfig[] SaveFdiConfigsRequest1;
        
        public SaveFdiConfigsRequest() {
        }
        
        public SaveFdiConfigsRequest(AuthenticationHeader AuthenticationHeader, FdiConfig[] SaveFdiConfigsRequest1) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveFdiConfigsRequest1 = SaveFdiConfigsRequest1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveFdiConfigsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveFdiConfigsResponse SaveFdiConfigsResponse;
        
        public SaveFdiConfigsResponse1() {
        }
        
        public SaveFdiConfigsResponse1(SaveFdiConfigsResponse SaveFdiConfigsResponse) {
            this.SaveFdiConfigsResponse = SaveFdiConfigsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveFdiConfigsResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleFdiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetPointOfSaleFdiConfigRequest GetPointOfSaleFdiConfigRequest;
        
        public GetPointOfSaleFdiConfigRequest1() {
        }
        
        public GetPointOfSaleFdiConfigRequest1(AuthenticationHeader AuthenticationHeader, GetPointOfSaleFdiConfigRequest GetPointOfSaleFdiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfSaleFdiConfigRequest = GetPointOfSaleFdiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleFdiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetPointOfSaleFdiConfigResponse GetPointOfSaleFdiConfigResponse;
        
        public GetPointOfSaleFdiConfigResponse1() {
        }
        
        public GetPointOfSaleFdiConfigResponse1(GetPointOfSaleFdiConfigResponse GetPointOfSaleFdiConfigResponse) {
            this.GetPointOfSaleFdiConfigResponse = GetPointOfSaleFdiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetPointOfSaleFdiConfigRequest {
        
        private string pointOfSaleIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetPointOfSaleFdiConfigResponse {
        
        private PointOfSaleFdiConfig pointOfSaleFdiConfigField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointOfSaleFdiConfig PointOfSaleFdiConfig {
            get {
                return this.pointOfSaleFdiConfigField;
            }
            set {
                this.pointOfSaleFdiConfigField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SavePointOfSaleFdiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SavePointOfSaleFdiConfigRequest SavePointOfSaleFdiConfigRequest;
        
        public SavePointOfSaleFdiConfigRequest1() {
        }
        
        public SavePointOfSaleFdiConfigRequest1(AuthenticationHeader AuthenticationHeader, SavePointOfSaleFdiConfigRequest SavePointOfSaleFdiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SavePointOfSaleFdiConfigRequest = SavePointOfSaleFdiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SavePointOfSaleFdiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SavePointOfSaleFdiConfigResponse SavePointOfSaleFdiConfigResponse;
        
        public SavePointOfSaleFdiConfigResponse1() {
        }
        
        public SavePointOfSaleFdiConfigResponse1(SavePointOfSaleFdiConfigResponse SavePointOfSaleFdiConfigResponse) {
            this.SavePointOfSaleFdiConfigResponse = SavePointOfSaleFdiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SavePointOfSaleFdiConfigRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SavePointOfSaleFdiConfigResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePointOfSaleFdiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeletePointOfSaleFdiConfigRequest DeletePointOfSaleFdiConfigRequest;
        
        public DeletePointOfSaleFdiConfigRequest1() {
        }
        
        public DeletePointOfSaleFdiConfigRequest1(AuthenticationHeader AuthenticationHeader, DeletePointOfSaleFdiConfigRequest DeletePointOfSaleFdiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeletePointOfSaleFdiConfigRequest = DeletePointOfSaleFdiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePointOfSaleFdiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeletePointOfSaleFdiConfigResponse DeletePointOfSaleFdiConfigResponse;
        
        public DeletePointOfSaleFdiConfigResponse1() {
        }
        
        public DeletePointOfSaleFdiConfigResponse1(DeletePointOfSaleFdiConfigResponse DeletePointOfSaleFdiConfigResponse) {
            this.DeletePointOfSaleFdiConfigResponse = DeletePointOfSaleFdiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeletePointOfSaleFdiConfigRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeletePointOfSaleFdiConfigResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteFdiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteFdiConfigRequest DeleteFdiConfigRequest;
        
        public DeleteFdiConfigRequest1() {
        }
        
        public DeleteFdiConfigRequest1(AuthenticationHeader AuthenticationHeader, DeleteFdiConfigRequest DeleteFdiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteFdiConfigRequest = DeleteFdiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteFdiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public DeleteFdiConfigResponse DeleteFdiConfigResponse;
        
        public DeleteFdiConfigResponse1() {
        }
        
        public DeleteFdiConfigResponse1(DeleteFdiConfigResponse DeleteFdiConfigResponse) {
            this.DeleteFdiConfigResponse = DeleteFdiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteFdiConfigRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class DeleteFdiConfigResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveFdiConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveFdiConfigRequest SaveFdiConfigRequest;
        
        public SaveFdiConfigRequest1() {
        }
        
        public SaveFdiConfigRequest1(AuthenticationHeader AuthenticationHeader, SaveFdiConfigRequest SaveFdiConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveFdiConfigRequest = SaveFdiConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveFdiConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public SaveFdiConfigResponse SaveFdiConfigResponse;
        
        public SaveFdiConfigResponse1() {
        }
        
        public SaveFdiConfigResponse1(SaveFdiConfigResponse SaveFdiConfigResponse) {
            this.SaveFdiConfigResponse = SaveFdiConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveFdiConfigRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class SaveFdiConfigResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleFdiConfigsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public GetPointOfSaleFdiConfigsRequest GetPointOfSaleFdiConfigsRequest;
        
        public GetPointOfSaleFdiConfigsRequest1() {
        }
        
        public GetPointOfSaleFdiConfigsRequest1(AuthenticationHeader AuthenticationHeader, GetPointOfSaleFdiConfigsRequest GetPointOfSaleFdiConfigsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfSaleFdiConfigsRequest = GetPointOfSaleFdiConfigsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleFdiConfigsResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PointOfSaleFdiConfigs", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPointOfSaleFdiConfigsResponse", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg", Order=0)]
        public PointOfSaleFdiConfig[] GetPointOfSaleFdiConfigsResponse1;
        
        public GetPointOfSaleFdiConfigsResponse() {
        }
        
        public GetPointOfSaleFdiConfigsResponse(PointOfSaleFdiConfig[] GetPointOfSaleFdiConfigsResponse1) {
            this.GetPointOfSaleFdiConfigsResponse1 = GetPointOfSaleFdiConfigsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigmsg")]
    public partial class GetPointOfSaleFdiConfigsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
    public partial class AuthenticationHeader {
        
        private string clientNameField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string workingClientNameField;
        
        private string partnerSystemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string WorkingClientName {
            get {
                return this.workingClientNameField;
            }
            set {
                this.workingClientNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PartnerSystem {
            get {
                return this.partnerSystemField;
            }
            set {
                this.partnerSystemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
    public partial class ExceptionInfo {
        
        private string errorNumberField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
            }
        }
        
        /// <remarks/>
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/common")]
    public partial class LocalizedText {
        
        private LanguageCodeEnum languageCodeField;
        
        private string textField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LanguageCodeEnum LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class Property {
        
        private string keyField;
        
        private string valueField;
        
        private string mimeTypeField;
        
        private byte[] binaryValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MimeType {
            get {
                return this.mimeTypeField;
            }
            set {
                this.mimeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3)]
        public byte[] BinaryValue {
            get {
                return this.binaryValueField;
            }
            set {
                this.binaryValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class Right {
        
        private string idField;
        
        private string nameField;
        
        private string keyField;
        
        private bool activeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class Role {
        
        private string idField;
        
        private string nameField;
        
        private Right[] rightsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Rights", IsNullable=false)]
        public Right[] Rights {
            get {
                return this.rightsField;
            }
            set {
                this.rightsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class RoleHeader {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class UserRoles {
        
        private string userIdField;
        
        private Role[] rolesField;
        
        private bool activeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Roles", IsNullable=false)]
        public Role[] Roles {
            get {
                return this.rolesField;
            }
            set {
                this.rolesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class TemplateHeader {
        
        private string idField;
        
        private bool preDefinedField;
        
        private string preDefinedNameField;
        
        private LocalizedText[] nameField;
        
        private LocalizedText[] descriptionField;
        
        private LanguageCodeEnum languageCodeField;
        
        private bool languageCodeSpecifiedField;
        
        private string templateTypeField;
        
        private string versionField;
        
        private System.DateTime lastUpdateField;
        
        private bool lastUpdateSpecifiedField;
        
        private string[] assignedIdsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool PreDefined {
            get {
                return this.preDefinedField;
            }
            set {
                this.preDefinedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PreDefinedName {
            get {
                return this.preDefinedNameField;
            }
            set {
                this.preDefinedNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LocalizedTexts", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LocalizedTexts", IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public LanguageCodeEnum LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageCodeSpecified {
            get {
                return this.languageCodeSpecifiedField;
            }
            set {
                this.languageCodeSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string TemplateType {
            get {
                return this.templateTypeField;
            }
            set {
                this.templateTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime LastUpdate {
            get {
                return this.lastUpdateField;
            }
            set {
                this.lastUpdateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastUpdateSpecified {
            get {
                return this.lastUpdateSpecifiedField;
            }
            set {
                this.lastUpdateSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=11)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Ids", IsNullable=false)]
        public string[] AssignedIds {
            get {
                return this.assignedIdsField;
            }
            set {
                this.assignedIdsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class Template {
        
        private TemplateHeader templateHeaderField;
        
        private string textValueField;
        
        private string mimeTypeField;
        
        private byte[] binaryValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TemplateHeader TemplateHeader {
            get {
                return this.templateHeaderField;
            }
            set {
                this.templateHeaderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TextValue {
            get {
                return this.textValueField;
            }
            set {
                this.textValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MimeType {
            get {
                return this.mimeTypeField;
            }
            set {
                this.mimeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3)]
        public byte[] BinaryValue {
            get {
                return this.binaryValueField;
            }
            set {
                this.binaryValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class EpiConfig {
        
        private string idField;
        
        private string nameField;
        
        private string paymentTerminalAssemblyNameField;
        
        private string paymentTerminalTypeNameField;
        
        private Property[] propertiesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PaymentTerminalAssemblyName {
            get {
                return this.paymentTerminalAssemblyNameField;
            }
            set {
                this.paymentTerminalAssemblyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PaymentTerminalTypeName {
            get {
                return this.paymentTerminalTypeNameField;
            }
            set {
                this.paymentTerminalTypeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Properties", IsNullable=false)]
        public Property[] Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class PointOfSaleEpiConfig {
        
        private string pointOfSaleIdField;
        
        private EpiConfig epiConfigField;
        
        private string communicationChannelField;
        
        private string terminalIdField;
        
        private bool epiReceiptOnTransactionReceiptField;
        
        private bool waitForTerminalResponseField;
        
        private bool createPaymentDespiteErrorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EpiConfig EpiConfig {
            get {
                return this.epiConfigField;
            }
            set {
                this.epiConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CommunicationChannel {
            get {
                return this.communicationChannelField;
            }
            set {
                this.communicationChannelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TerminalId {
            get {
                return this.terminalIdField;
            }
            set {
                this.terminalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool EpiReceiptOnTransactionReceipt {
            get {
                return this.epiReceiptOnTransactionReceiptField;
            }
            set {
                this.epiReceiptOnTransactionReceiptField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool WaitForTerminalResponse {
            get {
                return this.waitForTerminalResponseField;
            }
            set {
                this.waitForTerminalResponseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool CreatePaymentDespiteError {
            get {
                return this.createPaymentDespiteErrorField;
            }
            set {
                this.createPaymentDespiteErrorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class FdiConfig {
        
        private string idField;
        
        private string nameField;
        
        private string fiscalDeviceAssemblyNameField;
        
        private string fiscalDeviceTypeNameField;
        
        private Property[] propertiesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string FiscalDeviceAssemblyName {
            get {
                return this.fiscalDeviceAssemblyNameField;
            }
            set {
                this.fiscalDeviceAssemblyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FiscalDeviceTypeName {
            get {
                return this.fiscalDeviceTypeNameField;
            }
            set {
                this.fiscalDeviceTypeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Properties", IsNullable=false)]
        public Property[] Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfig")]
    public partial class PointOfSaleFdiConfig {
        
        private string pointOfSaleIdField;
        
        private FdiConfig fdiConfigField;
        
        private string communicationChannelField;
        
        private string deviceIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public FdiConfig FdiConfig {
            get {
                return this.fdiConfigField;
            }
            set {
                this.fdiConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CommunicationChannel {
            get {
                return this.communicationChannelField;
            }
            set {
                this.communicationChannelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
}
