#pragma warning disable 1591

namespace TorvoZo.Oss.ExecutionStatusServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.ExecutionStatusServiceInterface", Namespace="http://www.torvozo.com/dta/status/v1/executionstatusservice", ConfigurationName="TorvoZo.Oss.ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterface")]
    public interface TorvozoExecutionStatusServiceInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/status/v1/executionstatusservice:getExecutionStatusIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.ExecutionStatusServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/status/v1/executionstatusservice:getExecutionStatusIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/status/v1/commonexceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.ExecutionStatusServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/status/v1/executionstatusservice:getExecutionStatusIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/status/v1/commonexceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusResponse1 GetExecutionStatus(TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/status/v1/executionstatusservice:getExecutionStatusIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusResponse1> GetExecutionStatusAsync(TorvoZo.Oss.ExecutionStatusServices.Proxy.GetExecutionStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/status/v1/executionstatusservice:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.ExecutionStatusServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/status/v1/executionstatusservice:getVersionIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/status/v1/commonexceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.ExecutionStatusServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/status/v1/executionstatusservice:getVersionIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/status/v1/commonexceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionResponse1 GetVersion(TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/status/v1/executionstatusservice:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionResponse1> GetVersionAsync(TorvoZo.Oss.ExecutionStatusServices.Proxy.GetVersionRequest1 request);
    }
}
#pragma warning restore 1591
