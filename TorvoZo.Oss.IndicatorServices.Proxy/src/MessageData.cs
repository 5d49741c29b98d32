#pragma warning disable 1591

namespace TorvoZo.Oss.IndicatorServices.Proxy
{
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIndicators", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class GetIndicators
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/soapheader")]
        public TorvoZo.Oss.IndicatorServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        public TorvoZo.Oss.IndicatorServices.Proxy.IndicatorSearchCriteria SearchCriteria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=1)]
        public TorvoZo.Oss.IndicatorServices.Proxy.PagingRequest PagingRequest;
        
        public GetIndicators()
        {
        }
        
        public GetIndicators(TorvoZo.Oss.IndicatorServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.IndicatorServices.Proxy.IndicatorSearchCriteria SearchCriteria, TorvoZo.Oss.IndicatorServices.Proxy.PagingRequest PagingRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SearchCriteria = SearchCriteria;
            this.PagingRequest = PagingRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIndicatorsResponse", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class GetIndicatorsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        public TorvoZo.Oss.IndicatorServices.Proxy.IndicatorSearchResult IndicatorSearchResult;
        
        public GetIndicatorsResponse()
        {
        }
        
        public GetIndicatorsResponse(TorvoZo.Oss.IndicatorServices.Proxy.IndicatorSearchResult IndicatorSearchResult)
        {
            this.IndicatorSearchResult = IndicatorSearchResult;
        }
    }
}
#pragma warning restore 1591
