#pragma warning disable 1591

namespace TorvoZo.Oss.SalesConfigurationServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TorvozoSalesConfigurationServiceInterfaceClient : System.ServiceModel.ClientBase<TorvozoSalesConfigurationServiceInterface>, TorvozoSalesConfigurationServiceInterface {

        private TorvoZo.Oss.ServiceCommon.ServiceClientInformation _serviceClientInfo;

        public TorvozoSalesConfigurationServiceInterfaceClient() : 
                base(TorvozoSalesConfigurationServiceInterfaceClient.GetDefaultBinding(), TorvozoSalesConfigurationServiceInterfaceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.Torvozo_SalesConfigurationServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoSalesConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
                base(TorvozoSalesConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoSalesConfigurationServiceInterfaceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoSalesConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TorvozoSalesConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoSalesConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TorvozoSalesConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoSalesConfigurationServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse1 TorvozoSalesConfigurationServiceInterface.GetVersion(GetVersionRequest1 request) {
            return base.Channel.GetVersion(request);
        }
        
        public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetVersion(inValue).GetVersionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVersionResponse1> TorvozoSalesConfigurationServiceInterface.GetVersionAsync(GetVersionRequest1 request) {
            return base.Channel.GetVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfSaleConfigurationResponse1 TorvozoSalesConfigurationServiceInterface.GetPointOfSaleConfiguration(GetPointOfSaleConfigurationRequest1 request) {
            return base.Channel.GetPointOfSaleConfiguration(request);
        }
        
        public GetPointOfSaleConfigurationResponse GetPointOfSaleConfiguration(AuthenticationHeader AuthenticationHeader, GetPointOfSaleConfigurationRequest GetPointOfSaleConfigurationRequest) {
            GetPointOfSaleConfigurationRequest1 inValue = new GetPointOfSaleConfigurationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleConfigurationRequest = GetPointOfSaleConfigurationRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPointOfSaleConfiguration(inValue).GetPointOfSaleConfigurationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfSaleConfigurationResponse1> TorvozoSalesConfigurationServiceInterface.GetPointOfSaleConfigurationAsync(GetPointOfSaleConfigurationRequest1 request) {
            return base.Channel.GetPointOfSaleConfigurationAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfSaleConfigurationResponse1> GetPointOfSaleConfigurationAsync(AuthenticationHeader AuthenticationHeader, GetPointOfSaleConfigurationRequest GetPointOfSaleConfigurationRequest) {
            GetPointOfSaleConfigurationRequest1 inValue = new GetPointOfSaleConfigurationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleConfigurationRequest = GetPointOfSaleConfigurationRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPointOfSaleConfigurationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfSaleConfigurationExtendedResponse1 TorvozoSalesConfigurationServiceInterface.GetPointOfSaleConfigurationExtended(GetPointOfSaleConfigurationExtendedRequest1 request) {
            return base.Channel.GetPointOfSaleConfigurationExtended(request);
        }
        
        public GetPointOfSaleConfigurationExtendedResponse GetPointOfSaleConfigurationExtended(AuthenticationHeader AuthenticationHeader, GetPointOfSaleConfigurationExtendedRequest GetPointOfSaleConfigurationExtendedRequest) {
            GetPointOfSaleConfigurationExtendedRequest1 inValue = new GetPointOfSaleConfigurationExtendedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleConfigurationExtendedRequest = GetPointOfSaleConfigurationExtendedRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPointOfSaleConfigurationExtended(inValue).GetPointOfSaleConfigurationExtendedResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfSaleConfigurationExtendedResponse1> TorvozoSalesConfigurationServiceInterface.GetPointOfSaleConfigurationExtendedAsync(GetPointOfSaleConfigurationExtendedRequest1 request) {
            return base.Channel.GetPointOfSaleConfigurationExtendedAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfSaleConfigurationExtendedResponse1> GetPointOfSaleConfigurationExtendedAsync(AuthenticationHeader AuthenticationHeader, GetPointOfSaleConfigurationExtendedRequest GetPointOfSaleConfigurationExtendedRequest) {
            GetPointOfSaleConfigurationExtendedRequest1 inValue = new GetPointOfSaleConfigurationExtendedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleConfigurationExtendedRequest = GetPointOfSaleConfigurationExtendedRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPointOfSaleConfigurationExtendedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSalesChannelConfigurationResponse1 TorvozoSalesConfigurationServiceInterface.GetSalesChannelConfiguration(GetSalesChannelConfigurationRequest1 request) {
            return base.Channel.GetSalesChannelConfiguration(request);
        }
        
        public GetSalesChannelConfigurationResponse GetSalesChannelConfiguration(AuthenticationHeader AuthenticationHeader, GetSalesChannelConfigurationRequest GetSalesChannelConfigurationRequest) {
            GetSalesChannelConfigurationRequest1 inValue = new GetSalesChannelConfigurationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSalesChannelConfigurationRequest = GetSalesChannelConfigurationRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetSalesChannelConfiguration(inValue).GetSalesChannelConfigurationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSalesChannelConfigurationResponse1> TorvozoSalesConfigurationServiceInterface.GetSalesChannelConfigurationAsync(GetSalesChannelConfigurationRequest1 request) {
            return base.Channel.GetSalesChannelConfigurationAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSalesChannelConfigurationResponse1> GetSalesChannelConfigurationAsync(AuthenticationHeader AuthenticationHeader, GetSalesChannelConfigurationRequest GetSalesChannelConfigurationRequest) {
            GetSalesChannelConfigurationRequest1 inValue = new GetSalesChannelConfigurationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSalesChannelConfigurationRequest = GetSalesChannelConfigurationRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetSalesChannelConfigurationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveSalesChannelPropertiesResponse1 TorvozoSalesConfigurationServiceInterface.SaveSalesChannelProperties(SaveSalesChannelPropertiesRequest1 request) {
            return base.Channel.SaveSalesChannelProperties(request);
        }
        
        public SaveSalesChannelPropertiesResponse SaveSalesChannelProperties(AuthenticationHeader AuthenticationHeader, SaveSalesChannelPropertiesRequest SaveSalesChannelPropertiesRequest) {
            SaveSalesChannelPropertiesRequest1 inValue = new SaveSalesChannelPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveSalesChannelPropertiesRequest = SaveSalesChannelPropertiesRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).SaveSalesChannelProperties(inValue).SaveSalesChannelPropertiesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveSalesChannelPropertiesResponse1> TorvozoSalesConfigurationServiceInterface.SaveSalesChannelPropertiesAsync(SaveSalesChannelPropertiesRequest1 request) {
            return base.Channel.SaveSalesChannelPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveSalesChannelPropertiesResponse1> SaveSalesChannelPropertiesAsync(AuthenticationHeader AuthenticationHeader, SaveSalesChannelPropertiesRequest SaveSalesChannelPropertiesRequest) {
            SaveSalesChannelPropertiesRequest1 inValue = new SaveSalesChannelPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveSalesChannelPropertiesRequest = SaveSalesChannelPropertiesRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).SaveSalesChannelPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SavePointOfSalePropertiesResponse1 TorvozoSalesConfigurationServiceInterface.SavePointOfSaleProperties(SavePointOfSalePropertiesRequest1 request) {
            return base.Channel.SavePointOfSaleProperties(request);
        }
        
        public SavePointOfSalePropertiesResponse SavePointOfSaleProperties(AuthenticationHeader AuthenticationHeader, SavePointOfSalePropertiesRequest SavePointOfSalePropertiesRequest) {
            SavePointOfSalePropertiesRequest1 inValue = new SavePointOfSalePropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SavePointOfSalePropertiesRequest = SavePointOfSalePropertiesRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).SavePointOfSaleProperties(inValue).SavePointOfSalePropertiesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SavePointOfSalePropertiesResponse1> TorvozoSalesConfigurationServiceInterface.SavePointOfSalePropertiesAsync(SavePointOfSalePropertiesRequest1 request) {
            return base.Channel.SavePointOfSalePropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<SavePointOfSalePropertiesResponse1> SavePointOfSalePropertiesAsync(AuthenticationHeader AuthenticationHeader, SavePointOfSalePropertiesRequest SavePointOfSalePropertiesRequest) {
            SavePointOfSalePropertiesRequest1 inValue = new SavePointOfSalePropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SavePointOfSalePropertiesRequest = SavePointOfSalePropertiesRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).SavePointOfSalePropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUsersResponse TorvozoSalesConfigurationServiceInterface.GetUsers(GetUsersRequest1 request) {
            return base.Channel.GetUsers(request);
        }
        
        public User[] GetUsers(AuthenticationHeader AuthenticationHeader, GetUsersRequest GetUsersRequest) {
            GetUsersRequest1 inValue = new GetUsersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetUsersRequest = GetUsersRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetUsers(inValue).GetUsersResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetUsersResponse> TorvozoSalesConfigurationServiceInterface.GetUsersAsync(GetUsersRequest1 request) {
            return base.Channel.GetUsersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUsersResponse> GetUsersAsync(AuthenticationHeader AuthenticationHeader, GetUsersRequest GetUsersRequest) {
            GetUsersRequest1 inValue = new GetUsersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetUsersRequest = GetUsersRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetUsersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserResponse1 TorvozoSalesConfigurationServiceInterface.GetUser(GetUserRequest1 request) {
            return base.Channel.GetUser(request);
        }
        
        public GetUserResponse GetUser(AuthenticationHeader AuthenticationHeader, GetUserRequest GetUserRequest) {
            GetUserRequest1 inValue = new GetUserRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetUserRequest = GetUserRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetUser(inValue).GetUserResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetUserResponse1> TorvozoSalesConfigurationServiceInterface.GetUserAsync(GetUserRequest1 request) {
            return base.Channel.GetUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUserResponse1> GetUserAsync(AuthenticationHeader AuthenticationHeader, GetUserRequest GetUserRequest) {
            GetUserRequest1 inValue = new GetUserRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetUserRequest = GetUserRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVisibleUsersResponse TorvozoSalesConfigurationServiceInterface.GetVisibleUsers(GetVisibleUsersRequest1 request) {
            return base.Channel.GetVisibleUsers(request);
        }
        
        public User[] GetVisibleUsers(AuthenticationHeader AuthenticationHeader, GetVisibleUsersRequest GetVisibleUsersRequest) {
            GetVisibleUsersRequest1 inValue = new GetVisibleUsersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVisibleUsersRequest = GetVisibleUsersRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetVisibleUsers(inValue).GetVisibleUsersResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVisibleUsersResponse> TorvozoSalesConfigurationServiceInterface.GetVisibleUsersAsync(GetVisibleUsersRequest1 request) {
            return base.Channel.GetVisibleUsersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVisibleUsersResponse> GetVisibleUsersAsync(AuthenticationHeader AuthenticationHeader, GetVisibleUsersRequest GetVisibleUsersRequest) {
            GetVisibleUsersRequest1 inValue = new GetVisibleUsersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVisibleUsersRequest = GetVisibleUsersRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetVisibleUsersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCatalogResponse1 TorvozoSalesConfigurationServiceInterface.GetCatalog(GetCatalogRequest1 request) {
            return base.Channel.GetCatalog(request);
        }
        
        public GetCatalogResponse GetCatalog(AuthenticationHeader AuthenticationHeader, GetCatalogRequest GetCatalogRequest) {
            GetCatalogRequest1 inValue = new GetCatalogRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogRequest = GetCatalogRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetCatalog(inValue).GetCatalogResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCatalogResponse1> TorvozoSalesConfigurationServiceInterface.GetCatalogAsync(GetCatalogRequest1 request) {
            return base.Channel.GetCatalogAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCatalogResponse1> GetCatalogAsync(AuthenticationHeader AuthenticationHeader, GetCatalogRequest GetCatalogRequest) {
            GetCatalogRequest1 inValue = new GetCatalogRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogRequest = GetCatalogRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetCatalogAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSalesChannelsResponse TorvozoSalesConfigurationServiceInterface.GetSalesChannels(GetSalesChannelsRequest1 request) {
            return base.Channel.GetSalesChannels(request);
        }
        
        public NamedClient[] GetSalesChannels(AuthenticationHeader AuthenticationHeader, GetSalesChannelsRequest GetSalesChannelsRequest) {
            GetSalesChannelsRequest1 inValue = new GetSalesChannelsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSalesChannelsRequest = GetSalesChannelsRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetSalesChannels(inValue).GetSalesChannelsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSalesChannelsResponse> TorvozoSalesConfigurationServiceInterface.GetSalesChannelsAsync(GetSalesChannelsRequest1 request) {
            return base.Channel.GetSalesChannelsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSalesChannelsResponse> GetSalesChannelsAsync(AuthenticationHeader AuthenticationHeader, GetSalesChannelsRequest GetSalesChannelsRequest) {
            GetSalesChannelsRequest1 inValue = new GetSalesChannelsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSalesChannelsRequest = GetSalesChannelsRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetSalesChannelsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSalesChannelResponse1 TorvozoSalesConfigurationServiceInterface.GetSalesChannel(GetSalesChannelRequest1 request) {
            return base.Channel.GetSalesChannel(request);
        }
        
        public GetSalesChannelResponse GetSalesChannel(AuthenticationHeader AuthenticationHeader, GetSalesChannelRequest GetSalesChannelRequest) {
            GetSalesChannelRequest1 inValue = new GetSalesChannelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSalesChannelRequest = GetSalesChannelRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetSalesChannel(inValue).GetSalesChannelResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSalesChannelResponse1> TorvozoSalesConfigurationServiceInterface.GetSalesChannelAsync(GetSalesChannelRequest1 request) {
            return base.Channel.GetSalesChannelAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSalesChannelResponse1> GetSalesChannelAsync(AuthenticationHeader AuthenticationHeader, GetSalesChannelRequest GetSalesChannelRequest) {
            GetSalesChannelRequest1 inValue = new GetSalesChannelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSalesChannelRequest = GetSalesChannelRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetSalesChannelAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfSalesResponse TorvozoSalesConfigurationServiceInterface.GetPointOfSales(GetPointOfSalesRequest1 request) {
            return base.Channel.GetPointOfSales(request);
        }
        
        public PointOfSale[] GetPointOfSales(AuthenticationHeader AuthenticationHeader, GetPointOfSalesRequest GetPointOfSalesRequest) {
            GetPointOfSalesRequest1 inValue = new GetPointOfSalesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSalesRequest = GetPointOfSalesRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPointOfSales(inValue).GetPointOfSalesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfSalesResponse> TorvozoSalesConfigurationServiceInterface.GetPointOfSalesAsync(GetPointOfSalesRequest1 request) {
            return base.Channel.GetPointOfSalesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfSalesResponse> GetPointOfSalesAsync(AuthenticationHeader AuthenticationHeader, GetPointOfSalesRequest GetPointOfSalesRequest) {
            GetPointOfSalesRequest1 inValue = new GetPointOfSalesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSalesRequest = GetPointOfSalesRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPointOfSalesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfSaleResponse1 TorvozoSalesConfigurationServiceInterface.GetPointOfSale(GetPointOfSaleRequest1 request) {
            return base.Channel.GetPointOfSale(request);
        }
        
        public GetPointOfSaleResponse GetPointOfSale(AuthenticationHeader AuthenticationHeader, GetPointOfSaleRequest GetPointOfSaleRequest) {
            GetPointOfSaleRequest1 inValue = new GetPointOfSaleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleRequest = GetPointOfSaleRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPointOfSale(inValue).GetPointOfSaleResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfSaleResponse1> TorvozoSalesConfigurationServiceInterface.GetPointOfSaleAsync(GetPointOfSaleRequest1 request) {
            return base.Channel.GetPointOfSaleAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfSaleResponse1> GetPointOfSaleAsync(AuthenticationHeader AuthenticationHeader, GetPointOfSaleRequest GetPointOfSaleRequest) {
            GetPointOfSaleRequest1 inValue = new GetPointOfSaleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleRequest = GetPointOfSaleRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPointOfSaleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContractorsResponse TorvozoSalesConfigurationServiceInterface.GetContractors(GetContractorsRequest1 request) {
            return base.Channel.GetContractors(request);
        }
        
        public NamedClient[] GetContractors(AuthenticationHeader AuthenticationHeader, GetContractorsRequest GetContractorsRequest) {
            GetContractorsRequest1 inValue = new GetContractorsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorsRequest = GetContractorsRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetContractors(inValue).GetContractorsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetContractorsResponse> TorvozoSalesConfigurationServiceInterface.GetContractorsAsync(GetContractorsRequest1 request) {
            return base.Channel.GetContractorsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetContractorsResponse> GetContractorsAsync(AuthenticationHeader AuthenticationHeader, GetContractorsRequest GetContractorsRequest) {
            GetContractorsRequest1 inValue = new GetContractorsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorsRequest = GetContractorsRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetContractorsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContractorPricingSettingResponse1 TorvozoSalesConfigurationServiceInterface.GetContractorPricingSetting(GetContractorPricingSettingRequest1 request) {
            return base.Channel.GetContractorPricingSetting(request);
        }
        
        public GetContractorPricingSettingResponse GetContractorPricingSetting(AuthenticationHeader AuthenticationHeader, GetContractorPricingSettingRequest GetContractorPricingSettingRequest) {
            GetContractorPricingSettingRequest1 inValue = new GetContractorPricingSettingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorPricingSettingRequest = GetContractorPricingSettingRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetContractorPricingSetting(inValue).GetContractorPricingSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetContractorPricingSettingResponse1> TorvozoSalesConfigurationServiceInterface.GetContractorPricingSettingAsync(GetContractorPricingSettingRequest1 request) {
            return base.Channel.GetContractorPricingSettingAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetContractorPricingSettingResponse1> GetContractorPricingSettingAsync(AuthenticationHeader AuthenticationHeader, GetContractorPricingSettingRequest GetContractorPricingSettingRequest) {
            GetContractorPricingSettingRequest1 inValue = new GetContractorPricingSettingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorPricingSettingRequest = GetContractorPricingSettingRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetContractorPricingSettingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContractorPropertiesResponse TorvozoSalesConfigurationServiceInterface.GetContractorProperties(GetContractorPropertiesRequest1 request) {
            return base.Channel.GetContractorProperties(request);
        }
        
        public ClientProperty[] GetContractorProperties(AuthenticationHeader AuthenticationHeader, GetContractorPropertiesRequest GetContractorPropertiesRequest) {
            GetContractorPropertiesRequest1 inValue = new GetContractorPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorPropertiesRequest = GetContractorPropertiesRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetContractorProperties(inValue).GetContractorPropertiesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetContractorPropertiesResponse> TorvozoSalesConfigurationServiceInterface.GetContractorPropertiesAsync(GetContractorPropertiesRequest1 request) {
            return base.Channel.GetContractorPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetContractorPropertiesResponse> GetContractorPropertiesAsync(AuthenticationHeader AuthenticationHeader, GetContractorPropertiesRequest GetContractorPropertiesRequest) {
            GetContractorPropertiesRequest1 inValue = new GetContractorPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorPropertiesRequest = GetContractorPropertiesRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetContractorPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrganizationsResponse TorvozoSalesConfigurationServiceInterface.GetOrganizations(GetOrganizationsRequest1 request) {
            return base.Channel.GetOrganizations(request);
        }
        
        public NamedClient[] GetOrganizations(AuthenticationHeader AuthenticationHeader, GetOrganizationsRequest GetOrganizationsRequest) {
            GetOrganizationsRequest1 inValue = new GetOrganizationsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrganizationsRequest = GetOrganizationsRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetOrganizations(inValue).GetOrganizationsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrganizationsResponse> TorvozoSalesConfigurationServiceInterface.GetOrganizationsAsync(GetOrganizationsRequest1 request) {
            return base.Channel.GetOrganizationsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOrganizationsResponse> GetOrganizationsAsync(AuthenticationHeader AuthenticationHeader, GetOrganizationsRequest GetOrganizationsRequest) {
            GetOrganizationsRequest1 inValue = new GetOrganizationsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrganizationsRequest = GetOrganizationsRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetOrganizationsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrganizationByShortNameResponse1 TorvozoSalesConfigurationServiceInterface.GetOrganizationByShortName(GetOrganizationByShortNameRequest1 request) {
            return base.Channel.GetOrganizationByShortName(request);
        }
        
        public GetOrganizationByShortNameResponse GetOrganizationByShortName(AuthenticationHeader AuthenticationHeader, GetOrganizationByShortNameRequest GetOrganizationByShortNameRequest) {
            GetOrganizationByShortNameRequest1 inValue = new GetOrganizationByShortNameRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrganizationByShortNameRequest = GetOrganizationByShortNameRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetOrganizationByShortName(inValue).GetOrganizationByShortNameResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrganizationByShortNameResponse1> TorvozoSalesConfigurationServiceInterface.GetOrganizationByShortNameAsync(GetOrganizationByShortNameRequest1 request) {
            return base.Channel.GetOrganizationByShortNameAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOrganizationByShortNameResponse1> GetOrganizationByShortNameAsync(AuthenticationHeader AuthenticationHeader, GetOrganizationByShortNameRequest GetOrganizationByShortNameRequest) {
            GetOrganizationByShortNameRequest1 inValue = new GetOrganizationByShortNameRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrganizationByShortNameRequest = GetOrganizationByShortNameRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetOrganizationByShortNameAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPublicHolidaysResponse TorvozoSalesConfigurationServiceInterface.GetPublicHolidays(GetPublicHolidaysRequest1 request) {
            return base.Channel.GetPublicHolidays(request);
        }
        
        public PublicHoliday[] GetPublicHolidays(AuthenticationHeader AuthenticationHeader, GetPublicHolidaysRequest GetPublicHolidaysRequest) {
            GetPublicHolidaysRequest1 inValue = new GetPublicHolidaysRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPublicHolidaysRequest = GetPublicHolidaysRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPublicHolidays(inValue).GetPublicHolidaysResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPublicHolidaysResponse> TorvozoSalesConfigurationServiceInterface.GetPublicHolidaysAsync(GetPublicHolidaysRequest1 request) {
            return base.Channel.GetPublicHolidaysAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPublicHolidaysResponse> GetPublicHolidaysAsync(AuthenticationHeader AuthenticationHeader, GetPublicHolidaysRequest GetPublicHolidaysRequest) {
            GetPublicHolidaysRequest1 inValue = new GetPublicHolidaysRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPublicHolidaysRequest = GetPublicHolidaysRequest;
            return ((TorvozoSalesConfigurationServiceInterface)(this)).GetPublicHolidaysAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        public enum EndpointConfiguration {
            Torvozo_SalesConfigurationServicePort,
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_SalesConfigurationServicePort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = 2147483647;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_SalesConfigurationServicePort)) {
                return new System.ServiceModel.EndpointAddress("https://dummy.url/dta/webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return TorvozoSalesConfigurationServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_SalesConfigurationServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return TorvozoSalesConfigurationServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_SalesConfigurationServicePort);
        }
        
        /// <summary>The WCF client timeout in milliseconds.</summary>
        public int Timeout {
          get {
            return System.Convert.ToInt32(InnerChannel.OperationTimeout.TotalMilliseconds);
          }
        }
        
        /// <summary>The WCF service URL, i.e. http://server:port/path</summary>
        public string Url {
          get {
            return Endpoint.Address.Uri.AbsoluteUri.ToString();
          }
        }
        
        public AuthenticationHeader AuthenticationHeader { get; set; }
        
        public TorvoZo.Oss.ServiceCommon.ServiceClientInformation ServiceClientInfo 
        { 
          get { return _serviceClientInfo; }
          set
          {
            _serviceClientInfo = value; 
            Endpoint.EndpointBehaviors.Remove(typeof(TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior));
            Endpoint.EndpointBehaviors.Add(new TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior(_serviceClientInfo));
          }
        }
    }
}
#pragma warning restore 1591
