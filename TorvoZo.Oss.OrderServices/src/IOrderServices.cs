namespace TorvoZo.Oss.OrderServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Net.Http;
    using System.Xml.Serialization;
    using System.ServiceModel;

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CancelOrderItemWithPaymentsRequest1
    {

        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderItemWithPaymentsRequest CancelOrderItemWithPaymentsRequest;

        public CancelOrderItemWithPaymentsRequest1()
        {
        }

        public CancelOrderItemWithPaymentsRequest1(AuthenticationHeader AuthenticationHeader, CancelOrderItemWithPaymentsRequest CancelOrderItemWithPaymentsRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelOrderItemWithPaymentsRequest = CancelOrderItemWithPaymentsRequest;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CancelOrderItemWithPaymentsResponse1
    {

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderItemWithPaymentsResponse CancelOrderItemWithPaymentsResponse;

        public CancelOrderItemWithPaymentsResponse1()
        {
        }

        public CancelOrderItemWithPaymentsResponse1(CancelOrderItemWithPaymentsResponse CancelOrderItemWithPaymentsResponse)
        {
            this.CancelOrderItemWithPaymentsResponse = CancelOrderItemWithPaymentsResponse;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CancelReservedOrderWithPaymentsRequest1
    {

        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelReservedOrderWithPaymentsRequest CancelReservedOrderWithPaymentsRequest;

        public CancelReservedOrderWithPaymentsRequest1()
        {
        }

        public CancelReservedOrderWithPaymentsRequest1(AuthenticationHeader AuthenticationHeader, CancelReservedOrderWithPaymentsRequest CancelReservedOrderWithPaymentsRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelReservedOrderWithPaymentsRequest = CancelReservedOrderWithPaymentsRequest;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CancelReservedOrderWithPaymentsResponse1
    {

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelReservedOrderWithPaymentsResponse CancelReservedOrderWithPaymentsResponse;

        public CancelReservedOrderWithPaymentsResponse1()
        {
        }

        public CancelReservedOrderWithPaymentsResponse1(CancelReservedOrderWithPaymentsResponse CancelReservedOrderWithPaymentsResponse)
        {
            this.CancelReservedOrderWithPaymentsResponse = CancelReservedOrderWithPaymentsResponse;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CancelTicketOrderItemsWithPaymentsRequest1
    {

        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelTicketOrderItemsWithPaymentsRequest CancelTicketOrderItemsWithPaymentsRequest;

        public CancelTicketOrderItemsWithPaymentsRequest1()
        {
        }

        public CancelTicketOrderItemsWithPaymentsRequest1(AuthenticationHeader AuthenticationHeader, CancelTicketOrderItemsWithPaymentsRequest CancelTicketOrderItemsWithPaymentsRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelTicketOrderItemsWithPaymentsRequest = CancelTicketOrderItemsWithPaymentsRequest;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CancelTicketOrderItemsWithPaymentsResponse1
    {

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelTicketOrderItemsWithPaymentsResponse CancelTicketOrderItemsWithPaymentsResponse;

        public CancelTicketOrderItemsWithPaymentsResponse1()
        {
        }

        public CancelTicketOrderItemsWithPaymentsResponse1(CancelTicketOrderItemsWithPaymentsResponse CancelTicketOrderItemsWithPaymentsResponse)
        {
            this.CancelTicketOrderItemsWithPaymentsResponse = CancelTicketOrderItemsWithPaymentsResponse;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CreatePendingOrderRequest1
    {

        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreatePendingOrderRequest CreatePendingOrderRequest;

        public CreatePendingOrderRequest1()
        {
        }

        public CreatePendingOrderRequest1(AuthenticationHeader AuthenticationHeader, CreatePendingOrderRequest CreatePendingOrderRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreatePendingOrderRequest = CreatePendingOrderRequest;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CreatePendingOrderResponse1
    {

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreatePendingOrderResponse CreatePendingOrderResponse;

        public CreatePendingOrderResponse1()
        {
        }

        public CreatePendingOrderResponse1(CreatePendingOrderResponse CreatePendingOrderResponse)
        {
            this.CreatePendingOrderResponse = CreatePendingOrderResponse;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CommitPendingOrderRequest1
    {

        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CommitPendingOrderRequest CommitPendingOrderRequest;

        public CommitPendingOrderRequest1()
        {
        }

        public CommitPendingOrderRequest1(AuthenticationHeader AuthenticationHeader, CommitPendingOrderRequest CommitPendingOrderRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CommitPendingOrderRequest = CommitPendingOrderRequest;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class CommitPendingOrderResponse1
    {

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CommitPendingOrderResponse CommitPendingOrderResponse;

        public CommitPendingOrderResponse1()
        {
        }

        public CommitPendingOrderResponse1(CommitPendingOrderResponse CommitPendingOrderResponse)
        {
            this.CommitPendingOrderResponse = CommitPendingOrderResponse;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class ReplacePendingOrderRequest1
    {

        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ReplacePendingOrderRequest ReplacePendingOrderRequest;

        public ReplacePendingOrderRequest1()
        {
        }

        public ReplacePendingOrderRequest1(AuthenticationHeader AuthenticationHeader, ReplacePendingOrderRequest ReplacePendingOrderRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ReplacePendingOrderRequest = ReplacePendingOrderRequest;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class ReplacePendingOrderResponse1
    {

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ReplacePendingOrderResponse ReplacePendingOrderResponse;

        public ReplacePendingOrderResponse1()
        {
        }

        public ReplacePendingOrderResponse1(ReplacePendingOrderResponse ReplacePendingOrderResponse)
        {
            this.ReplacePendingOrderResponse = ReplacePendingOrderResponse;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class AbortProductionOfPendingOrderRequest1
    {

        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public AbortProductionOfPendingOrderRequest AbortProductionOfPendingOrderRequest;

        public AbortProductionOfPendingOrderRequest1()
        {
        }

        public AbortProductionOfPendingOrderRequest1(AuthenticationHeader AuthenticationHeader, AbortProductionOfPendingOrderRequest AbortProductionOfPendingOrderRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.AbortProductionOfPendingOrderRequest = AbortProductionOfPendingOrderRequest;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class AbortProductionOfPendingOrderResponse1
    {

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public AbortProductionOfPendingOrderResponse AbortProductionOfPendingOrderResponse;

        public AbortProductionOfPendingOrderResponse1()
        {
        }

        public AbortProductionOfPendingOrderResponse1(AbortProductionOfPendingOrderResponse AbortProductionOfPendingOrderResponse)
        {
            this.AbortProductionOfPendingOrderResponse = AbortProductionOfPendingOrderResponse;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class GetETicketInfosRequest1
    {

        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetETicketInfosRequest GetETicketInfosRequest;

        public GetETicketInfosRequest1()
        {
        }

        public GetETicketInfosRequest1(AuthenticationHeader AuthenticationHeader, GetETicketInfosRequest GetETicketInfosRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetETicketInfosRequest = GetETicketInfosRequest;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class GetETicketInfosResponse
    {

        [MessageBodyMemberAttribute(Name="GetETicketInfosResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ETicketAbleIdentifications")]
        public ETicketAbleIdentification[] GetETicketInfosResponse1;

        public GetETicketInfosResponse()
        {
        }

        public GetETicketInfosResponse(ETicketAbleIdentification[] GetETicketInfosResponse1)
        {
            this.GetETicketInfosResponse1 = GetETicketInfosResponse1;
        }
    }
}
