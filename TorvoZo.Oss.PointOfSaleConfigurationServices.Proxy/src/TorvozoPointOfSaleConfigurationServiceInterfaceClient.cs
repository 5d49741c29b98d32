namespace TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy {


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class TorvozoPointOfSaleConfigurationServiceInterfaceClient : System.ServiceModel.ClientBase<TorvozoPointOfSaleConfigurationServiceInterface>, TorvozoPointOfSaleConfigurationServiceInterface {
        
        public TorvozoPointOfSaleConfigurationServiceInterfaceClient() : 
                base(TorvozoPointOfSaleConfigurationServiceInterfaceClient.GetDefaultBinding(), TorvozoPointOfSaleConfigurationServiceInterfaceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.Torvozo_PointOfSaleConfigurationServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }

        public TorvozoPointOfSaleConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
                base(TorvozoPointOfSaleConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoPointOfSaleConfigurationServiceInterfaceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }

        public TorvozoPointOfSaleConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TorvozoPointOfSaleConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public TorvozoPointOfSaleConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TorvozoPointOfSaleConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoPointOfSaleConfigurationServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetVersion(GetVersionRequest1 request) {
            return base.Channel.GetVersion(request);
        }
        
        public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetVersion(inValue).GetVersionResponse;
        }

        public Property[] GetProperties(AuthenticationHeader AuthenticationHeader, GetPropertiesRequest GetPropertiesRequest) {
            GetPropertiesRequest1 inValue = new GetPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPropertiesRequest = GetPropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetProperties(inValue).GetPropertiesResponse1;
        }

        public Property[] GetAllProperties(AuthenticationHeader AuthenticationHeader, GetAllPropertiesRequest GetAllPropertiesRequest) {
            GetAllPropertiesRequest1 inValue = new GetAllPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllPropertiesRequest = GetAllPropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetAllProperties(inValue).GetAllPropertiesResponse1;
        }

        public DeletePropertyResponse DeleteProperty(AuthenticationHeader AuthenticationHeader, DeletePropertyRequest DeletePropertyRequest) {
            DeletePropertyRequest1 inValue = new DeletePropertyRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeletePropertyRequest = DeletePropertyRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteProperty(inValue).DeletePropertyResponse;
        }

        public DeletePropertiesResponse DeleteProperties(AuthenticationHeader AuthenticationHeader, DeletePropertiesRequest DeletePropertiesRequest) {
            DeletePropertiesRequest1 inValue = new DeletePropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeletePropertiesRequest = DeletePropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteProperties(inValue).DeletePropertiesResponse;
        }

        public DeleteAllPropertiesResponse DeleteAllProperties(AuthenticationHeader AuthenticationHeader, DeleteAllPropertiesRequest DeleteAllPropertiesRequest) {
            DeleteAllPropertiesRequest1 inValue = new DeleteAllPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteAllPropertiesRequest = DeleteAllPropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteAllProperties(inValue).DeleteAllPropertiesResponse;
        }

        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVersionResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetVersionAsync(GetVersionRequest1 request) {
            return base.Channel.GetVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveRightResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveRight(SaveRightRequest1 request) {
            return base.Channel.SaveRight(request);
        }
        
        public SaveRightResponse SaveRight(AuthenticationHeader AuthenticationHeader, SaveRightRequest SaveRightRequest) {
            SaveRightRequest1 inValue = new SaveRightRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveRightRequest = SaveRightRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveRight(inValue).SaveRightResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveRightResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveRightAsync(SaveRightRequest1 request) {
            return base.Channel.SaveRightAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveRightResponse1> SaveRightAsync(AuthenticationHeader AuthenticationHeader, SaveRightRequest SaveRightRequest) {
            SaveRightRequest1 inValue = new SaveRightRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveRightRequest = SaveRightRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveRightAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveAllRightsResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveAllRights(SaveAllRightsRequest request) {
            return base.Channel.SaveAllRights(request);
        }
        
        public SaveAllRightsResponse SaveAllRights(AuthenticationHeader AuthenticationHeader, Right[] SaveAllRightsRequest1) {
            SaveAllRightsRequest inValue = new SaveAllRightsRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAllRightsRequest1 = SaveAllRightsRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveAllRights(inValue).SaveAllRightsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveAllRightsResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveAllRightsAsync(SaveAllRightsRequest request) {
            return base.Channel.SaveAllRightsAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveAllRightsResponse1> SaveAllRightsAsync(AuthenticationHeader AuthenticationHeader, Right[] SaveAllRightsRequest1) {
            SaveAllRightsRequest inValue = new SaveAllRightsRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAllRightsRequest1 = SaveAllRightsRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveAllRightsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveRoleResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveRole(SaveRoleRequest1 request) {
            return base.Channel.SaveRole(request);
        }
        
        public SaveRoleResponse SaveRole(AuthenticationHeader AuthenticationHeader, SaveRoleRequest SaveRoleRequest) {
            SaveRoleRequest1 inValue = new SaveRoleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveRoleRequest = SaveRoleRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveRole(inValue).SaveRoleResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveRoleResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveRoleAsync(SaveRoleRequest1 request) {
            return base.Channel.SaveRoleAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveRoleResponse1> SaveRoleAsync(AuthenticationHeader AuthenticationHeader, SaveRoleRequest SaveRoleRequest) {
            SaveRoleRequest1 inValue = new SaveRoleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveRoleRequest = SaveRoleRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveRoleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteRoleResponse1 TorvozoPointOfSaleConfigurationServiceInterface.DeleteRole(DeleteRoleRequest1 request) {
            return base.Channel.DeleteRole(request);
        }
        
        public DeleteRoleResponse DeleteRole(AuthenticationHeader AuthenticationHeader, DeleteRoleRequest DeleteRoleRequest) {
            DeleteRoleRequest1 inValue = new DeleteRoleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteRoleRequest = DeleteRoleRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteRole(inValue).DeleteRoleResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteRoleResponse1> TorvozoPointOfSaleConfigurationServiceInterface.DeleteRoleAsync(DeleteRoleRequest1 request) {
            return base.Channel.DeleteRoleAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteRoleResponse1> DeleteRoleAsync(AuthenticationHeader AuthenticationHeader, DeleteRoleRequest DeleteRoleRequest) {
            DeleteRoleRequest1 inValue = new DeleteRoleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteRoleRequest = DeleteRoleRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteRoleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveAllRolesResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveAllRoles(SaveAllRolesRequest request) {
            return base.Channel.SaveAllRoles(request);
        }
        
        public SaveAllRolesResponse SaveAllRoles(AuthenticationHeader AuthenticationHeader, Role[] SaveAllRolesRequest1) {
            SaveAllRolesRequest inValue = new SaveAllRolesRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAllRolesRequest1 = SaveAllRolesRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveAllRoles(inValue).SaveAllRolesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveAllRolesResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveAllRolesAsync(SaveAllRolesRequest request) {
            return base.Channel.SaveAllRolesAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveAllRolesResponse1> SaveAllRolesAsync(AuthenticationHeader AuthenticationHeader, Role[] SaveAllRolesRequest1) {
            SaveAllRolesRequest inValue = new SaveAllRolesRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAllRolesRequest1 = SaveAllRolesRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveAllRolesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveRoleHeaderResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveRoleHeader(SaveRoleHeaderRequest1 request) {
            return base.Channel.SaveRoleHeader(request);
        }
        
        public SaveRoleHeaderResponse SaveRoleHeader(AuthenticationHeader AuthenticationHeader, SaveRoleHeaderRequest SaveRoleHeaderRequest) {
            SaveRoleHeaderRequest1 inValue = new SaveRoleHeaderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveRoleHeaderRequest = SaveRoleHeaderRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveRoleHeader(inValue).SaveRoleHeaderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveRoleHeaderResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveRoleHeaderAsync(SaveRoleHeaderRequest1 request) {
            return base.Channel.SaveRoleHeaderAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveRoleHeaderResponse1> SaveRoleHeaderAsync(AuthenticationHeader AuthenticationHeader, SaveRoleHeaderRequest SaveRoleHeaderRequest) {
            SaveRoleHeaderRequest1 inValue = new SaveRoleHeaderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveRoleHeaderRequest = SaveRoleHeaderRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveRoleHeaderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveAllRoleHeadersResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveAllRoleHeaders(SaveAllRoleHeadersRequest request) {
            return base.Channel.SaveAllRoleHeaders(request);
        }
        
        public SaveAllRoleHeadersResponse SaveAllRoleHeaders(AuthenticationHeader AuthenticationHeader, RoleHeader[] SaveAllRoleHeadersRequest1) {
            SaveAllRoleHeadersRequest inValue = new SaveAllRoleHeadersRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAllRoleHeadersRequest1 = SaveAllRoleHeadersRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveAllRoleHeaders(inValue).SaveAllRoleHeadersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveAllRoleHeadersResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveAllRoleHeadersAsync(SaveAllRoleHeadersRequest request) {
            return base.Channel.SaveAllRoleHeadersAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveAllRoleHeadersResponse1> SaveAllRoleHeadersAsync(AuthenticationHeader AuthenticationHeader, RoleHeader[] SaveAllRoleHeadersRequest1) {
            SaveAllRoleHeadersRequest inValue = new SaveAllRoleHeadersRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAllRoleHeadersRequest1 = SaveAllRoleHeadersRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveAllRoleHeadersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveUserRolesResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveUserRoles(SaveUserRolesRequest1 request) {
            return base.Channel.SaveUserRoles(request);
        }
        
        public SaveUserRolesResponse SaveUserRoles(AuthenticationHeader AuthenticationHeader, SaveUserRolesRequest SaveUserRolesRequest) {
            SaveUserRolesRequest1 inValue = new SaveUserRolesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveUserRolesRequest = SaveUserRolesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveUserRoles(inValue).SaveUserRolesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveUserRolesResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveUserRolesAsync(SaveUserRolesRequest1 request) {
            return base.Channel.SaveUserRolesAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveUserRolesResponse1> SaveUserRolesAsync(AuthenticationHeader AuthenticationHeader, SaveUserRolesRequest SaveUserRolesRequest) {
            SaveUserRolesRequest1 inValue = new SaveUserRolesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveUserRolesRequest = SaveUserRolesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveUserRolesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveAllUserRolesResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveAllUserRoles(SaveAllUserRolesRequest request) {
            return base.Channel.SaveAllUserRoles(request);
        }
        
        public SaveAllUserRolesResponse SaveAllUserRoles(AuthenticationHeader AuthenticationHeader, UserRoles[] SaveAllUserRolesRequest1) {
            SaveAllUserRolesRequest inValue = new SaveAllUserRolesRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAllUserRolesRequest1 = SaveAllUserRolesRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveAllUserRoles(inValue).SaveAllUserRolesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveAllUserRolesResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveAllUserRolesAsync(SaveAllUserRolesRequest request) {
            return base.Channel.SaveAllUserRolesAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveAllUserRolesResponse1> SaveAllUserRolesAsync(AuthenticationHeader AuthenticationHeader, UserRoles[] SaveAllUserRolesRequest1) {
            SaveAllUserRolesRequest inValue = new SaveAllUserRolesRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAllUserRolesRequest1 = SaveAllUserRolesRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveAllUserRolesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetPropertyResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SetProperty(SetPropertyRequest1 request) {
            return base.Channel.SetProperty(request);
        }
        
        public SetPropertyResponse SetProperty(AuthenticationHeader AuthenticationHeader, SetPropertyRequest SetPropertyRequest) {
            SetPropertyRequest1 inValue = new SetPropertyRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SetPropertyRequest = SetPropertyRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SetProperty(inValue).SetPropertyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetPropertyResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SetPropertyAsync(SetPropertyRequest1 request) {
            return base.Channel.SetPropertyAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetPropertyResponse1> SetPropertyAsync(AuthenticationHeader AuthenticationHeader, SetPropertyRequest SetPropertyRequest) {
            SetPropertyRequest1 inValue = new SetPropertyRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SetPropertyRequest = SetPropertyRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SetPropertyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetAllPropertiesResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SetAllProperties(SetAllPropertiesRequest1 request) {
            return base.Channel.SetAllProperties(request);
        }
        
        public SetAllPropertiesResponse SetAllProperties(AuthenticationHeader AuthenticationHeader, SetAllPropertiesRequest SetAllPropertiesRequest) {
            SetAllPropertiesRequest1 inValue = new SetAllPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SetAllPropertiesRequest = SetAllPropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SetAllProperties(inValue).SetAllPropertiesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetAllPropertiesResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SetAllPropertiesAsync(SetAllPropertiesRequest1 request) {
            return base.Channel.SetAllPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetAllPropertiesResponse1> SetAllPropertiesAsync(AuthenticationHeader AuthenticationHeader, SetAllPropertiesRequest SetAllPropertiesRequest) {
            SetAllPropertiesRequest1 inValue = new SetAllPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SetAllPropertiesRequest = SetAllPropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SetAllPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTenantLanguageResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetTenantLanguage(GetTenantLanguageRequest1 request) {
            return base.Channel.GetTenantLanguage(request);
        }
        
        public GetTenantLanguageResponse GetTenantLanguage(AuthenticationHeader AuthenticationHeader, GetTenantLanguageRequest GetTenantLanguageRequest) {
            GetTenantLanguageRequest1 inValue = new GetTenantLanguageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTenantLanguageRequest = GetTenantLanguageRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTenantLanguage(inValue).GetTenantLanguageResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTenantLanguageResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetTenantLanguageAsync(GetTenantLanguageRequest1 request) {
            return base.Channel.GetTenantLanguageAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTenantLanguageResponse1> GetTenantLanguageAsync(AuthenticationHeader AuthenticationHeader, GetTenantLanguageRequest GetTenantLanguageRequest) {
            GetTenantLanguageRequest1 inValue = new GetTenantLanguageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTenantLanguageRequest = GetTenantLanguageRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTenantLanguageAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSupportedTenantLanguagesResponse TorvozoPointOfSaleConfigurationServiceInterface.GetSupportedTenantLanguages(GetSupportedTenantLanguagesRequest1 request) {
            return base.Channel.GetSupportedTenantLanguages(request);
        }
        
        public LanguageCodeEnum[] GetSupportedTenantLanguages(AuthenticationHeader AuthenticationHeader, GetSupportedTenantLanguagesRequest GetSupportedTenantLanguagesRequest) {
            GetSupportedTenantLanguagesRequest1 inValue = new GetSupportedTenantLanguagesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSupportedTenantLanguagesRequest = GetSupportedTenantLanguagesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetSupportedTenantLanguages(inValue).GetSupportedTenantLanguagesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSupportedTenantLanguagesResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetSupportedTenantLanguagesAsync(GetSupportedTenantLanguagesRequest1 request) {
            return base.Channel.GetSupportedTenantLanguagesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSupportedTenantLanguagesResponse> GetSupportedTenantLanguagesAsync(AuthenticationHeader AuthenticationHeader, GetSupportedTenantLanguagesRequest GetSupportedTenantLanguagesRequest) {
            GetSupportedTenantLanguagesRequest1 inValue = new GetSupportedTenantLanguagesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSupportedTenantLanguagesRequest = GetSupportedTenantLanguagesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetSupportedTenantLanguagesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRightByIdResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetRightById(GetRightByIdRequest1 request) {
            return base.Channel.GetRightById(request);
        }
        
        public GetRightByIdResponse GetRightById(AuthenticationHeader AuthenticationHeader, GetRightByIdRequest GetRightByIdRequest) {
            GetRightByIdRequest1 inValue = new GetRightByIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetRightByIdRequest = GetRightByIdRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetRightById(inValue).GetRightByIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRightByIdResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetRightByIdAsync(GetRightByIdRequest1 request) {
            return base.Channel.GetRightByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetRightByIdResponse1> GetRightByIdAsync(AuthenticationHeader AuthenticationHeader, GetRightByIdRequest GetRightByIdRequest) {
            GetRightByIdRequest1 inValue = new GetRightByIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetRightByIdRequest = GetRightByIdRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetRightByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllRightsResponse TorvozoPointOfSaleConfigurationServiceInterface.GetAllRights(GetAllRightsRequest1 request) {
            return base.Channel.GetAllRights(request);
        }
        
        public Right[] GetAllRights(AuthenticationHeader AuthenticationHeader, GetAllRightsRequest GetAllRightsRequest) {
            GetAllRightsRequest1 inValue = new GetAllRightsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllRightsRequest = GetAllRightsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetAllRights(inValue).GetAllRightsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllRightsResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetAllRightsAsync(GetAllRightsRequest1 request) {
            return base.Channel.GetAllRightsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAllRightsResponse> GetAllRightsAsync(AuthenticationHeader AuthenticationHeader, GetAllRightsRequest GetAllRightsRequest) {
            GetAllRightsRequest1 inValue = new GetAllRightsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllRightsRequest = GetAllRightsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetAllRightsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRoleByIdResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetRoleById(GetRoleByIdRequest1 request) {
            return base.Channel.GetRoleById(request);
        }
        
        public GetRoleByIdResponse GetRoleById(AuthenticationHeader AuthenticationHeader, GetRoleByIdRequest GetRoleByIdRequest) {
            GetRoleByIdRequest1 inValue = new GetRoleByIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetRoleByIdRequest = GetRoleByIdRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetRoleById(inValue).GetRoleByIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRoleByIdResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetRoleByIdAsync(GetRoleByIdRequest1 request) {
            return base.Channel.GetRoleByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetRoleByIdResponse1> GetRoleByIdAsync(AuthenticationHeader AuthenticationHeader, GetRoleByIdRequest GetRoleByIdRequest) {
            GetRoleByIdRequest1 inValue = new GetRoleByIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetRoleByIdRequest = GetRoleByIdRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetRoleByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllRolesResponse TorvozoPointOfSaleConfigurationServiceInterface.GetAllRoles(GetAllRolesRequest1 request) {
            return base.Channel.GetAllRoles(request);
        }
        
        public Role[] GetAllRoles(AuthenticationHeader AuthenticationHeader, GetAllRolesRequest GetAllRolesRequest) {
            GetAllRolesRequest1 inValue = new GetAllRolesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllRolesRequest = GetAllRolesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetAllRoles(inValue).GetAllRolesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllRolesResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetAllRolesAsync(GetAllRolesRequest1 request) {
            return base.Channel.GetAllRolesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAllRolesResponse> GetAllRolesAsync(AuthenticationHeader AuthenticationHeader, GetAllRolesRequest GetAllRolesRequest) {
            GetAllRolesRequest1 inValue = new GetAllRolesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllRolesRequest = GetAllRolesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetAllRolesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserRolesByUserIdResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetUserRolesByUserId(GetUserRolesByUserIdRequest1 request) {
            return base.Channel.GetUserRolesByUserId(request);
        }
        
        public GetUserRolesByUserIdResponse GetUserRolesByUserId(AuthenticationHeader AuthenticationHeader, GetUserRolesByUserIdRequest GetUserRolesByUserIdRequest) {
            GetUserRolesByUserIdRequest1 inValue = new GetUserRolesByUserIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetUserRolesByUserIdRequest = GetUserRolesByUserIdRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetUserRolesByUserId(inValue).GetUserRolesByUserIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetUserRolesByUserIdResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetUserRolesByUserIdAsync(GetUserRolesByUserIdRequest1 request) {
            return base.Channel.GetUserRolesByUserIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUserRolesByUserIdResponse1> GetUserRolesByUserIdAsync(AuthenticationHeader AuthenticationHeader, GetUserRolesByUserIdRequest GetUserRolesByUserIdRequest) {
            GetUserRolesByUserIdRequest1 inValue = new GetUserRolesByUserIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetUserRolesByUserIdRequest = GetUserRolesByUserIdRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetUserRolesByUserIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllUserRolesResponse TorvozoPointOfSaleConfigurationServiceInterface.GetAllUserRoles(GetAllUserRolesRequest1 request) {
            return base.Channel.GetAllUserRoles(request);
        }
        
        public UserRoles[] GetAllUserRoles(AuthenticationHeader AuthenticationHeader, GetAllUserRolesRequest GetAllUserRolesRequest) {
            GetAllUserRolesRequest1 inValue = new GetAllUserRolesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllUserRolesRequest = GetAllUserRolesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetAllUserRoles(inValue).GetAllUserRolesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllUserRolesResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetAllUserRolesAsync(GetAllUserRolesRequest1 request) {
            return base.Channel.GetAllUserRolesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAllUserRolesResponse> GetAllUserRolesAsync(AuthenticationHeader AuthenticationHeader, GetAllUserRolesRequest GetAllUserRolesRequest) {
            GetAllUserRolesRequest1 inValue = new GetAllUserRolesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllUserRolesRequest = GetAllUserRolesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetAllUserRolesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRightsForUserResponse TorvozoPointOfSaleConfigurationServiceInterface.GetRightsForUser(GetRightsForUserRequest1 request) {
            return base.Channel.GetRightsForUser(request);
        }
        
        public Right[] GetRightsForUser(AuthenticationHeader AuthenticationHeader, GetRightsForUserRequest GetRightsForUserRequest) {
            GetRightsForUserRequest1 inValue = new GetRightsForUserRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetRightsForUserRequest = GetRightsForUserRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetRightsForUser(inValue).GetRightsForUserResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRightsForUserResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetRightsForUserAsync(GetRightsForUserRequest1 request) {
            return base.Channel.GetRightsForUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetRightsForUserResponse> GetRightsForUserAsync(AuthenticationHeader AuthenticationHeader, GetRightsForUserRequest GetRightsForUserRequest) {
            GetRightsForUserRequest1 inValue = new GetRightsForUserRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetRightsForUserRequest = GetRightsForUserRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetRightsForUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPropertyResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetProperty(GetPropertyRequest1 request) {
            return base.Channel.GetProperty(request);
        }
        
        public GetPropertyResponse GetProperty(AuthenticationHeader AuthenticationHeader, GetPropertyRequest GetPropertyRequest) {
            GetPropertyRequest1 inValue = new GetPropertyRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPropertyRequest = GetPropertyRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetProperty(inValue).GetPropertyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPropertyResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetPropertyAsync(GetPropertyRequest1 request) {
            return base.Channel.GetPropertyAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPropertyResponse1> GetPropertyAsync(AuthenticationHeader AuthenticationHeader, GetPropertyRequest GetPropertyRequest) {
            GetPropertyRequest1 inValue = new GetPropertyRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPropertyRequest = GetPropertyRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPropertyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPropertiesResponse TorvozoPointOfSaleConfigurationServiceInterface.GetProperties(GetPropertiesRequest1 request) {
            return base.Channel.GetProperties(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPropertiesResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetPropertiesAsync(GetPropertiesRequest1 request) {
            return base.Channel.GetPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPropertiesResponse> GetPropertiesAsync(AuthenticationHeader AuthenticationHeader, GetPropertiesRequest GetPropertiesRequest) {
            GetPropertiesRequest1 inValue = new GetPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPropertiesRequest = GetPropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllPropertiesResponse TorvozoPointOfSaleConfigurationServiceInterface.GetAllProperties(GetAllPropertiesRequest1 request) {
            return base.Channel.GetAllProperties(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllPropertiesResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetAllPropertiesAsync(GetAllPropertiesRequest1 request) {
            return base.Channel.GetAllPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAllPropertiesResponse> GetAllPropertiesAsync(AuthenticationHeader AuthenticationHeader, GetAllPropertiesRequest GetAllPropertiesRequest) {
            GetAllPropertiesRequest1 inValue = new GetAllPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllPropertiesRequest = GetAllPropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetAllPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeletePropertyResponse1 TorvozoPointOfSaleConfigurationServiceInterface.DeleteProperty(DeletePropertyRequest1 request) {
            return base.Channel.DeleteProperty(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePropertyResponse1> TorvozoPointOfSaleConfigurationServiceInterface.DeletePropertyAsync(DeletePropertyRequest1 request) {
            return base.Channel.DeletePropertyAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeletePropertyResponse1> DeletePropertyAsync(AuthenticationHeader AuthenticationHeader, DeletePropertyRequest DeletePropertyRequest) {
            DeletePropertyRequest1 inValue = new DeletePropertyRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeletePropertyRequest = DeletePropertyRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeletePropertyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeletePropertiesResponse1 TorvozoPointOfSaleConfigurationServiceInterface.DeleteProperties(DeletePropertiesRequest1 request) {
            return base.Channel.DeleteProperties(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePropertiesResponse1> TorvozoPointOfSaleConfigurationServiceInterface.DeletePropertiesAsync(DeletePropertiesRequest1 request) {
            return base.Channel.DeletePropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeletePropertiesResponse1> DeletePropertiesAsync(AuthenticationHeader AuthenticationHeader, DeletePropertiesRequest DeletePropertiesRequest) {
            DeletePropertiesRequest1 inValue = new DeletePropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeletePropertiesRequest = DeletePropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeletePropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteAllPropertiesResponse1 TorvozoPointOfSaleConfigurationServiceInterface.DeleteAllProperties(DeleteAllPropertiesRequest1 request) {
            return base.Channel.DeleteAllProperties(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteAllPropertiesResponse1> TorvozoPointOfSaleConfigurationServiceInterface.DeleteAllPropertiesAsync(DeleteAllPropertiesRequest1 request) {
            return base.Channel.DeleteAllPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteAllPropertiesResponse1> DeleteAllPropertiesAsync(AuthenticationHeader AuthenticationHeader, DeleteAllPropertiesRequest DeleteAllPropertiesRequest) {
            DeleteAllPropertiesRequest1 inValue = new DeleteAllPropertiesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteAllPropertiesRequest = DeleteAllPropertiesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteAllPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTemplateResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetTemplate(GetTemplateRequest1 request) {
            return base.Channel.GetTemplate(request);
        }
        
        public GetTemplateResponse GetTemplate(AuthenticationHeader AuthenticationHeader, GetTemplateRequest GetTemplateRequest) {
            GetTemplateRequest1 inValue = new GetTemplateRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTemplateRequest = GetTemplateRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTemplate(inValue).GetTemplateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTemplateResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetTemplateAsync(GetTemplateRequest1 request) {
            return base.Channel.GetTemplateAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTemplateResponse1> GetTemplateAsync(AuthenticationHeader AuthenticationHeader, GetTemplateRequest GetTemplateRequest) {
            GetTemplateRequest1 inValue = new GetTemplateRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTemplateRequest = GetTemplateRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTemplateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTemplatesResponse TorvozoPointOfSaleConfigurationServiceInterface.GetTemplates(GetTemplatesRequest1 request) {
            return base.Channel.GetTemplates(request);
        }
        
        public Template[] GetTemplates(AuthenticationHeader AuthenticationHeader, GetTemplatesRequest GetTemplatesRequest) {
            GetTemplatesRequest1 inValue = new GetTemplatesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTemplatesRequest = GetTemplatesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTemplates(inValue).GetTemplatesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTemplatesResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetTemplatesAsync(GetTemplatesRequest1 request) {
            return base.Channel.GetTemplatesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTemplatesResponse> GetTemplatesAsync(AuthenticationHeader AuthenticationHeader, GetTemplatesRequest GetTemplatesRequest) {
            GetTemplatesRequest1 inValue = new GetTemplatesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTemplatesRequest = GetTemplatesRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTemplatesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTemplateHeadersResponse TorvozoPointOfSaleConfigurationServiceInterface.GetTemplateHeaders(GetTemplateHeadersRequest1 request) {
            return base.Channel.GetTemplateHeaders(request);
        }
        
        public TemplateHeader[] GetTemplateHeaders(AuthenticationHeader AuthenticationHeader, GetTemplateHeadersRequest GetTemplateHeadersRequest) {
            GetTemplateHeadersRequest1 inValue = new GetTemplateHeadersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTemplateHeadersRequest = GetTemplateHeadersRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTemplateHeaders(inValue).GetTemplateHeadersResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTemplateHeadersResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetTemplateHeadersAsync(GetTemplateHeadersRequest1 request) {
            return base.Channel.GetTemplateHeadersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTemplateHeadersResponse> GetTemplateHeadersAsync(AuthenticationHeader AuthenticationHeader, GetTemplateHeadersRequest GetTemplateHeadersRequest) {
            GetTemplateHeadersRequest1 inValue = new GetTemplateHeadersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTemplateHeadersRequest = GetTemplateHeadersRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTemplateHeadersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTemplateHeaderResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetTemplateHeader(GetTemplateHeaderRequest1 request) {
            return base.Channel.GetTemplateHeader(request);
        }
        
        public GetTemplateHeaderResponse GetTemplateHeader(AuthenticationHeader AuthenticationHeader, GetTemplateHeaderRequest GetTemplateHeaderRequest) {
            GetTemplateHeaderRequest1 inValue = new GetTemplateHeaderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTemplateHeaderRequest = GetTemplateHeaderRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTemplateHeader(inValue).GetTemplateHeaderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTemplateHeaderResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetTemplateHeaderAsync(GetTemplateHeaderRequest1 request) {
            return base.Channel.GetTemplateHeaderAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTemplateHeaderResponse1> GetTemplateHeaderAsync(AuthenticationHeader AuthenticationHeader, GetTemplateHeaderRequest GetTemplateHeaderRequest) {
            GetTemplateHeaderRequest1 inValue = new GetTemplateHeaderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTemplateHeaderRequest = GetTemplateHeaderRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetTemplateHeaderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveTemplateResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveTemplate(SaveTemplateRequest1 request) {
            return base.Channel.SaveTemplate(request);
        }
        
        public SaveTemplateResponse SaveTemplate(AuthenticationHeader AuthenticationHeader, SaveTemplateRequest SaveTemplateRequest) {
            SaveTemplateRequest1 inValue = new SaveTemplateRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveTemplateRequest = SaveTemplateRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveTemplate(inValue).SaveTemplateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveTemplateResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveTemplateAsync(SaveTemplateRequest1 request) {
            return base.Channel.SaveTemplateAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveTemplateResponse1> SaveTemplateAsync(AuthenticationHeader AuthenticationHeader, SaveTemplateRequest SaveTemplateRequest) {
            SaveTemplateRequest1 inValue = new SaveTemplateRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveTemplateRequest = SaveTemplateRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveTemplateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteTemplateResponse1 TorvozoPointOfSaleConfigurationServiceInterface.DeleteTemplate(DeleteTemplateRequest1 request) {
            return base.Channel.DeleteTemplate(request);
        }
        
        public DeleteTemplateResponse DeleteTemplate(AuthenticationHeader AuthenticationHeader, DeleteTemplateRequest DeleteTemplateRequest) {
            DeleteTemplateRequest1 inValue = new DeleteTemplateRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteTemplateRequest = DeleteTemplateRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteTemplate(inValue).DeleteTemplateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteTemplateResponse1> TorvozoPointOfSaleConfigurationServiceInterface.DeleteTemplateAsync(DeleteTemplateRequest1 request) {
            return base.Channel.DeleteTemplateAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteTemplateResponse1> DeleteTemplateAsync(AuthenticationHeader AuthenticationHeader, DeleteTemplateRequest DeleteTemplateRequest) {
            DeleteTemplateRequest1 inValue = new DeleteTemplateRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteTemplateRequest = DeleteTemplateRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteTemplateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEpiConfigsResponse TorvozoPointOfSaleConfigurationServiceInterface.GetEpiConfigs(GetEpiConfigsRequest1 request) {
            return base.Channel.GetEpiConfigs(request);
        }
        
        public EpiConfig[] GetEpiConfigs(AuthenticationHeader AuthenticationHeader, GetEpiConfigsRequest GetEpiConfigsRequest) {
            GetEpiConfigsRequest1 inValue = new GetEpiConfigsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetEpiConfigsRequest = GetEpiConfigsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetEpiConfigs(inValue).GetEpiConfigsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEpiConfigsResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetEpiConfigsAsync(GetEpiConfigsRequest1 request) {
            return base.Channel.GetEpiConfigsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetEpiConfigsResponse> GetEpiConfigsAsync(AuthenticationHeader AuthenticationHeader, GetEpiConfigsRequest GetEpiConfigsRequest) {
            GetEpiConfigsRequest1 inValue = new GetEpiConfigsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetEpiConfigsRequest = GetEpiConfigsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetEpiConfigsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveEpiConfigsResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveEpiConfigs(SaveEpiConfigsRequest request) {
            return base.Channel.SaveEpiConfigs(request);
        }
        
        public SaveEpiConfigsResponse SaveEpiConfigs(AuthenticationHeader AuthenticationHeader, EpiConfig[] SaveEpiConfigsRequest1) {
            SaveEpiConfigsRequest inValue = new SaveEpiConfigsRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveEpiConfigsRequest1 = SaveEpiConfigsRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveEpiConfigs(inValue).SaveEpiConfigsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveEpiConfigsResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveEpiConfigsAsync(SaveEpiConfigsRequest request) {
            return base.Channel.SaveEpiConfigsAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveEpiConfigsResponse1> SaveEpiConfigsAsync(AuthenticationHeader AuthenticationHeader, EpiConfig[] SaveEpiConfigsRequest1) {
            SaveEpiConfigsRequest inValue = new SaveEpiConfigsRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveEpiConfigsRequest1 = SaveEpiConfigsRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveEpiConfigsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfSaleEpiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetPointOfSaleEpiConfig(GetPointOfSaleEpiConfigRequest1 request) {
            return base.Channel.GetPointOfSaleEpiConfig(request);
        }
        
        public GetPointOfSaleEpiConfigResponse GetPointOfSaleEpiConfig(AuthenticationHeader AuthenticationHeader, GetPointOfSaleEpiConfigRequest GetPointOfSaleEpiConfigRequest) {
            GetPointOfSaleEpiConfigRequest1 inValue = new GetPointOfSaleEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleEpiConfigRequest = GetPointOfSaleEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPointOfSaleEpiConfig(inValue).GetPointOfSaleEpiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfSaleEpiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetPointOfSaleEpiConfigAsync(GetPointOfSaleEpiConfigRequest1 request) {
            return base.Channel.GetPointOfSaleEpiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfSaleEpiConfigResponse1> GetPointOfSaleEpiConfigAsync(AuthenticationHeader AuthenticationHeader, GetPointOfSaleEpiConfigRequest GetPointOfSaleEpiConfigRequest) {
            GetPointOfSaleEpiConfigRequest1 inValue = new GetPointOfSaleEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleEpiConfigRequest = GetPointOfSaleEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPointOfSaleEpiConfigAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SavePointOfSaleEpiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SavePointOfSaleEpiConfig(SavePointOfSaleEpiConfigRequest1 request) {
            return base.Channel.SavePointOfSaleEpiConfig(request);
        }
        
        public SavePointOfSaleEpiConfigResponse SavePointOfSaleEpiConfig(AuthenticationHeader AuthenticationHeader, SavePointOfSaleEpiConfigRequest SavePointOfSaleEpiConfigRequest) {
            SavePointOfSaleEpiConfigRequest1 inValue = new SavePointOfSaleEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SavePointOfSaleEpiConfigRequest = SavePointOfSaleEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SavePointOfSaleEpiConfig(inValue).SavePointOfSaleEpiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SavePointOfSaleEpiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SavePointOfSaleEpiConfigAsync(SavePointOfSaleEpiConfigRequest1 request) {
            return base.Channel.SavePointOfSaleEpiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<SavePointOfSaleEpiConfigResponse1> SavePointOfSaleEpiConfigAsync(AuthenticationHeader AuthenticationHeader, SavePointOfSaleEpiConfigRequest SavePointOfSaleEpiConfigRequest) {
            SavePointOfSaleEpiConfigRequest1 inValue = new SavePointOfSaleEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SavePointOfSaleEpiConfigRequest = SavePointOfSaleEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SavePointOfSaleEpiConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeletePointOfSaleEpiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.DeletePointOfSaleEpiConfig(DeletePointOfSaleEpiConfigRequest1 request) {
            return base.Channel.DeletePointOfSaleEpiConfig(request);
        }
        
        public DeletePointOfSaleEpiConfigResponse DeletePointOfSaleEpiConfig(AuthenticationHeader AuthenticationHeader, DeletePointOfSaleEpiConfigRequest DeletePointOfSaleEpiConfigRequest) {
            DeletePointOfSaleEpiConfigRequest1 inValue = new DeletePointOfSaleEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeletePointOfSaleEpiConfigRequest = DeletePointOfSaleEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeletePointOfSaleEpiConfig(inValue).DeletePointOfSaleEpiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePointOfSaleEpiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.DeletePointOfSaleEpiConfigAsync(DeletePointOfSaleEpiConfigRequest1 request) {
            return base.Channel.DeletePointOfSaleEpiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeletePointOfSaleEpiConfigResponse1> DeletePointOfSaleEpiConfigAsync(AuthenticationHeader AuthenticationHeader, DeletePointOfSaleEpiConfigRequest DeletePointOfSaleEpiConfigRequest) {
            DeletePointOfSaleEpiConfigRequest1 inValue = new DeletePointOfSaleEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeletePointOfSaleEpiConfigRequest = DeletePointOfSaleEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeletePointOfSaleEpiConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteEpiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.DeleteEpiConfig(DeleteEpiConfigRequest1 request) {
            return base.Channel.DeleteEpiConfig(request);
        }
        
        public DeleteEpiConfigResponse DeleteEpiConfig(AuthenticationHeader AuthenticationHeader, DeleteEpiConfigRequest DeleteEpiConfigRequest) {
            DeleteEpiConfigRequest1 inValue = new DeleteEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteEpiConfigRequest = DeleteEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteEpiConfig(inValue).DeleteEpiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteEpiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.DeleteEpiConfigAsync(DeleteEpiConfigRequest1 request) {
            return base.Channel.DeleteEpiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteEpiConfigResponse1> DeleteEpiConfigAsync(AuthenticationHeader AuthenticationHeader, DeleteEpiConfigRequest DeleteEpiConfigRequest) {
            DeleteEpiConfigRequest1 inValue = new DeleteEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteEpiConfigRequest = DeleteEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteEpiConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveEpiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveEpiConfig(SaveEpiConfigRequest1 request) {
            return base.Channel.SaveEpiConfig(request);
        }
        
        public SaveEpiConfigResponse SaveEpiConfig(AuthenticationHeader AuthenticationHeader, SaveEpiConfigRequest SaveEpiConfigRequest) {
            SaveEpiConfigRequest1 inValue = new SaveEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveEpiConfigRequest = SaveEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveEpiConfig(inValue).SaveEpiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveEpiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveEpiConfigAsync(SaveEpiConfigRequest1 request) {
            return base.Channel.SaveEpiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveEpiConfigResponse1> SaveEpiConfigAsync(AuthenticationHeader AuthenticationHeader, SaveEpiConfigRequest SaveEpiConfigRequest) {
            SaveEpiConfigRequest1 inValue = new SaveEpiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveEpiConfigRequest = SaveEpiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveEpiConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfSaleEpiConfigsResponse TorvozoPointOfSaleConfigurationServiceInterface.GetPointOfSaleEpiConfigs(GetPointOfSaleEpiConfigsRequest1 request) {
            return base.Channel.GetPointOfSaleEpiConfigs(request);
        }
        
        public PointOfSaleEpiConfig[] GetPointOfSaleEpiConfigs(AuthenticationHeader AuthenticationHeader, GetPointOfSaleEpiConfigsRequest GetPointOfSaleEpiConfigsRequest) {
            GetPointOfSaleEpiConfigsRequest1 inValue = new GetPointOfSaleEpiConfigsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleEpiConfigsRequest = GetPointOfSaleEpiConfigsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPointOfSaleEpiConfigs(inValue).GetPointOfSaleEpiConfigsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfSaleEpiConfigsResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetPointOfSaleEpiConfigsAsync(GetPointOfSaleEpiConfigsRequest1 request) {
            return base.Channel.GetPointOfSaleEpiConfigsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfSaleEpiConfigsResponse> GetPointOfSaleEpiConfigsAsync(AuthenticationHeader AuthenticationHeader, GetPointOfSaleEpiConfigsRequest GetPointOfSaleEpiConfigsRequest) {
            GetPointOfSaleEpiConfigsRequest1 inValue = new GetPointOfSaleEpiConfigsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleEpiConfigsRequest = GetPointOfSaleEpiConfigsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPointOfSaleEpiConfigsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFdiConfigsResponse TorvozoPointOfSaleConfigurationServiceInterface.GetFdiConfigs(GetFdiConfigsRequest1 request) {
            return base.Channel.GetFdiConfigs(request);
        }
        
        public FdiConfig[] GetFdiConfigs(AuthenticationHeader AuthenticationHeader, GetFdiConfigsRequest GetFdiConfigsRequest) {
            GetFdiConfigsRequest1 inValue = new GetFdiConfigsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetFdiConfigsRequest = GetFdiConfigsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetFdiConfigs(inValue).GetFdiConfigsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetFdiConfigsResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetFdiConfigsAsync(GetFdiConfigsRequest1 request) {
            return base.Channel.GetFdiConfigsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetFdiConfigsResponse> GetFdiConfigsAsync(AuthenticationHeader AuthenticationHeader, GetFdiConfigsRequest GetFdiConfigsRequest) {
            GetFdiConfigsRequest1 inValue = new GetFdiConfigsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetFdiConfigsRequest = GetFdiConfigsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetFdiConfigsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveFdiConfigsResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveFdiConfigs(SaveFdiConfigsRequest request) {
            return base.Channel.SaveFdiConfigs(request);
        }
        
        public SaveFdiConfigsResponse SaveFdiConfigs(AuthenticationHeader AuthenticationHeader, FdiConfig[] SaveFdiConfigsRequest1) {
            SaveFdiConfigsRequest inValue = new SaveFdiConfigsRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveFdiConfigsRequest1 = SaveFdiConfigsRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveFdiConfigs(inValue).SaveFdiConfigsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveFdiConfigsResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveFdiConfigsAsync(SaveFdiConfigsRequest request) {
            return base.Channel.SaveFdiConfigsAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveFdiConfigsResponse1> SaveFdiConfigsAsync(AuthenticationHeader AuthenticationHeader, FdiConfig[] SaveFdiConfigsRequest1) {
            SaveFdiConfigsRequest inValue = new SaveFdiConfigsRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveFdiConfigsRequest1 = SaveFdiConfigsRequest1;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveFdiConfigsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfSaleFdiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.GetPointOfSaleFdiConfig(GetPointOfSaleFdiConfigRequest1 request) {
            return base.Channel.GetPointOfSaleFdiConfig(request);
        }
        
        public GetPointOfSaleFdiConfigResponse GetPointOfSaleFdiConfig(AuthenticationHeader AuthenticationHeader, GetPointOfSaleFdiConfigRequest GetPointOfSaleFdiConfigRequest) {
            GetPointOfSaleFdiConfigRequest1 inValue = new GetPointOfSaleFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleFdiConfigRequest = GetPointOfSaleFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPointOfSaleFdiConfig(inValue).GetPointOfSaleFdiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfSaleFdiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.GetPointOfSaleFdiConfigAsync(GetPointOfSaleFdiConfigRequest1 request) {
            return base.Channel.GetPointOfSaleFdiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfSaleFdiConfigResponse1> GetPointOfSaleFdiConfigAsync(AuthenticationHeader AuthenticationHeader, GetPointOfSaleFdiConfigRequest GetPointOfSaleFdiConfigRequest) {
            GetPointOfSaleFdiConfigRequest1 inValue = new GetPointOfSaleFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleFdiConfigRequest = GetPointOfSaleFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPointOfSaleFdiConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SavePointOfSaleFdiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SavePointOfSaleFdiConfig(SavePointOfSaleFdiConfigRequest1 request) {
            return base.Channel.SavePointOfSaleFdiConfig(request);
        }
        
        public SavePointOfSaleFdiConfigResponse SavePointOfSaleFdiConfig(AuthenticationHeader AuthenticationHeader, SavePointOfSaleFdiConfigRequest SavePointOfSaleFdiConfigRequest) {
            SavePointOfSaleFdiConfigRequest1 inValue = new SavePointOfSaleFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SavePointOfSaleFdiConfigRequest = SavePointOfSaleFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SavePointOfSaleFdiConfig(inValue).SavePointOfSaleFdiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SavePointOfSaleFdiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SavePointOfSaleFdiConfigAsync(SavePointOfSaleFdiConfigRequest1 request) {
            return base.Channel.SavePointOfSaleFdiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<SavePointOfSaleFdiConfigResponse1> SavePointOfSaleFdiConfigAsync(AuthenticationHeader AuthenticationHeader, SavePointOfSaleFdiConfigRequest SavePointOfSaleFdiConfigRequest) {
            SavePointOfSaleFdiConfigRequest1 inValue = new SavePointOfSaleFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SavePointOfSaleFdiConfigRequest = SavePointOfSaleFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SavePointOfSaleFdiConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeletePointOfSaleFdiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.DeletePointOfSaleFdiConfig(DeletePointOfSaleFdiConfigRequest1 request) {
            return base.Channel.DeletePointOfSaleFdiConfig(request);
        }
        
        public DeletePointOfSaleFdiConfigResponse DeletePointOfSaleFdiConfig(AuthenticationHeader AuthenticationHeader, DeletePointOfSaleFdiConfigRequest DeletePointOfSaleFdiConfigRequest) {
            DeletePointOfSaleFdiConfigRequest1 inValue = new DeletePointOfSaleFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeletePointOfSaleFdiConfigRequest = DeletePointOfSaleFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeletePointOfSaleFdiConfig(inValue).DeletePointOfSaleFdiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePointOfSaleFdiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.DeletePointOfSaleFdiConfigAsync(DeletePointOfSaleFdiConfigRequest1 request) {
            return base.Channel.DeletePointOfSaleFdiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeletePointOfSaleFdiConfigResponse1> DeletePointOfSaleFdiConfigAsync(AuthenticationHeader AuthenticationHeader, DeletePointOfSaleFdiConfigRequest DeletePointOfSaleFdiConfigRequest) {
            DeletePointOfSaleFdiConfigRequest1 inValue = new DeletePointOfSaleFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeletePointOfSaleFdiConfigRequest = DeletePointOfSaleFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeletePointOfSaleFdiConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteFdiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.DeleteFdiConfig(DeleteFdiConfigRequest1 request) {
            return base.Channel.DeleteFdiConfig(request);
        }
        
        public DeleteFdiConfigResponse DeleteFdiConfig(AuthenticationHeader AuthenticationHeader, DeleteFdiConfigRequest DeleteFdiConfigRequest) {
            DeleteFdiConfigRequest1 inValue = new DeleteFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteFdiConfigRequest = DeleteFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteFdiConfig(inValue).DeleteFdiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteFdiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.DeleteFdiConfigAsync(DeleteFdiConfigRequest1 request) {
            return base.Channel.DeleteFdiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteFdiConfigResponse1> DeleteFdiConfigAsync(AuthenticationHeader AuthenticationHeader, DeleteFdiConfigRequest DeleteFdiConfigRequest) {
            DeleteFdiConfigRequest1 inValue = new DeleteFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteFdiConfigRequest = DeleteFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).DeleteFdiConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveFdiConfigResponse1 TorvozoPointOfSaleConfigurationServiceInterface.SaveFdiConfig(SaveFdiConfigRequest1 request) {
            return base.Channel.SaveFdiConfig(request);
        }
        
        public SaveFdiConfigResponse SaveFdiConfig(AuthenticationHeader AuthenticationHeader, SaveFdiConfigRequest SaveFdiConfigRequest) {
            SaveFdiConfigRequest1 inValue = new SaveFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveFdiConfigRequest = SaveFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveFdiConfig(inValue).SaveFdiConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveFdiConfigResponse1> TorvozoPointOfSaleConfigurationServiceInterface.SaveFdiConfigAsync(SaveFdiConfigRequest1 request) {
            return base.Channel.SaveFdiConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveFdiConfigResponse1> SaveFdiConfigAsync(AuthenticationHeader AuthenticationHeader, SaveFdiConfigRequest SaveFdiConfigRequest) {
            SaveFdiConfigRequest1 inValue = new SaveFdiConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveFdiConfigRequest = SaveFdiConfigRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).SaveFdiConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfSaleFdiConfigsResponse TorvozoPointOfSaleConfigurationServiceInterface.GetPointOfSaleFdiConfigs(GetPointOfSaleFdiConfigsRequest1 request) {
            return base.Channel.GetPointOfSaleFdiConfigs(request);
        }
        
        public PointOfSaleFdiConfig[] GetPointOfSaleFdiConfigs(AuthenticationHeader AuthenticationHeader, GetPointOfSaleFdiConfigsRequest GetPointOfSaleFdiConfigsRequest) {
            GetPointOfSaleFdiConfigsRequest1 inValue = new GetPointOfSaleFdiConfigsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleFdiConfigsRequest = GetPointOfSaleFdiConfigsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPointOfSaleFdiConfigs(inValue).GetPointOfSaleFdiConfigsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfSaleFdiConfigsResponse> TorvozoPointOfSaleConfigurationServiceInterface.GetPointOfSaleFdiConfigsAsync(GetPointOfSaleFdiConfigsRequest1 request) {
            return base.Channel.GetPointOfSaleFdiConfigsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfSaleFdiConfigsResponse> GetPointOfSaleFdiConfigsAsync(AuthenticationHeader AuthenticationHeader, GetPointOfSaleFdiConfigsRequest GetPointOfSaleFdiConfigsRequest) {
            GetPointOfSaleFdiConfigsRequest1 inValue = new GetPointOfSaleFdiConfigsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleFdiConfigsRequest = GetPointOfSaleFdiConfigsRequest;
            return ((TorvozoPointOfSaleConfigurationServiceInterface)(this)).GetPointOfSaleFdiConfigsAsync(inValue);
        }

        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_PointOfSaleConfigurationServicePort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_PointOfSaleConfigurationServicePort)) {
                return new System.ServiceModel.EndpointAddress("https://dcm.server.com/xss/webservice/pointofsale/v23/pointOfSaleConfigurationSer" +
                        "vice");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return TorvozoPointOfSaleConfigurationServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_PointOfSaleConfigurationServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return TorvozoPointOfSaleConfigurationServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_PointOfSaleConfigurationServicePort);
        }
        
        public enum EndpointConfiguration {
            
            Torvozo_PointOfSaleConfigurationServicePort,
        }
        
        /// <summary>
        /// Gets the timeout value for the request.
        /// </summary>
        public int Timeout {
            get {
                return System.Convert.ToInt32(((System.ServiceModel.IContextChannel)(this.InnerChannel)).OperationTimeout.TotalMilliseconds);
            }
        }
        
        /// <summary>
        /// Gets the url for the Service.
        /// </summary>
        public string Url {
            get {
                return this.Endpoint.Address.Uri.AbsoluteUri.ToString();
            }
        }
        
        public AuthenticationHeader AuthenticationHeader {
            get;
            set;
        }
    }
}
