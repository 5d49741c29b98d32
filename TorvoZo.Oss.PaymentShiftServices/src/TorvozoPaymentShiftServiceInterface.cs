namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.PaymentShiftServiceInterface", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftws", ConfigurationName="TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface")]
    public interface TorvozoPaymentShiftServiceInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVersionResponse1 GetVersion(GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request);

        // CODEGEN: Generating message contract since the operation getPaymentIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPaymentResponse1 GetPayment(GetPaymentRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPaymentResponse1> GetPaymentAsync(GetPaymentRequest1 request);

        // CODEGEN: Generating message contract since the operation getPaymentsPagingIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentsPagingIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentsPagingIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentsPagingIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPaymentsPagingResponse1 GetPaymentsPaging(GetPaymentsPagingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentsPagingIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPaymentsPagingResponse1> GetPaymentsPagingAsync(GetPaymentsPagingRequest1 request);

        // CODEGEN: Generating message contract since the operation getPaymentItemIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentItemIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentItemIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentItemIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPaymentItemResponse1 GetPaymentItem(GetPaymentItemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentItemIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPaymentItemResponse1> GetPaymentItemAsync(GetPaymentItemRequest1 request);

        // CODEGEN: Generating message contract since the operation getPaymentItemsPagingIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentItemsPagingIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentItemsPagingIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentItemsPagingIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPaymentItemsPagingResponse1 GetPaymentItemsPaging(GetPaymentItemsPagingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getPaymentItemsPagingIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPaymentItemsPagingResponse1> GetPaymentItemsPagingAsync(GetPaymentItemsPagingRequest1 request);

        // CODEGEN: Generating message contract since the operation createUserShiftIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:createUserShiftIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:createUserShiftIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:createUserShiftIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateUserShiftResponse1 CreateUserShift(CreateUserShiftRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:createUserShiftIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateUserShiftResponse1> CreateUserShiftAsync(CreateUserShiftRequest1 request);

        // CODEGEN: Generating message contract since the operation createPointOfSaleShiftIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:createPointOfSaleShiftIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:createPointOfSaleShiftIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:createPointOfSaleShiftIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreatePointOfSaleShiftResponse1 CreatePointOfSaleShift(CreatePointOfSaleShiftRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:createPointOfSaleShiftIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreatePointOfSaleShiftResponse1> CreatePointOfSaleShiftAsync(CreatePointOfSaleShiftRequest1 request);

        // CODEGEN: Generating message contract since the operation closeShiftIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:closeShiftIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:closeShiftIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:closeShiftIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CloseShiftResponse1 CloseShift(CloseShiftRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:closeShiftIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CloseShiftResponse1> CloseShiftAsync(CloseShiftRequest1 request);

        // CODEGEN: Generating message contract since the operation pauseShiftIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:pauseShiftIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:pauseShiftIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:pauseShiftIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PauseShiftResponse1 PauseShift(PauseShiftRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:pauseShiftIn", ReplyAction="*")]
        System.Threading.Tasks.Task<PauseShiftResponse1> PauseShiftAsync(PauseShiftRequest1 request);

        // CODEGEN: Generating message contract since the operation continueShiftIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:continueShiftIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:continueShiftIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:continueShiftIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ContinueShiftResponse1 ContinueShift(ContinueShiftRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:continueShiftIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ContinueShiftResponse1> ContinueShiftAsync(ContinueShiftRequest1 request);

        // CODEGEN: Generating message contract since the operation validateShiftIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:validateShiftIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:validateShiftIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:validateShiftIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ValidateShiftResponse1 ValidateShift(ValidateShiftRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:validateShiftIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ValidateShiftResponse1> ValidateShiftAsync(ValidateShiftRequest1 request);

        // CODEGEN: Generating message contract since the operation getShiftStatusIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftStatusIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftStatusIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftStatusIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetShiftStatusResponse1 GetShiftStatus(GetShiftStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftStatusIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetShiftStatusResponse1> GetShiftStatusAsync(GetShiftStatusRequest1 request);

        // CODEGEN: Generating message contract since the operation SaveReceiptIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:SaveReceiptIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:SaveReceiptIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:SaveReceiptIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveReceiptResponse1 SaveReceipt(SaveReceiptRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:SaveReceiptIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveReceiptResponse1> SaveReceiptAsync(SaveReceiptRequest1 request);

        // CODEGEN: Generating message contract since the operation SaveDuplicateReceiptIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:SaveDuplicateReceiptIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:SaveDuplicateReceiptIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:SaveDuplicateReceiptIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveDuplicateReceiptResponse1 SaveDuplicateReceipt(SaveDuplicateReceiptRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:SaveDuplicateReceiptIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveDuplicateReceiptResponse1> SaveDuplicateReceiptAsync(SaveDuplicateReceiptRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:GetReceiptIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:GetReceiptIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:GetReceiptIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetReceiptResponse1 GetReceipt(GetReceiptRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:GetReceiptIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetReceiptResponse1> GetReceiptAsync(GetReceiptRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:GetReceiptsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:GetReceiptsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:GetReceiptsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetReceiptsResponse GetReceipts(GetReceiptsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:GetReceiptsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetReceiptsResponse> GetReceiptsAsync(GetReceiptsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:saveShiftTransactionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:saveShiftTransactionIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:saveShiftTransactionIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveShiftTransactionResponse1 SaveShiftTransaction(SaveShiftTransactionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:saveShiftTransactionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveShiftTransactionResponse1> SaveShiftTransactionAsync(SaveShiftTransactionRequest1 request);

        // CODEGEN: Generating message contract since the operation getShiftTransactionIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftTransactionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftTransactionIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftTransactionIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetShiftTransactionResponse1 GetShiftTransaction(GetShiftTransactionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftTransactionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetShiftTransactionResponse1> GetShiftTransactionAsync(GetShiftTransactionRequest1 request);

        // CODEGEN: Generating message contract since the operation getShiftItemsPagingIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftItemsPagingIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftItemsPagingIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftItemsPagingIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetShiftItemsPagingResponse1 GetShiftItemsPaging(GetShiftItemsPagingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftItemsPagingIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetShiftItemsPagingResponse1> GetShiftItemsPagingAsync(GetShiftItemsPagingRequest1 request);

        // CODEGEN: Generating message contract since the operation getShiftIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetShiftResponse1 GetShift(GetShiftRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetShiftResponse1> GetShiftAsync(GetShiftRequest1 request);

        // CODEGEN: Generating message contract since the operation getShiftsIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetShiftsResponse GetShifts(GetShiftsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetShiftsResponse> GetShiftsAsync(GetShiftsRequest1 request);

        // CODEGEN: Generating message contract since the operation getShiftHeaderIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftHeaderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftHeaderIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftHeaderIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetShiftHeaderResponse1 GetShiftHeader(GetShiftHeaderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftHeaderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetShiftHeaderResponse1> GetShiftHeaderAsync(GetShiftHeaderRequest1 request);

        // CODEGEN: Generating message contract since the operation getShiftHeadersIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftHeadersIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftHeadersIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftHeadersIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetShiftHeadersResponse GetShiftHeaders(GetShiftHeadersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftHeadersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetShiftHeadersResponse> GetShiftHeadersAsync(GetShiftHeadersRequest1 request);

        // CODEGEN: Generating message contract since the operation getShiftTransactionsPagingIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftTransactionsPagingIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftTransactionsPagingIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftTransactionsPagingIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetShiftTransactionsPagingResponse1 GetShiftTransactionsPaging(GetShiftTransactionsPagingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getShiftTransactionsPagingIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetShiftTransactionsPagingResponse1> GetShiftTransactionsPagingAsync(GetShiftTransactionsPagingRequest1 request);

        // CODEGEN: Generating message contract since the operation getDenominationsIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getDenominationsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getDenominationsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getDenominationsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDenominationsResponse GetDenominations(GetDenominationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getDenominationsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDenominationsResponse> GetDenominationsAsync(GetDenominationsRequest1 request);

        // CODEGEN: Generating message contract since the operation saveMoneyLevelIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyLevelIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyLevelIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyLevelIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveMoneyLevelResponse1 SaveMoneyLevel(SaveMoneyLevelRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyLevelIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveMoneyLevelResponse1> SaveMoneyLevelAsync(SaveMoneyLevelRequest1 request);

        // CODEGEN: Generating message contract since the operation getMoneyLevelIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyLevelIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyLevelIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyLevelIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMoneyLevelResponse1 GetMoneyLevel(GetMoneyLevelRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyLevelIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetMoneyLevelResponse1> GetMoneyLevelAsync(GetMoneyLevelRequest1 request);

        // CODEGEN: Generating message contract since the operation getMoneyLevelsPagingIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyLevelsPagingIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyLevelsPagingIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyLevelsPagingIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMoneyLevelsPagingResponse1 GetMoneyLevelsPaging(GetMoneyLevelsPagingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyLevelsPagingIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetMoneyLevelsPagingResponse1> GetMoneyLevelsPagingAsync(GetMoneyLevelsPagingRequest1 request);

        // CODEGEN: Generating message contract since the operation getLastMoneyLevelIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getLastMoneyLevelIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getLastMoneyLevelIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getLastMoneyLevelIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLastMoneyLevelResponse1 GetLastMoneyLevel(GetLastMoneyLevelRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getLastMoneyLevelIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLastMoneyLevelResponse1> GetLastMoneyLevelAsync(GetLastMoneyLevelRequest1 request);

        // CODEGEN: Generating message contract since the operation saveMoneyMovementIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyMovementIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyMovementIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyMovementIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveMoneyMovementResponse1 SaveMoneyMovement(SaveMoneyMovementRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyMovementIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveMoneyMovementResponse1> SaveMoneyMovementAsync(SaveMoneyMovementRequest1 request);

        // CODEGEN: Generating message contract since the operation getMoneyMovementIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyMovementIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyMovementIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyMovementIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMoneyMovementResponse1 GetMoneyMovement(GetMoneyMovementRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getMoneyMovementIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetMoneyMovementResponse1> GetMoneyMovementAsync(GetMoneyMovementRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:GetMoneyMovementsPagingIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:GetMoneyMovementsPagingIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:GetMoneyMovementsPagingIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMoneyMovementsPagingResponse1 GetMoneyMovementsPaging(GetMoneyMovementsPagingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:GetMoneyMovementsPagingIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetMoneyMovementsPagingResponse1> GetMoneyMovementsPagingAsync(GetMoneyMovementsPagingRequest1 request);

        // CODEGEN: Generating message contract since the operation saveMoneyLevelAndMovementIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyLevelAndMovementIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyLevelAndMovementIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyLevelAndMovementIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveMoneyLevelAndMovementResponse1 SaveMoneyLevelAndMovement(SaveMoneyLevelAndMovementRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:saveMoneyLevelAndMovementIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveMoneyLevelAndMovementResponse1> SaveMoneyLevelAndMovementAsync(SaveMoneyLevelAndMovementRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getCreditNotesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getCreditNotesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getCreditNotesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCreditNotesResponse GetCreditNotes(GetCreditNotesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymenttransferws:getCreditNotesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditNotesResponse> GetCreditNotesAsync(GetCreditNotesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getCreditNotesPagingIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getCreditNotesPagingIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getCreditNotesPagingIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCreditNotesPagingResponse1 GetCreditNotesPaging(GetCreditNotesPagingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getCreditNotesPagingIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditNotesPagingResponse1> GetCreditNotesPagingAsync(GetCreditNotesPagingRequest1 request);

        // CODEGEN: Generating message contract since the operation getLastOfflineTransactionNumberIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getLastOfflineTransactionNumberIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getLastOfflineTransactionNumberIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getLastOfflineTransactionNumberIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLastOfflineTransactionNumberResponse1 GetLastOfflineTransactionNumber(GetLastOfflineTransactionNumberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws:getLastOfflineTransactionNumberIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLastOfflineTransactionNumberResponse1> GetLastOfflineTransactionNumberAsync(GetLastOfflineTransactionNumberRequest1 request);

        // CODEGEN: Generating message contract since the operation getIdentificationReplacementIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg/paymentshiftmsg:getIdentificationRepla" +
            "cementIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg/paymentshiftmsg:getIdentificationRepla" +
            "cementIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg/paymentshiftmsg:getIdentificationRepla" +
            "cementIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetIdentificationReplacementResponse1 GetIdentificationReplacement(GetIdentificationReplacementRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg/paymentshiftmsg:getIdentificationRepla" +
            "cementIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIdentificationReplacementResponse1> GetIdentificationReplacementAsync(GetIdentificationReplacementRequest1 request);

        // CODEGEN: Generating message contract since the operation saveIdentificationReplacementIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:saveIdentificationReplace" +
            "mentIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:saveIdentificationReplace" +
            "mentIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:saveIdentificationReplace" +
            "mentIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveIdentificationReplacementResponse1 SaveIdentificationReplacement(SaveIdentificationReplacementRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:saveIdentificationReplace" +
            "mentIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveIdentificationReplacementResponse1> SaveIdentificationReplacementAsync(SaveIdentificationReplacementRequest1 request);

        // CODEGEN: Generating message contract since the operation getIdentificationReplacementsIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getIdentificationRepla" +
            "cementsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getIdentificationRepla" +
            "cementsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getIdentificationRepla" +
            "cementsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetIdentificationReplacementsResponse GetIdentificationReplacements(GetIdentificationReplacementsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getIdentificationRepla" +
            "cementsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIdentificationReplacementsResponse> GetIdentificationReplacementsAsync(GetIdentificationReplacementsRequest1 request);

        // CODEGEN: Generating message contract since the operation changeAccountingDateIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:changeAccountingDateIn" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:changeAccountingDateIn" +
            "", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:changeAccountingDateIn" +
            "", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ChangeAccountingDateResponse1 ChangeAccountingDate(ChangeAccountingDateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:changeAccountingDateIn" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<ChangeAccountingDateResponse1> ChangeAccountingDateAsync(ChangeAccountingDateRequest1 request);

        // CODEGEN: Generating message contract since the operation createDayClosureIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:createDayClosureIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:createDayClosureIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:createDayClosureIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateDayClosureResponse1 CreateDayClosure(CreateDayClosureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:createDayClosureIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateDayClosureResponse1> CreateDayClosureAsync(CreateDayClosureRequest1 request);

        // CODEGEN: Generating message contract since the operation getDayClosureIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getDayClosureIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getDayClosureIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getDayClosureIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDayClosureResponse1 GetDayClosure(GetDayClosureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getDayClosureIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDayClosureResponse1> GetDayClosureAsync(GetDayClosureRequest1 request);

        // CODEGEN: Generating message contract since the operation searchDayClosureIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchDayClosureIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchDayClosureIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchDayClosureIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SearchDayClosureResponse SearchDayClosure(SearchDayClosureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchDayClosureIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SearchDayClosureResponse> SearchDayClosureAsync(SearchDayClosureRequest1 request);

        // CODEGEN: Generating message contract since the operation getMonthClosureIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getMonthClosureIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getMonthClosureIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getMonthClosureIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMonthClosureResponse1 GetMonthClosure(GetMonthClosureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getMonthClosureIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetMonthClosureResponse1> GetMonthClosureAsync(GetMonthClosureRequest1 request);

        // CODEGEN: Generating message contract since the operation searchMonthClosureIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchMonthClosureIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchMonthClosureIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchMonthClosureIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SearchMonthClosureResponse SearchMonthClosure(SearchMonthClosureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchMonthClosureIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SearchMonthClosureResponse> SearchMonthClosureAsync(SearchMonthClosureRequest1 request);

        // CODEGEN: Generating message contract since the operation getYearClosureIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getYearClosureIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getYearClosureIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getYearClosureIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetYearClosureResponse1 GetYearClosure(GetYearClosureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getYearClosureIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetYearClosureResponse1> GetYearClosureAsync(GetYearClosureRequest1 request);

        // CODEGEN: Generating message contract since the operation searchYearClosureIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchYearClosureIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchYearClosureIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchYearClosureIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SearchYearClosureResponse SearchYearClosure(SearchYearClosureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:searchYearClosureIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SearchYearClosureResponse> SearchYearClosureAsync(SearchYearClosureRequest1 request);

        // CODEGEN: Generating message contract since the operation getNextPossibleClosureRangeIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getNextPossibleClosureRang" +
            "eIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getNextPossibleClosureRang" +
            "eIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getNextPossibleClosureRang" +
            "eIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNextPossibleClosureRangeResponse1 GetNextPossibleClosureRange(GetNextPossibleClosureRangeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getNextPossibleClosureRang" +
            "eIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetNextPossibleClosureRangeResponse1> GetNextPossibleClosureRangeAsync(GetNextPossibleClosureRangeRequest1 request);

        // CODEGEN: Generating message contract since the operation fixMissingPaymentItemsForSaleschannelIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:fixMissingPaymentItemsFor" +
            "SaleschannelIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:fixMissingPaymentItemsFor" +
            "SaleschannelIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:fixMissingPaymentItemsFor" +
            "SaleschannelIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FixMissingPaymentItemsForSaleschannelResponse FixMissingPaymentItemsForSaleschannel(FixMissingPaymentItemsForSaleschannelRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:fixMissingPaymentItemsFor" +
            "SaleschannelIn", ReplyAction="*")]
        System.Threading.Tasks.Task<FixMissingPaymentItemsForSaleschannelResponse> FixMissingPaymentItemsForSaleschannelAsync(FixMissingPaymentItemsForSaleschannelRequest1 request);

        // CODEGEN: Generating message contract since the operation getBeginShiftTransactionIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getBeginShiftTransacti" +
            "onIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getBeginShiftTransacti" +
            "onIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getBeginShiftTransacti" +
            "onIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetBeginShiftTransactionResponse GetBeginShiftTransaction(GetBeginShiftTransactionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:getBeginShiftTransacti" +
            "onIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBeginShiftTransactionResponse> GetBeginShiftTransactionAsync(GetBeginShiftTransactionRequest1 request);

        // CODEGEN: Generating message contract since the operation beginShiftTransactionIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:beginShiftTransactionIn" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:beginShiftTransactionIn" +
            "", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:beginShiftTransactionIn" +
            "", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BeginShiftTransactionResponse1 BeginShiftTransaction(BeginShiftTransactionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:beginShiftTransactionIn" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<BeginShiftTransactionResponse1> BeginShiftTransactionAsync(BeginShiftTransactionRequest1 request);

        // CODEGEN: Generating message contract since the operation commitShiftTransactionIn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:commitShiftTransactionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:commitShiftTransactionIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:commitShiftTransactionIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v2/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CommitShiftTransactionResponse1 CommitShiftTransaction(CommitShiftTransactionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v2/paymentshiftws/paymentshiftmsg:commitShiftTransactionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CommitShiftTransactionResponse1> CommitShiftTransactionAsync(CommitShiftTransactionRequest1 request);
    }
}
