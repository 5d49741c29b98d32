using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class ValidateTorvozoIdentificationRequest1
    {

        [MessageHeaderAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public ValidateTorvozoIdentificationRequest ValidateTorvozoIdentificationRequest;

        public ValidateTorvozoIdentificationRequest1()
        {
        }

        public ValidateTorvozoIdentificationRequest1(AuthenticationHeader AuthenticationHeader, ValidateTorvozoIdentificationRequest ValidateTorvozoIdentificationRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ValidateTorvozoIdentificationRequest = ValidateTorvozoIdentificationRequest;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class ValidateTorvozoIdentificationResponse1
    {

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public ValidateTorvozoIdentificationResponse ValidateTorvozoIdentificationResponse;

        public ValidateTorvozoIdentificationResponse1()
        {
        }

        public ValidateTorvozoIdentificationResponse1(ValidateTorvozoIdentificationResponse ValidateTorvozoIdentificationResponse)
        {
            this.ValidateTorvozoIdentificationResponse = ValidateTorvozoIdentificationResponse;
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class BlockIdentificationRequest
    {

        private Identification identificationField;

        private string contractorIdField;

        private BlockingReasonEnum blockingReasonField;

        private bool blockingReasonFieldSpecified;

        private string blockingInfoField;

        private System.DateTime blockingStartDateField;

        private bool blockingStartDateFieldSpecified;

        private bool pullCardInAtCheckInField;

        private bool pullCardInAtCheckInFieldSpecified;

        private bool pullCardInAtCheckOutField;

        private bool pullCardInAtCheckOutFieldSpecified;

        private bool closeBarrierAtCheckInField;

        private bool closeBarrierAtCheckInFieldSpecified;

        private bool closeBarrierAtCheckOutField;

        private bool closeBarrierAtCheckOutFieldSpecified;

        [XmlElementAttribute(Order = 0)]
        public Identification Identification
        {
            get
            {
                return this.identificationField;
            }
            set
            {
                this.identificationField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public string ContractorId
        {
            get
            {
                return this.contractorIdField;
            }
            set
            {
                this.contractorIdField = value;
            }
        }

        [XmlElementAttribute(Order = 2)]
        public BlockingReasonEnum BlockingReason
        {
            get
            {
                return this.blockingReasonField;
            }
            set
            {
                this.blockingReasonField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool BlockingReasonSpecified
        {
            get
            {
                return this.blockingReasonFieldSpecified;
            }
            set
            {
                this.blockingReasonFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order = 3)]
        public string BlockingInfo
        {
            get
            {
                return this.blockingInfoField;
            }
            set
            {
                this.blockingInfoField = value;
            }
        }

        [XmlElementAttribute(Order = 4)]
        public System.DateTime BlockingStartDate
        {
            get
            {
                return this.blockingStartDateField;
            }
            set
            {
                this.blockingStartDateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool BlockingStartDateSpecified
        {
            get
            {
                return this.blockingStartDateFieldSpecified;
            }
            set
            {
                this.blockingStartDateFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order = 5)]
        public bool PullCardInAtCheckIn
        {
            get
            {
                return this.pullCardInAtCheckInField;
            }
            set
            {
                this.pullCardInAtCheckInField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool PullCardInAtCheckInSpecified
        {
            get
            {
                return this.pullCardInAtCheckInFieldSpecified;
            }
            set
            {
                this.pullCardInAtCheckInFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order = 6)]
        public bool PullCardInAtCheckOut
        {
            get
            {
                return this.pullCardInAtCheckOutField;
            }
            set
            {
                this.pullCardInAtCheckOutField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool PullCardInAtCheckOutSpecified
        {
            get
            {
                return this.pullCardInAtCheckOutFieldSpecified;
            }
            set
            {
                this.pullCardInAtCheckOutFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order = 7)]
        public bool CloseBarrierAtCheckIn
        {
            get
            {
                return this.closeBarrierAtCheckInField;
            }
            set
            {
                this.closeBarrierAtCheckInField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool CloseBarrierAtCheckInSpecified
        {
            get
            {
                return this.closeBarrierAtCheckInFieldSpecified;
            }
            set
            {
                this.closeBarrierAtCheckInFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order = 8)]
        public bool CloseBarrierAtCheckOut
        {
            get
            {
                return this.closeBarrierAtCheckOutField;
            }
            set
            {
                this.closeBarrierAtCheckOutField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool CloseBarrierAtCheckOutSpecified
        {
            get
            {
                return this.closeBarrierAtCheckOutFieldSpecified;
            }
            set
            {
                this.closeBarrierAtCheckOutFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class BlockIdentificationResponse
    {

        private bool blockedField;

        private AsynchronousExecutionToken asynchronousExecutionTokenField;

        [XmlElementAttribute(Order = 0)]
        public bool Blocked
        {
            get
            {
                return this.blockedField;
            }
            set
            {
                this.blockedField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public AsynchronousExecutionToken AsynchronousExecutionToken
        {
            get
            {
                return this.asynchronousExecutionTokenField;
            }
            set
            {
                this.asynchronousExecutionTokenField = value;
            }
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class BlockIdentificationRequest1
    {

        [MessageHeaderAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public BlockIdentificationRequest BlockIdentificationRequest;

        public BlockIdentificationRequest1()
        {
        }

        public BlockIdentificationRequest1(AuthenticationHeader AuthenticationHeader, BlockIdentificationRequest BlockIdentificationRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.BlockIdentificationRequest = BlockIdentificationRequest;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class BlockIdentificationResponse1
    {

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public BlockIdentificationResponse BlockIdentificationResponse;

        public BlockIdentificationResponse1()
        {
        }

        public BlockIdentificationResponse1(BlockIdentificationResponse BlockIdentificationResponse)
        {
            this.BlockIdentificationResponse = BlockIdentificationResponse;
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UnblockIdentificationRequest
    {

        private Identification identificationField;

        private string contractorIdField;

        [XmlElementAttribute(Order = 0)]
        public Identification Identification
        {
            get
            {
                return this.identificationField;
            }
            set
            {
                this.identificationField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public string ContractorId
        {
            get
            {
                return this.contractorIdField;
            }
            set
            {
                this.contractorIdField = value;
            }
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UnblockIdentificationResponse
    {

        private bool unblockedField;

        private AsynchronousExecutionToken asynchronousExecutionTokenField;

        [XmlElementAttribute(Order = 0)]
        public bool Unblocked
        {
            get
            {
                return this.unblockedField;
            }
            set
            {
                this.unblockedField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public AsynchronousExecutionToken AsynchronousExecutionToken
        {
            get
            {
                return this.asynchronousExecutionTokenField;
            }
            set
            {
                this.asynchronousExecutionTokenField = value;
            }
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class UnblockIdentificationRequest1
    {

        [MessageHeaderAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public UnblockIdentificationRequest UnblockIdentificationRequest;

        public UnblockIdentificationRequest1()
        {
        }

        public UnblockIdentificationRequest1(AuthenticationHeader AuthenticationHeader, UnblockIdentificationRequest UnblockIdentificationRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UnblockIdentificationRequest = UnblockIdentificationRequest;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class UnblockIdentificationResponse1
    {

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public UnblockIdentificationResponse UnblockIdentificationResponse;

        public UnblockIdentificationResponse1()
        {
        }

        public UnblockIdentificationResponse1(UnblockIdentificationResponse UnblockIdentificationResponse)
        {
            this.UnblockIdentificationResponse = UnblockIdentificationResponse;
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetIdentificationRequest
    {

        private string externalIdField;

        [XmlElementAttribute(Order = 0)]
        public string ExternalId
        {
            get
            {
                return this.externalIdField;
            }
            set
            {
                this.externalIdField = value;
            }
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetIdentificationResponse
    {

        private Identification identificationField;

        [XmlElementAttribute(Order = 0)]
        public Identification Identification
        {
            get
            {
                return this.identificationField;
            }
            set
            {
                this.identificationField = value;
            }
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class GetIdentificationRequest1
    {

        [MessageHeaderAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public GetIdentificationRequest GetIdentificationRequest;

        public GetIdentificationRequest1()
        {
        }

        public GetIdentificationRequest1(AuthenticationHeader AuthenticationHeader, GetIdentificationRequest GetIdentificationRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetIdentificationRequest = GetIdentificationRequest;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class GetIdentificationResponse1
    {

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public GetIdentificationResponse GetIdentificationResponse;

        public GetIdentificationResponse1()
        {
        }

        public GetIdentificationResponse1(GetIdentificationResponse GetIdentificationResponse)
        {
            this.GetIdentificationResponse = GetIdentificationResponse;
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetIdentificationsRequest
    {

        private IdentificationSearchCriteria identificationSearchCriteriaField;

        [XmlElementAttribute(Order = 0)]
        public IdentificationSearchCriteria IdentificationSearchCriteria
        {
            get
            {
                return this.identificationSearchCriteriaField;
            }
            set
            {
                this.identificationSearchCriteriaField = value;
            }
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetIdentificationsResponse
    {

        private Identification[] identificationsField;

        [XmlArrayAttribute(Order = 0)]
        [XmlArrayItemAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable = false)]
        public Identification[] Identifications
        {
            get
            {
                return this.identificationsField;
            }
            set
            {
                this.identificationsField = value;
            }
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class GetIdentificationsRequest1
    {

        [MessageHeaderAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public GetIdentificationsRequest GetIdentificationsRequest;

        public GetIdentificationsRequest1()
        {
        }

        public GetIdentificationsRequest1(AuthenticationHeader AuthenticationHeader, GetIdentificationsRequest GetIdentificationsRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetIdentificationsRequest = GetIdentificationsRequest;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class GetIdentificationsResponse1
    {

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public GetIdentificationsResponse GetIdentificationsResponse;

        public GetIdentificationsResponse1()
        {
        }

        public GetIdentificationsResponse1(GetIdentificationsResponse GetIdentificationsResponse)
        {
            this.GetIdentificationsResponse = GetIdentificationsResponse;
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetIdentificationStatusRequest
    {

        private Identification identificationField;

        private string contractorIdField;

        [XmlElementAttribute(Order = 0)]
        public Identification Identification
        {
            get
            {
                return this.identificationField;
            }
            set
            {
                this.identificationField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public string ContractorId
        {
            get
            {
                return this.contractorIdField;
            }
            set
            {
                this.contractorIdField = value;
            }
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetIdentificationStatusResponse
    {

        private IdentificationBlockingStatusInfo identificationStatusField;

        [XmlElementAttribute(Order = 0)]
        public IdentificationBlockingStatusInfo IdentificationStatus
        {
            get
            {
                return this.identificationStatusField;
            }
            set
            {
                this.identificationStatusField = value;
            }
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class IdentificationBlockingStatusInfo
    {

        private BlockingReasonEnum blockingReasonField;

        private bool blockingReasonFieldSpecified;

        private string blockingInfoField;

        private System.DateTime blockingStartDateField;

        private bool blockingStartDateFieldSpecified;

        private System.DateTime expiryDateField;

        private bool expiryDateFieldSpecified;

        private System.DateTime registrationDateField;

        private bool registrationDateFieldSpecified;

        private LifeCycleStateEnum currentStateField;

        private bool currentStateFieldSpecified;

        [XmlElementAttribute(Order = 0)]
        public BlockingReasonEnum BlockingReason
        {
            get
            {
                return this.blockingReasonField;
            }
            set
            {
                this.blockingReasonField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool BlockingReasonSpecified
        {
            get
            {
                return this.blockingReasonFieldSpecified;
            }
            set
            {
                this.blockingReasonFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public string BlockingInfo
        {
            get
            {
                return this.blockingInfoField;
            }
            set
            {
                this.blockingInfoField = value;
            }
        }

        [XmlElementAttribute(Order = 2)]
        public System.DateTime BlockingStartDate
        {
            get
            {
                return this.blockingStartDateField;
            }
            set
            {
                this.blockingStartDateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool BlockingStartDateSpecified
        {
            get
            {
                return this.blockingStartDateFieldSpecified;
            }
            set
            {
                this.blockingStartDateFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order = 3)]
        public System.DateTime ExpiryDate
        {
            get
            {
                return this.expiryDateField;
            }
            set
            {
                this.expiryDateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool ExpiryDateSpecified
        {
            get
            {
                return this.expiryDateFieldSpecified;
            }
            set
            {
                this.expiryDateFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order = 4)]
        public System.DateTime RegistrationDate
        {
            get
            {
                return this.registrationDateField;
            }
            set
            {
                this.registrationDateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool RegistrationDateSpecified
        {
            get
            {
                return this.registrationDateFieldSpecified;
            }
            set
            {
                this.registrationDateFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order = 5)]
        public LifeCycleStateEnum CurrentState
        {
            get
            {
                return this.currentStateField;
            }
            set
            {
                this.currentStateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool CurrentStateSpecified
        {
            get
            {
                return this.currentStateFieldSpecified;
            }
            set
            {
                this.currentStateFieldSpecified = value;
            }
        }

        internal Common.IdentificationBlockingStatusInfo Convert()
        {
            var identificationBlockingStatusInfo = new Common.IdentificationBlockingStatusInfo();

            if (BlockingReasonSpecified)
            {
                identificationBlockingStatusInfo.BlockingReason = (Common.BlockingReason)Enum.Parse(typeof(Common.BlockingReason), BlockingReason.ToString());
            }

            if (BlockingStartDateSpecified)
            {
                identificationBlockingStatusInfo.BlockingStartDate = ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(BlockingStartDate);
            }

            if (CurrentStateSpecified)
            {
                identificationBlockingStatusInfo.LifeCycleState = (Common.LifeCycleState)Enum.Parse(typeof(Common.LifeCycleState), CurrentState.ToString());
            }

            if (ExpiryDateSpecified)
            {
                identificationBlockingStatusInfo.ExpiryDate = ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(ExpiryDate);
            }

            if (RegistrationDateSpecified)
            {
                identificationBlockingStatusInfo.RegistrationDate = ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(RegistrationDate);
            }

            return identificationBlockingStatusInfo;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class GetIdentificationStatusRequest1
    {

        [MessageHeaderAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public GetIdentificationStatusRequest GetIdentificationStatusRequest;

        public GetIdentificationStatusRequest1()
        {
        }

        public GetIdentificationStatusRequest1(AuthenticationHeader AuthenticationHeader, GetIdentificationStatusRequest GetIdentificationStatusRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetIdentificationStatusRequest = GetIdentificationStatusRequest;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class GetIdentificationStatusResponse1
    {

        [MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
        public GetIdentificationStatusResponse GetIdentificationStatusResponse;

        public GetIdentificationStatusResponse1()
        {
        }

        public GetIdentificationStatusResponse1(GetIdentificationStatusResponse GetIdentificationStatusResponse)
        {
            this.GetIdentificationStatusResponse = GetIdentificationStatusResponse;
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetAllIdentificationConsumptionPricesRequest
    {
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetAllIdentificationConsumptionPricesResponse
    {

        private IdentificationPrice[] identificationPriceListField;

        [XmlArrayAttribute(Order = 0)]
        [XmlArrayItemAttribute(IsNullable = false)]
        public IdentificationPrice[] IdentificationPriceList
        {
            get
            {
                return this.identificationPriceListField;
            }
            set
            {
                this.identificationPriceListField = value;
            }
        }
    }


}
