#pragma warning disable 1591

namespace TorvoZo.Oss.ExecutionStatusServices.Proxy {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class TorvozoExecutionStatusServiceInterfaceClient : System.ServiceModel.ClientBase<TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface>, TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface {
        TorvoZo.Oss.ServiceCommon.ServiceClientInformation _serviceClientInfo;
        
        public TorvozoExecutionStatusServiceInterfaceClient() : 
                base(TorvozoExecutionStatusServiceInterfaceClient.GetDefaultBinding(), TorvozoExecutionStatusServiceInterfaceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.Torvozo_ExecutionStatusServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoExecutionStatusServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
                base(TorvozoExecutionStatusServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoExecutionStatusServiceInterfaceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoExecutionStatusServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TorvozoExecutionStatusServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoExecutionStatusServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TorvozoExecutionStatusServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoExecutionStatusServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public int Timeout { get { return System.Convert.ToInt32(this.InnerChannel.OperationTimeout.TotalMilliseconds); } }

        public string Url { get { return this.Endpoint.Address.Uri.AbsoluteUri.ToString(); } }

        public AuthenticationHeader AuthenticationHeader {
            get;
            set;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusResponse1 TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface.GetExecutionStatus(TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest1 request) {
            return base.Channel.GetExecutionStatus(request);
        }
        
        public TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusResponse GetExecutionStatus(TorvoZo.Oss.ExecutionStatusServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest GetExecutionStatusRequest) {
            TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest1 inValue = new TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetExecutionStatusRequest = GetExecutionStatusRequest;
            TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusResponse1 retVal = ((TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface)(this)).GetExecutionStatus(inValue);
            return retVal.GetExecutionStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusResponse1> TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface.GetExecutionStatusAsync(TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest1 request) {
            return base.Channel.GetExecutionStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusResponse1> GetExecutionStatusAsync(TorvoZo.Oss.ExecutionStatusServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest GetExecutionStatusRequest) {
            TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest1 inValue = new TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetExecutionStatusRequest = GetExecutionStatusRequest;
            return ((TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface)(this)).GetExecutionStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionResponse1 TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface.GetVersion(TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest1 request) {
            return base.Channel.GetVersion(request);
        }
        
        public TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionResponse GetVersion(TorvoZo.Oss.ExecutionStatusServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest GetVersionRequest) {
            TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest1 inValue = new TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionResponse1 retVal = ((TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface)(this)).GetVersion(inValue);
            return retVal.GetVersionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionResponse1> TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface.GetVersionAsync(TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest1 request) {
            return base.Channel.GetVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionResponse1> GetVersionAsync(TorvoZo.Oss.ExecutionStatusServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest GetVersionRequest) {
            TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest1 inValue = new TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface)(this)).GetVersionAsync(inValue);
        }

        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }

        public TorvoZo.Oss.ServiceCommon.ServiceClientInformation ServiceClientInfo { 
            get {
                return this._serviceClientInfo;
            }
            set {
                this._serviceClientInfo = value;
                this.Endpoint.EndpointBehaviors.Remove(typeof(TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior));
                this.Endpoint.EndpointBehaviors.Add(new TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior(this._serviceClientInfo));
            }
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_ExecutionStatusServicePort)) {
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
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_ExecutionStatusServicePort)) {
                return new System.ServiceModel.EndpointAddress("https://dummy.url/");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return TorvozoExecutionStatusServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_ExecutionStatusServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return TorvozoExecutionStatusServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_ExecutionStatusServicePort);
        }
        
        public enum EndpointConfiguration {
            
            Torvozo_ExecutionStatusServicePort,
        }
    }
}
#pragma warning restore 1591
