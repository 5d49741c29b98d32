namespace TorvoZo.Oss.IndicatorServices.Proxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateIndicatorCountsResponse", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class UpdateIndicatorCountsResponse {
        
        /// <remarks/>
        public UpdateIndicatorCountsResponse() {
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TorvozoIndicatorServiceInterfaceClient : System.ServiceModel.ClientBase<TorvozoIndicatorServiceInterface>, TorvozoIndicatorServiceInterface {
        
        private TorvoZo.Oss.ServiceCommon.ServiceClientInformation _serviceClientInfo;
        
        /// <remarks/>
        public TorvozoIndicatorServiceInterfaceClient() : 
                base(TorvozoIndicatorServiceInterfaceClient.GetDefaultBinding(), TorvozoIndicatorServiceInterfaceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.Torvozo_IndicatorServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        /// <remarks/>
        public TorvozoIndicatorServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
                base(TorvozoIndicatorServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoIndicatorServiceInterfaceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        /// <remarks/>
        public TorvozoIndicatorServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TorvozoIndicatorServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <remarks/>
        public TorvozoIndicatorServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TorvozoIndicatorServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <remarks/>
        public TorvozoIndicatorServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse TorvozoIndicatorServiceInterface.GetVersion(GetVersion request) {
            return base.Channel.GetVersion(request);
        }
        
        /// <remarks/>
        public SystemVersion GetVersion(AuthenticationHeader AuthenticationHeader) {
            GetVersion inValue = new GetVersion();
            inValue.AuthenticationHeader = AuthenticationHeader;
            GetVersionResponse retVal = ((TorvozoIndicatorServiceInterface)(this)).GetVersion(inValue);
            return retVal.SystemVersion;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVersionResponse> TorvozoIndicatorServiceInterface.GetVersionAsync(GetVersion request) {
            return base.Channel.GetVersionAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<GetVersionResponse> GetVersionAsync(AuthenticationHeader AuthenticationHeader) {
            GetVersion inValue = new GetVersion();
            inValue.AuthenticationHeader = AuthenticationHeader;
            return ((TorvozoIndicatorServiceInterface)(this)).GetVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIndicatorTypesResponse TorvozoIndicatorServiceInterface.GetIndicatorTypes(GetIndicatorTypes request) {
            return base.Channel.GetIndicatorTypes(request);
        }
        
        /// <remarks/>
        public IndicatorTypeSearchResult GetIndicatorTypes(AuthenticationHeader AuthenticationHeader, IndicatorTypeSearchCriteria SearchCriteria, PagingRequest PagingRequest) {
            GetIndicatorTypes inValue = new GetIndicatorTypes();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchCriteria = SearchCriteria;
            inValue.PagingRequest = PagingRequest;
            GetIndicatorTypesResponse retVal = ((TorvozoIndicatorServiceInterface)(this)).GetIndicatorTypes(inValue);
            return retVal.IndicatorTypeSearchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIndicatorTypesResponse> TorvozoIndicatorServiceInterface.GetIndicatorTypesAsync(GetIndicatorTypes request) {
            return base.Channel.GetIndicatorTypesAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<GetIndicatorTypesResponse> GetIndicatorTypesAsync(AuthenticationHeader AuthenticationHeader, IndicatorTypeSearchCriteria SearchCriteria, PagingRequest PagingRequest) {
            GetIndicatorTypes inValue = new GetIndicatorTypes();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchCriteria = SearchCriteria;
            inValue.PagingRequest = PagingRequest;
            return ((TorvozoIndicatorServiceInterface)(this)).GetIndicatorTypesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIndicatorTriggersResponse TorvozoIndicatorServiceInterface.GetIndicatorTriggers(GetIndicatorTriggers request) {
            return base.Channel.GetIndicatorTriggers(request);
        }
        
        /// <remarks/>
        public IndicatorTriggerSearchResult GetIndicatorTriggers(AuthenticationHeader AuthenticationHeader, IndicatorTriggerSearchCriteria SearchCriteria, PagingRequest PagingRequest) {
            GetIndicatorTriggers inValue = new GetIndicatorTriggers();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchCriteria = SearchCriteria;
            inValue.PagingRequest = PagingRequest;
            GetIndicatorTriggersResponse retVal = ((TorvozoIndicatorServiceInterface)(this)).GetIndicatorTriggers(inValue);
            return retVal.IndicatorTriggerSearchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIndicatorTriggersResponse> TorvozoIndicatorServiceInterface.GetIndicatorTriggersAsync(GetIndicatorTriggers request) {
            return base.Channel.GetIndicatorTriggersAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<GetIndicatorTriggersResponse> GetIndicatorTriggersAsync(AuthenticationHeader AuthenticationHeader, IndicatorTriggerSearchCriteria SearchCriteria, PagingRequest PagingRequest) {
            GetIndicatorTriggers inValue = new GetIndicatorTriggers();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchCriteria = SearchCriteria;
            inValue.PagingRequest = PagingRequest;
            return ((TorvozoIndicatorServiceInterface)(this)).GetIndicatorTriggersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveIndicatorsResponse TorvozoIndicatorServiceInterface.SaveIndicators(SaveIndicators request) {
            return base.Channel.SaveIndicators(request);
        }
        
        /// <remarks/>
        public string[] SaveIndicators(AuthenticationHeader AuthenticationHeader, Indicator[] Indicators) {
            SaveIndicators inValue = new SaveIndicators();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.Indicators = Indicators;
            SaveIndicatorsResponse retVal = ((TorvozoIndicatorServiceInterface)(this)).SaveIndicators(inValue);
            return retVal.IndicatorIds;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveIndicatorsResponse> TorvozoIndicatorServiceInterface.SaveIndicatorsAsync(SaveIndicators request) {
            return base.Channel.SaveIndicatorsAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<SaveIndicatorsResponse> SaveIndicatorsAsync(AuthenticationHeader AuthenticationHeader, Indicator[] Indicators) {
            SaveIndicators inValue = new SaveIndicators();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.Indicators = Indicators;
            return ((TorvozoIndicatorServiceInterface)(this)).SaveIndicatorsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIndicatorsResponse TorvozoIndicatorServiceInterface.GetIndicators(GetIndicators request) {
            return base.Channel.GetIndicators(request);
        }
        
        /// <remarks/>
        public IndicatorSearchResult GetIndicators(AuthenticationHeader AuthenticationHeader, IndicatorSearchCriteria SearchCriteria, PagingRequest PagingRequest) {
            GetIndicators inValue = new GetIndicators();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchCriteria = SearchCriteria;
            inValue.PagingRequest = PagingRequest;
            GetIndicatorsResponse retVal = ((TorvozoIndicatorServiceInterface)(this)).GetIndicators(inValue);
            return retVal.IndicatorSearchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIndicatorsResponse> TorvozoIndicatorServiceInterface.GetIndicatorsAsync(GetIndicators request) {
            return base.Channel.GetIndicatorsAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<GetIndicatorsResponse> GetIndicatorsAsync(AuthenticationHeader AuthenticationHeader, IndicatorSearchCriteria SearchCriteria, PagingRequest PagingRequest) {
            GetIndicators inValue = new GetIndicators();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchCriteria = SearchCriteria;
            inValue.PagingRequest = PagingRequest;
            return ((TorvozoIndicatorServiceInterface)(this)).GetIndicatorsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateIndicatorCountsResponse TorvozoIndicatorServiceInterface.UpdateIndicatorCounts(UpdateIndicatorCounts request) {
            return base.Channel.UpdateIndicatorCounts(request);
        }
        
        /// <remarks/>
        public void UpdateIndicatorCounts(AuthenticationHeader AuthenticationHeader, IndicatorCountItem[] Items) {
            UpdateIndicatorCounts inValue = new UpdateIndicatorCounts();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.Items = Items;
            UpdateIndicatorCountsResponse retVal = ((TorvozoIndicatorServiceInterface)(this)).UpdateIndicatorCounts(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateIndicatorCountsResponse> TorvozoIndicatorServiceInterface.UpdateIndicatorCountsAsync(UpdateIndicatorCounts request) {
            return base.Channel.UpdateIndicatorCountsAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<UpdateIndicatorCountsResponse> UpdateIndicatorCountsAsync(AuthenticationHeader AuthenticationHeader, IndicatorCountItem[] Items) {
            UpdateIndicatorCounts inValue = new UpdateIndicatorCounts();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.Items = Items;
            return ((TorvozoIndicatorServiceInterface)(this)).UpdateIndicatorCountsAsync(inValue);
        }
        
        /// <remarks/>
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        /// <remarks/>
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_IndicatorServicePort)) {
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
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_IndicatorServicePort)) {
                return new System.ServiceModel.EndpointAddress("https://dummy.url/dta/webservice/sc/indicators/v1/services/DTAIndicatorServicePort");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return TorvozoIndicatorServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_IndicatorServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return TorvozoIndicatorServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_IndicatorServicePort);
        }
        
        /// <remarks/>
        public int Timeout {
            get {
                return System.Convert.ToInt32(base.InnerChannel.OperationTimeout.TotalMilliseconds);
            }
        }

        /// <remarks/>
        public string Url {
            get {
                return base.Endpoint.Address.Uri.AbsoluteUri.ToString();
            }
        }

        /// <remarks/>
        public AuthenticationHeader AuthenticationHeader { get; set; }
        
        public TorvoZo.Oss.ServiceCommon.ServiceClientInformation ServiceClientInfo {
            get {
                return _serviceClientInfo;
            }
            set {
                _serviceClientInfo = value;
                base.Endpoint.EndpointBehaviors.Remove(typeof(TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior));
                base.Endpoint.EndpointBehaviors.Add(new TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior(_serviceClientInfo));
            }
        }
        
        /// <remarks/>
        public enum EndpointConfiguration {
            
            /// <remarks/>
            Torvozo_IndicatorServicePort,
        }
    }
}
