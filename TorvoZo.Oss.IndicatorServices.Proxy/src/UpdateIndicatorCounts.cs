namespace TorvoZo.Oss.IndicatorServices.Proxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateIndicatorCounts", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class UpdateIndicatorCounts {
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/soapheader")]
        public TorvoZo.Oss.IndicatorServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Items")]
        public TorvoZo.Oss.IndicatorServices.Proxy.IndicatorCountItem[] Items;
        
        /// <remarks/>
        public UpdateIndicatorCounts() {
        }
        
        /// <remarks/>
        public UpdateIndicatorCounts(TorvoZo.Oss.IndicatorServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.IndicatorServices.Proxy.IndicatorCountItem[] Items) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.Items = Items;
        }
    }
}
