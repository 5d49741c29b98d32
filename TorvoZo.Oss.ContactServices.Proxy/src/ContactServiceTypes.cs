namespace TorvoZo.Oss.ContactServices.Proxy {
    using System;
    using System.Collections.Generic;
    using TorvoZo.Oss.Common;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactsResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsRequest GetContactsRequest;
        
        public GetContactsRequest1() {
        }
        
        public GetContactsRequest1(AuthenticationHeader AuthenticationHeader, GetContactsRequest GetContactsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactsRequest = GetContactsRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsResponse GetContactsResponse;
        
        public GetContactsResponse1() {
        }
        
        public GetContactsResponse1(GetContactsResponse GetContactsResponse) {
            this.GetContactsResponse = GetContactsResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactsCompressedRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactsCompressedResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactsCompressedRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsCompressedRequest GetContactsCompressedRequest;
        
        public GetContactsCompressedRequest1() {
        }
        
        public GetContactsCompressedRequest1(AuthenticationHeader AuthenticationHeader, GetContactsCompressedRequest GetContactsCompressedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactsCompressedRequest = GetContactsCompressedRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactsCompressedResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsCompressedResponse GetContactsCompressedResponse;
        
        public GetContactsCompressedResponse1() {
        }
        
        public GetContactsCompressedResponse1(GetContactsCompressedResponse GetContactsCompressedResponse) {
            this.GetContactsCompressedResponse = GetContactsCompressedResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactRequest {
        
        private string contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactResponse {
        
        private Contact contactField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Contact Contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactRequest GetContactRequest;
        
        public GetContactRequest1() {
        }
        
        public GetContactRequest1(AuthenticationHeader AuthenticationHeader, GetContactRequest GetContactRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactRequest = GetContactRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactResponse GetContactResponse;
        
        public GetContactResponse1() {
        }
        
        public GetContactResponse1(GetContactResponse GetContactResponse) {
            this.GetContactResponse = GetContactResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactCompressedRequest {
        
        private string contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactCompressedResponse {
        
        private ContactCompressed contactField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactCompressed Contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactCompressedRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactCompressedRequest GetContactCompressedRequest;
        
        public GetContactCompressedRequest1() {
        }
        
        public GetContactCompressedRequest1(AuthenticationHeader AuthenticationHeader, GetContactCompressedRequest GetContactCompressedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactCompressedRequest = GetContactCompressedRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactCompressedResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactCompressedResponse GetContactCompressedResponse;
        
        public GetContactCompressedResponse1() {
        }
        
        public GetContactCompressedResponse1(GetContactCompressedResponse GetContactCompressedResponse) {
            this.GetContactCompressedResponse = GetContactCompressedResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class DeleteContactRequest {
        
        private string contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class DeleteContactResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContactRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public DeleteContactRequest DeleteContactRequest;
        
        public DeleteContactRequest1() {
        }
        
        public DeleteContactRequest1(AuthenticationHeader AuthenticationHeader, DeleteContactRequest DeleteContactRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteContactRequest = DeleteContactRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContactResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public DeleteContactResponse DeleteContactResponse;
        
        public DeleteContactResponse1() {
        }
        
        public DeleteContactResponse1(DeleteContactResponse DeleteContactResponse) {
            this.DeleteContactResponse = DeleteContactResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class DeleteContactGroupRequest {
        
        private string contactGroupIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactGroupId {
            get {
                return this.contactGroupIdField;
            }
            set {
                this.contactGroupIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class DeleteContactGroupResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContactGroupRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public DeleteContactGroupRequest DeleteContactGroupRequest;
        
        public DeleteContactGroupRequest1() {
        }
        
        public DeleteContactGroupRequest1(AuthenticationHeader AuthenticationHeader, DeleteContactGroupRequest DeleteContactGroupRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteContactGroupRequest = DeleteContactGroupRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContactGroupResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public DeleteContactGroupResponse DeleteContactGroupResponse;
        
        public DeleteContactGroupResponse1() {
        }
        
        public DeleteContactGroupResponse1(DeleteContactGroupResponse DeleteContactGroupResponse) {
            this.DeleteContactGroupResponse = DeleteContactGroupResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class DeleteContactsRequest {
        
        private string[] contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContactId", Order=0)]
        public string[] ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class DeleteContactsResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContactsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public DeleteContactsRequest DeleteContactsRequest;
        
        public DeleteContactsRequest1() {
        }
        
        public DeleteContactsRequest1(AuthenticationHeader AuthenticationHeader, DeleteContactsRequest DeleteContactsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteContactsRequest = DeleteContactsRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContactsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public DeleteContactsResponse DeleteContactsResponse;
        
        public DeleteContactsResponse1() {
        }
        
        public DeleteContactsResponse1(DeleteContactsResponse DeleteContactsResponse) {
            this.DeleteContactsResponse = DeleteContactsResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class CreateAnonymizedContactRequest {
        
        private System.DateTime deletionDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime DeletionDate {
            get {
                return this.deletionDateField;
            }
            set {
                this.deletionDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class CreateAnonymizedContactResponse {
        
        private string contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateAnonymizedContactRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public CreateAnonymizedContactRequest CreateAnonymizedContactRequest;
        
        public CreateAnonymizedContactRequest1() {
        }
        
        public CreateAnonymizedContactRequest1(AuthenticationHeader AuthenticationHeader, CreateAnonymizedContactRequest CreateAnonymizedContactRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateAnonymizedContactRequest = CreateAnonymizedContactRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateAnonymizedContactResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public CreateAnonymizedContactResponse CreateAnonymizedContactResponse;
        
        public CreateAnonymizedContactResponse1() {
        }
        
        public CreateAnonymizedContactResponse1(CreateAnonymizedContactResponse CreateAnonymizedContactResponse) {
            this.CreateAnonymizedContactResponse = CreateAnonymizedContactResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class CreateContactRequest {
        
        private Contact contactField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Contact Contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class CreateContactResponse {
        
        private string contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateContactRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public CreateContactRequest CreateContactRequest;
        
        public CreateContactRequest1() {
        }
        
        public CreateContactRequest1(AuthenticationHeader AuthenticationHeader, CreateContactRequest CreateContactRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateContactRequest = CreateContactRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateContactResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public CreateContactResponse CreateContactResponse;
        
        public CreateContactResponse1() {
        }
        
        public CreateContactResponse1(CreateContactResponse CreateContactResponse) {
            this.CreateContactResponse = CreateContactResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class UpdateContactRequest {
        
        private Contact contactField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Contact Contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class UpdateContactResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContactRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public UpdateContactRequest UpdateContactRequest;
        
        public UpdateContactRequest1() {
        }
        
        public UpdateContactRequest1(AuthenticationHeader AuthenticationHeader, UpdateContactRequest UpdateContactRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdateContactRequest = UpdateContactRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContactResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public UpdateContactResponse UpdateContactResponse;
        
        public UpdateContactResponse1() {
        }
        
        public UpdateContactResponse1(UpdateContactResponse UpdateContactResponse) {
            this.UpdateContactResponse = UpdateContactResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactAddressRequest {
        
        private string addressIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AddressId {
            get {
                return this.addressIdField;
            }
            set {
                this.addressIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactAddressResponse {
        
        private Address addressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Address Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactAddressRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactAddressRequest GetContactAddressRequest;
        
        public GetContactAddressRequest1() {
        }
        
        public GetContactAddressRequest1(AuthenticationHeader AuthenticationHeader, GetContactAddressRequest GetContactAddressRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactAddressRequest = GetContactAddressRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactAddressResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactAddressResponse GetContactAddressResponse;
        
        public GetContactAddressResponse1() {
        }
        
        public GetContactAddressResponse1(GetContactAddressResponse GetContactAddressResponse) {
            this.GetContactAddressResponse = GetContactAddressResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactAddressesRequest {
        
        private string[] addressIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AddressId", Order=0)]
        public string[] AddressId {
            get {
                return this.addressIdField;
            }
            set {
                this.addressIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactAddressesResponse {
        
        private Address[] addressesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Address", Order=0)]
        public Address[] Addresses {
            get {
                return this.addressesField;
            }
            set {
                this.addressesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactAddressesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactAddressesRequest GetContactAddressesRequest;
        
        public GetContactAddressesRequest1() {
        }
        
        public GetContactAddressesRequest1(AuthenticationHeader AuthenticationHeader, GetContactAddressesRequest GetContactAddressesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactAddressesRequest = GetContactAddressesRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactAddressesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactAddressesResponse GetContactAddressesResponse;
        
        public GetContactAddressesResponse1() {
        }
        
        public GetContactAddressesResponse1(GetContactAddressesResponse GetContactAddressesResponse) {
            this.GetContactAddressesResponse = GetContactAddressesResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class CreateContactAddressRequest {
        
        private Address addressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Address Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class CreateContactAddressResponse {
        
        private string addressIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AddressId {
            get {
                return this.addressIdField;
            }
            set {
                this.addressIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateContactAddressRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public CreateContactAddressRequest CreateContactAddressRequest;
        
        public CreateContactAddressRequest1() {
        }
        
        public CreateContactAddressRequest1(AuthenticationHeader AuthenticationHeader, CreateContactAddressRequest CreateContactAddressRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateContactAddressRequest = CreateContactAddressRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateContactAddressResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public CreateContactAddressResponse CreateContactAddressResponse;
        
        public CreateContactAddressResponse1() {
        }
        
        public CreateContactAddressResponse1(CreateContactAddressResponse CreateContactAddressResponse) {
            this.CreateContactAddressResponse = CreateContactAddressResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class UpdateContactAddressRequest {
        
        private Address addressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Address Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class UpdateContactAddressResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContactAddressRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public UpdateContactAddressRequest UpdateContactAddressRequest;
        
        public UpdateContactAddressRequest1() {
        }
        
        public UpdateContactAddressRequest1(AuthenticationHeader AuthenticationHeader, UpdateContactAddressRequest UpdateContactAddressRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdateContactAddressRequest = UpdateContactAddressRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContactAddressResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public UpdateContactAddressResponse UpdateContactAddressResponse;
        
        public UpdateContactAddressResponse1() {
        }
        
        public UpdateContactAddressResponse1(UpdateContactAddressResponse UpdateContactAddressResponse) {
            this.UpdateContactAddressResponse = UpdateContactAddressResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class UpdateContactsAddressRequest {
        
        private string[] contactIdField;
        
        private Address addressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContactId", Order=0)]
        public string[] ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Address Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class UpdateContactsAddressResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContactsAddressRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public UpdateContactsAddressRequest UpdateContactsAddressRequest;
        
        public UpdateContactsAddressRequest1() {
        }
        
        public UpdateContactsAddressRequest1(AuthenticationHeader AuthenticationHeader, UpdateContactsAddressRequest UpdateContactsAddressRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdateContactsAddressRequest = UpdateContactsAddressRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContactsAddressResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public UpdateContactsAddressResponse UpdateContactsAddressResponse;
        
        public UpdateContactsAddressResponse1() {
        }
        
        public UpdateContactsAddressResponse1(UpdateContactsAddressResponse UpdateContactsAddressResponse) {
            this.UpdateContactsAddressResponse = UpdateContactsAddressResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactImageRequest {
        
        private string contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactImageResponse {
        
        private Image imageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Image Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactImageRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactImageRequest GetContactImageRequest;
        
        public GetContactImageRequest1() {
        }
        
        public GetContactImageRequest1(AuthenticationHeader AuthenticationHeader, GetContactImageRequest GetContactImageRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactImageRequest = GetContactImageRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactImageResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactImageResponse GetContactImageResponse;
        
        public GetContactImageResponse1() {
        }
        
        public GetContactImageResponse1(GetContactImageResponse GetContactImageResponse) {
            this.GetContactImageResponse = GetContactImageResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactImagesRequest {
        
        private string[] contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContactId", Order=0)]
        public string[] ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactImagesResponse {
        
        private ContactImage[] contactImagesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContactImages", Order=0)]
        public ContactImage[] ContactImages {
            get {
                return this.contactImagesField;
            }
            set {
                this.contactImagesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactImagesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactImagesRequest GetContactImagesRequest;
        
        public GetContactImagesRequest1() {
        }
        
        public GetContactImagesRequest1(AuthenticationHeader AuthenticationHeader, GetContactImagesRequest GetContactImagesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactImagesRequest = GetContactImagesRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactImagesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactImagesResponse GetContactImagesResponse;
        
        public GetContactImagesResponse1() {
        }
        
        public GetContactImagesResponse1(GetContactImagesResponse GetContactImagesResponse) {
            this.GetContactImagesResponse = GetContactImagesResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class SaveContactImageRequest {
        
        private string contactIdField;
        
        private Image imageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Image Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class SaveContactImageResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveContactImageRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public SaveContactImageRequest SaveContactImageRequest;
        
        public SaveContactImageRequest1() {
        }
        
        public SaveContactImageRequest1(AuthenticationHeader AuthenticationHeader, SaveContactImageRequest SaveContactImageRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveContactImageRequest = SaveContactImageRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveContactImageResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public SaveContactImageResponse SaveContactImageResponse;
        
        public SaveContactImageResponse1() {
        }
        
        public SaveContactImageResponse1(SaveContactImageResponse SaveContactImageResponse) {
            this.SaveContactImageResponse = SaveContactImageResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class DeleteContactImageRequest {
        
        private string contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class DeleteContactImageResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContactImageRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public DeleteContactImageRequest DeleteContactImageRequest;
        
        public DeleteContactImageRequest1() {
        }
        
        public DeleteContactImageRequest1(AuthenticationHeader AuthenticationHeader, DeleteContactImageRequest DeleteContactImageRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteContactImageRequest = DeleteContactImageRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContactImageResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public DeleteContactImageResponse DeleteContactImageResponse;
        
        public DeleteContactImageResponse1() {
        }
        
        public DeleteContactImageResponse1(DeleteContactImageResponse DeleteContactImageResponse) {
            this.DeleteContactImageResponse = DeleteContactImageResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetGroupMembersRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetGroupMembersResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupMembersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetGroupMembersRequest GetGroupMembersRequest;
        
        public GetGroupMembersRequest1() {
        }
        
        public GetGroupMembersRequest1(AuthenticationHeader AuthenticationHeader, GetGroupMembersRequest GetGroupMembersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetGroupMembersRequest = GetGroupMembersRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupMembersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetGroupMembersResponse GetGroupMembersResponse;
        
        public GetGroupMembersResponse1() {
        }
        
        public GetGroupMembersResponse1(GetGroupMembersResponse GetGroupMembersResponse) {
            this.GetGroupMembersResponse = GetGroupMembersResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class AddGroupMemberRequest {
        
        private string contactGroupIdField;
        
        private string contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactGroupId {
            get {
                return this.contactGroupIdField;
            }
            set {
                this.contactGroupIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class AddGroupMemberResponse {
        
        private bool addedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Added {
            get {
                return this.addedField;
            }
            set {
                this.addedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddGroupMemberRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public AddGroupMemberRequest AddGroupMemberRequest;
        
        public AddGroupMemberRequest1() {
        }
        
        public AddGroupMemberRequest1(AuthenticationHeader AuthenticationHeader, AddGroupMemberRequest AddGroupMemberRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.AddGroupMemberRequest = AddGroupMemberRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddGroupMemberResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public AddGroupMemberResponse AddGroupMemberResponse;
        
        public AddGroupMemberResponse1() {
        }
        
        public AddGroupMemberResponse1(AddGroupMemberResponse AddGroupMemberResponse) {
            this.AddGroupMemberResponse = AddGroupMemberResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class RemoveGroupMemberRequest {
        
        private string contactGroupIdField;
        
        private string contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactGroupId {
            get {
                return this.contactGroupIdField;
            }
            set {
                this.contactGroupIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class RemoveGroupMemberResponse {
        
        private bool removedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Removed {
            get {
                return this.removedField;
            }
            set {
                this.removedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveGroupMemberRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public RemoveGroupMemberRequest RemoveGroupMemberRequest;
        
        public RemoveGroupMemberRequest1() {
        }
        
        public RemoveGroupMemberRequest1(AuthenticationHeader AuthenticationHeader, RemoveGroupMemberRequest RemoveGroupMemberRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.RemoveGroupMemberRequest = RemoveGroupMemberRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveGroupMemberResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public RemoveGroupMemberResponse RemoveGroupMemberResponse;
        
        public RemoveGroupMemberResponse1() {
        }
        
        public RemoveGroupMemberResponse1(RemoveGroupMemberResponse RemoveGroupMemberResponse) {
            this.RemoveGroupMemberResponse = RemoveGroupMemberResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class SaveContactGroupRequest {
        
        private ContactGroup contactGroupField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactGroup ContactGroup {
            get {
                return this.contactGroupField;
            }
            set {
                this.contactGroupField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class SaveContactGroupResponse {
        
        private string contactGroupIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactGroupId {
            get {
                return this.contactGroupIdField;
            }
            set {
                this.contactGroupIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveContactGroupRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public SaveContactGroupRequest SaveContactGroupRequest;
        
        public SaveContactGroupRequest1() {
        }
        
        public SaveContactGroupRequest1(AuthenticationHeader AuthenticationHeader, SaveContactGroupRequest SaveContactGroupRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveContactGroupRequest = SaveContactGroupRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveContactGroupResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public SaveContactGroupResponse SaveContactGroupResponse;
        
        public SaveContactGroupResponse1() {
        }
        
        public SaveContactGroupResponse1(SaveContactGroupResponse SaveContactGroupResponse) {
            this.SaveContactGroupResponse = SaveContactGroupResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class SaveContactGroupWithoutMembersRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class SaveContactGroupWithoutMembersResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveContactGroupWithoutMembersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public SaveContactGroupWithoutMembersRequest SaveContactGroupWithoutMembersRequest;
        
        public SaveContactGroupWithoutMembersRequest1() {
        }
        
        public SaveContactGroupWithoutMembersRequest1(AuthenticationHeader AuthenticationHeader, SaveContactGroupWithoutMembersRequest SaveContactGroupWithoutMembersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveContactGroupWithoutMembersRequest = SaveContactGroupWithoutMembersRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveContactGroupWithoutMembersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public SaveContactGroupWithoutMembersResponse SaveContactGroupWithoutMembersResponse;
        
        public SaveContactGroupWithoutMembersResponse1() {
        }
        
        public SaveContactGroupWithoutMembersResponse1(SaveContactGroupWithoutMembersResponse SaveContactGroupWithoutMembersResponse) {
            this.SaveContactGroupWithoutMembersResponse = SaveContactGroupWithoutMembersResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupRequest {
        
        private string contactGroupIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactGroupId {
            get {
                return this.contactGroupIdField;
            }
            set {
                this.contactGroupIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupResponse {
        
        private ContactGroup contactGroupField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactGroup ContactGroup {
            get {
                return this.contactGroupField;
            }
            set {
                this.contactGroupField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupRequest GetContactGroupRequest;
        
        public GetContactGroupRequest1() {
        }
        
        public GetContactGroupRequest1(AuthenticationHeader AuthenticationHeader, GetContactGroupRequest GetContactGroupRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactGroupRequest = GetContactGroupRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupResponse GetContactGroupResponse;
        
        public GetContactGroupResponse1() {
        }
        
        public GetContactGroupResponse1(GetContactGroupResponse GetContactGroupResponse) {
            this.GetContactGroupResponse = GetContactGroupResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupWithoutMembersRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupWithoutMembersResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupWithoutMembersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupWithoutMembersRequest GetContactGroupWithoutMembersRequest;
        
        public GetContactGroupWithoutMembersRequest1() {
        }
        
        public GetContactGroupWithoutMembersRequest1(AuthenticationHeader AuthenticationHeader, GetContactGroupWithoutMembersRequest GetContactGroupWithoutMembersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactGroupWithoutMembersRequest = GetContactGroupWithoutMembersRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupWithoutMembersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupWithoutMembersResponse GetContactGroupWithoutMembersResponse;
        
        public GetContactGroupWithoutMembersResponse1() {
        }
        
        public GetContactGroupWithoutMembersResponse1(GetContactGroupWithoutMembersResponse GetContactGroupWithoutMembersResponse) {
            this.GetContactGroupWithoutMembersResponse = GetContactGroupWithoutMembersResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupsRequest {
        
        private ContactGroupSearchCriteria contactGroupSearchCriteriaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactGroupSearchCriteria ContactGroupSearchCriteria {
            get {
                return this.contactGroupSearchCriteriaField;
            }
            set {
                this.contactGroupSearchCriteriaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupsResponse {
        
        private ContactGroup[] contactGroupsField;
        
        private PagedResult pagedResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContactGroups", Order=0)]
        public ContactGroup[] ContactGroups {
            get {
                return this.contactGroupsField;
            }
            set {
                this.contactGroupsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PagedResult PagedResult {
            get {
                return this.pagedResultField;
            }
            set {
                this.pagedResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupsRequest GetContactGroupsRequest;
        
        public GetContactGroupsRequest1() {
        }
        
        public GetContactGroupsRequest1(AuthenticationHeader AuthenticationHeader, GetContactGroupsRequest GetContactGroupsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactGroupsRequest = GetContactGroupsRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupsResponse GetContactGroupsResponse;
        
        public GetContactGroupsResponse1() {
        }
        
        public GetContactGroupsResponse1(GetContactGroupsResponse GetContactGroupsResponse) {
            this.GetContactGroupsResponse = GetContactGroupsResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupsWithoutMembersRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupsWithoutMembersResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupsWithoutMembersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupsWithoutMembersRequest GetContactGroupsWithoutMembersRequest;
        
        public GetContactGroupsWithoutMembersRequest1() {
        }
        
        public GetContactGroupsWithoutMembersRequest1(AuthenticationHeader AuthenticationHeader, GetContactGroupsWithoutMembersRequest GetContactGroupsWithoutMembersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactGroupsWithoutMembersRequest = GetContactGroupsWithoutMembersRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupsWithoutMembersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupsWithoutMembersResponse GetContactGroupsWithoutMembersResponse;
        
        public GetContactGroupsWithoutMembersResponse1() {
        }
        
        public GetContactGroupsWithoutMembersResponse1(GetContactGroupsWithoutMembersResponse GetContactGroupsWithoutMembersResponse) {
            this.GetContactGroupsWithoutMembersResponse = GetContactGroupsWithoutMembersResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupOwnerIdByGroupIdRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupOwnerIdByGroupIdResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupOwnerIdByGroupIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupOwnerIdByGroupIdRequest GetContactGroupOwnerIdByGroupIdRequest;
        
        public GetContactGroupOwnerIdByGroupIdRequest1() {
        }
        
        public GetContactGroupOwnerIdByGroupIdRequest1(AuthenticationHeader AuthenticationHeader, GetContactGroupOwnerIdByGroupIdRequest GetContactGroupOwnerIdByGroupIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactGroupOwnerIdByGroupIdRequest = GetContactGroupOwnerIdByGroupIdRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupOwnerIdByGroupIdResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupOwnerIdByGroupIdResponse GetContactGroupOwnerIdByGroupIdResponse;
        
        public GetContactGroupOwnerIdByGroupIdResponse1() {
        }
        
        public GetContactGroupOwnerIdByGroupIdResponse1(GetContactGroupOwnerIdByGroupIdResponse GetContactGroupOwnerIdByGroupIdResponse) {
            this.GetContactGroupOwnerIdByGroupIdResponse = GetContactGroupOwnerIdByGroupIdResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactGroupIdsByGroupOwnerIdRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactGroupIdsByGroupOwnerIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactGroupIdsByGroupOwnerIdRequest GetContactGroupIdsByGroupOwnerIdRequest;
        
        public GetContactGroupIdsByGroupOwnerIdRequest1() {
        }
        
        public GetContactGroupIdsByGroupOwnerIdRequest1(AuthenticationHeader AuthenticationHeader, GetContactGroupIdsByGroupOwnerIdRequest GetContactGroupIdsByGroupOwnerIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactGroupIdsByGroupOwnerIdRequest = GetContactGroupIdsByGroupOwnerIdRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactsExpirationDatesRequest {
        
        private string[] contactIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContactId", Order=0)]
        public string[] ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactsExpirationDatesResponse {
        
        private ContactExpirationDates[] contactExpirationDatesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContactExpirationDates", Order=0)]
        public ContactExpirationDates[] ContactExpirationDates {
            get {
                return this.contactExpirationDatesField;
            }
            set {
                this.contactExpirationDatesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactsExpirationDatesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsExpirationDatesRequest GetContactsExpirationDatesRequest;
        
        public GetContactsExpirationDatesRequest1() {
        }
        
        public GetContactsExpirationDatesRequest1(AuthenticationHeader AuthenticationHeader, GetContactsExpirationDatesRequest GetContactsExpirationDatesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactsExpirationDatesRequest = GetContactsExpirationDatesRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContactsExpirationDatesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsExpirationDatesResponse GetContactsExpirationDatesResponse;
        
        public GetContactsExpirationDatesResponse1() {
        }
        
        public GetContactsExpirationDatesResponse1(GetContactsExpirationDatesResponse GetContactsExpirationDatesResponse) {
            this.GetContactsExpirationDatesResponse = GetContactsExpirationDatesResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactTypesRequest {
        
        private ContactTypeSearchCriteria contactTypeSearchCriteriaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactTypeSearchCriteria ContactTypeSearchCriteria {
            get {
                return this.contactTypeSearchCriteriaField;
            }
            set {
                this.contactTypeSearchCriteriaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetContactGroupIdsByGroupOwnerIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetContactGroupIdsByGroupOwnerIdResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ContactGroupId", IsNullable=false)]
        public string[] GetContactGroupIdsByGroupOwnerIdResponse1;
        
        public GetContactGroupIdsByGroupOwnerIdResponse() {
        }
        
        public GetContactGroupIdsByGroupOwnerIdResponse(string[] GetContactGroupIdsByGroupOwnerIdResponse1) {
            this.GetContactGroupIdsByGroupOwnerIdResponse1 = GetContactGroupIdsByGroupOwnerIdResponse1;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public class GroupInfo {
        
        private string idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string typeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public GroupInfo() {
        }
        
        internal GroupInfo(Contacts.GroupInfo groupInfo) {
            this.Id = ContactService.ConvertGuid(groupInfo.Id);
            this.Name = groupInfo.Name;
            this.Description = groupInfo.Description;
            this.Type = groupInfo.Type;
        }
        
        internal Contacts.GroupInfo Convert() {
            var groupInfo = new Contacts.GroupInfo(new Guid(this.Id), this.Name);
            groupInfo.Description = this.Description;
            groupInfo.Type = this.Type;
            return groupInfo;
        }
        
        internal static List<Contacts.GroupInfo> Convert(List<GroupInfo> groups) {
            var result = new List<Contacts.GroupInfo>();
            if (groups != null) {
                foreach (GroupInfo group in groups) {
                    result.Add(group.Convert());
                }
            }
            return result;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public class CustomerInfo {
        
        private string taxNumberField;
        
        private string passportNumberField;
        
        private string contractNumberField;
        
        private System.DateTime contractDateField;
        
        private bool contractDateFieldSpecified;
        
        private string remarkField;
        
        private decimal depositField;
        
        private bool depositFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TaxNumber {
            get {
                return this.taxNumberField;
            }
            set {
                this.taxNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PassportNumber {
            get {
                return this.passportNumberField;
            }
            set {
                this.passportNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ContractNumber {
            get {
                return this.contractNumberField;
            }
            set {
                this.contractNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime ContractDate {
            get {
                return this.contractDateField;
            }
            set {
                this.contractDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContractDateSpecified {
            get {
                return this.contractDateFieldSpecified;
            }
            set {
                this.contractDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal Deposit {
            get {
                return this.depositField;
            }
            set {
                this.depositField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepositSpecified {
            get {
                return this.depositFieldSpecified;
            }
            set {
                this.depositFieldSpecified = value;
            }
        }
        
        public CustomerInfo() {
        }
        
        internal CustomerInfo(Contacts.CustomerInfo customerInfo) {
            this.TaxNumber = customerInfo.TaxNumber;
            this.PassportNumber = customerInfo.PassportNumber;
            this.ContractNumber = customerInfo.ContractNumber;
            if (customerInfo.ContractDate.HasValue) {
                this.ContractDate = new DateTime(customerInfo.ContractDate.Value.Year, customerInfo.ContractDate.Value.Month, customerInfo.ContractDate.Value.Day);
                this.ContractDateSpecified = true;
            }
            this.Remark = customerInfo.Remark;
            if (customerInfo.Deposit.HasValue) {
                this.Deposit = customerInfo.Deposit.Value;
                this.DepositSpecified = true;
            }
        }
        
        internal Contacts.CustomerInfo Convert() {
            var customerInfo = new Contacts.CustomerInfo();
            customerInfo.TaxNumber = this.TaxNumber;
            customerInfo.PassportNumber = this.PassportNumber;
            customerInfo.ContractNumber = this.ContractNumber;
            if (this.ContractDateSpecified) {
                customerInfo.ContractDate = new Date(this.ContractDate);
            }
            customerInfo.Remark = this.Remark;
            if (this.DepositSpecified) {
                customerInfo.Deposit = this.Deposit;
            }
            return customerInfo;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class Image {
        
        private ImageTypeEnum imageTypeField;
        
        private long heightField;
        
        private long widthField;
        
        private long lengthField;
        
        private byte[] dataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ImageTypeEnum ImageType {
            get {
                return this.imageTypeField;
            }
            set {
                this.imageTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=4)]
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        public Image() {
        }
        
        internal Image(Photo photo) {
            this.ImageType = (ImageTypeEnum)Enum.Parse(typeof(ImageTypeEnum), photo.ImageType.ToString());
            this.Height = photo.Height;
            this.Width = photo.Width;
            this.Length = photo.DataLength;
            this.Data = photo.GetData();
        }
        
        internal Photo Convert() {
            return new Photo((PhotoType)Enum.Parse(typeof(PhotoType), ImageType.ToString()), (int)Height, (int)Width, Length, Data);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        PointOfSaleId,
        
        /// <remarks/>
        PointOfSaleName,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader", IncludeInSchema=false)]
    public enum Item1ChoiceType {
        
        /// <remarks/>
        SalesChannelId,
        
        /// <remarks/>
        SalesChannelName,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public enum ContactTypeEnum {
        
        /// <remarks/>
        B2C,
        
        /// <remarks/>
        B2B,
        
        /// <remarks/>
        Group,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public enum GenderTypeEnum {
        
        /// <remarks/>
        Male,
        
        /// <remarks/>
        Female,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum CountryCodeEnum {
        
        /// <remarks/>
        AD,
        
        /// <remarks/>
        AE,
        
        /// <remarks/>
        AF,
        
        /// <remarks/>
        AG,
        
        /// <remarks/>
        AI,
        
        /// <remarks/>
        AL,
        
        /// <remarks/>
        AM,
        
        /// <remarks/>
        AN,
        
        /// <remarks/>
        AO,
        
        /// <remarks/>
        AQ,
        
        /// <remarks/>
        AR,
        
        /// <remarks/>
        AS,
        
        /// <remarks/>
        AT,
        
        /// <remarks/>
        AU,
        
        /// <remarks/>
        AW,
        
        /// <remarks/>
        AX,
        
        /// <remarks/>
        AZ,
        
        /// <remarks/>
        BA,
        
        /// <remarks/>
        BB,
        
        /// <remarks/>
        BD,
        
        /// <remarks/>
        BE,
        
        /// <remarks/>
        BF,
        
        /// <remarks/>
        BG,
        
        /// <remarks/>
        BH,
        
        /// <remarks/>
        BI,
        
        /// <remarks/>
        BJ,
        
        /// <remarks/>
        BM,
        
        /// <remarks/>
        BN,
        
        /// <remarks/>
        BO,
        
        /// <remarks/>
        BR,
        
        /// <remarks/>
        BS,
        
        /// <remarks/>
        BT,
        
        /// <remarks/>
        BV,
        
        /// <remarks/>
        BW,
        
        /// <remarks/>
        BY,
        
        /// <remarks/>
        BZ,
        
        /// <remarks/>
        CA,
        
        /// <remarks/>
        CC,
        
        /// <remarks/>
        CD,
        
        /// <remarks/>
        CF,
        
        /// <remarks/>
        CG,
        
        /// <remarks/>
        CH,
        
        /// <remarks/>
        CI,
        
        /// <remarks/>
        CK,
        
        /// <remarks/>
        CL,
        
        /// <remarks/>
        CM,
        
        /// <remarks/>
        CN,
        
        /// <remarks/>
        CO,
        
        /// <remarks/>
        CR,
        
        /// <remarks/>
        CU,
        
        /// <remarks/>
        CV,
        
        /// <remarks/>
        CX,
        
        /// <remarks/>
        CY,
        
        /// <remarks/>
        CZ,
        
        /// <remarks/>
        DE,
        
        /// <remarks/>
        DJ,
        
        /// <remarks/>
        DK,
        
        /// <remarks/>
        DM,
        
        /// <remarks/>
        DO,
        
        /// <remarks/>
        DZ,
        
        /// <remarks/>
        EC,
        
        /// <remarks/>
        EE,
        
        /// <remarks/>
        EG,
        
        /// <remarks/>
        EH,
        
        /// <remarks/>
        ER,
        
        /// <remarks/>
        ES,
        
        /// <remarks/>
        ET,
        
        /// <remarks/>
        FI,
        
        /// <remarks/>
        FJ,
        
        /// <remarks/>
        FK,
        
        /// <remarks/>
        FM,
        
        /// <remarks/>
        FO,
        
        /// <remarks/>
        FR,
        
        /// <remarks/>
        GA,
        
        /// <remarks/>
        GB,
        
        /// <remarks/>
        GD,
        
        /// <remarks/>
        GE,
        
        /// <remarks/>
        GF,
        
        /// <remarks/>
        GH,
        
        /// <remarks/>
        GI,
        
        /// <remarks/>
        GL,
        
        /// <remarks/>
        GM,
        
        /// <remarks/>
        GN,
        
        /// <remarks/>
        GP,
        
        /// <remarks/>
        GQ,
        
        /// <remarks/>
        GR,
        
        /// <remarks/>
        GS,
        
        /// <remarks/>
        GT,
        
        /// <remarks/>
        GU,
        
        /// <remarks/>
        GW,
        
        /// <remarks/>
        GY,
        
        /// <remarks/>
        HK,
        
        /// <remarks/>
        HM,
        
        /// <remarks/>
        HN,
        
        /// <remarks/>
        HR,
        
        /// <remarks/>
        HT,
        
        /// <remarks/>
        HU,
        
        /// <remarks/>
        MessageId,
        
        /// <remarks/>
        IE,
        
        /// <remarks/>
        IL,
        
        /// <remarks/>
        IN,
        
        /// <remarks/>
        IO,
        
        /// <remarks/>
        IQ,
        
        /// <remarks/>
        IR,
        
        /// <remarks/>
        IS,
        
        /// <remarks/>
        IT,
        
        /// <remarks/>
        JM,
        
        /// <remarks/>
        JO,
        
        /// <remarks/>
        JP,
        
        /// <remarks/>
        KE,
        
        /// <remarks/>
        KG,
        
        /// <remarks/>
        KH,
        
        /// <remarks/>
        KI,
        
        /// <remarks/>
        KM,
        
        /// <remarks/>
        KN,
        
        /// <remarks/>
        KP,
        
        /// <remarks/>
        KR,
        
        /// <remarks/>
        KW,
        
        /// <remarks/>
        KY,
        
        /// <remarks/>
        KZ,
        
        /// <remarks/>
        LA,
        
        /// <remarks/>
        LB,
        
        /// <remarks/>
        LC,
        
        /// <remarks/>
        LI,
        
        /// <remarks/>
        LK,
        
        /// <remarks/>
        LR,
        
        /// <remarks/>
        LS,
        
        /// <remarks/>
        LT,
        
        /// <remarks/>
        LU,
        
        /// <remarks/>
        LV,
        
        /// <remarks/>
        LY,
        
        /// <remarks/>
        MA,
        
        /// <remarks/>
        MC,
        
        /// <remarks/>
        MD,
        
        /// <remarks/>
        MG,
        
        /// <remarks/>
        MH,
        
        /// <remarks/>
        MK,
        
        /// <remarks/>
        ML,
        
        /// <remarks/>
        MM,
        
        /// <remarks/>
        MN,
        
        /// <remarks/>
        MO,
        
        /// <remarks/>
        MP,
        
        /// <remarks/>
        MQ,
        
        /// <remarks/>
        MR,
        
        /// <remarks/>
        MS,
        
        /// <remarks/>
        MT,
        
        /// <remarks/>
        MU,
        
        /// <remarks/>
        MV,
        
        /// <remarks/>
        MW,
        
        /// <remarks/>
        MX,
        
        /// <remarks/>
        MY,
        
        /// <remarks/>
        MZ,
        
        /// <remarks/>
        NA,
        
        /// <remarks/>
        NC,
        
        /// <remarks/>
        NE,
        
        /// <remarks/>
        NF,
        
        /// <remarks/>
        NG,
        
        /// <remarks/>
        NI,
        
        /// <remarks/>
        NL,
        
        /// <remarks/>
        NO,
        
        /// <remarks/>
        NP,
        
        /// <remarks/>
        NR,
        
        /// <remarks/>
        NU,
        
        /// <remarks/>
        NZ,
        
        /// <remarks/>
        OM,
        
        /// <remarks/>
        PA,
        
        /// <remarks/>
        PE,
        
        /// <remarks/>
        PF,
        
        /// <remarks/>
        PG,
        
        /// <remarks/>
        PH,
        
        /// <remarks/>
        PK,
        
        /// <remarks/>
        PL,
        
        /// <remarks/>
        PM,
        
        /// <remarks/>
        PN,
        
        /// <remarks/>
        PR,
        
        /// <remarks/>
        PS,
        
        /// <remarks/>
        PT,
        
        /// <remarks/>
        PW,
        
        /// <remarks/>
        PY,
        
        /// <remarks/>
        QA,
        
        /// <remarks/>
        RE,
        
        /// <remarks/>
        RO,
        
        /// <remarks/>
        RS,
        
        /// <remarks/>
        RU,
        
        /// <remarks/>
        RW,
        
        /// <remarks/>
        SA,
        
        /// <remarks/>
        SB,
        
        /// <remarks/>
        SC,
        
        /// <remarks/>
        SD,
        
        /// <remarks/>
        SE,
        
        /// <remarks/>
        SG,
        
        /// <remarks/>
        SH,
        
        /// <remarks/>
        SI,
        
        /// <remarks/>
        SJ,
        
        /// <remarks/>
        SK,
        
        /// <remarks/>
        SL,
        
        /// <remarks/>
        SM,
        
        /// <remarks/>
        SN,
        
        /// <remarks/>
        SO,
        
        /// <remarks/>
        SR,
        
        /// <remarks/>
        ST,
        
        /// <remarks/>
        SV,
        
        /// <remarks/>
        SY,
        
        /// <remarks/>
        SZ,
        
        /// <remarks/>
        TC,
        
        /// <remarks/>
        TD,
        
        /// <remarks/>
        TF,
        
        /// <remarks/>
        TG,
        
        /// <remarks/>
        TH,
        
        /// <remarks/>
        TJ,
        
        /// <remarks/>
        TK,
        
        /// <remarks/>
        TL,
        
        /// <remarks/>
        TM,
        
        /// <remarks/>
        TN,
        
        /// <remarks/>
        TO,
        
        /// <remarks/>
        TR,
        
        /// <remarks/>
        TT,
        
        /// <remarks/>
        TV,
        
        /// <remarks/>
        TW,
        
        /// <remarks/>
        TZ,
        
        /// <remarks/>
        UA,
        
        /// <remarks/>
        UG,
        
        /// <remarks/>
        UM,
        
        /// <remarks/>
        US,
        
        /// <remarks/>
        UY,
        
        /// <remarks/>
        UZ,
        
        /// <remarks/>
        VA,
        
        /// <remarks/>
        VC,
        
        /// <remarks/>
        VE,
        
        /// <remarks/>
        VG,
        
        /// <remarks/>
        VI,
        
        /// <remarks/>
        VN,
        
        /// <remarks/>
        VU,
        
        /// <remarks/>
        WF,
        
        /// <remarks/>
        WS,
        
        /// <remarks/>
        YE,
        
        /// <remarks/>
        YT,
        
        /// <remarks/>
        ZA,
        
        /// <remarks/>
        ZM,
        
        /// <remarks/>
        ZW,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum LanguageCodeEnum {
        
        /// <remarks/>
        aa,
        
        /// <remarks/>
        ab,
        
        /// <remarks/>
        af,
        
        /// <remarks/>
        af_ZA,
        
        /// <remarks/>
        am,
        
        /// <remarks/>
        ar,
        
        /// <remarks/>
        ar_AE,
        
        /// <remarks/>
        ar_BH,
        
        /// <remarks/>
        ar_DZ,
        
        /// <remarks/>
        ar_EG,
        
        /// <remarks/>
        ar_IQ,
        
        /// <remarks/>
        ar_JO,
        
        /// <remarks/>
        ar_KW,
        
        /// <remarks/>
        ar_LB,
        
        /// <remarks/>
        ar_LY,
        
        /// <remarks/>
        ar_MA,
        
        /// <remarks/>
        ar_OM,
        
        /// <remarks/>
        ar_QA,
        
        /// <remarks/>
        ar_SA,
        
        /// <remarks/>
        ar_SD,
        
        /// <remarks/>
        ar_SY,
        
        /// <remarks/>
        ar_TN,
        
        /// <remarks/>
        ar_YE,
        
        /// <remarks/>
        ay,
        
        /// <remarks/>
        az,
        
        /// <remarks/>
        az_AZ_Cyrl,
        
        /// <remarks/>
        az_AZ_Latn,
        
        /// <remarks/>
        ba,
        
        /// <remarks/>
        be,
        
        /// <remarks/>
        be_BY,
        
        /// <remarks/>
        bg,
        
        /// <remarks/>
        bg_BG,
        
        /// <remarks/>
        bh,
        
        /// <remarks/>
        bi,
        
        /// <remarks/>
        bn,
        
        /// <remarks/>
        bo,
        
        /// <remarks/>
        br,
        
        /// <remarks/>
        ca,
        
        /// <remarks/>
        ca_ES,
        
        /// <remarks/>
        co,
        
        /// <remarks/>
        cs,
        
        /// <remarks/>
        cs_CZ,
        
        /// <remarks/>
        cy,
        
        /// <remarks/>
        da,
        
        /// <remarks/>
        da_DK,
        
        /// <remarks/>
        de,
        
        /// <remarks/>
        de_AT,
        
        /// <remarks/>
        de_CH,
        
        /// <remarks/>
        de_DE,
        
        /// <remarks/>
        de_LI,
        
        /// <remarks/>
        de_LU,
        
        /// <remarks/>
        dz,
        
        /// <remarks/>
        el,
        
        /// <remarks/>
        el_CY,
        
        /// <remarks/>
        el_GR,
        
        /// <remarks/>
        en,
        
        /// <remarks/>
        en_AU,
        
        /// <remarks/>
        en_BZ,
        
        /// <remarks/>
        en_CA,
        
        /// <remarks/>
        en_CB,
        
        /// <remarks/>
        en_GB,
        
        /// <remarks/>
        en_IE,
        
        /// <remarks/>
        en_IN,
        
        /// <remarks/>
        en_JM,
        
        /// <remarks/>
        en_MT,
        
        /// <remarks/>
        en_NZ,
        
        /// <remarks/>
        en_PH,
        
        /// <remarks/>
        en_SG,
        
        /// <remarks/>
        en_TT,
        
        /// <remarks/>
        en_US,
        
        /// <remarks/>
        en_ZA,
        
        /// <remarks/>
        en_ZW,
        
        /// <remarks/>
        eo,
        
        /// <remarks/>
        es,
        
        /// <remarks/>
        es_AR,
        
        /// <remarks/>
        es_BO,
        
        /// <remarks/>
        es_CL,
        
        /// <remarks/>
        es_CO,
        
        /// <remarks/>
        es_CR,
        
        /// <remarks/>
        es_DO,
        
        /// <remarks/>
        es_EC,
        
        /// <remarks/>
        es_ES,
        
        /// <remarks/>
        es_GT,
        
        /// <remarks/>
        es_HN,
        
        /// <remarks/>
        es_MX,
        
        /// <remarks/>
        es_NI,
        
        /// <remarks/>
        es_PA,
        
        /// <remarks/>
        es_PE,
        
        /// <remarks/>
        es_PR,
        
        /// <remarks/>
        es_PY,
        
        /// <remarks/>
        es_SV,
        
        /// <remarks/>
        es_US,
        
        /// <remarks/>
        es_UY,
        
        /// <remarks/>
        es_VE,
        
        /// <remarks/>
        et,
        
        /// <remarks/>
        et_EE,
        
        /// <remarks/>
        eu,
        
        /// <remarks/>
        eu_ES,
        
        /// <remarks/>
        fa,
        
        /// <remarks/>
        fa_IR,
        
        /// <remarks/>
        fi,
        
        /// <remarks/>
        fi_FI,
        
        /// <remarks/>
        fj,
        
        /// <remarks/>
        fo,
        
        /// <remarks/>
        fo_FO,
        
        /// <remarks/>
        fr,
        
        /// <remarks/>
        fr_BE,
        
        /// <remarks/>
        fr_CA,
        
        /// <remarks/>
        fr_CH,
        
        /// <remarks/>
        fr_FR,
        
        /// <remarks/>
        fr_LU,
        
        /// <remarks/>
        fr_MC,
        
        /// <remarks/>
        fy,
        
        /// <remarks/>
        ga,
        
        /// <remarks/>
        ga_IE,
        
        /// <remarks/>
        gd,
        
        /// <remarks/>
        gl,
        
        /// <remarks/>
        gl_ES,
        
        /// <remarks/>
        gn,
        
        /// <remarks/>
        gu,
        
        /// <remarks/>
        gu_IN,
        
        /// <remarks/>
        ha,
        
        /// <remarks/>
        he,
        
        /// <remarks/>
        he_IL,
        
        /// <remarks/>
        hi,
        
        /// <remarks/>
        hi_IN,
        
        /// <remarks/>
        hr,
        
        /// <remarks/>
        hr_HR,
        
        /// <remarks/>
        hu,
        
        /// <remarks/>
        hu_HU,
        
        /// <remarks/>
        hy,
        
        /// <remarks/>
        hy_AM,
        
        /// <remarks/>
        ia,
        
        /// <remarks/>
        id,
        
        /// <remarks/>
        id_ID,
        
        /// <remarks/>
        ie,
        
        /// <remarks/>
        ik,
        
        /// <remarks/>
        in_ID,
        
        /// <remarks/>
        is_IS,
        
        /// <remarks/>
        it,
        
        /// <remarks/>
        it_CH,
        
        /// <remarks/>
        it_IT,
        
        /// <remarks/>
        iw,
        
        /// <remarks/>
        iw_IL,
        
        /// <remarks/>
        ja,
        
        /// <remarks/>
        ja_JP,
        
        /// <remarks/>
        ji,
        
        /// <remarks/>
        jw,
        
        /// <remarks/>
        ka,
        
        /// <remarks/>
        ka_GE,
        
        /// <remarks/>
        kk,
        
        /// <remarks/>
        kk_KZ,
        
        /// <remarks/>
        kl,
        
        /// <remarks/>
        km,
        
        /// <remarks/>
        kn,
        
        /// <remarks/>
        kn_IN,
        
        /// <remarks/>
        ko,
        
        /// <remarks/>
        ko_KR,
        
        /// <remarks/>
        ks,
        
        /// <remarks/>
        ku,
        
        /// <remarks/>
        ky,
        
        /// <remarks/>
        ky_KG,
        
        /// <remarks/>
        la,
        
        /// <remarks/>
        ln,
        
        /// <remarks/>
        lo,
        
        /// <remarks/>
        lt,
        
        /// <remarks/>
        lt_LT,
        
        /// <remarks/>
        lv,
        
        /// <remarks/>
        lv_LV,
        
        /// <remarks/>
        mg,
        
        /// <remarks/>
        mi,
        
        /// <remarks/>
        mk,
        
        /// <remarks/>
        mk_MK,
        
        /// <remarks/>
        ml,
        
        /// <remarks/>
        mn,
        
        /// <remarks/>
        mn_MN,
        
        /// <remarks/>
        mo,
        
        /// <remarks/>
        mr,
        
        /// <remarks/>
        mr_IN,
        
        /// <remarks/>
        ms,
        
        /// <remarks/>
        ms_BN,
        
        /// <remarks/>
        ms_MY,
        
        /// <remarks/>
        mt,
        
        /// <remarks/>
        mt_MT,
        
        /// <remarks/>
        my,
        
        /// <remarks/>
        na,
        
        /// <remarks/>
        nb_NO,
        
        /// <remarks/>
        ne,
        
        /// <remarks/>
        nl,
        
        /// <remarks/>
        nl_BE,
        
        /// <remarks/>
        nl_NL,
        
        /// <remarks/>
        nn_NO,
        
        /// <remarks/>
        no,
        
        /// <remarks/>
        no_NO,
        
        /// <remarks/>
        oc,
        
        /// <remarks/>
        om,
        
        /// <remarks/>
        or,
        
        /// <remarks/>
        pa,
        
        /// <remarks/>
        pa_IN,
        
        /// <remarks/>
        pl,
        
        /// <remarks/>
        pl_PL,
        
        /// <remarks/>
        ps,
        
        /// <remarks/>
        pt,
        
        /// <remarks/>
        pt_BR,
        
        /// <remarks/>
        pt_PT,
        
        /// <remarks/>
        qu,
        
        /// <remarks/>
        rm,
        
        /// <remarks/>
        rn,
        
        /// <remarks/>
        ro,
        
        /// <remarks/>
        ro_RO,
        
        /// <remarks/>
        ru,
        
        /// <remarks/>
        ru_RU,
        
        /// <remarks/>
        rw,
        
        /// <remarks/>
        sa,
        
        /// <remarks/>
        sa_IN,
        
        /// <remarks/>
        sd,
        
        /// <remarks/>
        sg,
        
        /// <remarks/>
        sh,
        
        /// <remarks/>
        si,
        
        /// <remarks/>
        sk,
        
        /// <remarks/>
        sk_SK,
        
        /// <remarks/>
        sl,
        
        /// <remarks/>
        sl_SI,
        
        /// <remarks/>
        sm,
        
        /// <remarks/>
        sn,
        
        /// <remarks/>
        so,
        
        /// <remarks/>
        sq,
        
        /// <remarks/>
        sq_AL,
        
        /// <remarks/>
        sr,
        
        /// <remarks/>
        sr_BA,
        
        /// <remarks/>
        sr_CS,
        
        /// <remarks/>
        sr_ME,
        
        /// <remarks/>
        sr_RS,
        
        /// <remarks/>
        sr_SP_Cyrl,
        
        /// <remarks/>
        sr_SP_Latn,
        
        /// <remarks/>
        ss,
        
        /// <remarks/>
        st,
        
        /// <remarks/>
        su,
        
        /// <remarks/>
        sv,
        
        /// <remarks/>
        sv_FI,
        
        /// <remarks/>
        sv_SE,
        
        /// <remarks/>
        sw,
        
        /// <remarks/>
        sw_KE,
        
        /// <remarks/>
        ta,
        
        /// <remarks/>
        ta_IN,
        
        /// <remarks/>
        te,
        
        /// <remarks/>
        te_IN,
        
        /// <remarks/>
        tg,
        
        /// <remarks/>
        th,
        
        /// <remarks/>
        th_TH,
        
        /// <remarks/>
        ti,
        
        /// <remarks/>
        tk,
        
        /// <remarks/>
        tl,
        
        /// <remarks/>
        tn,
        
        /// <remarks/>
        to,
        
        /// <remarks/>
        tr,
        
        /// <remarks/>
        tr_TR,
        
        /// <remarks/>
        ts,
        
        /// <remarks/>
        tt,
        
        /// <remarks/>
        tt_RU,
        
        /// <remarks/>
        tw,
        
        /// <remarks/>
        uk,
        
        /// <remarks/>
        uk_UA,
        
        /// <remarks/>
        ur,
        
        /// <remarks/>
        ur_PK,
        
        /// <remarks/>
        uz,
        
        /// <remarks/>
        uz_UZ_Cyrl,
        
        /// <remarks/>
        uz_UZ_Latn,
        
        /// <remarks/>
        vi,
        
        /// <remarks/>
        vi_VN,
        
        /// <remarks/>
        vo,
        
        /// <remarks/>
        wo,
        
        /// <remarks/>
        xh,
        
        /// <remarks/>
        yo,
        
        /// <remarks/>
        zh,
        
        /// <remarks/>
        zh_CHS,
        
        /// <remarks/>
        zh_CHT,
        
        /// <remarks/>
        zh_CN,
        
        /// <remarks/>
        zh_HK,
        
        /// <remarks/>
        zh_MO,
        
        /// <remarks/>
        zh_SG,
        
        /// <remarks/>
        zh_TW,
        
        /// <remarks/>
        zu,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public enum DeliveryType {
        
        /// <remarks/>
        Email,
        
        /// <remarks/>
        Weblink,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public enum BarcodeSymbologyEnum {
        
        /// <remarks/>
        Standard_2Of5,
        
        /// <remarks/>
        Interleaved_2Of5,
        
        /// <remarks/>
        UPC,
        
        /// <remarks/>
        EAN,
        
        /// <remarks/>
        Pdf_417,
        
        /// <remarks/>
        Code_11,
        
        /// <remarks/>
        Code_39,
        
        /// <remarks/>
        Code_93,
        
        /// <remarks/>
        Code_128,
        
        /// <remarks/>
        Codabar,
        
        /// <remarks/>
        DataMatrix_2D,
        
        /// <remarks/>
        MSI,
        
        /// <remarks/>
        Plessey,
        
        /// <remarks/>
        RSS,
        
        /// <remarks/>
        QRCode,
        
        /// <remarks/>
        Maxicode,
        
        /// <remarks/>
        Telepen,
        
        /// <remarks/>
        Other,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public enum ContactSortOrderAttributeEnum {
        
        /// <remarks/>
        FirstName,
        
        /// <remarks/>
        LastName,
        
        /// <remarks/>
        AdditionalFirstName,
        
        /// <remarks/>
        AdditionalLastName,
        
        /// <remarks/>
        Name,
        
        /// <remarks/>
        Gender,
        
        /// <remarks/>
        BirthDate,
        
        /// <remarks/>
        Nationality,
        
        /// <remarks/>
        Region,
        
        /// <remarks/>
        City,
        
        /// <remarks/>
        ZipCode,
        
        /// <remarks/>
        Email,
        
        /// <remarks/>
        Country,
        
        /// <remarks/>
        ExternalContactId,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public enum ContactGroupSortOrderAttributeEnum {
        
        /// <remarks/>
        Name,
        
        /// <remarks/>
        Description,
        
        /// <remarks/>
        OwnerId,
        
        /// <remarks/>
        GroupOwnerId,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum ImageTypeEnum {
        
        /// <remarks/>
        Jpeg,
        
        /// <remarks/>
        Bitmap,
    }
}
