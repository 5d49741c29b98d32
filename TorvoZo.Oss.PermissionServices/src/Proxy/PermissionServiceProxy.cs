/*
 * Defines the data and message types a SOAP client uses to call a permission service, and turns
 * the service's permission replies into the program's own permission objects. Most calls pair a
 * body object, serialized by XmlSerializer, with an AuthenticationHeader that travels in the SOAP
 * header. Reply messages carry only a body. When reading permissions, each PermissionInfo in a
 * GetPermissionsResponse converts itself: it calls PermissionDetails.Convert for the core data and
 * then adds its converted identifications. Optional dates and numbers come with a companion
 * Specified flag, and the converter checks that flag before it uses the value.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.PermissionServices.Proxy {
    /// <summary>
    /// Request message for committing ticket production. Because IsWrapped=false, the body object
    /// is written straight into the SOAP body with no extra wrapper element around it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CommitTicketProductionRequest1 {
        /// <summary>
        /// Goes into the SOAP header, not the body. Every request message type here carries its
        /// authentication this way.
        /// </summary>
        [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader;

        /// <summary>
        /// The only body member, so Order=0 puts it first and alone in the body.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.CommitTicketProductionRequest CommitTicketProductionRequest;

        /// <summary>
        /// An empty constructor lets an instance be created first and have its fields filled in
        /// afterwards.
        /// </summary>
        public CommitTicketProductionRequest1() {
        }

        /// <summary>
        /// Stores both parts exactly as given; neither one is checked for null.
        /// </summary>
        public CommitTicketProductionRequest1(TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PermissionServices.Proxy.CommitTicketProductionRequest CommitTicketProductionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CommitTicketProductionRequest = CommitTicketProductionRequest;
        }
    }
    
    /// <summary>
    /// Reply message for the commit call. It declares no header member, so only the body object is
    /// taken from the reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CommitTicketProductionResponse1 {
        
        /// <summary>
        /// Holds the unwrapped reply body; it is null if the reply carried no matching element.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.CommitTicketProductionResponse CommitTicketProductionResponse;

        public CommitTicketProductionResponse1() {
        }

        public CommitTicketProductionResponse1(TorvoZo.Oss.PermissionServices.Proxy.CommitTicketProductionResponse CommitTicketProductionResponse) {
            this.CommitTicketProductionResponse = CommitTicketProductionResponse;
        }
    }

    /// <summary>
    /// One entry in the save-and-commit request array. It ties a permission serial number to a
    /// ticket item id and a data carrier description, and the elements are written in the order 0,
    /// 1, 2 as their Order values give.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class ReservedTicketPermissionNotification {
        
        /// <summary>
        /// Backing field for PermissionSerialNumber. A null value leaves the element out of the
        /// XML, because the element is not marked nullable.
        /// </summary>
        private string permissionSerialNumberField;
        
        private string ticketItemIdField;
        
        /// <summary>
        /// Holds the carrier description sent as the third element; it is not validated here.
        /// </summary>
        private TorvoZo.Oss.PermissionServices.Proxy.DataCarrierDescriptor dataCarrierDescriptorField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TicketItemId {
            get {
                return this.ticketItemIdField;
            }
            set {
                this.ticketItemIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TorvoZo.Oss.PermissionServices.Proxy.DataCarrierDescriptor DataCarrierDescriptor {
            get {
                return this.dataCarrierDescriptorField;
            }
            set {
                this.dataCarrierDescriptorField = value;
            }
        }
    }
    
    /// <summary>
    /// Declares no members, so the reply body is just an empty element. The caller learns only that
    /// the call came back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class SaveAndCommitPermissionForReservedTicketResponse {
    }
    
    /// <summary>
    /// Request message whose body member is the array itself, with no separate body class. The C#
    /// field ends in 1, but its Name setting makes the XML element
    /// SaveAndCommitPermissionForReservedTicketRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveAndCommitPermissionForReservedTicketRequest {
        
        [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader;

        /// <summary>
        /// With IsNullable=false, a null entry in the array is not written as a nil element.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="SaveAndCommitPermissionForReservedTicketRequest", Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TorvoZo.Oss.PermissionServices.Proxy.ReservedTicketPermissionNotification[] SaveAndCommitPermissionForReservedTicketRequest1;

        public SaveAndCommitPermissionForReservedTicketRequest() {
        }

        /// <summary>
        /// Both arguments are stored by reference, so the array the caller passes is the one that
        /// gets serialized.
        /// </summary>
        public SaveAndCommitPermissionForReservedTicketRequest(TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PermissionServices.Proxy.ReservedTicketPermissionNotification[] SaveAndCommitPermissionForReservedTicketRequest1) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveAndCommitPermissionForReservedTicketRequest1 = SaveAndCommitPermissionForReservedTicketRequest1;
        }
    }
    
    /// <summary>
    /// Reply message wrapping the empty response body described above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveAndCommitPermissionForReservedTicketResponse1 {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.SaveAndCommitPermissionForReservedTicketResponse SaveAndCommitPermissionForReservedTicketResponse;

        public SaveAndCommitPermissionForReservedTicketResponse1() {
        }

        public SaveAndCommitPermissionForReservedTicketResponse1(TorvoZo.Oss.PermissionServices.Proxy.SaveAndCommitPermissionForReservedTicketResponse SaveAndCommitPermissionForReservedTicketResponse) {
            this.SaveAndCommitPermissionForReservedTicketResponse = SaveAndCommitPermissionForReservedTicketResponse;
        }
    }
    
    /// <summary>
    /// Query body for reading permissions: a contractor id, an optional data carrier, an optional
    /// date range and a flag that limits the result to valid permissions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetPermissionsRequest {
        
        private string contractorIdField;
        
        private TorvoZo.Oss.PermissionServices.Proxy.DataCarrier dataCarrierField;
        
        /// <summary>
        /// Holds DateTime.MinValue until it is set. It is sent only when startDateFieldSpecified is
        /// true.
        /// </summary>
        private System.DateTime startDateField;
        
        /// <summary>
        /// XmlSerializer writes StartDate only when this is true, and it starts out false. So
        /// setting StartDate alone sends no start date; StartDateSpecified must also be set to
        /// true.
        /// </summary>
        private bool startDateFieldSpecified;
        
        private System.DateTime endDateField;
        
        /// <summary>
        /// Controls EndDate the same way: an end date is sent only when both the value and this
        /// flag are set.
        /// </summary>
        private bool endDateFieldSpecified;
        
        /// <summary>
        /// A plain bool with no Specified flag, so it is always written, and it is false unless
        /// set.
        /// </summary>
        private bool onlyValidOnesField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TorvoZo.Oss.PermissionServices.Proxy.DataCarrier DataCarrier {
            get {
                return this.dataCarrierField;
            }
            set {
                this.dataCarrierField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. The serializer links it to StartDate by
        /// the name pattern StartDate plus Specified.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartDateSpecified {
            get {
                return this.startDateFieldSpecified;
            }
            set {
                this.startDateFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        /// <summary>
        /// Paired with EndDate by the same name pattern; when reading a reply, the serializer sets
        /// it to true if the element was present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool OnlyValidOnes {
            get {
                return this.onlyValidOnesField;
            }
            set {
                this.onlyValidOnesField = value;
            }
        }
    }
    
    /// <summary>
    /// Reply body for the permission query; all it holds is the array of found permissions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetPermissionsResponse {
        
        /// <summary>
        /// Stays null if the reply has no Permissions element, so code that iterates it must check
        /// for null first.
        /// </summary>
        private TorvoZo.Oss.PermissionServices.Proxy.PermissionInfo[] permissionsField;
        
        /// <summary>
        /// Each item is read from a child element in the permission-data namespace. Null items are
        /// not expected, because IsNullable=false.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.PermissionInfo[] Permissions {
            get {
                return this.permissionsField;
            }
            set {
                this.permissionsField = value;
            }
        }
    }
    
    /// <summary>
    /// One permission from the query reply. It joins the permission details with the
    /// identifications attached to it and can turn both into a single PermissionData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class PermissionInfo {
        private TorvoZo.Oss.PermissionServices.Proxy.PermissionDetails permissionField;
        
        /// <summary>
        /// Null when the reply has no Identification element. Convert treats that case as "leave
        /// identifications unchanged".
        /// </summary>
        private TorvoZo.Oss.PermissionServices.Proxy.Identification[] identificationField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.PermissionDetails Permission {
            get {
                return this.permissionField;
            }
            set {
                this.permissionField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public TorvoZo.Oss.PermissionServices.Proxy.Identification[] Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }

        /// <summary>
        /// Builds a PermissionData from Permission by calling PermissionDetails.Convert, then fills
        /// in its Identifications from the Identification array. Permission is dereferenced
        /// directly, so it must be set. The result is null whenever the detail conversion returns
        /// null, which happens after that method has logged a failure.
        /// </summary>
        public TorvoZo.Oss.Permissions.PermissionData Convert(string languageCode) {
            TorvoZo.Oss.Permissions.PermissionData perm = this.Permission.Convert(languageCode);

            if (perm != null) {
                // When there is no Identification array, perm.Identifications is left exactly as
                // the PermissionData constructor made it.
                if (this.Identification != null) {
                    List<TorvoZo.Oss.Common.Identifications.Identification> idList = new List<TorvoZo.Oss.Common.Identifications.Identification>();

                    // Order is kept: identification i in the reply becomes list entry i. An empty
                    // array gives an empty list, not null.
                    foreach (var identification in this.Identification) {
                        idList.Add(identification.Convert());
                    }

                    // Replaces the whole Identifications value with the new list rather than
                    // adding to it.
                    perm.Identifications = idList;
                }

                return perm;
            }

            return null;
        }
    }
    
    /// <summary>
    /// The core data of one permission as the service returns it. Convert maps it to the program's
    /// PermissionData, using the Specified flags to decide which optional values exist.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class PermissionDetails {
        
        private string serialNumberField;
        
        /// <summary>
        /// Holds DateTime.MinValue when the reply lacked the element. issuedFieldSpecified tells
        /// the two cases apart.
        /// </summary>
        private System.DateTime issuedField;
        
        /// <summary>
        /// Set to true by the serializer only if Issued was present in the reply. Convert reads
        /// this flag, not the date, to decide whether there is an issue date.
        /// </summary>
        private bool issuedFieldSpecified;
        
        private System.DateTime activeFromField;
        
        private bool activeFromFieldSpecified;
        
        private System.DateTime activeToField;
        
        private bool activeToFieldSpecified;
        
        private System.DateTime lastUsageField;
        
        private bool lastUsageFieldSpecified;
        
        /// <summary>
        /// Carried as ulong on the wire. Convert narrows it to uint when it copies the value.
        /// </summary>
        private ulong layerNumberField;
        
        /// <summary>
        /// False when the reply had no LayerNumber. In that case Convert leaves
        /// PermissionData.LayerNumber untouched.
        /// </summary>
        private bool layerNumberFieldSpecified;
        
        /// <summary>
        /// The permission's attributes. A null array is treated as empty during conversion, so a
        /// permission without attributes still converts.
        /// </summary>
        private TorvoZo.Oss.PermissionServices.Proxy.Attribute[] propertyField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime Issued {
            get {
                return this.issuedField;
            }
            set {
                this.issuedField = value;
            }
        }
        
        /// <summary>
        /// Excluded from the XML by XmlIgnore; it works as the presence marker for Issued.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IssuedSpecified {
            get {
                return this.issuedFieldSpecified;
            }
            set {
                this.issuedFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ActiveFrom {
            get {
                return this.activeFromField;
            }
            set {
                this.activeFromField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveFromSpecified {
            get {
                return this.activeFromFieldSpecified;
            }
            set {
                this.activeFromFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime ActiveTo {
            get {
                return this.activeToField;
            }
            set {
                this.activeToField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveToSpecified {
            get {
                return this.activeToFieldSpecified;
            }
            set {
                this.activeToFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime LastUsage {
            get {
                return this.lastUsageField;
            }
            set {
                this.lastUsageField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastUsageSpecified {
            get {
                return this.lastUsageFieldSpecified;
            }
            set {
                this.lastUsageFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ulong LayerNumber {
            get {
                return this.layerNumberField;
            }
            set {
                this.layerNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LayerNumberSpecified {
            get {
                return this.layerNumberFieldSpecified;
            }
            set {
                this.layerNumberFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Item elements come from the common-catalog namespace, so they are read as the shared
        /// Attribute type and not a permission-specific one.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        public TorvoZo.Oss.PermissionServices.Proxy.Attribute[] Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }

        /// <summary>
        /// Maps the reply data to a PermissionData. Each optional date becomes null unless its
        /// Specified flag is set, each attribute is converted with the given language code, and
        /// values the reply does not carry are filled with Guid.Empty, null or empty collections.
        /// Any exception is logged and turned into a null result.
        /// </summary>
        public TorvoZo.Oss.Permissions.PermissionData Convert(string languageCode) {

            try {
                // PermissionDetails carries no template id, so both template id arguments to
                // PermissionData are Guid.Empty.
                Guid genTemplateId = Guid.Empty;
                string serNum = this.SerialNumber;

                DateTime? activeFrom = null;
                // The flag is checked instead of the value because an absent date deserializes as
                // DateTime.MinValue. For example, with ActiveFromSpecified false, activeFrom stays
                // null, not 0001-01-01.
                if (this.ActiveFromSpecified) {
                    // The raw value is passed through ServiceTimeConverter before it is stored;
                    // the same converter is applied to all four dates.
                    activeFrom = ServiceTimeConverter.ConvertTimeFromService(this.ActiveFrom);
                }

                DateTime? activeTo = null;
                if (this.ActiveToSpecified) {
                    activeTo = ServiceTimeConverter.ConvertTimeFromService(this.ActiveTo);
                }

                // Same presence rule as above, written as a conditional expression: no flag means
                // null.
                DateTime? issued = this.IssuedSpecified ? ServiceTimeConverter.ConvertTimeFromService(this.Issued) : (DateTime?)null;
                DateTime? lastUsage = this.LastUsageSpecified ? ServiceTimeConverter.ConvertTimeFromService(this.LastUsage) : (DateTime?)null;

                // The reply holds no location, so null is passed in that position.
                TorvoZo.Oss.Permissions.LocationInfo loc = null;

                Guid permTemplId = Guid.Empty;

                // Starts empty. Only attributes that convert to a non-null value are added.
                TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attrs = new Common.Attributes.ObjectAttributesCollection();

                // A response that carries no Property array is treated as an empty one, so the
                // permission still converts, with no attributes.
                foreach (var attribute in this.Property ?? new TorvoZo.Oss.PermissionServices.Proxy.Attribute[0]) {
                    // A new ConversionContext is made for each attribute, carrying the language
                    // code. An attribute whose conversion returns null is skipped.
                    TorvoZo.Oss.Common.Attributes.AttributeInstance ai = attribute.Convert(new ConversionContext(languageCode));

                    if (ai != null) {
                        // The add goes through the base Collection<AttributeInstance>. An
                        // exception from the cast or the add drops only that one attribute, and
                        // the loop goes on with the next.
                        try {
                            ((System.Collections.ObjectModel.Collection<TorvoZo.Oss.Common.Attributes.AttributeInstance>)attrs).Add(ai);
                        } catch {
                        }
                    }
                }

                // True exactly when LastUsage was present in the reply. It is passed to
                // PermissionData as the valsFromProps argument.
                var valsFromProps = lastUsage != null;

                // The argument order is fixed by the PermissionData constructor. The history and
                // value collections are created empty here, and the two nulls after activeTo are
                // passed as they are.
                var permData = new TorvoZo.Oss.Permissions.PermissionData(genTemplateId, serNum, activeFrom, activeTo, null, null, loc, permTemplId, new Permissions.PermissionHistoryEntryCollection(), new Permissions.PermissionValueInfoCollection(), valsFromProps, issued, lastUsage, attrs);

                // In the default unchecked context, a value above uint.MaxValue keeps only its low
                // 32 bits, so 4294967297 becomes 1. If overflow checking is enabled, the cast
                // throws and the catch below returns null.
                if (this.LayerNumberSpecified) {
                    permData.LayerNumber = (uint)this.LayerNumber;
                }

                return permData;
            } catch (Exception e) {
                TorvoZo.Common.Trace.Trace.WriteException("Permission could not be converted!", e, "Service", "OSS");
                return null;
            }
        }
    }
    
    /// <summary>
    /// Request message for the permission query: the authentication header plus the unwrapped query
    /// body.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPermissionsRequest1 {
        
        [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.GetPermissionsRequest GetPermissionsRequest;

        public GetPermissionsRequest1() {
        }

        public GetPermissionsRequest1(TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PermissionServices.Proxy.GetPermissionsRequest GetPermissionsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPermissionsRequest = GetPermissionsRequest;
        }
    }

    /// <summary>
    /// Reply message for the permission query; the caller reads GetPermissionsResponse from it and
    /// then its Permissions array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPermissionsResponse1 {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.GetPermissionsResponse GetPermissionsResponse;

        public GetPermissionsResponse1() {
        }

        public GetPermissionsResponse1(TorvoZo.Oss.PermissionServices.Proxy.GetPermissionsResponse GetPermissionsResponse) {
            this.GetPermissionsResponse = GetPermissionsResponse;
        }
    }
    
    /// <summary>
    /// Asks for a permission's cancelation data, naming the permission either by id or by serial
    /// number, with an optional data carrier.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetCancelationDataRequest {
        private string contractorIdField;
        
        private string itemField;
        
        /// <summary>
        /// Records which of the two element names Item is written under or was read from.
        /// </summary>
        private ItemChoiceType2 itemElementNameField;
        
        private TorvoZo.Oss.PermissionServices.Proxy.DataCarrier dataCarrierField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        /// <summary>
        /// Both choices share Order=1 because only one element is written. The value in
        /// ItemElementName decides whether Item goes out as PermissionId or as
        /// PermissionSerialNumber. If it is never set, the enum's default value makes that choice.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("PermissionId", typeof(string), Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute("PermissionSerialNumber", typeof(string), Order=1)]
        [global::System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps this member out of the XML. It only steers Item's element name, and on
        /// reading it is set to the name that was found.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType2 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TorvoZo.Oss.PermissionServices.Proxy.DataCarrier DataCarrier {
            get {
                return this.dataCarrierField;
            }
            set {
                this.dataCarrierField = value;
            }
        }
    }

    /// <summary>
    /// Reply body for the cancelation-data call; it holds a single data carrier.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetCancelationDataResponse {
        /// <summary>
        /// Null if the reply had no DataCarrier element.
        /// </summary>
        private TorvoZo.Oss.PermissionServices.Proxy.DataCarrier dataCarrierField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.DataCarrier DataCarrier {
            get {
                return this.dataCarrierField;
            }
            set {
                this.dataCarrierField = value;
            }
        }
    }
    
    /// <summary>
    /// Request message for the cancelation-data call, with the same header-plus-body layout as the
    /// other requests.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCancelationDataRequest1 {
        
        [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.GetCancelationDataRequest GetCancelationDataRequest;

        public GetCancelationDataRequest1() {
        }

        public GetCancelationDataRequest1(TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PermissionServices.Proxy.GetCancelationDataRequest GetCancelationDataRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCancelationDataRequest = GetCancelationDataRequest;
        }
    }
    
    /// <summary>
    /// Reply message for the cancelation-data call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCancelationDataResponse1 {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.GetCancelationDataResponse GetCancelationDataResponse;

        public GetCancelationDataResponse1() {
        }

        public GetCancelationDataResponse1(TorvoZo.Oss.PermissionServices.Proxy.GetCancelationDataResponse GetCancelationDataResponse) {
            this.GetCancelationDataResponse = GetCancelationDataResponse;
        }
    }
    
    /// <summary>
    /// Asks for the history of one permission, identified by contractor id and serial number and
    /// optionally limited by From and To.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetPermissionHistoryRequest {
        
        private string contractorIdField;
        
        private string serialNumberField;
        
        /// <summary>
        /// Sent only when fromFieldSpecified is true; otherwise no lower time bound goes out.
        /// </summary>
        private System.DateTime fromField;
        
        /// <summary>
        /// Must be set to true together with From, or no From element is written.
        /// </summary>
        private bool fromFieldSpecified;
        
        private System.DateTime toField;
        
        /// <summary>
        /// Must be set to true together with To, or no To element is written.
        /// </summary>
        private bool toFieldSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromSpecified {
            get {
                return this.fromFieldSpecified;
            }
            set {
                this.fromFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToSpecified {
            get {
                return this.toFieldSpecified;
            }
            set {
                this.toFieldSpecified = value;
            }
        }
    }
    
    /// <summary>
    /// Reply body holding the history entries for the permission.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetPermissionHistoryResponse {
        
        private TorvoZo.Oss.PermissionServices.Proxy.PermissionHistoryEntry[] permissionHistoryField;
        
        /// <summary>
        /// Each item appears as an Entry element, not as PermissionHistoryEntry. The XmlInclude
        /// list on the base type lets the serializer read each entry as its concrete subtype.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("Entry", Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.PermissionHistoryEntry[] PermissionHistory {
            get {
                return this.permissionHistoryField;
            }
            set {
                this.permissionHistoryField = value;
            }
        }
    }
    
    /// <summary>
    /// Base type for the history entries in a reply. XmlInclude registers AccessTransaction and
    /// PropertyUpdateEntry so the serializer can read an entry's type marker and build the matching
    /// subclass, since this class itself cannot be created.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(AccessTransaction))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyUpdateEntry))]
    public abstract class PermissionHistoryEntry {
        
        private string historyEntryIdField;
        
        private string serialNumberField;
        
        /// <summary>
        /// Has no Specified flag, so it is always written and reads as DateTime.MinValue if the
        /// element is absent.
        /// </summary>
        private System.DateTime timestampField;
        
        /// <summary>
        /// Each subtype supplies its own mapping to the program's HistoryEntry, given the language
        /// code used for any text.
        /// </summary>
        public abstract TorvoZo.Oss.Permissions.HistoryEntry Convert(string languageCode);

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string HistoryEntryId {
            get {
                return this.historyEntryIdField;
            }
            set {
                this.historyEntryIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
    }
}
