using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using TorvoZo.Oss.Indicators;
using System.ServiceModel.Channels;

namespace TorvoZo.Oss.IndicatorServices.Proxy {
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/commonData")]
    public class SystemVersion {
        
        private string systemNameField;
        
        private string serviceNameField;
        
        private string majorVersionField;
        
        private string minorVersionField;
        
        private string microVersionField;
        
        private System.DateTime systemDateField;
        
        private string systemVersion1Field;
        
        private string systemBuildNumberField;
        
        [XmlElementAttribute(Order=0)]
        public string SystemName {
            get {
                return this.systemNameField;
            }
            set {
                this.systemNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string MicroVersion {
            get {
                return this.microVersionField;
            }
            set {
                this.microVersionField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public System.DateTime SystemDate {
            get {
                return this.systemDateField;
            }
            set {
                this.systemDateField = value;
            }
        }
        
        [XmlElementAttribute("SystemVersion", Order=6)]
        public string SystemVersion1 {
            get {
                return this.systemVersion1Field;
            }
            set {
                this.systemVersion1Field = value;
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public string SystemBuildNumber {
            get {
                return this.systemBuildNumberField;
            }
            set {
                this.systemBuildNumberField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
    public class TechnicalExceptionInfo {
        
        private string errorNumberField;
        
        private string errorMessageField;
        
        [XmlElementAttribute(Order=0)]
        public string errorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetVersion", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class GetVersion {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        public GetVersion() {
        }
        
        public GetVersion(AuthenticationHeader AuthenticationHeader) {
            this.AuthenticationHeader = AuthenticationHeader;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetVersionResponse", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class GetVersionResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        public SystemVersion SystemVersion;
        
        public GetVersionResponse() {
        }
        
        public GetVersionResponse(SystemVersion SystemVersion) {
            this.SystemVersion = SystemVersion;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetIndicatorTypes", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class GetIndicatorTypes {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        public IndicatorTypeSearchCriteria SearchCriteria;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=1)]
        public PagingRequest PagingRequest;
        
        public GetIndicatorTypes() {
        }
        
        public GetIndicatorTypes(AuthenticationHeader AuthenticationHeader, IndicatorTypeSearchCriteria SearchCriteria, PagingRequest PagingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SearchCriteria = SearchCriteria;
            this.PagingRequest = PagingRequest;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetIndicatorTypesResponse", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class GetIndicatorTypesResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        public IndicatorTypeSearchResult IndicatorTypeSearchResult;
        
        public GetIndicatorTypesResponse() {
        }
        
        public GetIndicatorTypesResponse(IndicatorTypeSearchResult IndicatorTypeSearchResult) {
            this.IndicatorTypeSearchResult = IndicatorTypeSearchResult;
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public class IndicatorTriggerSearchCriteria {
        
        private string ownerShortNameField;
        
        private string[] idsField;
        
        [XmlElementAttribute(Order=0)]
        public string OwnerShortName {
            get {
                return this.ownerShortNameField;
            }
            set {
                this.ownerShortNameField = value;
            }
        }
        
        [XmlElementAttribute("Ids", IsNullable=true, Order=1)]
        public string[] Ids {
            get {
                return this.idsField;
            }
            set {
                this.idsField = value;
            }
        }

        public IndicatorTriggerSearchCriteria() {
        }

        internal IndicatorTriggerSearchCriteria(Indicators.IndicatorTriggerSearchCriteria searchCriteria) {
            if(searchCriteria == null) {
                throw new ArgumentNullException(nameof(searchCriteria));
            }
            if(searchCriteria.TriggerIds?.Count > 0) {
                this.Ids = new string[searchCriteria.TriggerIds.Count];
                var index = 0;
                foreach(var id in searchCriteria.TriggerIds) {
                    Ids[index++] = id.ToString();
                }
            }
            if(!string.IsNullOrEmpty(searchCriteria.OwnerShortName)) {
                this.OwnerShortName = searchCriteria.OwnerShortName;
            }
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public class IndicatorTriggerSearchResult {
        
        private IndicatorTrigger[] indicatorTriggersField;
        
        private bool hasMoreField;
        
        [XmlElementAttribute("IndicatorTriggers", IsNullable=true, Order=0)]
        public IndicatorTrigger[] IndicatorTriggers {
            get {
                return this.indicatorTriggersField;
            }
            set {
                this.indicatorTriggersField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public bool HasMore {
            get {
                return this.hasMoreField;
            }
            set {
                this.hasMoreField = value;
            }
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public class IndicatorTrigger {
        
        private string idField;
        
        private string nameField;
        
        private string indicatorTypeIdField;
        
        private IndicatorContextItem[] contextItemsField;
        
        private IndicatorAssignmentTypeEnum assignmentTypeField;
        
        private System.DateTime validFromField;
        
        private bool validFromFieldSpecified;
        
        private System.DateTime validToField;
        
        private bool validToFieldSpecified;
        
        private string defaultValueField;
        
        private bool mandatoryField;
        
        [XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string IndicatorTypeId {
            get {
                return this.indicatorTypeIdField;
            }
            set {
                this.indicatorTypeIdField = value;
            }
        }
        
        [XmlElementAttribute("ContextItems", IsNullable=true, Order=3)]
        public IndicatorContextItem[] ContextItems {
            get {
                return this.contextItemsField;
            }
            set {
                this.contextItemsField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public IndicatorAssignmentTypeEnum AssignmentType {
            get {
                return this.assignmentTypeField;
            }
            set {
                this.assignmentTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public System.DateTime ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ValidFromSpecified {
            get {
                return this.validFromFieldSpecified;
            }
            set {
                this.validFromFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public System.DateTime ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ValidToSpecified {
            get {
                return this.validToFieldSpecified;
            }
            set {
                this.validToFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public string DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        [XmlElementAttribute(Order=8)]
        public bool Mandatory {
            get {
                return this.mandatoryField;
            }
            set {
                this.mandatoryField = value;
            }
        }

        internal Indicators.IndicatorTrigger Convert() {
            var trigger = new Indicators.IndicatorTrigger(
                new Guid(Id),
                Name,
                new Guid(IndicatorTypeId),
                (Indicators.IndicatorAssignmentType)Enum.Parse(typeof(Indicators.IndicatorAssignmentType),AssignmentType.ToString(),ignoreCase:true),
                Mandatory
            );
            if( !string.IsNullOrEmpty(DefaultValue) ) {
                trigger.DefaultValue = DefaultValue;
            }
            if(ValidFromSpecified) {
                trigger.ValidFromTimestamp = ValidFrom;
            }
            if(ValidToSpecified) {
                trigger.ValidToTimestamp = ValidTo;
            }
            if(ContextItems != null) {
                foreach(var i in ContextItems) {
                    trigger.ContextItems.Add(i.Convert());
                }
            }
            return trigger;
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public class IndicatorContextItem {
        
        private IndicatorContextEnum contextField;
        
        private string itemIdField;
        
        [XmlElementAttribute(Order=0)]
        public IndicatorContextEnum Context {
            get {
                return this.contextField;
            }
            set {
                this.contextField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string ItemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }

        internal Indicators.IndicatorContextItem Convert() {
            var contextItem = new Indicators.IndicatorContextItem(
                (Indicators.IndicatorContextType)Enum.Parse(typeof(Indicators.IndicatorContextType),Context.ToString(),ignoreCase:true));      
            if ( !string.IsNullOrEmpty(ItemId) ) {
                contextItem.ItemId = new Guid(ItemId);
            }
            return contextItem;
        }
    }

    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetIndicatorTriggers", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class GetIndicatorTriggers {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        public IndicatorTriggerSearchCriteria SearchCriteria;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=1)]
        public PagingRequest PagingRequest;
        
        public GetIndicatorTriggers() {
        }
        
        public GetIndicatorTriggers(AuthenticationHeader AuthenticationHeader, IndicatorTriggerSearchCriteria SearchCriteria, PagingRequest PagingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SearchCriteria = SearchCriteria;
            this.PagingRequest = PagingRequest;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetIndicatorTriggersResponse", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class GetIndicatorTriggersResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        public IndicatorTriggerSearchResult IndicatorTriggerSearchResult;
        
        public GetIndicatorTriggersResponse() {
        }
        
        public GetIndicatorTriggersResponse(IndicatorTriggerSearchResult IndicatorTriggerSearchResult) {
            this.IndicatorTriggerSearchResult = IndicatorTriggerSearchResult;
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public class Indicator {
        
        private string idField;
        
        private string indicatorTypeIdField;
        
        private IndicatorAssignment assignmentField;
        
        private string valueField;
        
        private int countField;
        
        private string shiftIdField;
        
        private System.DateTime lastUpdatedField;
        
        private bool lastUpdatedFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string IndicatorTypeId {
            get {
                return this.indicatorTypeIdField;
            }
            set {
                this.indicatorTypeIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public IndicatorAssignment Assignment {
            get {
                return this.assignmentField;
            }
            set {
                this.assignmentField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public System.DateTime LastUpdated {
            get {
                return this.lastUpdatedField;
            }
            set {
                this.lastUpdatedField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool LastUpdatedSpecified {
            get {
                return this.lastUpdatedFieldSpecified;
            }
            set {
                this.lastUpdatedFieldSpecified = value;
            }
        }

        public Indicator() {
        }

        internal Indicator(Indicators.Indicator indicator) {
            if(indicator == null) {
                throw new ArgumentNullException(nameof(indicator));
            }
            IndicatorTypeId = indicator.IndicatorTypeId.ToString();
            Assignment = new IndicatorAssignment(indicator.Assignment);
            Value = indicator.Value;
            Count = indicator.Count;
            if(indicator.LastUpdatedTimestamp.HasValue) {
                LastUpdated = indicator.LastUpdatedTimestamp.Value;
                LastUpdatedSpecified = true;
            }
            if(indicator.Id.HasValue) {
                Id = indicator.Id.ToString();
            }
            if(indicator.ShiftId.HasValue) {
                ShiftId = indicator.ShiftId.Value.ToString();
            }
        }

        internal Indicators.Indicator Convert() {
            var indicator = new Indicators.Indicator(
                new Guid(IndicatorTypeId),
                this.Assignment.Convert(),
                this.Value,
                this.Count);
            if( LastUpdatedSpecified ) {
                indicator.LastUpdatedTimestamp = LastUpdated;
            }
            if( !string.IsNullOrEmpty(ShiftId) ) {
                indicator.ShiftId = new Guid(ShiftId);
            }
            if(!string.IsNullOrEmpty(Id)) {
                indicator.Id = new Guid(Id);
            }
            return indicator;
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public class IndicatorAssignment {
        
        private IndicatorAssignmentTypeEnum assignmentTypeField;
        
        private string assignmentIdField;
        
        [XmlElementAttribute(Order=0)]
        public IndicatorAssignmentTypeEnum AssignmentType {
            get {
                return this.assignmentTypeField;
            }
            set {
                this.assignmentTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string AssignmentId {
            get {
                return this.assignmentIdField;
            }
            set {
                this.assignmentIdField = value;
            }
        }

        public IndicatorAssignment() {
        }

        internal IndicatorAssignment(Indicators.IndicatorAssignment assignment) {
            if(assignment == null) {
                throw new ArgumentNullException(nameof(assignment));
            }
            this.AssignmentId = assignment.AssignmentId.ToString();
            this.AssignmentType = (IndicatorAssignmentTypeEnum)
                Enum.Parse(typeof(IndicatorAssignmentTypeEnum),assignment.AssignmentType.ToString(),ignoreCase:true);
        }

        internal Indicators.IndicatorAssignment Convert() {
            return new Indicators.IndicatorAssignment(
                (Indicators.IndicatorAssignmentType)Enum.Parse(typeof(Indicators.IndicatorAssignmentType),AssignmentType.ToString(),ignoreCase:true),
                new Guid(AssignmentId)
                );
        }
    }

    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="SaveIndicators", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class SaveIndicators {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        [XmlElementAttribute("Indicators")]
        public Indicator[] Indicators;
        
        public SaveIndicators() {
        }
        
        public SaveIndicators(AuthenticationHeader AuthenticationHeader, Indicator[] Indicators) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.Indicators = Indicators;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="SaveIndicatorsResponse", WrapperNamespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", IsWrapped=true)]
    public class SaveIndicatorsResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs", Order=0)]
        [XmlElementAttribute("IndicatorIds")]
        public string[] IndicatorIds;
        
        public SaveIndicatorsResponse() {
        }
        
        public SaveIndicatorsResponse(string[] IndicatorIds) {
            this.IndicatorIds = IndicatorIds;
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public class IndicatorSearchCriteria {
        
        private string[] idsField;
        
        private IndicatorAssignment[] assignmentsField;
        
        private IndicatorAssignmentTypeEnum assignmentTypeField;
        
        private bool assignmentTypeFieldSpecified;
        
        private string[] indicatorTypeIdsField;
        
        private string valueField;
        
        private string shiftIdField;
        
        private string ownerShortNameField;
        
        [XmlElementAttribute("Ids", IsNullable=true, Order=0)]
        public string[] Ids {
            get {
                return this.idsField;
            }
            set {
                this.idsField = value;
            }
        }
        
        [XmlElementAttribute("Assignments", IsNullable=true, Order=1)]
        public IndicatorAssignment[] Assignments {
            get {
                return this.assignmentsField;
            }
            set {
                this.assignmentsField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public IndicatorAssignmentTypeEnum AssignmentType {
            get {
                return this.assignmentTypeField;
            }
            set {
                this.assignmentTypeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool AssignmentTypeSpecified {
            get {
                return this.assignmentTypeFieldSpecified;
            }
            set {
                this.assignmentTypeFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute("IndicatorTypeIds", IsNullable=true, Order=3)]
        public string[] IndicatorTypeIds {
            get {
                return this.indicatorTypeIdsField;
            }
            set {
                this.indicatorTypeIdsField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public string OwnerShortName {
            get {
                return this.ownerShortNameField;
            }
            set {
                this.ownerShortNameField = value;
            }
        }

        public IndicatorSearchCriteria() {
        }

        internal IndicatorSearchCriteria(Indicators.IndicatorSearchCriteria searchCriteria) {
            if(searchCriteria == null) {
                throw new ArgumentNullException(nameof(searchCriteria));
            }
            if(searchCriteria.Ids?.Count > 0) {
                this.Ids = new string[searchCriteria.Ids.Count];
                var index = 0;
                foreach(var id in searchCriteria.Ids) {
                    Ids[index++] = id.ToString();
                }
            }
            if(searchCriteria.IndicatorTypeIds?.Count > 0) {
                this.IndicatorTypeIds = new string[searchCriteria.IndicatorTypeIds.Count];
                var index = 0;
                foreach(var id in searchCriteria.IndicatorTypeIds) {
                    IndicatorTypeIds[index++] = id.ToString();
                }
            }
            if(searchCriteria.IndicatorAssignments?.Count > 0) {
                this.Assignments = new IndicatorAssignment[searchCriteria.IndicatorAssignments.Count];
                var index = 0;
                foreach(var assignment in searchCriteria.IndicatorAssignments) {
                    Assignments[index++] = new IndicatorAssignment(assignment);
                }
            }
            if(searchCriteria.AssignmentType.HasValue) {
                AssignmentType = (IndicatorAssignmentTypeEnum)
                    Enum.Parse(typeof(IndicatorAssignmentTypeEnum),searchCriteria.AssignmentType.Value.ToString(),ignoreCase:true);
                AssignmentTypeSpecified = true;
            }
            if(searchCriteria.ShiftId.HasValue) {
                ShiftId = searchCriteria.ShiftId.Value.ToString();
            }
            if(!string.IsNullOrEmpty(searchCriteria.OwnerShortName)) {
                OwnerShortName = searchCriteria.OwnerShortName;
            }
            if(!string.IsNullOrEmpty(searchCriteria.Value)) {
                Value = searchCriteria.Value;
            }
        }
   }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public class IndicatorSearchResult {
        
        private Indicator[] indicatorsField;
        
        private bool hasMoreField;
        
        [XmlElementAttribute("Indicators", IsNullable=true, Order=0)]
        public Indicator[] Indicators {
            get {
                return this.indicatorsField;
            }
            set {
                this.indicatorsField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public bool HasMore {
            get {
                return this.hasMoreField;
            }
            set {
                this.hasMoreField = value;
            }
        }
    }
}
