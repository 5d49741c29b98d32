namespace TorvoZo.Oss.InventoryServices.Proxy
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public partial class TorvozoInventoryServiceInterfaceClient : System.ServiceModel.ClientBase<TorvozoInventoryServiceInterface>, TorvozoInventoryServiceInterface
    {
        private TorvoZo.Oss.ServiceCommon.ServiceClientInformation _serviceClientInfo;

        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);

        public TorvozoInventoryServiceInterfaceClient() : 
                base(TorvozoInventoryServiceInterfaceClient.GetDefaultBinding(), TorvozoInventoryServiceInterfaceClient.GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.Torvozo_InventoryServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public TorvozoInventoryServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
                base(TorvozoInventoryServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoInventoryServiceInterfaceClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public TorvozoInventoryServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TorvozoInventoryServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public TorvozoInventoryServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TorvozoInventoryServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public TorvozoInventoryServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCatalogInfoForProductResponse1 TorvozoInventoryServiceInterface.GetCatalogInfoForProduct(GetCatalogInfoForProductRequest1 request)
        {
            return base.Channel.GetCatalogInfoForProduct(request);
        }
        
        public GetCatalogInfoForProductResponse GetCatalogInfoForProduct(AuthenticationHeader AuthenticationHeader, GetCatalogInfoForProductRequest GetCatalogInfoForProductRequest)
        {
            GetCatalogInfoForProductRequest1 inValue = new GetCatalogInfoForProductRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogInfoForProductRequest = GetCatalogInfoForProductRequest;
            GetCatalogInfoForProductResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetCatalogInfoForProduct(inValue);
            return retVal.GetCatalogInfoForProductResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCatalogInfoForProductResponse1> TorvozoInventoryServiceInterface.GetCatalogInfoForProductAsync(GetCatalogInfoForProductRequest1 request)
        {
            return base.Channel.GetCatalogInfoForProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCatalogInfoForProductResponse1> GetCatalogInfoForProductAsync(AuthenticationHeader AuthenticationHeader, GetCatalogInfoForProductRequest GetCatalogInfoForProductRequest)
        {
            GetCatalogInfoForProductRequest1 inValue = new GetCatalogInfoForProductRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogInfoForProductRequest = GetCatalogInfoForProductRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetCatalogInfoForProductAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetETicketInfoForProductResponse1 TorvozoInventoryServiceInterface.GetETicketInfoForProduct(GetETicketInfoForProductRequest1 request)
        {
            return base.Channel.GetETicketInfoForProduct(request);
        }
        
        public GetETicketInfoForProductResponse GetETicketInfoForProduct(AuthenticationHeader AuthenticationHeader, GetETicketInfoForProductRequest GetETicketInfoForProductRequest)
        {
            GetETicketInfoForProductRequest1 inValue = new GetETicketInfoForProductRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetETicketInfoForProductRequest = GetETicketInfoForProductRequest;
            GetETicketInfoForProductResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetETicketInfoForProduct(inValue);
            return retVal.GetETicketInfoForProductResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetETicketInfoForProductResponse1> TorvozoInventoryServiceInterface.GetETicketInfoForProductAsync(GetETicketInfoForProductRequest1 request)
        {
            return base.Channel.GetETicketInfoForProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetETicketInfoForProductResponse1> GetETicketInfoForProductAsync(AuthenticationHeader AuthenticationHeader, GetETicketInfoForProductRequest GetETicketInfoForProductRequest)
        {
            GetETicketInfoForProductRequest1 inValue = new GetETicketInfoForProductRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetETicketInfoForProductRequest = GetETicketInfoForProductRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetETicketInfoForProductAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContractorsResponse1 TorvozoInventoryServiceInterface.GetContractors(GetContractorsRequest1 request)
        {
            return base.Channel.GetContractors(request);
        }
        
        public GetContractorsResponse GetContractors(AuthenticationHeader AuthenticationHeader, GetContractorsRequest GetContractorsRequest)
        {
            GetContractorsRequest1 inValue = new GetContractorsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorsRequest = GetContractorsRequest;
            GetContractorsResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetContractors(inValue);
            return retVal.GetContractorsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetContractorsResponse1> TorvozoInventoryServiceInterface.GetContractorsAsync(GetContractorsRequest1 request)
        {
            return base.Channel.GetContractorsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetContractorsResponse1> GetContractorsAsync(AuthenticationHeader AuthenticationHeader, GetContractorsRequest GetContractorsRequest)
        {
            GetContractorsRequest1 inValue = new GetContractorsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorsRequest = GetContractorsRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetContractorsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContractorResponse1 TorvozoInventoryServiceInterface.GetContractor(GetContractorRequest1 request)
        {
            return base.Channel.GetContractor(request);
        }
        
        public GetContractorResponse GetContractor(AuthenticationHeader AuthenticationHeader, GetContractorRequest GetContractorRequest)
        {
            GetContractorRequest1 inValue = new GetContractorRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorRequest = GetContractorRequest;
            GetContractorResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetContractor(inValue);
            return retVal.GetContractorResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetContractorResponse1> TorvozoInventoryServiceInterface.GetContractorAsync(GetContractorRequest1 request)
        {
            return base.Channel.GetContractorAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetContractorResponse1> GetContractorAsync(AuthenticationHeader AuthenticationHeader, GetContractorRequest GetContractorRequest)
        {
            GetContractorRequest1 inValue = new GetContractorRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorRequest = GetContractorRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetContractorAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccessLocationsOfContractorResponse1 TorvozoInventoryServiceInterface.GetAccessLocationsOfContractor(GetAccessLocationsOfContractorRequest1 request)
        {
            return base.Channel.GetAccessLocationsOfContractor(request);
        }
        
        public GetAccessLocationsOfContractorResponse GetAccessLocationsOfContractor(AuthenticationHeader AuthenticationHeader, GetAccessLocationsOfContractorRequest GetAccessLocationsOfContractorRequest)
        {
            GetAccessLocationsOfContractorRequest1 inValue = new GetAccessLocationsOfContractorRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAccessLocationsOfContractorRequest = GetAccessLocationsOfContractorRequest;
            GetAccessLocationsOfContractorResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetAccessLocationsOfContractor(inValue);
            return retVal.GetAccessLocationsOfContractorResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAccessLocationsOfContractorResponse1> TorvozoInventoryServiceInterface.GetAccessLocationsOfContractorAsync(GetAccessLocationsOfContractorRequest1 request)
        {
            return base.Channel.GetAccessLocationsOfContractorAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAccessLocationsOfContractorResponse1> GetAccessLocationsOfContractorAsync(AuthenticationHeader AuthenticationHeader, GetAccessLocationsOfContractorRequest GetAccessLocationsOfContractorRequest)
        {
            GetAccessLocationsOfContractorRequest1 inValue = new GetAccessLocationsOfContractorRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAccessLocationsOfContractorRequest = GetAccessLocationsOfContractorRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetAccessLocationsOfContractorAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCatalogResponse1 TorvozoInventoryServiceInterface.GetCatalog(GetCatalogRequest1 request)
        {
            return base.Channel.GetCatalog(request);
        }
        
        public GetCatalogResponse GetCatalog(AuthenticationHeader AuthenticationHeader, GetCatalogRequest GetCatalogRequest)
        {
            GetCatalogRequest1 inValue = new GetCatalogRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogRequest = GetCatalogRequest;
            GetCatalogResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetCatalog(inValue);
            return retVal.GetCatalogResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCatalogResponse1> TorvozoInventoryServiceInterface.GetCatalogAsync(GetCatalogRequest1 request)
        {
            return base.Channel.GetCatalogAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCatalogResponse1> GetCatalogAsync(AuthenticationHeader AuthenticationHeader, GetCatalogRequest GetCatalogRequest)
        {
            GetCatalogRequest1 inValue = new GetCatalogRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogRequest = GetCatalogRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetCatalogAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCatalogWithAllProductsResponse1 TorvozoInventoryServiceInterface.GetCatalogWithAllProducts(GetCatalogWithAllProductsRequest1 request)
        {
            return base.Channel.GetCatalogWithAllProducts(request);
        }
        
        public GetCatalogWithAllProductsResponse GetCatalogWithAllProducts(AuthenticationHeader AuthenticationHeader, GetCatalogWithAllProductsRequest GetCatalogWithAllProductsRequest)
        {
            GetCatalogWithAllProductsRequest1 inValue = new GetCatalogWithAllProductsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogWithAllProductsRequest = GetCatalogWithAllProductsRequest;
            GetCatalogWithAllProductsResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetCatalogWithAllProducts(inValue);
            return retVal.GetCatalogWithAllProductsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCatalogWithAllProductsResponse1> TorvozoInventoryServiceInterface.GetCatalogWithAllProductsAsync(GetCatalogWithAllProductsRequest1 request)
        {
            return base.Channel.GetCatalogWithAllProductsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCatalogWithAllProductsResponse1> GetCatalogWithAllProductsAsync(AuthenticationHeader AuthenticationHeader, GetCatalogWithAllProductsRequest GetCatalogWithAllProductsRequest)
        {
            GetCatalogWithAllProductsRequest1 inValue = new GetCatalogWithAllProductsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogWithAllProductsRequest = GetCatalogWithAllProductsRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetCatalogWithAllProductsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCatalogInfosResponse1 TorvozoInventoryServiceInterface.GetCatalogInfos(GetCatalogInfosRequest1 request)
        {
            return base.Channel.GetCatalogInfos(request);
        }
        
        public GetCatalogInfosResponse GetCatalogInfos(AuthenticationHeader AuthenticationHeader, GetCatalogInfosRequest GetCatalogInfosRequest)
        {
            GetCatalogInfosRequest1 inValue = new GetCatalogInfosRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogInfosRequest = GetCatalogInfosRequest;
            GetCatalogInfosResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetCatalogInfos(inValue);
            return retVal.GetCatalogInfosResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCatalogInfosResponse1> TorvozoInventoryServiceInterface.GetCatalogInfosAsync(GetCatalogInfosRequest1 request)
        {
            return base.Channel.GetCatalogInfosAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCatalogInfosResponse1> GetCatalogInfosAsync(AuthenticationHeader AuthenticationHeader, GetCatalogInfosRequest GetCatalogInfosRequest)
        {
            GetCatalogInfosRequest1 inValue = new GetCatalogInfosRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogInfosRequest = GetCatalogInfosRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetCatalogInfosAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductsResponse1 TorvozoInventoryServiceInterface.GetProducts(GetProductsRequest1 request)
        {
            return base.Channel.GetProducts(request);
        }
        
        public GetProductsResponse GetProducts(AuthenticationHeader AuthenticationHeader, GetProductsRequest GetProductsRequest)
        {
            GetProductsRequest1 inValue = new GetProductsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductsRequest = GetProductsRequest;
            GetProductsResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetProducts(inValue);
            return retVal.GetProductsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProductsResponse1> TorvozoInventoryServiceInterface.GetProductsAsync(GetProductsRequest1 request)
        {
            return base.Channel.GetProductsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductsResponse1> GetProductsAsync(AuthenticationHeader AuthenticationHeader, GetProductsRequest GetProductsRequest)
        {
            GetProductsRequest1 inValue = new GetProductsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductsRequest = GetProductsRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetProductsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductResponse1 TorvozoInventoryServiceInterface.GetProduct(GetProductRequest1 request)
        {
            return base.Channel.GetProduct(request);
        }
        
        public GetProductResponse GetProduct(AuthenticationHeader AuthenticationHeader, GetProductRequest GetProductRequest)
        {
            GetProductRequest1 inValue = new GetProductRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductRequest = GetProductRequest;
            GetProductResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetProduct(inValue);
            return retVal.GetProductResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProductResponse1> TorvozoInventoryServiceInterface.GetProductAsync(GetProductRequest1 request)
        {
            return base.Channel.GetProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductResponse1> GetProductAsync(AuthenticationHeader AuthenticationHeader, GetProductRequest GetProductRequest)
        {
            GetProductRequest1 inValue = new GetProductRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductRequest = GetProductRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetProductAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTaxModelsResponse TorvozoInventoryServiceInterface.GetTaxModels(GetTaxModelsRequest1 request)
        {
            return base.Channel.GetTaxModels(request);
        }
        
        public TaxModel[] GetTaxModels(AuthenticationHeader AuthenticationHeader, GetTaxModelsRequest GetTaxModelsRequest)
        {
            GetTaxModelsRequest1 inValue = new GetTaxModelsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTaxModelsRequest = GetTaxModelsRequest;
            GetTaxModelsResponse retVal = ((TorvozoInventoryServiceInterface)(this)).GetTaxModels(inValue);
            return retVal.GetTaxModelsResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTaxModelsResponse> TorvozoInventoryServiceInterface.GetTaxModelsAsync(GetTaxModelsRequest1 request)
        {
            return base.Channel.GetTaxModelsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTaxModelsResponse> GetTaxModelsAsync(AuthenticationHeader AuthenticationHeader, GetTaxModelsRequest GetTaxModelsRequest)
        {
            GetTaxModelsRequest1 inValue = new GetTaxModelsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTaxModelsRequest = GetTaxModelsRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetTaxModelsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTaxModelResponse1 TorvozoInventoryServiceInterface.GetTaxModel(GetTaxModelRequest1 request)
        {
            return base.Channel.GetTaxModel(request);
        }
        
        public GetTaxModelResponse GetTaxModel(AuthenticationHeader AuthenticationHeader, GetTaxModelRequest GetTaxModelRequest)
        {
            GetTaxModelRequest1 inValue = new GetTaxModelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTaxModelRequest = GetTaxModelRequest;
            GetTaxModelResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetTaxModel(inValue);
            return retVal.GetTaxModelResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTaxModelResponse1> TorvozoInventoryServiceInterface.GetTaxModelAsync(GetTaxModelRequest1 request)
        {
            return base.Channel.GetTaxModelAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTaxModelResponse1> GetTaxModelAsync(AuthenticationHeader AuthenticationHeader, GetTaxModelRequest GetTaxModelRequest)
        {
            GetTaxModelRequest1 inValue = new GetTaxModelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTaxModelRequest = GetTaxModelRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetTaxModelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPrintMasksResponse1 TorvozoInventoryServiceInterface.GetPrintMasks(GetPrintMasksRequest1 request)
        {
            return base.Channel.GetPrintMasks(request);
        }
        
        public GetPrintMasksResponse GetPrintMasks(AuthenticationHeader AuthenticationHeader, GetPrintMasksRequest GetPrintMasksRequest)
        {
            GetPrintMasksRequest1 inValue = new GetPrintMasksRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPrintMasksRequest = GetPrintMasksRequest;
            GetPrintMasksResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetPrintMasks(inValue);
            return retVal.GetPrintMasksResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPrintMasksResponse1> TorvozoInventoryServiceInterface.GetPrintMasksAsync(GetPrintMasksRequest1 request)
        {
            return base.Channel.GetPrintMasksAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPrintMasksResponse1> GetPrintMasksAsync(AuthenticationHeader AuthenticationHeader, GetPrintMasksRequest GetPrintMasksRequest)
        {
            GetPrintMasksRequest1 inValue = new GetPrintMasksRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPrintMasksRequest = GetPrintMasksRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetPrintMasksAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPrintMaskResponse1 TorvozoInventoryServiceInterface.GetPrintMask(GetPrintMaskRequest1 request)
        {
            return base.Channel.GetPrintMask(request);
        }
        
        public GetPrintMaskResponse GetPrintMask(AuthenticationHeader AuthenticationHeader, GetPrintMaskRequest GetPrintMaskRequest)
        {
            GetPrintMaskRequest1 inValue = new GetPrintMaskRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPrintMaskRequest = GetPrintMaskRequest;
            GetPrintMaskResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetPrintMask(inValue);
            return retVal.GetPrintMaskResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPrintMaskResponse1> TorvozoInventoryServiceInterface.GetPrintMaskAsync(GetPrintMaskRequest1 request)
        {
            return base.Channel.GetPrintMaskAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPrintMaskResponse1> GetPrintMaskAsync(AuthenticationHeader AuthenticationHeader, GetPrintMaskRequest GetPrintMaskRequest)
        {
            GetPrintMaskRequest1 inValue = new GetPrintMaskRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPrintMaskRequest = GetPrintMaskRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetPrintMaskAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTicketMediasResponse1 TorvozoInventoryServiceInterface.GetTicketMedias(GetTicketMediasRequest1 request)
        {
            return base.Channel.GetTicketMedias(request);
        }
        
        public GetTicketMediasResponse GetTicketMedias(AuthenticationHeader AuthenticationHeader, GetTicketMediasRequest GetTicketMediasRequest)
        {
            GetTicketMediasRequest1 inValue = new GetTicketMediasRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketMediasRequest = GetTicketMediasRequest;
            GetTicketMediasResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetTicketMedias(inValue);
            return retVal.GetTicketMediasResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTicketMediasResponse1> TorvozoInventoryServiceInterface.GetTicketMediasAsync(GetTicketMediasRequest1 request)
        {
            return base.Channel.GetTicketMediasAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTicketMediasResponse1> GetTicketMediasAsync(AuthenticationHeader AuthenticationHeader, GetTicketMediasRequest GetTicketMediasRequest)
        {
            GetTicketMediasRequest1 inValue = new GetTicketMediasRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketMediasRequest = GetTicketMediasRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetTicketMediasAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTicketMediaResponse1 TorvozoInventoryServiceInterface.GetTicketMedia(GetTicketMediaRequest1 request)
        {
            return base.Channel.GetTicketMedia(request);
        }
        
        public GetTicketMediaResponse GetTicketMedia(AuthenticationHeader AuthenticationHeader, GetTicketMediaRequest GetTicketMediaRequest)
        {
            GetTicketMediaRequest1 inValue = new GetTicketMediaRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketMediaRequest = GetTicketMediaRequest;
            GetTicketMediaResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetTicketMedia(inValue);
            return retVal.GetTicketMediaResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTicketMediaResponse1> TorvozoInventoryServiceInterface.GetTicketMediaAsync(GetTicketMediaRequest1 request)
        {
            return base.Channel.GetTicketMediaAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTicketMediaResponse1> GetTicketMediaAsync(AuthenticationHeader AuthenticationHeader, GetTicketMediaRequest GetTicketMediaRequest)
        {
            GetTicketMediaRequest1 inValue = new GetTicketMediaRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketMediaRequest = GetTicketMediaRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetTicketMediaAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAttributeTypesResponse1 TorvozoInventoryServiceInterface.GetAttributeTypes(GetAttributeTypesRequest1 request)
        {
            return base.Channel.GetAttributeTypes(request);
        }
        
        public GetAttributeTypesResponse GetAttributeTypes(AuthenticationHeader AuthenticationHeader, GetAttributeTypesRequest GetAttributeTypesRequest)
        {
            GetAttributeTypesRequest1 inValue = new GetAttributeTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAttributeTypesRequest = GetAttributeTypesRequest;
            GetAttributeTypesResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetAttributeTypes(inValue);
            return retVal.GetAttributeTypesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAttributeTypesResponse1> TorvozoInventoryServiceInterface.GetAttributeTypesAsync(GetAttributeTypesRequest1 request)
        {
            return base.Channel.GetAttributeTypesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAttributeTypesResponse1> GetAttributeTypesAsync(AuthenticationHeader AuthenticationHeader, GetAttributeTypesRequest GetAttributeTypesRequest)
        {
            GetAttributeTypesRequest1 inValue = new GetAttributeTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAttributeTypesRequest = GetAttributeTypesRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetAttributeTypesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAttributeTypeResponse1 TorvozoInventoryServiceInterface.GetAttributeType(GetAttributeTypeRequest1 request)
        {
            return base.Channel.GetAttributeType(request);
        }
        
        public GetAttributeTypeResponse GetAttributeType(AuthenticationHeader AuthenticationHeader, GetAttributeTypeRequest GetAttributeTypeRequest)
        {
            GetAttributeTypeRequest1 inValue = new GetAttributeTypeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAttributeTypeRequest = GetAttributeTypeRequest;
            GetAttributeTypeResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetAttributeType(inValue);
            return retVal.GetAttributeTypeResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAttributeTypeResponse1> TorvozoInventoryServiceInterface.GetAttributeTypeAsync(GetAttributeTypeRequest1 request)
        {
            return base.Channel.GetAttributeTypeAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAttributeTypeResponse1> GetAttributeTypeAsync(AuthenticationHeader AuthenticationHeader, GetAttributeTypeRequest GetAttributeTypeRequest)
        {
            GetAttributeTypeRequest1 inValue = new GetAttributeTypeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAttributeTypeRequest = GetAttributeTypeRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetAttributeTypeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTimePeriodsResponse1 TorvozoInventoryServiceInterface.GetTimePeriods(GetTimePeriodsRequest1 request)
        {
            return base.Channel.GetTimePeriods(request);
        }
        
        public GetTimePeriodsResponse GetTimePeriods(AuthenticationHeader AuthenticationHeader, GetTimePeriodsRequest GetTimePeriodsRequest)
        {
            GetTimePeriodsRequest1 inValue = new GetTimePeriodsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTimePeriodsRequest = GetTimePeriodsRequest;
            GetTimePeriodsResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetTimePeriods(inValue);
            return retVal.GetTimePeriodsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTimePeriodsResponse1> TorvozoInventoryServiceInterface.GetTimePeriodsAsync(GetTimePeriodsRequest1 request)
        {
            return base.Channel.GetTimePeriodsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTimePeriodsResponse1> GetTimePeriodsAsync(AuthenticationHeader AuthenticationHeader, GetTimePeriodsRequest GetTimePeriodsRequest)
        {
            GetTimePeriodsRequest1 inValue = new GetTimePeriodsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTimePeriodsRequest = GetTimePeriodsRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetTimePeriodsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTimePeriodResponse1 TorvozoInventoryServiceInterface.GetTimePeriod(GetTimePeriodRequest1 request)
        {
            return base.Channel.GetTimePeriod(request);
        }
        
        public GetTimePeriodResponse GetTimePeriod(AuthenticationHeader AuthenticationHeader, GetTimePeriodRequest GetTimePeriodRequest)
        {
            GetTimePeriodRequest1 inValue = new GetTimePeriodRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTimePeriodRequest = GetTimePeriodRequest;
            GetTimePeriodResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetTimePeriod(inValue);
            return retVal.GetTimePeriodResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTimePeriodResponse1> TorvozoInventoryServiceInterface.GetTimePeriodAsync(GetTimePeriodRequest1 request)
        {
            return base.Channel.GetTimePeriodAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTimePeriodResponse1> GetTimePeriodAsync(AuthenticationHeader AuthenticationHeader, GetTimePeriodRequest GetTimePeriodRequest)
        {
            GetTimePeriodRequest1 inValue = new GetTimePeriodRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTimePeriodRequest = GetTimePeriodRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetTimePeriodAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetConsumerCategoriesResponse1 TorvozoInventoryServiceInterface.GetConsumerCategories(GetConsumerCategoriesRequest1 request)
        {
            return base.Channel.GetConsumerCategories(request);
        }
        
        public GetConsumerCategoriesResponse GetConsumerCategories(AuthenticationHeader AuthenticationHeader, GetConsumerCategoriesRequest GetConsumerCategoriesRequest)
        {
            GetConsumerCategoriesRequest1 inValue = new GetConsumerCategoriesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetConsumerCategoriesRequest = GetConsumerCategoriesRequest;
            GetConsumerCategoriesResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetConsumerCategories(inValue);
            return retVal.GetConsumerCategoriesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetConsumerCategoriesResponse1> TorvozoInventoryServiceInterface.GetConsumerCategoriesAsync(GetConsumerCategoriesRequest1 request)
        {
            return base.Channel.GetConsumerCategoriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetConsumerCategoriesResponse1> GetConsumerCategoriesAsync(AuthenticationHeader AuthenticationHeader, GetConsumerCategoriesRequest GetConsumerCategoriesRequest)
        {
            GetConsumerCategoriesRequest1 inValue = new GetConsumerCategoriesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetConsumerCategoriesRequest = GetConsumerCategoriesRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetConsumerCategoriesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetConsumerCategoryResponse1 TorvozoInventoryServiceInterface.GetConsumerCategory(GetConsumerCategoryRequest1 request)
        {
            return base.Channel.GetConsumerCategory(request);
        }
        
        public GetConsumerCategoryResponse GetConsumerCategory(AuthenticationHeader AuthenticationHeader, GetConsumerCategoryRequest GetConsumerCategoryRequest)
        {
            GetConsumerCategoryRequest1 inValue = new GetConsumerCategoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetConsumerCategoryRequest = GetConsumerCategoryRequest;
            GetConsumerCategoryResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetConsumerCategory(inValue);
            return retVal.GetConsumerCategoryResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetConsumerCategoryResponse1> TorvozoInventoryServiceInterface.GetConsumerCategoryAsync(GetConsumerCategoryRequest1 request)
        {
            return base.Channel.GetConsumerCategoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetConsumerCategoryResponse1> GetConsumerCategoryAsync(AuthenticationHeader AuthenticationHeader, GetConsumerCategoryRequest GetConsumerCategoryRequest)
        {
            GetConsumerCategoryRequest1 inValue = new GetConsumerCategoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetConsumerCategoryRequest = GetConsumerCategoryRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetConsumerCategoryAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductCategoriesResponse1 TorvozoInventoryServiceInterface.GetProductCategories(GetProductCategoriesRequest1 request)
        {
            return base.Channel.GetProductCategories(request);
        }
        
        public GetProductCategoriesResponse GetProductCategories(AuthenticationHeader AuthenticationHeader, GetProductCategoriesRequest GetProductCategoriesRequest)
        {
            GetProductCategoriesRequest1 inValue = new GetProductCategoriesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductCategoriesRequest = GetProductCategoriesRequest;
            GetProductCategoriesResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetProductCategories(inValue);
            return retVal.GetProductCategoriesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProductCategoriesResponse1> TorvozoInventoryServiceInterface.GetProductCategoriesAsync(GetProductCategoriesRequest1 request)
        {
            return base.Channel.GetProductCategoriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductCategoriesResponse1> GetProductCategoriesAsync(AuthenticationHeader AuthenticationHeader, GetProductCategoriesRequest GetProductCategoriesRequest)
        {
            GetProductCategoriesRequest1 inValue = new GetProductCategoriesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductCategoriesRequest = GetProductCategoriesRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetProductCategoriesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductCategoryResponse1 TorvozoInventoryServiceInterface.GetProductCategory(GetProductCategoryRequest1 request)
        {
            return base.Channel.GetProductCategory(request);
        }
        
        public GetProductCategoryResponse GetProductCategory(AuthenticationHeader AuthenticationHeader, GetProductCategoryRequest GetProductCategoryRequest)
        {
            GetProductCategoryRequest1 inValue = new GetProductCategoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductCategoryRequest = GetProductCategoryRequest;
            GetProductCategoryResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetProductCategory(inValue);
            return retVal.GetProductCategoryResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProductCategoryResponse1> TorvozoInventoryServiceInterface.GetProductCategoryAsync(GetProductCategoryRequest1 request)
        {
            return base.Channel.GetProductCategoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductCategoryResponse1> GetProductCategoryAsync(AuthenticationHeader AuthenticationHeader, GetProductCategoryRequest GetProductCategoryRequest)
        {
            GetProductCategoryRequest1 inValue = new GetProductCategoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductCategoryRequest = GetProductCategoryRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetProductCategoryAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetValidityCategoriesResponse1 TorvozoInventoryServiceInterface.GetValidityCategories(GetValidityCategoriesRequest1 request)
        {
            return base.Channel.GetValidityCategories(request);
        }
        
        public GetValidityCategoriesResponse GetValidityCategories(AuthenticationHeader AuthenticationHeader, GetValidityCategoriesRequest GetValidityCategoriesRequest)
        {
            GetValidityCategoriesRequest1 inValue = new GetValidityCategoriesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetValidityCategoriesRequest = GetValidityCategoriesRequest;
            GetValidityCategoriesResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetValidityCategories(inValue);
            return retVal.GetValidityCategoriesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetValidityCategoriesResponse1> TorvozoInventoryServiceInterface.GetValidityCategoriesAsync(GetValidityCategoriesRequest1 request)
        {
            return base.Channel.GetValidityCategoriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetValidityCategoriesResponse1> GetValidityCategoriesAsync(AuthenticationHeader AuthenticationHeader, GetValidityCategoriesRequest GetValidityCategoriesRequest)
        {
            GetValidityCategoriesRequest1 inValue = new GetValidityCategoriesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetValidityCategoriesRequest = GetValidityCategoriesRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetValidityCategoriesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetValidityCategoryResponse1 TorvozoInventoryServiceInterface.GetValidityCategory(GetValidityCategoryRequest1 request)
        {
            return base.Channel.GetValidityCategory(request);
        }
        
        public GetValidityCategoryResponse GetValidityCategory(AuthenticationHeader AuthenticationHeader, GetValidityCategoryRequest GetValidityCategoryRequest)
        {
            GetValidityCategoryRequest1 inValue = new GetValidityCategoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetValidityCategoryRequest = GetValidityCategoryRequest;
            GetValidityCategoryResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetValidityCategory(inValue);
            return retVal.GetValidityCategoryResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetValidityCategoryResponse1> TorvozoInventoryServiceInterface.GetValidityCategoryAsync(GetValidityCategoryRequest1 request)
        {
            return base.Channel.GetValidityCategoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetValidityCategoryResponse1> GetValidityCategoryAsync(AuthenticationHeader AuthenticationHeader, GetValidityCategoryRequest GetValidityCategoryRequest)
        {
            GetValidityCategoryRequest1 inValue = new GetValidityCategoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetValidityCategoryRequest = GetValidityCategoryRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetValidityCategoryAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalculatePriceResponse1 TorvozoInventoryServiceInterface.CalculatePrice(CalculatePriceRequest1 request)
        {
            return base.Channel.CalculatePrice(request);
        }
        
        public CalculatePriceResponse CalculatePrice(AuthenticationHeader AuthenticationHeader, CalculatePriceRequest CalculatePriceRequest)
        {
            CalculatePriceRequest1 inValue = new CalculatePriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculatePriceRequest = CalculatePriceRequest;
            CalculatePriceResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).CalculatePrice(inValue);
            return retVal.CalculatePriceResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalculatePriceResponse1> TorvozoInventoryServiceInterface.CalculatePriceAsync(CalculatePriceRequest1 request)
        {
            return base.Channel.CalculatePriceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalculatePriceResponse1> CalculatePriceAsync(AuthenticationHeader AuthenticationHeader, CalculatePriceRequest CalculatePriceRequest)
        {
            CalculatePriceRequest1 inValue = new CalculatePriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculatePriceRequest = CalculatePriceRequest;
            return ((TorvozoInventoryServiceInterface)(this)).CalculatePriceAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalculatePricesResponse TorvozoInventoryServiceInterface.CalculatePrices(CalculatePricesRequest1 request)
        {
            return base.Channel.CalculatePrices(request);
        }
        
        public CalculatedProductPrice[] CalculatePrices(AuthenticationHeader AuthenticationHeader, CalculatePricesRequest CalculatePricesRequest)
        {
            CalculatePricesRequest1 inValue = new CalculatePricesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculatePricesRequest = CalculatePricesRequest;
            CalculatePricesResponse retVal = ((TorvozoInventoryServiceInterface)(this)).CalculatePrices(inValue);
            return retVal.CalculatePricesResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalculatePricesResponse> TorvozoInventoryServiceInterface.CalculatePricesAsync(CalculatePricesRequest1 request)
        {
            return base.Channel.CalculatePricesAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalculatePricesResponse> CalculatePricesAsync(AuthenticationHeader AuthenticationHeader, CalculatePricesRequest CalculatePricesRequest)
        {
            CalculatePricesRequest1 inValue = new CalculatePricesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculatePricesRequest = CalculatePricesRequest;
            return ((TorvozoInventoryServiceInterface)(this)).CalculatePricesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalculateTaxedProductPriceResponse1 TorvozoInventoryServiceInterface.CalculateTaxedProductPrice(CalculateTaxedProductPriceRequest1 request)
        {
            return base.Channel.CalculateTaxedProductPrice(request);
        }
        
        public CalculateTaxedProductPriceResponse CalculateTaxedProductPrice(AuthenticationHeader AuthenticationHeader, CalculateTaxedProductPriceRequest CalculateTaxedProductPriceRequest)
        {
            CalculateTaxedProductPriceRequest1 inValue = new CalculateTaxedProductPriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateTaxedProductPriceRequest = CalculateTaxedProductPriceRequest;
            CalculateTaxedProductPriceResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).CalculateTaxedProductPrice(inValue);
            return retVal.CalculateTaxedProductPriceResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalculateTaxedProductPriceResponse1> TorvozoInventoryServiceInterface.CalculateTaxedProductPriceAsync(CalculateTaxedProductPriceRequest1 request)
        {
            return base.Channel.CalculateTaxedProductPriceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalculateTaxedProductPriceResponse1> CalculateTaxedProductPriceAsync(AuthenticationHeader AuthenticationHeader, CalculateTaxedProductPriceRequest CalculateTaxedProductPriceRequest)
        {
            CalculateTaxedProductPriceRequest1 inValue = new CalculateTaxedProductPriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateTaxedProductPriceRequest = CalculateTaxedProductPriceRequest;
            return ((TorvozoInventoryServiceInterface)(this)).CalculateTaxedProductPriceAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCatalogVersionResponse1 TorvozoInventoryServiceInterface.GetCatalogVersion(GetCatalogVersionRequest1 request)
        {
            return base.Channel.GetCatalogVersion(request);
        }
        
        public GetCatalogVersionResponse GetCatalogVersion(AuthenticationHeader AuthenticationHeader, GetCatalogVersionRequest GetCatalogVersionRequest)
        {
            GetCatalogVersionRequest1 inValue = new GetCatalogVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogVersionRequest = GetCatalogVersionRequest;
            GetCatalogVersionResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetCatalogVersion(inValue);
            return retVal.GetCatalogVersionResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCatalogVersionResponse1> TorvozoInventoryServiceInterface.GetCatalogVersionAsync(GetCatalogVersionRequest1 request)
        {
            return base.Channel.GetCatalogVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCatalogVersionResponse1> GetCatalogVersionAsync(AuthenticationHeader AuthenticationHeader, GetCatalogVersionRequest GetCatalogVersionRequest)
        {
            GetCatalogVersionRequest1 inValue = new GetCatalogVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCatalogVersionRequest = GetCatalogVersionRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetCatalogVersionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPriceCategoriesResponse1 TorvozoInventoryServiceInterface.GetPriceCategories(GetPriceCategoriesRequest1 request)
        {
            return base.Channel.GetPriceCategories(request);
        }
        
        public GetPriceCategoriesResponse GetPriceCategories(AuthenticationHeader AuthenticationHeader, GetPriceCategoriesRequest GetPriceCategoriesRequest)
        {
            GetPriceCategoriesRequest1 inValue = new GetPriceCategoriesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPriceCategoriesRequest = GetPriceCategoriesRequest;
            GetPriceCategoriesResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetPriceCategories(inValue);
            return retVal.GetPriceCategoriesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPriceCategoriesResponse1> TorvozoInventoryServiceInterface.GetPriceCategoriesAsync(GetPriceCategoriesRequest1 request)
        {
            return base.Channel.GetPriceCategoriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPriceCategoriesResponse1> GetPriceCategoriesAsync(AuthenticationHeader AuthenticationHeader, GetPriceCategoriesRequest GetPriceCategoriesRequest)
        {
            GetPriceCategoriesRequest1 inValue = new GetPriceCategoriesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPriceCategoriesRequest = GetPriceCategoriesRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetPriceCategoriesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPriceCategoryResponse1 TorvozoInventoryServiceInterface.GetPriceCategory(GetPriceCategoryRequest1 request)
        {
            return base.Channel.GetPriceCategory(request);
        }
        
        public GetPriceCategoryResponse GetPriceCategory(AuthenticationHeader AuthenticationHeader, GetPriceCategoryRequest GetPriceCategoryRequest)
        {
            GetPriceCategoryRequest1 inValue = new GetPriceCategoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPriceCategoryRequest = GetPriceCategoryRequest;
            GetPriceCategoryResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetPriceCategory(inValue);
            return retVal.GetPriceCategoryResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPriceCategoryResponse1> TorvozoInventoryServiceInterface.GetPriceCategoryAsync(GetPriceCategoryRequest1 request)
        {
            return base.Channel.GetPriceCategoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPriceCategoryResponse1> GetPriceCategoryAsync(AuthenticationHeader AuthenticationHeader, GetPriceCategoryRequest GetPriceCategoryRequest)
        {
            GetPriceCategoryRequest1 inValue = new GetPriceCategoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPriceCategoryRequest = GetPriceCategoryRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetPriceCategoryAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPriceListsResponse1 TorvozoInventoryServiceInterface.GetPriceLists(GetPriceListsRequest1 request)
        {
            return base.Channel.GetPriceLists(request);
        }
        
        public GetPriceListsResponse GetPriceLists(AuthenticationHeader AuthenticationHeader, GetPriceListsRequest GetPriceListsRequest)
        {
            GetPriceListsRequest1 inValue = new GetPriceListsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPriceListsRequest = GetPriceListsRequest;
            GetPriceListsResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetPriceLists(inValue);
            return retVal.GetPriceListsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPriceListsResponse1> TorvozoInventoryServiceInterface.GetPriceListsAsync(GetPriceListsRequest1 request)
        {
            return base.Channel.GetPriceListsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPriceListsResponse1> GetPriceListsAsync(AuthenticationHeader AuthenticationHeader, GetPriceListsRequest GetPriceListsRequest)
        {
            GetPriceListsRequest1 inValue = new GetPriceListsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPriceListsRequest = GetPriceListsRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetPriceListsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPriceListResponse1 TorvozoInventoryServiceInterface.GetPriceList(GetPriceListRequest1 request)
        {
            return base.Channel.GetPriceList(request);
        }
        
        public GetPriceListResponse GetPriceList(AuthenticationHeader AuthenticationHeader, GetPriceListRequest GetPriceListRequest)
        {
            GetPriceListRequest1 inValue = new GetPriceListRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPriceListRequest = GetPriceListRequest;
            GetPriceListResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetPriceList(inValue);
            return retVal.GetPriceListResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPriceListResponse1> TorvozoInventoryServiceInterface.GetPriceListAsync(GetPriceListRequest1 request)
        {
            return base.Channel.GetPriceListAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPriceListResponse1> GetPriceListAsync(AuthenticationHeader AuthenticationHeader, GetPriceListRequest GetPriceListRequest)
        {
            GetPriceListRequest1 inValue = new GetPriceListRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPriceListRequest = GetPriceListRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetPriceListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContractorSystemAvailabilityStatusResponse1 TorvozoInventoryServiceInterface.GetContractorSystemAvailabilityStatus(GetContractorSystemAvailabilityStatusRequest1 request)
        {
            return base.Channel.GetContractorSystemAvailabilityStatus(request);
        }
        
        public GetContractorSystemAvailabilityStatusResponse GetContractorSystemAvailabilityStatus(AuthenticationHeader AuthenticationHeader, GetContractorSystemAvailabilityStatusRequest GetContractorSystemAvailabilityStatusRequest)
        {
            GetContractorSystemAvailabilityStatusRequest1 inValue = new GetContractorSystemAvailabilityStatusRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorSystemAvailabilityStatusRequest = GetContractorSystemAvailabilityStatusRequest;
            GetContractorSystemAvailabilityStatusResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetContractorSystemAvailabilityStatus(inValue);
            return retVal.GetContractorSystemAvailabilityStatusResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetContractorSystemAvailabilityStatusResponse1> TorvozoInventoryServiceInterface.GetContractorSystemAvailabilityStatusAsync(GetContractorSystemAvailabilityStatusRequest1 request)
        {
            return base.Channel.GetContractorSystemAvailabilityStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetContractorSystemAvailabilityStatusResponse1> GetContractorSystemAvailabilityStatusAsync(AuthenticationHeader AuthenticationHeader, GetContractorSystemAvailabilityStatusRequest GetContractorSystemAvailabilityStatusRequest)
        {
            GetContractorSystemAvailabilityStatusRequest1 inValue = new GetContractorSystemAvailabilityStatusRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContractorSystemAvailabilityStatusRequest = GetContractorSystemAvailabilityStatusRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetContractorSystemAvailabilityStatusAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIdentificationTypesResponse1 TorvozoInventoryServiceInterface.GetIdentificationTypes(GetIdentificationTypesRequest1 request)
        {
            return base.Channel.GetIdentificationTypes(request);
        }
        
        public GetIdentificationTypesResponse GetIdentificationTypes(AuthenticationHeader AuthenticationHeader, GetIdentificationTypesRequest GetIdentificationTypesRequest)
        {
            GetIdentificationTypesRequest1 inValue = new GetIdentificationTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationTypesRequest = GetIdentificationTypesRequest;
            GetIdentificationTypesResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetIdentificationTypes(inValue);
            return retVal.GetIdentificationTypesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIdentificationTypesResponse1> TorvozoInventoryServiceInterface.GetIdentificationTypesAsync(GetIdentificationTypesRequest1 request)
        {
            return base.Channel.GetIdentificationTypesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetIdentificationTypesResponse1> GetIdentificationTypesAsync(AuthenticationHeader AuthenticationHeader, GetIdentificationTypesRequest GetIdentificationTypesRequest)
        {
            GetIdentificationTypesRequest1 inValue = new GetIdentificationTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationTypesRequest = GetIdentificationTypesRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetIdentificationTypesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSupportedGenericIdentificationTypesResponse TorvozoInventoryServiceInterface.GetSupportedGenericIdentificationTypes(GetSupportedGenericIdentificationTypesRequest1 request)
        {
            return base.Channel.GetSupportedGenericIdentificationTypes(request);
        }
        
        public SupportedGenericIdentificationType[] GetSupportedGenericIdentificationTypes(AuthenticationHeader AuthenticationHeader, GetSupportedGenericIdentificationTypesRequest GetSupportedGenericIdentificationTypesRequest)
        {
            GetSupportedGenericIdentificationTypesRequest1 inValue = new GetSupportedGenericIdentificationTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSupportedGenericIdentificationTypesRequest = GetSupportedGenericIdentificationTypesRequest;
            GetSupportedGenericIdentificationTypesResponse retVal = ((TorvozoInventoryServiceInterface)(this)).GetSupportedGenericIdentificationTypes(inValue);
            return retVal.GetSupportedGenericIdentificationTypesResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSupportedGenericIdentificationTypesResponse> TorvozoInventoryServiceInterface.GetSupportedGenericIdentificationTypesAsync(GetSupportedGenericIdentificationTypesRequest1 request)
        {
            return base.Channel.GetSupportedGenericIdentificationTypesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSupportedGenericIdentificationTypesResponse> GetSupportedGenericIdentificationTypesAsync(AuthenticationHeader AuthenticationHeader, GetSupportedGenericIdentificationTypesRequest GetSupportedGenericIdentificationTypesRequest)
        {
            GetSupportedGenericIdentificationTypesRequest1 inValue = new GetSupportedGenericIdentificationTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetSupportedGenericIdentificationTypesRequest = GetSupportedGenericIdentificationTypesRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetSupportedGenericIdentificationTypesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductsWithPricesResponse TorvozoInventoryServiceInterface.GetProductsWithPrices(GetProductsWithPricesRequest1 request)
        {
            return base.Channel.GetProductsWithPrices(request);
        }
        
        public ProductData[] GetProductsWithPrices(AuthenticationHeader AuthenticationHeader, GetProductsWithPricesRequest GetProductsWithPricesRequest)
        {
            GetProductsWithPricesRequest1 inValue = new GetProductsWithPricesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductsWithPricesRequest = GetProductsWithPricesRequest;
            GetProductsWithPricesResponse retVal = ((TorvozoInventoryServiceInterface)(this)).GetProductsWithPrices(inValue);
            return retVal.GetProductsWithPricesResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProductsWithPricesResponse> TorvozoInventoryServiceInterface.GetProductsWithPricesAsync(GetProductsWithPricesRequest1 request)
        {
            return base.Channel.GetProductsWithPricesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductsWithPricesResponse> GetProductsWithPricesAsync(AuthenticationHeader AuthenticationHeader, GetProductsWithPricesRequest GetProductsWithPricesRequest)
        {
            GetProductsWithPricesRequest1 inValue = new GetProductsWithPricesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductsWithPricesRequest = GetProductsWithPricesRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetProductsWithPricesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductsWithPricesI18nResponse TorvozoInventoryServiceInterface.GetProductsWithPricesI18n(GetProductsWithPricesI18nRequest1 request)
        {
            return base.Channel.GetProductsWithPricesI18n(request);
        }
        
        public ProductData[] GetProductsWithPricesI18n(AuthenticationHeader AuthenticationHeader, GetProductsWithPricesI18nRequest GetProductsWithPricesI18nRequest)
        {
            GetProductsWithPricesI18nRequest1 inValue = new GetProductsWithPricesI18nRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductsWithPricesI18nRequest = GetProductsWithPricesI18nRequest;
            GetProductsWithPricesI18nResponse retVal = ((TorvozoInventoryServiceInterface)(this)).GetProductsWithPricesI18n(inValue);
            return retVal.GetProductsWithPricesI18nResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProductsWithPricesI18nResponse> TorvozoInventoryServiceInterface.GetProductsWithPricesI18nAsync(GetProductsWithPricesI18nRequest1 request)
        {
            return base.Channel.GetProductsWithPricesI18nAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductsWithPricesI18nResponse> GetProductsWithPricesI18nAsync(AuthenticationHeader AuthenticationHeader, GetProductsWithPricesI18nRequest GetProductsWithPricesI18nRequest)
        {
            GetProductsWithPricesI18nRequest1 inValue = new GetProductsWithPricesI18nRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductsWithPricesI18nRequest = GetProductsWithPricesI18nRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetProductsWithPricesI18nAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductGroupsResponse1 TorvozoInventoryServiceInterface.GetProductGroups(GetProductGroupsRequest1 request)
        {
            return base.Channel.GetProductGroups(request);
        }
        
        public GetProductGroupsResponse GetProductGroups(AuthenticationHeader AuthenticationHeader, GetProductGroupsRequest GetProductGroupsRequest)
        {
            GetProductGroupsRequest1 inValue = new GetProductGroupsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductGroupsRequest = GetProductGroupsRequest;
            GetProductGroupsResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetProductGroups(inValue);
            return retVal.GetProductGroupsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProductGroupsResponse1> TorvozoInventoryServiceInterface.GetProductGroupsAsync(GetProductGroupsRequest1 request)
        {
            return base.Channel.GetProductGroupsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductGroupsResponse1> GetProductGroupsAsync(AuthenticationHeader AuthenticationHeader, GetProductGroupsRequest GetProductGroupsRequest)
        {
            GetProductGroupsRequest1 inValue = new GetProductGroupsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetProductGroupsRequest = GetProductGroupsRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetProductGroupsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDynamicPricingRuleResponse1 TorvozoInventoryServiceInterface.GetDynamicPricingRule(GetDynamicPricingRuleRequest1 request)
        {
            return base.Channel.GetDynamicPricingRule(request);
        }
        
        public GetDynamicPricingRuleResponse GetDynamicPricingRule(AuthenticationHeader AuthenticationHeader, GetDynamicPricingRuleRequest GetDynamicPricingRuleRequest)
        {
            GetDynamicPricingRuleRequest1 inValue = new GetDynamicPricingRuleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDynamicPricingRuleRequest = GetDynamicPricingRuleRequest;
            GetDynamicPricingRuleResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetDynamicPricingRule(inValue);
            return retVal.GetDynamicPricingRuleResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDynamicPricingRuleResponse1> TorvozoInventoryServiceInterface.GetDynamicPricingRuleAsync(GetDynamicPricingRuleRequest1 request)
        {
            return base.Channel.GetDynamicPricingRuleAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDynamicPricingRuleResponse1> GetDynamicPricingRuleAsync(AuthenticationHeader AuthenticationHeader, GetDynamicPricingRuleRequest GetDynamicPricingRuleRequest)
        {
            GetDynamicPricingRuleRequest1 inValue = new GetDynamicPricingRuleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDynamicPricingRuleRequest = GetDynamicPricingRuleRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetDynamicPricingRuleAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTicketDefinitionMandatoryDataResponse TorvozoInventoryServiceInterface.GetTicketDefinitionMandatoryData(GetTicketDefinitionMandatoryDataRequest1 request)
        {
            return base.Channel.GetTicketDefinitionMandatoryData(request);
        }
        
        public PropertyValue[] GetTicketDefinitionMandatoryData(AuthenticationHeader AuthenticationHeader, GetTicketDefinitionMandatoryDataRequest GetTicketDefinitionMandatoryDataRequest)
        {
            GetTicketDefinitionMandatoryDataRequest1 inValue = new GetTicketDefinitionMandatoryDataRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketDefinitionMandatoryDataRequest = GetTicketDefinitionMandatoryDataRequest;
            GetTicketDefinitionMandatoryDataResponse retVal = ((TorvozoInventoryServiceInterface)(this)).GetTicketDefinitionMandatoryData(inValue);
            return retVal.GetTicketDefinitionMandatoryDataResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTicketDefinitionMandatoryDataResponse> TorvozoInventoryServiceInterface.GetTicketDefinitionMandatoryDataAsync(GetTicketDefinitionMandatoryDataRequest1 request)
        {
            return base.Channel.GetTicketDefinitionMandatoryDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTicketDefinitionMandatoryDataResponse> GetTicketDefinitionMandatoryDataAsync(AuthenticationHeader AuthenticationHeader, GetTicketDefinitionMandatoryDataRequest GetTicketDefinitionMandatoryDataRequest)
        {
            GetTicketDefinitionMandatoryDataRequest1 inValue = new GetTicketDefinitionMandatoryDataRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketDefinitionMandatoryDataRequest = GetTicketDefinitionMandatoryDataRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetTicketDefinitionMandatoryDataAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRequiredETicketKeysResponse1 TorvozoInventoryServiceInterface.GetRequiredETicketKeys(GetRequiredETicketKeysRequest1 request)
        {
            return base.Channel.GetRequiredETicketKeys(request);
        }
        
        public GetRequiredETicketKeysResponse GetRequiredETicketKeys(AuthenticationHeader AuthenticationHeader, GetRequiredETicketKeysRequest GetRequiredETicketKeysRequest)
        {
            GetRequiredETicketKeysRequest1 inValue = new GetRequiredETicketKeysRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetRequiredETicketKeysRequest = GetRequiredETicketKeysRequest;
            GetRequiredETicketKeysResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetRequiredETicketKeys(inValue);
            return retVal.GetRequiredETicketKeysResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRequiredETicketKeysResponse1> TorvozoInventoryServiceInterface.GetRequiredETicketKeysAsync(GetRequiredETicketKeysRequest1 request)
        {
            return base.Channel.GetRequiredETicketKeysAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetRequiredETicketKeysResponse1> GetRequiredETicketKeysAsync(AuthenticationHeader AuthenticationHeader, GetRequiredETicketKeysRequest GetRequiredETicketKeysRequest)
        {
            GetRequiredETicketKeysRequest1 inValue = new GetRequiredETicketKeysRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetRequiredETicketKeysRequest = GetRequiredETicketKeysRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetRequiredETicketKeysAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse1 TorvozoInventoryServiceInterface.GetVersion(GetVersionRequest1 request)
        {
            return base.Channel.GetVersion(request);
        }
        
        public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest)
        {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            GetVersionResponse1 retVal = ((TorvozoInventoryServiceInterface)(this)).GetVersion(inValue);
            return retVal.GetVersionResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVersionResponse1> TorvozoInventoryServiceInterface.GetVersionAsync(GetVersionRequest1 request)
        {
            return base.Channel.GetVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest)
        {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetVersionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTicketMediaProductAssignmentsResponse TorvozoInventoryServiceInterface.GetTicketMediaProductAssignments(GetTicketMediaProductAssignmentsRequest1 request)
        {
            return base.Channel.GetTicketMediaProductAssignments(request);
        }
        
        public TicketMediaProductAssignment[] GetTicketMediaProductAssignments(AuthenticationHeader AuthenticationHeader, GetTicketMediaProductAssignmentsRequest GetTicketMediaProductAssignmentsRequest)
        {
            GetTicketMediaProductAssignmentsRequest1 inValue = new GetTicketMediaProductAssignmentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketMediaProductAssignmentsRequest = GetTicketMediaProductAssignmentsRequest;
            GetTicketMediaProductAssignmentsResponse retVal = ((TorvozoInventoryServiceInterface)(this)).GetTicketMediaProductAssignments(inValue);
            return retVal.GetTicketMediaProductAssignmentsResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTicketMediaProductAssignmentsResponse> TorvozoInventoryServiceInterface.GetTicketMediaProductAssignmentsAsync(GetTicketMediaProductAssignmentsRequest1 request)
        {
            return base.Channel.GetTicketMediaProductAssignmentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTicketMediaProductAssignmentsResponse> GetTicketMediaProductAssignmentsAsync(AuthenticationHeader AuthenticationHeader, GetTicketMediaProductAssignmentsRequest GetTicketMediaProductAssignmentsRequest)
        {
            GetTicketMediaProductAssignmentsRequest1 inValue = new GetTicketMediaProductAssignmentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketMediaProductAssignmentsRequest = GetTicketMediaProductAssignmentsRequest;
            return ((TorvozoInventoryServiceInterface)(this)).GetTicketMediaProductAssignmentsAsync(inValue);
        }

        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }

        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_InventoryServicePort))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_InventoryServicePort))
            {
                return new System.ServiceModel.EndpointAddress("https://dummy.url/webservice/sc/v16/services/DTAInventoryServiceInterfacePort");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return TorvozoInventoryServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_InventoryServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return TorvozoInventoryServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_InventoryServicePort);
        }
        
        public enum EndpointConfiguration
        {
            
            Torvozo_InventoryServicePort,
        }

        public int Timeout
        {
            get
            {
                return System.Convert.ToInt32(InnerChannel.OperationTimeout.TotalMilliseconds);
            }
        }

        public string Url
        {
            get
            {
                return this.Endpoint.Address.Uri.AbsoluteUri.ToString();
            }
        }

        /// <summary>
        /// Authentication header to provide authentication information
        /// </summary>
        public AuthenticationHeader AuthenticationHeader { get; set; }

        public TorvoZo.Oss.ServiceCommon.ServiceClientInformation ServiceClientInfo
        {
            get
            {
                return _serviceClientInfo;
            }
            set
            {
                _serviceClientInfo = value;
                this.Endpoint.EndpointBehaviors.Remove(typeof(TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior));
                this.Endpoint.EndpointBehaviors.Add(new TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior(_serviceClientInfo));
            }
        }
    }
}
