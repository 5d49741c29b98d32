namespace TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.PointOfSaleConfigurationServiceInterface", Namespace="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws", ConfigurationName="TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy.TorvozoPointOfSaleConfigurationService" +
        "Interface")]
    public interface TorvozoPointOfSaleConfigurationServiceInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVersionResponse1 GetVersion(GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRightIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRightIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRightIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveRightResponse1 SaveRight(SaveRightRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRightIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveRightResponse1> SaveRightAsync(SaveRightRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRightsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRightsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRightsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveAllRightsResponse1 SaveAllRights(SaveAllRightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRightsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveAllRightsResponse1> SaveAllRightsAsync(SaveAllRightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRoleIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRoleIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRoleIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveRoleResponse1 SaveRole(SaveRoleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRoleIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveRoleResponse1> SaveRoleAsync(SaveRoleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteRoleIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteRoleIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteRoleIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteRoleResponse1 DeleteRole(DeleteRoleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteRoleIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteRoleResponse1> DeleteRoleAsync(DeleteRoleRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRolesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRolesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRolesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveAllRolesResponse1 SaveAllRoles(SaveAllRolesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRolesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveAllRolesResponse1> SaveAllRolesAsync(SaveAllRolesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRoleHeaderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRoleHeaderIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRoleHeaderIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveRoleHeaderResponse1 SaveRoleHeader(SaveRoleHeaderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveRoleHeaderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveRoleHeaderResponse1> SaveRoleHeaderAsync(SaveRoleHeaderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRoleHeadersIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRoleHeadersIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRoleHeadersIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveAllRoleHeadersResponse1 SaveAllRoleHeaders(SaveAllRoleHeadersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllRoleHeadersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveAllRoleHeadersResponse1> SaveAllRoleHeadersAsync(SaveAllRoleHeadersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveUserRolesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveUserRolesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveUserRolesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveUserRolesResponse1 SaveUserRoles(SaveUserRolesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveUserRolesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveUserRolesResponse1> SaveUserRolesAsync(SaveUserRolesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllUserRolesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllUserRolesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllUserRolesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveAllUserRolesResponse1 SaveAllUserRoles(SaveAllUserRolesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveAllUserRolesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveAllUserRolesResponse1> SaveAllUserRolesAsync(SaveAllUserRolesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:setPropertyIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:setPropertyIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:setPropertyIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetPropertyResponse1 SetProperty(SetPropertyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:setPropertyIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SetPropertyResponse1> SetPropertyAsync(SetPropertyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:setAllPropertiesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:setAllPropertiesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:setAllPropertiesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetAllPropertiesResponse1 SetAllProperties(SetAllPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:setAllPropertiesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SetAllPropertiesResponse1> SetAllPropertiesAsync(SetAllPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws/posconfigmsg:getTenantLanguageIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws/posconfigmsg:getTenantLanguageIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws/posconfigmsg:getTenantLanguageIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTenantLanguageResponse1 GetTenantLanguage(GetTenantLanguageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws/posconfigmsg:getTenantLanguageIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTenantLanguageResponse1> GetTenantLanguageAsync(GetTenantLanguageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws/posconfigmsg:getSupportedTenantLa" +
            "nguagesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws/posconfigmsg:getSupportedTenantLa" +
            "nguagesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws/posconfigmsg:getSupportedTenantLa" +
            "nguagesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSupportedTenantLanguagesResponse GetSupportedTenantLanguages(GetSupportedTenantLanguagesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws/posconfigmsg:getSupportedTenantLa" +
            "nguagesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSupportedTenantLanguagesResponse> GetSupportedTenantLanguagesAsync(GetSupportedTenantLanguagesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRightByIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRightByIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRightByIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRightByIdResponse1 GetRightById(GetRightByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRightByIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetRightByIdResponse1> GetRightByIdAsync(GetRightByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllRightsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllRightsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllRightsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllRightsResponse GetAllRights(GetAllRightsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllRightsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllRightsResponse> GetAllRightsAsync(GetAllRightsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRoleByIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRoleByIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRoleByIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRoleByIdResponse1 GetRoleById(GetRoleByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRoleByIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetRoleByIdResponse1> GetRoleByIdAsync(GetRoleByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllRolesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllRolesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllRolesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllRolesResponse GetAllRoles(GetAllRolesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllRolesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllRolesResponse> GetAllRolesAsync(GetAllRolesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getUserRolesByUserIdIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getUserRolesByUserIdIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getUserRolesByUserIdIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetUserRolesByUserIdResponse1 GetUserRolesByUserId(GetUserRolesByUserIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getUserRolesByUserIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetUserRolesByUserIdResponse1> GetUserRolesByUserIdAsync(GetUserRolesByUserIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllUserRolesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllUserRolesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllUserRolesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllUserRolesResponse GetAllUserRoles(GetAllUserRolesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllUserRolesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllUserRolesResponse> GetAllUserRolesAsync(GetAllUserRolesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRightsForUserIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRightsForUserIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRightsForUserIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRightsForUserResponse GetRightsForUser(GetRightsForUserRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getRightsForUserIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetRightsForUserResponse> GetRightsForUserAsync(GetRightsForUserRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPropertyIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPropertyIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPropertyIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPropertyResponse1 GetProperty(GetPropertyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPropertyIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPropertyResponse1> GetPropertyAsync(GetPropertyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPropertiesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPropertiesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPropertiesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPropertiesResponse GetProperties(GetPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPropertiesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPropertiesResponse> GetPropertiesAsync(GetPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllPropertiesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllPropertiesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllPropertiesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllPropertiesResponse GetAllProperties(GetAllPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getAllPropertiesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllPropertiesResponse> GetAllPropertiesAsync(GetAllPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePropertyIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePropertyIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePropertyIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeletePropertyResponse1 DeleteProperty(DeletePropertyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePropertyIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeletePropertyResponse1> DeletePropertyAsync(DeletePropertyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePropertiesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePropertiesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePropertiesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeletePropertiesResponse1 DeleteProperties(DeletePropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePropertiesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeletePropertiesResponse1> DeletePropertiesAsync(DeletePropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteAllPropertiesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteAllPropertiesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteAllPropertiesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteAllPropertiesResponse1 DeleteAllProperties(DeleteAllPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteAllPropertiesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteAllPropertiesResponse1> DeleteAllPropertiesAsync(DeleteAllPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTemplateResponse1 GetTemplate(GetTemplateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTemplateResponse1> GetTemplateAsync(GetTemplateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplatesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplatesIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplatesIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTemplatesResponse GetTemplates(GetTemplatesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplatesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTemplatesResponse> GetTemplatesAsync(GetTemplatesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateHeadersIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateHeadersIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateHeadersIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTemplateHeadersResponse GetTemplateHeaders(GetTemplateHeadersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateHeadersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTemplateHeadersResponse> GetTemplateHeadersAsync(GetTemplateHeadersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateHeaderIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateHeaderIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateHeaderIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTemplateHeaderResponse1 GetTemplateHeader(GetTemplateHeaderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getTemplateHeaderIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTemplateHeaderResponse1> GetTemplateHeaderAsync(GetTemplateHeaderRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveTemplateIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveTemplateIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveTemplateIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveTemplateResponse1 SaveTemplate(SaveTemplateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveTemplateIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveTemplateResponse1> SaveTemplateAsync(SaveTemplateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteTemplateIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteTemplateIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteTemplateIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteTemplateResponse1 DeleteTemplate(DeleteTemplateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteTemplateIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteTemplateResponse1> DeleteTemplateAsync(DeleteTemplateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getEpiConfigsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getEpiConfigsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getEpiConfigsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetEpiConfigsResponse GetEpiConfigs(GetEpiConfigsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getEpiConfigsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetEpiConfigsResponse> GetEpiConfigsAsync(GetEpiConfigsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveEpiConfigsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveEpiConfigsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveEpiConfigsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveEpiConfigsResponse1 SaveEpiConfigs(SaveEpiConfigsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveEpiConfigsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveEpiConfigsResponse1> SaveEpiConfigsAsync(SaveEpiConfigsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleEpiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleEpiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleEpiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPointOfSaleEpiConfigResponse1 GetPointOfSaleEpiConfig(GetPointOfSaleEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleEpiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPointOfSaleEpiConfigResponse1> GetPointOfSaleEpiConfigAsync(GetPointOfSaleEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:savePointOfSaleEpiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:savePointOfSaleEpiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:savePointOfSaleEpiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SavePointOfSaleEpiConfigResponse1 SavePointOfSaleEpiConfig(SavePointOfSaleEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:savePointOfSaleEpiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SavePointOfSaleEpiConfigResponse1> SavePointOfSaleEpiConfigAsync(SavePointOfSaleEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePointOfSaleEpiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePointOfSaleEpiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePointOfSaleEpiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeletePointOfSaleEpiConfigResponse1 DeletePointOfSaleEpiConfig(DeletePointOfSaleEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePointOfSaleEpiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeletePointOfSaleEpiConfigResponse1> DeletePointOfSaleEpiConfigAsync(DeletePointOfSaleEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteEpiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteEpiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteEpiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteEpiConfigResponse1 DeleteEpiConfig(DeleteEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteEpiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteEpiConfigResponse1> DeleteEpiConfigAsync(DeleteEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveEpiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveEpiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveEpiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveEpiConfigResponse1 SaveEpiConfig(SaveEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveEpiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveEpiConfigResponse1> SaveEpiConfigAsync(SaveEpiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleEpiConfigsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleEpiConfigsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleEpiConfigsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPointOfSaleEpiConfigsResponse GetPointOfSaleEpiConfigs(GetPointOfSaleEpiConfigsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleEpiConfigsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPointOfSaleEpiConfigsResponse> GetPointOfSaleEpiConfigsAsync(GetPointOfSaleEpiConfigsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getFdiConfigsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getFdiConfigsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getFdiConfigsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetFdiConfigsResponse GetFdiConfigs(GetFdiConfigsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getFdiConfigsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetFdiConfigsResponse> GetFdiConfigsAsync(GetFdiConfigsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveFdiConfigsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveFdiConfigsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveFdiConfigsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveFdiConfigsResponse1 SaveFdiConfigs(SaveFdiConfigsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveFdiConfigsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveFdiConfigsResponse1> SaveFdiConfigsAsync(SaveFdiConfigsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleFdiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleFdiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleFdiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPointOfSaleFdiConfigResponse1 GetPointOfSaleFdiConfig(GetPointOfSaleFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleFdiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPointOfSaleFdiConfigResponse1> GetPointOfSaleFdiConfigAsync(GetPointOfSaleFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:savePointOfSaleFdiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:savePointOfSaleFdiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:savePointOfSaleFdiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SavePointOfSaleFdiConfigResponse1 SavePointOfSaleFdiConfig(SavePointOfSaleFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:savePointOfSaleFdiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SavePointOfSaleFdiConfigResponse1> SavePointOfSaleFdiConfigAsync(SavePointOfSaleFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePointOfSaleFdiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePointOfSaleFdiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePointOfSaleFdiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeletePointOfSaleFdiConfigResponse1 DeletePointOfSaleFdiConfig(DeletePointOfSaleFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deletePointOfSaleFdiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeletePointOfSaleFdiConfigResponse1> DeletePointOfSaleFdiConfigAsync(DeletePointOfSaleFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteFdiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteFdiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteFdiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteFdiConfigResponse1 DeleteFdiConfig(DeleteFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:deleteFdiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteFdiConfigResponse1> DeleteFdiConfigAsync(DeleteFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveFdiConfigIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveFdiConfigIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveFdiConfigIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveFdiConfigResponse1 SaveFdiConfig(SaveFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:saveFdiConfigIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveFdiConfigResponse1> SaveFdiConfigAsync(SaveFdiConfigRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleFdiConfigsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleFdiConfigsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(ExceptionInfo), Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleFdiConfigsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPointOfSaleFdiConfigsResponse GetPointOfSaleFdiConfigs(GetPointOfSaleFdiConfigsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dcm/pointofsale/v23/posconfigws:getPointOfSaleFdiConfigsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPointOfSaleFdiConfigsResponse> GetPointOfSaleFdiConfigsAsync(GetPointOfSaleFdiConfigsRequest1 request);
    }
}
