namespace TorvoZo.Oss.DeviceConfigurationServices.Proxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.DeviceConfigurationServiceInterface", Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigws", ConfigurationName="TorvoZo.Oss.DeviceConfigurationServices.Proxy.TorvozoDeviceConfigurationServiceInterf" +
        "ace")]
    public interface TorvozoDeviceConfigurationServiceInterface {
        
        // CODEGEN: 操作 'getVersion' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetVersionResponse1 GetVersion(GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request);
        
        // CODEGEN: 操作 'getDeviceByDeviceId' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceByDeviceIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceByDeviceIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceByDeviceIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetDeviceByDeviceIdResponse1 GetDeviceByDeviceId(GetDeviceByDeviceIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceByDeviceIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDeviceByDeviceIdResponse1> GetDeviceByDeviceIdAsync(GetDeviceByDeviceIdRequest1 request);
        
        // CODEGEN: 操作 'getPointOfSaleByDeviceId' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getPointOfSaleByDeviceIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getPointOfSaleByDeviceIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getPointOfSaleByDeviceIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetPointOfSaleByDeviceIdResponse1 GetPointOfSaleByDeviceId(GetPointOfSaleByDeviceIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getPointOfSaleByDeviceIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPointOfSaleByDeviceIdResponse1> GetPointOfSaleByDeviceIdAsync(GetPointOfSaleByDeviceIdRequest1 request);
        
        // CODEGEN: 操作 'getPointOfAccessByDeviceId' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getPointOfAccessByDeviceIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getPointOfAccessByDeviceIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getPointOfAccessByDeviceIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetPointOfAccessByDeviceIdResponse1 GetPointOfAccessByDeviceId(GetPointOfAccessByDeviceIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getPointOfAccessByDeviceIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPointOfAccessByDeviceIdResponse1> GetPointOfAccessByDeviceIdAsync(GetPointOfAccessByDeviceIdRequest1 request);
        
        // CODEGEN: 操作 'getConcentratorByDeviceId' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getConcentratorByDeviceIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getConcentratorByDeviceIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getConcentratorByDeviceIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetConcentratorByDeviceIdResponse1 GetConcentratorByDeviceId(GetConcentratorByDeviceIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getConcentratorByDeviceIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetConcentratorByDeviceIdResponse1> GetConcentratorByDeviceIdAsync(GetConcentratorByDeviceIdRequest1 request);
        
        // CODEGEN: 操作 'getSimpleManagedDeviceByDeviceId' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getSimpleManagedDeviceByDeviceIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getSimpleManagedDeviceByDeviceIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getSimpleManagedDeviceByDeviceIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetSimpleManagedDeviceByDeviceIdResponse1 GetSimpleManagedDeviceByDeviceId(GetSimpleManagedDeviceByDeviceIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getSimpleManagedDeviceByDeviceIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSimpleManagedDeviceByDeviceIdResponse1> GetSimpleManagedDeviceByDeviceIdAsync(GetSimpleManagedDeviceByDeviceIdRequest1 request);
        
        // CODEGEN: 操作 'getDeviceConnectionData' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceConnectionDataIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceConnectionDataIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceConnectionDataIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetDeviceConnectionDataResponse1 GetDeviceConnectionData(GetDeviceConnectionDataRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceConnectionDataIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDeviceConnectionDataResponse1> GetDeviceConnectionDataAsync(GetDeviceConnectionDataRequest1 request);
        
        // CODEGEN: 操作 'getDeviceSoftware' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceSoftwareIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceSoftwareIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceSoftwareIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetDeviceSoftwareResponse1 GetDeviceSoftware(GetDeviceSoftwareRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getDeviceSoftwareIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDeviceSoftwareResponse1> GetDeviceSoftwareAsync(GetDeviceSoftwareRequest1 request);
        
        // CODEGEN: 操作 'saveDeploymentMessage' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:saveDeploymentMessageIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:saveDeploymentMessageIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:saveDeploymentMessageIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        SaveDeploymentMessageResponse1 SaveDeploymentMessage(SaveDeploymentMessageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:saveDeploymentMessageIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveDeploymentMessageResponse1> SaveDeploymentMessageAsync(SaveDeploymentMessageRequest1 request);
        
        // CODEGEN: 操作 'reportInstalledSoftwareFiles' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:reportInstalledSoftwareFilesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:reportInstalledSoftwareFilesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:reportInstalledSoftwareFilesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        ReportInstalledSoftwareFilesResponse1 ReportInstalledSoftwareFiles(ReportInstalledSoftwareFilesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:reportInstalledSoftwareFilesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportInstalledSoftwareFilesResponse1> ReportInstalledSoftwareFilesAsync(ReportInstalledSoftwareFilesRequest1 request);
        
        // CODEGEN: 操作 'getTenantConfiguration' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getTenantConfigurationIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getTenantConfigurationIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getTenantConfigurationIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetTenantConfigurationResponse1 GetTenantConfiguration(GetTenantConfigurationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getTenantConfigurationIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTenantConfigurationResponse1> GetTenantConfigurationAsync(GetTenantConfigurationRequest1 request);
        
        // CODEGEN: 操作 'getTraceConfig' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getTraceConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getTraceConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getTraceConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GetTraceConfigResponse1 GetTraceConfig(GetTraceConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:getTraceConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTraceConfigResponse1> GetTraceConfigAsync(GetTraceConfigRequest1 request);
        
        // CODEGEN: 操作 'generateMediaServiceAuthorization' 的可选消息 (requestNamespace=http://www.torvozo.com/dcm/device/v23/deviceconfigws) 阻止生成包装器。返回类型不是包装类型。
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:generateMediaServiceAuthorizationIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:generateMediaServiceAuthorizationIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.DeviceConfigurationServices.Proxy.ExceptionInfo), Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:generateMediaServiceAuthorizationIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HardwarePrint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Device))]
        GenerateMediaServiceAuthorizationResponse1 GenerateMediaServiceAuthorization(GenerateMediaServiceAuthorizationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/device/v23/deviceconfigws:generateMediaServiceAuthorizationIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GenerateMediaServiceAuthorizationResponse1> GenerateMediaServiceAuthorizationAsync(GenerateMediaServiceAuthorizationRequest1 request);
    }
}
