namespace TorvoZo.Oss.OrderServices.Proxy {
    using System.ComponentModel;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    using TorvoZo.Oss.OrderServices.Api;

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "Torvozo.SalesService.v16", Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesws")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class TorvozoSalesService : SoapHttpClientProtocol, ITorvozoSalesService
    {
        private const string SalesMessagesNamespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs";

        private AuthenticationHeader authenticationHeaderValue;

        private SendOrPostCallback UpdateContactOfOrderItemOperationCompleted;
        private SendOrPostCallback AddContactToShiftTransactionOperationCompleted;
        private SendOrPostCallback UpdateContactOfTicketItemOperationCompleted;
        private SendOrPostCallback CheckDataCarrierReturnOperationCompleted;
        private SendOrPostCallback ReturnDataCarriersOperationCompleted;
        private SendOrPostCallback ReturnCheckedDataCarriersOperationCompleted;
        private SendOrPostCallback CreateOrderOperationCompleted;
        private SendOrPostCallback GetOrdersOperationCompleted;
        private SendOrPostCallback GetReservedOrdersOperationCompleted;
        private SendOrPostCallback GetOrdersCompressedOperationCompleted;
        private SendOrPostCallback GetOrdersPagedOperationCompleted;
        private SendOrPostCallback GetReservedOrdersPagedOperationCompleted;
        private SendOrPostCallback GetOrdersCompressedPagedOperationCompleted;
        private SendOrPostCallback GetTicketItemsByStatusChangeOperationCompleted;
        private SendOrPostCallback SearchTicketItemOperationCompleted;
        private SendOrPostCallback GetTicketItemDetailsOperationCompleted;
        private SendOrPostCallback GetTicketItemDetailsEnhancedOperationCompleted;
        private SendOrPostCallback GetOrderOperationCompleted;
        private SendOrPostCallback UpdateOrderAttributesOperationCompleted;
        private SendOrPostCallback UpdateOrderItemAttributesOperationCompleted;
        private SendOrPostCallback UpdateTicketItemAttributesOperationCompleted;
        private SendOrPostCallback CancelOrderOperationCompleted;
        private SendOrPostCallback RollbackOrderOperationCompleted;
        private SendOrPostCallback DeleteConsumptionItemOperationCompleted;
        private SendOrPostCallback CancelReservedOrderOperationCompleted;
        private SendOrPostCallback CommitReservedOrderOperationCompleted;
        private SendOrPostCallback CancelOrderItemOperationCompleted;
        private SendOrPostCallback CancelOrderItemsOperationCompleted;
        private SendOrPostCallback CancelTicketOrderItemsOperationCompleted;
        private SendOrPostCallback CreateReservedOrderOperationCompleted;
        private SendOrPostCallback UpdateReservedOrderOperationCompleted;
        private SendOrPostCallback ValidateIdentificationOperationCompleted;
        private SendOrPostCallback ValidateTorvozoIdentificationOperationCompleted;
        private SendOrPostCallback BlockIdentificationOperationCompleted;
        private SendOrPostCallback UnblockIdentificationOperationCompleted;
        private SendOrPostCallback GetIdentificationOperationCompleted;
        private SendOrPostCallback GetIdentificationsOperationCompleted;
        private SendOrPostCallback GetIdentificationStatusOperationCompleted;
        private SendOrPostCallback GetAllIdentificationConsumptionPricesOperationCompleted;
        private SendOrPostCallback DetermineAvailableContingentOperationCompleted;
        private SendOrPostCallback ReplaceTicketItemIdentificationOperationCompleted;
        private SendOrPostCallback AddTicketItemIdentificationOperationCompleted;
        private SendOrPostCallback RemoveTicketItemIdentificationOperationCompleted;
        private SendOrPostCallback CalculateOrderItemPriceOperationCompleted;
        private SendOrPostCallback CalculateOrderPriceOperationCompleted;
        private SendOrPostCallback CreateSinglePermissionTicketOperationCompleted;
        private SendOrPostCallback CalculateConsumptionPriceOperationCompleted;
        private SendOrPostCallback CreateConsumptionItemOperationCompleted;
        private SendOrPostCallback CalculateRefundAmountOperationCompleted;
        private SendOrPostCallback RefundTicketItemOperationCompleted;
        private SendOrPostCallback ReserveItemOperationCompleted;
        private SendOrPostCallback UnreserveItemOperationCompleted;
        private SendOrPostCallback GetVersionOperationCompleted;
        private SendOrPostCallback GetDynamicPricingRuleOperationCompleted;
        private SendOrPostCallback IdentificationFeasibilityCheckOperationCompleted;
        private SendOrPostCallback GetIdentificationSerialNumberOperationCompleted;
        private SendOrPostCallback CreateOrderWithPaymentsOperationCompleted;
        private SendOrPostCallback CreateReservedOrderWithPaymentsOperationCompleted;
        private SendOrPostCallback CancelOrderWithPaymentsOperationCompleted;
        private SendOrPostCallback CancelOrderItemsWithPaymentsOperationCompleted;
        private SendOrPostCallback CancelOrderItemWithPaymentsOperationCompleted;
        private SendOrPostCallback CancelReservedOrderWithPaymentsOperationCompleted;
        private SendOrPostCallback CancelTicketOrderItemsWithPaymentsOperationCompleted;
        private SendOrPostCallback CreatePendingOrderOperationCompleted;
        private SendOrPostCallback CommitPendingOrderOperationCompleted;
        private SendOrPostCallback ReplacePendingOrderOperationCompleted;
        private SendOrPostCallback AbortProductionOfPendingOrderOperationCompleted;
        private SendOrPostCallback GetETicketInfosOperationCompleted;
        private SendOrPostCallback DeliverPickupOrderAsETicketOperationCompleted;
        private SendOrPostCallback SaveReceiptImageToOrderOperationCompleted;
        private SendOrPostCallback PersistOrderOperationCompleted;
        private SendOrPostCallback PersistReservedOrderOperationCompleted;
        private SendOrPostCallback SendAttributesToContractorOperationCompleted;

        public TorvozoSalesService()
        {
            Url = "http://dummy.url/dta/webservice/sc/v16/services/DTASalesServiceInterfacePort";
        }

        [XmlElement(ElementName = "AuthenticationHeaderValue")]
        public AuthenticationHeader AuthenticationHeaderValue
        {
            get { return authenticationHeaderValue; }
            set { authenticationHeaderValue = value; }
        }

        public event UpdateContactOfOrderItemCompletedEventHandler UpdateContactOfOrderItemCompleted;
        public event AddContactToShiftTransactionCompletedEventHandler AddContactToShiftTransactionCompleted;
        public event UpdateContactOfTicketItemCompletedEventHandler UpdateContactOfTicketItemCompleted;
        public event CheckDataCarrierReturnCompletedEventHandler CheckDataCarrierReturnCompleted;
        public event ReturnDataCarriersCompletedEventHandler ReturnDataCarriersCompleted;
        public event ReturnCheckedDataCarriersCompletedEventHandler ReturnCheckedDataCarriersCompleted;
        public event CreateOrderCompletedEventHandler CreateOrderCompleted;
        public event GetOrdersCompletedEventHandler GetOrdersCompleted;
        public event GetReservedOrdersCompletedEventHandler GetReservedOrdersCompleted;
        public event GetOrdersCompressedCompletedEventHandler GetOrdersCompressedCompleted;
        public event GetOrdersPagedCompletedEventHandler GetOrdersPagedCompleted;
        public event GetReservedOrdersPagedCompletedEventHandler GetReservedOrdersPagedCompleted;
        public event GetOrdersCompressedPagedCompletedEventHandler GetOrdersCompressedPagedCompleted;
        public event GetTicketItemsByStatusChangeCompletedEventHandler GetTicketItemsByStatusChangeCompleted;
        public event SearchTicketItemCompletedEventHandler SearchTicketItemCompleted;
        public event GetTicketItemDetailsCompletedEventHandler GetTicketItemDetailsCompleted;
        public event GetTicketItemDetailsEnhancedCompletedEventHandler GetTicketItemDetailsEnhancedCompleted;
        public event GetOrderCompletedEventHandler GetOrderCompleted;
        public event UpdateOrderAttributesCompletedEventHandler UpdateOrderAttributesCompleted;
        public event UpdateOrderItemAttributesCompletedEventHandler UpdateOrderItemAttributesCompleted;
        public event UpdateTicketItemAttributesCompletedEventHandler UpdateTicketItemAttributesCompleted;
        public event CancelOrderCompletedEventHandler CancelOrderCompleted;
        public event RollbackOrderCompletedEventHandler RollbackOrderCompleted;
        public event DeleteConsumptionItemCompletedEventHandler DeleteConsumptionItemCompleted;
        public event CancelReservedOrderCompletedEventHandler CancelReservedOrderCompleted;
        public event CommitReservedOrderCompletedEventHandler CommitReservedOrderCompleted;
        public event CancelOrderItemCompletedEventHandler CancelOrderItemCompleted;
        public event CancelOrderItemsCompletedEventHandler CancelOrderItemsCompleted;
        public event CancelTicketOrderItemsCompletedEventHandler CancelTicketOrderItemsCompleted;
        public event CreateReservedOrderCompletedEventHandler CreateReservedOrderCompleted;
        public event UpdateReservedOrderCompletedEventHandler UpdateReservedOrderCompleted;
        public event ValidateIdentificationCompletedEventHandler ValidateIdentificationCompleted;
        public event ValidateTorvozoIdentificationCompletedEventHandler ValidateTorvozoIdentificationCompleted;
        public event BlockIdentificationCompletedEventHandler BlockIdentificationCompleted;
        public event UnblockIdentificationCompletedEventHandler UnblockIdentificationCompleted;
        public event GetIdentificationCompletedEventHandler GetIdentificationCompleted;
        public event GetIdentificationsCompletedEventHandler GetIdentificationsCompleted;
        public event GetIdentificationStatusCompletedEventHandler GetIdentificationStatusCompleted;
        public event GetAllIdentificationConsumptionPricesCompletedEventHandler GetAllIdentificationConsumptionPricesCompleted;
        public event DetermineAvailableContingentCompletedEventHandler DetermineAvailableContingentCompleted;
        public event ReplaceTicketItemIdentificationCompletedEventHandler ReplaceTicketItemIdentificationCompleted;
        public event AddTicketItemIdentificationCompletedEventHandler AddTicketItemIdentificationCompleted;
        public event RemoveTicketItemIdentificationCompletedEventHandler RemoveTicketItemIdentificationCompleted;
        public event CalculateOrderItemPriceCompletedEventHandler CalculateOrderItemPriceCompleted;
        public event CalculateOrderPriceCompletedEventHandler CalculateOrderPriceCompleted;
        public event CreateSinglePermissionTicketCompletedEventHandler CreateSinglePermissionTicketCompleted;
        public event CalculateConsumptionPriceCompletedEventHandler CalculateConsumptionPriceCompleted;
        public event CreateConsumptionItemCompletedEventHandler CreateConsumptionItemCompleted;
        public event CalculateRefundAmountCompletedEventHandler CalculateRefundAmountCompleted;
        public event RefundTicketItemCompletedEventHandler RefundTicketItemCompleted;
        public event ReserveItemCompletedEventHandler ReserveItemCompleted;
        public event UnreserveItemCompletedEventHandler UnreserveItemCompleted;
        public event GetVersionCompletedEventHandler GetVersionCompleted;
        public event GetDynamicPricingRuleCompletedEventHandler GetDynamicPricingRuleCompleted;
        public event IdentificationFeasibilityCheckCompletedEventHandler IdentificationFeasibilityCheckCompleted;
        public event GetIdentificationSerialNumberCompletedEventHandler GetIdentificationSerialNumberCompleted;
        public event CreateOrderWithPaymentsCompletedEventHandler CreateOrderWithPaymentsCompleted;
        public event CreateReservedOrderWithPaymentsCompletedEventHandler CreateReservedOrderWithPaymentsCompleted;
        public event CancelOrderWithPaymentsCompletedEventHandler CancelOrderWithPaymentsCompleted;
        public event CancelOrderItemsWithPaymentsCompletedEventHandler CancelOrderItemsWithPaymentsCompleted;
        public event CancelOrderItemWithPaymentsCompletedEventHandler CancelOrderItemWithPaymentsCompleted;
        public event CancelReservedOrderWithPaymentsCompletedEventHandler CancelReservedOrderWithPaymentsCompleted;
        public event CancelTicketOrderItemsWithPaymentsCompletedEventHandler CancelTicketOrderItemsWithPaymentsCompleted;
        public event CreatePendingOrderCompletedEventHandler CreatePendingOrderCompleted;
        public event CommitPendingOrderCompletedEventHandler CommitPendingOrderCompleted;
        public event ReplacePendingOrderCompletedEventHandler ReplacePendingOrderCompleted;
        public event AbortProductionOfPendingOrderCompletedEventHandler AbortProductionOfPendingOrderCompleted;
        public event GetETicketInfosCompletedEventHandler GetETicketInfosCompleted;
        public event DeliverPickupOrderAsETicketCompletedEventHandler DeliverPickupOrderAsETicketCompleted;
        public event SaveReceiptImageToOrderCompletedEventHandler SaveReceiptImageToOrderCompleted;
        public event PersistOrderCompletedEventHandler PersistOrderCompleted;
        public event PersistReservedOrderCompletedEventHandler PersistReservedOrderCompleted;
        public event SendAttributesToContractorCompletedEventHandler SendAttributesToContractorCompleted;

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactOfOrderItemIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateContactOfOrderItemResponse", Namespace = SalesMessagesNamespace)]
        public UpdateContactOfOrderItemResponse UpdateContactOfOrderItem([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "UpdateContactOfOrderItemRequest")] UpdateContactOfOrderItemRequest updateContactOfOrderItemRequest)
        {
            return (UpdateContactOfOrderItemResponse)Invoke("UpdateContactOfOrderItem", new object[] { updateContactOfOrderItemRequest })[0];
        }

        public void UpdateContactOfOrderItemAsync(UpdateContactOfOrderItemRequest updateContactOfOrderItemRequest)
        {
            UpdateContactOfOrderItemAsync(updateContactOfOrderItemRequest, null);
        }

        public void UpdateContactOfOrderItemAsync(UpdateContactOfOrderItemRequest updateContactOfOrderItemRequest, object userState)
        {
            if (UpdateContactOfOrderItemOperationCompleted == null)
            {
                UpdateContactOfOrderItemOperationCompleted = new SendOrPostCallback(OnUpdateContactOfOrderItemOperationCompleted);
            }
            InvokeAsync("UpdateContactOfOrderItem", new object[] { updateContactOfOrderItemRequest }, UpdateContactOfOrderItemOperationCompleted, userState);
        }

        private void OnUpdateContactOfOrderItemOperationCompleted(object arg)
        {
            if (UpdateContactOfOrderItemCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                UpdateContactOfOrderItemCompleted(this, new UpdateContactOfOrderItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:AddContactToShiftTransactionIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AddContactToShiftTransactionResponse", Namespace = SalesMessagesNamespace)]
        public AddContactToShiftTransactionResponse AddContactToShiftTransaction([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "AddContactToShiftTransactionRequest")] AddContactToShiftTransactionRequest addContactToShiftTransactionRequest)
        {
            return (AddContactToShiftTransactionResponse)Invoke("AddContactToShiftTransaction", new object[] { addContactToShiftTransactionRequest })[0];
        }

        public void AddContactToShiftTransactionAsync(AddContactToShiftTransactionRequest addContactToShiftTransactionRequest)
        {
            AddContactToShiftTransactionAsync(addContactToShiftTransactionRequest, null);
        }

        public void AddContactToShiftTransactionAsync(AddContactToShiftTransactionRequest addContactToShiftTransactionRequest, object userState)
        {
            if (AddContactToShiftTransactionOperationCompleted == null)
            {
                AddContactToShiftTransactionOperationCompleted = new SendOrPostCallback(OnAddContactToShiftTransactionOperationCompleted);
            }
            InvokeAsync("AddContactToShiftTransaction", new object[] { addContactToShiftTransactionRequest }, AddContactToShiftTransactionOperationCompleted, userState);
        }

        private void OnAddContactToShiftTransactionOperationCompleted(object arg)
        {
            if (AddContactToShiftTransactionCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                AddContactToShiftTransactionCompleted(this, new AddContactToShiftTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:UpdateContactOfTicketItemIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateContactOfTicketItemResponse", Namespace = SalesMessagesNamespace)]
        public UpdateContactOfTicketItemResponse UpdateContactOfTicketItem([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "UpdateContactOfTicketItemRequest")] UpdateContactOfTicketItemRequest updateContactOfTicketItemRequest)
        {
            return (UpdateContactOfTicketItemResponse)Invoke("UpdateContactOfTicketItem", new object[] { updateContactOfTicketItemRequest })[0];
        }

        public void UpdateContactOfTicketItemAsync(UpdateContactOfTicketItemRequest updateContactOfTicketItemRequest)
        {
            UpdateContactOfTicketItemAsync(updateContactOfTicketItemRequest, null);
        }

        public void UpdateContactOfTicketItemAsync(UpdateContactOfTicketItemRequest updateContactOfTicketItemRequest, object userState)
        {
            if (UpdateContactOfTicketItemOperationCompleted == null)
            {
                UpdateContactOfTicketItemOperationCompleted = new SendOrPostCallback(OnUpdateContactOfTicketItemOperationCompleted);
            }
            InvokeAsync("UpdateContactOfTicketItem", new object[] { updateContactOfTicketItemRequest }, UpdateContactOfTicketItemOperationCompleted, userState);
        }

        private void OnUpdateContactOfTicketItemOperationCompleted(object arg)
        {
            if (UpdateContactOfTicketItemCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                UpdateContactOfTicketItemCompleted(this, new UpdateContactOfTicketItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:CheckDataCarrierReturnIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CheckDataCarrierReturnResponse", Namespace = SalesMessagesNamespace)]
        public CheckDataCarrierReturnResponse CheckDataCarrierReturn([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CheckDataCarrierReturnRequest")] CheckDataCarrierReturnRequest checkDataCarrierReturnRequest)
        {
            return (CheckDataCarrierReturnResponse)Invoke("CheckDataCarrierReturn", new object[] { checkDataCarrierReturnRequest })[0];
        }

        public void CheckDataCarrierReturnAsync(CheckDataCarrierReturnRequest checkDataCarrierReturnRequest)
        {
            CheckDataCarrierReturnAsync(checkDataCarrierReturnRequest, null);
        }

        public void CheckDataCarrierReturnAsync(CheckDataCarrierReturnRequest checkDataCarrierReturnRequest, object userState)
        {
            if (CheckDataCarrierReturnOperationCompleted == null)
            {
                CheckDataCarrierReturnOperationCompleted = new SendOrPostCallback(OnCheckDataCarrierReturnOperationCompleted);
            }
            InvokeAsync("CheckDataCarrierReturn", new object[] { checkDataCarrierReturnRequest }, CheckDataCarrierReturnOperationCompleted, userState);
        }

        private void OnCheckDataCarrierReturnOperationCompleted(object arg)
        {
            if (CheckDataCarrierReturnCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CheckDataCarrierReturnCompleted(this, new CheckDataCarrierReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnDataCarriersIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ReturnDataCarriersResponse", Namespace = SalesMessagesNamespace)]
        public ReturnDataCarriersResponse ReturnDataCarriers([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "ReturnDataCarriersRequest")] ReturnDataCarriersRequest returnDataCarriersRequest)
        {
            return (ReturnDataCarriersResponse)Invoke("ReturnDataCarriers", new object[] { returnDataCarriersRequest })[0];
        }

        public void ReturnDataCarriersAsync(ReturnDataCarriersRequest returnDataCarriersRequest)
        {
            ReturnDataCarriersAsync(returnDataCarriersRequest, null);
        }

        public void ReturnDataCarriersAsync(ReturnDataCarriersRequest returnDataCarriersRequest, object userState)
        {
            if (ReturnDataCarriersOperationCompleted == null)
            {
                ReturnDataCarriersOperationCompleted = new SendOrPostCallback(OnReturnDataCarriersOperationCompleted);
            }
            InvokeAsync("ReturnDataCarriers", new object[] { returnDataCarriersRequest }, ReturnDataCarriersOperationCompleted, userState);
        }

        private void OnReturnDataCarriersOperationCompleted(object arg)
        {
            if (ReturnDataCarriersCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                ReturnDataCarriersCompleted(this, new ReturnDataCarriersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:ReturnCheckedDataCarriersIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ReturnCheckedDataCarriersResponse", Namespace = SalesMessagesNamespace)]
        public ReturnCheckedDataCarriersResponse ReturnCheckedDataCarriers([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "ReturnCheckedDataCarriersRequest")] ReturnCheckedDataCarriersRequest returnCheckedDataCarriersRequest)
        {
            return (ReturnCheckedDataCarriersResponse)Invoke("ReturnCheckedDataCarriers", new object[] { returnCheckedDataCarriersRequest })[0];
        }

        public void ReturnCheckedDataCarriersAsync(ReturnCheckedDataCarriersRequest returnCheckedDataCarriersRequest)
        {
            ReturnCheckedDataCarriersAsync(returnCheckedDataCarriersRequest, null);
        }

        public void ReturnCheckedDataCarriersAsync(ReturnCheckedDataCarriersRequest returnCheckedDataCarriersRequest, object userState)
        {
            if (ReturnCheckedDataCarriersOperationCompleted == null)
            {
                ReturnCheckedDataCarriersOperationCompleted = new SendOrPostCallback(OnReturnCheckedDataCarriersOperationCompleted);
            }
            InvokeAsync("ReturnCheckedDataCarriers", new object[] { returnCheckedDataCarriersRequest }, ReturnCheckedDataCarriersOperationCompleted, userState);
        }

        private void OnReturnCheckedDataCarriersOperationCompleted(object arg)
        {
            if (ReturnCheckedDataCarriersCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                ReturnCheckedDataCarriersCompleted(this, new ReturnCheckedDataCarriersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreateOrderResponse", Namespace = SalesMessagesNamespace)]
        public CreateOrderResponse CreateOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CreateOrderRequest")] CreateOrderRequest createOrderRequest)
        {
            return (CreateOrderResponse)Invoke("CreateOrder", new object[] { createOrderRequest })[0];
        }

        public void CreateOrderAsync(CreateOrderRequest createOrderRequest)
        {
            CreateOrderAsync(createOrderRequest, null);
        }

        public void CreateOrderAsync(CreateOrderRequest createOrderRequest, object userState)
        {
            if (CreateOrderOperationCompleted == null)
            {
                CreateOrderOperationCompleted = new SendOrPostCallback(OnCreateOrderOperationCompleted);
            }
            InvokeAsync("CreateOrder", new object[] { createOrderRequest }, CreateOrderOperationCompleted, userState);
        }

        private void OnCreateOrderOperationCompleted(object arg)
        {
            if (CreateOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CreateOrderCompleted(this, new CreateOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetOrdersResponse", Namespace = SalesMessagesNamespace)]
        public GetOrdersResponse GetOrders([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetOrdersRequest")] GetOrdersRequest getOrdersRequest)
        {
            return (GetOrdersResponse)Invoke("GetOrders", new object[] { getOrdersRequest })[0];
        }

        public void GetOrdersAsync(GetOrdersRequest getOrdersRequest)
        {
            GetOrdersAsync(getOrdersRequest, null);
        }

        public void GetOrdersAsync(GetOrdersRequest getOrdersRequest, object userState)
        {
            if (GetOrdersOperationCompleted == null)
            {
                GetOrdersOperationCompleted = new SendOrPostCallback(OnGetOrdersOperationCompleted);
            }
            InvokeAsync("GetOrders", new object[] { getOrdersRequest }, GetOrdersOperationCompleted, userState);
        }

        private void OnGetOrdersOperationCompleted(object arg)
        {
            if (GetOrdersCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetOrdersCompleted(this, new GetOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReservedOrdersResponse", Namespace = SalesMessagesNamespace)]
        public GetReservedOrdersResponse GetReservedOrders([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetReservedOrdersRequest")] GetReservedOrdersRequest getReservedOrdersRequest)
        {
            return (GetReservedOrdersResponse)Invoke("GetReservedOrders", new object[] { getReservedOrdersRequest })[0];
        }

        public void GetReservedOrdersAsync(GetReservedOrdersRequest getReservedOrdersRequest)
        {
            GetReservedOrdersAsync(getReservedOrdersRequest, null);
        }

        public void GetReservedOrdersAsync(GetReservedOrdersRequest getReservedOrdersRequest, object userState)
        {
            if (GetReservedOrdersOperationCompleted == null)
            {
                GetReservedOrdersOperationCompleted = new SendOrPostCallback(OnGetReservedOrdersOperationCompleted);
            }
            InvokeAsync("GetReservedOrders", new object[] { getReservedOrdersRequest }, GetReservedOrdersOperationCompleted, userState);
        }

        private void OnGetReservedOrdersOperationCompleted(object arg)
        {
            if (GetReservedOrdersCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetReservedOrdersCompleted(this, new GetReservedOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetOrdersCompressedResponse", Namespace = SalesMessagesNamespace)]
        public GetOrdersCompressedResponse GetOrdersCompressed([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetOrdersCompressedRequest")] GetOrdersCompressedRequest getOrdersCompressedRequest)
        {
            return (GetOrdersCompressedResponse)Invoke("GetOrdersCompressed", new object[] { getOrdersCompressedRequest })[0];
        }

        public void GetOrdersCompressedAsync(GetOrdersCompressedRequest getOrdersCompressedRequest)
        {
            GetOrdersCompressedAsync(getOrdersCompressedRequest, null);
        }

        public void GetOrdersCompressedAsync(GetOrdersCompressedRequest getOrdersCompressedRequest, object userState)
        {
            if (GetOrdersCompressedOperationCompleted == null)
            {
                GetOrdersCompressedOperationCompleted = new SendOrPostCallback(OnGetOrdersCompressedOperationCompleted);
            }
            InvokeAsync("GetOrdersCompressed", new object[] { getOrdersCompressedRequest }, GetOrdersCompressedOperationCompleted, userState);
        }

        private void OnGetOrdersCompressedOperationCompleted(object arg)
        {
            if (GetOrdersCompressedCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetOrdersCompressedCompleted(this, new GetOrdersCompressedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersPagedIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetOrdersPagedResponse", Namespace = SalesMessagesNamespace)]
        public GetOrdersPagedResponse GetOrdersPaged([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetOrdersPagedRequest")] GetOrdersPagedRequest getOrdersPagedRequest)
        {
            return (GetOrdersPagedResponse)Invoke("GetOrdersPaged", new object[] { getOrdersPagedRequest })[0];
        }

        public void GetOrdersPagedAsync(GetOrdersPagedRequest getOrdersPagedRequest)
        {
            GetOrdersPagedAsync(getOrdersPagedRequest, null);
        }

        public void GetOrdersPagedAsync(GetOrdersPagedRequest getOrdersPagedRequest, object userState)
        {
            if (GetOrdersPagedOperationCompleted == null)
            {
                GetOrdersPagedOperationCompleted = new SendOrPostCallback(OnGetOrdersPagedOperationCompleted);
            }
            InvokeAsync("GetOrdersPaged", new object[] { getOrdersPagedRequest }, GetOrdersPagedOperationCompleted, userState);
        }

        private void OnGetOrdersPagedOperationCompleted(object arg)
        {
            if (GetOrdersPagedCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetOrdersPagedCompleted(this, new GetOrdersPagedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getReservedOrdersPagedIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReservedOrdersPagedResponse", Namespace = SalesMessagesNamespace)]
        public GetReservedOrdersPagedResponse GetReservedOrdersPaged([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetReservedOrdersPagedRequest")] GetReservedOrdersPagedRequest getReservedOrdersPagedRequest)
        {
            return (GetReservedOrdersPagedResponse)Invoke("GetReservedOrdersPaged", new object[] { getReservedOrdersPagedRequest })[0];
        }

        public void GetReservedOrdersPagedAsync(GetReservedOrdersPagedRequest getReservedOrdersPagedRequest)
        {
            GetReservedOrdersPagedAsync(getReservedOrdersPagedRequest, null);
        }

        public void GetReservedOrdersPagedAsync(GetReservedOrdersPagedRequest getReservedOrdersPagedRequest, object userState)
        {
            if (GetReservedOrdersPagedOperationCompleted == null)
            {
                GetReservedOrdersPagedOperationCompleted = new SendOrPostCallback(OnGetReservedOrdersPagedOperationCompleted);
            }
            InvokeAsync("GetReservedOrdersPaged", new object[] { getReservedOrdersPagedRequest }, GetReservedOrdersPagedOperationCompleted, userState);
        }

        private void OnGetReservedOrdersPagedOperationCompleted(object arg)
        {
            if (GetReservedOrdersPagedCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetReservedOrdersPagedCompleted(this, new GetReservedOrdersPagedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrdersCompressedPagedIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetOrdersCompressedPagedResponse", Namespace = SalesMessagesNamespace)]
        public GetOrdersCompressedPagedResponse GetOrdersCompressedPaged([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetOrdersCompressedPagedRequest")] GetOrdersCompressedPagedRequest getOrdersCompressedPagedRequest)
        {
            return (GetOrdersCompressedPagedResponse)Invoke("GetOrdersCompressedPaged", new object[] { getOrdersCompressedPagedRequest })[0];
        }

        public void GetOrdersCompressedPagedAsync(GetOrdersCompressedPagedRequest getOrdersCompressedPagedRequest)
        {
            GetOrdersCompressedPagedAsync(getOrdersCompressedPagedRequest, null);
        }

        public void GetOrdersCompressedPagedAsync(GetOrdersCompressedPagedRequest getOrdersCompressedPagedRequest, object userState)
        {
            if (GetOrdersCompressedPagedOperationCompleted == null)
            {
                GetOrdersCompressedPagedOperationCompleted = new SendOrPostCallback(OnGetOrdersCompressedPagedOperationCompleted);
            }
            InvokeAsync("GetOrdersCompressedPaged", new object[] { getOrdersCompressedPagedRequest }, GetOrdersCompressedPagedOperationCompleted, userState);
        }

        private void OnGetOrdersCompressedPagedOperationCompleted(object arg)
        {
            if (GetOrdersCompressedPagedCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetOrdersCompressedPagedCompleted(this, new GetOrdersCompressedPagedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemsByStatusChangeIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetTicketItemsByStatusChangeResponse", Namespace = SalesMessagesNamespace)]
        public GetTicketItemsByStatusChangeResponse GetTicketItemsByStatusChange([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetTicketItemsByStatusChangeRequest")] GetTicketItemsByStatusChangeRequest getTicketItemsByStatusChangeRequest)
        {
            return (GetTicketItemsByStatusChangeResponse)Invoke("GetTicketItemsByStatusChange", new object[] { getTicketItemsByStatusChangeRequest })[0];
        }

        public void GetTicketItemsByStatusChangeAsync(GetTicketItemsByStatusChangeRequest getTicketItemsByStatusChangeRequest)
        {
            GetTicketItemsByStatusChangeAsync(getTicketItemsByStatusChangeRequest, null);
        }

        public void GetTicketItemsByStatusChangeAsync(GetTicketItemsByStatusChangeRequest getTicketItemsByStatusChangeRequest, object userState)
        {
            if (GetTicketItemsByStatusChangeOperationCompleted == null)
            {
                GetTicketItemsByStatusChangeOperationCompleted = new SendOrPostCallback(OnGetTicketItemsByStatusChangeOperationCompleted);
            }
            InvokeAsync("GetTicketItemsByStatusChange", new object[] { getTicketItemsByStatusChangeRequest }, GetTicketItemsByStatusChangeOperationCompleted, userState);
        }

        private void OnGetTicketItemsByStatusChangeOperationCompleted(object arg)
        {
            if (GetTicketItemsByStatusChangeCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetTicketItemsByStatusChangeCompleted(this, new GetTicketItemsByStatusChangeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:SearchTicketItemIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SearchTicketItemResponse", Namespace = SalesMessagesNamespace)]
        public SearchTicketItemResponse SearchTicketItem([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "SearchTicketItemRequest")] SearchTicketItemRequest searchTicketItemRequest)
        {
            return (SearchTicketItemResponse)Invoke("SearchTicketItem", new object[] { searchTicketItemRequest })[0];
        }

        public void SearchTicketItemAsync(SearchTicketItemRequest searchTicketItemRequest)
        {
            SearchTicketItemAsync(searchTicketItemRequest, null);
        }

        public void SearchTicketItemAsync(SearchTicketItemRequest searchTicketItemRequest, object userState)
        {
            if (SearchTicketItemOperationCompleted == null)
            {
                SearchTicketItemOperationCompleted = new SendOrPostCallback(OnSearchTicketItemOperationCompleted);
            }
            InvokeAsync("SearchTicketItem", new object[] { searchTicketItemRequest }, SearchTicketItemOperationCompleted, userState);
        }

        private void OnSearchTicketItemOperationCompleted(object arg)
        {
            if (SearchTicketItemCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                SearchTicketItemCompleted(this, new SearchTicketItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemDetailsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetTicketItemDetailsResponse", Namespace = SalesMessagesNamespace)]
        public GetTicketItemDetailsResponse GetTicketItemDetails([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetTicketItemDetailsRequest")] GetTicketItemDetailsRequest getTicketItemDetailsRequest)
        {
            return (GetTicketItemDetailsResponse)Invoke("GetTicketItemDetails", new object[] { getTicketItemDetailsRequest })[0];
        }

        public void GetTicketItemDetailsAsync(GetTicketItemDetailsRequest getTicketItemDetailsRequest)
        {
            GetTicketItemDetailsAsync(getTicketItemDetailsRequest, null);
        }

        public void GetTicketItemDetailsAsync(GetTicketItemDetailsRequest getTicketItemDetailsRequest, object userState)
        {
            if (GetTicketItemDetailsOperationCompleted == null)
            {
                GetTicketItemDetailsOperationCompleted = new SendOrPostCallback(OnGetTicketItemDetailsOperationCompleted);
            }
            InvokeAsync("GetTicketItemDetails", new object[] { getTicketItemDetailsRequest }, GetTicketItemDetailsOperationCompleted, userState);
        }

        private void OnGetTicketItemDetailsOperationCompleted(object arg)
        {
            if (GetTicketItemDetailsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetTicketItemDetailsCompleted(this, new GetTicketItemDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:GetTicketItemDetailsEnhancedIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetTicketItemDetailsEnhancedResponse", Namespace = SalesMessagesNamespace)]
        public GetTicketItemDetailsEnhancedResponse GetTicketItemDetailsEnhanced([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetTicketItemDetailsEnhancedRequest")] GetTicketItemDetailsEnhancedRequest getTicketItemDetailsEnhancedRequest)
        {
            return (GetTicketItemDetailsEnhancedResponse)Invoke("GetTicketItemDetailsEnhanced", new object[] { getTicketItemDetailsEnhancedRequest })[0];
        }

        public void GetTicketItemDetailsEnhancedAsync(GetTicketItemDetailsEnhancedRequest getTicketItemDetailsEnhancedRequest)
        {
            GetTicketItemDetailsEnhancedAsync(getTicketItemDetailsEnhancedRequest, null);
        }

        public void GetTicketItemDetailsEnhancedAsync(GetTicketItemDetailsEnhancedRequest getTicketItemDetailsEnhancedRequest, object userState)
        {
            if (GetTicketItemDetailsEnhancedOperationCompleted == null)
            {
                GetTicketItemDetailsEnhancedOperationCompleted = new SendOrPostCallback(OnGetTicketItemDetailsEnhancedOperationCompleted);
            }
            InvokeAsync("GetTicketItemDetailsEnhanced", new object[] { getTicketItemDetailsEnhancedRequest }, GetTicketItemDetailsEnhancedOperationCompleted, userState);
        }

        private void OnGetTicketItemDetailsEnhancedOperationCompleted(object arg)
        {
            if (GetTicketItemDetailsEnhancedCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetTicketItemDetailsEnhancedCompleted(this, new GetTicketItemDetailsEnhancedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetOrderResponse", Namespace = SalesMessagesNamespace)]
        public GetOrderResponse GetOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetOrderRequest")] GetOrderRequest getOrderRequest)
        {
            return (GetOrderResponse)Invoke("GetOrder", new object[] { getOrderRequest })[0];
        }

        public void GetOrderAsync(GetOrderRequest getOrderRequest)
        {
            GetOrderAsync(getOrderRequest, null);
        }

        public void GetOrderAsync(GetOrderRequest getOrderRequest, object userState)
        {
            if (GetOrderOperationCompleted == null)
            {
                GetOrderOperationCompleted = new SendOrPostCallback(OnGetOrderOperationCompleted);
            }
            InvokeAsync("GetOrder", new object[] { getOrderRequest }, GetOrderOperationCompleted, userState);
        }

        private void OnGetOrderOperationCompleted(object arg)
        {
            if (GetOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetOrderCompleted(this, new GetOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderAttributesIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateOrderAttributesResponse", Namespace = SalesMessagesNamespace)]
        public UpdateOrderAttributesResponse UpdateOrderAttributes([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "UpdateOrderAttributesRequest")] UpdateOrderAttributesRequest updateOrderAttributesRequest)
        {
            return (UpdateOrderAttributesResponse)Invoke("UpdateOrderAttributes", new object[] { updateOrderAttributesRequest })[0];
        }

        public void UpdateOrderAttributesAsync(UpdateOrderAttributesRequest updateOrderAttributesRequest)
        {
            UpdateOrderAttributesAsync(updateOrderAttributesRequest, null);
        }

        public void UpdateOrderAttributesAsync(UpdateOrderAttributesRequest updateOrderAttributesRequest, object userState)
        {
            if (UpdateOrderAttributesOperationCompleted == null)
            {
                UpdateOrderAttributesOperationCompleted = new SendOrPostCallback(OnUpdateOrderAttributesOperationCompleted);
            }
            InvokeAsync("UpdateOrderAttributes", new object[] { updateOrderAttributesRequest }, UpdateOrderAttributesOperationCompleted, userState);
        }

        private void OnUpdateOrderAttributesOperationCompleted(object arg)
        {
            if (UpdateOrderAttributesCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                UpdateOrderAttributesCompleted(this, new UpdateOrderAttributesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:updateOrderItemAttributesIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateOrderItemAttributesResponse", Namespace = SalesMessagesNamespace)]
        public UpdateOrderItemAttributesResponse UpdateOrderItemAttributes([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "UpdateOrderItemAttributesRequest")] UpdateOrderItemAttributesRequest updateOrderItemAttributesRequest)
        {
            return (UpdateOrderItemAttributesResponse)Invoke("UpdateOrderItemAttributes", new object[] { updateOrderItemAttributesRequest })[0];
        }

        public void UpdateOrderItemAttributesAsync(UpdateOrderItemAttributesRequest updateOrderItemAttributesRequest)
        {
            UpdateOrderItemAttributesAsync(updateOrderItemAttributesRequest, null);
        }

        public void UpdateOrderItemAttributesAsync(UpdateOrderItemAttributesRequest updateOrderItemAttributesRequest, object userState)
        {
            if (UpdateOrderItemAttributesOperationCompleted == null)
            {
                UpdateOrderItemAttributesOperationCompleted = new SendOrPostCallback(OnUpdateOrderItemAttributesOperationCompleted);
            }
            InvokeAsync("UpdateOrderItemAttributes", new object[] { updateOrderItemAttributesRequest }, UpdateOrderItemAttributesOperationCompleted, userState);
        }

        private void OnUpdateOrderItemAttributesOperationCompleted(object arg)
        {
            if (UpdateOrderItemAttributesCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                UpdateOrderItemAttributesCompleted(this, new UpdateOrderItemAttributesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:updateTicketItemAttributesIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateTicketItemAttributesResponse", Namespace = SalesMessagesNamespace)]
        public UpdateTicketItemAttributesResponse UpdateTicketItemAttributes([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "UpdateTicketItemAttributesRequest")] UpdateTicketItemAttributesRequest updateTicketItemAttributesRequest)
        {
            return (UpdateTicketItemAttributesResponse)Invoke("UpdateTicketItemAttributes", new object[] { updateTicketItemAttributesRequest })[0];
        }

        public void UpdateTicketItemAttributesAsync(UpdateTicketItemAttributesRequest updateTicketItemAttributesRequest)
        {
            UpdateTicketItemAttributesAsync(updateTicketItemAttributesRequest, null);
        }

        public void UpdateTicketItemAttributesAsync(UpdateTicketItemAttributesRequest updateTicketItemAttributesRequest, object userState)
        {
            if (UpdateTicketItemAttributesOperationCompleted == null)
            {
                UpdateTicketItemAttributesOperationCompleted = new SendOrPostCallback(OnUpdateTicketItemAttributesOperationCompleted);
            }
            InvokeAsync("UpdateTicketItemAttributes", new object[] { updateTicketItemAttributesRequest }, UpdateTicketItemAttributesOperationCompleted, userState);
        }

        private void OnUpdateTicketItemAttributesOperationCompleted(object arg)
        {
            if (UpdateTicketItemAttributesCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                UpdateTicketItemAttributesCompleted(this, new UpdateTicketItemAttributesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelOrderResponse", Namespace = SalesMessagesNamespace)]
        public CancelOrderResponse CancelOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelOrderRequest")] CancelOrderRequest cancelOrderRequest)
        {
            return (CancelOrderResponse)Invoke("CancelOrder", new object[] { cancelOrderRequest })[0];
        }

        public void CancelOrderAsync(CancelOrderRequest cancelOrderRequest)
        {
            CancelOrderAsync(cancelOrderRequest, null);
        }

        public void CancelOrderAsync(CancelOrderRequest cancelOrderRequest, object userState)
        {
            if (CancelOrderOperationCompleted == null)
            {
                CancelOrderOperationCompleted = new SendOrPostCallback(OnCancelOrderOperationCompleted);
            }
            InvokeAsync("CancelOrder", new object[] { cancelOrderRequest }, CancelOrderOperationCompleted, userState);
        }

        private void OnCancelOrderOperationCompleted(object arg)
        {
            if (CancelOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelOrderCompleted(this, new CancelOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:rollbackOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RollbackOrderResponse", Namespace = SalesMessagesNamespace)]
        public RollbackOrderResponse RollbackOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "RollbackOrderRequest")] RollbackOrderRequest rollbackOrderRequest)
        {
            return (RollbackOrderResponse)Invoke("RollbackOrder", new object[] { rollbackOrderRequest })[0];
        }

        public void RollbackOrderAsync(RollbackOrderRequest rollbackOrderRequest)
        {
            RollbackOrderAsync(rollbackOrderRequest, null);
        }

        public void RollbackOrderAsync(RollbackOrderRequest rollbackOrderRequest, object userState)
        {
            if (RollbackOrderOperationCompleted == null)
            {
                RollbackOrderOperationCompleted = new SendOrPostCallback(OnRollbackOrderOperationCompleted);
            }
            InvokeAsync("RollbackOrder", new object[] { rollbackOrderRequest }, RollbackOrderOperationCompleted, userState);
        }

        private void OnRollbackOrderOperationCompleted(object arg)
        {
            if (RollbackOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                RollbackOrderCompleted(this, new RollbackOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:deleteConsumptionItemIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteConsumptionItemResponse", Namespace = SalesMessagesNamespace)]
        public DeleteConsumptionItemResponse DeleteConsumptionItem([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "DeleteConsumptionItemRequest")] DeleteConsumptionItemRequest deleteConsumptionItemRequest)
        {
            return (DeleteConsumptionItemResponse)Invoke("DeleteConsumptionItem", new object[] { deleteConsumptionItemRequest })[0];
        }

        public void DeleteConsumptionItemAsync(DeleteConsumptionItemRequest deleteConsumptionItemRequest)
        {
            DeleteConsumptionItemAsync(deleteConsumptionItemRequest, null);
        }

        public void DeleteConsumptionItemAsync(DeleteConsumptionItemRequest deleteConsumptionItemRequest, object userState)
        {
            if (DeleteConsumptionItemOperationCompleted == null)
            {
                DeleteConsumptionItemOperationCompleted = new SendOrPostCallback(OnDeleteConsumptionItemOperationCompleted);
            }
            InvokeAsync("DeleteConsumptionItem", new object[] { deleteConsumptionItemRequest }, DeleteConsumptionItemOperationCompleted, userState);
        }

        private void OnDeleteConsumptionItemOperationCompleted(object arg)
        {
            if (DeleteConsumptionItemCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                DeleteConsumptionItemCompleted(this, new DeleteConsumptionItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelReservedOrderResponse", Namespace = SalesMessagesNamespace)]
        public CancelReservedOrderResponse CancelReservedOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelReservedOrderRequest")] CancelReservedOrderRequest cancelReservedOrderRequest)
        {
            return (CancelReservedOrderResponse)Invoke("CancelReservedOrder", new object[] { cancelReservedOrderRequest })[0];
        }

        public void CancelReservedOrderAsync(CancelReservedOrderRequest cancelReservedOrderRequest)
        {
            CancelReservedOrderAsync(cancelReservedOrderRequest, null);
        }

        public void CancelReservedOrderAsync(CancelReservedOrderRequest cancelReservedOrderRequest, object userState)
        {
            if (CancelReservedOrderOperationCompleted == null)
            {
                CancelReservedOrderOperationCompleted = new SendOrPostCallback(OnCancelReservedOrderOperationCompleted);
            }
            InvokeAsync("CancelReservedOrder", new object[] { cancelReservedOrderRequest }, CancelReservedOrderOperationCompleted, userState);
        }

        private void OnCancelReservedOrderOperationCompleted(object arg)
        {
            if (CancelReservedOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelReservedOrderCompleted(this, new CancelReservedOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:commitReservedOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CommitReservedOrderResponse", Namespace = SalesMessagesNamespace)]
        public CommitReservedOrderResponse CommitReservedOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CommitReservedOrderRequest")] CommitReservedOrderRequest commitReservedOrderRequest)
        {
            return (CommitReservedOrderResponse)Invoke("CommitReservedOrder", new object[] { commitReservedOrderRequest })[0];
        }

        public void CommitReservedOrderAsync(CommitReservedOrderRequest commitReservedOrderRequest)
        {
            CommitReservedOrderAsync(commitReservedOrderRequest, null);
        }

        public void CommitReservedOrderAsync(CommitReservedOrderRequest commitReservedOrderRequest, object userState)
        {
            if (CommitReservedOrderOperationCompleted == null)
            {
                CommitReservedOrderOperationCompleted = new SendOrPostCallback(OnCommitReservedOrderOperationCompleted);
            }
            InvokeAsync("CommitReservedOrder", new object[] { commitReservedOrderRequest }, CommitReservedOrderOperationCompleted, userState);
        }

        private void OnCommitReservedOrderOperationCompleted(object arg)
        {
            if (CommitReservedOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CommitReservedOrderCompleted(this, new CommitReservedOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelOrderItemResponse", Namespace = SalesMessagesNamespace)]
        public CancelOrderItemResponse CancelOrderItem([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelOrderItemRequest")] CancelOrderItemRequest cancelOrderItemRequest)
        {
            return (CancelOrderItemResponse)Invoke("CancelOrderItem", new object[] { cancelOrderItemRequest })[0];
        }

        public void CancelOrderItemAsync(CancelOrderItemRequest cancelOrderItemRequest)
        {
            CancelOrderItemAsync(cancelOrderItemRequest, null);
        }

        public void CancelOrderItemAsync(CancelOrderItemRequest cancelOrderItemRequest, object userState)
        {
            if (CancelOrderItemOperationCompleted == null)
            {
                CancelOrderItemOperationCompleted = new SendOrPostCallback(OnCancelOrderItemOperationCompleted);
            }
            InvokeAsync("CancelOrderItem", new object[] { cancelOrderItemRequest }, CancelOrderItemOperationCompleted, userState);
        }

        private void OnCancelOrderItemOperationCompleted(object arg)
        {
            if (CancelOrderItemCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelOrderItemCompleted(this, new CancelOrderItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelOrderItemsResponse", Namespace = SalesMessagesNamespace)]
        public CancelOrderItemsResponse CancelOrderItems([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelOrderItemsRequest")] CancelOrderItemsRequest cancelOrderItemsRequest)
        {
            return (CancelOrderItemsResponse)Invoke("CancelOrderItems", new object[] { cancelOrderItemsRequest })[0];
        }

        public void CancelOrderItemsAsync(CancelOrderItemsRequest cancelOrderItemsRequest)
        {
            CancelOrderItemsAsync(cancelOrderItemsRequest, null);
        }

        public void CancelOrderItemsAsync(CancelOrderItemsRequest cancelOrderItemsRequest, object userState)
        {
            if (CancelOrderItemsOperationCompleted == null)
            {
                CancelOrderItemsOperationCompleted = new SendOrPostCallback(OnCancelOrderItemsOperationCompleted);
            }
            InvokeAsync("CancelOrderItems", new object[] { cancelOrderItemsRequest }, CancelOrderItemsOperationCompleted, userState);
        }

        private void OnCancelOrderItemsOperationCompleted(object arg)
        {
            if (CancelOrderItemsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelOrderItemsCompleted(this, new CancelOrderItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelTicketOrderItemsResponse", Namespace = SalesMessagesNamespace)]
        public CancelTicketOrderItemsResponse CancelTicketOrderItems([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelTicketOrderItemsRequest")] CancelTicketOrderItemsRequest cancelTicketOrderItemsRequest)
        {
            return (CancelTicketOrderItemsResponse)Invoke("CancelTicketOrderItems", new object[] { cancelTicketOrderItemsRequest })[0];
        }

        public void CancelTicketOrderItemsAsync(CancelTicketOrderItemsRequest cancelTicketOrderItemsRequest)
        {
            CancelTicketOrderItemsAsync(cancelTicketOrderItemsRequest, null);
        }

        public void CancelTicketOrderItemsAsync(CancelTicketOrderItemsRequest cancelTicketOrderItemsRequest, object userState)
        {
            if (CancelTicketOrderItemsOperationCompleted == null)
            {
                CancelTicketOrderItemsOperationCompleted = new SendOrPostCallback(OnCancelTicketOrderItemsOperationCompleted);
            }
            InvokeAsync("CancelTicketOrderItems", new object[] { cancelTicketOrderItemsRequest }, CancelTicketOrderItemsOperationCompleted, userState);
        }

        private void OnCancelTicketOrderItemsOperationCompleted(object arg)
        {
            if (CancelTicketOrderItemsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelTicketOrderItemsCompleted(this, new CancelTicketOrderItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreateReservedOrderResponse", Namespace = SalesMessagesNamespace)]
        public CreateReservedOrderResponse CreateReservedOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CreateReservedOrderRequest")] CreateReservedOrderRequest createReservedOrderRequest)
        {
            return (CreateReservedOrderResponse)Invoke("CreateReservedOrder", new object[] { createReservedOrderRequest })[0];
        }

        public void CreateReservedOrderAsync(CreateReservedOrderRequest createReservedOrderRequest)
        {
            CreateReservedOrderAsync(createReservedOrderRequest, null);
        }

        public void CreateReservedOrderAsync(CreateReservedOrderRequest createReservedOrderRequest, object userState)
        {
            if (CreateReservedOrderOperationCompleted == null)
            {
                CreateReservedOrderOperationCompleted = new SendOrPostCallback(OnCreateReservedOrderOperationCompleted);
            }
            InvokeAsync("CreateReservedOrder", new object[] { createReservedOrderRequest }, CreateReservedOrderOperationCompleted, userState);
        }

        private void OnCreateReservedOrderOperationCompleted(object arg)
        {
            if (CreateReservedOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CreateReservedOrderCompleted(this, new CreateReservedOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:updateReservedOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateReservedOrderResponse", Namespace = SalesMessagesNamespace)]
        public UpdateReservedOrderResponse UpdateReservedOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "UpdateReservedOrderRequest")] UpdateReservedOrderRequest updateReservedOrderRequest)
        {
            return (UpdateReservedOrderResponse)Invoke("UpdateReservedOrder", new object[] { updateReservedOrderRequest })[0];
        }

        public void UpdateReservedOrderAsync(UpdateReservedOrderRequest updateReservedOrderRequest)
        {
            UpdateReservedOrderAsync(updateReservedOrderRequest, null);
        }

        public void UpdateReservedOrderAsync(UpdateReservedOrderRequest updateReservedOrderRequest, object userState)
        {
            if (UpdateReservedOrderOperationCompleted == null)
            {
                UpdateReservedOrderOperationCompleted = new SendOrPostCallback(OnUpdateReservedOrderOperationCompleted);
            }
            InvokeAsync("UpdateReservedOrder", new object[] { updateReservedOrderRequest }, UpdateReservedOrderOperationCompleted, userState);
        }

        private void OnUpdateReservedOrderOperationCompleted(object arg)
        {
            if (UpdateReservedOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                UpdateReservedOrderCompleted(this, new UpdateReservedOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:validateIdentificationIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ValidateIdentificationResponse", Namespace = SalesMessagesNamespace)]
        public ValidateIdentificationResponse ValidateIdentification([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "ValidateIdentificationRequest")] ValidateIdentificationRequest validateIdentificationRequest)
        {
            return (ValidateIdentificationResponse)Invoke("ValidateIdentification", new object[] { validateIdentificationRequest })[0];
        }

        public void ValidateIdentificationAsync(ValidateIdentificationRequest validateIdentificationRequest)
        {
            ValidateIdentificationAsync(validateIdentificationRequest, null);
        }

        public void ValidateIdentificationAsync(ValidateIdentificationRequest validateIdentificationRequest, object userState)
        {
            if (ValidateIdentificationOperationCompleted == null)
            {
                ValidateIdentificationOperationCompleted = new SendOrPostCallback(OnValidateIdentificationOperationCompleted);
            }
            InvokeAsync("ValidateIdentification", new object[] { validateIdentificationRequest }, ValidateIdentificationOperationCompleted, userState);
        }

        private void OnValidateIdentificationOperationCompleted(object arg)
        {
            if (ValidateIdentificationCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                ValidateIdentificationCompleted(this, new ValidateIdentificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:validateTorvozoIdentificationIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ValidateTorvozoIdentificationResponse", Namespace = SalesMessagesNamespace)]
        public ValidateTorvozoIdentificationResponse ValidateTorvozoIdentification([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "ValidateTorvozoIdentificationRequest")] ValidateTorvozoIdentificationRequest validateTorvozoIdentificationRequest)
        {
            return (ValidateTorvozoIdentificationResponse)Invoke("ValidateTorvozoIdentification", new object[] { validateTorvozoIdentificationRequest })[0];
        }

        public void ValidateTorvozoIdentificationAsync(ValidateTorvozoIdentificationRequest validateTorvozoIdentificationRequest)
        {
            ValidateTorvozoIdentificationAsync(validateTorvozoIdentificationRequest, null);
        }

        public void ValidateTorvozoIdentificationAsync(ValidateTorvozoIdentificationRequest validateTorvozoIdentificationRequest, object userState)
        {
            if (ValidateTorvozoIdentificationOperationCompleted == null)
            {
                ValidateTorvozoIdentificationOperationCompleted = new SendOrPostCallback(OnValidateTorvozoIdentificationOperationCompleted);
            }
            InvokeAsync("ValidateTorvozoIdentification", new object[] { validateTorvozoIdentificationRequest }, ValidateTorvozoIdentificationOperationCompleted, userState);
        }

        private void OnValidateTorvozoIdentificationOperationCompleted(object arg)
        {
            if (ValidateTorvozoIdentificationCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                ValidateTorvozoIdentificationCompleted(this, new ValidateTorvozoIdentificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:blockIdentificationIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("BlockIdentificationResponse", Namespace = SalesMessagesNamespace)]
        public BlockIdentificationResponse BlockIdentification([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "BlockIdentificationRequest")] BlockIdentificationRequest blockIdentificationRequest)
        {
            return (BlockIdentificationResponse)Invoke("BlockIdentification", new object[] { blockIdentificationRequest })[0];
        }

        public void BlockIdentificationAsync(BlockIdentificationRequest blockIdentificationRequest)
        {
            BlockIdentificationAsync(blockIdentificationRequest, null);
        }

        public void BlockIdentificationAsync(BlockIdentificationRequest blockIdentificationRequest, object userState)
        {
            if (BlockIdentificationOperationCompleted == null)
            {
                BlockIdentificationOperationCompleted = new SendOrPostCallback(OnBlockIdentificationOperationCompleted);
            }
            InvokeAsync("BlockIdentification", new object[] { blockIdentificationRequest }, BlockIdentificationOperationCompleted, userState);
        }

        private void OnBlockIdentificationOperationCompleted(object arg)
        {
            if (BlockIdentificationCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                BlockIdentificationCompleted(this, new BlockIdentificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:unblockIdentificationIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UnblockIdentificationResponse", Namespace = SalesMessagesNamespace)]
        public UnblockIdentificationResponse UnblockIdentification([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "UnblockIdentificationRequest")] UnblockIdentificationRequest unblockIdentificationRequest)
        {
            return (UnblockIdentificationResponse)Invoke("UnblockIdentification", new object[] { unblockIdentificationRequest })[0];
        }

        public void UnblockIdentificationAsync(UnblockIdentificationRequest unblockIdentificationRequest)
        {
            UnblockIdentificationAsync(unblockIdentificationRequest, null);
        }

        public void UnblockIdentificationAsync(UnblockIdentificationRequest unblockIdentificationRequest, object userState)
        {
            if (UnblockIdentificationOperationCompleted == null)
            {
                UnblockIdentificationOperationCompleted = new SendOrPostCallback(OnUnblockIdentificationOperationCompleted);
            }
            InvokeAsync("UnblockIdentification", new object[] { unblockIdentificationRequest }, UnblockIdentificationOperationCompleted, userState);
        }

        private void OnUnblockIdentificationOperationCompleted(object arg)
        {
            if (UnblockIdentificationCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                UnblockIdentificationCompleted(this, new UnblockIdentificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetIdentificationResponse", Namespace = SalesMessagesNamespace)]
        public GetIdentificationResponse GetIdentification([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetIdentificationRequest")] GetIdentificationRequest getIdentificationRequest)
        {
            return (GetIdentificationResponse)Invoke("GetIdentification", new object[] { getIdentificationRequest })[0];
        }

        public void GetIdentificationAsync(GetIdentificationRequest getIdentificationRequest)
        {
            GetIdentificationAsync(getIdentificationRequest, null);
        }

        public void GetIdentificationAsync(GetIdentificationRequest getIdentificationRequest, object userState)
        {
            if (GetIdentificationOperationCompleted == null)
            {
                GetIdentificationOperationCompleted = new SendOrPostCallback(OnGetIdentificationOperationCompleted);
            }
            InvokeAsync("GetIdentification", new object[] { getIdentificationRequest }, GetIdentificationOperationCompleted, userState);
        }

        private void OnGetIdentificationOperationCompleted(object arg)
        {
            if (GetIdentificationCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetIdentificationCompleted(this, new GetIdentificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetIdentificationsResponse", Namespace = SalesMessagesNamespace)]
        public GetIdentificationsResponse GetIdentifications([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetIdentificationsRequest")] GetIdentificationsRequest getIdentificationsRequest)
        {
            return (GetIdentificationsResponse)Invoke("GetIdentifications", new object[] { getIdentificationsRequest })[0];
        }

        public void GetIdentificationsAsync(GetIdentificationsRequest getIdentificationsRequest)
        {
            GetIdentificationsAsync(getIdentificationsRequest, null);
        }

        public void GetIdentificationsAsync(GetIdentificationsRequest getIdentificationsRequest, object userState)
        {
            if (GetIdentificationsOperationCompleted == null)
            {
                GetIdentificationsOperationCompleted = new SendOrPostCallback(OnGetIdentificationsOperationCompleted);
            }
            InvokeAsync("GetIdentifications", new object[] { getIdentificationsRequest }, GetIdentificationsOperationCompleted, userState);
        }

        private void OnGetIdentificationsOperationCompleted(object arg)
        {
            if (GetIdentificationsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetIdentificationsCompleted(this, new GetIdentificationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getIdentificationStatusIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetIdentificationStatusResponse", Namespace = SalesMessagesNamespace)]
        public GetIdentificationStatusResponse GetIdentificationStatus([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetIdentificationStatusRequest")] GetIdentificationStatusRequest getIdentificationStatusRequest)
        {
            return (GetIdentificationStatusResponse)Invoke("GetIdentificationStatus", new object[] { getIdentificationStatusRequest })[0];
        }

        public void GetIdentificationStatusAsync(GetIdentificationStatusRequest getIdentificationStatusRequest)
        {
            GetIdentificationStatusAsync(getIdentificationStatusRequest, null);
        }

        public void GetIdentificationStatusAsync(GetIdentificationStatusRequest getIdentificationStatusRequest, object userState)
        {
            if (GetIdentificationStatusOperationCompleted == null)
            {
                GetIdentificationStatusOperationCompleted = new SendOrPostCallback(OnGetIdentificationStatusOperationCompleted);
            }
            InvokeAsync("GetIdentificationStatus", new object[] { getIdentificationStatusRequest }, GetIdentificationStatusOperationCompleted, userState);
        }

        private void OnGetIdentificationStatusOperationCompleted(object arg)
        {
            if (GetIdentificationStatusCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetIdentificationStatusCompleted(this, new GetIdentificationStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getAllIdentificationConsumptionPricesIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetAllIdentificationConsumptionPricesResponse", Namespace = SalesMessagesNamespace)]
        public GetAllIdentificationConsumptionPricesResponse GetAllIdentificationConsumptionPrices([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetAllIdentificationConsumptionPricesRequest")] GetAllIdentificationConsumptionPricesRequest getAllIdentificationConsumptionPricesRequest)
        {
            return (GetAllIdentificationConsumptionPricesResponse)Invoke("GetAllIdentificationConsumptionPrices", new object[] { getAllIdentificationConsumptionPricesRequest })[0];
        }

        public void GetAllIdentificationConsumptionPricesAsync(GetAllIdentificationConsumptionPricesRequest getAllIdentificationConsumptionPricesRequest)
        {
            GetAllIdentificationConsumptionPricesAsync(getAllIdentificationConsumptionPricesRequest, null);
        }

        public void GetAllIdentificationConsumptionPricesAsync(GetAllIdentificationConsumptionPricesRequest getAllIdentificationConsumptionPricesRequest, object userState)
        {
            if (GetAllIdentificationConsumptionPricesOperationCompleted == null)
            {
                GetAllIdentificationConsumptionPricesOperationCompleted = new SendOrPostCallback(OnGetAllIdentificationConsumptionPricesOperationCompleted);
            }
            InvokeAsync("GetAllIdentificationConsumptionPrices", new object[] { getAllIdentificationConsumptionPricesRequest }, GetAllIdentificationConsumptionPricesOperationCompleted, userState);
        }

        private void OnGetAllIdentificationConsumptionPricesOperationCompleted(object arg)
        {
            if (GetAllIdentificationConsumptionPricesCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetAllIdentificationConsumptionPricesCompleted(this, new GetAllIdentificationConsumptionPricesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:determineAvailableContingentIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DetermineAvailableContingentResponse", Namespace = SalesMessagesNamespace)]
        public DetermineAvailableContingentResponse DetermineAvailableContingent([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "DetermineAvailableContingentRequest")] DetermineAvailableContingentRequest determineAvailableContingentRequest)
        {
            return (DetermineAvailableContingentResponse)Invoke("DetermineAvailableContingent", new object[] { determineAvailableContingentRequest })[0];
        }

        public void DetermineAvailableContingentAsync(DetermineAvailableContingentRequest determineAvailableContingentRequest)
        {
            DetermineAvailableContingentAsync(determineAvailableContingentRequest, null);
        }

        public void DetermineAvailableContingentAsync(DetermineAvailableContingentRequest determineAvailableContingentRequest, object userState)
        {
            if (DetermineAvailableContingentOperationCompleted == null)
            {
                DetermineAvailableContingentOperationCompleted = new SendOrPostCallback(OnDetermineAvailableContingentOperationCompleted);
            }
            InvokeAsync("DetermineAvailableContingent", new object[] { determineAvailableContingentRequest }, DetermineAvailableContingentOperationCompleted, userState);
        }

        private void OnDetermineAvailableContingentOperationCompleted(object arg)
        {
            if (DetermineAvailableContingentCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                DetermineAvailableContingentCompleted(this, new DetermineAvailableContingentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:replaceTicketItemIdentificationIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ReplaceTicketItemIdentificationResponse", Namespace = SalesMessagesNamespace)]
        public ReplaceTicketItemIdentificationResponse ReplaceTicketItemIdentification([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "ReplaceTicketItemIdentificationRequest")] ReplaceTicketItemIdentificationRequest replaceTicketItemIdentificationRequest)
        {
            return (ReplaceTicketItemIdentificationResponse)Invoke("ReplaceTicketItemIdentification", new object[] { replaceTicketItemIdentificationRequest })[0];
        }

        public void ReplaceTicketItemIdentificationAsync(ReplaceTicketItemIdentificationRequest replaceTicketItemIdentificationRequest)
        {
            ReplaceTicketItemIdentificationAsync(replaceTicketItemIdentificationRequest, null);
        }

        public void ReplaceTicketItemIdentificationAsync(ReplaceTicketItemIdentificationRequest replaceTicketItemIdentificationRequest, object userState)
        {
            if (ReplaceTicketItemIdentificationOperationCompleted == null)
            {
                ReplaceTicketItemIdentificationOperationCompleted = new SendOrPostCallback(OnReplaceTicketItemIdentificationOperationCompleted);
            }
            InvokeAsync("ReplaceTicketItemIdentification", new object[] { replaceTicketItemIdentificationRequest }, ReplaceTicketItemIdentificationOperationCompleted, userState);
        }

        private void OnReplaceTicketItemIdentificationOperationCompleted(object arg)
        {
            if (ReplaceTicketItemIdentificationCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                ReplaceTicketItemIdentificationCompleted(this, new ReplaceTicketItemIdentificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:addTicketItemIdentificationIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AddTicketItemIdentificationResponse", Namespace = SalesMessagesNamespace)]
        public AddTicketItemIdentificationResponse AddTicketItemIdentification([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "AddTicketItemIdentificationRequest")] AddTicketItemIdentificationRequest addTicketItemIdentificationRequest)
        {
            return (AddTicketItemIdentificationResponse)Invoke("AddTicketItemIdentification", new object[] { addTicketItemIdentificationRequest })[0];
        }

        public void AddTicketItemIdentificationAsync(AddTicketItemIdentificationRequest addTicketItemIdentificationRequest)
        {
            AddTicketItemIdentificationAsync(addTicketItemIdentificationRequest, null);
        }

        public void AddTicketItemIdentificationAsync(AddTicketItemIdentificationRequest addTicketItemIdentificationRequest, object userState)
        {
            if (AddTicketItemIdentificationOperationCompleted == null)
            {
                AddTicketItemIdentificationOperationCompleted = new SendOrPostCallback(OnAddTicketItemIdentificationOperationCompleted);
            }
            InvokeAsync("AddTicketItemIdentification", new object[] { addTicketItemIdentificationRequest }, AddTicketItemIdentificationOperationCompleted, userState);
        }

        private void OnAddTicketItemIdentificationOperationCompleted(object arg)
        {
            if (AddTicketItemIdentificationCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                AddTicketItemIdentificationCompleted(this, new AddTicketItemIdentificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:removeTicketItemIdentificationIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RemoveTicketItemIdentificationResponse", Namespace = SalesMessagesNamespace)]
        public RemoveTicketItemIdentificationResponse RemoveTicketItemIdentification([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "RemoveTicketItemIdentificationRequest")] RemoveTicketItemIdentificationRequest removeTicketItemIdentificationRequest)
        {
            return (RemoveTicketItemIdentificationResponse)Invoke("RemoveTicketItemIdentification", new object[] { removeTicketItemIdentificationRequest })[0];
        }

        public void RemoveTicketItemIdentificationAsync(RemoveTicketItemIdentificationRequest removeTicketItemIdentificationRequest)
        {
            RemoveTicketItemIdentificationAsync(removeTicketItemIdentificationRequest, null);
        }

        public void RemoveTicketItemIdentificationAsync(RemoveTicketItemIdentificationRequest removeTicketItemIdentificationRequest, object userState)
        {
            if (RemoveTicketItemIdentificationOperationCompleted == null)
            {
                RemoveTicketItemIdentificationOperationCompleted = new SendOrPostCallback(OnRemoveTicketItemIdentificationOperationCompleted);
            }
            InvokeAsync("RemoveTicketItemIdentification", new object[] { removeTicketItemIdentificationRequest }, RemoveTicketItemIdentificationOperationCompleted, userState);
        }

        private void OnRemoveTicketItemIdentificationOperationCompleted(object arg)
        {
            if (RemoveTicketItemIdentificationCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                RemoveTicketItemIdentificationCompleted(this, new RemoveTicketItemIdentificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderItemPriceIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CalculateOrderItemPriceResponse", Namespace = SalesMessagesNamespace)]
        public CalculateOrderItemPriceResponse CalculateOrderItemPrice([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CalculateOrderItemPriceRequest")] CalculateOrderItemPriceRequest calculateOrderItemPriceRequest)
        {
            return (CalculateOrderItemPriceResponse)Invoke("CalculateOrderItemPrice", new object[] { calculateOrderItemPriceRequest })[0];
        }

        public void CalculateOrderItemPriceAsync(CalculateOrderItemPriceRequest calculateOrderItemPriceRequest)
        {
            CalculateOrderItemPriceAsync(calculateOrderItemPriceRequest, null);
        }

        public void CalculateOrderItemPriceAsync(CalculateOrderItemPriceRequest calculateOrderItemPriceRequest, object userState)
        {
            if (CalculateOrderItemPriceOperationCompleted == null)
            {
                CalculateOrderItemPriceOperationCompleted = new SendOrPostCallback(OnCalculateOrderItemPriceOperationCompleted);
            }
            InvokeAsync("CalculateOrderItemPrice", new object[] { calculateOrderItemPriceRequest }, CalculateOrderItemPriceOperationCompleted, userState);
        }

        private void OnCalculateOrderItemPriceOperationCompleted(object arg)
        {
            if (CalculateOrderItemPriceCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CalculateOrderItemPriceCompleted(this, new CalculateOrderItemPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateOrderPriceIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CalculateOrderPriceResponse", Namespace = SalesMessagesNamespace)]
        public CalculateOrderPriceResponse CalculateOrderPrice([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CalculateOrderPriceRequest")] CalculateOrderPriceRequest calculateOrderPriceRequest)
        {
            return (CalculateOrderPriceResponse)Invoke("CalculateOrderPrice", new object[] { calculateOrderPriceRequest })[0];
        }

        public void CalculateOrderPriceAsync(CalculateOrderPriceRequest calculateOrderPriceRequest)
        {
            CalculateOrderPriceAsync(calculateOrderPriceRequest, null);
        }

        public void CalculateOrderPriceAsync(CalculateOrderPriceRequest calculateOrderPriceRequest, object userState)
        {
            if (CalculateOrderPriceOperationCompleted == null)
            {
                CalculateOrderPriceOperationCompleted = new SendOrPostCallback(OnCalculateOrderPriceOperationCompleted);
            }
            InvokeAsync("CalculateOrderPrice", new object[] { calculateOrderPriceRequest }, CalculateOrderPriceOperationCompleted, userState);
        }

        private void OnCalculateOrderPriceOperationCompleted(object arg)
        {
            if (CalculateOrderPriceCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CalculateOrderPriceCompleted(this, new CalculateOrderPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:createSinglePermissionTicketIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreateSinglePermissionTicketResponse", Namespace = SalesMessagesNamespace)]
        public CreateSinglePermissionTicketResponse CreateSinglePermissionTicket([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CreateSinglePermissionTicketRequest")] CreateSinglePermissionTicketRequest createSinglePermissionTicketRequest)
        {
            return (CreateSinglePermissionTicketResponse)Invoke("CreateSinglePermissionTicket", new object[] { createSinglePermissionTicketRequest })[0];
        }

        public void CreateSinglePermissionTicketAsync(CreateSinglePermissionTicketRequest createSinglePermissionTicketRequest)
        {
            CreateSinglePermissionTicketAsync(createSinglePermissionTicketRequest, null);
        }

        public void CreateSinglePermissionTicketAsync(CreateSinglePermissionTicketRequest createSinglePermissionTicketRequest, object userState)
        {
            if (CreateSinglePermissionTicketOperationCompleted == null)
            {
                CreateSinglePermissionTicketOperationCompleted = new SendOrPostCallback(OnCreateSinglePermissionTicketOperationCompleted);
            }
            InvokeAsync("CreateSinglePermissionTicket", new object[] { createSinglePermissionTicketRequest }, CreateSinglePermissionTicketOperationCompleted, userState);
        }

        private void OnCreateSinglePermissionTicketOperationCompleted(object arg)
        {
            if (CreateSinglePermissionTicketCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CreateSinglePermissionTicketCompleted(this, new CreateSinglePermissionTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateConsumptionPriceIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CalculateConsumptionPriceResponse", Namespace = SalesMessagesNamespace)]
        public CalculateConsumptionPriceResponse CalculateConsumptionPrice([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CalculateConsumptionPriceRequest")] CalculateConsumptionPriceRequest calculateConsumptionPriceRequest)
        {
            return (CalculateConsumptionPriceResponse)Invoke("CalculateConsumptionPrice", new object[] { calculateConsumptionPriceRequest })[0];
        }

        public void CalculateConsumptionPriceAsync(CalculateConsumptionPriceRequest calculateConsumptionPriceRequest)
        {
            CalculateConsumptionPriceAsync(calculateConsumptionPriceRequest, null);
        }

        public void CalculateConsumptionPriceAsync(CalculateConsumptionPriceRequest calculateConsumptionPriceRequest, object userState)
        {
            if (CalculateConsumptionPriceOperationCompleted == null)
            {
                CalculateConsumptionPriceOperationCompleted = new SendOrPostCallback(OnCalculateConsumptionPriceOperationCompleted);
            }
            InvokeAsync("CalculateConsumptionPrice", new object[] { calculateConsumptionPriceRequest }, CalculateConsumptionPriceOperationCompleted, userState);
        }

        private void OnCalculateConsumptionPriceOperationCompleted(object arg)
        {
            if (CalculateConsumptionPriceCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CalculateConsumptionPriceCompleted(this, new CalculateConsumptionPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:createConsumptionItemIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreateConsumptionItemResponse", Namespace = SalesMessagesNamespace)]
        public CreateConsumptionItemResponse CreateConsumptionItem([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CreateConsumptionItemRequest")] CreateConsumptionItemRequest createConsumptionItemRequest)
        {
            return (CreateConsumptionItemResponse)Invoke("CreateConsumptionItem", new object[] { createConsumptionItemRequest })[0];
        }

        public void CreateConsumptionItemAsync(CreateConsumptionItemRequest createConsumptionItemRequest)
        {
            CreateConsumptionItemAsync(createConsumptionItemRequest, null);
        }

        public void CreateConsumptionItemAsync(CreateConsumptionItemRequest createConsumptionItemRequest, object userState)
        {
            if (CreateConsumptionItemOperationCompleted == null)
            {
                CreateConsumptionItemOperationCompleted = new SendOrPostCallback(OnCreateConsumptionItemOperationCompleted);
            }
            InvokeAsync("CreateConsumptionItem", new object[] { createConsumptionItemRequest }, CreateConsumptionItemOperationCompleted, userState);
        }

        private void OnCreateConsumptionItemOperationCompleted(object arg)
        {
            if (CreateConsumptionItemCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CreateConsumptionItemCompleted(this, new CreateConsumptionItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/inventoryws:calculateRefundAmountIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CalculateRefundAmountResponse", Namespace = SalesMessagesNamespace)]
        public CalculateRefundAmountResponse CalculateRefundAmount([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CalculateRefundAmountRequest")] CalculateRefundAmountRequest calculateRefundAmountRequest)
        {
            return (CalculateRefundAmountResponse)Invoke("CalculateRefundAmount", new object[] { calculateRefundAmountRequest })[0];
        }

        public void CalculateRefundAmountAsync(CalculateRefundAmountRequest calculateRefundAmountRequest)
        {
            CalculateRefundAmountAsync(calculateRefundAmountRequest, null);
        }

        public void CalculateRefundAmountAsync(CalculateRefundAmountRequest calculateRefundAmountRequest, object userState)
        {
            if (CalculateRefundAmountOperationCompleted == null)
            {
                CalculateRefundAmountOperationCompleted = new SendOrPostCallback(OnCalculateRefundAmountOperationCompleted);
            }
            InvokeAsync("CalculateRefundAmount", new object[] { calculateRefundAmountRequest }, CalculateRefundAmountOperationCompleted, userState);
        }

        private void OnCalculateRefundAmountOperationCompleted(object arg)
        {
            if (CalculateRefundAmountCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CalculateRefundAmountCompleted(this, new CalculateRefundAmountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:refundTicketItemIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RefundTicketItemResponse", Namespace = SalesMessagesNamespace)]
        public RefundTicketItemResponse RefundTicketItem([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "RefundTicketItemRequest")] RefundTicketItemRequest refundTicketItemRequest)
        {
            return (RefundTicketItemResponse)Invoke("RefundTicketItem", new object[] { refundTicketItemRequest })[0];
        }

        public void RefundTicketItemAsync(RefundTicketItemRequest refundTicketItemRequest)
        {
            RefundTicketItemAsync(refundTicketItemRequest, null);
        }

        public void RefundTicketItemAsync(RefundTicketItemRequest refundTicketItemRequest, object userState)
        {
            if (RefundTicketItemOperationCompleted == null)
            {
                RefundTicketItemOperationCompleted = new SendOrPostCallback(OnRefundTicketItemOperationCompleted);
            }
            InvokeAsync("RefundTicketItem", new object[] { refundTicketItemRequest }, RefundTicketItemOperationCompleted, userState);
        }

        private void OnRefundTicketItemOperationCompleted(object arg)
        {
            if (RefundTicketItemCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                RefundTicketItemCompleted(this, new RefundTicketItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:reserveItemIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ReserveItemResponse", Namespace = SalesMessagesNamespace)]
        public ReserveItemResponse ReserveItem([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "ReserveItemRequest")] ReserveItemRequest reserveItemRequest)
        {
            return (ReserveItemResponse)Invoke("ReserveItem", new object[] { reserveItemRequest })[0];
        }

        public void ReserveItemAsync(ReserveItemRequest reserveItemRequest)
        {
            ReserveItemAsync(reserveItemRequest, null);
        }

        public void ReserveItemAsync(ReserveItemRequest reserveItemRequest, object userState)
        {
            if (ReserveItemOperationCompleted == null)
            {
                ReserveItemOperationCompleted = new SendOrPostCallback(OnReserveItemOperationCompleted);
            }
            InvokeAsync("ReserveItem", new object[] { reserveItemRequest }, ReserveItemOperationCompleted, userState);
        }

        private void OnReserveItemOperationCompleted(object arg)
        {
            if (ReserveItemCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                ReserveItemCompleted(this, new ReserveItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:unreserveItemIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UnreserveItemResponse", Namespace = SalesMessagesNamespace)]
        public UnreserveItemResponse UnreserveItem([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "UnreserveItemRequest")] UnreserveItemRequest unreserveItemRequest)
        {
            return (UnreserveItemResponse)Invoke("UnreserveItem", new object[] { unreserveItemRequest })[0];
        }

        public void UnreserveItemAsync(UnreserveItemRequest unreserveItemRequest)
        {
            UnreserveItemAsync(unreserveItemRequest, null);
        }

        public void UnreserveItemAsync(UnreserveItemRequest unreserveItemRequest, object userState)
        {
            if (UnreserveItemOperationCompleted == null)
            {
                UnreserveItemOperationCompleted = new SendOrPostCallback(OnUnreserveItemOperationCompleted);
            }
            InvokeAsync("UnreserveItem", new object[] { unreserveItemRequest }, UnreserveItemOperationCompleted, userState);
        }

        private void OnUnreserveItemOperationCompleted(object arg)
        {
            if (UnreserveItemCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                UnreserveItemCompleted(this, new UnreserveItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:getVersionIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetVersionResponse", Namespace = SalesMessagesNamespace)]
        public GetVersionResponse GetVersion([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetVersionRequest")] GetVersionRequest getVersionRequest)
        {
            return (GetVersionResponse)Invoke("GetVersion", new object[] { getVersionRequest })[0];
        }

        public void GetVersionAsync(GetVersionRequest getVersionRequest)
        {
            GetVersionAsync(getVersionRequest, null);
        }

        public void GetVersionAsync(GetVersionRequest getVersionRequest, object userState)
        {
            if (GetVersionOperationCompleted == null)
            {
                GetVersionOperationCompleted = new SendOrPostCallback(OnGetVersionOperationCompleted);
            }
            InvokeAsync("GetVersion", new object[] { getVersionRequest }, GetVersionOperationCompleted, userState);
        }

        private void OnGetVersionOperationCompleted(object arg)
        {
            if (GetVersionCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetVersionCompleted(this, new GetVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getDynamicPricingRuleIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetDynamicPricingRuleResponse", Namespace = SalesMessagesNamespace)]
        public GetDynamicPricingRuleResponse GetDynamicPricingRule([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetDynamicPricingRuleRequest")] GetDynamicPricingRuleRequest getDynamicPricingRuleRequest)
        {
            return (GetDynamicPricingRuleResponse)Invoke("GetDynamicPricingRule", new object[] { getDynamicPricingRuleRequest })[0];
        }

        public void GetDynamicPricingRuleAsync(GetDynamicPricingRuleRequest getDynamicPricingRuleRequest)
        {
            GetDynamicPricingRuleAsync(getDynamicPricingRuleRequest, null);
        }

        public void GetDynamicPricingRuleAsync(GetDynamicPricingRuleRequest getDynamicPricingRuleRequest, object userState)
        {
            if (GetDynamicPricingRuleOperationCompleted == null)
            {
                GetDynamicPricingRuleOperationCompleted = new SendOrPostCallback(OnGetDynamicPricingRuleOperationCompleted);
            }
            InvokeAsync("GetDynamicPricingRule", new object[] { getDynamicPricingRuleRequest }, GetDynamicPricingRuleOperationCompleted, userState);
        }

        private void OnGetDynamicPricingRuleOperationCompleted(object arg)
        {
            if (GetDynamicPricingRuleCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetDynamicPricingRuleCompleted(this, new GetDynamicPricingRuleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/inventoryws:identificationFeasibilityCheckIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("IdentificationFeasibilityCheckResponse", Namespace = SalesMessagesNamespace)]
        public IdentificationFeasibilityCheckResponse IdentificationFeasibilityCheck([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "IdentificationFeasibilityCheckRequest")] IdentificationFeasibilityCheckRequest identificationFeasibilityCheckRequest)
        {
            return (IdentificationFeasibilityCheckResponse)Invoke("IdentificationFeasibilityCheck", new object[] { identificationFeasibilityCheckRequest })[0];
        }

        public void IdentificationFeasibilityCheckAsync(IdentificationFeasibilityCheckRequest identificationFeasibilityCheckRequest)
        {
            IdentificationFeasibilityCheckAsync(identificationFeasibilityCheckRequest, null);
        }

        public void IdentificationFeasibilityCheckAsync(IdentificationFeasibilityCheckRequest identificationFeasibilityCheckRequest, object userState)
        {
            if (IdentificationFeasibilityCheckOperationCompleted == null)
            {
                IdentificationFeasibilityCheckOperationCompleted = new SendOrPostCallback(OnIdentificationFeasibilityCheckOperationCompleted);
            }
            InvokeAsync("IdentificationFeasibilityCheck", new object[] { identificationFeasibilityCheckRequest }, IdentificationFeasibilityCheckOperationCompleted, userState);
        }

        private void OnIdentificationFeasibilityCheckOperationCompleted(object arg)
        {
            if (IdentificationFeasibilityCheckCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                IdentificationFeasibilityCheckCompleted(this, new IdentificationFeasibilityCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/inventoryws:getIdentificationSerialNumberIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetIdentificationSerialNumberResponse", Namespace = SalesMessagesNamespace)]
        public GetIdentificationSerialNumberResponse GetIdentificationSerialNumber([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetIdentificationSerialNumberRequest")] GetIdentificationSerialNumberRequest getIdentificationSerialNumberRequest)
        {
            return (GetIdentificationSerialNumberResponse)Invoke("GetIdentificationSerialNumber", new object[] { getIdentificationSerialNumberRequest })[0];
        }

        public void GetIdentificationSerialNumberAsync(GetIdentificationSerialNumberRequest getIdentificationSerialNumberRequest)
        {
            GetIdentificationSerialNumberAsync(getIdentificationSerialNumberRequest, null);
        }

        public void GetIdentificationSerialNumberAsync(GetIdentificationSerialNumberRequest getIdentificationSerialNumberRequest, object userState)
        {
            if (GetIdentificationSerialNumberOperationCompleted == null)
            {
                GetIdentificationSerialNumberOperationCompleted = new SendOrPostCallback(OnGetIdentificationSerialNumberOperationCompleted);
            }
            InvokeAsync("GetIdentificationSerialNumber", new object[] { getIdentificationSerialNumberRequest }, GetIdentificationSerialNumberOperationCompleted, userState);
        }

        private void OnGetIdentificationSerialNumberOperationCompleted(object arg)
        {
            if (GetIdentificationSerialNumberCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetIdentificationSerialNumberCompleted(this, new GetIdentificationSerialNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:createOrderWithPaymentsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreateOrderWithPaymentsResponse", Namespace = SalesMessagesNamespace)]
        public CreateOrderWithPaymentsResponse CreateOrderWithPayments([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CreateOrderWithPaymentsRequest")] CreateOrderWithPaymentsRequest createOrderWithPaymentsRequest)
        {
            return (CreateOrderWithPaymentsResponse)Invoke("CreateOrderWithPayments", new object[] { createOrderWithPaymentsRequest })[0];
        }

        public void CreateOrderWithPaymentsAsync(CreateOrderWithPaymentsRequest createOrderWithPaymentsRequest)
        {
            CreateOrderWithPaymentsAsync(createOrderWithPaymentsRequest, null);
        }

        public void CreateOrderWithPaymentsAsync(CreateOrderWithPaymentsRequest createOrderWithPaymentsRequest, object userState)
        {
            if (CreateOrderWithPaymentsOperationCompleted == null)
            {
                CreateOrderWithPaymentsOperationCompleted = new SendOrPostCallback(OnCreateOrderWithPaymentsOperationCompleted);
            }
            InvokeAsync("CreateOrderWithPayments", new object[] { createOrderWithPaymentsRequest }, CreateOrderWithPaymentsOperationCompleted, userState);
        }

        private void OnCreateOrderWithPaymentsOperationCompleted(object arg)
        {
            if (CreateOrderWithPaymentsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CreateOrderWithPaymentsCompleted(this, new CreateOrderWithPaymentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:createReservedOrderWithPaymentsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreateReservedOrderWithPaymentsResponse", Namespace = SalesMessagesNamespace)]
        public CreateReservedOrderWithPaymentsResponse CreateReservedOrderWithPayments([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CreateReservedOrderWithPaymentsRequest")] CreateReservedOrderWithPaymentsRequest createReservedOrderWithPaymentsRequest)
        {
            return (CreateReservedOrderWithPaymentsResponse)Invoke("CreateReservedOrderWithPayments", new object[] { createReservedOrderWithPaymentsRequest })[0];
        }

        public void CreateReservedOrderWithPaymentsAsync(CreateReservedOrderWithPaymentsRequest createReservedOrderWithPaymentsRequest)
        {
            CreateReservedOrderWithPaymentsAsync(createReservedOrderWithPaymentsRequest, null);
        }

        public void CreateReservedOrderWithPaymentsAsync(CreateReservedOrderWithPaymentsRequest createReservedOrderWithPaymentsRequest, object userState)
        {
            if (CreateReservedOrderWithPaymentsOperationCompleted == null)
            {
                CreateReservedOrderWithPaymentsOperationCompleted = new SendOrPostCallback(OnCreateReservedOrderWithPaymentsOperationCompleted);
            }
            InvokeAsync("CreateReservedOrderWithPayments", new object[] { createReservedOrderWithPaymentsRequest }, CreateReservedOrderWithPaymentsOperationCompleted, userState);
        }

        private void OnCreateReservedOrderWithPaymentsOperationCompleted(object arg)
        {
            if (CreateReservedOrderWithPaymentsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CreateReservedOrderWithPaymentsCompleted(this, new CreateReservedOrderWithPaymentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderWithPaymentsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelOrderWithPaymentsResponse", Namespace = SalesMessagesNamespace)]
        public CancelOrderWithPaymentsResponse CancelOrderWithPayments([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelOrderWithPaymentsRequest")] CancelOrderWithPaymentsRequest cancelOrderWithPaymentsRequest)
        {
            return (CancelOrderWithPaymentsResponse)Invoke("CancelOrderWithPayments", new object[] { cancelOrderWithPaymentsRequest })[0];
        }

        public void CancelOrderWithPaymentsAsync(CancelOrderWithPaymentsRequest cancelOrderWithPaymentsRequest)
        {
            CancelOrderWithPaymentsAsync(cancelOrderWithPaymentsRequest, null);
        }

        public void CancelOrderWithPaymentsAsync(CancelOrderWithPaymentsRequest cancelOrderWithPaymentsRequest, object userState)
        {
            if (CancelOrderWithPaymentsOperationCompleted == null)
            {
                CancelOrderWithPaymentsOperationCompleted = new SendOrPostCallback(OnCancelOrderWithPaymentsOperationCompleted);
            }
            InvokeAsync("CancelOrderWithPayments", new object[] { cancelOrderWithPaymentsRequest }, CancelOrderWithPaymentsOperationCompleted, userState);
        }

        private void OnCancelOrderWithPaymentsOperationCompleted(object arg)
        {
            if (CancelOrderWithPaymentsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelOrderWithPaymentsCompleted(this, new CancelOrderWithPaymentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemsWithPaymentsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelOrderItemsWithPaymentsResponse", Namespace = SalesMessagesNamespace)]
        public CancelOrderItemsWithPaymentsResponse CancelOrderItemsWithPayments([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelOrderItemsWithPaymentsRequest")] CancelOrderItemsWithPaymentsRequest cancelOrderItemsWithPaymentsRequest)
        {
            return (CancelOrderItemsWithPaymentsResponse)Invoke("CancelOrderItemsWithPayments", new object[] { cancelOrderItemsWithPaymentsRequest })[0];
        }

        public void CancelOrderItemsWithPaymentsAsync(CancelOrderItemsWithPaymentsRequest cancelOrderItemsWithPaymentsRequest)
        {
            CancelOrderItemsWithPaymentsAsync(cancelOrderItemsWithPaymentsRequest, null);
        }

        public void CancelOrderItemsWithPaymentsAsync(CancelOrderItemsWithPaymentsRequest cancelOrderItemsWithPaymentsRequest, object userState)
        {
            if (CancelOrderItemsWithPaymentsOperationCompleted == null)
            {
                CancelOrderItemsWithPaymentsOperationCompleted = new SendOrPostCallback(OnCancelOrderItemsWithPaymentsOperationCompleted);
            }
            InvokeAsync("CancelOrderItemsWithPayments", new object[] { cancelOrderItemsWithPaymentsRequest }, CancelOrderItemsWithPaymentsOperationCompleted, userState);
        }

        private void OnCancelOrderItemsWithPaymentsOperationCompleted(object arg)
        {
            if (CancelOrderItemsWithPaymentsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelOrderItemsWithPaymentsCompleted(this, new CancelOrderItemsWithPaymentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelOrderItemWithPaymentsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelOrderItemWithPaymentsResponse", Namespace = SalesMessagesNamespace)]
        public CancelOrderItemWithPaymentsResponse CancelOrderItemWithPayments([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelOrderItemWithPaymentsRequest")] CancelOrderItemWithPaymentsRequest cancelOrderItemWithPaymentsRequest)
        {
            return (CancelOrderItemWithPaymentsResponse)Invoke("CancelOrderItemWithPayments", new object[] { cancelOrderItemWithPaymentsRequest })[0];
        }

        public void CancelOrderItemWithPaymentsAsync(CancelOrderItemWithPaymentsRequest cancelOrderItemWithPaymentsRequest)
        {
            CancelOrderItemWithPaymentsAsync(cancelOrderItemWithPaymentsRequest, null);
        }

        public void CancelOrderItemWithPaymentsAsync(CancelOrderItemWithPaymentsRequest cancelOrderItemWithPaymentsRequest, object userState)
        {
            if (CancelOrderItemWithPaymentsOperationCompleted == null)
            {
                CancelOrderItemWithPaymentsOperationCompleted = new SendOrPostCallback(OnCancelOrderItemWithPaymentsOperationCompleted);
            }
            InvokeAsync("CancelOrderItemWithPayments", new object[] { cancelOrderItemWithPaymentsRequest }, CancelOrderItemWithPaymentsOperationCompleted, userState);
        }

        private void OnCancelOrderItemWithPaymentsOperationCompleted(object arg)
        {
            if (CancelOrderItemWithPaymentsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelOrderItemWithPaymentsCompleted(this, new CancelOrderItemWithPaymentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelReservedOrderWithPaymentsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelReservedOrderWithPaymentsResponse", Namespace = SalesMessagesNamespace)]
        public CancelReservedOrderWithPaymentsResponse CancelReservedOrderWithPayments([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelReservedOrderWithPaymentsRequest")] CancelReservedOrderWithPaymentsRequest cancelReservedOrderWithPaymentsRequest)
        {
            return (CancelReservedOrderWithPaymentsResponse)Invoke("CancelReservedOrderWithPayments", new object[] { cancelReservedOrderWithPaymentsRequest })[0];
        }

        public void CancelReservedOrderWithPaymentsAsync(CancelReservedOrderWithPaymentsRequest cancelReservedOrderWithPaymentsRequest)
        {
            CancelReservedOrderWithPaymentsAsync(cancelReservedOrderWithPaymentsRequest, null);
        }

        public void CancelReservedOrderWithPaymentsAsync(CancelReservedOrderWithPaymentsRequest cancelReservedOrderWithPaymentsRequest, object userState)
        {
            if (CancelReservedOrderWithPaymentsOperationCompleted == null)
            {
                CancelReservedOrderWithPaymentsOperationCompleted = new SendOrPostCallback(OnCancelReservedOrderWithPaymentsOperationCompleted);
            }
            InvokeAsync("CancelReservedOrderWithPayments", new object[] { cancelReservedOrderWithPaymentsRequest }, CancelReservedOrderWithPaymentsOperationCompleted, userState);
        }

        private void OnCancelReservedOrderWithPaymentsOperationCompleted(object arg)
        {
            if (CancelReservedOrderWithPaymentsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelReservedOrderWithPaymentsCompleted(this, new CancelReservedOrderWithPaymentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:cancelTicketOrderItemsWithPaymentsIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelTicketOrderItemsWithPaymentsResponse", Namespace = SalesMessagesNamespace)]
        public CancelTicketOrderItemsWithPaymentsResponse CancelTicketOrderItemsWithPayments([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CancelTicketOrderItemsWithPaymentsRequest")] CancelTicketOrderItemsWithPaymentsRequest cancelTicketOrderItemsWithPaymentsRequest)
        {
            return (CancelTicketOrderItemsWithPaymentsResponse)Invoke("CancelTicketOrderItemsWithPayments", new object[] { cancelTicketOrderItemsWithPaymentsRequest })[0];
        }

        public void CancelTicketOrderItemsWithPaymentsAsync(CancelTicketOrderItemsWithPaymentsRequest cancelTicketOrderItemsWithPaymentsRequest)
        {
            CancelTicketOrderItemsWithPaymentsAsync(cancelTicketOrderItemsWithPaymentsRequest, null);
        }

        public void CancelTicketOrderItemsWithPaymentsAsync(CancelTicketOrderItemsWithPaymentsRequest cancelTicketOrderItemsWithPaymentsRequest, object userState)
        {
            if (CancelTicketOrderItemsWithPaymentsOperationCompleted == null)
            {
                CancelTicketOrderItemsWithPaymentsOperationCompleted = new SendOrPostCallback(OnCancelTicketOrderItemsWithPaymentsOperationCompleted);
            }
            InvokeAsync("CancelTicketOrderItemsWithPayments", new object[] { cancelTicketOrderItemsWithPaymentsRequest }, CancelTicketOrderItemsWithPaymentsOperationCompleted, userState);
        }

        private void OnCancelTicketOrderItemsWithPaymentsOperationCompleted(object arg)
        {
            if (CancelTicketOrderItemsWithPaymentsCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CancelTicketOrderItemsWithPaymentsCompleted(this, new CancelTicketOrderItemsWithPaymentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("ttp://www.torvozo.com/dta/saleschannel/v16/salesws:createPendingOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreatePendingOrderResponse", Namespace = SalesMessagesNamespace)]
        public CreatePendingOrderResponse CreatePendingOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CreatePendingOrderRequest")] CreatePendingOrderRequest createPendingOrderRequest)
        {
            return (CreatePendingOrderResponse)Invoke("CreatePendingOrder", new object[] { createPendingOrderRequest })[0];
        }

        public void CreatePendingOrderAsync(CreatePendingOrderRequest createPendingOrderRequest)
        {
            CreatePendingOrderAsync(createPendingOrderRequest, null);
        }

        public void CreatePendingOrderAsync(CreatePendingOrderRequest createPendingOrderRequest, object userState)
        {
            if (CreatePendingOrderOperationCompleted == null)
            {
                CreatePendingOrderOperationCompleted = new SendOrPostCallback(OnCreatePendingOrderOperationCompleted);
            }
            InvokeAsync("CreatePendingOrder", new object[] { createPendingOrderRequest }, CreatePendingOrderOperationCompleted, userState);
        }

        private void OnCreatePendingOrderOperationCompleted(object arg)
        {
            if (CreatePendingOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CreatePendingOrderCompleted(this, new CreatePendingOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("ttp://www.torvozo.com/dta/saleschannel/v16/salesws:commitPendingOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CommitPendingOrderResponse", Namespace = SalesMessagesNamespace)]
        public CommitPendingOrderResponse CommitPendingOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "CommitPendingOrderRequest")] CommitPendingOrderRequest commitPendingOrderRequest)
        {
            return (CommitPendingOrderResponse)Invoke("CommitPendingOrder", new object[] { commitPendingOrderRequest })[0];
        }

        public void CommitPendingOrderAsync(CommitPendingOrderRequest commitPendingOrderRequest)
        {
            CommitPendingOrderAsync(commitPendingOrderRequest, null);
        }

        public void CommitPendingOrderAsync(CommitPendingOrderRequest commitPendingOrderRequest, object userState)
        {
            if (CommitPendingOrderOperationCompleted == null)
            {
                CommitPendingOrderOperationCompleted = new SendOrPostCallback(OnCommitPendingOrderOperationCompleted);
            }
            InvokeAsync("CommitPendingOrder", new object[] { commitPendingOrderRequest }, CommitPendingOrderOperationCompleted, userState);
        }

        private void OnCommitPendingOrderOperationCompleted(object arg)
        {
            if (CommitPendingOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                CommitPendingOrderCompleted(this, new CommitPendingOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("ttp://www.torvozo.com/dta/saleschannel/v16/salesws:replacePendingOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ReplacePendingOrderResponse", Namespace = SalesMessagesNamespace)]
        public ReplacePendingOrderResponse ReplacePendingOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "ReplacePendingOrderRequest")] ReplacePendingOrderRequest replacePendingOrderRequest)
        {
            return (ReplacePendingOrderResponse)Invoke("ReplacePendingOrder", new object[] { replacePendingOrderRequest })[0];
        }

        public void ReplacePendingOrderAsync(ReplacePendingOrderRequest replacePendingOrderRequest)
        {
            ReplacePendingOrderAsync(replacePendingOrderRequest, null);
        }

        public void ReplacePendingOrderAsync(ReplacePendingOrderRequest replacePendingOrderRequest, object userState)
        {
            if (ReplacePendingOrderOperationCompleted == null)
            {
                ReplacePendingOrderOperationCompleted = new SendOrPostCallback(OnReplacePendingOrderOperationCompleted);
            }
            InvokeAsync("ReplacePendingOrder", new object[] { replacePendingOrderRequest }, ReplacePendingOrderOperationCompleted, userState);
        }

        private void OnReplacePendingOrderOperationCompleted(object arg)
        {
            if (ReplacePendingOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                ReplacePendingOrderCompleted(this, new ReplacePendingOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("ttp://www.torvozo.com/dta/saleschannel/v14/salesws:abortProductionOfPendingOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AbortProductionOfPendingOrderResponse", Namespace = SalesMessagesNamespace)]
        public AbortProductionOfPendingOrderResponse AbortProductionOfPendingOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "AbortProductionOfPendingOrderRequest")] AbortProductionOfPendingOrderRequest abortProductionOfPendingOrderRequest)
        {
            return (AbortProductionOfPendingOrderResponse)Invoke("AbortProductionOfPendingOrder", new object[] { abortProductionOfPendingOrderRequest })[0];
        }

        public void AbortProductionOfPendingOrderAsync(AbortProductionOfPendingOrderRequest abortProductionOfPendingOrderRequest)
        {
            AbortProductionOfPendingOrderAsync(abortProductionOfPendingOrderRequest, null);
        }

        public void AbortProductionOfPendingOrderAsync(AbortProductionOfPendingOrderRequest abortProductionOfPendingOrderRequest, object userState)
        {
            if (AbortProductionOfPendingOrderOperationCompleted == null)
            {
                AbortProductionOfPendingOrderOperationCompleted = new SendOrPostCallback(OnAbortProductionOfPendingOrderOperationCompleted);
            }
            InvokeAsync("AbortProductionOfPendingOrder", new object[] { abortProductionOfPendingOrderRequest }, AbortProductionOfPendingOrderOperationCompleted, userState);
        }

        private void OnAbortProductionOfPendingOrderOperationCompleted(object arg)
        {
            if (AbortProductionOfPendingOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                AbortProductionOfPendingOrderCompleted(this, new AbortProductionOfPendingOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("ttp://www.torvozo.com/dta/saleschannel/v16/salesws:getETicketInfosIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetETicketInfosResponse", Namespace = SalesMessagesNamespace)]
        public GetETicketInfosResponse GetETicketInfos([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "GetETicketInfosRequest")] GetETicketInfosRequest getETicketInfosRequest)
        {
            return (GetETicketInfosResponse)Invoke("GetETicketInfos", new object[] { getETicketInfosRequest })[0];
        }

        public void GetETicketInfosAsync(GetETicketInfosRequest getETicketInfosRequest)
        {
            GetETicketInfosAsync(getETicketInfosRequest, null);
        }

        public void GetETicketInfosAsync(GetETicketInfosRequest getETicketInfosRequest, object userState)
        {
            if (GetETicketInfosOperationCompleted == null)
            {
                GetETicketInfosOperationCompleted = new SendOrPostCallback(OnGetETicketInfosOperationCompleted);
            }
            InvokeAsync("GetETicketInfos", new object[] { getETicketInfosRequest }, GetETicketInfosOperationCompleted, userState);
        }

        private void OnGetETicketInfosOperationCompleted(object arg)
        {
            if (GetETicketInfosCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                GetETicketInfosCompleted(this, new GetETicketInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("ttp://www.torvozo.com/dta/saleschannel/v16/salesws:deliverPickupOrderAsETicketIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeliverPickupOrderAsETicketResponse", Namespace = SalesMessagesNamespace)]
        public DeliverPickupOrderAsETicketResponse DeliverPickupOrderAsETicket([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "DeliverPickupOrderAsETicketRequest")] DeliverPickupOrderAsETicketRequest deliverPickupOrderAsETicketRequest)
        {
            return (DeliverPickupOrderAsETicketResponse)Invoke("DeliverPickupOrderAsETicket", new object[] { deliverPickupOrderAsETicketRequest })[0];
        }

        public void DeliverPickupOrderAsETicketAsync(DeliverPickupOrderAsETicketRequest deliverPickupOrderAsETicketRequest)
        {
            DeliverPickupOrderAsETicketAsync(deliverPickupOrderAsETicketRequest, null);
        }

        public void DeliverPickupOrderAsETicketAsync(DeliverPickupOrderAsETicketRequest deliverPickupOrderAsETicketRequest, object userState)
        {
            if (DeliverPickupOrderAsETicketOperationCompleted == null)
            {
                DeliverPickupOrderAsETicketOperationCompleted = new SendOrPostCallback(OnDeliverPickupOrderAsETicketOperationCompleted);
            }
            InvokeAsync("DeliverPickupOrderAsETicket", new object[] { deliverPickupOrderAsETicketRequest }, DeliverPickupOrderAsETicketOperationCompleted, userState);
        }

        private void OnDeliverPickupOrderAsETicketOperationCompleted(object arg)
        {
            if (DeliverPickupOrderAsETicketCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                DeliverPickupOrderAsETicketCompleted(this, new DeliverPickupOrderAsETicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("ttp://www.torvozo.com/dta/saleschannel/v16/salesws:saveReceiptImageToOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SaveReceiptImageToOrderResponse", Namespace = SalesMessagesNamespace)]
        public SaveReceiptImageToOrderResponse SaveReceiptImageToOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "SaveReceiptImageToOrderRequest")] SaveReceiptImageToOrderRequest saveReceiptImageToOrderRequest)
        {
            return (SaveReceiptImageToOrderResponse)Invoke("SaveReceiptImageToOrder", new object[] { saveReceiptImageToOrderRequest })[0];
        }

        public void SaveReceiptImageToOrderAsync(SaveReceiptImageToOrderRequest saveReceiptImageToOrderRequest)
        {
            SaveReceiptImageToOrderAsync(saveReceiptImageToOrderRequest, null);
        }

        public void SaveReceiptImageToOrderAsync(SaveReceiptImageToOrderRequest saveReceiptImageToOrderRequest, object userState)
        {
            if (SaveReceiptImageToOrderOperationCompleted == null)
            {
                SaveReceiptImageToOrderOperationCompleted = new SendOrPostCallback(OnSaveReceiptImageToOrderOperationCompleted);
            }
            InvokeAsync("SaveReceiptImageToOrder", new object[] { saveReceiptImageToOrderRequest }, SaveReceiptImageToOrderOperationCompleted, userState);
        }

        private void OnSaveReceiptImageToOrderOperationCompleted(object arg)
        {
            if (SaveReceiptImageToOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                SaveReceiptImageToOrderCompleted(this, new SaveReceiptImageToOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:persistOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("PersistOrderResponse", Namespace = SalesMessagesNamespace)]
        public PersistOrderResponse PersistOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "PersistOrderRequest")] PersistOrderRequest persistOrderRequest)
        {
            return (PersistOrderResponse)Invoke("PersistOrder", new object[] { persistOrderRequest })[0];
        }

        public void PersistOrderAsync(PersistOrderRequest persistOrderRequest)
        {
            PersistOrderAsync(persistOrderRequest, null);
        }

        public void PersistOrderAsync(PersistOrderRequest persistOrderRequest, object userState)
        {
            if (PersistOrderOperationCompleted == null)
            {
                PersistOrderOperationCompleted = new SendOrPostCallback(OnPersistOrderOperationCompleted);
            }
            InvokeAsync("PersistOrder", new object[] { persistOrderRequest }, PersistOrderOperationCompleted, userState);
        }

        private void OnPersistOrderOperationCompleted(object arg)
        {
            if (PersistOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                PersistOrderCompleted(this, new PersistOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:persistReservedOrderIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("PersistReservedOrderResponse", Namespace = SalesMessagesNamespace)]
        public PersistReservedOrderResponse PersistReservedOrder([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "PersistReservedOrderRequest")] PersistReservedOrderRequest persistReservedOrderRequest)
        {
            return (PersistReservedOrderResponse)Invoke("PersistReservedOrder", new object[] { persistReservedOrderRequest })[0];
        }

        public void PersistReservedOrderAsync(PersistReservedOrderRequest persistReservedOrderRequest)
        {
            PersistReservedOrderAsync(persistReservedOrderRequest, null);
        }

        public void PersistReservedOrderAsync(PersistReservedOrderRequest persistReservedOrderRequest, object userState)
        {
            if (PersistReservedOrderOperationCompleted == null)
            {
                PersistReservedOrderOperationCompleted = new SendOrPostCallback(OnPersistReservedOrderOperationCompleted);
            }
            InvokeAsync("PersistReservedOrder", new object[] { persistReservedOrderRequest }, PersistReservedOrderOperationCompleted, userState);
        }

        private void OnPersistReservedOrderOperationCompleted(object arg)
        {
            if (PersistReservedOrderCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                PersistReservedOrderCompleted(this, new PersistReservedOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthenticationHeaderValue")]
        [SoapDocumentMethod("http://www.torvozo.com/dta/saleschannel/v16/salesws:sendAttributesToContractorIn", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SendAttributesToContractorResponse", Namespace = SalesMessagesNamespace)]
        public SendAttributesToContractorResponse SendAttributesToContractor([XmlElement(Namespace = SalesMessagesNamespace, ElementName = "SendAttributesToContractorRequest")] SendAttributesToContractorRequest sendAttributesToContractorRequest)
        {
            return (SendAttributesToContractorResponse)Invoke("SendAttributesToContractor", new object[] { sendAttributesToContractorRequest })[0];
        }

        public void SendAttributesToContractorAsync(SendAttributesToContractorRequest sendAttributesToContractorRequest)
        {
            SendAttributesToContractorAsync(sendAttributesToContractorRequest, null);
        }

        public void SendAttributesToContractorAsync(SendAttributesToContractorRequest sendAttributesToContractorRequest, object userState)
        {
            if (SendAttributesToContractorOperationCompleted == null)
            {
                SendAttributesToContractorOperationCompleted = new SendOrPostCallback(OnSendAttributesToContractorOperationCompleted);
            }
            InvokeAsync("SendAttributesToContractor", new object[] { sendAttributesToContractorRequest }, SendAttributesToContractorOperationCompleted, userState);
        }

        private void OnSendAttributesToContractorOperationCompleted(object arg)
        {
            if (SendAttributesToContractorCompleted != null)
            {
                var invokeArgs = (InvokeCompletedEventArgs)arg;
                SendAttributesToContractorCompleted(this, new SendAttributesToContractorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }
    }
}
