// Written new: the message types of the sales configuration service that the generated client and its
// facade use, in the style of the surviving generated types (members used only).
namespace TorvoZo.Oss.SalesConfigurationServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleConfigurationExtendedRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetPointOfSaleConfigurationExtendedRequest GetPointOfSaleConfigurationExtendedRequest;
        
        public GetPointOfSaleConfigurationExtendedRequest1() {
        }
        
        public GetPointOfSaleConfigurationExtendedRequest1(AuthenticationHeader AuthenticationHeader, GetPointOfSaleConfigurationExtendedRequest GetPointOfSaleConfigurationExtendedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfSaleConfigurationExtendedRequest = GetPointOfSaleConfigurationExtendedRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleConfigurationExtendedResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetPointOfSaleConfigurationExtendedResponse GetPointOfSaleConfigurationExtendedResponse;
        
        public GetPointOfSaleConfigurationExtendedResponse1() {
        }
        
        public GetPointOfSaleConfigurationExtendedResponse1(GetPointOfSaleConfigurationExtendedResponse GetPointOfSaleConfigurationExtendedResponse) {
            this.GetPointOfSaleConfigurationExtendedResponse = GetPointOfSaleConfigurationExtendedResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSalesChannelConfigurationRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetSalesChannelConfigurationRequest GetSalesChannelConfigurationRequest;
        
        public GetSalesChannelConfigurationRequest1() {
        }
        
        public GetSalesChannelConfigurationRequest1(AuthenticationHeader AuthenticationHeader, GetSalesChannelConfigurationRequest GetSalesChannelConfigurationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetSalesChannelConfigurationRequest = GetSalesChannelConfigurationRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSalesChannelConfigurationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetSalesChannelConfigurationResponse GetSalesChannelConfigurationResponse;
        
        public GetSalesChannelConfigurationResponse1() {
        }
        
        public GetSalesChannelConfigurationResponse1(GetSalesChannelConfigurationResponse GetSalesChannelConfigurationResponse) {
            this.GetSalesChannelConfigurationResponse = GetSalesChannelConfigurationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetSalesChannelConfigurationRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetSalesChannelConfigurationResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveSalesChannelPropertiesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public SaveSalesChannelPropertiesRequest SaveSalesChannelPropertiesRequest;
        
        public SaveSalesChannelPropertiesRequest1() {
        }
        
        public SaveSalesChannelPropertiesRequest1(AuthenticationHeader AuthenticationHeader, SaveSalesChannelPropertiesRequest SaveSalesChannelPropertiesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveSalesChannelPropertiesRequest = SaveSalesChannelPropertiesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveSalesChannelPropertiesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public SaveSalesChannelPropertiesResponse SaveSalesChannelPropertiesResponse;
        
        public SaveSalesChannelPropertiesResponse1() {
        }
        
        public SaveSalesChannelPropertiesResponse1(SaveSalesChannelPropertiesResponse SaveSalesChannelPropertiesResponse) {
            this.SaveSalesChannelPropertiesResponse = SaveSalesChannelPropertiesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class SaveSalesChannelPropertiesRequest {
        
        private string salesChannelIdField;
        
        private ClientProperty[] clientPropertyListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SalesChannelId {
            get {
                return this.salesChannelIdField;
            }
            set {
                this.salesChannelIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ClientPropertyList", Order=1)]
        public ClientProperty[] ClientPropertyList {
            get {
                return this.clientPropertyListField;
            }
            set {
                this.clientPropertyListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class SaveSalesChannelPropertiesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SavePointOfSalePropertiesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public SavePointOfSalePropertiesRequest SavePointOfSalePropertiesRequest;
        
        public SavePointOfSalePropertiesRequest1() {
        }
        
        public SavePointOfSalePropertiesRequest1(AuthenticationHeader AuthenticationHeader, SavePointOfSalePropertiesRequest SavePointOfSalePropertiesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SavePointOfSalePropertiesRequest = SavePointOfSalePropertiesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SavePointOfSalePropertiesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public SavePointOfSalePropertiesResponse SavePointOfSalePropertiesResponse;
        
        public SavePointOfSalePropertiesResponse1() {
        }
        
        public SavePointOfSalePropertiesResponse1(SavePointOfSalePropertiesResponse SavePointOfSalePropertiesResponse) {
            this.SavePointOfSalePropertiesResponse = SavePointOfSalePropertiesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class SavePointOfSalePropertiesRequest {
        
        private string pointOfSaleIdField;
        
        private ClientProperty[] clientPropertyListField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("ClientPropertyList", Order=1)]
        public ClientProperty[] ClientPropertyList {
            get {
                return this.clientPropertyListField;
            }
            set {
                this.clientPropertyListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class SavePointOfSalePropertiesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUsersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetUsersRequest GetUsersRequest;
        
        public GetUsersRequest1() {
        }
        
        public GetUsersRequest1(AuthenticationHeader AuthenticationHeader, GetUsersRequest GetUsersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetUsersRequest = GetUsersRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUsersResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("User", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUsersResponse", Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public User[] GetUsersResponse1;
        
        public GetUsersResponse() {
        }
        
        public GetUsersResponse(User[] GetUsersResponse1) {
            this.GetUsersResponse1 = GetUsersResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetUsersRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetUserRequest GetUserRequest;
        
        public GetUserRequest1() {
        }
        
        public GetUserRequest1(AuthenticationHeader AuthenticationHeader, GetUserRequest GetUserRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetUserRequest = GetUserRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetUserResponse GetUserResponse;
        
        public GetUserResponse1() {
        }
        
        public GetUserResponse1(GetUserResponse GetUserResponse) {
            this.GetUserResponse = GetUserResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetUserRequest {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetUserResponse {
        
        private User userField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public User User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVisibleUsersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetVisibleUsersRequest GetVisibleUsersRequest;
        
        public GetVisibleUsersRequest1() {
        }
        
        public GetVisibleUsersRequest1(AuthenticationHeader AuthenticationHeader, GetVisibleUsersRequest GetVisibleUsersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVisibleUsersRequest = GetVisibleUsersRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVisibleUsersResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("User", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetVisibleUsersResponse", Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public User[] GetVisibleUsersResponse1;
        
        public GetVisibleUsersResponse() {
        }
        
        public GetVisibleUsersResponse(User[] GetVisibleUsersResponse1) {
            this.GetVisibleUsersResponse1 = GetVisibleUsersResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetVisibleUsersRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCatalogRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetCatalogRequest GetCatalogRequest;
        
        public GetCatalogRequest1() {
        }
        
        public GetCatalogRequest1(AuthenticationHeader AuthenticationHeader, GetCatalogRequest GetCatalogRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCatalogRequest = GetCatalogRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCatalogResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetCatalogResponse GetCatalogResponse;
        
        public GetCatalogResponse1() {
        }
        
        public GetCatalogResponse1(GetCatalogResponse GetCatalogResponse) {
            this.GetCatalogResponse = GetCatalogResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetCatalogRequest {
        
        private string catalogIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetCatalogResponse {
        
        private Catalog catalogField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Catalog Catalog {
            get {
                return this.catalogField;
            }
            set {
                this.catalogField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSalesChannelsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetSalesChannelsRequest GetSalesChannelsRequest;
        
        public GetSalesChannelsRequest1() {
        }
        
        public GetSalesChannelsRequest1(AuthenticationHeader AuthenticationHeader, GetSalesChannelsRequest GetSalesChannelsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetSalesChannelsRequest = GetSalesChannelsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSalesChannelsResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SalesChannel", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSalesChannelsResponse", Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public NamedClient[] GetSalesChannelsResponse1;
        
        public GetSalesChannelsResponse() {
        }
        
        public GetSalesChannelsResponse(NamedClient[] GetSalesChannelsResponse1) {
            this.GetSalesChannelsResponse1 = GetSalesChannelsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetSalesChannelsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSalesChannelRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetSalesChannelRequest GetSalesChannelRequest;
        
        public GetSalesChannelRequest1() {
        }
        
        public GetSalesChannelRequest1(AuthenticationHeader AuthenticationHeader, GetSalesChannelRequest GetSalesChannelRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetSalesChannelRequest = GetSalesChannelRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSalesChannelResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetSalesChannelResponse GetSalesChannelResponse;
        
        public GetSalesChannelResponse1() {
        }
        
        public GetSalesChannelResponse1(GetSalesChannelResponse GetSalesChannelResponse) {
            this.GetSalesChannelResponse = GetSalesChannelResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetSalesChannelRequest {
        
        private string salesChannelIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SalesChannelId {
            get {
                return this.salesChannelIdField;
            }
            set {
                this.salesChannelIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetSalesChannelResponse {
        
        private NamedClient salesChannelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public NamedClient SalesChannel {
            get {
                return this.salesChannelField;
            }
            set {
                this.salesChannelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSalesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetPointOfSalesRequest GetPointOfSalesRequest;
        
        public GetPointOfSalesRequest1() {
        }
        
        public GetPointOfSalesRequest1(AuthenticationHeader AuthenticationHeader, GetPointOfSalesRequest GetPointOfSalesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfSalesRequest = GetPointOfSalesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSalesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PointOfSale", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPointOfSalesResponse", Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public PointOfSale[] GetPointOfSalesResponse1;
        
        public GetPointOfSalesResponse() {
        }
        
        public GetPointOfSalesResponse(PointOfSale[] GetPointOfSalesResponse1) {
            this.GetPointOfSalesResponse1 = GetPointOfSalesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetPointOfSalesRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetPointOfSaleRequest GetPointOfSaleRequest;
        
        public GetPointOfSaleRequest1() {
        }
        
        public GetPointOfSaleRequest1(AuthenticationHeader AuthenticationHeader, GetPointOfSaleRequest GetPointOfSaleRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfSaleRequest = GetPointOfSaleRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetPointOfSaleResponse GetPointOfSaleResponse;
        
        public GetPointOfSaleResponse1() {
        }
        
        public GetPointOfSaleResponse1(GetPointOfSaleResponse GetPointOfSaleResponse) {
            this.GetPointOfSaleResponse = GetPointOfSaleResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetPointOfSaleRequest {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetPointOfSaleResponse {
        
        private PointOfSale pointOfSaleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointOfSale PointOfSale {
            get {
                return this.pointOfSaleField;
            }
            set {
                this.pointOfSaleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContractorsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetContractorsRequest GetContractorsRequest;
        
        public GetContractorsRequest1() {
        }
        
        public GetContractorsRequest1(AuthenticationHeader AuthenticationHeader, GetContractorsRequest GetContractorsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContractorsRequest = GetContractorsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContractorsResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Contractor", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetContractorsResponse", Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public NamedClient[] GetContractorsResponse1;
        
        public GetContractorsResponse() {
        }
        
        public GetContractorsResponse(NamedClient[] GetContractorsResponse1) {
            this.GetContractorsResponse1 = GetContractorsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetContractorsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContractorPricingSettingRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetContractorPricingSettingRequest GetContractorPricingSettingRequest;
        
        public GetContractorPricingSettingRequest1() {
        }
        
        public GetContractorPricingSettingRequest1(AuthenticationHeader AuthenticationHeader, GetContractorPricingSettingRequest GetContractorPricingSettingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContractorPricingSettingRequest = GetContractorPricingSettingRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContractorPricingSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetContractorPricingSettingResponse GetContractorPricingSettingResponse;
        
        public GetContractorPricingSettingResponse1() {
        }
        
        public GetContractorPricingSettingResponse1(GetContractorPricingSettingResponse GetContractorPricingSettingResponse) {
            this.GetContractorPricingSettingResponse = GetContractorPricingSettingResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetContractorPricingSettingRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetContractorPricingSettingResponse {
        
        private bool netPricesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool NetPrices {
            get {
                return this.netPricesField;
            }
            set {
                this.netPricesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContractorPropertiesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetContractorPropertiesRequest GetContractorPropertiesRequest;
        
        public GetContractorPropertiesRequest1() {
        }
        
        public GetContractorPropertiesRequest1(AuthenticationHeader AuthenticationHeader, GetContractorPropertiesRequest GetContractorPropertiesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContractorPropertiesRequest = GetContractorPropertiesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContractorPropertiesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ClientProperty", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetContractorPropertiesResponse", Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public ClientProperty[] GetContractorPropertiesResponse1;
        
        public GetContractorPropertiesResponse() {
        }
        
        public GetContractorPropertiesResponse(ClientProperty[] GetContractorPropertiesResponse1) {
            this.GetContractorPropertiesResponse1 = GetContractorPropertiesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetContractorPropertiesRequest {
        
        private string contractorIdField;
        
        /// <remarks/>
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetOrganizationsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetOrganizationsRequest GetOrganizationsRequest;
        
        public GetOrganizationsRequest1() {
        }
        
        public GetOrganizationsRequest1(AuthenticationHeader AuthenticationHeader, GetOrganizationsRequest GetOrganizationsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetOrganizationsRequest = GetOrganizationsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetOrganizationsResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Organization", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetOrganizationsResponse", Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public NamedClient[] GetOrganizationsResponse1;
        
        public GetOrganizationsResponse() {
        }
        
        public GetOrganizationsResponse(NamedClient[] GetOrganizationsResponse1) {
            this.GetOrganizationsResponse1 = GetOrganizationsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetOrganizationsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetOrganizationByShortNameRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetOrganizationByShortNameRequest GetOrganizationByShortNameRequest;
        
        public GetOrganizationByShortNameRequest1() {
        }
        
        public GetOrganizationByShortNameRequest1(AuthenticationHeader AuthenticationHeader, GetOrganizationByShortNameRequest GetOrganizationByShortNameRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetOrganizationByShortNameRequest = GetOrganizationByShortNameRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetOrganizationByShortNameResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetOrganizationByShortNameResponse GetOrganizationByShortNameResponse;
        
        public GetOrganizationByShortNameResponse1() {
        }
        
        public GetOrganizationByShortNameResponse1(GetOrganizationByShortNameResponse GetOrganizationByShortNameResponse) {
            this.GetOrganizationByShortNameResponse = GetOrganizationByShortNameResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetOrganizationByShortNameRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetOrganizationByShortNameResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPublicHolidaysRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetPublicHolidaysRequest GetPublicHolidaysRequest;
        
        public GetPublicHolidaysRequest1() {
        }
        
        public GetPublicHolidaysRequest1(AuthenticationHeader AuthenticationHeader, GetPublicHolidaysRequest GetPublicHolidaysRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPublicHolidaysRequest = GetPublicHolidaysRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPublicHolidaysResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PublicHoliday", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPublicHolidaysResponse", Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public PublicHoliday[] GetPublicHolidaysResponse1;
        
        public GetPublicHolidaysResponse() {
        }
        
        public GetPublicHolidaysResponse(PublicHoliday[] GetPublicHolidaysResponse1) {
            this.GetPublicHolidaysResponse1 = GetPublicHolidaysResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public partial class GetPublicHolidaysRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public partial class NamedClient {
        
        private string idField;
        
        private string nameField;
        
        private string shortNameField;
        
        private bool activeField;
        
        private NamedClientTypeEnum typeField;
        
        private string organizationIdField;
        
        private string organizationShortNameField;
        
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
        public string ShortName {
            get {
                return this.shortNameField;
            }
            set {
                this.shortNameField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public NamedClientTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string OrganizationId {
            get {
                return this.organizationIdField;
            }
            set {
                this.organizationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string OrganizationShortName {
            get {
                return this.organizationShortNameField;
            }
            set {
                this.organizationShortNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public partial class PointOfSale {
        
        private string idField;
        
        private string nameField;
        
        private string salesChannelIdField;
        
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
        public string SalesChannelId {
            get {
                return this.salesChannelIdField;
            }
            set {
                this.salesChannelIdField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public partial class PublicHoliday {
        
        private System.DateTime dateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public partial class OrganizationDetailExtended : OrganizationDetail {
    }
}
