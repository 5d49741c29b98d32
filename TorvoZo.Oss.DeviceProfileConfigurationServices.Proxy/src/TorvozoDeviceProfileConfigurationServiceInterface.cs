namespace TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy {
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [ServiceContractAttribute(Name="Torvozo.DeviceProfileConfigurationServiceInterface", Namespace="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigws", ConfigurationName="TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterface")]
    public interface TorvozoDeviceProfileConfigurationServiceInterface {
        
        [OperationContractAttribute(Action="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigws:getVersionIn", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(Profile))]
        TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionResponse1 GetVersion(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest1 request);
        
        [OperationContractAttribute(Action="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigws:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionResponse1> GetVersionAsync(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetVersionRequest1 request);
        
        [OperationContractAttribute(Action="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigws:getProfilesForDeviceIn", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(Profile))]
        TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceResponse GetProfilesForDevice(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest1 request);
        
        [OperationContractAttribute(Action="http://www.torvozo.example/dcm/profile/v28/deviceprofileconfigws:getProfilesForDeviceIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceResponse> GetProfilesForDeviceAsync(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.GetProfilesForDeviceRequest1 request);
    }
}
