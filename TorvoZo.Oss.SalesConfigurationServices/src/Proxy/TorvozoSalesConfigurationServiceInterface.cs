#pragma warning disable 1591

namespace TorvoZo.Oss.SalesConfigurationServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public interface TorvozoSalesConfigurationServiceInterface {
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetVersion)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetVersionResponse1 GetVersion(GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetPointOfSaleConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetPointOfSaleConfigurationResponse1 GetPointOfSaleConfiguration(GetPointOfSaleConfigurationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetPointOfSaleConfigurationResponse1> GetPointOfSaleConfigurationAsync(GetPointOfSaleConfigurationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetPointOfSaleConfigurationExtended)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetPointOfSaleConfigurationExtendedResponse1 GetPointOfSaleConfigurationExtended(GetPointOfSaleConfigurationExtendedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetPointOfSaleConfigurationExtendedResponse1> GetPointOfSaleConfigurationExtendedAsync(GetPointOfSaleConfigurationExtendedRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetSalesChannelConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetSalesChannelConfigurationResponse1 GetSalesChannelConfiguration(GetSalesChannelConfigurationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetSalesChannelConfigurationResponse1> GetSalesChannelConfigurationAsync(GetSalesChannelConfigurationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (SaveSalesChannelProperties)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        SaveSalesChannelPropertiesResponse1 SaveSalesChannelProperties(SaveSalesChannelPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<SaveSalesChannelPropertiesResponse1> SaveSalesChannelPropertiesAsync(SaveSalesChannelPropertiesRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (SavePointOfSaleProperties)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        SavePointOfSalePropertiesResponse1 SavePointOfSaleProperties(SavePointOfSalePropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<SavePointOfSalePropertiesResponse1> SavePointOfSalePropertiesAsync(SavePointOfSalePropertiesRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetUsers)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetUsersResponse GetUsers(GetUsersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetUsersResponse> GetUsersAsync(GetUsersRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetUser)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetUserResponse1 GetUser(GetUserRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetUserResponse1> GetUserAsync(GetUserRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetVisibleUsers)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetVisibleUsersResponse GetVisibleUsers(GetVisibleUsersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetVisibleUsersResponse> GetVisibleUsersAsync(GetVisibleUsersRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetCatalog)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetCatalogResponse1 GetCatalog(GetCatalogRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetCatalogResponse1> GetCatalogAsync(GetCatalogRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetSalesChannels)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetSalesChannelsResponse GetSalesChannels(GetSalesChannelsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetSalesChannelsResponse> GetSalesChannelsAsync(GetSalesChannelsRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetSalesChannel)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetSalesChannelResponse1 GetSalesChannel(GetSalesChannelRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetSalesChannelResponse1> GetSalesChannelAsync(GetSalesChannelRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetPointOfSales)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetPointOfSalesResponse GetPointOfSales(GetPointOfSalesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetPointOfSalesResponse> GetPointOfSalesAsync(GetPointOfSalesRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetPointOfSale)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetPointOfSaleResponse1 GetPointOfSale(GetPointOfSaleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetPointOfSaleResponse1> GetPointOfSaleAsync(GetPointOfSaleRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetContractors)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetContractorsResponse GetContractors(GetContractorsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetContractorsResponse> GetContractorsAsync(GetContractorsRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetContractorPricingSetting)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetContractorPricingSettingResponse1 GetContractorPricingSetting(GetContractorPricingSettingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetContractorPricingSettingResponse1> GetContractorPricingSettingAsync(GetContractorPricingSettingRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetContractorProperties)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetContractorPropertiesResponse GetContractorProperties(GetContractorPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetContractorPropertiesResponse> GetContractorPropertiesAsync(GetContractorPropertiesRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetOrganizations)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetOrganizationsResponse GetOrganizations(GetOrganizationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetOrganizationsResponse> GetOrganizationsAsync(GetOrganizationsRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetOrganizationByShortName)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetOrganizationByShortNameResponse1 GetOrganizationByShortName(GetOrganizationByShortNameRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetOrganizationByShortNameResponse1> GetOrganizationByShortNameAsync(GetOrganizationByShortNameRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (AuthenticationHeader) of message AuthenticationHeader does not match the default value (GetPublicHolidays)
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        GetPublicHolidaysResponse GetPublicHolidays(GetPublicHolidaysRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document, Use=System.ServiceModel.OperationFormatUse.Literal)]
        System.Threading.Tasks.Task<GetPublicHolidaysResponse> GetPublicHolidaysAsync(GetPublicHolidaysRequest1 request);
    }
}
#pragma warning restore 1591
