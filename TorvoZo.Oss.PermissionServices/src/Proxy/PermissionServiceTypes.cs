// Types of the permission service's schema that the generated client uses and the first commit
// lacks: the SOAP header with its sales context (as the other v16 sales-channel clients write it),
// the image of an image attribute and the body elements of the operations.
using System;

namespace TorvoZo.Oss.PermissionServices.Proxy {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
    public class AuthenticationHeader {
        
        private string clientNameField;
        
        private string workingClientNameField;
        
        private string userNameField;
        
        private string passwordField;
        
        private SalesContext salesContextField;
        
        private string correlationIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WorkingClientName {
            get {
                return this.workingClientNameField;
            }
            set {
                this.workingClientNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public SalesContext SalesContext {
            get {
                return this.salesContextField;
            }
            set {
                this.salesContextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CorrelationId {
            get {
                return this.correlationIdField;
            }
            set {
                this.correlationIdField = value;
            }
        }

        #region Implicit conversions

        public AuthenticationHeader () {
        }

        public AuthenticationHeader (TorvoZo.Oss.Common.AuthenticationContext authentication) {
            this.ClientName = authentication.ClientName;
            this.WorkingClientName = authentication.WorkingClientName;
            this.UserName = authentication.UserName;
            this.Password = authentication.Password;
            this.SalesContext = new SalesContext(authentication.SalesContext);
            this.CorrelationId = authentication.CorrelationId;
        }

        public AuthenticationHeader (string clientName, string workingClientName, string userName, string password, SalesContext salesContext, string correlationId) {
            this.ClientName = clientName;
            this.WorkingClientName = workingClientName;
            this.UserName = userName;
            this.Password = password;
            this.SalesContext = salesContext;
            this.CorrelationId = correlationId;
        }

        #endregion
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
    public class SalesContext {
        
        private string itemField;
        
        private ItemChoiceType itemElementNameField;
        
        private string item1Field;
        
        private Item1ChoiceType item1ElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("PointOfSaleId", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PointOfSaleName", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SalesChannelId", typeof(string), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("SalesChannelName", typeof(string), Order=2)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item1ElementName")]
        public string Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Item1ChoiceType Item1ElementName {
            get {
                return this.item1ElementNameField;
            }
            set {
                this.item1ElementNameField = value;
            }
        }

        #region Implicit conversions

        public SalesContext () {
        }

        public SalesContext(TorvoZo.Oss.Common.SalesContext context) {
            if (context.SalesChannelId.HasValue) {
                this.Item1 = context.SalesChannelId.ToString();
                this.Item1ElementName = Item1ChoiceType.SalesChannelId;
            } else if (!String.IsNullOrEmpty(context.SalesChannelName)) {
                this.Item1 = context.SalesChannelName;
                this.Item1ElementName = Item1ChoiceType.SalesChannelName;
            }

            if (context.PointOfSaleId.HasValue) {
                this.Item = context.PointOfSaleId.ToString();
                this.ItemElementName = ItemChoiceType.PointOfSaleId;
            } else if (!String.IsNullOrEmpty(context.PointOfSaleName)) {
                this.Item = context.PointOfSaleName;
                this.ItemElementName = ItemChoiceType.PointOfSaleName;
            }
        }

        public TorvoZo.Oss.Common.SalesContext Convert() {
            Guid? salesChannelId = null;
            String salesChannelName = null;
            Guid? pointOfSaleId = null;
            String pointOfSaleName = null;

            if (!String.IsNullOrEmpty(Item1)) {
                if (this.Item1ElementName == Item1ChoiceType.SalesChannelId) {
                    salesChannelId = new Guid(this.Item1);
                } else if (this.Item1ElementName == Item1ChoiceType.SalesChannelName) {
                    salesChannelName = this.Item1;
                }
            }

            if (!String.IsNullOrEmpty(this.Item)) {
                if (this.ItemElementName == ItemChoiceType.PointOfSaleId) {
                    pointOfSaleId = new Guid(this.Item);
                } else if (this.ItemElementName == ItemChoiceType.PointOfSaleName) {
                    pointOfSaleName = this.Item;
                }
            }

            if (salesChannelId.HasValue) {
                if (pointOfSaleId.HasValue) {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelId.Value, pointOfSaleId.Value);
                } else if (!String.IsNullOrEmpty(pointOfSaleName)) {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelId.Value, pointOfSaleName);
                } else {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelId.Value);
                }
            } else if (!String.IsNullOrEmpty(salesChannelName)) {
                if (pointOfSaleId.HasValue) {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelName, pointOfSaleId.Value);
                } else if (!String.IsNullOrEmpty(pointOfSaleName)) {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelName, pointOfSaleName);
                } else {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelName);
                }
            } else {
                return new TorvoZo.Oss.Common.SalesContext();
            }
        }

        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class Image {
        
        private ImageTypeEnum imageTypeField;
        
        private ulong heightField;
        
        private ulong widthField;
        
        private ulong lengthField;
        
        private byte[] dataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ImageTypeEnum ImageType {
            get {
                return this.imageTypeField;
            }
            set {
                this.imageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ulong Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ulong Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ulong Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=4)]
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }

    // Body elements of the operations the application calls carry the members it fills and reads;
    // those of the operations it does not call stay without members.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CreateIdentificationRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public IdentificationPattern IdentificationPattern { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CreateIdentificationResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Identification Identification { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GenerateGenericIdentificationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GenerateGenericIdentificationResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class SaveGenericIdentificationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class SaveGenericIdentificationResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CreatePermissionRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ProductId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ConsumerCategoryId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PriceCategoryId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime PermissionStartDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool DepotTicket { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public DataCarrier DataCarrier { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LanguageCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CreatePermissionResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PermissionId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PermissionDetails Permission { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DataCarrier DataCarrier { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CreatePermissionForReservedTicketRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Version { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DataCarrier DataCarrier { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string LanguageCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CreatePermissionForReservedTicketResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PermissionId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PermissionDetails Permission { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DataCarrier DataCarrier { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CommitTicketProductionRequest {
        
        private string permissionSerialNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CommitTicketProductionResponse {
        
        private string ticketIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketId {
            get {
                return this.ticketIdField;
            }
            set {
                this.ticketIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class UnblockPermissionRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PermissionSerialNumber { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class UnblockPermissionResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Unblocked { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AsynchronousExecutionToken AsynchronousExecutionToken { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class RevokePermissionRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PermissionId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PermissionSerialNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Reason { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class RevokePermissionResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Revoked { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class UpdatePermissionRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PermissionSerialNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public SuspendInfo SuspendInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DisplayText { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime ValidityEndDate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityEndDateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime ValidityExpiryDate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityExpiryDateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool PermanentNeutral { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PermanentNeutralSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool NeutralOnce { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NeutralOnceSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class UpdatePermissionResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Updated { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AsynchronousExecutionToken AsynchronousExecutionToken { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class BulkUpdatePermissionRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PermissionSerialNumber", Order=1)]
        public string[] PermissionSerialNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public SuspendInfo SuspendInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DisplayText { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime ValidityEndDate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityEndDateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime ValidityExpiryDate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityExpiryDateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool PermanentNeutral { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PermanentNeutralSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool NeutralOnce { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NeutralOnceSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class BulkUpdatePermissionResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Updated { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AsynchronousExecutionToken AsynchronousExecutionToken { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class RecycleIdentificationRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Identification Identification { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class RecycleIdentificationResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Recycled { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class ReplacePermissionIdentificationsRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class ReplacePermissionIdentificationsResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetVersionRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetVersionResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CreatePermissionForPendingTicketRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DataCarrier DataCarrier { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string LanguageCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class CreatePermissionForPendingTicketResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PermissionId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PermissionDetails Permission { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DataCarrier DataCarrier { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class RemovePermissionOfPendingTicketRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class RemovePermissionOfPendingTicketResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Removed { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class ProduceIdBasedTicketRequest {
        
        private string ticketItemIdField;
        
        private Identification[] identificationField;
        
        private string permissionSerialNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId {
            get {
                return this.ticketItemIdField;
            }
            set {
                this.ticketItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Identification[] Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class ProduceIdBasedTicketResponse {
        
        private string permissionSerialNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
    }

    /// <summary>Suspension of a permission: suspended or not, from and to when given.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class SuspendInfo {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Suspend { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime SuspendBegin { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuspendBeginSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime SuspendEnd { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuspendEndSpecified { get; set; }
    }
}
