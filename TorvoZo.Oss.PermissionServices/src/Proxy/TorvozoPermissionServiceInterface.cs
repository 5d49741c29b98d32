namespace TorvoZo.Oss.PermissionServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.PermissionServiceInterface", Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissionws", ConfigurationName="TorvoZo.Oss.PermissionServices.Proxy.TorvozoPermissionServiceInterface")]
    public interface TorvozoPermissionServiceInterface
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createIdentificationIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createIdentificationIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createIdentificationIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createIdentificationIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PluginException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createIdentificationIn" +
            "", Name="PluginException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreateIdentificationResponse1 CreateIdentification(CreateIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createIdentificationIn" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateIdentificationResponse1> CreateIdentificationAsync(CreateIdentificationRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:generateGenericIdentificat" +
            "ionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:generateGenericIdentificat" +
            "ionIn", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:generateGenericIdentificat" +
            "ionIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:generateGenericIdentificat" +
            "ionIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PluginException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:generateGenericIdentificat" +
            "ionIn", Name="PluginException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GenerateGenericIdentificationResponse1 GenerateGenericIdentification(GenerateGenericIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:generateGenericIdentificat" +
            "ionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GenerateGenericIdentificationResponse1> GenerateGenericIdentificationAsync(GenerateGenericIdentificationRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveGenericIdentificationI" +
            "n", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveGenericIdentificationI" +
            "n", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveGenericIdentificationI" +
            "n", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveGenericIdentificationI" +
            "n", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        SaveGenericIdentificationResponse1 SaveGenericIdentification(SaveGenericIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveGenericIdentificationI" +
            "n", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveGenericIdentificationResponse1> SaveGenericIdentificationAsync(SaveGenericIdentificationRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PluginException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionIn" +
            "", Name="PluginException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionIn" +
            "", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreatePermissionResponse1 CreatePermission(CreatePermissionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionIn" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<CreatePermissionResponse1> CreatePermissionAsync(CreatePermissionRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForReserv" +
            "edTicketIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForReserv" +
            "edTicketIn", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForReserv" +
            "edTicketIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForReserv" +
            "edTicketIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PluginException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForReserv" +
            "edTicketIn", Name="PluginException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(StaleObjectException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForReserv" +
            "edTicketIn", Name="StaleObjectException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreatePermissionForReservedTicketResponse1 CreatePermissionForReservedTicket(CreatePermissionForReservedTicketRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForReserv" +
            "edTicketIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreatePermissionForReservedTicketResponse1> CreatePermissionForReservedTicketAsync(CreatePermissionForReservedTicketRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:commitTicketProductionIn" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:commitTicketProductionIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:commitTicketProductionIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:commitTicketProductionIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CommitTicketProductionResponse1 CommitTicketProduction(CommitTicketProductionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:commitTicketProductionIn" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<CommitTicketProductionResponse1> CommitTicketProductionAsync(CommitTicketProductionRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveAndCommitPermissionFo" +
            "rReservedTicketIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveAndCommitPermissionFo" +
            "rReservedTicketIn", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveAndCommitPermissionFo" +
            "rReservedTicketIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveAndCommitPermissionFo" +
            "rReservedTicketIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        SaveAndCommitPermissionForReservedTicketResponse1 SaveAndCommitPermissionForReservedTicket(SaveAndCommitPermissionForReservedTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:saveAndCommitPermissionFo" +
            "rReservedTicketIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveAndCommitPermissionForReservedTicketResponse1> SaveAndCommitPermissionForReservedTicketAsync(SaveAndCommitPermissionForReservedTicketRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionsIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionsIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionsIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PluginException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionsIn" +
            "", Name="PluginException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetPermissionsResponse1 GetPermissions(GetPermissionsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPermissionsResponse1> GetPermissionsAsync(GetPermissionsRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getCancelationDataIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getCancelationDataIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getCancelationDataIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getCancelationDataIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PluginException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getCancelationDataIn" +
            "", Name="PluginException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetCancelationDataResponse1 GetCancelationData(GetCancelationDataRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getCancelationDataIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCancelationDataResponse1> GetCancelationDataAsync(GetCancelationDataRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionHistoryIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionHistoryIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionHistoryIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionHistoryIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessSystemException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionHistoryIn" +
            "", Name="AccessSystemException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetPermissionHistoryResponse1 GetPermissionHistory(GetPermissionHistoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionHistoryIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPermissionHistoryResponse1> GetPermissionHistoryAsync(GetPermissionHistoryRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionInfoIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionInfoIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionInfoIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionInfoIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessSystemException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionInfoIn" +
            "", Name="AccessSystemException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetPermissionInfoResponse1 GetPermissionInfo(GetPermissionInfoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionInfoIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPermissionInfoResponse1> GetPermissionInfoAsync(GetPermissionInfoRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionLifeCycleIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionLifeCycleIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionLifeCycleIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionLifeCycleIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetPermissionLifeCycleResponse1 GetPermissionLifeCycle(GetPermissionLifeCycleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getPermissionLifeCycleIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPermissionLifeCycleResponse1> GetPermissionLifeCycleAsync(GetPermissionLifeCycleRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getIdentificationInfoIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getIdentificationInfoIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getIdentificationInfoIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getIdentificationInfoIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessSystemException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getIdentificationInfoIn" +
            "", Name="AccessSystemException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetIdentificationInfoResponse1 GetIdentificationInfo(GetIdentificationInfoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getIdentificationInfoIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIdentificationInfoResponse1> GetIdentificationInfoAsync(GetIdentificationInfoRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:blockPermissionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:blockPermissionIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:blockPermissionIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:blockPermissionIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        BlockPermissionResponse1 BlockPermission(BlockPermissionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:blockPermissionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<BlockPermissionResponse1> BlockPermissionAsync(BlockPermissionRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:unblockPermissionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:unblockPermissionIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:unblockPermissionIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:unblockPermissionIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UnblockPermissionResponse1 UnblockPermission(UnblockPermissionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:unblockPermissionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<UnblockPermissionResponse1> UnblockPermissionAsync(UnblockPermissionRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:revokePermissionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:revokePermissionIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:revokePermissionIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:revokePermissionIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        RevokePermissionResponse1 RevokePermission(RevokePermissionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:revokePermissionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<RevokePermissionResponse1> RevokePermissionAsync(RevokePermissionRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:updatePermissionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:updatePermissionIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:updatePermissionIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:updatePermissionIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        UpdatePermissionResponse1 UpdatePermission(UpdatePermissionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:updatePermissionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdatePermissionResponse1> UpdatePermissionAsync(UpdatePermissionRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:bulkUpdatePermissionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:bulkUpdatePermissionIn" +
            "", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:bulkUpdatePermissionIn" +
            "", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:bulkUpdatePermissionIn" +
            "", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        BulkUpdatePermissionResponse1 BulkUpdatePermission(BulkUpdatePermissionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:bulkUpdatePermissionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<BulkUpdatePermissionResponse1> BulkUpdatePermissionAsync(BulkUpdatePermissionRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getRecycleIdentificationI" +
            "n", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getRecycleIdentificationI" +
            "n", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getRecycleIdentificationI" +
            "n", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getRecycleIdentificationI" +
            "n", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessSystemException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getRecycleIdentificationI" +
            "n", Name="AccessSystemException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        RecycleIdentificationResponse1 RecycleIdentification(RecycleIdentificationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getRecycleIdentificationI" +
            "n", ReplyAction="*")]
        System.Threading.Tasks.Task<RecycleIdentificationResponse1> RecycleIdentificationAsync(RecycleIdentificationRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:replacePermissionIdentifica" +
            "tionsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:replacePermissionIdentifica" +
            "tionsIn", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:replacePermissionIdentifica" +
            "tionsIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:replacePermissionIdentifica" +
            "tionsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:replacePermissionIdentifica" +
            "tionsIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        ReplacePermissionIdentificationsResponse1 ReplacePermissionIdentifications(ReplacePermissionIdentificationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:replacePermissionIdentifica" +
            "tionsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ReplacePermissionIdentificationsResponse1> ReplacePermissionIdentificationsAsync(ReplacePermissionIdentificationsRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        GetVersionResponse1 GetVersion(GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForPendin" +
            "gTicketIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForPendin" +
            "gTicketIn", Name="SecurityException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForPendin" +
            "gTicketIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForPendin" +
            "gTicketIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(PluginException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForPendin" +
            "gTicketIn", Name="PluginException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContingentExceededException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForPendin" +
            "gTicketIn", Name="ContingentExceededException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        CreatePermissionForPendingTicketResponse1 CreatePermissionForPendingTicket(CreatePermissionForPendingTicketRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:createPermissionForPendin" +
            "gTicketIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreatePermissionForPendingTicketResponse1> CreatePermissionForPendingTicketAsync(CreatePermissionForPendingTicketRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:removePermissionOfPending" +
            "TicketIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:removePermissionOfPending" +
            "TicketIn", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:removePermissionOfPending" +
            "TicketIn", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        RemovePermissionOfPendingTicketResponse1 RemovePermissionOfPendingTicket(RemovePermissionOfPendingTicketRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:removePermissionOfPending" +
            "TicketIn", ReplyAction="*")]
        System.Threading.Tasks.Task<RemovePermissionOfPendingTicketResponse1> RemovePermissionOfPendingTicketAsync(RemovePermissionOfPendingTicketRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:produceIdBasedTicketIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:produceIdBasedTicketIn" +
            "", Name="BusinessException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:produceIdBasedTicketIn" +
            "", Name="TechnicalException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        ProduceIdBasedTicketResponse1 ProduceIdBasedTicket(ProduceIdBasedTicketRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/permissionws:produceIdBasedTicketIn", ReplyAction="*")]
        System.Threading.Tasks.Task<ProduceIdBasedTicketResponse1> ProduceIdBasedTicketAsync(ProduceIdBasedTicketRequest1 request);
    }
}
