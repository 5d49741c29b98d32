namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.PaymentConfigurationServiceInterface", Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigws", ConfigurationName="TorvoZo.Oss.PaymentConfigurationServices.Proxy.TorvozoPaymentConfigurationServi" +
        "ceInterface")]
    public interface TorvozoPaymentConfigurationServiceInterface {

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetVersionResponse1 GetVersion(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetVersionResponse1> GetVersionAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:savePaymentTypeIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:savePaymentTypeIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:savePaymentTypeIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.SavePaymentTypeResponse1 SavePaymentType(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SavePaymentTypeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:savePaymentTypeIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.SavePaymentTypeResponse1> SavePaymentTypeAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SavePaymentTypeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllPaymentTypesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllPaymentTypesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllPaymentTypesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllPaymentTypesResponse1 SaveAllPaymentTypes(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllPaymentTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllPaymentTypesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllPaymentTypesResponse1> SaveAllPaymentTypesAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllPaymentTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveBankCardIssuerIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveBankCardIssuerIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveBankCardIssuerIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveBankCardIssuerResponse1 SaveBankCardIssuer(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveBankCardIssuerRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveBankCardIssuerIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveBankCardIssuerResponse1> SaveBankCardIssuerAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveBankCardIssuerRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllBankCardIssuersIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllBankCardIssuersIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllBankCardIssuersIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllBankCardIssuersResponse1 SaveAllBankCardIssuers(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllBankCardIssuersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllBankCardIssuersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllBankCardIssuersResponse1> SaveAllBankCardIssuersAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllBankCardIssuersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:setMainCurrencyCodeIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:setMainCurrencyCodeIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:setMainCurrencyCodeIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetMainCurrencyCodeResponse1 SetMainCurrencyCode(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetMainCurrencyCodeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:setMainCurrencyCodeIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetMainCurrencyCodeResponse1> SetMainCurrencyCodeAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetMainCurrencyCodeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:setCurrencyRoundingsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:setCurrencyRoundingsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:setCurrencyRoundingsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetCurrencyRoundingsResponse1 SetCurrencyRoundings(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetCurrencyRoundingsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:setCurrencyRoundingsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetCurrencyRoundingsResponse1> SetCurrencyRoundingsAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetCurrencyRoundingsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveCurrencyIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveCurrencyIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveCurrencyIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveCurrencyResponse1 SaveCurrency(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveCurrencyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveCurrencyIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveCurrencyResponse1> SaveCurrencyAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveCurrencyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getMainCurrencyCodeIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getMainCurrencyCodeIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getMainCurrencyCodeIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetMainCurrencyCodeResponse1 GetMainCurrencyCode(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetMainCurrencyCodeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getMainCurrencyCodeIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetMainCurrencyCodeResponse1> GetMainCurrencyCodeAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetMainCurrencyCodeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrencyRoundingsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrencyRoundingsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrencyRoundingsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRoundingsResponse1 GetCurrencyRoundings(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRoundingsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrencyRoundingsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRoundingsResponse1> GetCurrencyRoundingsAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRoundingsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrencyIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrencyIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrencyIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyResponse1 GetCurrency(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrencyIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyResponse1> GetCurrencyAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrenciesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrenciesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrenciesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrenciesResponse GetCurrencies(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrenciesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getCurrenciesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrenciesResponse> GetCurrenciesAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrenciesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getPaymentTypeByIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getPaymentTypeByIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getPaymentTypeByIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypeByIdResponse1 GetPaymentTypeById(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypeByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getPaymentTypeByIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypeByIdResponse1> GetPaymentTypeByIdAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypeByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getPaymentTypesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getPaymentTypesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getPaymentTypesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypesResponse GetPaymentTypes(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getPaymentTypesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypesResponse> GetPaymentTypesAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getBankCardIssuerByIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getBankCardIssuerByIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getBankCardIssuerByIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuerByIdResponse1 GetBankCardIssuerById(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuerByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getBankCardIssuerByIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuerByIdResponse1> GetBankCardIssuerByIdAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuerByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getBankCardIssuersIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getBankCardIssuersIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getBankCardIssuersIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuersResponse GetBankCardIssuers(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getBankCardIssuersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuersResponse> GetBankCardIssuersAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveExchangeRateIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveExchangeRateIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveExchangeRateIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveExchangeRateResponse1 SaveExchangeRate(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveExchangeRateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveExchangeRateIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveExchangeRateResponse1> SaveExchangeRateAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveExchangeRateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllExchangeRatesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllExchangeRatesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllExchangeRatesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllExchangeRatesResponse1 SaveAllExchangeRates(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllExchangeRatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:saveAllExchangeRatesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllExchangeRatesResponse1> SaveAllExchangeRatesAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveAllExchangeRatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getExchangeRateIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getExchangeRateIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getExchangeRateIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRateResponse1 GetExchangeRate(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getExchangeRateIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRateResponse1> GetExchangeRateAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getExchangeRatesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getExchangeRatesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.PaymentConfigurationServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getExchangeRatesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRatesResponse GetExchangeRates(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRatesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/payment/v1/paymentconfigws:getExchangeRatesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRatesResponse> GetExchangeRatesAsync(TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRatesRequest1 request);
    }
}
