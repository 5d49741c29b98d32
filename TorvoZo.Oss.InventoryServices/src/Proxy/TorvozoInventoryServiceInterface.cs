namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.InventoryServiceInterface", Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventoryws", ConfigurationName="TorvoZo.Oss.InventoryServices.Proxy.TorvozoInventoryServiceInterface")]
    public interface TorvozoInventoryServiceInterface {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogInfoForProductIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogInfoForProductIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetCatalogInfoForProductResponse1 GetCatalogInfoForProduct(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogInfoForProductRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogInfoForProductIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetCatalogInfoForProductResponse1> GetCatalogInfoForProductAsync(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogInfoForProductRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getETicketInfoForProductIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getETicketInfoForProductIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetETicketInfoForProductResponse1 GetETicketInfoForProduct(TorvoZo.Oss.InventoryServices.Proxy.GetETicketInfoForProductRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getETicketInfoForProductIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetETicketInfoForProductResponse1> GetETicketInfoForProductAsync(TorvoZo.Oss.InventoryServices.Proxy.GetETicketInfoForProductRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getContractorsIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetContractorsResponse1 GetContractors(TorvoZo.Oss.InventoryServices.Proxy.GetContractorsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getContractorsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetContractorsResponse1> GetContractorsAsync(TorvoZo.Oss.InventoryServices.Proxy.GetContractorsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getContractorIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getContractorIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetContractorResponse1 GetContractor(TorvoZo.Oss.InventoryServices.Proxy.GetContractorRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getContractorIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetContractorResponse1> GetContractorAsync(TorvoZo.Oss.InventoryServices.Proxy.GetContractorRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getAccessLocationsOfContractorIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getAccessLocationsOfC" +
            "ontractorIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetAccessLocationsOfContractorResponse1 GetAccessLocationsOfContractor(TorvoZo.Oss.InventoryServices.Proxy.GetAccessLocationsOfContractorRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getAccessLocationsOfContractorIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetAccessLocationsOfContractorResponse1> GetAccessLocationsOfContractorAsync(TorvoZo.Oss.InventoryServices.Proxy.GetAccessLocationsOfContractorRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogIn", Name="Invali" +
            "dIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetCatalogResponse1 GetCatalog(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetCatalogResponse1> GetCatalogAsync(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogWithAllProductsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogWithAllProduc" +
            "tsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetCatalogWithAllProductsResponse1 GetCatalogWithAllProducts(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogWithAllProductsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogWithAllProductsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetCatalogWithAllProductsResponse1> GetCatalogWithAllProductsAsync(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogWithAllProductsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogInfosIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetCatalogInfosResponse1 GetCatalogInfos(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogInfosRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogInfosIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetCatalogInfosResponse1> GetCatalogInfosAsync(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogInfosRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetProductsResponse1 GetProducts(TorvoZo.Oss.InventoryServices.Proxy.GetProductsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetProductsResponse1> GetProductsAsync(TorvoZo.Oss.InventoryServices.Proxy.GetProductsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetProductResponse1 GetProduct(TorvoZo.Oss.InventoryServices.Proxy.GetProductRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetProductResponse1> GetProductAsync(TorvoZo.Oss.InventoryServices.Proxy.GetProductRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTaxModelsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTaxModelsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetTaxModelsResponse GetTaxModels(TorvoZo.Oss.InventoryServices.Proxy.GetTaxModelsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTaxModelsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetTaxModelsResponse> GetTaxModelsAsync(TorvoZo.Oss.InventoryServices.Proxy.GetTaxModelsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTaxModelIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTaxModelIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetTaxModelResponse1 GetTaxModel(TorvoZo.Oss.InventoryServices.Proxy.GetTaxModelRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTaxModelIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetTaxModelResponse1> GetTaxModelAsync(TorvoZo.Oss.InventoryServices.Proxy.GetTaxModelRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPrintMasksIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPrintMasksIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetPrintMasksResponse1 GetPrintMasks(TorvoZo.Oss.InventoryServices.Proxy.GetPrintMasksRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPrintMasksIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetPrintMasksResponse1> GetPrintMasksAsync(TorvoZo.Oss.InventoryServices.Proxy.GetPrintMasksRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPrintMaskIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPrintMaskIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetPrintMaskResponse1 GetPrintMask(TorvoZo.Oss.InventoryServices.Proxy.GetPrintMaskRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPrintMaskIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetPrintMaskResponse1> GetPrintMaskAsync(TorvoZo.Oss.InventoryServices.Proxy.GetPrintMaskRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTicketMediasIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTicketMediasIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediasResponse1 GetTicketMedias(TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediasRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTicketMediasIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediasResponse1> GetTicketMediasAsync(TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediasRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTicketMediaIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTicketMediaIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaResponse1 GetTicketMedia(TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTicketMediaIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaResponse1> GetTicketMediaAsync(TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getAttributeTypesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getAttributeTypesIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypesResponse1 GetAttributeTypes(TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getAttributeTypesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypesResponse1> GetAttributeTypesAsync(TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getAttributeTypeIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getAttributeTypeIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypeResponse1 GetAttributeType(TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getAttributeTypeIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypeResponse1> GetAttributeTypeAsync(TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTimePeriodsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTimePeriodsIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodsResponse1 GetTimePeriods(TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTimePeriodsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodsResponse1> GetTimePeriodsAsync(TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTimePeriodIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTimePeriodIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodResponse1 GetTimePeriod(TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getTimePeriodIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodResponse1> GetTimePeriodAsync(TorvoZo.Oss.InventoryServices.Proxy.GetTimePeriodRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getConsumerCategoriesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getConsumerCategories" +
            "In", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoriesResponse1 GetConsumerCategories(TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoriesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getConsumerCategoriesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoriesResponse1> GetConsumerCategoriesAsync(TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoriesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getConsumerCategoryIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getConsumerCategor" +
            "yIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoryResponse1 GetConsumerCategory(TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getConsumerCategoryIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoryResponse1> GetConsumerCategoryAsync(TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductCategoriesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductCatego" +
            "riesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoriesResponse1 GetProductCategories(TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoriesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductCategoriesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoriesResponse1> GetProductCategoriesAsync(TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoriesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductCategoryIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductCategoryI" +
            "n", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoryResponse1 GetProductCategory(TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductCategoryIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoryResponse1> GetProductCategoryAsync(TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getValidityCategoriesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getValidityCategor" +
            "iesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoriesResponse1 GetValidityCategories(TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoriesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getValidityCategoriesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoriesResponse1> GetValidityCategoriesAsync(TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoriesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getValidityCategoryIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getValidityCatego" +
            "ryIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoryResponse1 GetValidityCategory(TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getValidityCategoryIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoryResponse1> GetValidityCategoryAsync(TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculatePriceIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculatePriceIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.PriceCalculationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculatePriceIn", Name="PriceCalculationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.CalculatePriceResponse1 CalculatePrice(TorvoZo.Oss.InventoryServices.Proxy.CalculatePriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculatePriceIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.CalculatePriceResponse1> CalculatePriceAsync(TorvoZo.Oss.InventoryServices.Proxy.CalculatePriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculatePricesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculatePricesIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.PriceCalculationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculatePricesIn" +
            "", Name="PriceCalculationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.CalculatePricesResponse CalculatePrices(TorvoZo.Oss.InventoryServices.Proxy.CalculatePricesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculatePricesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.CalculatePricesResponse> CalculatePricesAsync(TorvoZo.Oss.InventoryServices.Proxy.CalculatePricesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateTaxedProductPriceIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.CalculateTaxedProductPriceResponse1 CalculateTaxedProductPrice(TorvoZo.Oss.InventoryServices.Proxy.CalculateTaxedProductPriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateTaxedProductPriceIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.CalculateTaxedProductPriceResponse1> CalculateTaxedProductPriceAsync(TorvoZo.Oss.InventoryServices.Proxy.CalculateTaxedProductPriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogVersionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogVersionIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetCatalogVersionResponse1 GetCatalogVersion(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getCatalogVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetCatalogVersionResponse1> GetCatalogVersionAsync(TorvoZo.Oss.InventoryServices.Proxy.GetCatalogVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceCategoriesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceCategori" +
            "esIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetPriceCategoriesResponse1 GetPriceCategories(TorvoZo.Oss.InventoryServices.Proxy.GetPriceCategoriesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceCategoriesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetPriceCategoriesResponse1> GetPriceCategoriesAsync(TorvoZo.Oss.InventoryServices.Proxy.GetPriceCategoriesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceCategoryIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceCategory" +
            "In", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetPriceCategoryResponse1 GetPriceCategory(TorvoZo.Oss.InventoryServices.Proxy.GetPriceCategoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceCategoryIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetPriceCategoryResponse1> GetPriceCategoryAsync(TorvoZo.Oss.InventoryServices.Proxy.GetPriceCategoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceListsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceListsIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetPriceListsResponse1 GetPriceLists(TorvoZo.Oss.InventoryServices.Proxy.GetPriceListsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceListsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetPriceListsResponse1> GetPriceListsAsync(TorvoZo.Oss.InventoryServices.Proxy.GetPriceListsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceListIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceListIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetPriceListResponse1 GetPriceList(TorvoZo.Oss.InventoryServices.Proxy.GetPriceListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getPriceListIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetPriceListResponse1> GetPriceListAsync(TorvoZo.Oss.InventoryServices.Proxy.GetPriceListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getContractorSystemAvailabilityStatusIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getContractorSystemAva" +
            "ilabilityStatusIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetContractorSystemAvailabilityStatusResponse1 GetContractorSystemAvailabilityStatus(TorvoZo.Oss.InventoryServices.Proxy.GetContractorSystemAvailabilityStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getContractorSystemAvailabilityStatusIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetContractorSystemAvailabilityStatusResponse1> GetContractorSystemAvailabilityStatusAsync(TorvoZo.Oss.InventoryServices.Proxy.GetContractorSystemAvailabilityStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getIdentificationTypesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getIdentificationType" +
            "sIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetIdentificationTypesResponse1 GetIdentificationTypes(TorvoZo.Oss.InventoryServices.Proxy.GetIdentificationTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getIdentificationTypesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetIdentificationTypesResponse1> GetIdentificationTypesAsync(TorvoZo.Oss.InventoryServices.Proxy.GetIdentificationTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetSupportedGenericIdentificationTypesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetSupportedGen" +
            "ericIdentificationTypesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetSupportedGenericIdentificationTypesResponse GetSupportedGenericIdentificationTypes(TorvoZo.Oss.InventoryServices.Proxy.GetSupportedGenericIdentificationTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetSupportedGenericIdentificationTypesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetSupportedGenericIdentificationTypesResponse> GetSupportedGenericIdentificationTypesAsync(TorvoZo.Oss.InventoryServices.Proxy.GetSupportedGenericIdentificationTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsWithPricesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsWithPr" +
            "icesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsWithPr" +
            "icesIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetProductsWithPricesResponse GetProductsWithPrices(TorvoZo.Oss.InventoryServices.Proxy.GetProductsWithPricesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsWithPricesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetProductsWithPricesResponse> GetProductsWithPricesAsync(TorvoZo.Oss.InventoryServices.Proxy.GetProductsWithPricesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsWithPricesI18nIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsWith" +
            "PricesI18nIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsWith" +
            "PricesI18nIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetProductsWithPricesI18nResponse GetProductsWithPricesI18n(TorvoZo.Oss.InventoryServices.Proxy.GetProductsWithPricesI18nRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getProductsWithPricesI18nIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetProductsWithPricesI18nResponse> GetProductsWithPricesI18nAsync(TorvoZo.Oss.InventoryServices.Proxy.GetProductsWithPricesI18nRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetProductGroupsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetProductGroupsIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetProductGroupsIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetProductGroupsResponse1 GetProductGroups(TorvoZo.Oss.InventoryServices.Proxy.GetProductGroupsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetProductGroupsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetProductGroupsResponse1> GetProductGroupsAsync(TorvoZo.Oss.InventoryServices.Proxy.GetProductGroupsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetDynamicPricingRuleIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetDynamicPricing" +
            "RuleIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetDynamicPricing" +
            "RuleIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetDynamicPricingRuleResponse1 GetDynamicPricingRule(TorvoZo.Oss.InventoryServices.Proxy.GetDynamicPricingRuleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetDynamicPricingRuleIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetDynamicPricingRuleResponse1> GetDynamicPricingRuleAsync(TorvoZo.Oss.InventoryServices.Proxy.GetDynamicPricingRuleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetTicketDefinitionMandatoryDataIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetTicketDefin" +
            "itionMandatoryDataIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetTicketDefinitionMandatoryDataResponse GetTicketDefinitionMandatoryData(TorvoZo.Oss.InventoryServices.Proxy.GetTicketDefinitionMandatoryDataRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetTicketDefinitionMandatoryDataIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetTicketDefinitionMandatoryDataResponse> GetTicketDefinitionMandatoryDataAsync(TorvoZo.Oss.InventoryServices.Proxy.GetTicketDefinitionMandatoryDataRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetRequiredETicketKeysIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetRequiredETicket" +
            "KeysIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetRequiredETicketKeysResponse1 GetRequiredETicketKeys(TorvoZo.Oss.InventoryServices.Proxy.GetRequiredETicketKeysRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:GetRequiredETicketKeysIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetRequiredETicketKeysResponse1> GetRequiredETicketKeysAsync(TorvoZo.Oss.InventoryServices.Proxy.GetRequiredETicketKeysRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetVersionResponse1 GetVersion(TorvoZo.Oss.InventoryServices.Proxy.GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetVersionResponse1> GetVersionAsync(TorvoZo.Oss.InventoryServices.Proxy.GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/GetTicketMediaProductAssignments", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException), Action="http://www.torvozo.com/GetTicketMediaProductAssignments", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException), Action="http://www.torvozo.com/GetTicketMediaProductAssignments", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TorvoZo.Oss.InventoryServices.Proxy.BusinessException))]
        TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaProductAssignmentsResponse GetTicketMediaProductAssignments(TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaProductAssignmentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/GetTicketMediaProductAssignments", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaProductAssignmentsResponse> GetTicketMediaProductAssignmentsAsync(TorvoZo.Oss.InventoryServices.Proxy.GetTicketMediaProductAssignmentsRequest1 request);
    }
}
