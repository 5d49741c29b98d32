namespace TorvoZo.Oss.ContactServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.ContactServiceInterface", Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactws", ConfigurationName="TorvoZo.Oss.ContactServices.Proxy.TorvozoContactServiceInterface")]
    public interface TorvozoContactServiceInterface
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsPagedIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TooManyRowsFoundException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsPagedIn", Name="TooManyRowsFoundException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsPagedIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactsPagedResponse1 GetContactsPaged(GetContactsPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsPagedIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactsPagedResponse1> GetContactsPagedAsync(GetContactsPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsCompressedP" +
            "agedIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TooManyRowsFoundException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsCompressedPagedIn", Name="TooManyRowsFoundException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsCompressedPagedIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactsCompressedPagedResponse1 GetContactsCompressedPaged(GetContactsCompressedPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsCompressedP" +
            "agedIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactsCompressedPagedResponse1> GetContactsCompressedPagedAsync(GetContactsCompressedPagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TooManyRowsFoundException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsIn", Name="TooManyRowsFoundException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactsResponse1 GetContacts(GetContactsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactsResponse1> GetContactsAsync(GetContactsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsCompressedIn" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TooManyRowsFoundException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsCompressedIn", Name="TooManyRowsFoundException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsCompressedIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactsCompressedResponse1 GetContactsCompressed(GetContactsCompressedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsCompressedIn" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactsCompressedResponse1> GetContactsCompressedAsync(GetContactsCompressedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactResponse1 GetContact(GetContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactResponse1> GetContactAsync(GetContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactCompressedI" +
            "n", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactCompressedIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactCompressedResponse1 GetContactCompressed(GetContactCompressedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactCompressedI" +
            "n", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactCompressedResponse1> GetContactCompressedAsync(GetContactCompressedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        DeleteContactResponse1 DeleteContact(DeleteContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteContactResponse1> DeleteContactAsync(DeleteContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactGroupIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactGroupIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        DeleteContactGroupResponse1 DeleteContactGroup(DeleteContactGroupRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactGroupIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteContactGroupResponse1> DeleteContactGroupAsync(DeleteContactGroupRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactsIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        DeleteContactsResponse1 DeleteContacts(DeleteContactsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteContactsResponse1> DeleteContactsAsync(DeleteContactsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:createAnonymizedContact" +
            "In", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        CreateAnonymizedContactResponse1 CreateAnonymizedContact(CreateAnonymizedContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:createAnonymizedContact" +
            "In", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateAnonymizedContactResponse1> CreateAnonymizedContactAsync(CreateAnonymizedContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:createContactIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContactValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:createContactIn", Name="ContactValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:createContactIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        CreateContactResponse1 CreateContact(CreateContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:createContactIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateContactResponse1> CreateContactAsync(CreateContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ContactValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactIn", Name="ContactValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        UpdateContactResponse1 UpdateContact(UpdateContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactIn", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateContactResponse1> UpdateContactAsync(UpdateContactRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactAddressIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactAddressIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactAddressResponse1 GetContactAddress(GetContactAddressRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactAddressIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactAddressResponse1> GetContactAddressAsync(GetContactAddressRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactAddressesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactAddressesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactAddressesResponse1 GetContactAddresses(GetContactAddressesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactAddressesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactAddressesResponse1> GetContactAddressesAsync(GetContactAddressesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:createContactAddressIn" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:createContactAddressIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        CreateContactAddressResponse1 CreateContactAddress(CreateContactAddressRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:createContactAddressIn" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateContactAddressResponse1> CreateContactAddressAsync(CreateContactAddressRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactAddressIn" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactAddressIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactAddressIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        UpdateContactAddressResponse1 UpdateContactAddress(UpdateContactAddressRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactAddressIn" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateContactAddressResponse1> UpdateContactAddressAsync(UpdateContactAddressRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactsAddress" +
            "In", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactsAddressIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactsAddressIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        UpdateContactsAddressResponse1 UpdateContactsAddress(UpdateContactsAddressRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:updateContactsAddress" +
            "In", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateContactsAddressResponse1> UpdateContactsAddressAsync(UpdateContactsAddressRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactImageIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactImageIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactImageIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactImageResponse1 GetContactImage(GetContactImageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactImageIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactImageResponse1> GetContactImageAsync(GetContactImageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactImagesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactImagesIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactImagesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactImagesResponse1 GetContactImages(GetContactImagesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactImagesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactImagesResponse1> GetContactImagesAsync(GetContactImagesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:saveContactImageIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:saveContactImageIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:saveContactImageIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        SaveContactImageResponse1 SaveContactImage(SaveContactImageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:saveContactImageIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveContactImageResponse1> SaveContactImageAsync(SaveContactImageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactImageIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FieldValidationException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactImageIn", Name="FieldValidationException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactImageIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        DeleteContactImageResponse1 DeleteContactImage(DeleteContactImageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:deleteContactImageIn", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteContactImageResponse1> DeleteContactImageAsync(DeleteContactImageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getGroupMembersIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetGroupMembersResponse1 GetGroupMembers(GetGroupMembersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getGroupMembersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetGroupMembersResponse1> GetGroupMembersAsync(GetGroupMembersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:addGroupMemberIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        AddGroupMemberResponse1 AddGroupMember(AddGroupMemberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:addGroupMemberIn", ReplyAction="*")]
        System.Threading.Tasks.Task<AddGroupMemberResponse1> AddGroupMemberAsync(AddGroupMemberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:removeGroupMemberIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        RemoveGroupMemberResponse1 RemoveGroupMember(RemoveGroupMemberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:removeGroupMemberIn", ReplyAction="*")]
        System.Threading.Tasks.Task<RemoveGroupMemberResponse1> RemoveGroupMemberAsync(RemoveGroupMemberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:saveContactGroupIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        SaveContactGroupResponse1 SaveContactGroup(SaveContactGroupRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:saveContactGroupIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveContactGroupResponse1> SaveContactGroupAsync(SaveContactGroupRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:saveContactGroupWithoutM" +
            "embersIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        SaveContactGroupWithoutMembersResponse1 SaveContactGroupWithoutMembers(SaveContactGroupWithoutMembersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:saveContactGroupWithoutM" +
            "embersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveContactGroupWithoutMembersResponse1> SaveContactGroupWithoutMembersAsync(SaveContactGroupWithoutMembersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactGroupResponse1 GetContactGroup(GetContactGroupRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactGroupResponse1> GetContactGroupAsync(GetContactGroupRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupWithoutM" +
            "embersIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactGroupWithoutMembersResponse1 GetContactGroupWithoutMembers(GetContactGroupWithoutMembersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupWithoutM" +
            "embersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactGroupWithoutMembersResponse1> GetContactGroupWithoutMembersAsync(GetContactGroupWithoutMembersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupsIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactGroupsResponse1 GetContactGroups(GetContactGroupsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactGroupsResponse1> GetContactGroupsAsync(GetContactGroupsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupsWithou" +
            "tMembersIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactGroupsWithoutMembersResponse1 GetContactGroupsWithoutMembers(GetContactGroupsWithoutMembersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupsWithou" +
            "tMembersIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactGroupsWithoutMembersResponse1> GetContactGroupsWithoutMembersAsync(GetContactGroupsWithoutMembersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupOwnerIdByGr" +
            "oupIdIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactGroupOwnerIdByGroupIdResponse1 GetContactGroupOwnerIdByGroupId(GetContactGroupOwnerIdByGroupIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupOwnerIdByGr" +
            "oupIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactGroupOwnerIdByGroupIdResponse1> GetContactGroupOwnerIdByGroupIdAsync(GetContactGroupOwnerIdByGroupIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupIdsByGroup" +
            "OwnerIdIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactGroupIdsByGroupOwnerIdResponse GetContactGroupIdsByGroupOwnerId(GetContactGroupIdsByGroupOwnerIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupIdsByGroup" +
            "OwnerIdIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactGroupIdsByGroupOwnerIdResponse> GetContactGroupIdsByGroupOwnerIdAsync(GetContactGroupIdsByGroupOwnerIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsExpirationDat" +
            "esIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsExpirationDatesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactsExpirationDatesResponse1 GetContactsExpirationDates(GetContactsExpirationDatesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactsExpirationDat" +
            "esIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactsExpirationDatesResponse1> GetContactsExpirationDatesAsync(GetContactsExpirationDatesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactTypesIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactTypesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactTypesResponse GetContactTypes(GetContactTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactTypesIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactTypesResponse> GetContactTypesAsync(GetContactTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactTypeIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactTypeIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactTypeResponse1 GetContactType(GetContactTypeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactTypeIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactTypeResponse1> GetContactTypeAsync(GetContactTypeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupTypesIn" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupTypesIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactGroupTypesResponse GetContactGroupTypes(GetContactGroupTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupTypesIn" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactGroupTypesResponse> GetContactGroupTypesAsync(GetContactGroupTypesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupTypeIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidIdException), Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupTypeIn", Name="InvalidIdException", Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetContactGroupTypeResponse1 GetContactGroupType(GetContactGroupTypeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getContactGroupTypeIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetContactGroupTypeResponse1> GetContactGroupTypeAsync(GetContactGroupTypeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BusinessException))]
        [System.ServiceModel.ServiceKnownType(typeof(PagingRequest))]
        GetVersionResponse1 GetVersion(GetVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/saleschannel/v16/contactws:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request);
    }
}
