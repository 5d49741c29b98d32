namespace TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Threading.Tasks;
    using System.ServiceModel.Channels;
    
    
    [XmlType(Namespace="http://www.torvozo.example/dcm/profile/v28/deviceprofile")]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    public class ProfileHeader : Profile {
    }
    
    [XmlType(Namespace="http://www.torvozo.example/dcm/common/v24/soapheader")]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    public class AuthenticationHeader {
        
        private string clientNameField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string workingClientNameField;
        
        private string partnerSystemField;
        
        [XmlElement(Order=0)]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        [XmlElement(Order=1)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [XmlElement(Order=2)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [XmlElement(Order=3)]
        public string WorkingClientName {
            get {
                return this.workingClientNameField;
            }
            set {
                this.workingClientNameField = value;
            }
        }
        
        [XmlElement(Order=4)]
        public string PartnerSystem {
            get {
                return this.partnerSystemField;
            }
            set {
                this.partnerSystemField = value;
            }
        }
        
        public AuthenticationHeader() {
        }
        
        public AuthenticationHeader(string clientName, string workingClientName, string userName, string password, string partnerSystem) {
            this.ClientName = clientName;
            this.WorkingClientName = workingClientName;
            this.UserName = userName;
            this.Password = password;
            this.PartnerSystem = partnerSystem;
        }
    }
    
    [XmlType(AnonymousType=true, Namespace="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigmsg")]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    public class GetVersionRequest {
    }
    
    [XmlType(AnonymousType=true, Namespace="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigmsg")]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    public class GetVersionResponse {
        
        private string systemNameField;
        
        private string serviceNameField;
        
        private string majorVersionField;
        
        private string minorVersionField;
        
        private string microVersionField;
        
        private System.DateTime systemDateField;
        
        [XmlElement(Order=0)]
        public string SystemName {
            get {
                return this.systemNameField;
            }
            set {
                this.systemNameField = value;
            }
        }
        
        [XmlElement(Order=1)]
        public string ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        [XmlElement(Order=2)]
        public string MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        [XmlElement(Order=3)]
        public string MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        [XmlElement(Order=4)]
        public string MicroVersion {
            get {
                return this.microVersionField;
            }
            set {
                this.microVersionField = value;
            }
        }
        
        [XmlElement(Order=5)]
        public System.DateTime SystemDate {
            get {
                return this.systemDateField;
            }
            set {
                this.systemDateField = value;
            }
        }
    }
    
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class GetVersionRequest1 {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.example/dcm/common/v24/soapheader")]
        public TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigmsg", Order=0)]
        public TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest GetVersionRequest;
        
        public GetVersionRequest1() {
        }
        
        public GetVersionRequest1(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest GetVersionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVersionRequest = GetVersionRequest;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class GetVersionResponse1 {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigmsg", Order=0)]
        public TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionResponse GetVersionResponse;
        
        public GetVersionResponse1() {
        }
        
        public GetVersionResponse1(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionResponse GetVersionResponse) {
            this.GetVersionResponse = GetVersionResponse;
        }
    }
    
    [XmlType(AnonymousType=true, Namespace="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigmsg")]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    public class GetProfilesForDeviceRequest {
        
        private string deviceIdField;
        
        private string[] profileTypesField;
        
        [XmlElement(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
        
        [XmlElement("ProfileTypes", Order=1)]
        public string[] ProfileTypes {
            get {
                return this.profileTypesField;
            }
            set {
                this.profileTypesField = value;
            }
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class GetProfilesForDeviceRequest1 {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.example/dcm/common/v24/soapheader")]
        public TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigmsg", Order=0)]
        public TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest GetProfilesForDeviceRequest;
        
        public GetProfilesForDeviceRequest1() {
        }
        
        public GetProfilesForDeviceRequest1(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest GetProfilesForDeviceRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetProfilesForDeviceRequest = GetProfilesForDeviceRequest;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class GetProfilesForDeviceResponse {
        
        [MessageBodyMemberAttribute(Name="GetProfilesForDeviceResponse", Namespace="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigmsg", Order=0)]
        [XmlArrayItem("Profiles", IsNullable=false)]
        public TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.Profile[] GetProfilesForDeviceResponse1;
        
        public GetProfilesForDeviceResponse() {
        }
        
        public GetProfilesForDeviceResponse(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.Profile[] GetProfilesForDeviceResponse1) {
            this.GetProfilesForDeviceResponse1 = GetProfilesForDeviceResponse1;
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    public class TorvozoDeviceProfileConfigurationServiceInterfaceClient : System.ServiceModel.ClientBase<TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface>, TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface {
        
        public TorvozoDeviceProfileConfigurationServiceInterfaceClient() : 
                base(TorvozoDeviceProfileConfigurationServiceInterfaceClient.GetDefaultBinding(), TorvozoDeviceProfileConfigurationServiceInterfaceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.Torvozo_DeviceProfileConfigurationServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoDeviceProfileConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
                base(TorvozoDeviceProfileConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoDeviceProfileConfigurationServiceInterfaceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoDeviceProfileConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TorvozoDeviceProfileConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoDeviceProfileConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TorvozoDeviceProfileConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoDeviceProfileConfigurationServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AuthenticationHeader AuthenticationHeader { get; set; }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionResponse1 TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface.GetVersion(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest1 request) {
            return base.Channel.GetVersion(request);
        }
        
        public TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionResponse GetVersion(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest GetVersionRequest) {
            TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest1 inValue = new TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionResponse1 retVal = ((TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface)(this)).GetVersion(inValue);
            return retVal.GetVersionResponse;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionResponse1> TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface.GetVersionAsync(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest1 request) {
            return base.Channel.GetVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionResponse1> GetVersionAsync(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest GetVersionRequest) {
            TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest1 inValue = new TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface)(this)).GetVersionAsync(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceResponse TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface.GetProfilesForDevice(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest1 request) {
            return base.Channel.GetProfilesForDevice(request);
        }
        
        public TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.Profile[] GetProfilesForDevice(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest GetProfilesForDeviceRequest) {
            TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest1 inValue = new TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProfilesForDeviceRequest = GetProfilesForDeviceRequest;
            TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceResponse retVal = ((TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface)(this)).GetProfilesForDevice(inValue);
            return retVal.GetProfilesForDeviceResponse1;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceResponse> TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface.GetProfilesForDeviceAsync(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest1 request) {
            return base.Channel.GetProfilesForDeviceAsync(request);
        }
        
        public System.Threading.Tasks.Task<TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceResponse> GetProfilesForDeviceAsync(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest GetProfilesForDeviceRequest) {
            TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest1 inValue = new TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProfilesForDeviceRequest = GetProfilesForDeviceRequest;
            return ((TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface)(this)).GetProfilesForDeviceAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_DeviceProfileConfigurationServicePort)) {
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
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_DeviceProfileConfigurationServicePort)) {
                return new System.ServiceModel.EndpointAddress("https://dcm.server.com/xss/webservice/profile/v28/deviceProfileConfigurationService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return TorvozoDeviceProfileConfigurationServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_DeviceProfileConfigurationServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return TorvozoDeviceProfileConfigurationServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_DeviceProfileConfigurationServicePort);
        }
        
        public enum EndpointConfiguration {
            
            Torvozo_DeviceProfileConfigurationServicePort,
        }
        
        /// <summary> Gets the timeout value (in millisec). </summary>
        public int Timeout {
            get {
                return Convert.ToInt32(this.InnerChannel.OperationTimeout.TotalMilliseconds);
            }
        }
        
        /// <summary> Gets the URL. </summary>
        /// <value>The URL.</value>
        public string Url {
            get {
                return this.Endpoint.Address.Uri.AbsoluteUri.ToString();
            }
        }
    }
}
namespace TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy {
    using System;
    
    
    /// <summary>
    /// helper class to map between OSS and DCM enums
    /// </summary>
    internal sealed class PrimeCardTicketProductionEnumHelper {
        
        public PrimeCardTicketProductionEnumHelper() {
        }
        
        internal static TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardTicketProductionType Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.PrimeCardTicketProduction productionType) {
            TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardTicketProductionType returnEnum = TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardTicketProductionType.PresentedCard;
            switch (productionType)
            {
                case PrimeCardTicketProduction.PRESENTED_CARD:
                    returnEnum = TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardTicketProductionType.PresentedCard;
                    break;
                case PrimeCardTicketProduction.TICKETS:
                    returnEnum = TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardTicketProductionType.Tickets;
                    break;
                case PrimeCardTicketProduction.PRESENTED_CARD_TICKETS:
                    returnEnum = TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardTicketProductionType.PresentedCardOrTickets;
                    break;
                default:
                    returnEnum = TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardTicketProductionType.PresentedCard;
                    break;
            }
            return returnEnum;
        }
    }
}
