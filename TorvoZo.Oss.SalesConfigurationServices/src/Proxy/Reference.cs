namespace TorvoZo.Oss.SalesConfigurationServices.Proxy
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/commondata")]
    public enum ImageTypeEnum {
        
        /// <remarks/>
        Jpeg,
        
        /// <remarks/>
        Bitmap,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public enum NamedClientTypeEnum {
        
        /// <remarks/>
        Organization,
        
        /// <remarks/>
        Contractor,

        /// <remarks/>
        SalesChannel,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public enum ShiftTypeEnum {
        
        /// <remarks/>
        UserShift,
        
        /// <remarks/>
        PointOfSaleShift,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.ServiceModel.ServiceContractAttribute(Name="Torvozo.SalesConfigurationServiceInterface", Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgws", ConfigurationName="TorvoZo.Oss.SalesConfigurationServices.Proxy.TorvozoSalesConfigurationServiceInterface")]
    public interface TorvozoSalesConfigurationServiceInterface
    {
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/salescfg/v1/salescfgws:getVersionIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/salescfg/v1/salescfgws:getVersionIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/salescfg/v1/salescfgws:getVersionIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetVersionResponse1 GetVersion(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetVersionRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/salescfg/v1/salescfgws:getVersionIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetVersionResponse1> GetVersionAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetVersionRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleConfigurationI" +
            "n", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleConfigurationI" +
            "n", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleConfigurationI" +
            "n", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleConfigurationResponse1 GetPointOfSaleConfiguration(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleConfigurationRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleConfigurationI" +
            "n", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleConfigurationResponse1> GetPointOfSaleConfigurationAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleConfigurationRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleConfigurationE" +
            "xtendedIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleConfigurationE" +
            "xtendedIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleConfigurationE" +
            "xtendedIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleConfigurationExtendedResponse1 GetPointOfSaleConfigurationExtended(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleConfigurationExtendedRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleConfigurationE" +
            "xtendedIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleConfigurationExtendedResponse1> GetPointOfSaleConfigurationExtendedAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleConfigurationExtendedRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelConfiguratio" +
            "nIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelConfiguratio" +
            "nIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelConfiguratio" +
            "nIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelConfigurationResponse1 GetSalesChannelConfiguration(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelConfigurationRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelConfiguratio" +
            "nIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelConfigurationResponse1> GetSalesChannelConfigurationAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelConfigurationRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:saveSalesChannelProperties" +
            "In", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:saveSalesChannelProperties" +
            "In", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:saveSalesChannelProperties" +
            "In", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.SaveSalesChannelPropertiesResponse1 SaveSalesChannelProperties(TorvoZo.Oss.SalesConfigurationServices.Proxy.SaveSalesChannelPropertiesRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:saveSalesChannelProperties" +
            "In", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.SaveSalesChannelPropertiesResponse1> SaveSalesChannelPropertiesAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.SaveSalesChannelPropertiesRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:savePointOfSaleProperties" +
            "In", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:savePointOfSaleProperties" +
            "In", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:savePointOfSaleProperties" +
            "In", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.SavePointOfSalePropertiesResponse1 SavePointOfSaleProperties(TorvoZo.Oss.SalesConfigurationServices.Proxy.SavePointOfSalePropertiesRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:savePointOfSaleProperties" +
            "In", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.SavePointOfSalePropertiesResponse1> SavePointOfSalePropertiesAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.SavePointOfSalePropertiesRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getUsersIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getUsersIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getUsersIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetUsersResponse GetUsers(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetUsersRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getUsersIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetUsersResponse> GetUsersAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetUsersRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getUserIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getUserIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getUserIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetUserResponse1 GetUser(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetUserRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getUserIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetUserResponse1> GetUserAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetUserRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getVisibleUsersIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getVisibleUsersIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getVisibleUsersIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetVisibleUsersResponse GetVisibleUsers(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetVisibleUsersRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getVisibleUsersIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetVisibleUsersResponse> GetVisibleUsersAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetVisibleUsersRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getCatalogIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getCatalogIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getCatalogIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetCatalogResponse1 GetCatalog(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetCatalogRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getCatalogIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetCatalogResponse1> GetCatalogAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetCatalogRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelsIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelsResponse GetSalesChannels(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelsRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelsIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelsResponse> GetSalesChannelsAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelsRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelResponse1 GetSalesChannel(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getSalesChannelIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelResponse1> GetSalesChannelAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetSalesChannelRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSalesIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSalesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSalesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSalesResponse GetPointOfSales(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSalesRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSalesIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSalesResponse> GetPointOfSalesAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSalesRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleResponse1 GetPointOfSale(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPointOfSaleIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleResponse1> GetPointOfSaleAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPointOfSaleRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorsIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorsResponse GetContractors(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorsRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorsIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorsResponse> GetContractorsAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorsRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorPricingSetting" +
            "In", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorPricingSetting" +
            "In", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorPricingSetting" +
            "In", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorPricingSettingResponse1 GetContractorPricingSetting(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorPricingSettingRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorPricingSetting" +
            "In", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorPricingSettingResponse1> GetContractorPricingSettingAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorPricingSettingRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorPropertiesIn" +
            "", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorPropertiesIn" +
            "", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorPropertiesIn" +
            "", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorPropertiesResponse GetContractorProperties(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorPropertiesRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getContractorPropertiesIn" +
            "", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorPropertiesResponse> GetContractorPropertiesAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetContractorPropertiesRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getOrganizationsIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getOrganizationsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getOrganizationsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetOrganizationsResponse GetOrganizations(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetOrganizationsRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getOrganizationsIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetOrganizationsResponse> GetOrganizationsAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetOrganizationsRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getOrganizationByShortNa" +
            "meIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getOrganizationByShortNa" +
            "meIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getOrganizationByShortNa" +
            "meIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetOrganizationByShortNameResponse1 GetOrganizationByShortName(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetOrganizationByShortNameRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getOrganizationByShortNa" +
            "meIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetOrganizationByShortNameResponse1> GetOrganizationByShortNameAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetOrganizationByShortNameRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPublicHolidaysIn", ReplyAction="*")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPublicHolidaysIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPublicHolidaysIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salescfg/v1/exceptions")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPublicHolidaysResponse GetPublicHolidays(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPublicHolidaysRequest1 request);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v1/salescfgws:getPublicHolidaysIn", ReplyAction="*")]
        global::System.Threading.Tasks.Task<TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPublicHolidaysResponse> GetPublicHolidaysAsync(TorvoZo.Oss.SalesConfigurationServices.Proxy.GetPublicHolidaysRequest1 request);
    }
}
