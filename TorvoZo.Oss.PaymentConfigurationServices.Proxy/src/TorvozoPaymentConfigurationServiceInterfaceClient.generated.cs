namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
	using System.Diagnostics;
	using System.ServiceModel.Channels;


[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public partial class TorvozoPaymentConfigurationServiceInterfaceClient : System.ServiceModel.ClientBase<TorvozoPaymentConfigurationServiceInterface>, TorvozoPaymentConfigurationServiceInterface {
    
    public TorvozoPaymentConfigurationServiceInterfaceClient() : 
            base(TorvozoPaymentConfigurationServiceInterfaceClient.GetDefaultBinding(), TorvozoPaymentConfigurationServiceInterfaceClient.GetDefaultEndpointAddress()) {
        this.Endpoint.Name = TorvozoPaymentConfigurationServiceInterfaceClient.EndpointConfiguration.Torvozo_PaymentConfigurationServicePort.ToString();
        ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
    }
    
    public TorvozoPaymentConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
            base(TorvozoPaymentConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoPaymentConfigurationServiceInterfaceClient.GetEndpointAddress(endpointConfiguration)) {
        this.Endpoint.Name = endpointConfiguration.ToString();
        ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
    }
    
    public TorvozoPaymentConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
            base(TorvozoPaymentConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }
    
    public TorvozoPaymentConfigurationServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(TorvozoPaymentConfigurationServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }
    
    public TorvozoPaymentConfigurationServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetVersionResponse1 TorvozoPaymentConfigurationServiceInterface.GetVersion(GetVersionRequest1 request) {
        return base.Channel.GetVersion(request);
    }
    
    public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetVersionRequest GetVersionRequest) {
        GetVersionRequest1 inValue = new GetVersionRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetVersionRequest = GetVersionRequest;
        GetVersionResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetVersion(inValue);
        return retVal.GetVersionResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetVersionResponse1> TorvozoPaymentConfigurationServiceInterface.GetVersionAsync(GetVersionRequest1 request) {
        return base.Channel.GetVersionAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetVersionRequest GetVersionRequest) {
        GetVersionRequest1 inValue = new GetVersionRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetVersionRequest = GetVersionRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetVersionAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SavePaymentTypeResponse1 TorvozoPaymentConfigurationServiceInterface.SavePaymentType(SavePaymentTypeRequest1 request) {
        return base.Channel.SavePaymentType(request);
    }
    
    public SavePaymentTypeResponse SavePaymentType(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SavePaymentTypeRequest SavePaymentTypeRequest) {
        SavePaymentTypeRequest1 inValue = new SavePaymentTypeRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SavePaymentTypeRequest = SavePaymentTypeRequest;
        SavePaymentTypeResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).SavePaymentType(inValue);
        return retVal.SavePaymentTypeResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SavePaymentTypeResponse1> TorvozoPaymentConfigurationServiceInterface.SavePaymentTypeAsync(SavePaymentTypeRequest1 request) {
        return base.Channel.SavePaymentTypeAsync(request);
    }
    
    public System.Threading.Tasks.Task<SavePaymentTypeResponse1> SavePaymentTypeAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SavePaymentTypeRequest SavePaymentTypeRequest) {
        SavePaymentTypeRequest1 inValue = new SavePaymentTypeRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SavePaymentTypeRequest = SavePaymentTypeRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).SavePaymentTypeAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SaveAllPaymentTypesResponse1 TorvozoPaymentConfigurationServiceInterface.SaveAllPaymentTypes(SaveAllPaymentTypesRequest request) {
        return base.Channel.SaveAllPaymentTypes(request);
    }
    
    public SaveAllPaymentTypesResponse SaveAllPaymentTypes(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.PaymentType[] SaveAllPaymentTypesRequest1) {
        SaveAllPaymentTypesRequest inValue = new SaveAllPaymentTypesRequest();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveAllPaymentTypesRequest1 = SaveAllPaymentTypesRequest1;
        SaveAllPaymentTypesResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveAllPaymentTypes(inValue);
        return retVal.SaveAllPaymentTypesResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SaveAllPaymentTypesResponse1> TorvozoPaymentConfigurationServiceInterface.SaveAllPaymentTypesAsync(SaveAllPaymentTypesRequest request) {
        return base.Channel.SaveAllPaymentTypesAsync(request);
    }
    
    public System.Threading.Tasks.Task<SaveAllPaymentTypesResponse1> SaveAllPaymentTypesAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.PaymentType[] SaveAllPaymentTypesRequest1) {
        SaveAllPaymentTypesRequest inValue = new SaveAllPaymentTypesRequest();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveAllPaymentTypesRequest1 = SaveAllPaymentTypesRequest1;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveAllPaymentTypesAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SaveBankCardIssuerResponse1 TorvozoPaymentConfigurationServiceInterface.SaveBankCardIssuer(SaveBankCardIssuerRequest1 request) {
        return base.Channel.SaveBankCardIssuer(request);
    }
    
    public SaveBankCardIssuerResponse SaveBankCardIssuer(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveBankCardIssuerRequest SaveBankCardIssuerRequest) {
        SaveBankCardIssuerRequest1 inValue = new SaveBankCardIssuerRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveBankCardIssuerRequest = SaveBankCardIssuerRequest;
        SaveBankCardIssuerResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveBankCardIssuer(inValue);
        return retVal.SaveBankCardIssuerResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SaveBankCardIssuerResponse1> TorvozoPaymentConfigurationServiceInterface.SaveBankCardIssuerAsync(SaveBankCardIssuerRequest1 request) {
        return base.Channel.SaveBankCardIssuerAsync(request);
    }
    
    public System.Threading.Tasks.Task<SaveBankCardIssuerResponse1> SaveBankCardIssuerAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveBankCardIssuerRequest SaveBankCardIssuerRequest) {
        SaveBankCardIssuerRequest1 inValue = new SaveBankCardIssuerRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveBankCardIssuerRequest = SaveBankCardIssuerRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveBankCardIssuerAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SaveAllBankCardIssuersResponse1 TorvozoPaymentConfigurationServiceInterface.SaveAllBankCardIssuers(SaveAllBankCardIssuersRequest request) {
        return base.Channel.SaveAllBankCardIssuers(request);
    }
    
    public SaveAllBankCardIssuersResponse SaveAllBankCardIssuers(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.BankCardIssuer[] SaveAllBankCardIssuersRequest1) {
        SaveAllBankCardIssuersRequest inValue = new SaveAllBankCardIssuersRequest();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveAllBankCardIssuersRequest1 = SaveAllBankCardIssuersRequest1;
        SaveAllBankCardIssuersResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveAllBankCardIssuers(inValue);
        return retVal.SaveAllBankCardIssuersResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SaveAllBankCardIssuersResponse1> TorvozoPaymentConfigurationServiceInterface.SaveAllBankCardIssuersAsync(SaveAllBankCardIssuersRequest request) {
        return base.Channel.SaveAllBankCardIssuersAsync(request);
    }
    
    public System.Threading.Tasks.Task<SaveAllBankCardIssuersResponse1> SaveAllBankCardIssuersAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.BankCardIssuer[] SaveAllBankCardIssuersRequest1) {
        SaveAllBankCardIssuersRequest inValue = new SaveAllBankCardIssuersRequest();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveAllBankCardIssuersRequest1 = SaveAllBankCardIssuersRequest1;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveAllBankCardIssuersAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SetMainCurrencyCodeResponse1 TorvozoPaymentConfigurationServiceInterface.SetMainCurrencyCode(SetMainCurrencyCodeRequest1 request) {
        return base.Channel.SetMainCurrencyCode(request);
    }
    
    public SetMainCurrencyCodeResponse SetMainCurrencyCode(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetMainCurrencyCodeRequest SetMainCurrencyCodeRequest) {
        SetMainCurrencyCodeRequest1 inValue = new SetMainCurrencyCodeRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SetMainCurrencyCodeRequest = SetMainCurrencyCodeRequest;
        SetMainCurrencyCodeResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).SetMainCurrencyCode(inValue);
        return retVal.SetMainCurrencyCodeResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SetMainCurrencyCodeResponse1> TorvozoPaymentConfigurationServiceInterface.SetMainCurrencyCodeAsync(SetMainCurrencyCodeRequest1 request) {
        return base.Channel.SetMainCurrencyCodeAsync(request);
    }
    
    public System.Threading.Tasks.Task<SetMainCurrencyCodeResponse1> SetMainCurrencyCodeAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetMainCurrencyCodeRequest SetMainCurrencyCodeRequest) {
        SetMainCurrencyCodeRequest1 inValue = new SetMainCurrencyCodeRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SetMainCurrencyCodeRequest = SetMainCurrencyCodeRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).SetMainCurrencyCodeAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SetCurrencyRoundingsResponse1 TorvozoPaymentConfigurationServiceInterface.SetCurrencyRoundings(SetCurrencyRoundingsRequest1 request) {
        return base.Channel.SetCurrencyRoundings(request);
    }
    
    public SetCurrencyRoundingsResponse SetCurrencyRoundings(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetCurrencyRoundingsRequest SetCurrencyRoundingsRequest) {
        SetCurrencyRoundingsRequest1 inValue = new SetCurrencyRoundingsRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SetCurrencyRoundingsRequest = SetCurrencyRoundingsRequest;
        SetCurrencyRoundingsResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).SetCurrencyRoundings(inValue);
        return retVal.SetCurrencyRoundingsResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SetCurrencyRoundingsResponse1> TorvozoPaymentConfigurationServiceInterface.SetCurrencyRoundingsAsync(SetCurrencyRoundingsRequest1 request) {
        return base.Channel.SetCurrencyRoundingsAsync(request);
    }
    
    public System.Threading.Tasks.Task<SetCurrencyRoundingsResponse1> SetCurrencyRoundingsAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SetCurrencyRoundingsRequest SetCurrencyRoundingsRequest) {
        SetCurrencyRoundingsRequest1 inValue = new SetCurrencyRoundingsRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SetCurrencyRoundingsRequest = SetCurrencyRoundingsRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).SetCurrencyRoundingsAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SaveCurrencyResponse1 TorvozoPaymentConfigurationServiceInterface.SaveCurrency(SaveCurrencyRequest1 request) {
        return base.Channel.SaveCurrency(request);
    }
    
    public SaveCurrencyResponse SaveCurrency(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveCurrencyRequest SaveCurrencyRequest) {
        SaveCurrencyRequest1 inValue = new SaveCurrencyRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveCurrencyRequest = SaveCurrencyRequest;
        SaveCurrencyResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveCurrency(inValue);
        return retVal.SaveCurrencyResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SaveCurrencyResponse1> TorvozoPaymentConfigurationServiceInterface.SaveCurrencyAsync(SaveCurrencyRequest1 request) {
        return base.Channel.SaveCurrencyAsync(request);
    }
    
    public System.Threading.Tasks.Task<SaveCurrencyResponse1> SaveCurrencyAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveCurrencyRequest SaveCurrencyRequest) {
        SaveCurrencyRequest1 inValue = new SaveCurrencyRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveCurrencyRequest = SaveCurrencyRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveCurrencyAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetMainCurrencyCodeResponse1 TorvozoPaymentConfigurationServiceInterface.GetMainCurrencyCode(GetMainCurrencyCodeRequest1 request) {
        return base.Channel.GetMainCurrencyCode(request);
    }
    
    public GetMainCurrencyCodeResponse GetMainCurrencyCode(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetMainCurrencyCodeRequest GetMainCurrencyCodeRequest) {
        GetMainCurrencyCodeRequest1 inValue = new GetMainCurrencyCodeRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetMainCurrencyCodeRequest = GetMainCurrencyCodeRequest;
        GetMainCurrencyCodeResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetMainCurrencyCode(inValue);
        return retVal.GetMainCurrencyCodeResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetMainCurrencyCodeResponse1> TorvozoPaymentConfigurationServiceInterface.GetMainCurrencyCodeAsync(GetMainCurrencyCodeRequest1 request) {
        return base.Channel.GetMainCurrencyCodeAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetMainCurrencyCodeResponse1> GetMainCurrencyCodeAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetMainCurrencyCodeRequest GetMainCurrencyCodeRequest) {
        GetMainCurrencyCodeRequest1 inValue = new GetMainCurrencyCodeRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetMainCurrencyCodeRequest = GetMainCurrencyCodeRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetMainCurrencyCodeAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetCurrencyRoundingsResponse1 TorvozoPaymentConfigurationServiceInterface.GetCurrencyRoundings(GetCurrencyRoundingsRequest1 request) {
        return base.Channel.GetCurrencyRoundings(request);
    }
    
    public GetCurrencyRoundingsResponse GetCurrencyRoundings(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRoundingsRequest GetCurrencyRoundingsRequest) {
        GetCurrencyRoundingsRequest1 inValue = new GetCurrencyRoundingsRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetCurrencyRoundingsRequest = GetCurrencyRoundingsRequest;
        GetCurrencyRoundingsResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetCurrencyRoundings(inValue);
        return retVal.GetCurrencyRoundingsResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetCurrencyRoundingsResponse1> TorvozoPaymentConfigurationServiceInterface.GetCurrencyRoundingsAsync(GetCurrencyRoundingsRequest1 request) {
        return base.Channel.GetCurrencyRoundingsAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetCurrencyRoundingsResponse1> GetCurrencyRoundingsAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRoundingsRequest GetCurrencyRoundingsRequest) {
        GetCurrencyRoundingsRequest1 inValue = new GetCurrencyRoundingsRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetCurrencyRoundingsRequest = GetCurrencyRoundingsRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetCurrencyRoundingsAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetCurrencyResponse1 TorvozoPaymentConfigurationServiceInterface.GetCurrency(GetCurrencyRequest1 request) {
        return base.Channel.GetCurrency(request);
    }
    
    public GetCurrencyResponse GetCurrency(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRequest GetCurrencyRequest) {
        GetCurrencyRequest1 inValue = new GetCurrencyRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetCurrencyRequest = GetCurrencyRequest;
        GetCurrencyResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetCurrency(inValue);
        return retVal.GetCurrencyResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetCurrencyResponse1> TorvozoPaymentConfigurationServiceInterface.GetCurrencyAsync(GetCurrencyRequest1 request) {
        return base.Channel.GetCurrencyAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetCurrencyResponse1> GetCurrencyAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrencyRequest GetCurrencyRequest) {
        GetCurrencyRequest1 inValue = new GetCurrencyRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetCurrencyRequest = GetCurrencyRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetCurrencyAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetCurrenciesResponse TorvozoPaymentConfigurationServiceInterface.GetCurrencies(GetCurrenciesRequest1 request) {
        return base.Channel.GetCurrencies(request);
    }
    
    public TorvoZo.Oss.PaymentConfigurationServices.Proxy.Currency[] GetCurrencies(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrenciesRequest GetCurrenciesRequest) {
        GetCurrenciesRequest1 inValue = new GetCurrenciesRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetCurrenciesRequest = GetCurrenciesRequest;
        GetCurrenciesResponse retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetCurrencies(inValue);
        return retVal.GetCurrenciesResponse1;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetCurrenciesResponse> TorvozoPaymentConfigurationServiceInterface.GetCurrenciesAsync(GetCurrenciesRequest1 request) {
        return base.Channel.GetCurrenciesAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetCurrenciesResponse> GetCurrenciesAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetCurrenciesRequest GetCurrenciesRequest) {
        GetCurrenciesRequest1 inValue = new GetCurrenciesRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetCurrenciesRequest = GetCurrenciesRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetCurrenciesAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetPaymentTypeByIdResponse1 TorvozoPaymentConfigurationServiceInterface.GetPaymentTypeById(GetPaymentTypeByIdRequest1 request) {
        return base.Channel.GetPaymentTypeById(request);
    }
    
    public GetPaymentTypeByIdResponse GetPaymentTypeById(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypeByIdRequest GetPaymentTypeByIdRequest) {
        GetPaymentTypeByIdRequest1 inValue = new GetPaymentTypeByIdRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetPaymentTypeByIdRequest = GetPaymentTypeByIdRequest;
        GetPaymentTypeByIdResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetPaymentTypeById(inValue);
        return retVal.GetPaymentTypeByIdResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetPaymentTypeByIdResponse1> TorvozoPaymentConfigurationServiceInterface.GetPaymentTypeByIdAsync(GetPaymentTypeByIdRequest1 request) {
        return base.Channel.GetPaymentTypeByIdAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetPaymentTypeByIdResponse1> GetPaymentTypeByIdAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypeByIdRequest GetPaymentTypeByIdRequest) {
        GetPaymentTypeByIdRequest1 inValue = new GetPaymentTypeByIdRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetPaymentTypeByIdRequest = GetPaymentTypeByIdRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetPaymentTypeByIdAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetPaymentTypesResponse TorvozoPaymentConfigurationServiceInterface.GetPaymentTypes(GetPaymentTypesRequest1 request) {
        return base.Channel.GetPaymentTypes(request);
    }
    
    public TorvoZo.Oss.PaymentConfigurationServices.Proxy.PaymentType[] GetPaymentTypes(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypesRequest GetPaymentTypesRequest) {
        GetPaymentTypesRequest1 inValue = new GetPaymentTypesRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetPaymentTypesRequest = GetPaymentTypesRequest;
        GetPaymentTypesResponse retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetPaymentTypes(inValue);
        return retVal.GetPaymentTypesResponse1;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetPaymentTypesResponse> TorvozoPaymentConfigurationServiceInterface.GetPaymentTypesAsync(GetPaymentTypesRequest1 request) {
        return base.Channel.GetPaymentTypesAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetPaymentTypesResponse> GetPaymentTypesAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetPaymentTypesRequest GetPaymentTypesRequest) {
        GetPaymentTypesRequest1 inValue = new GetPaymentTypesRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetPaymentTypesRequest = GetPaymentTypesRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetPaymentTypesAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetBankCardIssuerByIdResponse1 TorvozoPaymentConfigurationServiceInterface.GetBankCardIssuerById(GetBankCardIssuerByIdRequest1 request) {
        return base.Channel.GetBankCardIssuerById(request);
    }
    
    public GetBankCardIssuerByIdResponse GetBankCardIssuerById(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuerByIdRequest GetBankCardIssuerByIdRequest) {
        GetBankCardIssuerByIdRequest1 inValue = new GetBankCardIssuerByIdRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetBankCardIssuerByIdRequest = GetBankCardIssuerByIdRequest;
        GetBankCardIssuerByIdResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetBankCardIssuerById(inValue);
        return retVal.GetBankCardIssuerByIdResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetBankCardIssuerByIdResponse1> TorvozoPaymentConfigurationServiceInterface.GetBankCardIssuerByIdAsync(GetBankCardIssuerByIdRequest1 request) {
        return base.Channel.GetBankCardIssuerByIdAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetBankCardIssuerByIdResponse1> GetBankCardIssuerByIdAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuerByIdRequest GetBankCardIssuerByIdRequest) {
        GetBankCardIssuerByIdRequest1 inValue = new GetBankCardIssuerByIdRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetBankCardIssuerByIdRequest = GetBankCardIssuerByIdRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetBankCardIssuerByIdAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetBankCardIssuersResponse TorvozoPaymentConfigurationServiceInterface.GetBankCardIssuers(GetBankCardIssuersRequest1 request) {
        return base.Channel.GetBankCardIssuers(request);
    }
    
    public TorvoZo.Oss.PaymentConfigurationServices.Proxy.BankCardIssuer[] GetBankCardIssuers(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuersRequest GetBankCardIssuersRequest) {
        GetBankCardIssuersRequest1 inValue = new GetBankCardIssuersRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetBankCardIssuersRequest = GetBankCardIssuersRequest;
        GetBankCardIssuersResponse retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetBankCardIssuers(inValue);
        return retVal.GetBankCardIssuersResponse1;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetBankCardIssuersResponse> TorvozoPaymentConfigurationServiceInterface.GetBankCardIssuersAsync(GetBankCardIssuersRequest1 request) {
        return base.Channel.GetBankCardIssuersAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetBankCardIssuersResponse> GetBankCardIssuersAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetBankCardIssuersRequest GetBankCardIssuersRequest) {
        GetBankCardIssuersRequest1 inValue = new GetBankCardIssuersRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetBankCardIssuersRequest = GetBankCardIssuersRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetBankCardIssuersAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SaveExchangeRateResponse1 TorvozoPaymentConfigurationServiceInterface.SaveExchangeRate(SaveExchangeRateRequest1 request) {
        return base.Channel.SaveExchangeRate(request);
    }
    
    public SaveExchangeRateResponse SaveExchangeRate(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveExchangeRateRequest SaveExchangeRateRequest) {
        SaveExchangeRateRequest1 inValue = new SaveExchangeRateRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveExchangeRateRequest = SaveExchangeRateRequest;
        SaveExchangeRateResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveExchangeRate(inValue);
        return retVal.SaveExchangeRateResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SaveExchangeRateResponse1> TorvozoPaymentConfigurationServiceInterface.SaveExchangeRateAsync(SaveExchangeRateRequest1 request) {
        return base.Channel.SaveExchangeRateAsync(request);
    }
    
    public System.Threading.Tasks.Task<SaveExchangeRateResponse1> SaveExchangeRateAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.SaveExchangeRateRequest SaveExchangeRateRequest) {
        SaveExchangeRateRequest1 inValue = new SaveExchangeRateRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveExchangeRateRequest = SaveExchangeRateRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveExchangeRateAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SaveAllExchangeRatesResponse1 TorvozoPaymentConfigurationServiceInterface.SaveAllExchangeRates(SaveAllExchangeRatesRequest request) {
        return base.Channel.SaveAllExchangeRates(request);
    }
    
    public SaveAllExchangeRatesResponse SaveAllExchangeRates(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.ExchangeRate[] SaveAllExchangeRatesRequest1) {
        SaveAllExchangeRatesRequest inValue = new SaveAllExchangeRatesRequest();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveAllExchangeRatesRequest1 = SaveAllExchangeRatesRequest1;
        SaveAllExchangeRatesResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveAllExchangeRates(inValue);
        return retVal.SaveAllExchangeRatesResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SaveAllExchangeRatesResponse1> TorvozoPaymentConfigurationServiceInterface.SaveAllExchangeRatesAsync(SaveAllExchangeRatesRequest request) {
        return base.Channel.SaveAllExchangeRatesAsync(request);
    }
    
    public System.Threading.Tasks.Task<SaveAllExchangeRatesResponse1> SaveAllExchangeRatesAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.ExchangeRate[] SaveAllExchangeRatesRequest1) {
        SaveAllExchangeRatesRequest inValue = new SaveAllExchangeRatesRequest();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.SaveAllExchangeRatesRequest1 = SaveAllExchangeRatesRequest1;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).SaveAllExchangeRatesAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetExchangeRateResponse1 TorvozoPaymentConfigurationServiceInterface.GetExchangeRate(GetExchangeRateRequest1 request) {
        return base.Channel.GetExchangeRate(request);
    }
    
    public GetExchangeRateResponse GetExchangeRate(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRateRequest GetExchangeRateRequest) {
        GetExchangeRateRequest1 inValue = new GetExchangeRateRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetExchangeRateRequest = GetExchangeRateRequest;
        GetExchangeRateResponse1 retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetExchangeRate(inValue);
        return retVal.GetExchangeRateResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetExchangeRateResponse1> TorvozoPaymentConfigurationServiceInterface.GetExchangeRateAsync(GetExchangeRateRequest1 request) {
        return base.Channel.GetExchangeRateAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetExchangeRateResponse1> GetExchangeRateAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRateRequest GetExchangeRateRequest) {
        GetExchangeRateRequest1 inValue = new GetExchangeRateRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetExchangeRateRequest = GetExchangeRateRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetExchangeRateAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetExchangeRatesResponse TorvozoPaymentConfigurationServiceInterface.GetExchangeRates(GetExchangeRatesRequest1 request) {
        return base.Channel.GetExchangeRates(request);
    }
    
    public TorvoZo.Oss.PaymentConfigurationServices.Proxy.ExchangeRate[] GetExchangeRates(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRatesRequest GetExchangeRatesRequest) {
        GetExchangeRatesRequest1 inValue = new GetExchangeRatesRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetExchangeRatesRequest = GetExchangeRatesRequest;
        GetExchangeRatesResponse retVal = ((TorvozoPaymentConfigurationServiceInterface)(this)).GetExchangeRates(inValue);
        return retVal.GetExchangeRatesResponse1;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetExchangeRatesResponse> TorvozoPaymentConfigurationServiceInterface.GetExchangeRatesAsync(GetExchangeRatesRequest1 request) {
        return base.Channel.GetExchangeRatesAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetExchangeRatesResponse> GetExchangeRatesAsync(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentConfigurationServices.Proxy.GetExchangeRatesRequest GetExchangeRatesRequest) {
        GetExchangeRatesRequest1 inValue = new GetExchangeRatesRequest1();
        inValue.AuthenticationHeader = AuthenticationHeader;
        inValue.GetExchangeRatesRequest = GetExchangeRatesRequest;
        return ((TorvozoPaymentConfigurationServiceInterface)(this)).GetExchangeRatesAsync(inValue);
    }
    
    public virtual System.Threading.Tasks.Task OpenAsync() {
        return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
    }
    
    public virtual System.Threading.Tasks.Task CloseAsync() {
        return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
    }
    
    private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
        if ((endpointConfiguration == EndpointConfiguration.Torvozo_PaymentConfigurationServicePort)) {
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
        if ((endpointConfiguration == EndpointConfiguration.Torvozo_PaymentConfigurationServicePort)) {
            return new System.ServiceModel.EndpointAddress("https://payment-host.example/dta/webservice/payment/v1/services/DTAPaymentConfigurationService" +
                    "InterfacePort");
        }
        throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
    
    private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
        return TorvozoPaymentConfigurationServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_PaymentConfigurationServicePort);
    }
    
    private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
        return TorvozoPaymentConfigurationServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_PaymentConfigurationServicePort);
    }
    
    public enum EndpointConfiguration {
        
        Torvozo_PaymentConfigurationServicePort,
    }
}
}
