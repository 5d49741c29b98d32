// Written new: the generated client of the sales message service was missing; written in the generated
// style of the other service clients (e.g. 062 TorvozoSalesConfigurationServiceInterfaceClient), with the
// members its callers use.
#pragma warning disable 1591

namespace TorvoZo.Oss.SalesMessageServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TorvozoSalesMessageServiceInterfaceClient : System.ServiceModel.ClientBase<TorvozoSalesMessageServiceInterface>, TorvozoSalesMessageServiceInterface {
        
        public TorvozoSalesMessageServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse1 TorvozoSalesMessageServiceInterface.GetVersion(GetVersionRequest1 request) {
            return base.Channel.GetVersion(request);
        }
        
        public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoSalesMessageServiceInterface)(this)).GetVersion(inValue).GetVersionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVersionResponse1> TorvozoSalesMessageServiceInterface.GetVersionAsync(GetVersionRequest1 request) {
            return base.Channel.GetVersionAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNotificationsResponse TorvozoSalesMessageServiceInterface.GetNotifications(GetNotificationsRequest1 request) {
            return base.Channel.GetNotifications(request);
        }
        
        public Notification[] GetNotifications(AuthenticationHeader AuthenticationHeader, GetNotificationsRequest GetNotificationsRequest) {
            GetNotificationsRequest1 inValue = new GetNotificationsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetNotificationsRequest = GetNotificationsRequest;
            return ((TorvozoSalesMessageServiceInterface)(this)).GetNotifications(inValue).GetNotificationsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNotificationsResponse> TorvozoSalesMessageServiceInterface.GetNotificationsAsync(GetNotificationsRequest1 request) {
            return base.Channel.GetNotificationsAsync(request);
        }
        
        /// <summary>The WCF service URL, i.e. http://server:port/path</summary>
        public string Url {
          get {
            return Endpoint.Address.Uri.AbsoluteUri.ToString();
          }
        }
        
        public AuthenticationHeader AuthenticationHeader { get; set; }
    }
}
#pragma warning restore 1591
