using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;


namespace TorvoZo.Oss.PermissionServices.Proxy
{

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class TorvozoPermissionServiceInterfaceClient : ClientBase<TorvozoPermissionServiceInterface>, TorvozoPermissionServiceInterface
    {
        private ServiceCommon.ServiceClientInformation _serviceClientInfo;

        public TorvozoPermissionServiceInterfaceClient() :
                base(TorvozoPermissionServiceInterfaceClient.GetDefaultBinding(), TorvozoPermissionServiceInterfaceClient.GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.Torvozo_PermissionServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }

        public TorvozoPermissionServiceInterfaceClient(EndpointConfiguration endpointConfiguration) :
                base(TorvozoPermissionServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoPermissionServiceInterfaceClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }

        public TorvozoPermissionServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
                base(TorvozoPermissionServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public TorvozoPermissionServiceInterfaceClient(EndpointConfiguration endpointConfiguration, EndpointAddress remoteAddress) :
                base(TorvozoPermissionServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public TorvozoPermissionServiceInterfaceClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CreateIdentificationResponse1 TorvozoPermissionServiceInterface.CreateIdentification(CreateIdentificationRequest1 request)
        {
            return base.Channel.CreateIdentification(request);
        }

        public CreateIdentificationResponse CreateIdentification(AuthenticationHeader AuthenticationHeader, CreateIdentificationRequest CreateIdentificationRequest)
        {
            CreateIdentificationRequest1 inValue = new CreateIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateIdentificationRequest = CreateIdentificationRequest;
            CreateIdentificationResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).CreateIdentification(inValue);
            return retVal.CreateIdentificationResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<CreateIdentificationResponse1> TorvozoPermissionServiceInterface.CreateIdentificationAsync(CreateIdentificationRequest1 request)
        {
            return base.Channel.CreateIdentificationAsync(request);
        }

        public Task<CreateIdentificationResponse1> CreateIdentificationAsync(AuthenticationHeader AuthenticationHeader, CreateIdentificationRequest CreateIdentificationRequest)
        {
            CreateIdentificationRequest1 inValue = new CreateIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateIdentificationRequest = CreateIdentificationRequest;
            return ((TorvozoPermissionServiceInterface)(this)).CreateIdentificationAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GenerateGenericIdentificationResponse1 TorvozoPermissionServiceInterface.GenerateGenericIdentification(GenerateGenericIdentificationRequest1 request)
        {
            return base.Channel.GenerateGenericIdentification(request);
        }

        public GenerateGenericIdentificationResponse GenerateGenericIdentification(AuthenticationHeader AuthenticationHeader, GenerateGenericIdentificationRequest GenerateGenericIdentificationRequest)
        {
            GenerateGenericIdentificationRequest1 inValue = new GenerateGenericIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GenerateGenericIdentificationRequest = GenerateGenericIdentificationRequest;
            GenerateGenericIdentificationResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).GenerateGenericIdentification(inValue);
            return retVal.GenerateGenericIdentificationResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<GenerateGenericIdentificationResponse1> TorvozoPermissionServiceInterface.GenerateGenericIdentificationAsync(GenerateGenericIdentificationRequest1 request)
        {
            return base.Channel.GenerateGenericIdentificationAsync(request);
        }

        public Task<GenerateGenericIdentificationResponse1> GenerateGenericIdentificationAsync(AuthenticationHeader AuthenticationHeader, GenerateGenericIdentificationRequest GenerateGenericIdentificationRequest)
        {
            GenerateGenericIdentificationRequest1 inValue = new GenerateGenericIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GenerateGenericIdentificationRequest = GenerateGenericIdentificationRequest;
            return ((TorvozoPermissionServiceInterface)(this)).GenerateGenericIdentificationAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        SaveGenericIdentificationResponse1 TorvozoPermissionServiceInterface.SaveGenericIdentification(SaveGenericIdentificationRequest1 request)
        {
            return base.Channel.SaveGenericIdentification(request);
        }

        public SaveGenericIdentificationResponse SaveGenericIdentification(AuthenticationHeader AuthenticationHeader, SaveGenericIdentificationRequest SaveGenericIdentificationRequest)
        {
            SaveGenericIdentificationRequest1 inValue = new SaveGenericIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveGenericIdentificationRequest = SaveGenericIdentificationRequest;
            SaveGenericIdentificationResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).SaveGenericIdentification(inValue);
            return retVal.SaveGenericIdentificationResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<SaveGenericIdentificationResponse1> TorvozoPermissionServiceInterface.SaveGenericIdentificationAsync(SaveGenericIdentificationRequest1 request)
        {
            return base.Channel.SaveGenericIdentificationAsync(request);
        }

        public Task<SaveGenericIdentificationResponse1> SaveGenericIdentificationAsync(AuthenticationHeader AuthenticationHeader, SaveGenericIdentificationRequest SaveGenericIdentificationRequest)
        {
            SaveGenericIdentificationRequest1 inValue = new SaveGenericIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveGenericIdentificationRequest = SaveGenericIdentificationRequest;
            return ((TorvozoPermissionServiceInterface)(this)).SaveGenericIdentificationAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CreatePermissionResponse1 TorvozoPermissionServiceInterface.CreatePermission(CreatePermissionRequest1 request)
        {
            return base.Channel.CreatePermission(request);
        }

        public CreatePermissionResponse CreatePermission(AuthenticationHeader AuthenticationHeader, CreatePermissionRequest CreatePermissionRequest)
        {
            CreatePermissionRequest1 inValue = new CreatePermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePermissionRequest = CreatePermissionRequest;
            CreatePermissionResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).CreatePermission(inValue);
            return retVal.CreatePermissionResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<CreatePermissionResponse1> TorvozoPermissionServiceInterface.CreatePermissionAsync(CreatePermissionRequest1 request)
        {
            return base.Channel.CreatePermissionAsync(request);
        }

        public Task<CreatePermissionResponse1> CreatePermissionAsync(AuthenticationHeader AuthenticationHeader, CreatePermissionRequest CreatePermissionRequest)
        {
            CreatePermissionRequest1 inValue = new CreatePermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePermissionRequest = CreatePermissionRequest;
            return ((TorvozoPermissionServiceInterface)(this)).CreatePermissionAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CreatePermissionForReservedTicketResponse1 TorvozoPermissionServiceInterface.CreatePermissionForReservedTicket(CreatePermissionForReservedTicketRequest1 request)
        {
            return base.Channel.CreatePermissionForReservedTicket(request);
        }

        public CreatePermissionForReservedTicketResponse CreatePermissionForReservedTicket(AuthenticationHeader AuthenticationHeader, CreatePermissionForReservedTicketRequest CreatePermissionForReservedTicketRequest)
        {
            CreatePermissionForReservedTicketRequest1 inValue = new CreatePermissionForReservedTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePermissionForReservedTicketRequest = CreatePermissionForReservedTicketRequest;
            CreatePermissionForReservedTicketResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).CreatePermissionForReservedTicket(inValue);
            return retVal.CreatePermissionForReservedTicketResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<CreatePermissionForReservedTicketResponse1> TorvozoPermissionServiceInterface.CreatePermissionForReservedTicketAsync(CreatePermissionForReservedTicketRequest1 request)
        {
            return base.Channel.CreatePermissionForReservedTicketAsync(request);
        }

        public Task<CreatePermissionForReservedTicketResponse1> CreatePermissionForReservedTicketAsync(AuthenticationHeader AuthenticationHeader, CreatePermissionForReservedTicketRequest CreatePermissionForReservedTicketRequest)
        {
            CreatePermissionForReservedTicketRequest1 inValue = new CreatePermissionForReservedTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePermissionForReservedTicketRequest = CreatePermissionForReservedTicketRequest;
            return ((TorvozoPermissionServiceInterface)(this)).CreatePermissionForReservedTicketAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CommitTicketProductionResponse1 TorvozoPermissionServiceInterface.CommitTicketProduction(CommitTicketProductionRequest1 request)
        {
            return base.Channel.CommitTicketProduction(request);
        }

        public CommitTicketProductionResponse CommitTicketProduction(AuthenticationHeader AuthenticationHeader, CommitTicketProductionRequest CommitTicketProductionRequest)
        {
            CommitTicketProductionRequest1 inValue = new CommitTicketProductionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CommitTicketProductionRequest = CommitTicketProductionRequest;
            CommitTicketProductionResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).CommitTicketProduction(inValue);
            return retVal.CommitTicketProductionResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<CommitTicketProductionResponse1> TorvozoPermissionServiceInterface.CommitTicketProductionAsync(CommitTicketProductionRequest1 request)
        {
            return base.Channel.CommitTicketProductionAsync(request);
        }

        public Task<CommitTicketProductionResponse1> CommitTicketProductionAsync(AuthenticationHeader AuthenticationHeader, CommitTicketProductionRequest CommitTicketProductionRequest)
        {
            CommitTicketProductionRequest1 inValue = new CommitTicketProductionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CommitTicketProductionRequest = CommitTicketProductionRequest;
            return ((TorvozoPermissionServiceInterface)(this)).CommitTicketProductionAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        SaveAndCommitPermissionForReservedTicketResponse1 TorvozoPermissionServiceInterface.SaveAndCommitPermissionForReservedTicket(SaveAndCommitPermissionForReservedTicketRequest request)
        {
            return base.Channel.SaveAndCommitPermissionForReservedTicket(request);
        }

        public SaveAndCommitPermissionForReservedTicketResponse SaveAndCommitPermissionForReservedTicket(AuthenticationHeader AuthenticationHeader, ReservedTicketPermissionNotification[] SaveAndCommitPermissionForReservedTicketRequest1)
        {
            SaveAndCommitPermissionForReservedTicketRequest inValue = new SaveAndCommitPermissionForReservedTicketRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAndCommitPermissionForReservedTicketRequest1 = SaveAndCommitPermissionForReservedTicketRequest1;
            SaveAndCommitPermissionForReservedTicketResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).SaveAndCommitPermissionForReservedTicket(inValue);
            return retVal.SaveAndCommitPermissionForReservedTicketResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<SaveAndCommitPermissionForReservedTicketResponse1> TorvozoPermissionServiceInterface.SaveAndCommitPermissionForReservedTicketAsync(SaveAndCommitPermissionForReservedTicketRequest request)
        {
            return base.Channel.SaveAndCommitPermissionForReservedTicketAsync(request);
        }

        public Task<SaveAndCommitPermissionForReservedTicketResponse1> SaveAndCommitPermissionForReservedTicketAsync(AuthenticationHeader AuthenticationHeader, ReservedTicketPermissionNotification[] SaveAndCommitPermissionForReservedTicketRequest1)
        {
            SaveAndCommitPermissionForReservedTicketRequest inValue = new SaveAndCommitPermissionForReservedTicketRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveAndCommitPermissionForReservedTicketRequest1 = SaveAndCommitPermissionForReservedTicketRequest1;
            return ((TorvozoPermissionServiceInterface)(this)).SaveAndCommitPermissionForReservedTicketAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetPermissionsResponse1 TorvozoPermissionServiceInterface.GetPermissions(GetPermissionsRequest1 request)
        {
            return base.Channel.GetPermissions(request);
        }

        public GetPermissionsResponse GetPermissions(AuthenticationHeader AuthenticationHeader, GetPermissionsRequest GetPermissionsRequest)
        {
            GetPermissionsRequest1 inValue = new GetPermissionsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPermissionsRequest = GetPermissionsRequest;
            GetPermissionsResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).GetPermissions(inValue);
            return retVal.GetPermissionsResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<GetPermissionsResponse1> TorvozoPermissionServiceInterface.GetPermissionsAsync(GetPermissionsRequest1 request)
        {
            return base.Channel.GetPermissionsAsync(request);
        }

        public Task<GetPermissionsResponse1> GetPermissionsAsync(AuthenticationHeader AuthenticationHeader, GetPermissionsRequest GetPermissionsRequest)
        {
            GetPermissionsRequest1 inValue = new GetPermissionsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPermissionsRequest = GetPermissionsRequest;
            return ((TorvozoPermissionServiceInterface)(this)).GetPermissionsAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetCancelationDataResponse1 TorvozoPermissionServiceInterface.GetCancelationData(GetCancelationDataRequest1 request)
        {
            return base.Channel.GetCancelationData(request);
        }

        public GetCancelationDataResponse GetCancelationData(AuthenticationHeader AuthenticationHeader, GetCancelationDataRequest GetCancelationDataRequest)
        {
            GetCancelationDataRequest1 inValue = new GetCancelationDataRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCancelationDataRequest = GetCancelationDataRequest;
            GetCancelationDataResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).GetCancelationData(inValue);
            return retVal.GetCancelationDataResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<GetCancelationDataResponse1> TorvozoPermissionServiceInterface.GetCancelationDataAsync(GetCancelationDataRequest1 request)
        {
            return base.Channel.GetCancelationDataAsync(request);
        }

        public Task<GetCancelationDataResponse1> GetCancelationDataAsync(AuthenticationHeader AuthenticationHeader, GetCancelationDataRequest GetCancelationDataRequest)
        {
            GetCancelationDataRequest1 inValue = new GetCancelationDataRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetCancelationDataRequest = GetCancelationDataRequest;
            return ((TorvozoPermissionServiceInterface)(this)).GetCancelationDataAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetPermissionHistoryResponse1 TorvozoPermissionServiceInterface.GetPermissionHistory(GetPermissionHistoryRequest1 request)
        {
            return base.Channel.GetPermissionHistory(request);
        }

        public GetPermissionHistoryResponse GetPermissionHistory(AuthenticationHeader AuthenticationHeader, GetPermissionHistoryRequest GetPermissionHistoryRequest)
        {
            GetPermissionHistoryRequest1 inValue = new GetPermissionHistoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPermissionHistoryRequest = GetPermissionHistoryRequest;
            GetPermissionHistoryResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).GetPermissionHistory(inValue);
            return retVal.GetPermissionHistoryResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<GetPermissionHistoryResponse1> TorvozoPermissionServiceInterface.GetPermissionHistoryAsync(GetPermissionHistoryRequest1 request)
        {
            return base.Channel.GetPermissionHistoryAsync(request);
        }

        public Task<GetPermissionHistoryResponse1> GetPermissionHistoryAsync(AuthenticationHeader AuthenticationHeader, GetPermissionHistoryRequest GetPermissionHistoryRequest)
        {
            GetPermissionHistoryRequest1 inValue = new GetPermissionHistoryRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPermissionHistoryRequest = GetPermissionHistoryRequest;
            return ((TorvozoPermissionServiceInterface)(this)).GetPermissionHistoryAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetPermissionInfoResponse1 TorvozoPermissionServiceInterface.GetPermissionInfo(GetPermissionInfoRequest1 request)
        {
            return base.Channel.GetPermissionInfo(request);
        }

        public GetPermissionInfoResponse GetPermissionInfo(AuthenticationHeader AuthenticationHeader, GetPermissionInfoRequest GetPermissionInfoRequest)
        {
            GetPermissionInfoRequest1 inValue = new GetPermissionInfoRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPermissionInfoRequest = GetPermissionInfoRequest;
            GetPermissionInfoResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).GetPermissionInfo(inValue);
            return retVal.GetPermissionInfoResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<GetPermissionInfoResponse1> TorvozoPermissionServiceInterface.GetPermissionInfoAsync(GetPermissionInfoRequest1 request)
        {
            return base.Channel.GetPermissionInfoAsync(request);
        }

        public Task<GetPermissionInfoResponse1> GetPermissionInfoAsync(AuthenticationHeader AuthenticationHeader, GetPermissionInfoRequest GetPermissionInfoRequest)
        {
            GetPermissionInfoRequest1 inValue = new GetPermissionInfoRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPermissionInfoRequest = GetPermissionInfoRequest;
            return ((TorvozoPermissionServiceInterface)(this)).GetPermissionInfoAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetPermissionLifeCycleResponse1 TorvozoPermissionServiceInterface.GetPermissionLifeCycle(GetPermissionLifeCycleRequest1 request)
        {
            return base.Channel.GetPermissionLifeCycle(request);
        }

        public GetPermissionLifeCycleResponse GetPermissionLifeCycle(AuthenticationHeader AuthenticationHeader, GetPermissionLifeCycleRequest GetPermissionLifeCycleRequest)
        {
            GetPermissionLifeCycleRequest1 inValue = new GetPermissionLifeCycleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPermissionLifeCycleRequest = GetPermissionLifeCycleRequest;
            GetPermissionLifeCycleResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).GetPermissionLifeCycle(inValue);
            return retVal.GetPermissionLifeCycleResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<GetPermissionLifeCycleResponse1> TorvozoPermissionServiceInterface.GetPermissionLifeCycleAsync(GetPermissionLifeCycleRequest1 request)
        {
            return base.Channel.GetPermissionLifeCycleAsync(request);
        }

        public Task<GetPermissionLifeCycleResponse1> GetPermissionLifeCycleAsync(AuthenticationHeader AuthenticationHeader, GetPermissionLifeCycleRequest GetPermissionLifeCycleRequest)
        {
            GetPermissionLifeCycleRequest1 inValue = new GetPermissionLifeCycleRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetPermissionLifeCycleRequest = GetPermissionLifeCycleRequest;
            return ((TorvozoPermissionServiceInterface)(this)).GetPermissionLifeCycleAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetIdentificationInfoResponse1 TorvozoPermissionServiceInterface.GetIdentificationInfo(GetIdentificationInfoRequest1 request)
        {
            return base.Channel.GetIdentificationInfo(request);
        }

        public GetIdentificationInfoResponse GetIdentificationInfo(AuthenticationHeader AuthenticationHeader, GetIdentificationInfoRequest GetIdentificationInfoRequest)
        {
            GetIdentificationInfoRequest1 inValue = new GetIdentificationInfoRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationInfoRequest = GetIdentificationInfoRequest;
            GetIdentificationInfoResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).GetIdentificationInfo(inValue);
            return retVal.GetIdentificationInfoResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<GetIdentificationInfoResponse1> TorvozoPermissionServiceInterface.GetIdentificationInfoAsync(GetIdentificationInfoRequest1 request)
        {
            return base.Channel.GetIdentificationInfoAsync(request);
        }

        public Task<GetIdentificationInfoResponse1> GetIdentificationInfoAsync(AuthenticationHeader AuthenticationHeader, GetIdentificationInfoRequest GetIdentificationInfoRequest)
        {
            GetIdentificationInfoRequest1 inValue = new GetIdentificationInfoRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetIdentificationInfoRequest = GetIdentificationInfoRequest;
            return ((TorvozoPermissionServiceInterface)(this)).GetIdentificationInfoAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BlockPermissionResponse1 TorvozoPermissionServiceInterface.BlockPermission(BlockPermissionRequest1 request)
        {
            return base.Channel.BlockPermission(request);
        }

        public BlockPermissionResponse BlockPermission(AuthenticationHeader AuthenticationHeader, BlockPermissionRequest BlockPermissionRequest)
        {
            BlockPermissionRequest1 inValue = new BlockPermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.BlockPermissionRequest = BlockPermissionRequest;
            BlockPermissionResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).BlockPermission(inValue);
            return retVal.BlockPermissionResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<BlockPermissionResponse1> TorvozoPermissionServiceInterface.BlockPermissionAsync(BlockPermissionRequest1 request)
        {
            return base.Channel.BlockPermissionAsync(request);
        }

        public Task<BlockPermissionResponse1> BlockPermissionAsync(AuthenticationHeader AuthenticationHeader, BlockPermissionRequest BlockPermissionRequest)
        {
            BlockPermissionRequest1 inValue = new BlockPermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.BlockPermissionRequest = BlockPermissionRequest;
            return ((TorvozoPermissionServiceInterface)(this)).BlockPermissionAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UnblockPermissionResponse1 TorvozoPermissionServiceInterface.UnblockPermission(UnblockPermissionRequest1 request)
        {
            return base.Channel.UnblockPermission(request);
        }

        public UnblockPermissionResponse UnblockPermission(AuthenticationHeader AuthenticationHeader, UnblockPermissionRequest UnblockPermissionRequest)
        {
            UnblockPermissionRequest1 inValue = new UnblockPermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UnblockPermissionRequest = UnblockPermissionRequest;
            UnblockPermissionResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).UnblockPermission(inValue);
            return retVal.UnblockPermissionResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<UnblockPermissionResponse1> TorvozoPermissionServiceInterface.UnblockPermissionAsync(UnblockPermissionRequest1 request)
        {
            return base.Channel.UnblockPermissionAsync(request);
        }

        public Task<UnblockPermissionResponse1> UnblockPermissionAsync(AuthenticationHeader AuthenticationHeader, UnblockPermissionRequest UnblockPermissionRequest)
        {
            UnblockPermissionRequest1 inValue = new UnblockPermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UnblockPermissionRequest = UnblockPermissionRequest;
            return ((TorvozoPermissionServiceInterface)(this)).UnblockPermissionAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RevokePermissionResponse1 TorvozoPermissionServiceInterface.RevokePermission(RevokePermissionRequest1 request)
        {
            return base.Channel.RevokePermission(request);
        }

        public RevokePermissionResponse RevokePermission(AuthenticationHeader AuthenticationHeader, RevokePermissionRequest RevokePermissionRequest)
        {
            RevokePermissionRequest1 inValue = new RevokePermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RevokePermissionRequest = RevokePermissionRequest;
            RevokePermissionResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).RevokePermission(inValue);
            return retVal.RevokePermissionResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<RevokePermissionResponse1> TorvozoPermissionServiceInterface.RevokePermissionAsync(RevokePermissionRequest1 request)
        {
            return base.Channel.RevokePermissionAsync(request);
        }

        public Task<RevokePermissionResponse1> RevokePermissionAsync(AuthenticationHeader AuthenticationHeader, RevokePermissionRequest RevokePermissionRequest)
        {
            RevokePermissionRequest1 inValue = new RevokePermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RevokePermissionRequest = RevokePermissionRequest;
            return ((TorvozoPermissionServiceInterface)(this)).RevokePermissionAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UpdatePermissionResponse1 TorvozoPermissionServiceInterface.UpdatePermission(UpdatePermissionRequest1 request)
        {
            return base.Channel.UpdatePermission(request);
        }

        public UpdatePermissionResponse UpdatePermission(AuthenticationHeader AuthenticationHeader, UpdatePermissionRequest UpdatePermissionRequest)
        {
            UpdatePermissionRequest1 inValue = new UpdatePermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdatePermissionRequest = UpdatePermissionRequest;
            UpdatePermissionResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).UpdatePermission(inValue);
            return retVal.UpdatePermissionResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<UpdatePermissionResponse1> TorvozoPermissionServiceInterface.UpdatePermissionAsync(UpdatePermissionRequest1 request)
        {
            return base.Channel.UpdatePermissionAsync(request);
        }

        public Task<UpdatePermissionResponse1> UpdatePermissionAsync(AuthenticationHeader AuthenticationHeader, UpdatePermissionRequest UpdatePermissionRequest)
        {
            UpdatePermissionRequest1 inValue = new UpdatePermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdatePermissionRequest = UpdatePermissionRequest;
            return ((TorvozoPermissionServiceInterface)(this)).UpdatePermissionAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BulkUpdatePermissionResponse1 TorvozoPermissionServiceInterface.BulkUpdatePermission(BulkUpdatePermissionRequest1 request)
        {
            return base.Channel.BulkUpdatePermission(request);
        }

        public BulkUpdatePermissionResponse BulkUpdatePermission(AuthenticationHeader AuthenticationHeader, BulkUpdatePermissionRequest BulkUpdatePermissionRequest)
        {
            BulkUpdatePermissionRequest1 inValue = new BulkUpdatePermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.BulkUpdatePermissionRequest = BulkUpdatePermissionRequest;
            BulkUpdatePermissionResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).BulkUpdatePermission(inValue);
            return retVal.BulkUpdatePermissionResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<BulkUpdatePermissionResponse1> TorvozoPermissionServiceInterface.BulkUpdatePermissionAsync(BulkUpdatePermissionRequest1 request)
        {
            return base.Channel.BulkUpdatePermissionAsync(request);
        }

        public Task<BulkUpdatePermissionResponse1> BulkUpdatePermissionAsync(AuthenticationHeader AuthenticationHeader, BulkUpdatePermissionRequest BulkUpdatePermissionRequest)
        {
            BulkUpdatePermissionRequest1 inValue = new BulkUpdatePermissionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.BulkUpdatePermissionRequest = BulkUpdatePermissionRequest;
            return ((TorvozoPermissionServiceInterface)(this)).BulkUpdatePermissionAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RecycleIdentificationResponse1 TorvozoPermissionServiceInterface.RecycleIdentification(RecycleIdentificationRequest1 request)
        {
            return base.Channel.RecycleIdentification(request);
        }

        public RecycleIdentificationResponse RecycleIdentification(AuthenticationHeader AuthenticationHeader, RecycleIdentificationRequest RecycleIdentificationRequest)
        {
            RecycleIdentificationRequest1 inValue = new RecycleIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RecycleIdentificationRequest = RecycleIdentificationRequest;
            RecycleIdentificationResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).RecycleIdentification(inValue);
            return retVal.RecycleIdentificationResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<RecycleIdentificationResponse1> TorvozoPermissionServiceInterface.RecycleIdentificationAsync(RecycleIdentificationRequest1 request)
        {
            return base.Channel.RecycleIdentificationAsync(request);
        }

        public Task<RecycleIdentificationResponse1> RecycleIdentificationAsync(AuthenticationHeader AuthenticationHeader, RecycleIdentificationRequest RecycleIdentificationRequest)
        {
            RecycleIdentificationRequest1 inValue = new RecycleIdentificationRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RecycleIdentificationRequest = RecycleIdentificationRequest;
            return ((TorvozoPermissionServiceInterface)(this)).RecycleIdentificationAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ReplacePermissionIdentificationsResponse1 TorvozoPermissionServiceInterface.ReplacePermissionIdentifications(ReplacePermissionIdentificationsRequest1 request)
        {
            return base.Channel.ReplacePermissionIdentifications(request);
        }

        public ReplacePermissionIdentificationsResponse ReplacePermissionIdentifications(AuthenticationHeader AuthenticationHeader, ReplacePermissionIdentificationsRequest ReplacePermissionIdentificationsRequest)
        {
            ReplacePermissionIdentificationsRequest1 inValue = new ReplacePermissionIdentificationsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReplacePermissionIdentificationsRequest = ReplacePermissionIdentificationsRequest;
            ReplacePermissionIdentificationsResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).ReplacePermissionIdentifications(inValue);
            return retVal.ReplacePermissionIdentificationsResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<ReplacePermissionIdentificationsResponse1> TorvozoPermissionServiceInterface.ReplacePermissionIdentificationsAsync(ReplacePermissionIdentificationsRequest1 request)
        {
            return base.Channel.ReplacePermissionIdentificationsAsync(request);
        }

        public Task<ReplacePermissionIdentificationsResponse1> ReplacePermissionIdentificationsAsync(AuthenticationHeader AuthenticationHeader, ReplacePermissionIdentificationsRequest ReplacePermissionIdentificationsRequest)
        {
            ReplacePermissionIdentificationsRequest1 inValue = new ReplacePermissionIdentificationsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ReplacePermissionIdentificationsRequest = ReplacePermissionIdentificationsRequest;
            return ((TorvozoPermissionServiceInterface)(this)).ReplacePermissionIdentificationsAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetVersionResponse1 TorvozoPermissionServiceInterface.GetVersion(GetVersionRequest1 request)
        {
            return base.Channel.GetVersion(request);
        }

        public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest)
        {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            GetVersionResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).GetVersion(inValue);
            return retVal.GetVersionResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<GetVersionResponse1> TorvozoPermissionServiceInterface.GetVersionAsync(GetVersionRequest1 request)
        {
            return base.Channel.GetVersionAsync(request);
        }

        public Task<GetVersionResponse1> GetVersionAsync(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest)
        {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoPermissionServiceInterface)(this)).GetVersionAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CreatePermissionForPendingTicketResponse1 TorvozoPermissionServiceInterface.CreatePermissionForPendingTicket(CreatePermissionForPendingTicketRequest1 request)
        {
            return base.Channel.CreatePermissionForPendingTicket(request);
        }

        public CreatePermissionForPendingTicketResponse CreatePermissionForPendingTicket(AuthenticationHeader AuthenticationHeader, CreatePermissionForPendingTicketRequest CreatePermissionForPendingTicketRequest)
        {
            CreatePermissionForPendingTicketRequest1 inValue = new CreatePermissionForPendingTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePermissionForPendingTicketRequest = CreatePermissionForPendingTicketRequest;
            CreatePermissionForPendingTicketResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).CreatePermissionForPendingTicket(inValue);
            return retVal.CreatePermissionForPendingTicketResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<CreatePermissionForPendingTicketResponse1> TorvozoPermissionServiceInterface.CreatePermissionForPendingTicketAsync(CreatePermissionForPendingTicketRequest1 request)
        {
            return base.Channel.CreatePermissionForPendingTicketAsync(request);
        }

        public Task<CreatePermissionForPendingTicketResponse1> CreatePermissionForPendingTicketAsync(AuthenticationHeader AuthenticationHeader, CreatePermissionForPendingTicketRequest CreatePermissionForPendingTicketRequest)
        {
            CreatePermissionForPendingTicketRequest1 inValue = new CreatePermissionForPendingTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreatePermissionForPendingTicketRequest = CreatePermissionForPendingTicketRequest;
            return ((TorvozoPermissionServiceInterface)(this)).CreatePermissionForPendingTicketAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RemovePermissionOfPendingTicketResponse1 TorvozoPermissionServiceInterface.RemovePermissionOfPendingTicket(RemovePermissionOfPendingTicketRequest1 request)
        {
            return base.Channel.RemovePermissionOfPendingTicket(request);
        }

        public RemovePermissionOfPendingTicketResponse RemovePermissionOfPendingTicket(AuthenticationHeader AuthenticationHeader, RemovePermissionOfPendingTicketRequest RemovePermissionOfPendingTicketRequest)
        {
            RemovePermissionOfPendingTicketRequest1 inValue = new RemovePermissionOfPendingTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RemovePermissionOfPendingTicketRequest = RemovePermissionOfPendingTicketRequest;
            RemovePermissionOfPendingTicketResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).RemovePermissionOfPendingTicket(inValue);
            return retVal.RemovePermissionOfPendingTicketResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<RemovePermissionOfPendingTicketResponse1> TorvozoPermissionServiceInterface.RemovePermissionOfPendingTicketAsync(RemovePermissionOfPendingTicketRequest1 request)
        {
            return base.Channel.RemovePermissionOfPendingTicketAsync(request);
        }

        public Task<RemovePermissionOfPendingTicketResponse1> RemovePermissionOfPendingTicketAsync(AuthenticationHeader AuthenticationHeader, RemovePermissionOfPendingTicketRequest RemovePermissionOfPendingTicketRequest)
        {
            RemovePermissionOfPendingTicketRequest1 inValue = new RemovePermissionOfPendingTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RemovePermissionOfPendingTicketRequest = RemovePermissionOfPendingTicketRequest;
            return ((TorvozoPermissionServiceInterface)(this)).RemovePermissionOfPendingTicketAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ProduceIdBasedTicketResponse1 TorvozoPermissionServiceInterface.ProduceIdBasedTicket(ProduceIdBasedTicketRequest1 request)
        {
            return base.Channel.ProduceIdBasedTicket(request);
        }

        public ProduceIdBasedTicketResponse ProduceIdBasedTicket(AuthenticationHeader AuthenticationHeader, ProduceIdBasedTicketRequest ProduceIdBasedTicketRequest)
        {
            ProduceIdBasedTicketRequest1 inValue = new ProduceIdBasedTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ProduceIdBasedTicketRequest = ProduceIdBasedTicketRequest;
            ProduceIdBasedTicketResponse1 retVal = ((TorvozoPermissionServiceInterface)(this)).ProduceIdBasedTicket(inValue);
            return retVal.ProduceIdBasedTicketResponse;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<ProduceIdBasedTicketResponse1> TorvozoPermissionServiceInterface.ProduceIdBasedTicketAsync(ProduceIdBasedTicketRequest1 request)
        {
            return base.Channel.ProduceIdBasedTicketAsync(request);
        }

        public Task<ProduceIdBasedTicketResponse1> ProduceIdBasedTicketAsync(AuthenticationHeader AuthenticationHeader, ProduceIdBasedTicketRequest ProduceIdBasedTicketRequest)
        {
            ProduceIdBasedTicketRequest1 inValue = new ProduceIdBasedTicketRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.ProduceIdBasedTicketRequest = ProduceIdBasedTicketRequest;
            return ((TorvozoPermissionServiceInterface)(this)).ProduceIdBasedTicketAsync(inValue);
        }

        public virtual Task OpenAsync()
        {
            return Task.Factory.FromAsync(((ICommunicationObject)(this)).BeginOpen(null, null), new Action<IAsyncResult>(((ICommunicationObject)(this)).EndOpen));
        }

        public virtual Task CloseAsync()
        {
            return Task.Factory.FromAsync(((ICommunicationObject)(this)).BeginClose(null, null), new Action<IAsyncResult>(((ICommunicationObject)(this)).EndClose));
        }

        public int Timeout
        {
            get
            {
                return Convert.ToInt32(this.InnerChannel.OperationTimeout.TotalMilliseconds);
            }
        }

        public string Url
        {
            get
            {
                return this.Endpoint.Address.Uri.AbsoluteUri.ToString();
            }
        }

        public AuthenticationHeader AuthenticationHeader { get; set; }

        public ServiceCommon.ServiceClientInformation ServiceClientInfo
        {
            get { return _serviceClientInfo; }
            set
            {
                _serviceClientInfo = value;
                this.Endpoint.EndpointBehaviors.Add(new ServiceCommon.ServiceClientEndpointBehavior(_serviceClientInfo));
            }
        }
        
        public enum EndpointConfiguration
        {
            Torvozo_PermissionServicePort,
        }

        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_PermissionServicePort))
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
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_PermissionServicePort))
            {
                return new System.ServiceModel.EndpointAddress("https://dummy.url/webservice/sc/v16/services/DTAPermissionServiceInterfacePort");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return GetBindingForEndpoint(EndpointConfiguration.Torvozo_PermissionServicePort);
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return GetEndpointAddress(EndpointConfiguration.Torvozo_PermissionServicePort);
        }
    }

}
