#pragma warning disable
namespace TorvoZo.Oss.PaymentShiftServices.Proxy
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class TorvozoPaymentShiftServiceInterfaceClient : System.ServiceModel.ClientBase<TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface>, TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface
    {
        TorvoZo.Oss.ServiceCommon.ServiceClientInformation _serviceClientInfo;

        public TorvozoPaymentShiftServiceInterfaceClient() : 
                base(TorvozoPaymentShiftServiceInterfaceClient.GetDefaultBinding(), TorvozoPaymentShiftServiceInterfaceClient.GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.Torvozo_PaymentShiftServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }

        public TorvozoPaymentShiftServiceInterfaceClient(EndpointConfiguration endpointConfiguration) : 
                base(TorvozoPaymentShiftServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoPaymentShiftServiceInterfaceClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }

        public TorvozoPaymentShiftServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TorvozoPaymentShiftServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public TorvozoPaymentShiftServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TorvozoPaymentShiftServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public TorvozoPaymentShiftServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public int Timeout { 
            get {
                return System.Convert.ToInt32(base.InnerChannel.OperationTimeout.TotalMilliseconds);
            }
        }

        public string Url { 
            get {
                return Endpoint.Address.Uri.AbsoluteUri.ToString();
            }
        }

        public AuthenticationHeader AuthenticationHeader { get; set; }

        public TorvoZo.Oss.ServiceCommon.ServiceClientInformation ServiceClientInfo
        {
            get { return _serviceClientInfo; }
            set
            {
                _serviceClientInfo = value;
                Endpoint.EndpointBehaviors.Remove(typeof(TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior));
                Endpoint.EndpointBehaviors.Add(new TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior(_serviceClientInfo));
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetVersion(GetVersionRequest1 request)
        {
            return base.Channel.GetVersion(request);
        }

        public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest)
        {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            GetVersionResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetVersion(inValue);
            return retVal.GetVersionResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVersionResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetVersionAsync(GetVersionRequest1 request)
        {
            return base.Channel.GetVersionAsync(request);
        }

        public System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest)
        {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetVersionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPaymentResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetPayment(GetPaymentRequest1 request)
        {
            return base.Channel.GetPayment(request);
        }

        public GetPaymentResponse GetPayment(AuthenticationHeader AuthenticationHeader, GetPaymentRequest GetPaymentRequest)
        {
            GetPaymentRequest1 inValue = new GetPaymentRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPaymentRequest = GetPaymentRequest;
            GetPaymentResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetPayment(inValue);
            return retVal.GetPaymentResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPaymentResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetPaymentAsync(GetPaymentRequest1 request)
        {
            return base.Channel.GetPaymentAsync(request);
        }

        public System.Threading.Tasks.Task<GetPaymentResponse1> GetPaymentAsync(AuthenticationHeader AuthenticationHeader, GetPaymentRequest GetPaymentRequest)
        {
            GetPaymentRequest1 inValue = new GetPaymentRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPaymentRequest = GetPaymentRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetPaymentAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPaymentsPagingResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetPaymentsPaging(GetPaymentsPagingRequest1 request)
        {
            return base.Channel.GetPaymentsPaging(request);
        }

        public GetPaymentsPagingResponse GetPaymentsPaging(AuthenticationHeader AuthenticationHeader, GetPaymentsPagingRequest GetPaymentsPagingRequest)
        {
            GetPaymentsPagingRequest1 inValue = new GetPaymentsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPaymentsPagingRequest = GetPaymentsPagingRequest;
            GetPaymentsPagingResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetPaymentsPaging(inValue);
            return retVal.GetPaymentsPagingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPaymentsPagingResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetPaymentsPagingAsync(GetPaymentsPagingRequest1 request)
        {
            return base.Channel.GetPaymentsPagingAsync(request);
        }

        public System.Threading.Tasks.Task<GetPaymentsPagingResponse1> GetPaymentsPagingAsync(AuthenticationHeader AuthenticationHeader, GetPaymentsPagingRequest GetPaymentsPagingRequest)
        {
            GetPaymentsPagingRequest1 inValue = new GetPaymentsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPaymentsPagingRequest = GetPaymentsPagingRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetPaymentsPagingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPaymentItemResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetPaymentItem(GetPaymentItemRequest1 request)
        {
            return base.Channel.GetPaymentItem(request);
        }

        public GetPaymentItemResponse GetPaymentItem(AuthenticationHeader AuthenticationHeader, GetPaymentItemRequest GetPaymentItemRequest)
        {
            GetPaymentItemRequest1 inValue = new GetPaymentItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPaymentItemRequest = GetPaymentItemRequest;
            GetPaymentItemResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetPaymentItem(inValue);
            return retVal.GetPaymentItemResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPaymentItemResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetPaymentItemAsync(GetPaymentItemRequest1 request)
        {
            return base.Channel.GetPaymentItemAsync(request);
        }

        public System.Threading.Tasks.Task<GetPaymentItemResponse1> GetPaymentItemAsync(AuthenticationHeader AuthenticationHeader, GetPaymentItemRequest GetPaymentItemRequest)
        {
            GetPaymentItemRequest1 inValue = new GetPaymentItemRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPaymentItemRequest = GetPaymentItemRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetPaymentItemAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPaymentItemsPagingResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetPaymentItemsPaging(GetPaymentItemsPagingRequest1 request)
        {
            return base.Channel.GetPaymentItemsPaging(request);
        }

        public GetPaymentItemsPagingResponse GetPaymentItemsPaging(AuthenticationHeader AuthenticationHeader, GetPaymentItemsPagingRequest GetPaymentItemsPagingRequest)
        {
            GetPaymentItemsPagingRequest1 inValue = new GetPaymentItemsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPaymentItemsPagingRequest = GetPaymentItemsPagingRequest;
            GetPaymentItemsPagingResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetPaymentItemsPaging(inValue);
            return retVal.GetPaymentItemsPagingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPaymentItemsPagingResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetPaymentItemsPagingAsync(GetPaymentItemsPagingRequest1 request)
        {
            return base.Channel.GetPaymentItemsPagingAsync(request);
        }

        public System.Threading.Tasks.Task<GetPaymentItemsPagingResponse1> GetPaymentItemsPagingAsync(AuthenticationHeader AuthenticationHeader, GetPaymentItemsPagingRequest GetPaymentItemsPagingRequest)
        {
            GetPaymentItemsPagingRequest1 inValue = new GetPaymentItemsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPaymentItemsPagingRequest = GetPaymentItemsPagingRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetPaymentItemsPagingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateUserShiftResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CreateUserShift(CreateUserShiftRequest1 request)
        {
            return base.Channel.CreateUserShift(request);
        }

        public CreateUserShiftResponse CreateUserShift(AuthenticationHeader AuthenticationHeader, CreateUserShiftRequest CreateUserShiftRequest)
        {
            CreateUserShiftRequest1 inValue = new CreateUserShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateUserShiftRequest = CreateUserShiftRequest;
            CreateUserShiftResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CreateUserShift(inValue);
            return retVal.CreateUserShiftResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateUserShiftResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CreateUserShiftAsync(CreateUserShiftRequest1 request)
        {
            return base.Channel.CreateUserShiftAsync(request);
        }

        public System.Threading.Tasks.Task<CreateUserShiftResponse1> CreateUserShiftAsync(AuthenticationHeader AuthenticationHeader, CreateUserShiftRequest CreateUserShiftRequest)
        {
            CreateUserShiftRequest1 inValue = new CreateUserShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateUserShiftRequest = CreateUserShiftRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CreateUserShiftAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreatePointOfSaleShiftResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CreatePointOfSaleShift(CreatePointOfSaleShiftRequest1 request)
        {
            return base.Channel.CreatePointOfSaleShift(request);
        }

        public CreatePointOfSaleShiftResponse CreatePointOfSaleShift(AuthenticationHeader AuthenticationHeader, CreatePointOfSaleShiftRequest CreatePointOfSaleShiftRequest)
        {
            CreatePointOfSaleShiftRequest1 inValue = new CreatePointOfSaleShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePointOfSaleShiftRequest = CreatePointOfSaleShiftRequest;
            CreatePointOfSaleShiftResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CreatePointOfSaleShift(inValue);
            return retVal.CreatePointOfSaleShiftResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreatePointOfSaleShiftResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CreatePointOfSaleShiftAsync(CreatePointOfSaleShiftRequest1 request)
        {
            return base.Channel.CreatePointOfSaleShiftAsync(request);
        }

        public System.Threading.Tasks.Task<CreatePointOfSaleShiftResponse1> CreatePointOfSaleShiftAsync(AuthenticationHeader AuthenticationHeader, CreatePointOfSaleShiftRequest CreatePointOfSaleShiftRequest)
        {
            CreatePointOfSaleShiftRequest1 inValue = new CreatePointOfSaleShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePointOfSaleShiftRequest = CreatePointOfSaleShiftRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CreatePointOfSaleShiftAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CloseShiftResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CloseShift(CloseShiftRequest1 request)
        {
            return base.Channel.CloseShift(request);
        }

        public CloseShiftResponse CloseShift(AuthenticationHeader AuthenticationHeader, CloseShiftRequest CloseShiftRequest)
        {
            CloseShiftRequest1 inValue = new CloseShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CloseShiftRequest = CloseShiftRequest;
            CloseShiftResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CloseShift(inValue);
            return retVal.CloseShiftResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CloseShiftResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CloseShiftAsync(CloseShiftRequest1 request)
        {
            return base.Channel.CloseShiftAsync(request);
        }

        public System.Threading.Tasks.Task<CloseShiftResponse1> CloseShiftAsync(AuthenticationHeader AuthenticationHeader, CloseShiftRequest CloseShiftRequest)
        {
            CloseShiftRequest1 inValue = new CloseShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CloseShiftRequest = CloseShiftRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CloseShiftAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PauseShiftResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.PauseShift(PauseShiftRequest1 request)
        {
            return base.Channel.PauseShift(request);
        }

        public PauseShiftResponse PauseShift(AuthenticationHeader AuthenticationHeader, PauseShiftRequest PauseShiftRequest)
        {
            PauseShiftRequest1 inValue = new PauseShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.PauseShiftRequest = PauseShiftRequest;
            PauseShiftResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).PauseShift(inValue);
            return retVal.PauseShiftResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PauseShiftResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.PauseShiftAsync(PauseShiftRequest1 request)
        {
            return base.Channel.PauseShiftAsync(request);
        }

        public System.Threading.Tasks.Task<PauseShiftResponse1> PauseShiftAsync(AuthenticationHeader AuthenticationHeader, PauseShiftRequest PauseShiftRequest)
        {
            PauseShiftRequest1 inValue = new PauseShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.PauseShiftRequest = PauseShiftRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).PauseShiftAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContinueShiftResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.ContinueShift(ContinueShiftRequest1 request)
        {
            return base.Channel.ContinueShift(request);
        }

        public ContinueShiftResponse ContinueShift(AuthenticationHeader AuthenticationHeader, ContinueShiftRequest ContinueShiftRequest)
        {
            ContinueShiftRequest1 inValue = new ContinueShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ContinueShiftRequest = ContinueShiftRequest;
            ContinueShiftResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).ContinueShift(inValue);
            return retVal.ContinueShiftResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContinueShiftResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.ContinueShiftAsync(ContinueShiftRequest1 request)
        {
            return base.Channel.ContinueShiftAsync(request);
        }

        public System.Threading.Tasks.Task<ContinueShiftResponse1> ContinueShiftAsync(AuthenticationHeader AuthenticationHeader, ContinueShiftRequest ContinueShiftRequest)
        {
            ContinueShiftRequest1 inValue = new ContinueShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ContinueShiftRequest = ContinueShiftRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).ContinueShiftAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateShiftResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.ValidateShift(ValidateShiftRequest1 request)
        {
            return base.Channel.ValidateShift(request);
        }

        public ValidateShiftResponse ValidateShift(AuthenticationHeader AuthenticationHeader, ValidateShiftRequest ValidateShiftRequest)
        {
            ValidateShiftRequest1 inValue = new ValidateShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ValidateShiftRequest = ValidateShiftRequest;
            ValidateShiftResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).ValidateShift(inValue);
            return retVal.ValidateShiftResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ValidateShiftResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.ValidateShiftAsync(ValidateShiftRequest1 request)
        {
            return base.Channel.ValidateShiftAsync(request);
        }

        public System.Threading.Tasks.Task<ValidateShiftResponse1> ValidateShiftAsync(AuthenticationHeader AuthenticationHeader, ValidateShiftRequest ValidateShiftRequest)
        {
            ValidateShiftRequest1 inValue = new ValidateShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ValidateShiftRequest = ValidateShiftRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).ValidateShiftAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShiftStatusResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftStatus(GetShiftStatusRequest1 request)
        {
            return base.Channel.GetShiftStatus(request);
        }

        public GetShiftStatusResponse GetShiftStatus(AuthenticationHeader AuthenticationHeader, GetShiftStatusRequest GetShiftStatusRequest)
        {
            GetShiftStatusRequest1 inValue = new GetShiftStatusRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftStatusRequest = GetShiftStatusRequest;
            GetShiftStatusResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftStatus(inValue);
            return retVal.GetShiftStatusResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetShiftStatusResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftStatusAsync(GetShiftStatusRequest1 request)
        {
            return base.Channel.GetShiftStatusAsync(request);
        }

        public System.Threading.Tasks.Task<GetShiftStatusResponse1> GetShiftStatusAsync(AuthenticationHeader AuthenticationHeader, GetShiftStatusRequest GetShiftStatusRequest)
        {
            GetShiftStatusRequest1 inValue = new GetShiftStatusRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftStatusRequest = GetShiftStatusRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftStatusAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReceiptResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveReceipt(SaveReceiptRequest1 request)
        {
            return base.Channel.SaveReceipt(request);
        }

        public SaveReceiptResponse SaveReceipt(AuthenticationHeader AuthenticationHeader, SaveReceiptRequest SaveReceiptRequest)
        {
            SaveReceiptRequest1 inValue = new SaveReceiptRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveReceiptRequest = SaveReceiptRequest;
            SaveReceiptResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveReceipt(inValue);
            return retVal.SaveReceiptResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReceiptResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveReceiptAsync(SaveReceiptRequest1 request)
        {
            return base.Channel.SaveReceiptAsync(request);
        }

        public System.Threading.Tasks.Task<SaveReceiptResponse1> SaveReceiptAsync(AuthenticationHeader AuthenticationHeader, SaveReceiptRequest SaveReceiptRequest)
        {
            SaveReceiptRequest1 inValue = new SaveReceiptRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveReceiptRequest = SaveReceiptRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveReceiptAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveDuplicateReceiptResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveDuplicateReceipt(SaveDuplicateReceiptRequest1 request)
        {
            return base.Channel.SaveDuplicateReceipt(request);
        }

        public SaveDuplicateReceiptResponse SaveDuplicateReceipt(AuthenticationHeader AuthenticationHeader, SaveDuplicateReceiptRequest SaveDuplicateReceiptRequest)
        {
            SaveDuplicateReceiptRequest1 inValue = new SaveDuplicateReceiptRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveDuplicateReceiptRequest = SaveDuplicateReceiptRequest;
            SaveDuplicateReceiptResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveDuplicateReceipt(inValue);
            return retVal.SaveDuplicateReceiptResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveDuplicateReceiptResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveDuplicateReceiptAsync(SaveDuplicateReceiptRequest1 request)
        {
            return base.Channel.SaveDuplicateReceiptAsync(request);
        }

        public System.Threading.Tasks.Task<SaveDuplicateReceiptResponse1> SaveDuplicateReceiptAsync(AuthenticationHeader AuthenticationHeader, SaveDuplicateReceiptRequest SaveDuplicateReceiptRequest)
        {
            SaveDuplicateReceiptRequest1 inValue = new SaveDuplicateReceiptRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveDuplicateReceiptRequest = SaveDuplicateReceiptRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveDuplicateReceiptAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReceiptResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetReceipt(GetReceiptRequest1 request)
        {
            return base.Channel.GetReceipt(request);
        }

        public GetReceiptResponse GetReceipt(AuthenticationHeader AuthenticationHeader, GetReceiptRequest GetReceiptRequest)
        {
            GetReceiptRequest1 inValue = new GetReceiptRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetReceiptRequest = GetReceiptRequest;
            GetReceiptResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetReceipt(inValue);
            return retVal.GetReceiptResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetReceiptResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetReceiptAsync(GetReceiptRequest1 request)
        {
            return base.Channel.GetReceiptAsync(request);
        }

        public System.Threading.Tasks.Task<GetReceiptResponse1> GetReceiptAsync(AuthenticationHeader AuthenticationHeader, GetReceiptRequest GetReceiptRequest)
        {
            GetReceiptRequest1 inValue = new GetReceiptRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetReceiptRequest = GetReceiptRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetReceiptAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReceiptsResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetReceipts(GetReceiptsRequest1 request)
        {
            return base.Channel.GetReceipts(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.Receipt[] GetReceipts(AuthenticationHeader AuthenticationHeader, GetReceiptsRequest GetReceiptsRequest)
        {
            GetReceiptsRequest1 inValue = new GetReceiptsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetReceiptsRequest = GetReceiptsRequest;
            GetReceiptsResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetReceipts(inValue);
            return retVal.GetReceiptsResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetReceiptsResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetReceiptsAsync(GetReceiptsRequest1 request)
        {
            return base.Channel.GetReceiptsAsync(request);
        }

        public System.Threading.Tasks.Task<GetReceiptsResponse> GetReceiptsAsync(AuthenticationHeader AuthenticationHeader, GetReceiptsRequest GetReceiptsRequest)
        {
            GetReceiptsRequest1 inValue = new GetReceiptsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetReceiptsRequest = GetReceiptsRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetReceiptsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveShiftTransactionResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveShiftTransaction(SaveShiftTransactionRequest1 request)
        {
            return base.Channel.SaveShiftTransaction(request);
        }

        public SaveShiftTransactionResponse SaveShiftTransaction(AuthenticationHeader AuthenticationHeader, SaveShiftTransactionRequest SaveShiftTransactionRequest)
        {
            SaveShiftTransactionRequest1 inValue = new SaveShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveShiftTransactionRequest = SaveShiftTransactionRequest;
            SaveShiftTransactionResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveShiftTransaction(inValue);
            return retVal.SaveShiftTransactionResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveShiftTransactionResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveShiftTransactionAsync(SaveShiftTransactionRequest1 request)
        {
            return base.Channel.SaveShiftTransactionAsync(request);
        }

        public System.Threading.Tasks.Task<SaveShiftTransactionResponse1> SaveShiftTransactionAsync(AuthenticationHeader AuthenticationHeader, SaveShiftTransactionRequest SaveShiftTransactionRequest)
        {
            SaveShiftTransactionRequest1 inValue = new SaveShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveShiftTransactionRequest = SaveShiftTransactionRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveShiftTransactionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShiftTransactionResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftTransaction(GetShiftTransactionRequest1 request)
        {
            return base.Channel.GetShiftTransaction(request);
        }

        public GetShiftTransactionResponse GetShiftTransaction(AuthenticationHeader AuthenticationHeader, GetShiftTransactionRequest GetShiftTransactionRequest)
        {
            GetShiftTransactionRequest1 inValue = new GetShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftTransactionRequest = GetShiftTransactionRequest;
            GetShiftTransactionResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftTransaction(inValue);
            return retVal.GetShiftTransactionResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetShiftTransactionResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftTransactionAsync(GetShiftTransactionRequest1 request)
        {
            return base.Channel.GetShiftTransactionAsync(request);
        }

        public System.Threading.Tasks.Task<GetShiftTransactionResponse1> GetShiftTransactionAsync(AuthenticationHeader AuthenticationHeader, GetShiftTransactionRequest GetShiftTransactionRequest)
        {
            GetShiftTransactionRequest1 inValue = new GetShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftTransactionRequest = GetShiftTransactionRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftTransactionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShiftItemsPagingResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftItemsPaging(GetShiftItemsPagingRequest1 request)
        {
            return base.Channel.GetShiftItemsPaging(request);
        }

        public GetShiftItemsPagingResponse GetShiftItemsPaging(AuthenticationHeader AuthenticationHeader, GetShiftItemsPagingRequest GetShiftItemsPagingRequest)
        {
            GetShiftItemsPagingRequest1 inValue = new GetShiftItemsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftItemsPagingRequest = GetShiftItemsPagingRequest;
            GetShiftItemsPagingResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftItemsPaging(inValue);
            return retVal.GetShiftItemsPagingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetShiftItemsPagingResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftItemsPagingAsync(GetShiftItemsPagingRequest1 request)
        {
            return base.Channel.GetShiftItemsPagingAsync(request);
        }

        public System.Threading.Tasks.Task<GetShiftItemsPagingResponse1> GetShiftItemsPagingAsync(AuthenticationHeader AuthenticationHeader, GetShiftItemsPagingRequest GetShiftItemsPagingRequest)
        {
            GetShiftItemsPagingRequest1 inValue = new GetShiftItemsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftItemsPagingRequest = GetShiftItemsPagingRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftItemsPagingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShiftResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShift(GetShiftRequest1 request)
        {
            return base.Channel.GetShift(request);
        }

        public GetShiftResponse GetShift(AuthenticationHeader AuthenticationHeader, GetShiftRequest GetShiftRequest)
        {
            GetShiftRequest1 inValue = new GetShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftRequest = GetShiftRequest;
            GetShiftResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShift(inValue);
            return retVal.GetShiftResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetShiftResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftAsync(GetShiftRequest1 request)
        {
            return base.Channel.GetShiftAsync(request);
        }

        public System.Threading.Tasks.Task<GetShiftResponse1> GetShiftAsync(AuthenticationHeader AuthenticationHeader, GetShiftRequest GetShiftRequest)
        {
            GetShiftRequest1 inValue = new GetShiftRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftRequest = GetShiftRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShiftsResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShifts(GetShiftsRequest1 request)
        {
            return base.Channel.GetShifts(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.Shift[] GetShifts(AuthenticationHeader AuthenticationHeader, GetShiftsRequest GetShiftsRequest)
        {
            GetShiftsRequest1 inValue = new GetShiftsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftsRequest = GetShiftsRequest;
            GetShiftsResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShifts(inValue);
            return retVal.GetShiftsResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetShiftsResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftsAsync(GetShiftsRequest1 request)
        {
            return base.Channel.GetShiftsAsync(request);
        }

        public System.Threading.Tasks.Task<GetShiftsResponse> GetShiftsAsync(AuthenticationHeader AuthenticationHeader, GetShiftsRequest GetShiftsRequest)
        {
            GetShiftsRequest1 inValue = new GetShiftsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftsRequest = GetShiftsRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShiftHeaderResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftHeader(GetShiftHeaderRequest1 request)
        {
            return base.Channel.GetShiftHeader(request);
        }

        public GetShiftHeaderResponse GetShiftHeader(AuthenticationHeader AuthenticationHeader, GetShiftHeaderRequest GetShiftHeaderRequest)
        {
            GetShiftHeaderRequest1 inValue = new GetShiftHeaderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftHeaderRequest = GetShiftHeaderRequest;
            GetShiftHeaderResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftHeader(inValue);
            return retVal.GetShiftHeaderResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetShiftHeaderResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftHeaderAsync(GetShiftHeaderRequest1 request)
        {
            return base.Channel.GetShiftHeaderAsync(request);
        }

        public System.Threading.Tasks.Task<GetShiftHeaderResponse1> GetShiftHeaderAsync(AuthenticationHeader AuthenticationHeader, GetShiftHeaderRequest GetShiftHeaderRequest)
        {
            GetShiftHeaderRequest1 inValue = new GetShiftHeaderRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftHeaderRequest = GetShiftHeaderRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftHeaderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShiftHeadersResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftHeaders(GetShiftHeadersRequest1 request)
        {
            return base.Channel.GetShiftHeaders(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.ShiftHeader[] GetShiftHeaders(AuthenticationHeader AuthenticationHeader, GetShiftHeadersRequest GetShiftHeadersRequest)
        {
            GetShiftHeadersRequest1 inValue = new GetShiftHeadersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftHeadersRequest = GetShiftHeadersRequest;
            GetShiftHeadersResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftHeaders(inValue);
            return retVal.GetShiftHeadersResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetShiftHeadersResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftHeadersAsync(GetShiftHeadersRequest1 request)
        {
            return base.Channel.GetShiftHeadersAsync(request);
        }

        public System.Threading.Tasks.Task<GetShiftHeadersResponse> GetShiftHeadersAsync(AuthenticationHeader AuthenticationHeader, GetShiftHeadersRequest GetShiftHeadersRequest)
        {
            GetShiftHeadersRequest1 inValue = new GetShiftHeadersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftHeadersRequest = GetShiftHeadersRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftHeadersAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShiftTransactionsPagingResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftTransactionsPaging(GetShiftTransactionsPagingRequest1 request)
        {
            return base.Channel.GetShiftTransactionsPaging(request);
        }

        public GetShiftTransactionsPagingResponse GetShiftTransactionsPaging(AuthenticationHeader AuthenticationHeader, GetShiftTransactionsPagingRequest GetShiftTransactionsPagingRequest)
        {
            GetShiftTransactionsPagingRequest1 inValue = new GetShiftTransactionsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftTransactionsPagingRequest = GetShiftTransactionsPagingRequest;
            GetShiftTransactionsPagingResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftTransactionsPaging(inValue);
            return retVal.GetShiftTransactionsPagingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetShiftTransactionsPagingResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetShiftTransactionsPagingAsync(GetShiftTransactionsPagingRequest1 request)
        {
            return base.Channel.GetShiftTransactionsPagingAsync(request);
        }

        public System.Threading.Tasks.Task<GetShiftTransactionsPagingResponse1> GetShiftTransactionsPagingAsync(AuthenticationHeader AuthenticationHeader, GetShiftTransactionsPagingRequest GetShiftTransactionsPagingRequest)
        {
            GetShiftTransactionsPagingRequest1 inValue = new GetShiftTransactionsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetShiftTransactionsPagingRequest = GetShiftTransactionsPagingRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetShiftTransactionsPagingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDenominationsResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetDenominations(GetDenominationsRequest1 request)
        {
            return base.Channel.GetDenominations(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.Denomination[] GetDenominations(AuthenticationHeader AuthenticationHeader, GetDenominationsRequest GetDenominationsRequest)
        {
            GetDenominationsRequest1 inValue = new GetDenominationsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDenominationsRequest = GetDenominationsRequest;
            GetDenominationsResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetDenominations(inValue);
            return retVal.GetDenominationsResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDenominationsResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetDenominationsAsync(GetDenominationsRequest1 request)
        {
            return base.Channel.GetDenominationsAsync(request);
        }

        public System.Threading.Tasks.Task<GetDenominationsResponse> GetDenominationsAsync(AuthenticationHeader AuthenticationHeader, GetDenominationsRequest GetDenominationsRequest)
        {
            GetDenominationsRequest1 inValue = new GetDenominationsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDenominationsRequest = GetDenominationsRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetDenominationsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveMoneyLevelResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveMoneyLevel(SaveMoneyLevelRequest1 request)
        {
            return base.Channel.SaveMoneyLevel(request);
        }

        public SaveMoneyLevelResponse SaveMoneyLevel(AuthenticationHeader AuthenticationHeader, SaveMoneyLevelRequest SaveMoneyLevelRequest)
        {
            SaveMoneyLevelRequest1 inValue = new SaveMoneyLevelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveMoneyLevelRequest = SaveMoneyLevelRequest;
            SaveMoneyLevelResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveMoneyLevel(inValue);
            return retVal.SaveMoneyLevelResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveMoneyLevelResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveMoneyLevelAsync(SaveMoneyLevelRequest1 request)
        {
            return base.Channel.SaveMoneyLevelAsync(request);
        }

        public System.Threading.Tasks.Task<SaveMoneyLevelResponse1> SaveMoneyLevelAsync(AuthenticationHeader AuthenticationHeader, SaveMoneyLevelRequest SaveMoneyLevelRequest)
        {
            SaveMoneyLevelRequest1 inValue = new SaveMoneyLevelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveMoneyLevelRequest = SaveMoneyLevelRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveMoneyLevelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMoneyLevelResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMoneyLevel(GetMoneyLevelRequest1 request)
        {
            return base.Channel.GetMoneyLevel(request);
        }

        public GetMoneyLevelResponse GetMoneyLevel(AuthenticationHeader AuthenticationHeader, GetMoneyLevelRequest GetMoneyLevelRequest)
        {
            GetMoneyLevelRequest1 inValue = new GetMoneyLevelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMoneyLevelRequest = GetMoneyLevelRequest;
            GetMoneyLevelResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMoneyLevel(inValue);
            return retVal.GetMoneyLevelResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetMoneyLevelResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMoneyLevelAsync(GetMoneyLevelRequest1 request)
        {
            return base.Channel.GetMoneyLevelAsync(request);
        }

        public System.Threading.Tasks.Task<GetMoneyLevelResponse1> GetMoneyLevelAsync(AuthenticationHeader AuthenticationHeader, GetMoneyLevelRequest GetMoneyLevelRequest)
        {
            GetMoneyLevelRequest1 inValue = new GetMoneyLevelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMoneyLevelRequest = GetMoneyLevelRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMoneyLevelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMoneyLevelsPagingResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMoneyLevelsPaging(GetMoneyLevelsPagingRequest1 request)
        {
            return base.Channel.GetMoneyLevelsPaging(request);
        }

        public GetMoneyLevelsPagingResponse GetMoneyLevelsPaging(AuthenticationHeader AuthenticationHeader, GetMoneyLevelsPagingRequest GetMoneyLevelsPagingRequest)
        {
            GetMoneyLevelsPagingRequest1 inValue = new GetMoneyLevelsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMoneyLevelsPagingRequest = GetMoneyLevelsPagingRequest;
            GetMoneyLevelsPagingResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMoneyLevelsPaging(inValue);
            return retVal.GetMoneyLevelsPagingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetMoneyLevelsPagingResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMoneyLevelsPagingAsync(GetMoneyLevelsPagingRequest1 request)
        {
            return base.Channel.GetMoneyLevelsPagingAsync(request);
        }

        public System.Threading.Tasks.Task<GetMoneyLevelsPagingResponse1> GetMoneyLevelsPagingAsync(AuthenticationHeader AuthenticationHeader, GetMoneyLevelsPagingRequest GetMoneyLevelsPagingRequest)
        {
            GetMoneyLevelsPagingRequest1 inValue = new GetMoneyLevelsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMoneyLevelsPagingRequest = GetMoneyLevelsPagingRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMoneyLevelsPagingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLastMoneyLevelResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetLastMoneyLevel(GetLastMoneyLevelRequest1 request)
        {
            return base.Channel.GetLastMoneyLevel(request);
        }

        public GetLastMoneyLevelResponse GetLastMoneyLevel(AuthenticationHeader AuthenticationHeader, GetLastMoneyLevelRequest GetLastMoneyLevelRequest)
        {
            GetLastMoneyLevelRequest1 inValue = new GetLastMoneyLevelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetLastMoneyLevelRequest = GetLastMoneyLevelRequest;
            GetLastMoneyLevelResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetLastMoneyLevel(inValue);
            return retVal.GetLastMoneyLevelResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLastMoneyLevelResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetLastMoneyLevelAsync(GetLastMoneyLevelRequest1 request)
        {
            return base.Channel.GetLastMoneyLevelAsync(request);
        }

        public System.Threading.Tasks.Task<GetLastMoneyLevelResponse1> GetLastMoneyLevelAsync(AuthenticationHeader AuthenticationHeader, GetLastMoneyLevelRequest GetLastMoneyLevelRequest)
        {
            GetLastMoneyLevelRequest1 inValue = new GetLastMoneyLevelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetLastMoneyLevelRequest = GetLastMoneyLevelRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetLastMoneyLevelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveMoneyMovementResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveMoneyMovement(SaveMoneyMovementRequest1 request)
        {
            return base.Channel.SaveMoneyMovement(request);
        }

        public SaveMoneyMovementResponse SaveMoneyMovement(AuthenticationHeader AuthenticationHeader, SaveMoneyMovementRequest SaveMoneyMovementRequest)
        {
            SaveMoneyMovementRequest1 inValue = new SaveMoneyMovementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveMoneyMovementRequest = SaveMoneyMovementRequest;
            SaveMoneyMovementResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveMoneyMovement(inValue);
            return retVal.SaveMoneyMovementResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveMoneyMovementResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveMoneyMovementAsync(SaveMoneyMovementRequest1 request)
        {
            return base.Channel.SaveMoneyMovementAsync(request);
        }

        public System.Threading.Tasks.Task<SaveMoneyMovementResponse1> SaveMoneyMovementAsync(AuthenticationHeader AuthenticationHeader, SaveMoneyMovementRequest SaveMoneyMovementRequest)
        {
            SaveMoneyMovementRequest1 inValue = new SaveMoneyMovementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveMoneyMovementRequest = SaveMoneyMovementRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveMoneyMovementAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMoneyMovementResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMoneyMovement(GetMoneyMovementRequest1 request)
        {
            return base.Channel.GetMoneyMovement(request);
        }

        public GetMoneyMovementResponse GetMoneyMovement(AuthenticationHeader AuthenticationHeader, GetMoneyMovementRequest GetMoneyMovementRequest)
        {
            GetMoneyMovementRequest1 inValue = new GetMoneyMovementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMoneyMovementRequest = GetMoneyMovementRequest;
            GetMoneyMovementResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMoneyMovement(inValue);
            return retVal.GetMoneyMovementResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetMoneyMovementResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMoneyMovementAsync(GetMoneyMovementRequest1 request)
        {
            return base.Channel.GetMoneyMovementAsync(request);
        }

        public System.Threading.Tasks.Task<GetMoneyMovementResponse1> GetMoneyMovementAsync(AuthenticationHeader AuthenticationHeader, GetMoneyMovementRequest GetMoneyMovementRequest)
        {
            GetMoneyMovementRequest1 inValue = new GetMoneyMovementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMoneyMovementRequest = GetMoneyMovementRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMoneyMovementAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMoneyMovementsPagingResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMoneyMovementsPaging(GetMoneyMovementsPagingRequest1 request)
        {
            return base.Channel.GetMoneyMovementsPaging(request);
        }

        public GetMoneyMovementsPagingResponse GetMoneyMovementsPaging(AuthenticationHeader AuthenticationHeader, GetMoneyMovementsPagingRequest GetMoneyMovementsPagingRequest)
        {
            GetMoneyMovementsPagingRequest1 inValue = new GetMoneyMovementsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMoneyMovementsPagingRequest = GetMoneyMovementsPagingRequest;
            GetMoneyMovementsPagingResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMoneyMovementsPaging(inValue);
            return retVal.GetMoneyMovementsPagingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetMoneyMovementsPagingResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMoneyMovementsPagingAsync(GetMoneyMovementsPagingRequest1 request)
        {
            return base.Channel.GetMoneyMovementsPagingAsync(request);
        }

        public System.Threading.Tasks.Task<GetMoneyMovementsPagingResponse1> GetMoneyMovementsPagingAsync(AuthenticationHeader AuthenticationHeader, GetMoneyMovementsPagingRequest GetMoneyMovementsPagingRequest)
        {
            GetMoneyMovementsPagingRequest1 inValue = new GetMoneyMovementsPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMoneyMovementsPagingRequest = GetMoneyMovementsPagingRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMoneyMovementsPagingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveMoneyLevelAndMovementResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveMoneyLevelAndMovement(SaveMoneyLevelAndMovementRequest1 request)
        {
            return base.Channel.SaveMoneyLevelAndMovement(request);
        }

        public SaveMoneyLevelAndMovementResponse SaveMoneyLevelAndMovement(AuthenticationHeader AuthenticationHeader, SaveMoneyLevelAndMovementRequest SaveMoneyLevelAndMovementRequest)
        {
            SaveMoneyLevelAndMovementRequest1 inValue = new SaveMoneyLevelAndMovementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveMoneyLevelAndMovementRequest = SaveMoneyLevelAndMovementRequest;
            SaveMoneyLevelAndMovementResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveMoneyLevelAndMovement(inValue);
            return retVal.SaveMoneyLevelAndMovementResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveMoneyLevelAndMovementResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveMoneyLevelAndMovementAsync(SaveMoneyLevelAndMovementRequest1 request)
        {
            return base.Channel.SaveMoneyLevelAndMovementAsync(request);
        }

        public System.Threading.Tasks.Task<SaveMoneyLevelAndMovementResponse1> SaveMoneyLevelAndMovementAsync(AuthenticationHeader AuthenticationHeader, SaveMoneyLevelAndMovementRequest SaveMoneyLevelAndMovementRequest)
        {
            SaveMoneyLevelAndMovementRequest1 inValue = new SaveMoneyLevelAndMovementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveMoneyLevelAndMovementRequest = SaveMoneyLevelAndMovementRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveMoneyLevelAndMovementAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCreditNotesResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetCreditNotes(GetCreditNotesRequest1 request)
        {
            return base.Channel.GetCreditNotes(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.CreditNote[] GetCreditNotes(AuthenticationHeader AuthenticationHeader, GetCreditNotesRequest GetCreditNotesRequest)
        {
            GetCreditNotesRequest1 inValue = new GetCreditNotesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCreditNotesRequest = GetCreditNotesRequest;
            GetCreditNotesResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetCreditNotes(inValue);
            return retVal.GetCreditNotesResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCreditNotesResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetCreditNotesAsync(GetCreditNotesRequest1 request)
        {
            return base.Channel.GetCreditNotesAsync(request);
        }

        public System.Threading.Tasks.Task<GetCreditNotesResponse> GetCreditNotesAsync(AuthenticationHeader AuthenticationHeader, GetCreditNotesRequest GetCreditNotesRequest)
        {
            GetCreditNotesRequest1 inValue = new GetCreditNotesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCreditNotesRequest = GetCreditNotesRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetCreditNotesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCreditNotesPagingResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetCreditNotesPaging(GetCreditNotesPagingRequest1 request)
        {
            return base.Channel.GetCreditNotesPaging(request);
        }

        public GetCreditNotesPagingResponse GetCreditNotesPaging(AuthenticationHeader AuthenticationHeader, GetCreditNotesPagingRequest GetCreditNotesPagingRequest)
        {
            GetCreditNotesPagingRequest1 inValue = new GetCreditNotesPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCreditNotesPagingRequest = GetCreditNotesPagingRequest;
            GetCreditNotesPagingResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetCreditNotesPaging(inValue);
            return retVal.GetCreditNotesPagingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCreditNotesPagingResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetCreditNotesPagingAsync(GetCreditNotesPagingRequest1 request)
        {
            return base.Channel.GetCreditNotesPagingAsync(request);
        }

        public System.Threading.Tasks.Task<GetCreditNotesPagingResponse1> GetCreditNotesPagingAsync(AuthenticationHeader AuthenticationHeader, GetCreditNotesPagingRequest GetCreditNotesPagingRequest)
        {
            GetCreditNotesPagingRequest1 inValue = new GetCreditNotesPagingRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCreditNotesPagingRequest = GetCreditNotesPagingRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetCreditNotesPagingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLastOfflineTransactionNumberResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetLastOfflineTransactionNumber(GetLastOfflineTransactionNumberRequest1 request)
        {
            return base.Channel.GetLastOfflineTransactionNumber(request);
        }

        public GetLastOfflineTransactionNumberResponse GetLastOfflineTransactionNumber(AuthenticationHeader AuthenticationHeader, GetLastOfflineTransactionNumberRequest GetLastOfflineTransactionNumberRequest)
        {
            GetLastOfflineTransactionNumberRequest1 inValue = new GetLastOfflineTransactionNumberRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetLastOfflineTransactionNumberRequest = GetLastOfflineTransactionNumberRequest;
            GetLastOfflineTransactionNumberResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetLastOfflineTransactionNumber(inValue);
            return retVal.GetLastOfflineTransactionNumberResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLastOfflineTransactionNumberResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetLastOfflineTransactionNumberAsync(GetLastOfflineTransactionNumberRequest1 request)
        {
            return base.Channel.GetLastOfflineTransactionNumberAsync(request);
        }

        public System.Threading.Tasks.Task<GetLastOfflineTransactionNumberResponse1> GetLastOfflineTransactionNumberAsync(AuthenticationHeader AuthenticationHeader, GetLastOfflineTransactionNumberRequest GetLastOfflineTransactionNumberRequest)
        {
            GetLastOfflineTransactionNumberRequest1 inValue = new GetLastOfflineTransactionNumberRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetLastOfflineTransactionNumberRequest = GetLastOfflineTransactionNumberRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetLastOfflineTransactionNumberAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIdentificationReplacementResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetIdentificationReplacement(GetIdentificationReplacementRequest1 request)
        {
            return base.Channel.GetIdentificationReplacement(request);
        }

        public GetIdentificationReplacementResponse GetIdentificationReplacement(AuthenticationHeader AuthenticationHeader, GetIdentificationReplacementRequest GetIdentificationReplacementRequest)
        {
            GetIdentificationReplacementRequest1 inValue = new GetIdentificationReplacementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationReplacementRequest = GetIdentificationReplacementRequest;
            GetIdentificationReplacementResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetIdentificationReplacement(inValue);
            return retVal.GetIdentificationReplacementResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIdentificationReplacementResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetIdentificationReplacementAsync(GetIdentificationReplacementRequest1 request)
        {
            return base.Channel.GetIdentificationReplacementAsync(request);
        }

        public System.Threading.Tasks.Task<GetIdentificationReplacementResponse1> GetIdentificationReplacementAsync(AuthenticationHeader AuthenticationHeader, GetIdentificationReplacementRequest GetIdentificationReplacementRequest)
        {
            GetIdentificationReplacementRequest1 inValue = new GetIdentificationReplacementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationReplacementRequest = GetIdentificationReplacementRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetIdentificationReplacementAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveIdentificationReplacementResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveIdentificationReplacement(SaveIdentificationReplacementRequest1 request)
        {
            return base.Channel.SaveIdentificationReplacement(request);
        }

        public SaveIdentificationReplacementResponse SaveIdentificationReplacement(AuthenticationHeader AuthenticationHeader, SaveIdentificationReplacementRequest SaveIdentificationReplacementRequest)
        {
            SaveIdentificationReplacementRequest1 inValue = new SaveIdentificationReplacementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveIdentificationReplacementRequest = SaveIdentificationReplacementRequest;
            SaveIdentificationReplacementResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveIdentificationReplacement(inValue);
            return retVal.SaveIdentificationReplacementResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveIdentificationReplacementResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SaveIdentificationReplacementAsync(SaveIdentificationReplacementRequest1 request)
        {
            return base.Channel.SaveIdentificationReplacementAsync(request);
        }

        public System.Threading.Tasks.Task<SaveIdentificationReplacementResponse1> SaveIdentificationReplacementAsync(AuthenticationHeader AuthenticationHeader, SaveIdentificationReplacementRequest SaveIdentificationReplacementRequest)
        {
            SaveIdentificationReplacementRequest1 inValue = new SaveIdentificationReplacementRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveIdentificationReplacementRequest = SaveIdentificationReplacementRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SaveIdentificationReplacementAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIdentificationReplacementsResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetIdentificationReplacements(GetIdentificationReplacementsRequest1 request)
        {
            return base.Channel.GetIdentificationReplacements(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.IdentificationReplacement[] GetIdentificationReplacements(AuthenticationHeader AuthenticationHeader, GetIdentificationReplacementsRequest GetIdentificationReplacementsRequest)
        {
            GetIdentificationReplacementsRequest1 inValue = new GetIdentificationReplacementsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationReplacementsRequest = GetIdentificationReplacementsRequest;
            GetIdentificationReplacementsResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetIdentificationReplacements(inValue);
            return retVal.GetIdentificationReplacementsResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIdentificationReplacementsResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetIdentificationReplacementsAsync(GetIdentificationReplacementsRequest1 request)
        {
            return base.Channel.GetIdentificationReplacementsAsync(request);
        }

        public System.Threading.Tasks.Task<GetIdentificationReplacementsResponse> GetIdentificationReplacementsAsync(AuthenticationHeader AuthenticationHeader, GetIdentificationReplacementsRequest GetIdentificationReplacementsRequest)
        {
            GetIdentificationReplacementsRequest1 inValue = new GetIdentificationReplacementsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationReplacementsRequest = GetIdentificationReplacementsRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetIdentificationReplacementsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ChangeAccountingDateResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.ChangeAccountingDate(ChangeAccountingDateRequest1 request)
        {
            return base.Channel.ChangeAccountingDate(request);
        }

        public ChangeAccountingDateResponse ChangeAccountingDate(AuthenticationHeader AuthenticationHeader, ChangeAccountingDateRequest ChangeAccountingDateRequest)
        {
            ChangeAccountingDateRequest1 inValue = new ChangeAccountingDateRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ChangeAccountingDateRequest = ChangeAccountingDateRequest;
            ChangeAccountingDateResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).ChangeAccountingDate(inValue);
            return retVal.ChangeAccountingDateResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ChangeAccountingDateResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.ChangeAccountingDateAsync(ChangeAccountingDateRequest1 request)
        {
            return base.Channel.ChangeAccountingDateAsync(request);
        }

        public System.Threading.Tasks.Task<ChangeAccountingDateResponse1> ChangeAccountingDateAsync(AuthenticationHeader AuthenticationHeader, ChangeAccountingDateRequest ChangeAccountingDateRequest)
        {
            ChangeAccountingDateRequest1 inValue = new ChangeAccountingDateRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ChangeAccountingDateRequest = ChangeAccountingDateRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).ChangeAccountingDateAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateDayClosureResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CreateDayClosure(CreateDayClosureRequest1 request)
        {
            return base.Channel.CreateDayClosure(request);
        }

        public CreateDayClosureResponse CreateDayClosure(AuthenticationHeader AuthenticationHeader, CreateDayClosureRequest CreateDayClosureRequest)
        {
            CreateDayClosureRequest1 inValue = new CreateDayClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateDayClosureRequest = CreateDayClosureRequest;
            CreateDayClosureResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CreateDayClosure(inValue);
            return retVal.CreateDayClosureResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateDayClosureResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CreateDayClosureAsync(CreateDayClosureRequest1 request)
        {
            return base.Channel.CreateDayClosureAsync(request);
        }

        public System.Threading.Tasks.Task<CreateDayClosureResponse1> CreateDayClosureAsync(AuthenticationHeader AuthenticationHeader, CreateDayClosureRequest CreateDayClosureRequest)
        {
            CreateDayClosureRequest1 inValue = new CreateDayClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateDayClosureRequest = CreateDayClosureRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CreateDayClosureAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDayClosureResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetDayClosure(GetDayClosureRequest1 request)
        {
            return base.Channel.GetDayClosure(request);
        }

        public GetDayClosureResponse GetDayClosure(AuthenticationHeader AuthenticationHeader, GetDayClosureRequest GetDayClosureRequest)
        {
            GetDayClosureRequest1 inValue = new GetDayClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDayClosureRequest = GetDayClosureRequest;
            GetDayClosureResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetDayClosure(inValue);
            return retVal.GetDayClosureResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDayClosureResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetDayClosureAsync(GetDayClosureRequest1 request)
        {
            return base.Channel.GetDayClosureAsync(request);
        }

        public System.Threading.Tasks.Task<GetDayClosureResponse1> GetDayClosureAsync(AuthenticationHeader AuthenticationHeader, GetDayClosureRequest GetDayClosureRequest)
        {
            GetDayClosureRequest1 inValue = new GetDayClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetDayClosureRequest = GetDayClosureRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetDayClosureAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchDayClosureResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SearchDayClosure(SearchDayClosureRequest1 request)
        {
            return base.Channel.SearchDayClosure(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.Closure[] SearchDayClosure(AuthenticationHeader AuthenticationHeader, SearchDayClosureRequest SearchDayClosureRequest)
        {
            SearchDayClosureRequest1 inValue = new SearchDayClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchDayClosureRequest = SearchDayClosureRequest;
            SearchDayClosureResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SearchDayClosure(inValue);
            return retVal.SearchDayClosureResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchDayClosureResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SearchDayClosureAsync(SearchDayClosureRequest1 request)
        {
            return base.Channel.SearchDayClosureAsync(request);
        }

        public System.Threading.Tasks.Task<SearchDayClosureResponse> SearchDayClosureAsync(AuthenticationHeader AuthenticationHeader, SearchDayClosureRequest SearchDayClosureRequest)
        {
            SearchDayClosureRequest1 inValue = new SearchDayClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchDayClosureRequest = SearchDayClosureRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SearchDayClosureAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMonthClosureResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMonthClosure(GetMonthClosureRequest1 request)
        {
            return base.Channel.GetMonthClosure(request);
        }

        public GetMonthClosureResponse GetMonthClosure(AuthenticationHeader AuthenticationHeader, GetMonthClosureRequest GetMonthClosureRequest)
        {
            GetMonthClosureRequest1 inValue = new GetMonthClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMonthClosureRequest = GetMonthClosureRequest;
            GetMonthClosureResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMonthClosure(inValue);
            return retVal.GetMonthClosureResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetMonthClosureResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetMonthClosureAsync(GetMonthClosureRequest1 request)
        {
            return base.Channel.GetMonthClosureAsync(request);
        }

        public System.Threading.Tasks.Task<GetMonthClosureResponse1> GetMonthClosureAsync(AuthenticationHeader AuthenticationHeader, GetMonthClosureRequest GetMonthClosureRequest)
        {
            GetMonthClosureRequest1 inValue = new GetMonthClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetMonthClosureRequest = GetMonthClosureRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetMonthClosureAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchMonthClosureResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SearchMonthClosure(SearchMonthClosureRequest1 request)
        {
            return base.Channel.SearchMonthClosure(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.Closure[] SearchMonthClosure(AuthenticationHeader AuthenticationHeader, SearchMonthClosureRequest SearchMonthClosureRequest)
        {
            SearchMonthClosureRequest1 inValue = new SearchMonthClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchMonthClosureRequest = SearchMonthClosureRequest;
            SearchMonthClosureResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SearchMonthClosure(inValue);
            return retVal.SearchMonthClosureResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchMonthClosureResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SearchMonthClosureAsync(SearchMonthClosureRequest1 request)
        {
            return base.Channel.SearchMonthClosureAsync(request);
        }

        public System.Threading.Tasks.Task<SearchMonthClosureResponse> SearchMonthClosureAsync(AuthenticationHeader AuthenticationHeader, SearchMonthClosureRequest SearchMonthClosureRequest)
        {
            SearchMonthClosureRequest1 inValue = new SearchMonthClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchMonthClosureRequest = SearchMonthClosureRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SearchMonthClosureAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetYearClosureResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetYearClosure(GetYearClosureRequest1 request)
        {
            return base.Channel.GetYearClosure(request);
        }

        public GetYearClosureResponse GetYearClosure(AuthenticationHeader AuthenticationHeader, GetYearClosureRequest GetYearClosureRequest)
        {
            GetYearClosureRequest1 inValue = new GetYearClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetYearClosureRequest = GetYearClosureRequest;
            GetYearClosureResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetYearClosure(inValue);
            return retVal.GetYearClosureResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetYearClosureResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetYearClosureAsync(GetYearClosureRequest1 request)
        {
            return base.Channel.GetYearClosureAsync(request);
        }

        public System.Threading.Tasks.Task<GetYearClosureResponse1> GetYearClosureAsync(AuthenticationHeader AuthenticationHeader, GetYearClosureRequest GetYearClosureRequest)
        {
            GetYearClosureRequest1 inValue = new GetYearClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetYearClosureRequest = GetYearClosureRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetYearClosureAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchYearClosureResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SearchYearClosure(SearchYearClosureRequest1 request)
        {
            return base.Channel.SearchYearClosure(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.Closure[] SearchYearClosure(AuthenticationHeader AuthenticationHeader, SearchYearClosureRequest SearchYearClosureRequest)
        {
            SearchYearClosureRequest1 inValue = new SearchYearClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchYearClosureRequest = SearchYearClosureRequest;
            SearchYearClosureResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SearchYearClosure(inValue);
            return retVal.SearchYearClosureResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchYearClosureResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.SearchYearClosureAsync(SearchYearClosureRequest1 request)
        {
            return base.Channel.SearchYearClosureAsync(request);
        }

        public System.Threading.Tasks.Task<SearchYearClosureResponse> SearchYearClosureAsync(AuthenticationHeader AuthenticationHeader, SearchYearClosureRequest SearchYearClosureRequest)
        {
            SearchYearClosureRequest1 inValue = new SearchYearClosureRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SearchYearClosureRequest = SearchYearClosureRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).SearchYearClosureAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNextPossibleClosureRangeResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetNextPossibleClosureRange(GetNextPossibleClosureRangeRequest1 request)
        {
            return base.Channel.GetNextPossibleClosureRange(request);
        }

        public GetNextPossibleClosureRangeResponse GetNextPossibleClosureRange(AuthenticationHeader AuthenticationHeader, GetNextPossibleClosureRangeRequest GetNextPossibleClosureRangeRequest)
        {
            GetNextPossibleClosureRangeRequest1 inValue = new GetNextPossibleClosureRangeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetNextPossibleClosureRangeRequest = GetNextPossibleClosureRangeRequest;
            GetNextPossibleClosureRangeResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetNextPossibleClosureRange(inValue);
            return retVal.GetNextPossibleClosureRangeResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNextPossibleClosureRangeResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetNextPossibleClosureRangeAsync(GetNextPossibleClosureRangeRequest1 request)
        {
            return base.Channel.GetNextPossibleClosureRangeAsync(request);
        }

        public System.Threading.Tasks.Task<GetNextPossibleClosureRangeResponse1> GetNextPossibleClosureRangeAsync(AuthenticationHeader AuthenticationHeader, GetNextPossibleClosureRangeRequest GetNextPossibleClosureRangeRequest)
        {
            GetNextPossibleClosureRangeRequest1 inValue = new GetNextPossibleClosureRangeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetNextPossibleClosureRangeRequest = GetNextPossibleClosureRangeRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetNextPossibleClosureRangeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FixMissingPaymentItemsForSaleschannelResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.FixMissingPaymentItemsForSaleschannel(FixMissingPaymentItemsForSaleschannelRequest1 request)
        {
            return base.Channel.FixMissingPaymentItemsForSaleschannel(request);
        }

        public string[] FixMissingPaymentItemsForSaleschannel(AuthenticationHeader AuthenticationHeader, FixMissingPaymentItemsForSaleschannelRequest FixMissingPaymentItemsForSaleschannelRequest)
        {
            FixMissingPaymentItemsForSaleschannelRequest1 inValue = new FixMissingPaymentItemsForSaleschannelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.FixMissingPaymentItemsForSaleschannelRequest = FixMissingPaymentItemsForSaleschannelRequest;
            FixMissingPaymentItemsForSaleschannelResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).FixMissingPaymentItemsForSaleschannel(inValue);
            return retVal.FixMissingPaymentItemsForSaleschannelResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FixMissingPaymentItemsForSaleschannelResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.FixMissingPaymentItemsForSaleschannelAsync(FixMissingPaymentItemsForSaleschannelRequest1 request)
        {
            return base.Channel.FixMissingPaymentItemsForSaleschannelAsync(request);
        }

        public System.Threading.Tasks.Task<FixMissingPaymentItemsForSaleschannelResponse> FixMissingPaymentItemsForSaleschannelAsync(AuthenticationHeader AuthenticationHeader, FixMissingPaymentItemsForSaleschannelRequest FixMissingPaymentItemsForSaleschannelRequest)
        {
            FixMissingPaymentItemsForSaleschannelRequest1 inValue = new FixMissingPaymentItemsForSaleschannelRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.FixMissingPaymentItemsForSaleschannelRequest = FixMissingPaymentItemsForSaleschannelRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).FixMissingPaymentItemsForSaleschannelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBeginShiftTransactionResponse TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetBeginShiftTransaction(GetBeginShiftTransactionRequest1 request)
        {
            return base.Channel.GetBeginShiftTransaction(request);
        }

        public TorvoZo.Oss.PaymentShiftServices.Proxy.StartedShiftTransaction[] GetBeginShiftTransaction(AuthenticationHeader AuthenticationHeader, GetBeginShiftTransactionRequest GetBeginShiftTransactionRequest)
        {
            GetBeginShiftTransactionRequest1 inValue = new GetBeginShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetBeginShiftTransactionRequest = GetBeginShiftTransactionRequest;
            GetBeginShiftTransactionResponse retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetBeginShiftTransaction(inValue);
            return retVal.GetBeginShiftTransactionResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetBeginShiftTransactionResponse> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.GetBeginShiftTransactionAsync(GetBeginShiftTransactionRequest1 request)
        {
            return base.Channel.GetBeginShiftTransactionAsync(request);
        }

        public System.Threading.Tasks.Task<GetBeginShiftTransactionResponse> GetBeginShiftTransactionAsync(AuthenticationHeader AuthenticationHeader, GetBeginShiftTransactionRequest GetBeginShiftTransactionRequest)
        {
            GetBeginShiftTransactionRequest1 inValue = new GetBeginShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetBeginShiftTransactionRequest = GetBeginShiftTransactionRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).GetBeginShiftTransactionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BeginShiftTransactionResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.BeginShiftTransaction(BeginShiftTransactionRequest1 request)
        {
            return base.Channel.BeginShiftTransaction(request);
        }

        public BeginShiftTransactionResponse BeginShiftTransaction(AuthenticationHeader AuthenticationHeader, BeginShiftTransactionRequest BeginShiftTransactionRequest)
        {
            BeginShiftTransactionRequest1 inValue = new BeginShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.BeginShiftTransactionRequest = BeginShiftTransactionRequest;
            BeginShiftTransactionResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).BeginShiftTransaction(inValue);
            return retVal.BeginShiftTransactionResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<BeginShiftTransactionResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.BeginShiftTransactionAsync(BeginShiftTransactionRequest1 request)
        {
            return base.Channel.BeginShiftTransactionAsync(request);
        }

        public System.Threading.Tasks.Task<BeginShiftTransactionResponse1> BeginShiftTransactionAsync(AuthenticationHeader AuthenticationHeader, BeginShiftTransactionRequest BeginShiftTransactionRequest)
        {
            BeginShiftTransactionRequest1 inValue = new BeginShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.BeginShiftTransactionRequest = BeginShiftTransactionRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).BeginShiftTransactionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CommitShiftTransactionResponse1 TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CommitShiftTransaction(CommitShiftTransactionRequest1 request)
        {
            return base.Channel.CommitShiftTransaction(request);
        }

        public CommitShiftTransactionResponse CommitShiftTransaction(AuthenticationHeader AuthenticationHeader, CommitShiftTransactionRequest CommitShiftTransactionRequest)
        {
            CommitShiftTransactionRequest1 inValue = new CommitShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CommitShiftTransactionRequest = CommitShiftTransactionRequest;
            CommitShiftTransactionResponse1 retVal = ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CommitShiftTransaction(inValue);
            return retVal.CommitShiftTransactionResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CommitShiftTransactionResponse1> TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface.CommitShiftTransactionAsync(CommitShiftTransactionRequest1 request)
        {
            return base.Channel.CommitShiftTransactionAsync(request);
        }

        public System.Threading.Tasks.Task<CommitShiftTransactionResponse1> CommitShiftTransactionAsync(AuthenticationHeader AuthenticationHeader, CommitShiftTransactionRequest CommitShiftTransactionRequest)
        {
            CommitShiftTransactionRequest1 inValue = new CommitShiftTransactionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CommitShiftTransactionRequest = CommitShiftTransactionRequest;
            return ((TorvoZo.Oss.PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterface)(this)).CommitShiftTransactionAsync(inValue);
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
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_PaymentShiftServicePort))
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
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_PaymentShiftServicePort))
            {
                return new System.ServiceModel.EndpointAddress("https://payment-host.example/dta/webservice/payment/v2/services/DTAPaymentShiftServiceInterfacePort");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return TorvozoPaymentShiftServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_PaymentShiftServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return TorvozoPaymentShiftServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_PaymentShiftServicePort);
        }
        
        public enum EndpointConfiguration
        {
            
            Torvozo_PaymentShiftServicePort,
        }
    }
}
#pragma warning restore
