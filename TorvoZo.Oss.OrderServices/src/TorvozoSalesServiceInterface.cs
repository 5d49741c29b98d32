namespace TorvoZo.Oss.OrderServices.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.SalesServiceInterface", Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesws", ConfigurationName="TorvoZo.Oss.OrderServices.Proxy.TorvozoSalesServiceInterface")]
    public interface TorvozoSalesServiceInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactOfOrderItemIn"+
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactOfOrderItemIn"+
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UpdateContactOfOrderItemResponse1 UpdateContactOfOrderItem(UpdateContactOfOrderItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactOfOrderItemIn"+
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateContactOfOrderItemResponse1> UpdateContactOfOrderItemAsync(UpdateContactOfOrderItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:AddContactToShiftTransactionIn"+
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:AddContactToShiftTransactionIn"+
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContactAlreadySetException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:AddContactToShiftTransactionIn"+
            "", Name="ContactAlreadySetException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        AddContactToShiftTransactionResponse1 AddContactToShiftTransaction(AddContactToShiftTransactionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:AddContactToShiftTransactionIn"+
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<AddContactToShiftTransactionResponse1> AddContactToShiftTransactionAsync(AddContactToShiftTransactionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:UpdateContactOfTicketItemIn"+
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:UpdateContactOfTicketItemIn"+
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UpdateContactOfTicketItemResponse1 UpdateContactOfTicketItem(UpdateContactOfTicketItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:UpdateContactOfTicketItemIn"+
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateContactOfTicketItemResponse1> UpdateContactOfTicketItemAsync(UpdateContactOfTicketItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:CheckDataCarrierReturnIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:CheckDataCarrierReturnIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:CheckDataCarrierReturnIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:CheckDataCarrierReturnIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CheckDataCarrierReturnResponse1 CheckDataCarrierReturn(CheckDataCarrierReturnRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:CheckDataCarrierReturnIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckDataCarrierReturnResponse1> CheckDataCarrierReturnAsync(CheckDataCarrierReturnRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnDataCarriersIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnDataCarriersIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnDataCarriersIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnDataCarriersIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        ReturnDataCarriersResponse1 ReturnDataCarriers(ReturnDataCarriersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnDataCarriersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ReturnDataCarriersResponse1> ReturnDataCarriersAsync(ReturnDataCarriersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnCheckedDataCarriersIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnCheckedDataCarriersIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnCheckedDataCarriersIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnCheckedDataCarriersIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        ReturnCheckedDataCarriersResponse1 ReturnCheckedDataCarriers(ReturnCheckedDataCarriersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnCheckedDataCarriersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ReturnCheckedDataCarriersResponse1> ReturnCheckedDataCarriersAsync(ReturnCheckedDataCarriersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderIn", Name="Field" +
            "ValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderIn", Name="Inva" +
            "lidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderIn", Name="OrderExce" +
            "ption", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreateOrderResponse1 CreateOrder(CreateOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateOrderResponse1> CreateOrderAsync(CreateOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersIn", ReplyAction="*" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersIn", Name="InvalidI" +
            "dException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersIn", Name="Fiel" +
            "dValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetOrdersResponse1 GetOrders(GetOrdersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersIn", ReplyAction="*" +
            "")]
        System.Threading.Tasks.Task<GetOrdersResponse1> GetOrdersAsync(GetOrdersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetReservedOrdersResponse1 GetReservedOrders(GetReservedOrdersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetReservedOrdersResponse1> GetReservedOrdersAsync(GetReservedOrdersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetOrdersCompressedResponse1 GetOrdersCompressed(GetOrdersCompressedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetOrdersCompressedResponse1> GetOrdersCompressedAsync(GetOrdersCompressedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersPagedIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersPagedIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersPagedIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetOrdersPagedResponse1 GetOrdersPaged(GetOrdersPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersPagedIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetOrdersPagedResponse1> GetOrdersPagedAsync(GetOrdersPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersPagedIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersPagedIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersPagedIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetReservedOrdersPagedResponse1 GetReservedOrdersPaged(GetReservedOrdersPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersPagedIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetReservedOrdersPagedResponse1> GetReservedOrdersPagedAsync(GetReservedOrdersPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedPagedIn"+
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedPagedIn"+
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedPagedIn"+
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetOrdersCompressedPagedResponse1 GetOrdersCompressedPaged(GetOrdersCompressedPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedPagedIn"+
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<GetOrdersCompressedPagedResponse1> GetOrdersCompressedPagedAsync(GetOrdersCompressedPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemsByStatusChange"+
            "In", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemsByStatusChange"+
            "In", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemsByStatusChange"+
            "In", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetTicketItemsByStatusChangeResponse1 GetTicketItemsByStatusChange(GetTicketItemsByStatusChangeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemsByStatusChange"+
            "In", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTicketItemsByStatusChangeResponse1> GetTicketItemsByStatusChangeAsync(GetTicketItemsByStatusChangeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:SearchTicketItemIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:SearchTicketItemIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TooManyRowsFoundException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:SearchTicketItemIn", Name="TooManyRowsFoundException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        SearchTicketItemResponse1 SearchTicketItem(SearchTicketItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:SearchTicketItemIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SearchTicketItemResponse1> SearchTicketItemAsync(SearchTicketItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemDetailsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemDetailsIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetTicketItemDetailsResponse1 GetTicketItemDetails(GetTicketItemDetailsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemDetailsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTicketItemDetailsResponse1> GetTicketItemDetailsAsync(GetTicketItemDetailsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemDetailsEnhanc"+
            "edIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemDetailsEnhanc"+
            "edIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetTicketItemDetailsEnhancedResponse1 GetTicketItemDetailsEnhanced(GetTicketItemDetailsEnhancedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemDetailsEnhanc"+
            "edIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTicketItemDetailsEnhancedResponse1> GetTicketItemDetailsEnhancedAsync(GetTicketItemDetailsEnhancedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrderIn", ReplyAction="*" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrderIn", Name="InvalidI" +
            "dException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrderIn", Name="Fiel" +
            "dValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetOrderResponse1 GetOrder(GetOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrderIn", ReplyAction="*" +
            "")]
        System.Threading.Tasks.Task<GetOrderResponse1> GetOrderAsync(GetOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderAttributesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderAttributesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderAttributesIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderAttributesIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UpdateOrderAttributesResponse1 UpdateOrderAttributes(UpdateOrderAttributesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderAttributesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateOrderAttributesResponse1> UpdateOrderAttributesAsync(UpdateOrderAttributesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderItemAttributesIn"+
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderItemAttributesIn"+
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderItemAttributesIn"+
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderItemAttributesIn"+
            "", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UpdateOrderItemAttributesResponse1 UpdateOrderItemAttributes(UpdateOrderItemAttributesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderItemAttributesIn"+
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateOrderItemAttributesResponse1> UpdateOrderItemAttributesAsync(UpdateOrderItemAttributesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateTicketItemAttributesI"+
            "n", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateTicketItemAttributesI"+
            "n", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateTicketItemAttributesI"+
            "n", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateTicketItemAttributesI"+
            "n", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UpdateTicketItemAttributesResponse1 UpdateTicketItemAttributes(UpdateTicketItemAttributesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateTicketItemAttributesI"+
            "n", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateTicketItemAttributesResponse1> UpdateTicketItemAttributesAsync(UpdateTicketItemAttributesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderIn", Name="Field" +
            "ValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderIn", Name="Inval" +
            "idIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderIn", Name="Canc" +
            "elationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelOrderResponse1 CancelOrder(CancelOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelOrderResponse1> CancelOrderAsync(CancelOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:rollbackOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:rollbackOrderIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:rollbackOrderIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessSystemException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:rollbackOrderIn", Name="AccessSystemException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        RollbackOrderResponse1 RollbackOrder(RollbackOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:rollbackOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<RollbackOrderResponse1> RollbackOrderAsync(RollbackOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:deleteConsumptionItemIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:deleteConsumptionItemIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:deleteConsumptionItemIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        DeleteConsumptionItemResponse1 DeleteConsumptionItem(DeleteConsumptionItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:deleteConsumptionItemIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteConsumptionItemResponse1> DeleteConsumptionItemAsync(DeleteConsumptionItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderIn", Name="CancelationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelReservedOrderResponse1 CancelReservedOrder(CancelReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelReservedOrderResponse1> CancelReservedOrderAsync(CancelReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:commitReservedOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:commitReservedOrderIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:commitReservedOrderIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CommitReservedOrderResponse1 CommitReservedOrder(CommitReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:commitReservedOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CommitReservedOrderResponse1> CommitReservedOrderAsync(CommitReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemIn", Name="CancelationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelOrderItemResponse1 CancelOrderItem(CancelOrderItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelOrderItemResponse1> CancelOrderItemAsync(CancelOrderItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsIn", Name="CancelationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelOrderItemsResponse1 CancelOrderItems(CancelOrderItemsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelOrderItemsResponse1> CancelOrderItemsAsync(CancelOrderItemsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsIn", Name="CancelationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelTicketOrderItemsResponse1 CancelTicketOrderItems(CancelTicketOrderItemsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelTicketOrderItemsResponse1> CancelTicketOrderItemsAsync(CancelTicketOrderItemsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreateReservedOrderResponse1 CreateReservedOrder(CreateReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateReservedOrderResponse1> CreateReservedOrderAsync(CreateReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateReservedOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateReservedOrderIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateReservedOrderIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateReservedOrderIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(StaleObjectException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateReservedOrderIn", Name="StaleObjectException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UpdateReservedOrderResponse1 UpdateReservedOrder(UpdateReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:updateReservedOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateReservedOrderResponse1> UpdateReservedOrderAsync(UpdateReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:validateIdentificationIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:validateIdentificationIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:validateIdentificationIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        ValidateIdentificationResponse1 ValidateIdentification(ValidateIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:validateIdentificationIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ValidateIdentificationResponse1> ValidateIdentificationAsync(ValidateIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:validateTorvozoIdentificat"+
            "ionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:validateTorvozoIdentificat"+
            "ionIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:validateTorvozoIdentificat"+
            "ionIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        ValidateTorvozoIdentificationResponse1 ValidateTorvozoIdentification(ValidateTorvozoIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:validateTorvozoIdentificat"+
            "ionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ValidateTorvozoIdentificationResponse1> ValidateTorvozoIdentificationAsync(ValidateTorvozoIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:blockIdentificationIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:blockIdentificationIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:blockIdentificationIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        BlockIdentificationResponse1 BlockIdentification(BlockIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:blockIdentificationIn", ReplyAction="*")]
        System.Threading.Tasks.Task<BlockIdentificationResponse1> BlockIdentificationAsync(BlockIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:unblockIdentificationIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:unblockIdentificationIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:unblockIdentificationIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UnblockIdentificationResponse1 UnblockIdentification(UnblockIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:unblockIdentificationIn", ReplyAction="*")]
        System.Threading.Tasks.Task<UnblockIdentificationResponse1> UnblockIdentificationAsync(UnblockIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetIdentificationResponse1 GetIdentification(GetIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIdentificationResponse1> GetIdentificationAsync(GetIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationsIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetIdentificationsResponse1 GetIdentifications(GetIdentificationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIdentificationsResponse1> GetIdentificationsAsync(GetIdentificationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationStatusIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationStatusIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationStatusIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetIdentificationStatusResponse1 GetIdentificationStatus(GetIdentificationStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationStatusIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIdentificationStatusResponse1> GetIdentificationStatusAsync(GetIdentificationStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getAllIdentificationConsum"+
            "ptionPricesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getAllIdentificationConsum"+
            "ptionPricesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getAllIdentificationConsum"+
            "ptionPricesIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetAllIdentificationConsumptionPricesResponse1 GetAllIdentificationConsumptionPrices(GetAllIdentificationConsumptionPricesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getAllIdentificationConsum"+
            "ptionPricesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllIdentificationConsumptionPricesResponse1> GetAllIdentificationConsumptionPricesAsync(GetAllIdentificationConsumptionPricesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:determineAvailableContin"+
            "gentIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:determineAvailableContin"+
            "gentIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:determineAvailableContin"+
            "gentIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        DetermineAvailableContingentResponse1 DetermineAvailableContingent(DetermineAvailableContingentRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:determineAvailableContin"+
            "gentIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DetermineAvailableContingentResponse1> DetermineAvailableContingentAsync(DetermineAvailableContingentRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:replaceTicketItemIdentific"+
            "ationIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:replaceTicketItemIdentific"+
            "ationIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:replaceTicketItemIdentific"+
            "ationIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:replaceTicketItemIdentific"+
            "ationIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:replaceTicketItemIdentific"+
            "ationIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        ReplaceTicketItemIdentificationResponse1 ReplaceTicketItemIdentification(ReplaceTicketItemIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:replaceTicketItemIdentific"+
            "ationIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ReplaceTicketItemIdentificationResponse1> ReplaceTicketItemIdentificationAsync(ReplaceTicketItemIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:addTicketItemIdentificati"+
            "onIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:addTicketItemIdentificati"+
            "onIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:addTicketItemIdentificati"+
            "onIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:addTicketItemIdentificati"+
            "onIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:addTicketItemIdentificati"+
            "onIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        AddTicketItemIdentificationResponse1 AddTicketItemIdentification(AddTicketItemIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:addTicketItemIdentificati"+
            "onIn", ReplyAction="*")]
        System.Threading.Tasks.Task<AddTicketItemIdentificationResponse1> AddTicketItemIdentificationAsync(AddTicketItemIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:removeTicketItemIdentifica"+
            "tionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:removeTicketItemIdentifica"+
            "tionIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:removeTicketItemIdentifica"+
            "tionIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:removeTicketItemIdentifica"+
            "tionIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:removeTicketItemIdentifica"+
            "tionIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        RemoveTicketItemIdentificationResponse1 RemoveTicketItemIdentification(RemoveTicketItemIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:removeTicketItemIdentifica"+
            "tionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<RemoveTicketItemIdentificationResponse1> RemoveTicketItemIdentificationAsync(RemoveTicketItemIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderItemPriceIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderItemPriceIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PriceCalculationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderItemPriceIn", Name="PriceCalculationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CalculateOrderItemPriceResponse1 CalculateOrderItemPrice(CalculateOrderItemPriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderItemPriceIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CalculateOrderItemPriceResponse1> CalculateOrderItemPriceAsync(CalculateOrderItemPriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderPriceIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderPriceIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PriceCalculationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderPriceIn", Name="PriceCalculationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CalculateOrderPriceResponse1 CalculateOrderPrice(CalculateOrderPriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderPriceIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CalculateOrderPriceResponse1> CalculateOrderPriceAsync(CalculateOrderPriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createSinglePermissionTicke"+
            "tIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createSinglePermissionTicke"+
            "tIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createSinglePermissionTicke"+
            "tIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createSinglePermissionTicke"+
            "tIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createSinglePermissionTicke"+
            "tIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreateSinglePermissionTicketResponse1 CreateSinglePermissionTicket(CreateSinglePermissionTicketRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createSinglePermissionTicke"+
            "tIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateSinglePermissionTicketResponse1> CreateSinglePermissionTicketAsync(CreateSinglePermissionTicketRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateConsumptionPriceIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateConsumptionPriceIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PriceCalculationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateConsumptionPriceIn", Name="PriceCalculationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessSystemException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateConsumptionPriceIn", Name="AccessSystemException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CalculateConsumptionPriceResponse1 CalculateConsumptionPrice(CalculateConsumptionPriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateConsumptionPriceIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CalculateConsumptionPriceResponse1> CalculateConsumptionPriceAsync(CalculateConsumptionPriceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createConsumptionItemIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createConsumptionItemIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createConsumptionItemIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createConsumptionItemIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createConsumptionItemIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreateConsumptionItemResponse1 CreateConsumptionItem(CreateConsumptionItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createConsumptionItemIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateConsumptionItemResponse1> CreateConsumptionItemAsync(CreateConsumptionItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateRefundAmountIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateRefundAmountIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateRefundAmountIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessSystemException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateRefundAmountIn", Name="AccessSystemException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PriceCalculationException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateRefundAmountIn", Name="PriceCalculationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CalculateRefundAmountResponse1 CalculateRefundAmount(CalculateRefundAmountRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateRefundAmountIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CalculateRefundAmountResponse1> CalculateRefundAmountAsync(CalculateRefundAmountRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:refundTicketItemIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:refundTicketItemIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:refundTicketItemIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:refundTicketItemIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:refundTicketItemIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessSystemException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:refundTicketItemIn", Name="AccessSystemException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(RefundException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:refundTicketItemIn", Name="RefundException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        RefundTicketItemResponse1 RefundTicketItem(RefundTicketItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:refundTicketItemIn", ReplyAction="*")]
        System.Threading.Tasks.Task<RefundTicketItemResponse1> RefundTicketItemAsync(RefundTicketItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:reserveItemIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:reserveItemIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:reserveItemIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:reserveItemIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessSystemException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:reserveItemIn", Name="AccessSystemException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        ReserveItemResponse1 ReserveItem(ReserveItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:reserveItemIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ReserveItemResponse1> ReserveItemAsync(ReserveItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:unreserveItemIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:unreserveItemIn", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:unreserveItemIn", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UnreserveItemResponse1 UnreserveItem(UnreserveItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:unreserveItemIn", ReplyAction="*")]
        System.Threading.Tasks.Task<UnreserveItemResponse1> UnreserveItemAsync(UnreserveItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetVersionResponse1 GetVersion(GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getDynamicPricingRuleIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getDynamicPricingRuleIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetDynamicPricingRuleResponse1 GetDynamicPricingRule(GetDynamicPricingRuleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getDynamicPricingRuleIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDynamicPricingRuleResponse1> GetDynamicPricingRuleAsync(GetDynamicPricingRuleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:identificationFeasibilityCheckIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        IdentificationFeasibilityCheckResponse1 IdentificationFeasibilityCheck(IdentificationFeasibilityCheckRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:identificationFeasibilityCheckIn", ReplyAction="*")]
        System.Threading.Tasks.Task<IdentificationFeasibilityCheckResponse1> IdentificationFeasibilityCheckAsync(IdentificationFeasibilityCheckRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getIdentificationSerialNumberIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetIdentificationSerialNumberResponse1 GetIdentificationSerialNumber(GetIdentificationSerialNumberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getIdentificationSerialNumberIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIdentificationSerialNumberResponse1> GetIdentificationSerialNumberAsync(GetIdentificationSerialNumberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderWithPaymentsIn"+
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderWithPaymentsIn"+
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderWithPaymentsIn"+
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderWithPaymentsIn"+
            "", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderWithPaymentsIn"+
            "", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreateOrderWithPaymentsResponse1 CreateOrderWithPayments(CreateOrderWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderWithPaymentsIn"+
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateOrderWithPaymentsResponse1> CreateOrderWithPaymentsAsync(CreateOrderWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderWithPa"+
            "ymentsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderWithPa"+
            "ymentsIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderWithPa"+
            "ymentsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderWithPa"+
            "ymentsIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderWithPa"+
            "ymentsIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreateReservedOrderWithPaymentsResponse1 CreateReservedOrderWithPayments(CreateReservedOrderWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderWithPa"+
            "ymentsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateReservedOrderWithPaymentsResponse1> CreateReservedOrderWithPaymentsAsync(CreateReservedOrderWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderWithPaymentsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderWithPaymentsIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderWithPaymentsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderWithPaymentsIn", Name="CancelationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelOrderWithPaymentsResponse1 CancelOrderWithPayments(CancelOrderWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderWithPaymentsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelOrderWithPaymentsResponse1> CancelOrderWithPaymentsAsync(CancelOrderWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsWithPayment"+
            "sIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsWithPayment"+
            "sIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsWithPayment"+
            "sIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsWithPayment"+
            "sIn", Name="CancelationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelOrderItemsWithPaymentsResponse1 CancelOrderItemsWithPayments(CancelOrderItemsWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsWithPayment"+
            "sIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelOrderItemsWithPaymentsResponse1> CancelOrderItemsWithPaymentsAsync(CancelOrderItemsWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemWithPayments"+
            "In", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemWithPayments"+
            "In", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemWithPayments"+
            "In", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemWithPayments"+
            "In", Name="CancelationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelOrderItemWithPaymentsResponse1 CancelOrderItemWithPayments(CancelOrderItemWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemWithPayments"+
            "In", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelOrderItemWithPaymentsResponse1> CancelOrderItemWithPaymentsAsync(CancelOrderItemWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderWithPa"+
            "ymentsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderWithPa"+
            "ymentsIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderWithPa"+
            "ymentsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderWithPa"+
            "ymentsIn", Name="CancelationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelReservedOrderWithPaymentsResponse1 CancelReservedOrderWithPayments(CancelReservedOrderWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderWithPa"+
            "ymentsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelReservedOrderWithPaymentsResponse1> CancelReservedOrderWithPaymentsAsync(CancelReservedOrderWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsWit"+
            "hPaymentsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsWit"+
            "hPaymentsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsWit"+
            "hPaymentsIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(CancelationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsWit"+
            "hPaymentsIn", Name="CancelationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CancelTicketOrderItemsWithPaymentsResponse1 CancelTicketOrderItemsWithPayments(CancelTicketOrderItemsWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsWit"+
            "hPaymentsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelTicketOrderItemsWithPaymentsResponse1> CancelTicketOrderItemsWithPaymentsAsync(CancelTicketOrderItemsWithPaymentsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:createPendingOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:createPendingOrderIn", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:createPendingOrderIn", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreatePendingOrderResponse1 CreatePendingOrder(CreatePendingOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:createPendingOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreatePendingOrderResponse1> CreatePendingOrderAsync(CreatePendingOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:commitPendingOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:commitPendingOrderIn", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:commitPendingOrderIn", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CommitPendingOrderResponse1 CommitPendingOrder(CommitPendingOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:commitPendingOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CommitPendingOrderResponse1> CommitPendingOrderAsync(CommitPendingOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:replacePendingOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:replacePendingOrderIn", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:replacePendingOrderIn", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        ReplacePendingOrderResponse1 ReplacePendingOrder(ReplacePendingOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:replacePendingOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ReplacePendingOrderResponse1> ReplacePendingOrderAsync(ReplacePendingOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v14/salesws:abortProductionOfPendingO"+
            "rderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v14/salesws:abortProductionOfPendingO"+
            "rderIn", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v14/salesws:abortProductionOfPendingO"+
            "rderIn", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        AbortProductionOfPendingOrderResponse1 AbortProductionOfPendingOrder(AbortProductionOfPendingOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v14/salesws:abortProductionOfPendingO"+
            "rderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<AbortProductionOfPendingOrderResponse1> AbortProductionOfPendingOrderAsync(AbortProductionOfPendingOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:getETicketInfosIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:getETicketInfosIn", Name="Busin" +
            "essException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:getETicketInfosIn", Name="Techn" +
            "icalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetETicketInfosResponse GetETicketInfos(GetETicketInfosRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:getETicketInfosIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetETicketInfosResponse> GetETicketInfosAsync(GetETicketInfosRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:deliverPickupOrderAsETicketI"+
            "n", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:deliverPickupOrderAsETicketI"+
            "n", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:deliverPickupOrderAsETicketI"+
            "n", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        DeliverPickupOrderAsETicketResponse1 DeliverPickupOrderAsETicket(DeliverPickupOrderAsETicketRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:deliverPickupOrderAsETicketI"+
            "n", ReplyAction="*")]
        System.Threading.Tasks.Task<DeliverPickupOrderAsETicketResponse1> DeliverPickupOrderAsETicketAsync(DeliverPickupOrderAsETicketRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:saveReceiptImageToOrderIn"+
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:saveReceiptImageToOrderIn"+
            "", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:saveReceiptImageToOrderIn"+
            "", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        SaveReceiptImageToOrderResponse1 SaveReceiptImageToOrder(SaveReceiptImageToOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ttp://www.torvozo.com/dta/saleschannel/v16/salesws:saveReceiptImageToOrderIn"+
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveReceiptImageToOrderResponse1> SaveReceiptImageToOrderAsync(SaveReceiptImageToOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistOrderIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistOrderIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistOrderIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistOrderIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        PersistOrderResponse1 PersistOrder(PersistOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<PersistOrderResponse1> PersistOrderAsync(PersistOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistReservedOrderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistReservedOrderIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistReservedOrderIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(OrderException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistReservedOrderIn", Name="OrderException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistReservedOrderIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        PersistReservedOrderResponse1 PersistReservedOrder(PersistReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:persistReservedOrderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<PersistReservedOrderResponse1> PersistReservedOrderAsync(PersistReservedOrderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:sendAttributesToContractorI"+
            "n", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:sendAttributesToContractorI"+
            "n", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        SendAttributesToContractorResponse1 SendAttributesToContractor(SendAttributesToContractorRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/salesws:sendAttributesToContractorI"+
            "n", ReplyAction="*")]
        System.Threading.Tasks.Task<SendAttributesToContractorResponse1> SendAttributesToContractorAsync(SendAttributesToContractorRequest1 request);
    }
}
