namespace TorvoZo.Oss.OrderServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TorvozoSalesServiceInterfaceClient : System.ServiceModel.ClientBase<TorvozoSalesServiceInterface>, TorvozoSalesServiceInterface {
        
        private TorvoZo.Oss.ServiceCommon.ServiceClientInformation _serviceClientInfo;
        
        public TorvozoSalesServiceInterfaceClient() : 
                base(TorvozoSalesServiceInterfaceClient.GetDefaultBinding(), TorvozoSalesServiceInterfaceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = TorvozoSalesServiceInterfaceClient.EndpointConfiguration.Torvozo_SalesServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoSalesServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
                base(TorvozoSalesServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoSalesServiceInterfaceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }
        
        public TorvozoSalesServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TorvozoSalesServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoSalesServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TorvozoSalesServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public TorvozoSalesServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateContactOfOrderItemResponse1 TorvozoSalesServiceInterface.UpdateContactOfOrderItem(UpdateContactOfOrderItemRequest1 request) {
            return base.Channel.UpdateContactOfOrderItem(request);
        }
        
        public UpdateContactOfOrderItemResponse UpdateContactOfOrderItem(AuthenticationHeader AuthenticationHeader, UpdateContactOfOrderItemRequest UpdateContactOfOrderItemRequest) {
            UpdateContactOfOrderItemRequest1 inValue = new UpdateContactOfOrderItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactOfOrderItemRequest = UpdateContactOfOrderItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateContactOfOrderItem(inValue).UpdateContactOfOrderItemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateContactOfOrderItemResponse1> TorvozoSalesServiceInterface.UpdateContactOfOrderItemAsync(UpdateContactOfOrderItemRequest1 request) {
            return base.Channel.UpdateContactOfOrderItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateContactOfOrderItemResponse1> UpdateContactOfOrderItemAsync(AuthenticationHeader AuthenticationHeader, UpdateContactOfOrderItemRequest UpdateContactOfOrderItemRequest) {
            UpdateContactOfOrderItemRequest1 inValue = new UpdateContactOfOrderItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactOfOrderItemRequest = UpdateContactOfOrderItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateContactOfOrderItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddContactToShiftTransactionResponse1 TorvozoSalesServiceInterface.AddContactToShiftTransaction(AddContactToShiftTransactionRequest1 request) {
            return base.Channel.AddContactToShiftTransaction(request);
        }
        
        public AddContactToShiftTransactionResponse AddContactToShiftTransaction(AuthenticationHeader AuthenticationHeader, AddContactToShiftTransactionRequest AddContactToShiftTransactionRequest) {
            AddContactToShiftTransactionRequest1 inValue = new AddContactToShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.AddContactToShiftTransactionRequest = AddContactToShiftTransactionRequest;
            return ((TorvozoSalesServiceInterface)(this)).AddContactToShiftTransaction(inValue).AddContactToShiftTransactionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddContactToShiftTransactionResponse1> TorvozoSalesServiceInterface.AddContactToShiftTransactionAsync(AddContactToShiftTransactionRequest1 request) {
            return base.Channel.AddContactToShiftTransactionAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddContactToShiftTransactionResponse1> AddContactToShiftTransactionAsync(AuthenticationHeader AuthenticationHeader, AddContactToShiftTransactionRequest AddContactToShiftTransactionRequest) {
            AddContactToShiftTransactionRequest1 inValue = new AddContactToShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.AddContactToShiftTransactionRequest = AddContactToShiftTransactionRequest;
            return ((TorvozoSalesServiceInterface)(this)).AddContactToShiftTransactionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateContactOfTicketItemResponse1 TorvozoSalesServiceInterface.UpdateContactOfTicketItem(UpdateContactOfTicketItemRequest1 request) {
            return base.Channel.UpdateContactOfTicketItem(request);
        }
        
        public UpdateContactOfTicketItemResponse UpdateContactOfTicketItem(AuthenticationHeader AuthenticationHeader, UpdateContactOfTicketItemRequest UpdateContactOfTicketItemRequest) {
            UpdateContactOfTicketItemRequest1 inValue = new UpdateContactOfTicketItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactOfTicketItemRequest = UpdateContactOfTicketItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateContactOfTicketItem(inValue).UpdateContactOfTicketItemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateContactOfTicketItemResponse1> TorvozoSalesServiceInterface.UpdateContactOfTicketItemAsync(UpdateContactOfTicketItemRequest1 request) {
            return base.Channel.UpdateContactOfTicketItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateContactOfTicketItemResponse1> UpdateContactOfTicketItemAsync(AuthenticationHeader AuthenticationHeader, UpdateContactOfTicketItemRequest UpdateContactOfTicketItemRequest) {
            UpdateContactOfTicketItemRequest1 inValue = new UpdateContactOfTicketItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactOfTicketItemRequest = UpdateContactOfTicketItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateContactOfTicketItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckDataCarrierReturnResponse1 TorvozoSalesServiceInterface.CheckDataCarrierReturn(CheckDataCarrierReturnRequest1 request) {
            return base.Channel.CheckDataCarrierReturn(request);
        }
        
        public CheckDataCarrierReturnResponse CheckDataCarrierReturn(AuthenticationHeader AuthenticationHeader, CheckDataCarrierReturnRequest CheckDataCarrierReturnRequest) {
            CheckDataCarrierReturnRequest1 inValue = new CheckDataCarrierReturnRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CheckDataCarrierReturnRequest = CheckDataCarrierReturnRequest;
            return ((TorvozoSalesServiceInterface)(this)).CheckDataCarrierReturn(inValue).CheckDataCarrierReturnResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CheckDataCarrierReturnResponse1> TorvozoSalesServiceInterface.CheckDataCarrierReturnAsync(CheckDataCarrierReturnRequest1 request) {
            return base.Channel.CheckDataCarrierReturnAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckDataCarrierReturnResponse1> CheckDataCarrierReturnAsync(AuthenticationHeader AuthenticationHeader, CheckDataCarrierReturnRequest CheckDataCarrierReturnRequest) {
            CheckDataCarrierReturnRequest1 inValue = new CheckDataCarrierReturnRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CheckDataCarrierReturnRequest = CheckDataCarrierReturnRequest;
            return ((TorvozoSalesServiceInterface)(this)).CheckDataCarrierReturnAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReturnDataCarriersResponse1 TorvozoSalesServiceInterface.ReturnDataCarriers(ReturnDataCarriersRequest1 request) {
            return base.Channel.ReturnDataCarriers(request);
        }
        
        public ReturnDataCarriersResponse ReturnDataCarriers(AuthenticationHeader AuthenticationHeader, ReturnDataCarriersRequest ReturnDataCarriersRequest) {
            ReturnDataCarriersRequest1 inValue = new ReturnDataCarriersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReturnDataCarriersRequest = ReturnDataCarriersRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReturnDataCarriers(inValue).ReturnDataCarriersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReturnDataCarriersResponse1> TorvozoSalesServiceInterface.ReturnDataCarriersAsync(ReturnDataCarriersRequest1 request) {
            return base.Channel.ReturnDataCarriersAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReturnDataCarriersResponse1> ReturnDataCarriersAsync(AuthenticationHeader AuthenticationHeader, ReturnDataCarriersRequest ReturnDataCarriersRequest) {
            ReturnDataCarriersRequest1 inValue = new ReturnDataCarriersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReturnDataCarriersRequest = ReturnDataCarriersRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReturnDataCarriersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReturnCheckedDataCarriersResponse1 TorvozoSalesServiceInterface.ReturnCheckedDataCarriers(ReturnCheckedDataCarriersRequest1 request) {
            return base.Channel.ReturnCheckedDataCarriers(request);
        }
        
        public ReturnCheckedDataCarriersResponse ReturnCheckedDataCarriers(AuthenticationHeader AuthenticationHeader, ReturnCheckedDataCarriersRequest ReturnCheckedDataCarriersRequest) {
            ReturnCheckedDataCarriersRequest1 inValue = new ReturnCheckedDataCarriersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReturnCheckedDataCarriersRequest = ReturnCheckedDataCarriersRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReturnCheckedDataCarriers(inValue).ReturnCheckedDataCarriersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReturnCheckedDataCarriersResponse1> TorvozoSalesServiceInterface.ReturnCheckedDataCarriersAsync(ReturnCheckedDataCarriersRequest1 request) {
            return base.Channel.ReturnCheckedDataCarriersAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReturnCheckedDataCarriersResponse1> ReturnCheckedDataCarriersAsync(AuthenticationHeader AuthenticationHeader, ReturnCheckedDataCarriersRequest ReturnCheckedDataCarriersRequest) {
            ReturnCheckedDataCarriersRequest1 inValue = new ReturnCheckedDataCarriersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReturnCheckedDataCarriersRequest = ReturnCheckedDataCarriersRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReturnCheckedDataCarriersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateOrderResponse1 TorvozoSalesServiceInterface.CreateOrder(CreateOrderRequest1 request) {
            return base.Channel.CreateOrder(request);
        }
        
        public CreateOrderResponse CreateOrder(AuthenticationHeader AuthenticationHeader, CreateOrderRequest CreateOrderRequest) {
            CreateOrderRequest1 inValue = new CreateOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateOrderRequest = CreateOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateOrder(inValue).CreateOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateOrderResponse1> TorvozoSalesServiceInterface.CreateOrderAsync(CreateOrderRequest1 request) {
            return base.Channel.CreateOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateOrderResponse1> CreateOrderAsync(AuthenticationHeader AuthenticationHeader, CreateOrderRequest CreateOrderRequest) {
            CreateOrderRequest1 inValue = new CreateOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateOrderRequest = CreateOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrdersResponse1 TorvozoSalesServiceInterface.GetOrders(GetOrdersRequest1 request) {
            return base.Channel.GetOrders(request);
        }
        
        public GetOrdersResponse GetOrders(AuthenticationHeader AuthenticationHeader, GetOrdersRequest GetOrdersRequest) {
            GetOrdersRequest1 inValue = new GetOrdersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrdersRequest = GetOrdersRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrders(inValue).GetOrdersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrdersResponse1> TorvozoSalesServiceInterface.GetOrdersAsync(GetOrdersRequest1 request) {
            return base.Channel.GetOrdersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOrdersResponse1> GetOrdersAsync(AuthenticationHeader AuthenticationHeader, GetOrdersRequest GetOrdersRequest) {
            GetOrdersRequest1 inValue = new GetOrdersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrdersRequest = GetOrdersRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrdersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReservedOrdersResponse1 TorvozoSalesServiceInterface.GetReservedOrders(GetReservedOrdersRequest1 request) {
            return base.Channel.GetReservedOrders(request);
        }
        
        public GetReservedOrdersResponse GetReservedOrders(AuthenticationHeader AuthenticationHeader, GetReservedOrdersRequest GetReservedOrdersRequest) {
            GetReservedOrdersRequest1 inValue = new GetReservedOrdersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetReservedOrdersRequest = GetReservedOrdersRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetReservedOrders(inValue).GetReservedOrdersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetReservedOrdersResponse1> TorvozoSalesServiceInterface.GetReservedOrdersAsync(GetReservedOrdersRequest1 request) {
            return base.Channel.GetReservedOrdersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetReservedOrdersResponse1> GetReservedOrdersAsync(AuthenticationHeader AuthenticationHeader, GetReservedOrdersRequest GetReservedOrdersRequest) {
            GetReservedOrdersRequest1 inValue = new GetReservedOrdersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetReservedOrdersRequest = GetReservedOrdersRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetReservedOrdersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrdersCompressedResponse1 TorvozoSalesServiceInterface.GetOrdersCompressed(GetOrdersCompressedRequest1 request) {
            return base.Channel.GetOrdersCompressed(request);
        }
        
        public GetOrdersCompressedResponse GetOrdersCompressed(AuthenticationHeader AuthenticationHeader, GetOrdersCompressedRequest GetOrdersCompressedRequest) {
            GetOrdersCompressedRequest1 inValue = new GetOrdersCompressedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrdersCompressedRequest = GetOrdersCompressedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrdersCompressed(inValue).GetOrdersCompressedResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrdersCompressedResponse1> TorvozoSalesServiceInterface.GetOrdersCompressedAsync(GetOrdersCompressedRequest1 request) {
            return base.Channel.GetOrdersCompressedAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOrdersCompressedResponse1> GetOrdersCompressedAsync(AuthenticationHeader AuthenticationHeader, GetOrdersCompressedRequest GetOrdersCompressedRequest) {
            GetOrdersCompressedRequest1 inValue = new GetOrdersCompressedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrdersCompressedRequest = GetOrdersCompressedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrdersCompressedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrdersPagedResponse1 TorvozoSalesServiceInterface.GetOrdersPaged(GetOrdersPagedRequest1 request) {
            return base.Channel.GetOrdersPaged(request);
        }
        
        public GetOrdersPagedResponse GetOrdersPaged(AuthenticationHeader AuthenticationHeader, GetOrdersPagedRequest GetOrdersPagedRequest) {
            GetOrdersPagedRequest1 inValue = new GetOrdersPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrdersPagedRequest = GetOrdersPagedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrdersPaged(inValue).GetOrdersPagedResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrdersPagedResponse1> TorvozoSalesServiceInterface.GetOrdersPagedAsync(GetOrdersPagedRequest1 request) {
            return base.Channel.GetOrdersPagedAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOrdersPagedResponse1> GetOrdersPagedAsync(AuthenticationHeader AuthenticationHeader, GetOrdersPagedRequest GetOrdersPagedRequest) {
            GetOrdersPagedRequest1 inValue = new GetOrdersPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrdersPagedRequest = GetOrdersPagedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrdersPagedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReservedOrdersPagedResponse1 TorvozoSalesServiceInterface.GetReservedOrdersPaged(GetReservedOrdersPagedRequest1 request) {
            return base.Channel.GetReservedOrdersPaged(request);
        }
        
        public GetReservedOrdersPagedResponse GetReservedOrdersPaged(AuthenticationHeader AuthenticationHeader, GetReservedOrdersPagedRequest GetReservedOrdersPagedRequest) {
            GetReservedOrdersPagedRequest1 inValue = new GetReservedOrdersPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetReservedOrdersPagedRequest = GetReservedOrdersPagedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetReservedOrdersPaged(inValue).GetReservedOrdersPagedResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetReservedOrdersPagedResponse1> TorvozoSalesServiceInterface.GetReservedOrdersPagedAsync(GetReservedOrdersPagedRequest1 request) {
            return base.Channel.GetReservedOrdersPagedAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetReservedOrdersPagedResponse1> GetReservedOrdersPagedAsync(AuthenticationHeader AuthenticationHeader, GetReservedOrdersPagedRequest GetReservedOrdersPagedRequest) {
            GetReservedOrdersPagedRequest1 inValue = new GetReservedOrdersPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetReservedOrdersPagedRequest = GetReservedOrdersPagedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetReservedOrdersPagedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrdersCompressedPagedResponse1 TorvozoSalesServiceInterface.GetOrdersCompressedPaged(GetOrdersCompressedPagedRequest1 request) {
            return base.Channel.GetOrdersCompressedPaged(request);
        }
        
        public GetOrdersCompressedPagedResponse GetOrdersCompressedPaged(AuthenticationHeader AuthenticationHeader, GetOrdersCompressedPagedRequest GetOrdersCompressedPagedRequest) {
            GetOrdersCompressedPagedRequest1 inValue = new GetOrdersCompressedPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrdersCompressedPagedRequest = GetOrdersCompressedPagedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrdersCompressedPaged(inValue).GetOrdersCompressedPagedResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrdersCompressedPagedResponse1> TorvozoSalesServiceInterface.GetOrdersCompressedPagedAsync(GetOrdersCompressedPagedRequest1 request) {
            return base.Channel.GetOrdersCompressedPagedAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOrdersCompressedPagedResponse1> GetOrdersCompressedPagedAsync(AuthenticationHeader AuthenticationHeader, GetOrdersCompressedPagedRequest GetOrdersCompressedPagedRequest) {
            GetOrdersCompressedPagedRequest1 inValue = new GetOrdersCompressedPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrdersCompressedPagedRequest = GetOrdersCompressedPagedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrdersCompressedPagedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTicketItemsByStatusChangeResponse1 TorvozoSalesServiceInterface.GetTicketItemsByStatusChange(GetTicketItemsByStatusChangeRequest1 request) {
            return base.Channel.GetTicketItemsByStatusChange(request);
        }
        
        public GetTicketItemsByStatusChangeResponse GetTicketItemsByStatusChange(AuthenticationHeader AuthenticationHeader, GetTicketItemsByStatusChangeRequest GetTicketItemsByStatusChangeRequest) {
            GetTicketItemsByStatusChangeRequest1 inValue = new GetTicketItemsByStatusChangeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketItemsByStatusChangeRequest = GetTicketItemsByStatusChangeRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetTicketItemsByStatusChange(inValue).GetTicketItemsByStatusChangeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTicketItemsByStatusChangeResponse1> TorvozoSalesServiceInterface.GetTicketItemsByStatusChangeAsync(GetTicketItemsByStatusChangeRequest1 request) {
            return base.Channel.GetTicketItemsByStatusChangeAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTicketItemsByStatusChangeResponse1> GetTicketItemsByStatusChangeAsync(AuthenticationHeader AuthenticationHeader, GetTicketItemsByStatusChangeRequest GetTicketItemsByStatusChangeRequest) {
            GetTicketItemsByStatusChangeRequest1 inValue = new GetTicketItemsByStatusChangeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketItemsByStatusChangeRequest = GetTicketItemsByStatusChangeRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetTicketItemsByStatusChangeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchTicketItemResponse1 TorvozoSalesServiceInterface.SearchTicketItem(SearchTicketItemRequest1 request) {
            return base.Channel.SearchTicketItem(request);
        }
        
        public SearchTicketItemResponse SearchTicketItem(AuthenticationHeader AuthenticationHeader, SearchTicketItemRequest SearchTicketItemRequest) {
            SearchTicketItemRequest1 inValue = new SearchTicketItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchTicketItemRequest = SearchTicketItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).SearchTicketItem(inValue).SearchTicketItemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchTicketItemResponse1> TorvozoSalesServiceInterface.SearchTicketItemAsync(SearchTicketItemRequest1 request) {
            return base.Channel.SearchTicketItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<SearchTicketItemResponse1> SearchTicketItemAsync(AuthenticationHeader AuthenticationHeader, SearchTicketItemRequest SearchTicketItemRequest) {
            SearchTicketItemRequest1 inValue = new SearchTicketItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchTicketItemRequest = SearchTicketItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).SearchTicketItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTicketItemDetailsResponse1 TorvozoSalesServiceInterface.GetTicketItemDetails(GetTicketItemDetailsRequest1 request) {
            return base.Channel.GetTicketItemDetails(request);
        }
        
        public GetTicketItemDetailsResponse GetTicketItemDetails(AuthenticationHeader AuthenticationHeader, GetTicketItemDetailsRequest GetTicketItemDetailsRequest) {
            GetTicketItemDetailsRequest1 inValue = new GetTicketItemDetailsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketItemDetailsRequest = GetTicketItemDetailsRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetTicketItemDetails(inValue).GetTicketItemDetailsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTicketItemDetailsResponse1> TorvozoSalesServiceInterface.GetTicketItemDetailsAsync(GetTicketItemDetailsRequest1 request) {
            return base.Channel.GetTicketItemDetailsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTicketItemDetailsResponse1> GetTicketItemDetailsAsync(AuthenticationHeader AuthenticationHeader, GetTicketItemDetailsRequest GetTicketItemDetailsRequest) {
            GetTicketItemDetailsRequest1 inValue = new GetTicketItemDetailsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketItemDetailsRequest = GetTicketItemDetailsRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetTicketItemDetailsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTicketItemDetailsEnhancedResponse1 TorvozoSalesServiceInterface.GetTicketItemDetailsEnhanced(GetTicketItemDetailsEnhancedRequest1 request) {
            return base.Channel.GetTicketItemDetailsEnhanced(request);
        }
        
        public GetTicketItemDetailsEnhancedResponse GetTicketItemDetailsEnhanced(AuthenticationHeader AuthenticationHeader, GetTicketItemDetailsEnhancedRequest GetTicketItemDetailsEnhancedRequest) {
            GetTicketItemDetailsEnhancedRequest1 inValue = new GetTicketItemDetailsEnhancedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketItemDetailsEnhancedRequest = GetTicketItemDetailsEnhancedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetTicketItemDetailsEnhanced(inValue).GetTicketItemDetailsEnhancedResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTicketItemDetailsEnhancedResponse1> TorvozoSalesServiceInterface.GetTicketItemDetailsEnhancedAsync(GetTicketItemDetailsEnhancedRequest1 request) {
            return base.Channel.GetTicketItemDetailsEnhancedAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTicketItemDetailsEnhancedResponse1> GetTicketItemDetailsEnhancedAsync(AuthenticationHeader AuthenticationHeader, GetTicketItemDetailsEnhancedRequest GetTicketItemDetailsEnhancedRequest) {
            GetTicketItemDetailsEnhancedRequest1 inValue = new GetTicketItemDetailsEnhancedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetTicketItemDetailsEnhancedRequest = GetTicketItemDetailsEnhancedRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetTicketItemDetailsEnhancedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrderResponse1 TorvozoSalesServiceInterface.GetOrder(GetOrderRequest1 request) {
            return base.Channel.GetOrder(request);
        }
        
        public GetOrderResponse GetOrder(AuthenticationHeader AuthenticationHeader, GetOrderRequest GetOrderRequest) {
            GetOrderRequest1 inValue = new GetOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrderRequest = GetOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrder(inValue).GetOrderResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrderResponse1> TorvozoSalesServiceInterface.GetOrderAsync(GetOrderRequest1 request) {
            return base.Channel.GetOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOrderResponse1> GetOrderAsync(AuthenticationHeader AuthenticationHeader, GetOrderRequest GetOrderRequest) {
            GetOrderRequest1 inValue = new GetOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetOrderRequest = GetOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateOrderAttributesResponse1 TorvozoSalesServiceInterface.UpdateOrderAttributes(UpdateOrderAttributesRequest1 request) {
            return base.Channel.UpdateOrderAttributes(request);
        }
        
        public UpdateOrderAttributesResponse UpdateOrderAttributes(AuthenticationHeader AuthenticationHeader, UpdateOrderAttributesRequest UpdateOrderAttributesRequest) {
            UpdateOrderAttributesRequest1 inValue = new UpdateOrderAttributesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateOrderAttributesRequest = UpdateOrderAttributesRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateOrderAttributes(inValue).UpdateOrderAttributesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateOrderAttributesResponse1> TorvozoSalesServiceInterface.UpdateOrderAttributesAsync(UpdateOrderAttributesRequest1 request) {
            return base.Channel.UpdateOrderAttributesAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateOrderAttributesResponse1> UpdateOrderAttributesAsync(AuthenticationHeader AuthenticationHeader, UpdateOrderAttributesRequest UpdateOrderAttributesRequest) {
            UpdateOrderAttributesRequest1 inValue = new UpdateOrderAttributesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateOrderAttributesRequest = UpdateOrderAttributesRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateOrderAttributesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateOrderItemAttributesResponse1 TorvozoSalesServiceInterface.UpdateOrderItemAttributes(UpdateOrderItemAttributesRequest1 request) {
            return base.Channel.UpdateOrderItemAttributes(request);
        }
        
        public UpdateOrderItemAttributesResponse UpdateOrderItemAttributes(AuthenticationHeader AuthenticationHeader, UpdateOrderItemAttributesRequest UpdateOrderItemAttributesRequest) {
            UpdateOrderItemAttributesRequest1 inValue = new UpdateOrderItemAttributesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateOrderItemAttributesRequest = UpdateOrderItemAttributesRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateOrderItemAttributes(inValue).UpdateOrderItemAttributesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateOrderItemAttributesResponse1> TorvozoSalesServiceInterface.UpdateOrderItemAttributesAsync(UpdateOrderItemAttributesRequest1 request) {
            return base.Channel.UpdateOrderItemAttributesAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateOrderItemAttributesResponse1> UpdateOrderItemAttributesAsync(AuthenticationHeader AuthenticationHeader, UpdateOrderItemAttributesRequest UpdateOrderItemAttributesRequest) {
            UpdateOrderItemAttributesRequest1 inValue = new UpdateOrderItemAttributesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateOrderItemAttributesRequest = UpdateOrderItemAttributesRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateOrderItemAttributesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateTicketItemAttributesResponse1 TorvozoSalesServiceInterface.UpdateTicketItemAttributes(UpdateTicketItemAttributesRequest1 request) {
            return base.Channel.UpdateTicketItemAttributes(request);
        }
        
        public UpdateTicketItemAttributesResponse UpdateTicketItemAttributes(AuthenticationHeader AuthenticationHeader, UpdateTicketItemAttributesRequest UpdateTicketItemAttributesRequest) {
            UpdateTicketItemAttributesRequest1 inValue = new UpdateTicketItemAttributesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateTicketItemAttributesRequest = UpdateTicketItemAttributesRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateTicketItemAttributes(inValue).UpdateTicketItemAttributesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateTicketItemAttributesResponse1> TorvozoSalesServiceInterface.UpdateTicketItemAttributesAsync(UpdateTicketItemAttributesRequest1 request) {
            return base.Channel.UpdateTicketItemAttributesAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateTicketItemAttributesResponse1> UpdateTicketItemAttributesAsync(AuthenticationHeader AuthenticationHeader, UpdateTicketItemAttributesRequest UpdateTicketItemAttributesRequest) {
            UpdateTicketItemAttributesRequest1 inValue = new UpdateTicketItemAttributesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateTicketItemAttributesRequest = UpdateTicketItemAttributesRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateTicketItemAttributesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelOrderResponse1 TorvozoSalesServiceInterface.CancelOrder(CancelOrderRequest1 request) {
            return base.Channel.CancelOrder(request);
        }
        
        public CancelOrderResponse CancelOrder(AuthenticationHeader AuthenticationHeader, CancelOrderRequest CancelOrderRequest) {
            CancelOrderRequest1 inValue = new CancelOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderRequest = CancelOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrder(inValue).CancelOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelOrderResponse1> TorvozoSalesServiceInterface.CancelOrderAsync(CancelOrderRequest1 request) {
            return base.Channel.CancelOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelOrderResponse1> CancelOrderAsync(AuthenticationHeader AuthenticationHeader, CancelOrderRequest CancelOrderRequest) {
            CancelOrderRequest1 inValue = new CancelOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderRequest = CancelOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RollbackOrderResponse1 TorvozoSalesServiceInterface.RollbackOrder(RollbackOrderRequest1 request) {
            return base.Channel.RollbackOrder(request);
        }
        
        public RollbackOrderResponse RollbackOrder(AuthenticationHeader AuthenticationHeader, RollbackOrderRequest RollbackOrderRequest) {
            RollbackOrderRequest1 inValue = new RollbackOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RollbackOrderRequest = RollbackOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).RollbackOrder(inValue).RollbackOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RollbackOrderResponse1> TorvozoSalesServiceInterface.RollbackOrderAsync(RollbackOrderRequest1 request) {
            return base.Channel.RollbackOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<RollbackOrderResponse1> RollbackOrderAsync(AuthenticationHeader AuthenticationHeader, RollbackOrderRequest RollbackOrderRequest) {
            RollbackOrderRequest1 inValue = new RollbackOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RollbackOrderRequest = RollbackOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).RollbackOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteConsumptionItemResponse1 TorvozoSalesServiceInterface.DeleteConsumptionItem(DeleteConsumptionItemRequest1 request) {
            return base.Channel.DeleteConsumptionItem(request);
        }
        
        public DeleteConsumptionItemResponse DeleteConsumptionItem(AuthenticationHeader AuthenticationHeader, DeleteConsumptionItemRequest DeleteConsumptionItemRequest) {
            DeleteConsumptionItemRequest1 inValue = new DeleteConsumptionItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteConsumptionItemRequest = DeleteConsumptionItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).DeleteConsumptionItem(inValue).DeleteConsumptionItemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteConsumptionItemResponse1> TorvozoSalesServiceInterface.DeleteConsumptionItemAsync(DeleteConsumptionItemRequest1 request) {
            return base.Channel.DeleteConsumptionItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteConsumptionItemResponse1> DeleteConsumptionItemAsync(AuthenticationHeader AuthenticationHeader, DeleteConsumptionItemRequest DeleteConsumptionItemRequest) {
            DeleteConsumptionItemRequest1 inValue = new DeleteConsumptionItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteConsumptionItemRequest = DeleteConsumptionItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).DeleteConsumptionItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelReservedOrderResponse1 TorvozoSalesServiceInterface.CancelReservedOrder(CancelReservedOrderRequest1 request) {
            return base.Channel.CancelReservedOrder(request);
        }
        
        public CancelReservedOrderResponse CancelReservedOrder(AuthenticationHeader AuthenticationHeader, CancelReservedOrderRequest CancelReservedOrderRequest) {
            CancelReservedOrderRequest1 inValue = new CancelReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelReservedOrderRequest = CancelReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelReservedOrder(inValue).CancelReservedOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelReservedOrderResponse1> TorvozoSalesServiceInterface.CancelReservedOrderAsync(CancelReservedOrderRequest1 request) {
            return base.Channel.CancelReservedOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelReservedOrderResponse1> CancelReservedOrderAsync(AuthenticationHeader AuthenticationHeader, CancelReservedOrderRequest CancelReservedOrderRequest) {
            CancelReservedOrderRequest1 inValue = new CancelReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelReservedOrderRequest = CancelReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelReservedOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CommitReservedOrderResponse1 TorvozoSalesServiceInterface.CommitReservedOrder(CommitReservedOrderRequest1 request) {
            return base.Channel.CommitReservedOrder(request);
        }
        
        public CommitReservedOrderResponse CommitReservedOrder(AuthenticationHeader AuthenticationHeader, CommitReservedOrderRequest CommitReservedOrderRequest) {
            CommitReservedOrderRequest1 inValue = new CommitReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CommitReservedOrderRequest = CommitReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CommitReservedOrder(inValue).CommitReservedOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CommitReservedOrderResponse1> TorvozoSalesServiceInterface.CommitReservedOrderAsync(CommitReservedOrderRequest1 request) {
            return base.Channel.CommitReservedOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CommitReservedOrderResponse1> CommitReservedOrderAsync(AuthenticationHeader AuthenticationHeader, CommitReservedOrderRequest CommitReservedOrderRequest) {
            CommitReservedOrderRequest1 inValue = new CommitReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CommitReservedOrderRequest = CommitReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CommitReservedOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelOrderItemResponse1 TorvozoSalesServiceInterface.CancelOrderItem(CancelOrderItemRequest1 request) {
            return base.Channel.CancelOrderItem(request);
        }
        
        public CancelOrderItemResponse CancelOrderItem(AuthenticationHeader AuthenticationHeader, CancelOrderItemRequest CancelOrderItemRequest) {
            CancelOrderItemRequest1 inValue = new CancelOrderItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderItemRequest = CancelOrderItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderItem(inValue).CancelOrderItemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelOrderItemResponse1> TorvozoSalesServiceInterface.CancelOrderItemAsync(CancelOrderItemRequest1 request) {
            return base.Channel.CancelOrderItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelOrderItemResponse1> CancelOrderItemAsync(AuthenticationHeader AuthenticationHeader, CancelOrderItemRequest CancelOrderItemRequest) {
            CancelOrderItemRequest1 inValue = new CancelOrderItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderItemRequest = CancelOrderItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelOrderItemsResponse1 TorvozoSalesServiceInterface.CancelOrderItems(CancelOrderItemsRequest1 request) {
            return base.Channel.CancelOrderItems(request);
        }
        
        public CancelOrderItemsResponse CancelOrderItems(AuthenticationHeader AuthenticationHeader, CancelOrderItemsRequest CancelOrderItemsRequest) {
            CancelOrderItemsRequest1 inValue = new CancelOrderItemsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderItemsRequest = CancelOrderItemsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderItems(inValue).CancelOrderItemsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelOrderItemsResponse1> TorvozoSalesServiceInterface.CancelOrderItemsAsync(CancelOrderItemsRequest1 request) {
            return base.Channel.CancelOrderItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelOrderItemsResponse1> CancelOrderItemsAsync(AuthenticationHeader AuthenticationHeader, CancelOrderItemsRequest CancelOrderItemsRequest) {
            CancelOrderItemsRequest1 inValue = new CancelOrderItemsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderItemsRequest = CancelOrderItemsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelTicketOrderItemsResponse1 TorvozoSalesServiceInterface.CancelTicketOrderItems(CancelTicketOrderItemsRequest1 request) {
            return base.Channel.CancelTicketOrderItems(request);
        }
        
        public CancelTicketOrderItemsResponse CancelTicketOrderItems(AuthenticationHeader AuthenticationHeader, CancelTicketOrderItemsRequest CancelTicketOrderItemsRequest) {
            CancelTicketOrderItemsRequest1 inValue = new CancelTicketOrderItemsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelTicketOrderItemsRequest = CancelTicketOrderItemsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelTicketOrderItems(inValue).CancelTicketOrderItemsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelTicketOrderItemsResponse1> TorvozoSalesServiceInterface.CancelTicketOrderItemsAsync(CancelTicketOrderItemsRequest1 request) {
            return base.Channel.CancelTicketOrderItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelTicketOrderItemsResponse1> CancelTicketOrderItemsAsync(AuthenticationHeader AuthenticationHeader, CancelTicketOrderItemsRequest CancelTicketOrderItemsRequest) {
            CancelTicketOrderItemsRequest1 inValue = new CancelTicketOrderItemsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelTicketOrderItemsRequest = CancelTicketOrderItemsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelTicketOrderItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateReservedOrderResponse1 TorvozoSalesServiceInterface.CreateReservedOrder(CreateReservedOrderRequest1 request) {
            return base.Channel.CreateReservedOrder(request);
        }
        
        public CreateReservedOrderResponse CreateReservedOrder(AuthenticationHeader AuthenticationHeader, CreateReservedOrderRequest CreateReservedOrderRequest) {
            CreateReservedOrderRequest1 inValue = new CreateReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateReservedOrderRequest = CreateReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateReservedOrder(inValue).CreateReservedOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateReservedOrderResponse1> TorvozoSalesServiceInterface.CreateReservedOrderAsync(CreateReservedOrderRequest1 request) {
            return base.Channel.CreateReservedOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateReservedOrderResponse1> CreateReservedOrderAsync(AuthenticationHeader AuthenticationHeader, CreateReservedOrderRequest CreateReservedOrderRequest) {
            CreateReservedOrderRequest1 inValue = new CreateReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateReservedOrderRequest = CreateReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateReservedOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateReservedOrderResponse1 TorvozoSalesServiceInterface.UpdateReservedOrder(UpdateReservedOrderRequest1 request) {
            return base.Channel.UpdateReservedOrder(request);
        }
        
        public UpdateReservedOrderResponse UpdateReservedOrder(AuthenticationHeader AuthenticationHeader, UpdateReservedOrderRequest UpdateReservedOrderRequest) {
            UpdateReservedOrderRequest1 inValue = new UpdateReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateReservedOrderRequest = UpdateReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateReservedOrder(inValue).UpdateReservedOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateReservedOrderResponse1> TorvozoSalesServiceInterface.UpdateReservedOrderAsync(UpdateReservedOrderRequest1 request) {
            return base.Channel.UpdateReservedOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateReservedOrderResponse1> UpdateReservedOrderAsync(AuthenticationHeader AuthenticationHeader, UpdateReservedOrderRequest UpdateReservedOrderRequest) {
            UpdateReservedOrderRequest1 inValue = new UpdateReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateReservedOrderRequest = UpdateReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).UpdateReservedOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateIdentificationResponse1 TorvozoSalesServiceInterface.ValidateIdentification(ValidateIdentificationRequest1 request) {
            return base.Channel.ValidateIdentification(request);
        }
        
        public ValidateIdentificationResponse ValidateIdentification(AuthenticationHeader AuthenticationHeader, ValidateIdentificationRequest ValidateIdentificationRequest) {
            ValidateIdentificationRequest1 inValue = new ValidateIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ValidateIdentificationRequest = ValidateIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).ValidateIdentification(inValue).ValidateIdentificationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ValidateIdentificationResponse1> TorvozoSalesServiceInterface.ValidateIdentificationAsync(ValidateIdentificationRequest1 request) {
            return base.Channel.ValidateIdentificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<ValidateIdentificationResponse1> ValidateIdentificationAsync(AuthenticationHeader AuthenticationHeader, ValidateIdentificationRequest ValidateIdentificationRequest) {
            ValidateIdentificationRequest1 inValue = new ValidateIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ValidateIdentificationRequest = ValidateIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).ValidateIdentificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateTorvozoIdentificationResponse1 TorvozoSalesServiceInterface.ValidateTorvozoIdentification(ValidateTorvozoIdentificationRequest1 request) {
            return base.Channel.ValidateTorvozoIdentification(request);
        }
        
        public ValidateTorvozoIdentificationResponse ValidateTorvozoIdentification(AuthenticationHeader AuthenticationHeader, ValidateTorvozoIdentificationRequest ValidateTorvozoIdentificationRequest) {
            ValidateTorvozoIdentificationRequest1 inValue = new ValidateTorvozoIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ValidateTorvozoIdentificationRequest = ValidateTorvozoIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).ValidateTorvozoIdentification(inValue).ValidateTorvozoIdentificationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ValidateTorvozoIdentificationResponse1> TorvozoSalesServiceInterface.ValidateTorvozoIdentificationAsync(ValidateTorvozoIdentificationRequest1 request) {
            return base.Channel.ValidateTorvozoIdentificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<ValidateTorvozoIdentificationResponse1> ValidateTorvozoIdentificationAsync(AuthenticationHeader AuthenticationHeader, ValidateTorvozoIdentificationRequest ValidateTorvozoIdentificationRequest) {
            ValidateTorvozoIdentificationRequest1 inValue = new ValidateTorvozoIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ValidateTorvozoIdentificationRequest = ValidateTorvozoIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).ValidateTorvozoIdentificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BlockIdentificationResponse1 TorvozoSalesServiceInterface.BlockIdentification(BlockIdentificationRequest1 request) {
            return base.Channel.BlockIdentification(request);
        }
        
        public BlockIdentificationResponse BlockIdentification(AuthenticationHeader AuthenticationHeader, BlockIdentificationRequest BlockIdentificationRequest) {
            BlockIdentificationRequest1 inValue = new BlockIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.BlockIdentificationRequest = BlockIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).BlockIdentification(inValue).BlockIdentificationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<BlockIdentificationResponse1> TorvozoSalesServiceInterface.BlockIdentificationAsync(BlockIdentificationRequest1 request) {
            return base.Channel.BlockIdentificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<BlockIdentificationResponse1> BlockIdentificationAsync(AuthenticationHeader AuthenticationHeader, BlockIdentificationRequest BlockIdentificationRequest) {
            BlockIdentificationRequest1 inValue = new BlockIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.BlockIdentificationRequest = BlockIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).BlockIdentificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UnblockIdentificationResponse1 TorvozoSalesServiceInterface.UnblockIdentification(UnblockIdentificationRequest1 request) {
            return base.Channel.UnblockIdentification(request);
        }
        
        public UnblockIdentificationResponse UnblockIdentification(AuthenticationHeader AuthenticationHeader, UnblockIdentificationRequest UnblockIdentificationRequest) {
            UnblockIdentificationRequest1 inValue = new UnblockIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UnblockIdentificationRequest = UnblockIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).UnblockIdentification(inValue).UnblockIdentificationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UnblockIdentificationResponse1> TorvozoSalesServiceInterface.UnblockIdentificationAsync(UnblockIdentificationRequest1 request) {
            return base.Channel.UnblockIdentificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<UnblockIdentificationResponse1> UnblockIdentificationAsync(AuthenticationHeader AuthenticationHeader, UnblockIdentificationRequest UnblockIdentificationRequest) {
            UnblockIdentificationRequest1 inValue = new UnblockIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UnblockIdentificationRequest = UnblockIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).UnblockIdentificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIdentificationResponse1 TorvozoSalesServiceInterface.GetIdentification(GetIdentificationRequest1 request) {
            return base.Channel.GetIdentification(request);
        }
        
        public GetIdentificationResponse GetIdentification(AuthenticationHeader AuthenticationHeader, GetIdentificationRequest GetIdentificationRequest) {
            GetIdentificationRequest1 inValue = new GetIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationRequest = GetIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetIdentification(inValue).GetIdentificationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIdentificationResponse1> TorvozoSalesServiceInterface.GetIdentificationAsync(GetIdentificationRequest1 request) {
            return base.Channel.GetIdentificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetIdentificationResponse1> GetIdentificationAsync(AuthenticationHeader AuthenticationHeader, GetIdentificationRequest GetIdentificationRequest) {
            GetIdentificationRequest1 inValue = new GetIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationRequest = GetIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetIdentificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIdentificationsResponse1 TorvozoSalesServiceInterface.GetIdentifications(GetIdentificationsRequest1 request) {
            return base.Channel.GetIdentifications(request);
        }
        
        public GetIdentificationsResponse GetIdentifications(AuthenticationHeader AuthenticationHeader, GetIdentificationsRequest GetIdentificationsRequest) {
            GetIdentificationsRequest1 inValue = new GetIdentificationsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationsRequest = GetIdentificationsRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetIdentifications(inValue).GetIdentificationsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIdentificationsResponse1> TorvozoSalesServiceInterface.GetIdentificationsAsync(GetIdentificationsRequest1 request) {
            return base.Channel.GetIdentificationsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetIdentificationsResponse1> GetIdentificationsAsync(AuthenticationHeader AuthenticationHeader, GetIdentificationsRequest GetIdentificationsRequest) {
            GetIdentificationsRequest1 inValue = new GetIdentificationsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationsRequest = GetIdentificationsRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetIdentificationsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIdentificationStatusResponse1 TorvozoSalesServiceInterface.GetIdentificationStatus(GetIdentificationStatusRequest1 request) {
            return base.Channel.GetIdentificationStatus(request);
        }
        
        public GetIdentificationStatusResponse GetIdentificationStatus(AuthenticationHeader AuthenticationHeader, GetIdentificationStatusRequest GetIdentificationStatusRequest) {
            GetIdentificationStatusRequest1 inValue = new GetIdentificationStatusRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationStatusRequest = GetIdentificationStatusRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetIdentificationStatus(inValue).GetIdentificationStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIdentificationStatusResponse1> TorvozoSalesServiceInterface.GetIdentificationStatusAsync(GetIdentificationStatusRequest1 request) {
            return base.Channel.GetIdentificationStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetIdentificationStatusResponse1> GetIdentificationStatusAsync(AuthenticationHeader AuthenticationHeader, GetIdentificationStatusRequest GetIdentificationStatusRequest) {
            GetIdentificationStatusRequest1 inValue = new GetIdentificationStatusRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationStatusRequest = GetIdentificationStatusRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetIdentificationStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllIdentificationConsumptionPricesResponse1 TorvozoSalesServiceInterface.GetAllIdentificationConsumptionPrices(GetAllIdentificationConsumptionPricesRequest1 request) {
            return base.Channel.GetAllIdentificationConsumptionPrices(request);
        }
        
        public GetAllIdentificationConsumptionPricesResponse GetAllIdentificationConsumptionPrices(AuthenticationHeader AuthenticationHeader, GetAllIdentificationConsumptionPricesRequest GetAllIdentificationConsumptionPricesRequest) {
            GetAllIdentificationConsumptionPricesRequest1 inValue = new GetAllIdentificationConsumptionPricesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllIdentificationConsumptionPricesRequest = GetAllIdentificationConsumptionPricesRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetAllIdentificationConsumptionPrices(inValue).GetAllIdentificationConsumptionPricesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllIdentificationConsumptionPricesResponse1> TorvozoSalesServiceInterface.GetAllIdentificationConsumptionPricesAsync(GetAllIdentificationConsumptionPricesRequest1 request) {
            return base.Channel.GetAllIdentificationConsumptionPricesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAllIdentificationConsumptionPricesResponse1> GetAllIdentificationConsumptionPricesAsync(AuthenticationHeader AuthenticationHeader, GetAllIdentificationConsumptionPricesRequest GetAllIdentificationConsumptionPricesRequest) {
            GetAllIdentificationConsumptionPricesRequest1 inValue = new GetAllIdentificationConsumptionPricesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetAllIdentificationConsumptionPricesRequest = GetAllIdentificationConsumptionPricesRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetAllIdentificationConsumptionPricesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DetermineAvailableContingentResponse1 TorvozoSalesServiceInterface.DetermineAvailableContingent(DetermineAvailableContingentRequest1 request) {
            return base.Channel.DetermineAvailableContingent(request);
        }
        
        public DetermineAvailableContingentResponse DetermineAvailableContingent(AuthenticationHeader AuthenticationHeader, DetermineAvailableContingentRequest DetermineAvailableContingentRequest) {
            DetermineAvailableContingentRequest1 inValue = new DetermineAvailableContingentRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DetermineAvailableContingentRequest = DetermineAvailableContingentRequest;
            return ((TorvozoSalesServiceInterface)(this)).DetermineAvailableContingent(inValue).DetermineAvailableContingentResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DetermineAvailableContingentResponse1> TorvozoSalesServiceInterface.DetermineAvailableContingentAsync(DetermineAvailableContingentRequest1 request) {
            return base.Channel.DetermineAvailableContingentAsync(request);
        }
        
        public System.Threading.Tasks.Task<DetermineAvailableContingentResponse1> DetermineAvailableContingentAsync(AuthenticationHeader AuthenticationHeader, DetermineAvailableContingentRequest DetermineAvailableContingentRequest) {
            DetermineAvailableContingentRequest1 inValue = new DetermineAvailableContingentRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DetermineAvailableContingentRequest = DetermineAvailableContingentRequest;
            return ((TorvozoSalesServiceInterface)(this)).DetermineAvailableContingentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReplaceTicketItemIdentificationResponse1 TorvozoSalesServiceInterface.ReplaceTicketItemIdentification(ReplaceTicketItemIdentificationRequest1 request) {
            return base.Channel.ReplaceTicketItemIdentification(request);
        }
        
        public ReplaceTicketItemIdentificationResponse ReplaceTicketItemIdentification(AuthenticationHeader AuthenticationHeader, ReplaceTicketItemIdentificationRequest ReplaceTicketItemIdentificationRequest) {
            ReplaceTicketItemIdentificationRequest1 inValue = new ReplaceTicketItemIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReplaceTicketItemIdentificationRequest = ReplaceTicketItemIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReplaceTicketItemIdentification(inValue).ReplaceTicketItemIdentificationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReplaceTicketItemIdentificationResponse1> TorvozoSalesServiceInterface.ReplaceTicketItemIdentificationAsync(ReplaceTicketItemIdentificationRequest1 request) {
            return base.Channel.ReplaceTicketItemIdentificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReplaceTicketItemIdentificationResponse1> ReplaceTicketItemIdentificationAsync(AuthenticationHeader AuthenticationHeader, ReplaceTicketItemIdentificationRequest ReplaceTicketItemIdentificationRequest) {
            ReplaceTicketItemIdentificationRequest1 inValue = new ReplaceTicketItemIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReplaceTicketItemIdentificationRequest = ReplaceTicketItemIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReplaceTicketItemIdentificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddTicketItemIdentificationResponse1 TorvozoSalesServiceInterface.AddTicketItemIdentification(AddTicketItemIdentificationRequest1 request) {
            return base.Channel.AddTicketItemIdentification(request);
        }
        
        public AddTicketItemIdentificationResponse AddTicketItemIdentification(AuthenticationHeader AuthenticationHeader, AddTicketItemIdentificationRequest AddTicketItemIdentificationRequest) {
            AddTicketItemIdentificationRequest1 inValue = new AddTicketItemIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.AddTicketItemIdentificationRequest = AddTicketItemIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).AddTicketItemIdentification(inValue).AddTicketItemIdentificationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddTicketItemIdentificationResponse1> TorvozoSalesServiceInterface.AddTicketItemIdentificationAsync(AddTicketItemIdentificationRequest1 request) {
            return base.Channel.AddTicketItemIdentificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddTicketItemIdentificationResponse1> AddTicketItemIdentificationAsync(AuthenticationHeader AuthenticationHeader, AddTicketItemIdentificationRequest AddTicketItemIdentificationRequest) {
            AddTicketItemIdentificationRequest1 inValue = new AddTicketItemIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.AddTicketItemIdentificationRequest = AddTicketItemIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).AddTicketItemIdentificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveTicketItemIdentificationResponse1 TorvozoSalesServiceInterface.RemoveTicketItemIdentification(RemoveTicketItemIdentificationRequest1 request) {
            return base.Channel.RemoveTicketItemIdentification(request);
        }
        
        public RemoveTicketItemIdentificationResponse RemoveTicketItemIdentification(AuthenticationHeader AuthenticationHeader, RemoveTicketItemIdentificationRequest RemoveTicketItemIdentificationRequest) {
            RemoveTicketItemIdentificationRequest1 inValue = new RemoveTicketItemIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RemoveTicketItemIdentificationRequest = RemoveTicketItemIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).RemoveTicketItemIdentification(inValue).RemoveTicketItemIdentificationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveTicketItemIdentificationResponse1> TorvozoSalesServiceInterface.RemoveTicketItemIdentificationAsync(RemoveTicketItemIdentificationRequest1 request) {
            return base.Channel.RemoveTicketItemIdentificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveTicketItemIdentificationResponse1> RemoveTicketItemIdentificationAsync(AuthenticationHeader AuthenticationHeader, RemoveTicketItemIdentificationRequest RemoveTicketItemIdentificationRequest) {
            RemoveTicketItemIdentificationRequest1 inValue = new RemoveTicketItemIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RemoveTicketItemIdentificationRequest = RemoveTicketItemIdentificationRequest;
            return ((TorvozoSalesServiceInterface)(this)).RemoveTicketItemIdentificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalculateOrderItemPriceResponse1 TorvozoSalesServiceInterface.CalculateOrderItemPrice(CalculateOrderItemPriceRequest1 request) {
            return base.Channel.CalculateOrderItemPrice(request);
        }
        
        public CalculateOrderItemPriceResponse CalculateOrderItemPrice(AuthenticationHeader AuthenticationHeader, CalculateOrderItemPriceRequest CalculateOrderItemPriceRequest) {
            CalculateOrderItemPriceRequest1 inValue = new CalculateOrderItemPriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateOrderItemPriceRequest = CalculateOrderItemPriceRequest;
            return ((TorvozoSalesServiceInterface)(this)).CalculateOrderItemPrice(inValue).CalculateOrderItemPriceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalculateOrderItemPriceResponse1> TorvozoSalesServiceInterface.CalculateOrderItemPriceAsync(CalculateOrderItemPriceRequest1 request) {
            return base.Channel.CalculateOrderItemPriceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalculateOrderItemPriceResponse1> CalculateOrderItemPriceAsync(AuthenticationHeader AuthenticationHeader, CalculateOrderItemPriceRequest CalculateOrderItemPriceRequest) {
            CalculateOrderItemPriceRequest1 inValue = new CalculateOrderItemPriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateOrderItemPriceRequest = CalculateOrderItemPriceRequest;
            return ((TorvozoSalesServiceInterface)(this)).CalculateOrderItemPriceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalculateOrderPriceResponse1 TorvozoSalesServiceInterface.CalculateOrderPrice(CalculateOrderPriceRequest1 request) {
            return base.Channel.CalculateOrderPrice(request);
        }
        
        public CalculateOrderPriceResponse CalculateOrderPrice(AuthenticationHeader AuthenticationHeader, CalculateOrderPriceRequest CalculateOrderPriceRequest) {
            CalculateOrderPriceRequest1 inValue = new CalculateOrderPriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateOrderPriceRequest = CalculateOrderPriceRequest;
            return ((TorvozoSalesServiceInterface)(this)).CalculateOrderPrice(inValue).CalculateOrderPriceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalculateOrderPriceResponse1> TorvozoSalesServiceInterface.CalculateOrderPriceAsync(CalculateOrderPriceRequest1 request) {
            return base.Channel.CalculateOrderPriceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalculateOrderPriceResponse1> CalculateOrderPriceAsync(AuthenticationHeader AuthenticationHeader, CalculateOrderPriceRequest CalculateOrderPriceRequest) {
            CalculateOrderPriceRequest1 inValue = new CalculateOrderPriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateOrderPriceRequest = CalculateOrderPriceRequest;
            return ((TorvozoSalesServiceInterface)(this)).CalculateOrderPriceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateSinglePermissionTicketResponse1 TorvozoSalesServiceInterface.CreateSinglePermissionTicket(CreateSinglePermissionTicketRequest1 request) {
            return base.Channel.CreateSinglePermissionTicket(request);
        }
        
        public CreateSinglePermissionTicketResponse CreateSinglePermissionTicket(AuthenticationHeader AuthenticationHeader, CreateSinglePermissionTicketRequest CreateSinglePermissionTicketRequest) {
            CreateSinglePermissionTicketRequest1 inValue = new CreateSinglePermissionTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateSinglePermissionTicketRequest = CreateSinglePermissionTicketRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateSinglePermissionTicket(inValue).CreateSinglePermissionTicketResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateSinglePermissionTicketResponse1> TorvozoSalesServiceInterface.CreateSinglePermissionTicketAsync(CreateSinglePermissionTicketRequest1 request) {
            return base.Channel.CreateSinglePermissionTicketAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateSinglePermissionTicketResponse1> CreateSinglePermissionTicketAsync(AuthenticationHeader AuthenticationHeader, CreateSinglePermissionTicketRequest CreateSinglePermissionTicketRequest) {
            CreateSinglePermissionTicketRequest1 inValue = new CreateSinglePermissionTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateSinglePermissionTicketRequest = CreateSinglePermissionTicketRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateSinglePermissionTicketAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalculateConsumptionPriceResponse1 TorvozoSalesServiceInterface.CalculateConsumptionPrice(CalculateConsumptionPriceRequest1 request) {
            return base.Channel.CalculateConsumptionPrice(request);
        }
        
        public CalculateConsumptionPriceResponse CalculateConsumptionPrice(AuthenticationHeader AuthenticationHeader, CalculateConsumptionPriceRequest CalculateConsumptionPriceRequest) {
            CalculateConsumptionPriceRequest1 inValue = new CalculateConsumptionPriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateConsumptionPriceRequest = CalculateConsumptionPriceRequest;
            return ((TorvozoSalesServiceInterface)(this)).CalculateConsumptionPrice(inValue).CalculateConsumptionPriceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalculateConsumptionPriceResponse1> TorvozoSalesServiceInterface.CalculateConsumptionPriceAsync(CalculateConsumptionPriceRequest1 request) {
            return base.Channel.CalculateConsumptionPriceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalculateConsumptionPriceResponse1> CalculateConsumptionPriceAsync(AuthenticationHeader AuthenticationHeader, CalculateConsumptionPriceRequest CalculateConsumptionPriceRequest) {
            CalculateConsumptionPriceRequest1 inValue = new CalculateConsumptionPriceRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateConsumptionPriceRequest = CalculateConsumptionPriceRequest;
            return ((TorvozoSalesServiceInterface)(this)).CalculateConsumptionPriceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateConsumptionItemResponse1 TorvozoSalesServiceInterface.CreateConsumptionItem(CreateConsumptionItemRequest1 request) {
            return base.Channel.CreateConsumptionItem(request);
        }
        
        public CreateConsumptionItemResponse CreateConsumptionItem(AuthenticationHeader AuthenticationHeader, CreateConsumptionItemRequest CreateConsumptionItemRequest) {
            CreateConsumptionItemRequest1 inValue = new CreateConsumptionItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateConsumptionItemRequest = CreateConsumptionItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateConsumptionItem(inValue).CreateConsumptionItemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateConsumptionItemResponse1> TorvozoSalesServiceInterface.CreateConsumptionItemAsync(CreateConsumptionItemRequest1 request) {
            return base.Channel.CreateConsumptionItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateConsumptionItemResponse1> CreateConsumptionItemAsync(AuthenticationHeader AuthenticationHeader, CreateConsumptionItemRequest CreateConsumptionItemRequest) {
            CreateConsumptionItemRequest1 inValue = new CreateConsumptionItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateConsumptionItemRequest = CreateConsumptionItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateConsumptionItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalculateRefundAmountResponse1 TorvozoSalesServiceInterface.CalculateRefundAmount(CalculateRefundAmountRequest1 request) {
            return base.Channel.CalculateRefundAmount(request);
        }
        
        public CalculateRefundAmountResponse CalculateRefundAmount(AuthenticationHeader AuthenticationHeader, CalculateRefundAmountRequest CalculateRefundAmountRequest) {
            CalculateRefundAmountRequest1 inValue = new CalculateRefundAmountRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateRefundAmountRequest = CalculateRefundAmountRequest;
            return ((TorvozoSalesServiceInterface)(this)).CalculateRefundAmount(inValue).CalculateRefundAmountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalculateRefundAmountResponse1> TorvozoSalesServiceInterface.CalculateRefundAmountAsync(CalculateRefundAmountRequest1 request) {
            return base.Channel.CalculateRefundAmountAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalculateRefundAmountResponse1> CalculateRefundAmountAsync(AuthenticationHeader AuthenticationHeader, CalculateRefundAmountRequest CalculateRefundAmountRequest) {
            CalculateRefundAmountRequest1 inValue = new CalculateRefundAmountRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CalculateRefundAmountRequest = CalculateRefundAmountRequest;
            return ((TorvozoSalesServiceInterface)(this)).CalculateRefundAmountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RefundTicketItemResponse1 TorvozoSalesServiceInterface.RefundTicketItem(RefundTicketItemRequest1 request) {
            return base.Channel.RefundTicketItem(request);
        }
        
        public RefundTicketItemResponse RefundTicketItem(AuthenticationHeader AuthenticationHeader, RefundTicketItemRequest RefundTicketItemRequest) {
            RefundTicketItemRequest1 inValue = new RefundTicketItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RefundTicketItemRequest = RefundTicketItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).RefundTicketItem(inValue).RefundTicketItemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RefundTicketItemResponse1> TorvozoSalesServiceInterface.RefundTicketItemAsync(RefundTicketItemRequest1 request) {
            return base.Channel.RefundTicketItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<RefundTicketItemResponse1> RefundTicketItemAsync(AuthenticationHeader AuthenticationHeader, RefundTicketItemRequest RefundTicketItemRequest) {
            RefundTicketItemRequest1 inValue = new RefundTicketItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RefundTicketItemRequest = RefundTicketItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).RefundTicketItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReserveItemResponse1 TorvozoSalesServiceInterface.ReserveItem(ReserveItemRequest1 request) {
            return base.Channel.ReserveItem(request);
        }
        
        public ReserveItemResponse ReserveItem(AuthenticationHeader AuthenticationHeader, ReserveItemRequest ReserveItemRequest) {
            ReserveItemRequest1 inValue = new ReserveItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReserveItemRequest = ReserveItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReserveItem(inValue).ReserveItemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReserveItemResponse1> TorvozoSalesServiceInterface.ReserveItemAsync(ReserveItemRequest1 request) {
            return base.Channel.ReserveItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReserveItemResponse1> ReserveItemAsync(AuthenticationHeader AuthenticationHeader, ReserveItemRequest ReserveItemRequest) {
            ReserveItemRequest1 inValue = new ReserveItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReserveItemRequest = ReserveItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReserveItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UnreserveItemResponse1 TorvozoSalesServiceInterface.UnreserveItem(UnreserveItemRequest1 request) {
            return base.Channel.UnreserveItem(request);
        }
        
        public UnreserveItemResponse UnreserveItem(AuthenticationHeader AuthenticationHeader, UnreserveItemRequest UnreserveItemRequest) {
            UnreserveItemRequest1 inValue = new UnreserveItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UnreserveItemRequest = UnreserveItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).UnreserveItem(inValue).UnreserveItemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UnreserveItemResponse1> TorvozoSalesServiceInterface.UnreserveItemAsync(UnreserveItemRequest1 request) {
            return base.Channel.UnreserveItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<UnreserveItemResponse1> UnreserveItemAsync(AuthenticationHeader AuthenticationHeader, UnreserveItemRequest UnreserveItemRequest) {
            UnreserveItemRequest1 inValue = new UnreserveItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UnreserveItemRequest = UnreserveItemRequest;
            return ((TorvozoSalesServiceInterface)(this)).UnreserveItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse1 TorvozoSalesServiceInterface.GetVersion(GetVersionRequest1 request) {
            return base.Channel.GetVersion(request);
        }
        
        public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetVersion(inValue).GetVersionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVersionResponse1> TorvozoSalesServiceInterface.GetVersionAsync(GetVersionRequest1 request) {
            return base.Channel.GetVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDynamicPricingRuleResponse1 TorvozoSalesServiceInterface.GetDynamicPricingRule(GetDynamicPricingRuleRequest1 request) {
            return base.Channel.GetDynamicPricingRule(request);
        }
        
        public GetDynamicPricingRuleResponse GetDynamicPricingRule(AuthenticationHeader AuthenticationHeader, GetDynamicPricingRuleRequest GetDynamicPricingRuleRequest) {
            GetDynamicPricingRuleRequest1 inValue = new GetDynamicPricingRuleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDynamicPricingRuleRequest = GetDynamicPricingRuleRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetDynamicPricingRule(inValue).GetDynamicPricingRuleResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDynamicPricingRuleResponse1> TorvozoSalesServiceInterface.GetDynamicPricingRuleAsync(GetDynamicPricingRuleRequest1 request) {
            return base.Channel.GetDynamicPricingRuleAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDynamicPricingRuleResponse1> GetDynamicPricingRuleAsync(AuthenticationHeader AuthenticationHeader, GetDynamicPricingRuleRequest GetDynamicPricingRuleRequest) {
            GetDynamicPricingRuleRequest1 inValue = new GetDynamicPricingRuleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDynamicPricingRuleRequest = GetDynamicPricingRuleRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetDynamicPricingRuleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IdentificationFeasibilityCheckResponse1 TorvozoSalesServiceInterface.IdentificationFeasibilityCheck(IdentificationFeasibilityCheckRequest1 request) {
            return base.Channel.IdentificationFeasibilityCheck(request);
        }
        
        public IdentificationFeasibilityCheckResponse IdentificationFeasibilityCheck(AuthenticationHeader AuthenticationHeader, IdentificationFeasibilityCheckRequest IdentificationFeasibilityCheckRequest) {
            IdentificationFeasibilityCheckRequest1 inValue = new IdentificationFeasibilityCheckRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.IdentificationFeasibilityCheckRequest = IdentificationFeasibilityCheckRequest;
            return ((TorvozoSalesServiceInterface)(this)).IdentificationFeasibilityCheck(inValue).IdentificationFeasibilityCheckResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IdentificationFeasibilityCheckResponse1> TorvozoSalesServiceInterface.IdentificationFeasibilityCheckAsync(IdentificationFeasibilityCheckRequest1 request) {
            return base.Channel.IdentificationFeasibilityCheckAsync(request);
        }
        
        public System.Threading.Tasks.Task<IdentificationFeasibilityCheckResponse1> IdentificationFeasibilityCheckAsync(AuthenticationHeader AuthenticationHeader, IdentificationFeasibilityCheckRequest IdentificationFeasibilityCheckRequest) {
            IdentificationFeasibilityCheckRequest1 inValue = new IdentificationFeasibilityCheckRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.IdentificationFeasibilityCheckRequest = IdentificationFeasibilityCheckRequest;
            return ((TorvozoSalesServiceInterface)(this)).IdentificationFeasibilityCheckAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIdentificationSerialNumberResponse1 TorvozoSalesServiceInterface.GetIdentificationSerialNumber(GetIdentificationSerialNumberRequest1 request) {
            return base.Channel.GetIdentificationSerialNumber(request);
        }
        
        public GetIdentificationSerialNumberResponse GetIdentificationSerialNumber(AuthenticationHeader AuthenticationHeader, GetIdentificationSerialNumberRequest GetIdentificationSerialNumberRequest) {
            GetIdentificationSerialNumberRequest1 inValue = new GetIdentificationSerialNumberRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationSerialNumberRequest = GetIdentificationSerialNumberRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetIdentificationSerialNumber(inValue).GetIdentificationSerialNumberResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIdentificationSerialNumberResponse1> TorvozoSalesServiceInterface.GetIdentificationSerialNumberAsync(GetIdentificationSerialNumberRequest1 request) {
            return base.Channel.GetIdentificationSerialNumberAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetIdentificationSerialNumberResponse1> GetIdentificationSerialNumberAsync(AuthenticationHeader AuthenticationHeader, GetIdentificationSerialNumberRequest GetIdentificationSerialNumberRequest) {
            GetIdentificationSerialNumberRequest1 inValue = new GetIdentificationSerialNumberRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationSerialNumberRequest = GetIdentificationSerialNumberRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetIdentificationSerialNumberAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateOrderWithPaymentsResponse1 TorvozoSalesServiceInterface.CreateOrderWithPayments(CreateOrderWithPaymentsRequest1 request) {
            return base.Channel.CreateOrderWithPayments(request);
        }
        
        public CreateOrderWithPaymentsResponse CreateOrderWithPayments(AuthenticationHeader AuthenticationHeader, CreateOrderWithPaymentsRequest CreateOrderWithPaymentsRequest) {
            CreateOrderWithPaymentsRequest1 inValue = new CreateOrderWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateOrderWithPaymentsRequest = CreateOrderWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateOrderWithPayments(inValue).CreateOrderWithPaymentsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateOrderWithPaymentsResponse1> TorvozoSalesServiceInterface.CreateOrderWithPaymentsAsync(CreateOrderWithPaymentsRequest1 request) {
            return base.Channel.CreateOrderWithPaymentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateOrderWithPaymentsResponse1> CreateOrderWithPaymentsAsync(AuthenticationHeader AuthenticationHeader, CreateOrderWithPaymentsRequest CreateOrderWithPaymentsRequest) {
            CreateOrderWithPaymentsRequest1 inValue = new CreateOrderWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateOrderWithPaymentsRequest = CreateOrderWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateOrderWithPaymentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateReservedOrderWithPaymentsResponse1 TorvozoSalesServiceInterface.CreateReservedOrderWithPayments(CreateReservedOrderWithPaymentsRequest1 request) {
            return base.Channel.CreateReservedOrderWithPayments(request);
        }
        
        public CreateReservedOrderWithPaymentsResponse CreateReservedOrderWithPayments(AuthenticationHeader AuthenticationHeader, CreateReservedOrderWithPaymentsRequest CreateReservedOrderWithPaymentsRequest) {
            CreateReservedOrderWithPaymentsRequest1 inValue = new CreateReservedOrderWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateReservedOrderWithPaymentsRequest = CreateReservedOrderWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateReservedOrderWithPayments(inValue).CreateReservedOrderWithPaymentsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateReservedOrderWithPaymentsResponse1> TorvozoSalesServiceInterface.CreateReservedOrderWithPaymentsAsync(CreateReservedOrderWithPaymentsRequest1 request) {
            return base.Channel.CreateReservedOrderWithPaymentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateReservedOrderWithPaymentsResponse1> CreateReservedOrderWithPaymentsAsync(AuthenticationHeader AuthenticationHeader, CreateReservedOrderWithPaymentsRequest CreateReservedOrderWithPaymentsRequest) {
            CreateReservedOrderWithPaymentsRequest1 inValue = new CreateReservedOrderWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateReservedOrderWithPaymentsRequest = CreateReservedOrderWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreateReservedOrderWithPaymentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelOrderWithPaymentsResponse1 TorvozoSalesServiceInterface.CancelOrderWithPayments(CancelOrderWithPaymentsRequest1 request) {
            return base.Channel.CancelOrderWithPayments(request);
        }
        
        public CancelOrderWithPaymentsResponse CancelOrderWithPayments(AuthenticationHeader AuthenticationHeader, CancelOrderWithPaymentsRequest CancelOrderWithPaymentsRequest) {
            CancelOrderWithPaymentsRequest1 inValue = new CancelOrderWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderWithPaymentsRequest = CancelOrderWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderWithPayments(inValue).CancelOrderWithPaymentsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelOrderWithPaymentsResponse1> TorvozoSalesServiceInterface.CancelOrderWithPaymentsAsync(CancelOrderWithPaymentsRequest1 request) {
            return base.Channel.CancelOrderWithPaymentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelOrderWithPaymentsResponse1> CancelOrderWithPaymentsAsync(AuthenticationHeader AuthenticationHeader, CancelOrderWithPaymentsRequest CancelOrderWithPaymentsRequest) {
            CancelOrderWithPaymentsRequest1 inValue = new CancelOrderWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderWithPaymentsRequest = CancelOrderWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderWithPaymentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelOrderItemsWithPaymentsResponse1 TorvozoSalesServiceInterface.CancelOrderItemsWithPayments(CancelOrderItemsWithPaymentsRequest1 request) {
            return base.Channel.CancelOrderItemsWithPayments(request);
        }
        
        public CancelOrderItemsWithPaymentsResponse CancelOrderItemsWithPayments(AuthenticationHeader AuthenticationHeader, CancelOrderItemsWithPaymentsRequest CancelOrderItemsWithPaymentsRequest) {
            CancelOrderItemsWithPaymentsRequest1 inValue = new CancelOrderItemsWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderItemsWithPaymentsRequest = CancelOrderItemsWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderItemsWithPayments(inValue).CancelOrderItemsWithPaymentsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelOrderItemsWithPaymentsResponse1> TorvozoSalesServiceInterface.CancelOrderItemsWithPaymentsAsync(CancelOrderItemsWithPaymentsRequest1 request) {
            return base.Channel.CancelOrderItemsWithPaymentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelOrderItemsWithPaymentsResponse1> CancelOrderItemsWithPaymentsAsync(AuthenticationHeader AuthenticationHeader, CancelOrderItemsWithPaymentsRequest CancelOrderItemsWithPaymentsRequest) {
            CancelOrderItemsWithPaymentsRequest1 inValue = new CancelOrderItemsWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderItemsWithPaymentsRequest = CancelOrderItemsWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderItemsWithPaymentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelOrderItemWithPaymentsResponse1 TorvozoSalesServiceInterface.CancelOrderItemWithPayments(CancelOrderItemWithPaymentsRequest1 request) {
            return base.Channel.CancelOrderItemWithPayments(request);
        }
        
        public CancelOrderItemWithPaymentsResponse CancelOrderItemWithPayments(AuthenticationHeader AuthenticationHeader, CancelOrderItemWithPaymentsRequest CancelOrderItemWithPaymentsRequest) {
            CancelOrderItemWithPaymentsRequest1 inValue = new CancelOrderItemWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderItemWithPaymentsRequest = CancelOrderItemWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderItemWithPayments(inValue).CancelOrderItemWithPaymentsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelOrderItemWithPaymentsResponse1> TorvozoSalesServiceInterface.CancelOrderItemWithPaymentsAsync(CancelOrderItemWithPaymentsRequest1 request) {
            return base.Channel.CancelOrderItemWithPaymentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelOrderItemWithPaymentsResponse1> CancelOrderItemWithPaymentsAsync(AuthenticationHeader AuthenticationHeader, CancelOrderItemWithPaymentsRequest CancelOrderItemWithPaymentsRequest) {
            CancelOrderItemWithPaymentsRequest1 inValue = new CancelOrderItemWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelOrderItemWithPaymentsRequest = CancelOrderItemWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelOrderItemWithPaymentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelReservedOrderWithPaymentsResponse1 TorvozoSalesServiceInterface.CancelReservedOrderWithPayments(CancelReservedOrderWithPaymentsRequest1 request) {
            return base.Channel.CancelReservedOrderWithPayments(request);
        }
        
        public CancelReservedOrderWithPaymentsResponse CancelReservedOrderWithPayments(AuthenticationHeader AuthenticationHeader, CancelReservedOrderWithPaymentsRequest CancelReservedOrderWithPaymentsRequest) {
            CancelReservedOrderWithPaymentsRequest1 inValue = new CancelReservedOrderWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelReservedOrderWithPaymentsRequest = CancelReservedOrderWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelReservedOrderWithPayments(inValue).CancelReservedOrderWithPaymentsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelReservedOrderWithPaymentsResponse1> TorvozoSalesServiceInterface.CancelReservedOrderWithPaymentsAsync(CancelReservedOrderWithPaymentsRequest1 request) {
            return base.Channel.CancelReservedOrderWithPaymentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelReservedOrderWithPaymentsResponse1> CancelReservedOrderWithPaymentsAsync(AuthenticationHeader AuthenticationHeader, CancelReservedOrderWithPaymentsRequest CancelReservedOrderWithPaymentsRequest) {
            CancelReservedOrderWithPaymentsRequest1 inValue = new CancelReservedOrderWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelReservedOrderWithPaymentsRequest = CancelReservedOrderWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelReservedOrderWithPaymentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelTicketOrderItemsWithPaymentsResponse1 TorvozoSalesServiceInterface.CancelTicketOrderItemsWithPayments(CancelTicketOrderItemsWithPaymentsRequest1 request) {
            return base.Channel.CancelTicketOrderItemsWithPayments(request);
        }
        
        public CancelTicketOrderItemsWithPaymentsResponse CancelTicketOrderItemsWithPayments(AuthenticationHeader AuthenticationHeader, CancelTicketOrderItemsWithPaymentsRequest CancelTicketOrderItemsWithPaymentsRequest) {
            CancelTicketOrderItemsWithPaymentsRequest1 inValue = new CancelTicketOrderItemsWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelTicketOrderItemsWithPaymentsRequest = CancelTicketOrderItemsWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelTicketOrderItemsWithPayments(inValue).CancelTicketOrderItemsWithPaymentsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelTicketOrderItemsWithPaymentsResponse1> TorvozoSalesServiceInterface.CancelTicketOrderItemsWithPaymentsAsync(CancelTicketOrderItemsWithPaymentsRequest1 request) {
            return base.Channel.CancelTicketOrderItemsWithPaymentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelTicketOrderItemsWithPaymentsResponse1> CancelTicketOrderItemsWithPaymentsAsync(AuthenticationHeader AuthenticationHeader, CancelTicketOrderItemsWithPaymentsRequest CancelTicketOrderItemsWithPaymentsRequest) {
            CancelTicketOrderItemsWithPaymentsRequest1 inValue = new CancelTicketOrderItemsWithPaymentsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CancelTicketOrderItemsWithPaymentsRequest = CancelTicketOrderItemsWithPaymentsRequest;
            return ((TorvozoSalesServiceInterface)(this)).CancelTicketOrderItemsWithPaymentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreatePendingOrderResponse1 TorvozoSalesServiceInterface.CreatePendingOrder(CreatePendingOrderRequest1 request) {
            return base.Channel.CreatePendingOrder(request);
        }
        
        public CreatePendingOrderResponse CreatePendingOrder(AuthenticationHeader AuthenticationHeader, CreatePendingOrderRequest CreatePendingOrderRequest) {
            CreatePendingOrderRequest1 inValue = new CreatePendingOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePendingOrderRequest = CreatePendingOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreatePendingOrder(inValue).CreatePendingOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreatePendingOrderResponse1> TorvozoSalesServiceInterface.CreatePendingOrderAsync(CreatePendingOrderRequest1 request) {
            return base.Channel.CreatePendingOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreatePendingOrderResponse1> CreatePendingOrderAsync(AuthenticationHeader AuthenticationHeader, CreatePendingOrderRequest CreatePendingOrderRequest) {
            CreatePendingOrderRequest1 inValue = new CreatePendingOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePendingOrderRequest = CreatePendingOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CreatePendingOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CommitPendingOrderResponse1 TorvozoSalesServiceInterface.CommitPendingOrder(CommitPendingOrderRequest1 request) {
            return base.Channel.CommitPendingOrder(request);
        }
        
        public CommitPendingOrderResponse CommitPendingOrder(AuthenticationHeader AuthenticationHeader, CommitPendingOrderRequest CommitPendingOrderRequest) {
            CommitPendingOrderRequest1 inValue = new CommitPendingOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CommitPendingOrderRequest = CommitPendingOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CommitPendingOrder(inValue).CommitPendingOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CommitPendingOrderResponse1> TorvozoSalesServiceInterface.CommitPendingOrderAsync(CommitPendingOrderRequest1 request) {
            return base.Channel.CommitPendingOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CommitPendingOrderResponse1> CommitPendingOrderAsync(AuthenticationHeader AuthenticationHeader, CommitPendingOrderRequest CommitPendingOrderRequest) {
            CommitPendingOrderRequest1 inValue = new CommitPendingOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CommitPendingOrderRequest = CommitPendingOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).CommitPendingOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReplacePendingOrderResponse1 TorvozoSalesServiceInterface.ReplacePendingOrder(ReplacePendingOrderRequest1 request) {
            return base.Channel.ReplacePendingOrder(request);
        }
        
        public ReplacePendingOrderResponse ReplacePendingOrder(AuthenticationHeader AuthenticationHeader, ReplacePendingOrderRequest ReplacePendingOrderRequest) {
            ReplacePendingOrderRequest1 inValue = new ReplacePendingOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReplacePendingOrderRequest = ReplacePendingOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReplacePendingOrder(inValue).ReplacePendingOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReplacePendingOrderResponse1> TorvozoSalesServiceInterface.ReplacePendingOrderAsync(ReplacePendingOrderRequest1 request) {
            return base.Channel.ReplacePendingOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReplacePendingOrderResponse1> ReplacePendingOrderAsync(AuthenticationHeader AuthenticationHeader, ReplacePendingOrderRequest ReplacePendingOrderRequest) {
            ReplacePendingOrderRequest1 inValue = new ReplacePendingOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReplacePendingOrderRequest = ReplacePendingOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).ReplacePendingOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AbortProductionOfPendingOrderResponse1 TorvozoSalesServiceInterface.AbortProductionOfPendingOrder(AbortProductionOfPendingOrderRequest1 request) {
            return base.Channel.AbortProductionOfPendingOrder(request);
        }
        
        public AbortProductionOfPendingOrderResponse AbortProductionOfPendingOrder(AuthenticationHeader AuthenticationHeader, AbortProductionOfPendingOrderRequest AbortProductionOfPendingOrderRequest) {
            AbortProductionOfPendingOrderRequest1 inValue = new AbortProductionOfPendingOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.AbortProductionOfPendingOrderRequest = AbortProductionOfPendingOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).AbortProductionOfPendingOrder(inValue).AbortProductionOfPendingOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AbortProductionOfPendingOrderResponse1> TorvozoSalesServiceInterface.AbortProductionOfPendingOrderAsync(AbortProductionOfPendingOrderRequest1 request) {
            return base.Channel.AbortProductionOfPendingOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<AbortProductionOfPendingOrderResponse1> AbortProductionOfPendingOrderAsync(AuthenticationHeader AuthenticationHeader, AbortProductionOfPendingOrderRequest AbortProductionOfPendingOrderRequest) {
            AbortProductionOfPendingOrderRequest1 inValue = new AbortProductionOfPendingOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.AbortProductionOfPendingOrderRequest = AbortProductionOfPendingOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).AbortProductionOfPendingOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetETicketInfosResponse TorvozoSalesServiceInterface.GetETicketInfos(GetETicketInfosRequest1 request) {
            return base.Channel.GetETicketInfos(request);
        }
        
        public ETicketAbleIdentification[] GetETicketInfos(AuthenticationHeader AuthenticationHeader, GetETicketInfosRequest GetETicketInfosRequest) {
            GetETicketInfosRequest1 inValue = new GetETicketInfosRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetETicketInfosRequest = GetETicketInfosRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetETicketInfos(inValue).GetETicketInfosResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetETicketInfosResponse> TorvozoSalesServiceInterface.GetETicketInfosAsync(GetETicketInfosRequest1 request) {
            return base.Channel.GetETicketInfosAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetETicketInfosResponse> GetETicketInfosAsync(AuthenticationHeader AuthenticationHeader, GetETicketInfosRequest GetETicketInfosRequest) {
            GetETicketInfosRequest1 inValue = new GetETicketInfosRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetETicketInfosRequest = GetETicketInfosRequest;
            return ((TorvozoSalesServiceInterface)(this)).GetETicketInfosAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeliverPickupOrderAsETicketResponse1 TorvozoSalesServiceInterface.DeliverPickupOrderAsETicket(DeliverPickupOrderAsETicketRequest1 request) {
            return base.Channel.DeliverPickupOrderAsETicket(request);
        }
        
        public DeliverPickupOrderAsETicketResponse DeliverPickupOrderAsETicket(AuthenticationHeader AuthenticationHeader, DeliverPickupOrderAsETicketRequest DeliverPickupOrderAsETicketRequest) {
            DeliverPickupOrderAsETicketRequest1 inValue = new DeliverPickupOrderAsETicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeliverPickupOrderAsETicketRequest = DeliverPickupOrderAsETicketRequest;
            return ((TorvozoSalesServiceInterface)(this)).DeliverPickupOrderAsETicket(inValue).DeliverPickupOrderAsETicketResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeliverPickupOrderAsETicketResponse1> TorvozoSalesServiceInterface.DeliverPickupOrderAsETicketAsync(DeliverPickupOrderAsETicketRequest1 request) {
            return base.Channel.DeliverPickupOrderAsETicketAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeliverPickupOrderAsETicketResponse1> DeliverPickupOrderAsETicketAsync(AuthenticationHeader AuthenticationHeader, DeliverPickupOrderAsETicketRequest DeliverPickupOrderAsETicketRequest) {
            DeliverPickupOrderAsETicketRequest1 inValue = new DeliverPickupOrderAsETicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeliverPickupOrderAsETicketRequest = DeliverPickupOrderAsETicketRequest;
            return ((TorvozoSalesServiceInterface)(this)).DeliverPickupOrderAsETicketAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReceiptImageToOrderResponse1 TorvozoSalesServiceInterface.SaveReceiptImageToOrder(SaveReceiptImageToOrderRequest1 request) {
            return base.Channel.SaveReceiptImageToOrder(request);
        }
        
        public SaveReceiptImageToOrderResponse SaveReceiptImageToOrder(AuthenticationHeader AuthenticationHeader, SaveReceiptImageToOrderRequest SaveReceiptImageToOrderRequest) {
            SaveReceiptImageToOrderRequest1 inValue = new SaveReceiptImageToOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveReceiptImageToOrderRequest = SaveReceiptImageToOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).SaveReceiptImageToOrder(inValue).SaveReceiptImageToOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReceiptImageToOrderResponse1> TorvozoSalesServiceInterface.SaveReceiptImageToOrderAsync(SaveReceiptImageToOrderRequest1 request) {
            return base.Channel.SaveReceiptImageToOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveReceiptImageToOrderResponse1> SaveReceiptImageToOrderAsync(AuthenticationHeader AuthenticationHeader, SaveReceiptImageToOrderRequest SaveReceiptImageToOrderRequest) {
            SaveReceiptImageToOrderRequest1 inValue = new SaveReceiptImageToOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveReceiptImageToOrderRequest = SaveReceiptImageToOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).SaveReceiptImageToOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PersistOrderResponse1 TorvozoSalesServiceInterface.PersistOrder(PersistOrderRequest1 request) {
            return base.Channel.PersistOrder(request);
        }
        
        public PersistOrderResponse PersistOrder(AuthenticationHeader AuthenticationHeader, PersistOrderRequest PersistOrderRequest) {
            PersistOrderRequest1 inValue = new PersistOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.PersistOrderRequest = PersistOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).PersistOrder(inValue).PersistOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PersistOrderResponse1> TorvozoSalesServiceInterface.PersistOrderAsync(PersistOrderRequest1 request) {
            return base.Channel.PersistOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<PersistOrderResponse1> PersistOrderAsync(AuthenticationHeader AuthenticationHeader, PersistOrderRequest PersistOrderRequest) {
            PersistOrderRequest1 inValue = new PersistOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.PersistOrderRequest = PersistOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).PersistOrderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PersistReservedOrderResponse1 TorvozoSalesServiceInterface.PersistReservedOrder(PersistReservedOrderRequest1 request) {
            return base.Channel.PersistReservedOrder(request);
        }
        
        public PersistReservedOrderResponse PersistReservedOrder(AuthenticationHeader AuthenticationHeader, PersistReservedOrderRequest PersistReservedOrderRequest) {
            PersistReservedOrderRequest1 inValue = new PersistReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.PersistReservedOrderRequest = PersistReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).PersistReservedOrder(inValue).PersistReservedOrderResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PersistReservedOrderResponse1> TorvozoSalesServiceInterface.PersistReservedOrderAsync(PersistReservedOrderRequest1 request) {
            return base.Channel.PersistReservedOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<PersistReservedOrderResponse1> PersistReservedOrderAsync(AuthenticationHeader AuthenticationHeader, PersistReservedOrderRequest PersistReservedOrderRequest) {
            PersistReservedOrderRequest1 inValue = new PersistReservedOrderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.PersistReservedOrderRequest = PersistReservedOrderRequest;
            return ((TorvozoSalesServiceInterface)(this)).PersistReservedOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendAttributesToContractorResponse1 TorvozoSalesServiceInterface.SendAttributesToContractor(SendAttributesToContractorRequest1 request) {
            return base.Channel.SendAttributesToContractor(request);
        }
        
        public SendAttributesToContractorResponse SendAttributesToContractor(AuthenticationHeader AuthenticationHeader, SendAttributesToContractorRequest SendAttributesToContractorRequest) {
            SendAttributesToContractorRequest1 inValue = new SendAttributesToContractorRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SendAttributesToContractorRequest = SendAttributesToContractorRequest;
            return ((TorvozoSalesServiceInterface)(this)).SendAttributesToContractor(inValue).SendAttributesToContractorResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendAttributesToContractorResponse1> TorvozoSalesServiceInterface.SendAttributesToContractorAsync(SendAttributesToContractorRequest1 request) {
            return base.Channel.SendAttributesToContractorAsync(request);
        }
        
        public System.Threading.Tasks.Task<SendAttributesToContractorResponse1> SendAttributesToContractorAsync(AuthenticationHeader AuthenticationHeader, SendAttributesToContractorRequest SendAttributesToContractorRequest) {
            SendAttributesToContractorRequest1 inValue = new SendAttributesToContractorRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SendAttributesToContractorRequest = SendAttributesToContractorRequest;
            return ((TorvozoSalesServiceInterface)(this)).SendAttributesToContractorAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_SalesServicePort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_SalesServicePort)) {
                return new System.ServiceModel.EndpointAddress("https://dummy.url/dta/webservice/sc/v16/services/DTASalesServiceInterfacePort");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return TorvozoSalesServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_SalesServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return TorvozoSalesServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_SalesServicePort);
        }
        
        public enum EndpointConfiguration {
            
            Torvozo_SalesServicePort,
        }

        public int Timeout {
            get {
                return System.Convert.ToInt32(((System.ServiceModel.IContextChannel)(this.InnerChannel)).OperationTimeout.TotalMilliseconds);
            }
        }
        public string Url {
            get {
                return this.Endpoint.Address.Uri.AbsoluteUri.ToString();
            }
        }
        public AuthenticationHeader AuthenticationHeader { get; set; }

        public TorvoZo.Oss.ServiceCommon.ServiceClientInformation ServiceClientInfo
        {
            get => _serviceClientInfo;
            set
            {
                _serviceClientInfo = value;
                Endpoint.EndpointBehaviors.Remove(typeof(TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior));
                Endpoint.EndpointBehaviors.Add(new TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior(_serviceClientInfo));
            }
        }

    }
}
