namespace TorvoZo.Oss.IndicatorServices.Proxy {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.IndicatorServiceInterface", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs", ConfigurationName="TorvoZo.Oss.IndicatorServices.Proxy.TorvozoIndicatorServiceInterface")]
    public interface TorvozoIndicatorServiceInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVersionResponse GetVersion(GetVersion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<GetVersionResponse> GetVersionAsync(GetVersion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicatorTypes", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicatorTypes", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicatorTypes", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetIndicatorTypesResponse GetIndicatorTypes(GetIndicatorTypes request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicatorTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIndicatorTypesResponse> GetIndicatorTypesAsync(GetIndicatorTypes request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicatorTriggers", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicatorTriggers", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicatorTriggers", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetIndicatorTriggersResponse GetIndicatorTriggers(GetIndicatorTriggers request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicatorTriggers", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIndicatorTriggersResponse> GetIndicatorTriggersAsync(GetIndicatorTriggers request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/SaveIndicators", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/SaveIndicators", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/SaveIndicators", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveIndicatorsResponse SaveIndicators(SaveIndicators request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/SaveIndicators", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveIndicatorsResponse> SaveIndicatorsAsync(SaveIndicators request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicators", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicators", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicators", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetIndicatorsResponse GetIndicators(GetIndicators request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/GetIndicators", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIndicatorsResponse> GetIndicatorsAsync(GetIndicators request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/UpdateIndicatorCounts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/UpdateIndicatorCounts", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/UpdateIndicatorCounts", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateIndicatorCountsResponse UpdateIndicatorCounts(UpdateIndicatorCounts request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/sc/indicators/v1/indicatorWs/UpdateIndicatorCounts", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateIndicatorCountsResponse> UpdateIndicatorCountsAsync(UpdateIndicatorCounts request);
    }
}
