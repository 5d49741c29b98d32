namespace TorvoZo.Oss.DeviceConfigurationServices.Proxy {
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using TorvoZo.Oss.Common;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class TorvozoDeviceConfigurationServiceInterfaceClient : System.ServiceModel.ClientBase<TorvozoDeviceConfigurationServiceInterface>, TorvozoDeviceConfigurationServiceInterface {

        public TorvozoDeviceConfigurationServiceInterfaceClient() : 
                base(TorvozoDeviceConfigurationServiceInterfaceClient.GetDefaultBinding(), TorvozoDeviceConfigurationServiceInterfaceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = TorvozoDeviceConfigurationServiceInterfaceClient.EndpointConfiguration.Torvozo_DeviceConfigurationServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoDeviceConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
                base(TorvozoDeviceConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoDeviceConfigurationServiceInterfaceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoDeviceConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TorvozoDeviceConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoDeviceConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TorvozoDeviceConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoDeviceConfigurationServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AuthenticationHeader AuthenticationHeader { get; set; }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse1 TorvozoDeviceConfigurationServiceInterface.GetVersion(GetVersionRequest1 request) {
            return base.Channel.GetVersion(request);
        }
        
        public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            GetVersionResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetVersion(inValue);
            return retVal.GetVersionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVersionResponse1> TorvozoDeviceConfigurationServiceInterface.GetVersionAsync(GetVersionRequest1 request) {
            return base.Channel.GetVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceByDeviceIdResponse1 TorvozoDeviceConfigurationServiceInterface.GetDeviceByDeviceId(GetDeviceByDeviceIdRequest1 request) {
            return base.Channel.GetDeviceByDeviceId(request);
        }
        
        public GetDeviceByDeviceIdResponse GetDeviceByDeviceId(AuthenticationHeader AuthenticationHeader, GetDeviceByDeviceIdRequest GetDeviceByDeviceIdRequest) {
            GetDeviceByDeviceIdRequest1 inValue = new GetDeviceByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDeviceByDeviceIdRequest = GetDeviceByDeviceIdRequest;
            GetDeviceByDeviceIdResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetDeviceByDeviceId(inValue);
            return retVal.GetDeviceByDeviceIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDeviceByDeviceIdResponse1> TorvozoDeviceConfigurationServiceInterface.GetDeviceByDeviceIdAsync(GetDeviceByDeviceIdRequest1 request) {
            return base.Channel.GetDeviceByDeviceIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDeviceByDeviceIdResponse1> GetDeviceByDeviceIdAsync(AuthenticationHeader AuthenticationHeader, GetDeviceByDeviceIdRequest GetDeviceByDeviceIdRequest) {
            GetDeviceByDeviceIdRequest1 inValue = new GetDeviceByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDeviceByDeviceIdRequest = GetDeviceByDeviceIdRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetDeviceByDeviceIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfSaleByDeviceIdResponse1 TorvozoDeviceConfigurationServiceInterface.GetPointOfSaleByDeviceId(GetPointOfSaleByDeviceIdRequest1 request) {
            return base.Channel.GetPointOfSaleByDeviceId(request);
        }
        
        public GetPointOfSaleByDeviceIdResponse GetPointOfSaleByDeviceId(AuthenticationHeader AuthenticationHeader, GetPointOfSaleByDeviceIdRequest GetPointOfSaleByDeviceIdRequest) {
            GetPointOfSaleByDeviceIdRequest1 inValue = new GetPointOfSaleByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleByDeviceIdRequest = GetPointOfSaleByDeviceIdRequest;
            GetPointOfSaleByDeviceIdResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetPointOfSaleByDeviceId(inValue);
            return retVal.GetPointOfSaleByDeviceIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfSaleByDeviceIdResponse1> TorvozoDeviceConfigurationServiceInterface.GetPointOfSaleByDeviceIdAsync(GetPointOfSaleByDeviceIdRequest1 request) {
            return base.Channel.GetPointOfSaleByDeviceIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfSaleByDeviceIdResponse1> GetPointOfSaleByDeviceIdAsync(AuthenticationHeader AuthenticationHeader, GetPointOfSaleByDeviceIdRequest GetPointOfSaleByDeviceIdRequest) {
            GetPointOfSaleByDeviceIdRequest1 inValue = new GetPointOfSaleByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfSaleByDeviceIdRequest = GetPointOfSaleByDeviceIdRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetPointOfSaleByDeviceIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPointOfAccessByDeviceIdResponse1 TorvozoDeviceConfigurationServiceInterface.GetPointOfAccessByDeviceId(GetPointOfAccessByDeviceIdRequest1 request) {
            return base.Channel.GetPointOfAccessByDeviceId(request);
        }
        
        public GetPointOfAccessByDeviceIdResponse GetPointOfAccessByDeviceId(AuthenticationHeader AuthenticationHeader, GetPointOfAccessByDeviceIdRequest GetPointOfAccessByDeviceIdRequest) {
            GetPointOfAccessByDeviceIdRequest1 inValue = new GetPointOfAccessByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfAccessByDeviceIdRequest = GetPointOfAccessByDeviceIdRequest;
            GetPointOfAccessByDeviceIdResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetPointOfAccessByDeviceId(inValue);
            return retVal.GetPointOfAccessByDeviceIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPointOfAccessByDeviceIdResponse1> TorvozoDeviceConfigurationServiceInterface.GetPointOfAccessByDeviceIdAsync(GetPointOfAccessByDeviceIdRequest1 request) {
            return base.Channel.GetPointOfAccessByDeviceIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPointOfAccessByDeviceIdResponse1> GetPointOfAccessByDeviceIdAsync(AuthenticationHeader AuthenticationHeader, GetPointOfAccessByDeviceIdRequest GetPointOfAccessByDeviceIdRequest) {
            GetPointOfAccessByDeviceIdRequest1 inValue = new GetPointOfAccessByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPointOfAccessByDeviceIdRequest = GetPointOfAccessByDeviceIdRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetPointOfAccessByDeviceIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetConcentratorByDeviceIdResponse1 TorvozoDeviceConfigurationServiceInterface.GetConcentratorByDeviceId(GetConcentratorByDeviceIdRequest1 request) {
            return base.Channel.GetConcentratorByDeviceId(request);
        }
        
        public GetConcentratorByDeviceIdResponse GetConcentratorByDeviceId(AuthenticationHeader AuthenticationHeader, GetConcentratorByDeviceIdRequest GetConcentratorByDeviceIdRequest) {
            GetConcentratorByDeviceIdRequest1 inValue = new GetConcentratorByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetConcentratorByDeviceIdRequest = GetConcentratorByDeviceIdRequest;
            GetConcentratorByDeviceIdResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetConcentratorByDeviceId(inValue);
            return retVal.GetConcentratorByDeviceIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetConcentratorByDeviceIdResponse1> TorvozoDeviceConfigurationServiceInterface.GetConcentratorByDeviceIdAsync(GetConcentratorByDeviceIdRequest1 request) {
            return base.Channel.GetConcentratorByDeviceIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetConcentratorByDeviceIdResponse1> GetConcentratorByDeviceIdAsync(AuthenticationHeader AuthenticationHeader, GetConcentratorByDeviceIdRequest GetConcentratorByDeviceIdRequest) {
            GetConcentratorByDeviceIdRequest1 inValue = new GetConcentratorByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetConcentratorByDeviceIdRequest = GetConcentratorByDeviceIdRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetConcentratorByDeviceIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSimpleManagedDeviceByDeviceIdResponse1 TorvozoDeviceConfigurationServiceInterface.GetSimpleManagedDeviceByDeviceId(GetSimpleManagedDeviceByDeviceIdRequest1 request) {
            return base.Channel.GetSimpleManagedDeviceByDeviceId(request);
        }
        
        public GetSimpleManagedDeviceByDeviceIdResponse GetSimpleManagedDeviceByDeviceId(AuthenticationHeader AuthenticationHeader, GetSimpleManagedDeviceByDeviceIdRequest GetSimpleManagedDeviceByDeviceIdRequest) {
            GetSimpleManagedDeviceByDeviceIdRequest1 inValue = new GetSimpleManagedDeviceByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSimpleManagedDeviceByDeviceIdRequest = GetSimpleManagedDeviceByDeviceIdRequest;
            GetSimpleManagedDeviceByDeviceIdResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetSimpleManagedDeviceByDeviceId(inValue);
            return retVal.GetSimpleManagedDeviceByDeviceIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSimpleManagedDeviceByDeviceIdResponse1> TorvozoDeviceConfigurationServiceInterface.GetSimpleManagedDeviceByDeviceIdAsync(GetSimpleManagedDeviceByDeviceIdRequest1 request) {
            return base.Channel.GetSimpleManagedDeviceByDeviceIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSimpleManagedDeviceByDeviceIdResponse1> GetSimpleManagedDeviceByDeviceIdAsync(AuthenticationHeader AuthenticationHeader, GetSimpleManagedDeviceByDeviceIdRequest GetSimpleManagedDeviceByDeviceIdRequest) {
            GetSimpleManagedDeviceByDeviceIdRequest1 inValue = new GetSimpleManagedDeviceByDeviceIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSimpleManagedDeviceByDeviceIdRequest = GetSimpleManagedDeviceByDeviceIdRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetSimpleManagedDeviceByDeviceIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceConnectionDataResponse1 TorvozoDeviceConfigurationServiceInterface.GetDeviceConnectionData(GetDeviceConnectionDataRequest1 request) {
            return base.Channel.GetDeviceConnectionData(request);
        }
        
        public GetDeviceConnectionDataResponse GetDeviceConnectionData(AuthenticationHeader AuthenticationHeader, GetDeviceConnectionDataRequest GetDeviceConnectionDataRequest) {
            GetDeviceConnectionDataRequest1 inValue = new GetDeviceConnectionDataRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDeviceConnectionDataRequest = GetDeviceConnectionDataRequest;
            GetDeviceConnectionDataResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetDeviceConnectionData(inValue);
            return retVal.GetDeviceConnectionDataResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDeviceConnectionDataResponse1> TorvozoDeviceConfigurationServiceInterface.GetDeviceConnectionDataAsync(GetDeviceConnectionDataRequest1 request) {
            return base.Channel.GetDeviceConnectionDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDeviceConnectionDataResponse1> GetDeviceConnectionDataAsync(AuthenticationHeader AuthenticationHeader, GetDeviceConnectionDataRequest GetDeviceConnectionDataRequest) {
            GetDeviceConnectionDataRequest1 inValue = new GetDeviceConnectionDataRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDeviceConnectionDataRequest = GetDeviceConnectionDataRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetDeviceConnectionDataAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceSoftwareResponse1 TorvozoDeviceConfigurationServiceInterface.GetDeviceSoftware(GetDeviceSoftwareRequest1 request) {
            return base.Channel.GetDeviceSoftware(request);
        }
        
        public GetDeviceSoftwareResponse GetDeviceSoftware(AuthenticationHeader AuthenticationHeader, GetDeviceSoftwareRequest GetDeviceSoftwareRequest) {
            GetDeviceSoftwareRequest1 inValue = new GetDeviceSoftwareRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDeviceSoftwareRequest = GetDeviceSoftwareRequest;
            GetDeviceSoftwareResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetDeviceSoftware(inValue);
            return retVal.GetDeviceSoftwareResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDeviceSoftwareResponse1> TorvozoDeviceConfigurationServiceInterface.GetDeviceSoftwareAsync(GetDeviceSoftwareRequest1 request) {
            return base.Channel.GetDeviceSoftwareAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDeviceSoftwareResponse1> GetDeviceSoftwareAsync(AuthenticationHeader AuthenticationHeader, GetDeviceSoftwareRequest GetDeviceSoftwareRequest) {
            GetDeviceSoftwareRequest1 inValue = new GetDeviceSoftwareRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDeviceSoftwareRequest = GetDeviceSoftwareRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetDeviceSoftwareAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveDeploymentMessageResponse1 TorvozoDeviceConfigurationServiceInterface.SaveDeploymentMessage(SaveDeploymentMessageRequest1 request) {
            return base.Channel.SaveDeploymentMessage(request);
        }
        
        public SaveDeploymentMessageResponse SaveDeploymentMessage(AuthenticationHeader AuthenticationHeader, SaveDeploymentMessageRequest SaveDeploymentMessageRequest) {
            SaveDeploymentMessageRequest1 inValue = new SaveDeploymentMessageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveDeploymentMessageRequest = SaveDeploymentMessageRequest;
            SaveDeploymentMessageResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).SaveDeploymentMessage(inValue);
            return retVal.SaveDeploymentMessageResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveDeploymentMessageResponse1> TorvozoDeviceConfigurationServiceInterface.SaveDeploymentMessageAsync(SaveDeploymentMessageRequest1 request) {
            return base.Channel.SaveDeploymentMessageAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveDeploymentMessageResponse1> SaveDeploymentMessageAsync(AuthenticationHeader AuthenticationHeader, SaveDeploymentMessageRequest SaveDeploymentMessageRequest) {
            SaveDeploymentMessageRequest1 inValue = new SaveDeploymentMessageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveDeploymentMessageRequest = SaveDeploymentMessageRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).SaveDeploymentMessageAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportInstalledSoftwareFilesResponse1 TorvozoDeviceConfigurationServiceInterface.ReportInstalledSoftwareFiles(ReportInstalledSoftwareFilesRequest1 request) {
            return base.Channel.ReportInstalledSoftwareFiles(request);
        }
        
        public ReportInstalledSoftwareFilesResponse ReportInstalledSoftwareFiles(AuthenticationHeader AuthenticationHeader, ReportInstalledSoftwareFilesRequest ReportInstalledSoftwareFilesRequest) {
            ReportInstalledSoftwareFilesRequest1 inValue = new ReportInstalledSoftwareFilesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReportInstalledSoftwareFilesRequest = ReportInstalledSoftwareFilesRequest;
            ReportInstalledSoftwareFilesResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).ReportInstalledSoftwareFiles(inValue);
            return retVal.ReportInstalledSoftwareFilesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportInstalledSoftwareFilesResponse1> TorvozoDeviceConfigurationServiceInterface.ReportInstalledSoftwareFilesAsync(ReportInstalledSoftwareFilesRequest1 request) {
            return base.Channel.ReportInstalledSoftwareFilesAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReportInstalledSoftwareFilesResponse1> ReportInstalledSoftwareFilesAsync(AuthenticationHeader AuthenticationHeader, ReportInstalledSoftwareFilesRequest ReportInstalledSoftwareFilesRequest) {
            ReportInstalledSoftwareFilesRequest1 inValue = new ReportInstalledSoftwareFilesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReportInstalledSoftwareFilesRequest = ReportInstalledSoftwareFilesRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).ReportInstalledSoftwareFilesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTenantConfigurationResponse1 TorvozoDeviceConfigurationServiceInterface.GetTenantConfiguration(GetTenantConfigurationRequest1 request) {
            return base.Channel.GetTenantConfiguration(request);
        }
        
        public GetTenantConfigurationResponse GetTenantConfiguration(AuthenticationHeader AuthenticationHeader, GetTenantConfigurationRequest GetTenantConfigurationRequest) {
            GetTenantConfigurationRequest1 inValue = new GetTenantConfigurationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTenantConfigurationRequest = GetTenantConfigurationRequest;
            GetTenantConfigurationResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetTenantConfiguration(inValue);
            return retVal.GetTenantConfigurationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTenantConfigurationResponse1> TorvozoDeviceConfigurationServiceInterface.GetTenantConfigurationAsync(GetTenantConfigurationRequest1 request) {
            return base.Channel.GetTenantConfigurationAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTenantConfigurationResponse1> GetTenantConfigurationAsync(AuthenticationHeader AuthenticationHeader, GetTenantConfigurationRequest GetTenantConfigurationRequest) {
            GetTenantConfigurationRequest1 inValue = new GetTenantConfigurationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTenantConfigurationRequest = GetTenantConfigurationRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetTenantConfigurationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTraceConfigResponse1 TorvozoDeviceConfigurationServiceInterface.GetTraceConfig(GetTraceConfigRequest1 request) {
            return base.Channel.GetTraceConfig(request);
        }
        
        public GetTraceConfigResponse GetTraceConfig(AuthenticationHeader AuthenticationHeader, GetTraceConfigRequest GetTraceConfigRequest) {
            GetTraceConfigRequest1 inValue = new GetTraceConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTraceConfigRequest = GetTraceConfigRequest;
            GetTraceConfigResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GetTraceConfig(inValue);
            return retVal.GetTraceConfigResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTraceConfigResponse1> TorvozoDeviceConfigurationServiceInterface.GetTraceConfigAsync(GetTraceConfigRequest1 request) {
            return base.Channel.GetTraceConfigAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTraceConfigResponse1> GetTraceConfigAsync(AuthenticationHeader AuthenticationHeader, GetTraceConfigRequest GetTraceConfigRequest) {
            GetTraceConfigRequest1 inValue = new GetTraceConfigRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTraceConfigRequest = GetTraceConfigRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GetTraceConfigAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenerateMediaServiceAuthorizationResponse1 TorvozoDeviceConfigurationServiceInterface.GenerateMediaServiceAuthorization(GenerateMediaServiceAuthorizationRequest1 request) {
            return base.Channel.GenerateMediaServiceAuthorization(request);
        }
        
        public GenerateMediaServiceAuthorizationResponse GenerateMediaServiceAuthorization(AuthenticationHeader AuthenticationHeader, GenerateMediaServiceAuthorizationRequest GenerateMediaServiceAuthorizationRequest) {
            GenerateMediaServiceAuthorizationRequest1 inValue = new GenerateMediaServiceAuthorizationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GenerateMediaServiceAuthorizationRequest = GenerateMediaServiceAuthorizationRequest;
            GenerateMediaServiceAuthorizationResponse1 retVal = ((TorvozoDeviceConfigurationServiceInterface)(this)).GenerateMediaServiceAuthorization(inValue);
            return retVal.GenerateMediaServiceAuthorizationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GenerateMediaServiceAuthorizationResponse1> TorvozoDeviceConfigurationServiceInterface.GenerateMediaServiceAuthorizationAsync(GenerateMediaServiceAuthorizationRequest1 request) {
            return base.Channel.GenerateMediaServiceAuthorizationAsync(request);
        }
        
        public System.Threading.Tasks.Task<GenerateMediaServiceAuthorizationResponse1> GenerateMediaServiceAuthorizationAsync(AuthenticationHeader AuthenticationHeader, GenerateMediaServiceAuthorizationRequest GenerateMediaServiceAuthorizationRequest) {
            GenerateMediaServiceAuthorizationRequest1 inValue = new GenerateMediaServiceAuthorizationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GenerateMediaServiceAuthorizationRequest = GenerateMediaServiceAuthorizationRequest;
            return ((TorvozoDeviceConfigurationServiceInterface)(this)).GenerateMediaServiceAuthorizationAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        public int Timeout => Convert.ToInt32(InnerChannel.OperationTimeout.TotalMilliseconds);
        
        public string Url => Endpoint.Address.Uri.AbsoluteUri.ToString();
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_DeviceConfigurationServicePort)) {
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
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_DeviceConfigurationServicePort)) {
                return new System.ServiceModel.EndpointAddress("https://dcm.server.com/xss/webservice/device/v23/deviceConfigurationService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return TorvozoDeviceConfigurationServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_DeviceConfigurationServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return TorvozoDeviceConfigurationServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_DeviceConfigurationServicePort);
        }
        
        public enum EndpointConfiguration {
            
            Torvozo_DeviceConfigurationServicePort,
        }
    }
}
