/*
 * Carries calls from application code to the contact web service over WCF. Each public method
 * packs an authentication header and a request body into one wrapper message and hands it to the
 * ClientBase channel proxy; the synchronous forms then take the body back out of the reply
 * wrapper. In each public method, control passes through a cast of this to
 * TorvozoContactServiceInterface into the matching explicit member, and only those explicit
 * members touch base.Channel. Construction fixes the binding and address through two static
 * lookups keyed by EndpointConfiguration. The parameterless and configuration-only constructors
 * also switch that binding to Transport security. State shared across calls is the endpoint
 * itself, meaning its binding, address and behaviors. ServiceClientInfo rewrites the behaviors,
 * while Timeout and Url read values back from the channel and endpoint.
 */
namespace TorvoZo.Oss.ContactServices.Proxy
{


    /// <summary>
    /// This class is a WCF client for the contact service. Each operation comes as a pair. An
    /// explicit interface member sends the wrapped message straight to the channel. A public
    /// overload builds that wrapper from an authentication header and a request body. The
    /// synchronous overloads unwrap the response body. The Async overloads return the whole
    /// wrapper, so callers read the body from its property.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class TorvozoContactServiceInterfaceClient : System.ServiceModel.ClientBase<TorvozoContactServiceInterface>, TorvozoContactServiceInterface
    {
        /// <summary>
        /// This backs ServiceClientInfo. Only the most recent assignment is kept here.
        /// </summary>
        TorvoZo.Oss.ServiceCommon.ServiceClientInformation _serviceClientInfo;

        /// <summary>
        /// This uses the default binding, with transport security, and the https address built
        /// into GetEndpointAddress. It names the endpoint after the single EndpointConfiguration member.
        /// </summary>
        public TorvozoContactServiceInterfaceClient()
            : base(TorvozoContactServiceInterfaceClient.GetDefaultBinding(), TorvozoContactServiceInterfaceClient.GetDefaultEndpointAddress())
        {
            // Naming the endpoint after the enum member gives the same name the single-argument
            // constructor would set. The cast holds because GetBindingForEndpoint only ever
            // returns a BasicHttpBinding. Transport security makes that binding send over HTTPS,
            // which the https scheme of the default address needs. Each construction gets a fresh
            // binding, so this change reaches only this client.
            this.Endpoint.Name = EndpointConfiguration.Torvozo_ContactServicePort.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }

        /// <summary>
        /// This throws InvalidOperationException from the base-constructor arguments if the
        /// configuration has no known binding or address.
        /// </summary>
        public TorvozoContactServiceInterfaceClient(EndpointConfiguration endpointConfiguration) :
            base(TorvozoContactServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), TorvozoContactServiceInterfaceClient.GetEndpointAddress(endpointConfiguration))
        {
            // The same two steps run here for a caller-chosen configuration. Since binding and
            // address come from matching lookups, Transport mode again fits the https address.
            // BasicHttpBinding starts with security mode None, so this line is what lets that
            // address be used.
            this.Endpoint.Name = endpointConfiguration.ToString();
            ((System.ServiceModel.BasicHttpBinding)(this.Endpoint.Binding)).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        }

        /// <summary>
        /// This uses the configured binding but replaces the address with remoteAddress. The string
        /// must be an absolute URI, or the EndpointAddress constructor throws.
        /// </summary>
        public TorvozoContactServiceInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
            base(TorvozoContactServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            // Unlike the two constructors above, the address-taking overloads leave the security
            // mode as GetBindingForEndpoint creates it, which for BasicHttpBinding is None. With
            // an https address, the mode stays None unless it is changed through Endpoint.Binding
            // before the first call builds the channel.
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        /// <summary>
        /// This overload takes a ready EndpointAddress, which can carry an identity or address
        /// headers that a plain string cannot; the binding still comes from the configuration
        /// lookup.
        /// </summary>
        public TorvozoContactServiceInterfaceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) :
            base(TorvozoContactServiceInterfaceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            // Only the endpoint name is set here. The address object goes to the base constructor
            // as given, so its scheme decides the transport, just as in the string overload.
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        /// <summary>
        /// Here the endpoint name is left as the base class sets it, since no EndpointConfiguration
        /// is given. The binding is used as supplied, without the size limits or cookie setting
        /// from GetBindingForEndpoint.
        /// </summary>
        public TorvozoContactServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// This is an explicit interface member, so it can only be reached through an
        /// TorvozoContactServiceInterface reference. The public overloads cast this to that
        /// interface to reach it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactsPagedResponse1 TorvozoContactServiceInterface.GetContactsPaged(GetContactsPagedRequest1 request)
        {
            // Calling through base.Channel, the typed proxy ClientBase exposes, rather than
            // through this keeps the call from landing back in this same explicit member. The
            // wrapper goes out unchanged, and nothing here catches the faults or communication
            // errors the channel throws.
            return base.Channel.GetContactsPaged(request);
        }

        /// <summary>
        /// Callers give the header and the body separately. Neither is checked, so a null for
        /// either is stored in the wrapper as it is and sent that way.
        /// </summary>
        public GetContactsPagedResponse GetContactsPaged(AuthenticationHeader AuthenticationHeader, GetContactsPagedRequest GetContactsPagedRequest)
        {
            // A new wrapper per call means two concurrent calls on this client never share one
            // request object or overwrite each other's header.
            GetContactsPagedRequest1 inValue = new GetContactsPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsPagedRequest = GetContactsPagedRequest;
            // The cast is required because the explicit member is hidden from this, and the public
            // overload has a different signature.
            GetContactsPagedResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactsPaged(inValue);
            // Only the response body is returned here. The wrapper around it is discarded.
            return retVal.GetContactsPagedResponse;
        }

        /// <summary>
        /// EditorBrowsable Advanced keeps these wrapper-typed members out of default member
        /// listings, so the public overload with the same name is the one normally offered.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactsPagedResponse1> TorvozoContactServiceInterface.GetContactsPagedAsync(GetContactsPagedRequest1 request)
        {
            // The channel's task is handed back as is; this member neither awaits it nor adds a
            // continuation, so it holds no async state of its own.
            return base.Channel.GetContactsPagedAsync(request);
        }

        /// <summary>
        /// Unlike the synchronous form, this returns the wrapper, so the body is in its
        /// GetContactsPagedResponse property.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactsPagedResponse1> GetContactsPagedAsync(AuthenticationHeader AuthenticationHeader, GetContactsPagedRequest GetContactsPagedRequest)
        {
            // The wrapper is filled as in the synchronous GetContactsPaged. The order of the two
            // assignments does not matter, because nothing is sent until the interface call below.
            GetContactsPagedRequest1 inValue = new GetContactsPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsPagedRequest = GetContactsPagedRequest;
            // The cast reaches the explicit async member. Since this method has no await, its task
            // completes with the channel's result or fault whenever the reply arrives.
            return ((TorvozoContactServiceInterface)(this)).GetContactsPagedAsync(inValue);
        }

        /// <summary>
        /// Being an explicit implementation, this member meets the interface contract for
        /// GetContactsCompressedPaged while staying off the class's own public members, which carry
        /// the unwrapped signature instead.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactsCompressedPagedResponse1 TorvozoContactServiceInterface.GetContactsCompressedPaged(GetContactsCompressedPagedRequest1 request)
        {
            return base.Channel.GetContactsCompressedPaged(request);
        }

        /// <summary>
        /// This call blocks the calling thread until the reply arrives or the channel's
        /// OperationTimeout runs out. On timeout, the channel's TimeoutException propagates from
        /// here to the caller.
        /// </summary>
        public GetContactsCompressedPagedResponse GetContactsCompressedPaged(AuthenticationHeader AuthenticationHeader, GetContactsCompressedPagedRequest GetContactsCompressedPagedRequest)
        {
            // The request wrapper type carries the suffix 1 while the body type carries none. The
            // response names follow the same rule, so GetContactsCompressedPagedResponse1 holds a
            // GetContactsCompressedPagedResponse.
            GetContactsCompressedPagedRequest1 inValue = new GetContactsCompressedPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsCompressedPagedRequest = GetContactsCompressedPagedRequest;
            GetContactsCompressedPagedResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactsCompressedPaged(inValue);
            return retVal.GetContactsCompressedPagedResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactsCompressedPagedResponse1> TorvozoContactServiceInterface.GetContactsCompressedPagedAsync(GetContactsCompressedPagedRequest1 request)
        {
            return base.Channel.GetContactsCompressedPagedAsync(request);
        }

        /// <summary>
        /// Awaiting this gives the response wrapper, so the caller must read the
        /// GetContactsCompressedPagedResponse body from it, unlike with the synchronous overload
        /// above.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactsCompressedPagedResponse1> GetContactsCompressedPagedAsync(AuthenticationHeader AuthenticationHeader, GetContactsCompressedPagedRequest GetContactsCompressedPagedRequest)
        {
            GetContactsCompressedPagedRequest1 inValue = new GetContactsCompressedPagedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsCompressedPagedRequest = GetContactsCompressedPagedRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactsCompressedPagedAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactsResponse1 TorvozoContactServiceInterface.GetContacts(GetContactsRequest1 request)
        {
            // The request goes to the channel proxy unchanged; turning the header and body into
            // the outgoing message happens inside that proxy, not in this class.
            return base.Channel.GetContacts(request);
        }

        /// <summary>
        /// Nothing here checks AuthenticationHeader or GetContactsRequest. Whatever the caller
        /// passes, null included, is put into the wrapper and sent.
        /// </summary>
        public GetContactsResponse GetContacts(AuthenticationHeader AuthenticationHeader, GetContactsRequest GetContactsRequest)
        {
            GetContactsRequest1 inValue = new GetContactsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsRequest = GetContactsRequest;
            GetContactsResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContacts(inValue);
            return retVal.GetContactsResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactsResponse1> TorvozoContactServiceInterface.GetContactsAsync(GetContactsRequest1 request)
        {
            // Returning the channel's task directly means a failure during the call appears when
            // the task is awaited, unless the proxy throws before producing a task, in which case
            // it is thrown here.
            return base.Channel.GetContactsAsync(request);
        }

        /// <summary>
        /// Only the wrapper is assembled here; the returned task is the same one the explicit
        /// member obtained from the channel.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactsResponse1> GetContactsAsync(AuthenticationHeader AuthenticationHeader, GetContactsRequest GetContactsRequest)
        {
            GetContactsRequest1 inValue = new GetContactsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsRequest = GetContactsRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactsAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactsCompressedResponse1 TorvozoContactServiceInterface.GetContactsCompressed(GetContactsCompressedRequest1 request)
        {
            // base.Channel is the typed proxy, so this resolves to the proxy's own
            // GetContactsCompressed, not to the member being defined.
            return base.Channel.GetContactsCompressed(request);
        }

        /// <summary>
        /// Both the sync and async forms of GetContactsCompressed use the one channel proxy behind
        /// base.Channel, so they can be mixed on the same client instance.
        /// </summary>
        public GetContactsCompressedResponse GetContactsCompressed(AuthenticationHeader AuthenticationHeader, GetContactsCompressedRequest GetContactsCompressedRequest)
        {
            GetContactsCompressedRequest1 inValue = new GetContactsCompressedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsCompressedRequest = GetContactsCompressedRequest;
            GetContactsCompressedResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactsCompressed(inValue);
            // The wrapper's GetContactsCompressedResponse member is the whole result, and the
            // method adds no check on it before returning.
            return retVal.GetContactsCompressedResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactsCompressedResponse1> TorvozoContactServiceInterface.GetContactsCompressedAsync(GetContactsCompressedRequest1 request)
        {
            return base.Channel.GetContactsCompressedAsync(request);
        }

        /// <summary>
        /// The returned Task&lt;GetContactsCompressedResponse1&gt; completes when the reply has
        /// been read. Its Result is the wrapper, so the body is at
        /// Result.GetContactsCompressedResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactsCompressedResponse1> GetContactsCompressedAsync(AuthenticationHeader AuthenticationHeader, GetContactsCompressedRequest GetContactsCompressedRequest)
        {
            GetContactsCompressedRequest1 inValue = new GetContactsCompressedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsCompressedRequest = GetContactsCompressedRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactsCompressedAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactResponse1 TorvozoContactServiceInterface.GetContact(GetContactRequest1 request)
        {
            // No retry or error mapping happens at this level. A fault from the GetContact
            // operation reaches the public overload, and then its caller, exactly as thrown.
            return base.Channel.GetContact(request);
        }

        /// <summary>
        /// Because the wrapper is built inside the method, each GetContact call creates its own
        /// GetContactRequest1, so concurrent callers never overwrite each other's header or body.
        /// </summary>
        public GetContactResponse GetContact(AuthenticationHeader AuthenticationHeader, GetContactRequest GetContactRequest)
        {
            GetContactRequest1 inValue = new GetContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactRequest = GetContactRequest;
            GetContactResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContact(inValue);
            // Returning retVal.GetContactResponse keeps the wrapper type hidden from callers of
            // the synchronous form.
            return retVal.GetContactResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactResponse1> TorvozoContactServiceInterface.GetContactAsync(GetContactRequest1 request)
        {
            return base.Channel.GetContactAsync(request);
        }

        /// <summary>
        /// Awaiting this yields GetContactResponse1, and the GetContactResponse body is one
        /// property further in.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactResponse1> GetContactAsync(AuthenticationHeader AuthenticationHeader, GetContactRequest GetContactRequest)
        {
            GetContactRequest1 inValue = new GetContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactRequest = GetContactRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactCompressedResponse1 TorvozoContactServiceInterface.GetContactCompressed(GetContactCompressedRequest1 request)
        {
            // A caller holding a TorvozoContactServiceInterface reference reaches this explicit
            // member directly. That bypasses the header-and-body overload below, so such a caller
            // must build the wrapper itself.
            return base.Channel.GetContactCompressed(request);
        }

        /// <summary>
        /// Like every synchronous overload in this class, this blocks until the reply arrives or
        /// the operation timeout ends the call.
        /// </summary>
        public GetContactCompressedResponse GetContactCompressed(AuthenticationHeader AuthenticationHeader, GetContactCompressedRequest GetContactCompressedRequest)
        {
            GetContactCompressedRequest1 inValue = new GetContactCompressedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactCompressedRequest = GetContactCompressedRequest;
            GetContactCompressedResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactCompressed(inValue);
            // Taking the body out of the wrapper is the only step that separates this result from
            // the explicit member's.
            return retVal.GetContactCompressedResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactCompressedResponse1> TorvozoContactServiceInterface.GetContactCompressedAsync(GetContactCompressedRequest1 request)
        {
            return base.Channel.GetContactCompressedAsync(request);
        }

        /// <summary>
        /// The task's result keeps the wrapper, so the two forms of GetContactCompressed differ in
        /// return type by one level of wrapping.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactCompressedResponse1> GetContactCompressedAsync(AuthenticationHeader AuthenticationHeader, GetContactCompressedRequest GetContactCompressedRequest)
        {
            GetContactCompressedRequest1 inValue = new GetContactCompressedRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactCompressedRequest = GetContactCompressedRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactCompressedAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteContactResponse1 TorvozoContactServiceInterface.DeleteContact(DeleteContactRequest1 request)
        {
            // The request is forwarded unchanged. The client keeps no local record of deletions,
            // so a repeated DeleteContact call is sent to the service again.
            return base.Channel.DeleteContact(request);
        }

        /// <summary>
        /// Header and body arrive as two arguments and leave as one DeleteContactRequest1, the only
        /// type the channel method accepts.
        /// </summary>
        public DeleteContactResponse DeleteContact(AuthenticationHeader AuthenticationHeader, DeleteContactRequest DeleteContactRequest)
        {
            DeleteContactRequest1 inValue = new DeleteContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteContactRequest = DeleteContactRequest;
            DeleteContactResponse1 retVal = ((TorvozoContactServiceInterface)(this)).DeleteContact(inValue);
            return retVal.DeleteContactResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<DeleteContactResponse1> TorvozoContactServiceInterface.DeleteContactAsync(DeleteContactRequest1 request)
        {
            return base.Channel.DeleteContactAsync(request);
        }

        /// <summary>
        /// DeleteContactAsync returns at once with the channel's task. If that task is never
        /// awaited, a fault it ends with goes unobserved.
        /// </summary>
        public global::System.Threading.Tasks.Task<DeleteContactResponse1> DeleteContactAsync(AuthenticationHeader AuthenticationHeader, DeleteContactRequest DeleteContactRequest)
        {
            DeleteContactRequest1 inValue = new DeleteContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteContactRequest = DeleteContactRequest;
            return ((TorvozoContactServiceInterface)(this)).DeleteContactAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteContactGroupResponse1 TorvozoContactServiceInterface.DeleteContactGroup(DeleteContactGroupRequest1 request)
        {
            // Forwarding DeleteContactGroupRequest1 unchanged means the message shape is set
            // entirely by the wrapper type and the interface contract.
            return base.Channel.DeleteContactGroup(request);
        }

        /// <summary>
        /// Arguments are packed without validation; a null DeleteContactGroupRequest leaves the
        /// wrapper's body member null when it is sent.
        /// </summary>
        public DeleteContactGroupResponse DeleteContactGroup(AuthenticationHeader AuthenticationHeader, DeleteContactGroupRequest DeleteContactGroupRequest)
        {
            DeleteContactGroupRequest1 inValue = new DeleteContactGroupRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteContactGroupRequest = DeleteContactGroupRequest;
            DeleteContactGroupResponse1 retVal = ((TorvozoContactServiceInterface)(this)).DeleteContactGroup(inValue);
            return retVal.DeleteContactGroupResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<DeleteContactGroupResponse1> TorvozoContactServiceInterface.DeleteContactGroupAsync(DeleteContactGroupRequest1 request)
        {
            return base.Channel.DeleteContactGroupAsync(request);
        }

        public global::System.Threading.Tasks.Task<DeleteContactGroupResponse1> DeleteContactGroupAsync(AuthenticationHeader AuthenticationHeader, DeleteContactGroupRequest DeleteContactGroupRequest)
        {
            DeleteContactGroupRequest1 inValue = new DeleteContactGroupRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteContactGroupRequest = DeleteContactGroupRequest;
            // The cast is needed here too, since the explicit async member cannot be called
            // through this without it.
            return ((TorvozoContactServiceInterface)(this)).DeleteContactGroupAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteContactsResponse1 TorvozoContactServiceInterface.DeleteContacts(DeleteContactsRequest1 request)
        {
            // DeleteContacts is sent through the same channel as every other operation, so the
            // endpoint's binding limits and behaviors apply to it as well.
            return base.Channel.DeleteContacts(request);
        }

        /// <summary>
        /// This synchronous form returns only after the service has answered, giving either the
        /// DeleteContactsResponse body or an exception.
        /// </summary>
        public DeleteContactsResponse DeleteContacts(AuthenticationHeader AuthenticationHeader, DeleteContactsRequest DeleteContactsRequest)
        {
            DeleteContactsRequest1 inValue = new DeleteContactsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteContactsRequest = DeleteContactsRequest;
            DeleteContactsResponse1 retVal = ((TorvozoContactServiceInterface)(this)).DeleteContacts(inValue);
            return retVal.DeleteContactsResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<DeleteContactsResponse1> TorvozoContactServiceInterface.DeleteContactsAsync(DeleteContactsRequest1 request)
        {
            return base.Channel.DeleteContactsAsync(request);
        }

        /// <summary>
        /// The async form returns DeleteContactsResponse1; read DeleteContactsResponse from it once
        /// the task has been awaited.
        /// </summary>
        public global::System.Threading.Tasks.Task<DeleteContactsResponse1> DeleteContactsAsync(AuthenticationHeader AuthenticationHeader, DeleteContactsRequest DeleteContactsRequest)
        {
            DeleteContactsRequest1 inValue = new DeleteContactsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteContactsRequest = DeleteContactsRequest;
            return ((TorvozoContactServiceInterface)(this)).DeleteContactsAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateAnonymizedContactResponse1 TorvozoContactServiceInterface.CreateAnonymizedContact(CreateAnonymizedContactRequest1 request)
        {
            // The anonymized-contact request takes the same path as the others, wrapper in and
            // wrapper out, with nothing added on the way.
            return base.Channel.CreateAnonymizedContact(request);
        }

        /// <summary>
        /// A wrapper built fresh for this call holds the caller's header and body. It lives only in
        /// a local variable, so the client keeps no reference to it after the call returns.
        /// </summary>
        public CreateAnonymizedContactResponse CreateAnonymizedContact(AuthenticationHeader AuthenticationHeader, CreateAnonymizedContactRequest CreateAnonymizedContactRequest)
        {
            CreateAnonymizedContactRequest1 inValue = new CreateAnonymizedContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateAnonymizedContactRequest = CreateAnonymizedContactRequest;
            CreateAnonymizedContactResponse1 retVal = ((TorvozoContactServiceInterface)(this)).CreateAnonymizedContact(inValue);
            return retVal.CreateAnonymizedContactResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<CreateAnonymizedContactResponse1> TorvozoContactServiceInterface.CreateAnonymizedContactAsync(CreateAnonymizedContactRequest1 request)
        {
            return base.Channel.CreateAnonymizedContactAsync(request);
        }

        /// <summary>
        /// The returned task is not awaited here, so capturing a SynchronizationContext is left
        /// entirely to the caller's own await.
        /// </summary>
        public global::System.Threading.Tasks.Task<CreateAnonymizedContactResponse1> CreateAnonymizedContactAsync(AuthenticationHeader AuthenticationHeader, CreateAnonymizedContactRequest CreateAnonymizedContactRequest)
        {
            CreateAnonymizedContactRequest1 inValue = new CreateAnonymizedContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateAnonymizedContactRequest = CreateAnonymizedContactRequest;
            return ((TorvozoContactServiceInterface)(this)).CreateAnonymizedContactAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateContactResponse1 TorvozoContactServiceInterface.CreateContact(CreateContactRequest1 request)
        {
            // Like its siblings, this member only forwards, and CreateContactRequest1 is the exact
            // type the channel method takes.
            return base.Channel.CreateContact(request);
        }

        /// <summary>
        /// Two arguments become one wrapper. A caller that already holds a CreateContactRequest1
        /// can skip this step and call the interface member through a cast.
        /// </summary>
        public CreateContactResponse CreateContact(AuthenticationHeader AuthenticationHeader, CreateContactRequest CreateContactRequest)
        {
            CreateContactRequest1 inValue = new CreateContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateContactRequest = CreateContactRequest;
            CreateContactResponse1 retVal = ((TorvozoContactServiceInterface)(this)).CreateContact(inValue);
            return retVal.CreateContactResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<CreateContactResponse1> TorvozoContactServiceInterface.CreateContactAsync(CreateContactRequest1 request)
        {
            return base.Channel.CreateContactAsync(request);
        }

        /// <summary>
        /// Await the task and read CreateContactResponse from the wrapper; this method itself never
        /// touches the reply.
        /// </summary>
        public global::System.Threading.Tasks.Task<CreateContactResponse1> CreateContactAsync(AuthenticationHeader AuthenticationHeader, CreateContactRequest CreateContactRequest)
        {
            CreateContactRequest1 inValue = new CreateContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateContactRequest = CreateContactRequest;
            return ((TorvozoContactServiceInterface)(this)).CreateContactAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateContactResponse1 TorvozoContactServiceInterface.UpdateContact(UpdateContactRequest1 request)
        {
            // A CommunicationException or TimeoutException thrown by the proxy for UpdateContact
            // is not caught anywhere in this class.
            return base.Channel.UpdateContact(request);
        }

        /// <summary>
        /// Arguments are taken as given. The UpdateContactRequest body is stored in the wrapper by
        /// reference, without being inspected or copied.
        /// </summary>
        public UpdateContactResponse UpdateContact(AuthenticationHeader AuthenticationHeader, UpdateContactRequest UpdateContactRequest)
        {
            UpdateContactRequest1 inValue = new UpdateContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactRequest = UpdateContactRequest;
            UpdateContactResponse1 retVal = ((TorvozoContactServiceInterface)(this)).UpdateContact(inValue);
            return retVal.UpdateContactResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<UpdateContactResponse1> TorvozoContactServiceInterface.UpdateContactAsync(UpdateContactRequest1 request)
        {
            return base.Channel.UpdateContactAsync(request);
        }

        /// <summary>
        /// Callers that start several UpdateContactAsync calls get independent tasks, each built on
        /// its own wrapper.
        /// </summary>
        public global::System.Threading.Tasks.Task<UpdateContactResponse1> UpdateContactAsync(AuthenticationHeader AuthenticationHeader, UpdateContactRequest UpdateContactRequest)
        {
            UpdateContactRequest1 inValue = new UpdateContactRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactRequest = UpdateContactRequest;
            return ((TorvozoContactServiceInterface)(this)).UpdateContactAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactAddressResponse1 TorvozoContactServiceInterface.GetContactAddress(GetContactAddressRequest1 request)
        {
            // Forwarding works as in the other explicit members, with GetContactAddressRequest1
            // going in and GetContactAddressResponse1 coming out.
            return base.Channel.GetContactAddress(request);
        }

        /// <summary>
        /// The wrapper pairs the header with GetContactAddressRequest, and the synchronous call
        /// then blocks until GetContactAddressResponse1 comes back.
        /// </summary>
        public GetContactAddressResponse GetContactAddress(AuthenticationHeader AuthenticationHeader, GetContactAddressRequest GetContactAddressRequest)
        {
            GetContactAddressRequest1 inValue = new GetContactAddressRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactAddressRequest = GetContactAddressRequest;
            GetContactAddressResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactAddress(inValue);
            return retVal.GetContactAddressResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactAddressResponse1> TorvozoContactServiceInterface.GetContactAddressAsync(GetContactAddressRequest1 request)
        {
            return base.Channel.GetContactAddressAsync(request);
        }

        /// <summary>
        /// The task resolves to GetContactAddressResponse1, and its GetContactAddressResponse
        /// member holds the body.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactAddressResponse1> GetContactAddressAsync(AuthenticationHeader AuthenticationHeader, GetContactAddressRequest GetContactAddressRequest)
        {
            GetContactAddressRequest1 inValue = new GetContactAddressRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactAddressRequest = GetContactAddressRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactAddressAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactAddressesResponse1 TorvozoContactServiceInterface.GetContactAddresses(GetContactAddressesRequest1 request)
        {
            // Reading one address and reading several are separate operations with separate
            // wrappers; this one takes GetContactAddressesRequest1.
            return base.Channel.GetContactAddresses(request);
        }

        /// <summary>
        /// This takes the same two arguments as every public overload: the header first, then the
        /// operation's own request body.
        /// </summary>
        public GetContactAddressesResponse GetContactAddresses(AuthenticationHeader AuthenticationHeader, GetContactAddressesRequest GetContactAddressesRequest)
        {
            GetContactAddressesRequest1 inValue = new GetContactAddressesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactAddressesRequest = GetContactAddressesRequest;
            GetContactAddressesResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactAddresses(inValue);
            // The GetContactAddressesResponse body is returned as the channel delivered it,
            // without a copy.
            return retVal.GetContactAddressesResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactAddressesResponse1> TorvozoContactServiceInterface.GetContactAddressesAsync(GetContactAddressesRequest1 request)
        {
            return base.Channel.GetContactAddressesAsync(request);
        }

        public global::System.Threading.Tasks.Task<GetContactAddressesResponse1> GetContactAddressesAsync(AuthenticationHeader AuthenticationHeader, GetContactAddressesRequest GetContactAddressesRequest)
        {
            GetContactAddressesRequest1 inValue = new GetContactAddressesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactAddressesRequest = GetContactAddressesRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactAddressesAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateContactAddressResponse1 TorvozoContactServiceInterface.CreateContactAddress(CreateContactAddressRequest1 request)
        {
            // CreateContactAddressRequest1 is forwarded to the proxy, and the proxy, not this
            // member, turns it into the SOAP message that BasicHttpBinding sends.
            return base.Channel.CreateContactAddress(request);
        }

        /// <summary>
        /// This blocks the caller for the whole round trip of CreateContactAddress, including the
        /// time spent serializing the request and reading the reply.
        /// </summary>
        public CreateContactAddressResponse CreateContactAddress(AuthenticationHeader AuthenticationHeader, CreateContactAddressRequest CreateContactAddressRequest)
        {
            CreateContactAddressRequest1 inValue = new CreateContactAddressRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateContactAddressRequest = CreateContactAddressRequest;
            CreateContactAddressResponse1 retVal = ((TorvozoContactServiceInterface)(this)).CreateContactAddress(inValue);
            return retVal.CreateContactAddressResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<CreateContactAddressResponse1> TorvozoContactServiceInterface.CreateContactAddressAsync(CreateContactAddressRequest1 request)
        {
            return base.Channel.CreateContactAddressAsync(request);
        }

        /// <summary>
        /// The async variant hands back CreateContactAddressResponse1, so the body has to come from
        /// its CreateContactAddressResponse member.
        /// </summary>
        public global::System.Threading.Tasks.Task<CreateContactAddressResponse1> CreateContactAddressAsync(AuthenticationHeader AuthenticationHeader, CreateContactAddressRequest CreateContactAddressRequest)
        {
            CreateContactAddressRequest1 inValue = new CreateContactAddressRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.CreateContactAddressRequest = CreateContactAddressRequest;
            return ((TorvozoContactServiceInterface)(this)).CreateContactAddressAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateContactAddressResponse1 TorvozoContactServiceInterface.UpdateContactAddress(UpdateContactAddressRequest1 request)
        {
            // The explicit member passes UpdateContactAddressRequest1 along; no header is added or
            // changed at this point.
            return base.Channel.UpdateContactAddress(request);
        }

        /// <summary>
        /// The new UpdateContactAddressRequest1 holds references to the caller's header and body
        /// objects, not copies of them.
        /// </summary>
        public UpdateContactAddressResponse UpdateContactAddress(AuthenticationHeader AuthenticationHeader, UpdateContactAddressRequest UpdateContactAddressRequest)
        {
            UpdateContactAddressRequest1 inValue = new UpdateContactAddressRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactAddressRequest = UpdateContactAddressRequest;
            UpdateContactAddressResponse1 retVal = ((TorvozoContactServiceInterface)(this)).UpdateContactAddress(inValue);
            return retVal.UpdateContactAddressResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<UpdateContactAddressResponse1> TorvozoContactServiceInterface.UpdateContactAddressAsync(UpdateContactAddressRequest1 request)
        {
            return base.Channel.UpdateContactAddressAsync(request);
        }

        /// <summary>
        /// The channel's task for UpdateContactAddress is returned without being awaited.
        /// </summary>
        public global::System.Threading.Tasks.Task<UpdateContactAddressResponse1> UpdateContactAddressAsync(AuthenticationHeader AuthenticationHeader, UpdateContactAddressRequest UpdateContactAddressRequest)
        {
            UpdateContactAddressRequest1 inValue = new UpdateContactAddressRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactAddressRequest = UpdateContactAddressRequest;
            return ((TorvozoContactServiceInterface)(this)).UpdateContactAddressAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateContactsAddressResponse1 TorvozoContactServiceInterface.UpdateContactsAddress(UpdateContactsAddressRequest1 request)
        {
            // UpdateContactsAddress, with the plural, is a separate operation from
            // UpdateContactAddress above and has its own wrapper types and channel method.
            return base.Channel.UpdateContactsAddress(request);
        }

        /// <summary>
        /// The body type here is UpdateContactsAddressRequest, not UpdateContactAddressRequest; the
        /// compiler rejects the other one for this wrapper.
        /// </summary>
        public UpdateContactsAddressResponse UpdateContactsAddress(AuthenticationHeader AuthenticationHeader, UpdateContactsAddressRequest UpdateContactsAddressRequest)
        {
            UpdateContactsAddressRequest1 inValue = new UpdateContactsAddressRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactsAddressRequest = UpdateContactsAddressRequest;
            UpdateContactsAddressResponse1 retVal = ((TorvozoContactServiceInterface)(this)).UpdateContactsAddress(inValue);
            return retVal.UpdateContactsAddressResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<UpdateContactsAddressResponse1> TorvozoContactServiceInterface.UpdateContactsAddressAsync(UpdateContactsAddressRequest1 request)
        {
            return base.Channel.UpdateContactsAddressAsync(request);
        }

        /// <summary>
        /// The async result is UpdateContactsAddressResponse1, again with the plural Contacts.
        /// </summary>
        public global::System.Threading.Tasks.Task<UpdateContactsAddressResponse1> UpdateContactsAddressAsync(AuthenticationHeader AuthenticationHeader, UpdateContactsAddressRequest UpdateContactsAddressRequest)
        {
            UpdateContactsAddressRequest1 inValue = new UpdateContactsAddressRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.UpdateContactsAddressRequest = UpdateContactsAddressRequest;
            return ((TorvozoContactServiceInterface)(this)).UpdateContactsAddressAsync(inValue);
        }


        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactImageResponse1 TorvozoContactServiceInterface.GetContactImage(GetContactImageRequest1 request)
        {
            // GetContactImage replies are bound by the limits set in GetBindingForEndpoint. A
            // client built with the Binding constructor keeps that binding's own limits instead.
            return base.Channel.GetContactImage(request);
        }

        /// <summary>
        /// With the binding from GetBindingForEndpoint, which keeps BasicHttpBinding's buffered
        /// transfer mode, the whole image reply is read into memory before the body is returned.
        /// </summary>
        public GetContactImageResponse GetContactImage(AuthenticationHeader AuthenticationHeader, GetContactImageRequest GetContactImageRequest)
        {
            GetContactImageRequest1 inValue = new GetContactImageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactImageRequest = GetContactImageRequest;
            GetContactImageResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactImage(inValue);
            return retVal.GetContactImageResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactImageResponse1> TorvozoContactServiceInterface.GetContactImageAsync(GetContactImageRequest1 request)
        {
            return base.Channel.GetContactImageAsync(request);
        }

        /// <summary>
        /// The task's result is GetContactImageResponse1, and its GetContactImageResponse member
        /// carries the body.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactImageResponse1> GetContactImageAsync(AuthenticationHeader AuthenticationHeader, GetContactImageRequest GetContactImageRequest)
        {
            GetContactImageRequest1 inValue = new GetContactImageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactImageRequest = GetContactImageRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactImageAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactImagesResponse1 TorvozoContactServiceInterface.GetContactImages(GetContactImagesRequest1 request)
        {
            // GetContactImagesRequest1 is forwarded unchanged; the plural operation has wrapper
            // types separate from those of GetContactImage.
            return base.Channel.GetContactImages(request);
        }

        /// <summary>
        /// As with the singular form, the whole reply is read before the GetContactImagesResponse
        /// body is returned.
        /// </summary>
        public GetContactImagesResponse GetContactImages(AuthenticationHeader AuthenticationHeader, GetContactImagesRequest GetContactImagesRequest)
        {
            GetContactImagesRequest1 inValue = new GetContactImagesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactImagesRequest = GetContactImagesRequest;
            GetContactImagesResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactImages(inValue);
            return retVal.GetContactImagesResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactImagesResponse1> TorvozoContactServiceInterface.GetContactImagesAsync(GetContactImagesRequest1 request)
        {
            return base.Channel.GetContactImagesAsync(request);
        }

        public global::System.Threading.Tasks.Task<GetContactImagesResponse1> GetContactImagesAsync(AuthenticationHeader AuthenticationHeader, GetContactImagesRequest GetContactImagesRequest)
        {
            GetContactImagesRequest1 inValue = new GetContactImagesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactImagesRequest = GetContactImagesRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactImagesAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveContactImageResponse1 TorvozoContactServiceInterface.SaveContactImage(SaveContactImageRequest1 request)
        {
            // The outgoing SaveContactImageRequest1 is not limited by MaxReceivedMessageSize,
            // which governs only the messages this client receives.
            return base.Channel.SaveContactImage(request);
        }

        /// <summary>
        /// The request body is packed as passed, so the caller's own SaveContactImageRequest object
        /// is what gets serialized.
        /// </summary>
        public SaveContactImageResponse SaveContactImage(AuthenticationHeader AuthenticationHeader, SaveContactImageRequest SaveContactImageRequest)
        {
            SaveContactImageRequest1 inValue = new SaveContactImageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveContactImageRequest = SaveContactImageRequest;
            SaveContactImageResponse1 retVal = ((TorvozoContactServiceInterface)(this)).SaveContactImage(inValue);
            return retVal.SaveContactImageResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<SaveContactImageResponse1> TorvozoContactServiceInterface.SaveContactImageAsync(SaveContactImageRequest1 request)
        {
            return base.Channel.SaveContactImageAsync(request);
        }

        /// <summary>
        /// Awaiting gives SaveContactImageResponse1, and SaveContactImageResponse must be read from
        /// it.
        /// </summary>
        public global::System.Threading.Tasks.Task<SaveContactImageResponse1> SaveContactImageAsync(AuthenticationHeader AuthenticationHeader, SaveContactImageRequest SaveContactImageRequest)
        {
            SaveContactImageRequest1 inValue = new SaveContactImageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveContactImageRequest = SaveContactImageRequest;
            return ((TorvozoContactServiceInterface)(this)).SaveContactImageAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteContactImageResponse1 TorvozoContactServiceInterface.DeleteContactImage(DeleteContactImageRequest1 request)
        {
            // DeleteContactImageRequest1 is forwarded to the proxy unchanged, with nothing added
            // to the header.
            return base.Channel.DeleteContactImage(request);
        }

        /// <summary>
        /// This blocks until the DeleteContactImage reply or a fault arrives; a fault is thrown out
        /// of the interface call below.
        /// </summary>
        public DeleteContactImageResponse DeleteContactImage(AuthenticationHeader AuthenticationHeader, DeleteContactImageRequest DeleteContactImageRequest)
        {
            DeleteContactImageRequest1 inValue = new DeleteContactImageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteContactImageRequest = DeleteContactImageRequest;
            DeleteContactImageResponse1 retVal = ((TorvozoContactServiceInterface)(this)).DeleteContactImage(inValue);
            return retVal.DeleteContactImageResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<DeleteContactImageResponse1> TorvozoContactServiceInterface.DeleteContactImageAsync(DeleteContactImageRequest1 request)
        {
            return base.Channel.DeleteContactImageAsync(request);
        }

        public global::System.Threading.Tasks.Task<DeleteContactImageResponse1> DeleteContactImageAsync(AuthenticationHeader AuthenticationHeader, DeleteContactImageRequest DeleteContactImageRequest)
        {
            DeleteContactImageRequest1 inValue = new DeleteContactImageRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.DeleteContactImageRequest = DeleteContactImageRequest;
            return ((TorvozoContactServiceInterface)(this)).DeleteContactImageAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupMembersResponse1 TorvozoContactServiceInterface.GetGroupMembers(GetGroupMembersRequest1 request)
        {
            // GetGroupMembers uses the same channel and endpoint behaviors as the contact
            // operations, since this client has only one endpoint.
            return base.Channel.GetGroupMembers(request);
        }

        /// <summary>
        /// The packing follows the same pattern: GetGroupMembersRequest1 receives the header and
        /// the GetGroupMembersRequest body.
        /// </summary>
        public GetGroupMembersResponse GetGroupMembers(AuthenticationHeader AuthenticationHeader, GetGroupMembersRequest GetGroupMembersRequest)
        {
            GetGroupMembersRequest1 inValue = new GetGroupMembersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetGroupMembersRequest = GetGroupMembersRequest;
            GetGroupMembersResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetGroupMembers(inValue);
            return retVal.GetGroupMembersResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetGroupMembersResponse1> TorvozoContactServiceInterface.GetGroupMembersAsync(GetGroupMembersRequest1 request)
        {
            return base.Channel.GetGroupMembersAsync(request);
        }

        /// <summary>
        /// After awaiting, use Result.GetGroupMembersResponse; this method does not unwrap the
        /// reply.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetGroupMembersResponse1> GetGroupMembersAsync(AuthenticationHeader AuthenticationHeader, GetGroupMembersRequest GetGroupMembersRequest)
        {
            GetGroupMembersRequest1 inValue = new GetGroupMembersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetGroupMembersRequest = GetGroupMembersRequest;
            return ((TorvozoContactServiceInterface)(this)).GetGroupMembersAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddGroupMemberResponse1 TorvozoContactServiceInterface.AddGroupMember(AddGroupMemberRequest1 request)
        {
            // AddGroupMemberRequest1 is forwarded as is. The client keeps no local membership
            // state, so every call goes to the service.
            return base.Channel.AddGroupMember(request);
        }

        /// <summary>
        /// A repeated AddGroupMember call with the same body is sent again as a new request,
        /// because nothing here removes duplicates.
        /// </summary>
        public AddGroupMemberResponse AddGroupMember(AuthenticationHeader AuthenticationHeader, AddGroupMemberRequest AddGroupMemberRequest)
        {
            AddGroupMemberRequest1 inValue = new AddGroupMemberRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.AddGroupMemberRequest = AddGroupMemberRequest;
            AddGroupMemberResponse1 retVal = ((TorvozoContactServiceInterface)(this)).AddGroupMember(inValue);
            return retVal.AddGroupMemberResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<AddGroupMemberResponse1> TorvozoContactServiceInterface.AddGroupMemberAsync(AddGroupMemberRequest1 request)
        {
            return base.Channel.AddGroupMemberAsync(request);
        }

        public global::System.Threading.Tasks.Task<AddGroupMemberResponse1> AddGroupMemberAsync(AuthenticationHeader AuthenticationHeader, AddGroupMemberRequest AddGroupMemberRequest)
        {
            AddGroupMemberRequest1 inValue = new AddGroupMemberRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.AddGroupMemberRequest = AddGroupMemberRequest;
            return ((TorvozoContactServiceInterface)(this)).AddGroupMemberAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveGroupMemberResponse1 TorvozoContactServiceInterface.RemoveGroupMember(RemoveGroupMemberRequest1 request)
        {
            // This mirrors AddGroupMember, forwarding RemoveGroupMemberRequest1 to the proxy.
            return base.Channel.RemoveGroupMember(request);
        }

        /// <summary>
        /// The body is sent as given, and the service's reply decides the outcome for a member that
        /// is not in the group.
        /// </summary>
        public RemoveGroupMemberResponse RemoveGroupMember(AuthenticationHeader AuthenticationHeader, RemoveGroupMemberRequest RemoveGroupMemberRequest)
        {
            RemoveGroupMemberRequest1 inValue = new RemoveGroupMemberRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RemoveGroupMemberRequest = RemoveGroupMemberRequest;
            RemoveGroupMemberResponse1 retVal = ((TorvozoContactServiceInterface)(this)).RemoveGroupMember(inValue);
            return retVal.RemoveGroupMemberResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<RemoveGroupMemberResponse1> TorvozoContactServiceInterface.RemoveGroupMemberAsync(RemoveGroupMemberRequest1 request)
        {
            return base.Channel.RemoveGroupMemberAsync(request);
        }

        /// <summary>
        /// The channel's task is returned; await it to get RemoveGroupMemberResponse1.
        /// </summary>
        public global::System.Threading.Tasks.Task<RemoveGroupMemberResponse1> RemoveGroupMemberAsync(AuthenticationHeader AuthenticationHeader, RemoveGroupMemberRequest RemoveGroupMemberRequest)
        {
            RemoveGroupMemberRequest1 inValue = new RemoveGroupMemberRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.RemoveGroupMemberRequest = RemoveGroupMemberRequest;
            return ((TorvozoContactServiceInterface)(this)).RemoveGroupMemberAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveContactGroupResponse1 TorvozoContactServiceInterface.SaveContactGroup(SaveContactGroupRequest1 request)
        {
            // SaveContactGroup and SaveContactGroupWithoutMembers are distinct operations, and
            // this member forwards only the former's wrapper.
            return base.Channel.SaveContactGroup(request);
        }

        /// <summary>
        /// This blocks for the SaveContactGroup round trip, then returns the body from the response
        /// wrapper.
        /// </summary>
        public SaveContactGroupResponse SaveContactGroup(AuthenticationHeader AuthenticationHeader, SaveContactGroupRequest SaveContactGroupRequest)
        {
            SaveContactGroupRequest1 inValue = new SaveContactGroupRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveContactGroupRequest = SaveContactGroupRequest;
            SaveContactGroupResponse1 retVal = ((TorvozoContactServiceInterface)(this)).SaveContactGroup(inValue);
            return retVal.SaveContactGroupResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<SaveContactGroupResponse1> TorvozoContactServiceInterface.SaveContactGroupAsync(SaveContactGroupRequest1 request)
        {
            return base.Channel.SaveContactGroupAsync(request);
        }

        public global::System.Threading.Tasks.Task<SaveContactGroupResponse1> SaveContactGroupAsync(AuthenticationHeader AuthenticationHeader, SaveContactGroupRequest SaveContactGroupRequest)
        {
            SaveContactGroupRequest1 inValue = new SaveContactGroupRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveContactGroupRequest = SaveContactGroupRequest;
            return ((TorvozoContactServiceInterface)(this)).SaveContactGroupAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveContactGroupWithoutMembersResponse1 TorvozoContactServiceInterface.SaveContactGroupWithoutMembers(SaveContactGroupWithoutMembersRequest1 request)
        {
            // This forwards SaveContactGroupWithoutMembersRequest1, a different wrapper type from
            // the one SaveContactGroup uses.
            return base.Channel.SaveContactGroupWithoutMembers(request);
        }

        /// <summary>
        /// The body must be a SaveContactGroupWithoutMembersRequest; a SaveContactGroupRequest does
        /// not fit this wrapper.
        /// </summary>
        public SaveContactGroupWithoutMembersResponse SaveContactGroupWithoutMembers(AuthenticationHeader AuthenticationHeader, SaveContactGroupWithoutMembersRequest SaveContactGroupWithoutMembersRequest)
        {
            SaveContactGroupWithoutMembersRequest1 inValue = new SaveContactGroupWithoutMembersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveContactGroupWithoutMembersRequest = SaveContactGroupWithoutMembersRequest;
            SaveContactGroupWithoutMembersResponse1 retVal = ((TorvozoContactServiceInterface)(this)).SaveContactGroupWithoutMembers(inValue);
            return retVal.SaveContactGroupWithoutMembersResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<SaveContactGroupWithoutMembersResponse1> TorvozoContactServiceInterface.SaveContactGroupWithoutMembersAsync(SaveContactGroupWithoutMembersRequest1 request)
        {
            return base.Channel.SaveContactGroupWithoutMembersAsync(request);
        }

        /// <summary>
        /// The async form returns SaveContactGroupWithoutMembersResponse1, and the caller unwraps
        /// it.
        /// </summary>
        public global::System.Threading.Tasks.Task<SaveContactGroupWithoutMembersResponse1> SaveContactGroupWithoutMembersAsync(AuthenticationHeader AuthenticationHeader, SaveContactGroupWithoutMembersRequest SaveContactGroupWithoutMembersRequest)
        {
            SaveContactGroupWithoutMembersRequest1 inValue = new SaveContactGroupWithoutMembersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.SaveContactGroupWithoutMembersRequest = SaveContactGroupWithoutMembersRequest;
            return ((TorvozoContactServiceInterface)(this)).SaveContactGroupWithoutMembersAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactGroupResponse1 TorvozoContactServiceInterface.GetContactGroup(GetContactGroupRequest1 request)
        {
            // Like the save pair, GetContactGroup and GetContactGroupWithoutMembers have separate
            // wrappers and separate channel methods.
            return base.Channel.GetContactGroup(request);
        }

        /// <summary>
        /// The header and GetContactGroupRequest are wrapped, and the call blocks until
        /// GetContactGroupResponse1 returns.
        /// </summary>
        public GetContactGroupResponse GetContactGroup(AuthenticationHeader AuthenticationHeader, GetContactGroupRequest GetContactGroupRequest)
        {
            GetContactGroupRequest1 inValue = new GetContactGroupRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupRequest = GetContactGroupRequest;
            GetContactGroupResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactGroup(inValue);
            return retVal.GetContactGroupResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactGroupResponse1> TorvozoContactServiceInterface.GetContactGroupAsync(GetContactGroupRequest1 request)
        {
            return base.Channel.GetContactGroupAsync(request);
        }

        public global::System.Threading.Tasks.Task<GetContactGroupResponse1> GetContactGroupAsync(AuthenticationHeader AuthenticationHeader, GetContactGroupRequest GetContactGroupRequest)
        {
            GetContactGroupRequest1 inValue = new GetContactGroupRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupRequest = GetContactGroupRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactGroupAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactGroupWithoutMembersResponse1 TorvozoContactServiceInterface.GetContactGroupWithoutMembers(GetContactGroupWithoutMembersRequest1 request)
        {
            // GetContactGroupWithoutMembersRequest1 is forwarded to the proxy unchanged.
            return base.Channel.GetContactGroupWithoutMembers(request);
        }

        /// <summary>
        /// The result is the GetContactGroupWithoutMembersResponse body, read from the wrapper
        /// after the call.
        /// </summary>
        public GetContactGroupWithoutMembersResponse GetContactGroupWithoutMembers(AuthenticationHeader AuthenticationHeader, GetContactGroupWithoutMembersRequest GetContactGroupWithoutMembersRequest)
        {
            GetContactGroupWithoutMembersRequest1 inValue = new GetContactGroupWithoutMembersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupWithoutMembersRequest = GetContactGroupWithoutMembersRequest;
            GetContactGroupWithoutMembersResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactGroupWithoutMembers(inValue);
            return retVal.GetContactGroupWithoutMembersResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactGroupWithoutMembersResponse1> TorvozoContactServiceInterface.GetContactGroupWithoutMembersAsync(GetContactGroupWithoutMembersRequest1 request)
        {
            return base.Channel.GetContactGroupWithoutMembersAsync(request);
        }

        public global::System.Threading.Tasks.Task<GetContactGroupWithoutMembersResponse1> GetContactGroupWithoutMembersAsync(AuthenticationHeader AuthenticationHeader, GetContactGroupWithoutMembersRequest GetContactGroupWithoutMembersRequest)
        {
            GetContactGroupWithoutMembersRequest1 inValue = new GetContactGroupWithoutMembersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupWithoutMembersRequest = GetContactGroupWithoutMembersRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactGroupWithoutMembersAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactGroupsResponse1 TorvozoContactServiceInterface.GetContactGroups(GetContactGroupsRequest1 request)
        {
            // This is the plural of GetContactGroup, with its own wrapper types and channel
            // method.
            return base.Channel.GetContactGroups(request);
        }

        /// <summary>
        /// No paging or filtering is added here; whatever the GetContactGroupsRequest asks for is
        /// sent as it is.
        /// </summary>
        public GetContactGroupsResponse GetContactGroups(AuthenticationHeader AuthenticationHeader, GetContactGroupsRequest GetContactGroupsRequest)
        {
            GetContactGroupsRequest1 inValue = new GetContactGroupsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupsRequest = GetContactGroupsRequest;
            GetContactGroupsResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactGroups(inValue);
            return retVal.GetContactGroupsResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactGroupsResponse1> TorvozoContactServiceInterface.GetContactGroupsAsync(GetContactGroupsRequest1 request)
        {
            return base.Channel.GetContactGroupsAsync(request);
        }

        /// <summary>
        /// Await the task and read GetContactGroupsResponse from the wrapper.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactGroupsResponse1> GetContactGroupsAsync(AuthenticationHeader AuthenticationHeader, GetContactGroupsRequest GetContactGroupsRequest)
        {
            GetContactGroupsRequest1 inValue = new GetContactGroupsRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupsRequest = GetContactGroupsRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactGroupsAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactGroupsWithoutMembersResponse1 TorvozoContactServiceInterface.GetContactGroupsWithoutMembers(GetContactGroupsWithoutMembersRequest1 request)
        {
            // GetContactGroupsWithoutMembersRequest1 is forwarded to the proxy unchanged.
            return base.Channel.GetContactGroupsWithoutMembers(request);
        }

        /// <summary>
        /// Packing and unwrapping work as in GetContactGroups, with the WithoutMembers wrapper
        /// types.
        /// </summary>
        public GetContactGroupsWithoutMembersResponse GetContactGroupsWithoutMembers(AuthenticationHeader AuthenticationHeader, GetContactGroupsWithoutMembersRequest GetContactGroupsWithoutMembersRequest)
        {
            GetContactGroupsWithoutMembersRequest1 inValue = new GetContactGroupsWithoutMembersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupsWithoutMembersRequest = GetContactGroupsWithoutMembersRequest;
            GetContactGroupsWithoutMembersResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactGroupsWithoutMembers(inValue);
            return retVal.GetContactGroupsWithoutMembersResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactGroupsWithoutMembersResponse1> TorvozoContactServiceInterface.GetContactGroupsWithoutMembersAsync(GetContactGroupsWithoutMembersRequest1 request)
        {
            return base.Channel.GetContactGroupsWithoutMembersAsync(request);
        }

        public global::System.Threading.Tasks.Task<GetContactGroupsWithoutMembersResponse1> GetContactGroupsWithoutMembersAsync(AuthenticationHeader AuthenticationHeader, GetContactGroupsWithoutMembersRequest GetContactGroupsWithoutMembersRequest)
        {
            GetContactGroupsWithoutMembersRequest1 inValue = new GetContactGroupsWithoutMembersRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupsWithoutMembersRequest = GetContactGroupsWithoutMembersRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactGroupsWithoutMembersAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactGroupOwnerIdByGroupIdResponse1 TorvozoContactServiceInterface.GetContactGroupOwnerIdByGroupId(GetContactGroupOwnerIdByGroupIdRequest1 request)
        {
            // This operation keeps the usual naming, unlike GetContactGroupIdsByGroupOwnerId
            // below: the wrapper is GetContactGroupOwnerIdByGroupIdResponse1, and the body has no
            // suffix.
            return base.Channel.GetContactGroupOwnerIdByGroupId(request);
        }

        /// <summary>
        /// The result is the response body object, not a bare value, unlike the reverse lookup
        /// below, which returns a string array.
        /// </summary>
        public GetContactGroupOwnerIdByGroupIdResponse GetContactGroupOwnerIdByGroupId(AuthenticationHeader AuthenticationHeader, GetContactGroupOwnerIdByGroupIdRequest GetContactGroupOwnerIdByGroupIdRequest)
        {
            GetContactGroupOwnerIdByGroupIdRequest1 inValue = new GetContactGroupOwnerIdByGroupIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupOwnerIdByGroupIdRequest = GetContactGroupOwnerIdByGroupIdRequest;
            GetContactGroupOwnerIdByGroupIdResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactGroupOwnerIdByGroupId(inValue);
            return retVal.GetContactGroupOwnerIdByGroupIdResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactGroupOwnerIdByGroupIdResponse1> TorvozoContactServiceInterface.GetContactGroupOwnerIdByGroupIdAsync(GetContactGroupOwnerIdByGroupIdRequest1 request)
        {
            return base.Channel.GetContactGroupOwnerIdByGroupIdAsync(request);
        }

        public global::System.Threading.Tasks.Task<GetContactGroupOwnerIdByGroupIdResponse1> GetContactGroupOwnerIdByGroupIdAsync(AuthenticationHeader AuthenticationHeader, GetContactGroupOwnerIdByGroupIdRequest GetContactGroupOwnerIdByGroupIdRequest)
        {
            GetContactGroupOwnerIdByGroupIdRequest1 inValue = new GetContactGroupOwnerIdByGroupIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupOwnerIdByGroupIdRequest = GetContactGroupOwnerIdByGroupIdRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactGroupOwnerIdByGroupIdAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactGroupIdsByGroupOwnerIdResponse TorvozoContactServiceInterface.GetContactGroupIdsByGroupOwnerId(GetContactGroupIdsByGroupOwnerIdRequest1 request)
        {
            // Here the interface returns GetContactGroupIdsByGroupOwnerIdResponse without a
            // suffix, and that type is the wrapper, not a body.
            return base.Channel.GetContactGroupIdsByGroupOwnerId(request);
        }

        /// <summary>
        /// The wrapper is named GetContactGroupIdsByGroupOwnerIdResponse, and its field carrying
        /// the ids has the suffix 1. This is the reverse of the other operations, so the method
        /// returns the id array directly.
        /// </summary>
        public string[] GetContactGroupIdsByGroupOwnerId(AuthenticationHeader AuthenticationHeader, GetContactGroupIdsByGroupOwnerIdRequest GetContactGroupIdsByGroupOwnerIdRequest)
        {
            // The request side keeps the usual naming, so only the response side of this operation
            // is reversed.
            GetContactGroupIdsByGroupOwnerIdRequest1 inValue = new GetContactGroupIdsByGroupOwnerIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupIdsByGroupOwnerIdRequest = GetContactGroupIdsByGroupOwnerIdRequest;
            GetContactGroupIdsByGroupOwnerIdResponse retVal = ((TorvozoContactServiceInterface)(this)).GetContactGroupIdsByGroupOwnerId(inValue);
            // This reads the array field of the wrapper. The wrapper's type name matches the field
            // name minus the suffix.
            return retVal.GetContactGroupIdsByGroupOwnerIdResponse1;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactGroupIdsByGroupOwnerIdResponse> TorvozoContactServiceInterface.GetContactGroupIdsByGroupOwnerIdAsync(GetContactGroupIdsByGroupOwnerIdRequest1 request)
        {
            // The task's result is the wrapper type without the suffix, matching the synchronous
            // explicit member above.
            return base.Channel.GetContactGroupIdsByGroupOwnerIdAsync(request);
        }

        /// <summary>
        /// This returns the wrapper. The ids are in GetContactGroupIdsByGroupOwnerIdResponse1.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactGroupIdsByGroupOwnerIdResponse> GetContactGroupIdsByGroupOwnerIdAsync(AuthenticationHeader AuthenticationHeader, GetContactGroupIdsByGroupOwnerIdRequest GetContactGroupIdsByGroupOwnerIdRequest)
        {
            GetContactGroupIdsByGroupOwnerIdRequest1 inValue = new GetContactGroupIdsByGroupOwnerIdRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupIdsByGroupOwnerIdRequest = GetContactGroupIdsByGroupOwnerIdRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactGroupIdsByGroupOwnerIdAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactsExpirationDatesResponse1 TorvozoContactServiceInterface.GetContactsExpirationDates(GetContactsExpirationDatesRequest1 request)
        {
            // The usual naming returns here: GetContactsExpirationDatesResponse1 is the wrapper.
            return base.Channel.GetContactsExpirationDates(request);
        }

        /// <summary>
        /// This blocks for the round trip and returns the GetContactsExpirationDatesResponse body.
        /// </summary>
        public GetContactsExpirationDatesResponse GetContactsExpirationDates(AuthenticationHeader AuthenticationHeader, GetContactsExpirationDatesRequest GetContactsExpirationDatesRequest)
        {
            GetContactsExpirationDatesRequest1 inValue = new GetContactsExpirationDatesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsExpirationDatesRequest = GetContactsExpirationDatesRequest;
            GetContactsExpirationDatesResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactsExpirationDates(inValue);
            return retVal.GetContactsExpirationDatesResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactsExpirationDatesResponse1> TorvozoContactServiceInterface.GetContactsExpirationDatesAsync(GetContactsExpirationDatesRequest1 request)
        {
            return base.Channel.GetContactsExpirationDatesAsync(request);
        }

        public global::System.Threading.Tasks.Task<GetContactsExpirationDatesResponse1> GetContactsExpirationDatesAsync(AuthenticationHeader AuthenticationHeader, GetContactsExpirationDatesRequest GetContactsExpirationDatesRequest)
        {
            GetContactsExpirationDatesRequest1 inValue = new GetContactsExpirationDatesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactsExpirationDatesRequest = GetContactsExpirationDatesRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactsExpirationDatesAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactTypesResponse TorvozoContactServiceInterface.GetContactTypes(GetContactTypesRequest1 request)
        {
            // This returns the wrapper GetContactTypesResponse, whose field
            // GetContactTypesResponse1 holds a ContactType array.
            return base.Channel.GetContactTypes(request);
        }

        /// <summary>
        /// Here the wrapper is GetContactTypesResponse, and the array of types sits in the field
        /// with the suffix 1. The method returns that array directly.
        /// </summary>
        public ContactType[] GetContactTypes(AuthenticationHeader AuthenticationHeader, GetContactTypesRequest GetContactTypesRequest)
        {
            // The request wrapper still carries the suffix 1; only the response of GetContactTypes
            // is named the other way round.
            GetContactTypesRequest1 inValue = new GetContactTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactTypesRequest = GetContactTypesRequest;
            GetContactTypesResponse retVal = ((TorvozoContactServiceInterface)(this)).GetContactTypes(inValue);
            // This returns whatever the service sent for the array, without copying or checking
            // it.
            return retVal.GetContactTypesResponse1;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactTypesResponse> TorvozoContactServiceInterface.GetContactTypesAsync(GetContactTypesRequest1 request)
        {
            return base.Channel.GetContactTypesAsync(request);
        }

        /// <summary>
        /// This returns the wrapper. The array is in GetContactTypesResponse1 once the task
        /// completes.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactTypesResponse> GetContactTypesAsync(AuthenticationHeader AuthenticationHeader, GetContactTypesRequest GetContactTypesRequest)
        {
            GetContactTypesRequest1 inValue = new GetContactTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactTypesRequest = GetContactTypesRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactTypesAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactTypeResponse1 TorvozoContactServiceInterface.GetContactType(GetContactTypeRequest1 request)
        {
            // The singular GetContactType uses the usual naming, so its wrapper is
            // GetContactTypeResponse1, unlike that of GetContactTypes above.
            return base.Channel.GetContactType(request);
        }

        /// <summary>
        /// This returns the GetContactTypeResponse body object, not a ContactType array like the
        /// plural form.
        /// </summary>
        public GetContactTypeResponse GetContactType(AuthenticationHeader AuthenticationHeader, GetContactTypeRequest GetContactTypeRequest)
        {
            GetContactTypeRequest1 inValue = new GetContactTypeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactTypeRequest = GetContactTypeRequest;
            GetContactTypeResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactType(inValue);
            return retVal.GetContactTypeResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactTypeResponse1> TorvozoContactServiceInterface.GetContactTypeAsync(GetContactTypeRequest1 request)
        {
            return base.Channel.GetContactTypeAsync(request);
        }

        public global::System.Threading.Tasks.Task<GetContactTypeResponse1> GetContactTypeAsync(AuthenticationHeader AuthenticationHeader, GetContactTypeRequest GetContactTypeRequest)
        {
            GetContactTypeRequest1 inValue = new GetContactTypeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactTypeRequest = GetContactTypeRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactTypeAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactGroupTypesResponse TorvozoContactServiceInterface.GetContactGroupTypes(GetContactGroupTypesRequest1 request)
        {
            // The wrapper here is GetContactGroupTypesResponse, and its suffixed field
            // GetContactGroupTypesResponse1 carries the ContactGroupType array.
            return base.Channel.GetContactGroupTypes(request);
        }

        /// <summary>
        /// This follows the same reversed naming as GetContactTypes, returning the ContactGroupType
        /// array from the field with the suffix 1.
        /// </summary>
        public ContactGroupType[] GetContactGroupTypes(AuthenticationHeader AuthenticationHeader, GetContactGroupTypesRequest GetContactGroupTypesRequest)
        {
            // The request wrapper follows the usual suffix rule even though the response does not.
            GetContactGroupTypesRequest1 inValue = new GetContactGroupTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupTypesRequest = GetContactGroupTypesRequest;
            GetContactGroupTypesResponse retVal = ((TorvozoContactServiceInterface)(this)).GetContactGroupTypes(inValue);
            return retVal.GetContactGroupTypesResponse1;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactGroupTypesResponse> TorvozoContactServiceInterface.GetContactGroupTypesAsync(GetContactGroupTypesRequest1 request)
        {
            return base.Channel.GetContactGroupTypesAsync(request);
        }

        /// <summary>
        /// This returns the wrapper. The types are in GetContactGroupTypesResponse1.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetContactGroupTypesResponse> GetContactGroupTypesAsync(AuthenticationHeader AuthenticationHeader, GetContactGroupTypesRequest GetContactGroupTypesRequest)
        {
            GetContactGroupTypesRequest1 inValue = new GetContactGroupTypesRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupTypesRequest = GetContactGroupTypesRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactGroupTypesAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactGroupTypeResponse1 TorvozoContactServiceInterface.GetContactGroupType(GetContactGroupTypeRequest1 request)
        {
            // The usual naming applies again: GetContactGroupTypeResponse1 is the wrapper of the
            // singular form.
            return base.Channel.GetContactGroupType(request);
        }

        /// <summary>
        /// This blocks until the GetContactGroupType reply arrives, then hands back its body.
        /// </summary>
        public GetContactGroupTypeResponse GetContactGroupType(AuthenticationHeader AuthenticationHeader, GetContactGroupTypeRequest GetContactGroupTypeRequest)
        {
            GetContactGroupTypeRequest1 inValue = new GetContactGroupTypeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupTypeRequest = GetContactGroupTypeRequest;
            GetContactGroupTypeResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetContactGroupType(inValue);
            return retVal.GetContactGroupTypeResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetContactGroupTypeResponse1> TorvozoContactServiceInterface.GetContactGroupTypeAsync(GetContactGroupTypeRequest1 request)
        {
            return base.Channel.GetContactGroupTypeAsync(request);
        }

        public global::System.Threading.Tasks.Task<GetContactGroupTypeResponse1> GetContactGroupTypeAsync(AuthenticationHeader AuthenticationHeader, GetContactGroupTypeRequest GetContactGroupTypeRequest)
        {
            GetContactGroupTypeRequest1 inValue = new GetContactGroupTypeRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetContactGroupTypeRequest = GetContactGroupTypeRequest;
            return ((TorvozoContactServiceInterface)(this)).GetContactGroupTypeAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse1 TorvozoContactServiceInterface.GetVersion(GetVersionRequest1 request)
        {
            // GetVersion takes a header argument like every other operation and goes through the
            // same channel.
            return base.Channel.GetVersion(request);
        }

        /// <summary>
        /// Even this version query goes through the same wrap and unwrap steps, and its body type
        /// is GetVersionResponse.
        /// </summary>
        public GetVersionResponse GetVersion(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest)
        {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            GetVersionResponse1 retVal = ((TorvozoContactServiceInterface)(this)).GetVersion(inValue);
            return retVal.GetVersionResponse;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<GetVersionResponse1> TorvozoContactServiceInterface.GetVersionAsync(GetVersionRequest1 request)
        {
            return base.Channel.GetVersionAsync(request);
        }

        /// <summary>
        /// Await the task and read GetVersionResponse from the wrapper.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest)
        {
            GetVersionRequest1 inValue = new GetVersionRequest1();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.GetVersionRequest = GetVersionRequest;
            return ((TorvozoContactServiceInterface)(this)).GetVersionAsync(inValue);
        }

        /// <summary>
        /// This wraps the Begin/End open pattern of ICommunicationObject in a Task. Faults from
        /// EndOpen surface when the task is awaited.
        /// </summary>
        public virtual global::System.Threading.Tasks.Task OpenAsync()
        {
            // Both arguments are null because no callback or state is needed. FromAsync supplies
            // the completion.
            return global::System.Threading.Tasks.Task.Factory.FromAsync(((global::System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new global::System.Action<global::System.IAsyncResult>(((global::System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        /// <summary>
        /// This closes gracefully through BeginClose and EndClose. On a faulted channel the close
        /// throws, and the task completes with that exception.
        /// </summary>
        public virtual global::System.Threading.Tasks.Task CloseAsync()
        {
            // BeginClose starts the close, and its IAsyncResult goes straight to FromAsync, which
            // calls EndClose on completion. Nothing runs between the two, so the task is the only
            // way to see the outcome.
            return global::System.Threading.Tasks.Task.Factory.FromAsync(((global::System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new global::System.Action<global::System.IAsyncResult>(((global::System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        /// <summary>
        /// This maps an endpoint configuration to its binding. Every constructor except the one
        /// taking a Binding goes through here, so changes to limits or cookies apply to all of
        /// them.
        /// </summary>
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            // EndpointConfiguration has one member, so this test chooses between the one binding
            // and the exception. A second member would need its own branch here and in
            // GetEndpointAddress.
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_ContactServicePort))
            {
            	// In buffered transfer mode, BasicHttpBinding requires MaxBufferSize to equal
            	// MaxReceivedMessageSize, and both are int.MaxValue here. Lowering only one of
            	// them makes channel creation fail. The Max reader quotas let large contact lists
            	// and image payloads deserialize without quota faults.
            	var rVal=
                new System.ServiceModel.BasicHttpBinding()
                {
                    MaxBufferSize = int.MaxValue,
                    ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
                    MaxReceivedMessageSize = 2147483647,
					AllowCookies = true,
                };
                // A new binding object is returned on each call, so a constructor that changes
                // Security.Mode on it affects only its own client.
                return rVal;
            }
            // The enum has a single member, so this is reached only when a value is cast from an
            // int outside the enum.
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name '{0}'.", endpointConfiguration));
        }
        
        /// <summary>
        /// This maps an endpoint configuration to its fixed address. It is used only by the
        /// parameterless and single-argument constructors.
        /// </summary>
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            // This is the same single-member test as in GetBindingForEndpoint. The two lookups
            // must accept the same values, or the single-argument constructor would get a binding
            // but fail on the address.
            if ((endpointConfiguration == EndpointConfiguration.Torvozo_ContactServicePort))
            {
                // Constructors that take no address use this address. Pass a real address through
                // the string or EndpointAddress overload, or the calls go to this host.
                return new System.ServiceModel.EndpointAddress("https://dummy.url/webservice/sc/v16/services/DTAContactServiceInterfacePort");
            }
            // This is reached only for an EndpointConfiguration value outside the defined member,
            // as in GetBindingForEndpoint.
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name '{0}'.", endpointConfiguration));
        }

        /// <summary>
        /// This helper and GetDefaultEndpointAddress are static because they run in the
        /// base-constructor argument list, before any instance exists; both fix the configuration
        /// to the one enum member.
        /// </summary>
        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return TorvozoContactServiceInterfaceClient.GetBindingForEndpoint(EndpointConfiguration.Torvozo_ContactServicePort);
        }
        
        /// <summary>
        /// This is used only by the parameterless constructor, and its result is the address
        /// GetEndpointAddress returns for Torvozo_ContactServicePort.
        /// </summary>
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return TorvozoContactServiceInterfaceClient.GetEndpointAddress(EndpointConfiguration.Torvozo_ContactServicePort);
        }
        
        /// <summary>
        /// This member's ToString() becomes Endpoint.Name in the constructors, so renaming it
        /// changes the endpoint name.
        /// </summary>
        public enum EndpointConfiguration
        {
            
            /// <summary>
            /// As the first member, its underlying value is 0, so default(EndpointConfiguration)
            /// and an unset field of that type both select it.
            /// </summary>
            Torvozo_ContactServicePort,
        }

        /// <summary>
        /// OperationTimeout is reported in whole milliseconds. Convert.ToInt32 rounds the double to
        /// the nearest value, so a 1-minute timeout gives 60000. A timeout longer than int.MaxValue
        /// milliseconds (about 24.8 days), such as TimeSpan.MaxValue, makes this getter throw
        /// OverflowException.
        /// </summary>
        public int Timeout { get { return System.Convert.ToInt32(this.InnerChannel.OperationTimeout.TotalMilliseconds);} }
        /// <summary>
        /// This is the address the channel was actually built with. It is either the default from
        /// GetEndpointAddress or the one passed to a constructor.
        /// </summary>
        public string Url { get { return this.Endpoint.Address.Uri.AbsoluteUri.ToString(); } }
        /// <summary>
        /// The client never reads this property itself. Every operation takes its header as an
        /// argument, so callers must pass this value explicitly on each call.
        /// </summary>
        public AuthenticationHeader AuthenticationHeader { get; set; }

        /// <summary>
        /// No null check is made: assigning null stores null and still attaches a behavior built
        /// from it.
        /// </summary>
        public TorvoZo.Oss.ServiceCommon.ServiceClientInformation ServiceClientInfo
        {
            // This returns the field, which is null until the first assignment, rather than
            // anything read back from the endpoint's behaviors.
            get => _serviceClientInfo;
            set
            {
                // The getter returns the latest value, matching the single attached behavior.
                _serviceClientInfo = value;
                // Every assignment replaces the ServiceClientEndpointBehavior on the endpoint,
                // so only one behavior, carrying the latest client information, is attached.
                // Behaviors only take effect when the channel is built, so set this before the
                // first call or OpenAsync.
                Endpoint.EndpointBehaviors.Remove(typeof(TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior));
                // The behaviors collection is keyed by each item's type. Without the Remove above,
                // adding a second ServiceClientEndpointBehavior would throw ArgumentException.
                // Remove with an absent type simply returns false.
                Endpoint.EndpointBehaviors.Add(new TorvoZo.Oss.ServiceCommon.ServiceClientEndpointBehavior(_serviceClientInfo));
            }
        }
    }
}
