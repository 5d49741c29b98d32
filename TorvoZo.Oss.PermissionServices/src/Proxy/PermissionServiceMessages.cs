// Message contracts of the generated client that the first commit lacks: each pairs the SOAP
// header with the operation's body element, as the client's own methods fill and read them.
namespace TorvoZo.Oss.PermissionServices.Proxy {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateIdentificationRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public CreateIdentificationRequest CreateIdentificationRequest;

        public CreateIdentificationRequest1() {
        }

        public CreateIdentificationRequest1(AuthenticationHeader AuthenticationHeader, CreateIdentificationRequest CreateIdentificationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateIdentificationRequest = CreateIdentificationRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateIdentificationResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public CreateIdentificationResponse CreateIdentificationResponse;

        public CreateIdentificationResponse1() {
        }

        public CreateIdentificationResponse1(CreateIdentificationResponse CreateIdentificationResponse) {
            this.CreateIdentificationResponse = CreateIdentificationResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GenerateGenericIdentificationRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public GenerateGenericIdentificationRequest GenerateGenericIdentificationRequest;

        public GenerateGenericIdentificationRequest1() {
        }

        public GenerateGenericIdentificationRequest1(AuthenticationHeader AuthenticationHeader, GenerateGenericIdentificationRequest GenerateGenericIdentificationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GenerateGenericIdentificationRequest = GenerateGenericIdentificationRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GenerateGenericIdentificationResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public GenerateGenericIdentificationResponse GenerateGenericIdentificationResponse;

        public GenerateGenericIdentificationResponse1() {
        }

        public GenerateGenericIdentificationResponse1(GenerateGenericIdentificationResponse GenerateGenericIdentificationResponse) {
            this.GenerateGenericIdentificationResponse = GenerateGenericIdentificationResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveGenericIdentificationRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public SaveGenericIdentificationRequest SaveGenericIdentificationRequest;

        public SaveGenericIdentificationRequest1() {
        }

        public SaveGenericIdentificationRequest1(AuthenticationHeader AuthenticationHeader, SaveGenericIdentificationRequest SaveGenericIdentificationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveGenericIdentificationRequest = SaveGenericIdentificationRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveGenericIdentificationResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public SaveGenericIdentificationResponse SaveGenericIdentificationResponse;

        public SaveGenericIdentificationResponse1() {
        }

        public SaveGenericIdentificationResponse1(SaveGenericIdentificationResponse SaveGenericIdentificationResponse) {
            this.SaveGenericIdentificationResponse = SaveGenericIdentificationResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreatePermissionRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public CreatePermissionRequest CreatePermissionRequest;

        public CreatePermissionRequest1() {
        }

        public CreatePermissionRequest1(AuthenticationHeader AuthenticationHeader, CreatePermissionRequest CreatePermissionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreatePermissionRequest = CreatePermissionRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreatePermissionResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public CreatePermissionResponse CreatePermissionResponse;

        public CreatePermissionResponse1() {
        }

        public CreatePermissionResponse1(CreatePermissionResponse CreatePermissionResponse) {
            this.CreatePermissionResponse = CreatePermissionResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreatePermissionForReservedTicketRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public CreatePermissionForReservedTicketRequest CreatePermissionForReservedTicketRequest;

        public CreatePermissionForReservedTicketRequest1() {
        }

        public CreatePermissionForReservedTicketRequest1(AuthenticationHeader AuthenticationHeader, CreatePermissionForReservedTicketRequest CreatePermissionForReservedTicketRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreatePermissionForReservedTicketRequest = CreatePermissionForReservedTicketRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreatePermissionForReservedTicketResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public CreatePermissionForReservedTicketResponse CreatePermissionForReservedTicketResponse;

        public CreatePermissionForReservedTicketResponse1() {
        }

        public CreatePermissionForReservedTicketResponse1(CreatePermissionForReservedTicketResponse CreatePermissionForReservedTicketResponse) {
            this.CreatePermissionForReservedTicketResponse = CreatePermissionForReservedTicketResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UnblockPermissionRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public UnblockPermissionRequest UnblockPermissionRequest;

        public UnblockPermissionRequest1() {
        }

        public UnblockPermissionRequest1(AuthenticationHeader AuthenticationHeader, UnblockPermissionRequest UnblockPermissionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UnblockPermissionRequest = UnblockPermissionRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UnblockPermissionResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public UnblockPermissionResponse UnblockPermissionResponse;

        public UnblockPermissionResponse1() {
        }

        public UnblockPermissionResponse1(UnblockPermissionResponse UnblockPermissionResponse) {
            this.UnblockPermissionResponse = UnblockPermissionResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RevokePermissionRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public RevokePermissionRequest RevokePermissionRequest;

        public RevokePermissionRequest1() {
        }

        public RevokePermissionRequest1(AuthenticationHeader AuthenticationHeader, RevokePermissionRequest RevokePermissionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.RevokePermissionRequest = RevokePermissionRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RevokePermissionResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public RevokePermissionResponse RevokePermissionResponse;

        public RevokePermissionResponse1() {
        }

        public RevokePermissionResponse1(RevokePermissionResponse RevokePermissionResponse) {
            this.RevokePermissionResponse = RevokePermissionResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdatePermissionRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public UpdatePermissionRequest UpdatePermissionRequest;

        public UpdatePermissionRequest1() {
        }

        public UpdatePermissionRequest1(AuthenticationHeader AuthenticationHeader, UpdatePermissionRequest UpdatePermissionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdatePermissionRequest = UpdatePermissionRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdatePermissionResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public UpdatePermissionResponse UpdatePermissionResponse;

        public UpdatePermissionResponse1() {
        }

        public UpdatePermissionResponse1(UpdatePermissionResponse UpdatePermissionResponse) {
            this.UpdatePermissionResponse = UpdatePermissionResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BulkUpdatePermissionRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public BulkUpdatePermissionRequest BulkUpdatePermissionRequest;

        public BulkUpdatePermissionRequest1() {
        }

        public BulkUpdatePermissionRequest1(AuthenticationHeader AuthenticationHeader, BulkUpdatePermissionRequest BulkUpdatePermissionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.BulkUpdatePermissionRequest = BulkUpdatePermissionRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BulkUpdatePermissionResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public BulkUpdatePermissionResponse BulkUpdatePermissionResponse;

        public BulkUpdatePermissionResponse1() {
        }

        public BulkUpdatePermissionResponse1(BulkUpdatePermissionResponse BulkUpdatePermissionResponse) {
            this.BulkUpdatePermissionResponse = BulkUpdatePermissionResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RecycleIdentificationRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public RecycleIdentificationRequest RecycleIdentificationRequest;

        public RecycleIdentificationRequest1() {
        }

        public RecycleIdentificationRequest1(AuthenticationHeader AuthenticationHeader, RecycleIdentificationRequest RecycleIdentificationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.RecycleIdentificationRequest = RecycleIdentificationRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RecycleIdentificationResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public RecycleIdentificationResponse RecycleIdentificationResponse;

        public RecycleIdentificationResponse1() {
        }

        public RecycleIdentificationResponse1(RecycleIdentificationResponse RecycleIdentificationResponse) {
            this.RecycleIdentificationResponse = RecycleIdentificationResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReplacePermissionIdentificationsRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public ReplacePermissionIdentificationsRequest ReplacePermissionIdentificationsRequest;

        public ReplacePermissionIdentificationsRequest1() {
        }

        public ReplacePermissionIdentificationsRequest1(AuthenticationHeader AuthenticationHeader, ReplacePermissionIdentificationsRequest ReplacePermissionIdentificationsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ReplacePermissionIdentificationsRequest = ReplacePermissionIdentificationsRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReplacePermissionIdentificationsResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public ReplacePermissionIdentificationsResponse ReplacePermissionIdentificationsResponse;

        public ReplacePermissionIdentificationsResponse1() {
        }

        public ReplacePermissionIdentificationsResponse1(ReplacePermissionIdentificationsResponse ReplacePermissionIdentificationsResponse) {
            this.ReplacePermissionIdentificationsResponse = ReplacePermissionIdentificationsResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetVersionRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public GetVersionRequest GetVersionRequest;

        public GetVersionRequest1() {
        }

        public GetVersionRequest1(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVersionRequest = GetVersionRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetVersionResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public GetVersionResponse GetVersionResponse;

        public GetVersionResponse1() {
        }

        public GetVersionResponse1(GetVersionResponse GetVersionResponse) {
            this.GetVersionResponse = GetVersionResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreatePermissionForPendingTicketRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public CreatePermissionForPendingTicketRequest CreatePermissionForPendingTicketRequest;

        public CreatePermissionForPendingTicketRequest1() {
        }

        public CreatePermissionForPendingTicketRequest1(AuthenticationHeader AuthenticationHeader, CreatePermissionForPendingTicketRequest CreatePermissionForPendingTicketRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreatePermissionForPendingTicketRequest = CreatePermissionForPendingTicketRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreatePermissionForPendingTicketResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public CreatePermissionForPendingTicketResponse CreatePermissionForPendingTicketResponse;

        public CreatePermissionForPendingTicketResponse1() {
        }

        public CreatePermissionForPendingTicketResponse1(CreatePermissionForPendingTicketResponse CreatePermissionForPendingTicketResponse) {
            this.CreatePermissionForPendingTicketResponse = CreatePermissionForPendingTicketResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RemovePermissionOfPendingTicketRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public RemovePermissionOfPendingTicketRequest RemovePermissionOfPendingTicketRequest;

        public RemovePermissionOfPendingTicketRequest1() {
        }

        public RemovePermissionOfPendingTicketRequest1(AuthenticationHeader AuthenticationHeader, RemovePermissionOfPendingTicketRequest RemovePermissionOfPendingTicketRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.RemovePermissionOfPendingTicketRequest = RemovePermissionOfPendingTicketRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RemovePermissionOfPendingTicketResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public RemovePermissionOfPendingTicketResponse RemovePermissionOfPendingTicketResponse;

        public RemovePermissionOfPendingTicketResponse1() {
        }

        public RemovePermissionOfPendingTicketResponse1(RemovePermissionOfPendingTicketResponse RemovePermissionOfPendingTicketResponse) {
            this.RemovePermissionOfPendingTicketResponse = RemovePermissionOfPendingTicketResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ProduceIdBasedTicketRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public ProduceIdBasedTicketRequest ProduceIdBasedTicketRequest;

        public ProduceIdBasedTicketRequest1() {
        }

        public ProduceIdBasedTicketRequest1(AuthenticationHeader AuthenticationHeader, ProduceIdBasedTicketRequest ProduceIdBasedTicketRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ProduceIdBasedTicketRequest = ProduceIdBasedTicketRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ProduceIdBasedTicketResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public ProduceIdBasedTicketResponse ProduceIdBasedTicketResponse;

        public ProduceIdBasedTicketResponse1() {
        }

        public ProduceIdBasedTicketResponse1(ProduceIdBasedTicketResponse ProduceIdBasedTicketResponse) {
            this.ProduceIdBasedTicketResponse = ProduceIdBasedTicketResponse;
        }
    }
}
