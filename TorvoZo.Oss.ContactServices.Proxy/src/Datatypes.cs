namespace TorvoZo.Oss.ContactServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using TorvoZo.Common.Trace;
    using TorvoZo.Oss.Common.Attributes;
    using TorvoZo.Oss.Common.Identifications;

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public class ContactAttribute {
        
        private string attributeKeyField;
        
        private string attributeValueField;
        
        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public string AttributeKey {
            get {
                return this.attributeKeyField;
            }
            set {
                this.attributeKeyField = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=1)]
        public string AttributeValue {
            get {
                return this.attributeValueField;
            }
            set {
                this.attributeValueField = value;
            }
        }

        // MANUAL IMPL

        internal AttributeInstance Convert()
        {
            var attributeType = new AttributeType<string>(System.Guid.NewGuid(), AttributeKey, string.Empty);
            return attributeType.CreateAttribute(AttributeValue);
        }

        internal static ObjectAttributesCollection Convert(List<ContactAttribute> attribList)
        {
            var ret = new ObjectAttributesCollection();
            if (attribList != null && attribList.Count > 0)
            {
                foreach (var item in attribList)
                {
                    try
                    {
                        ret.Add(item.Convert());
                    }
                    catch (System.Exception ex)
                    {
                        TorvoZo.Common.Trace.Trace.WriteException("Exception converting contact attribute with key: " + item.AttributeKey, ex, "Service", "OSS");
                    }
                }
            }

            return ret;
        }

        internal static List<ContactAttribute> Convert(ObjectAttributesCollection attribList)
        {
            List<ContactAttribute> ret = null;
            if (attribList != null && attribList.Count > 0)
            {
                ret = new List<ContactAttribute>();
                foreach (AttributeInstance<string> item in attribList)
                {
                    ret.Add(new ContactAttribute { AttributeKey = item.AttributeType.Name, AttributeValue = (string)item.Value });
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Base class for all Identification search criterias. Has no filter rules for identificators.
    /// </summary>
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    [XmlIncludeAttribute(typeof(TorvoZo.Oss.ContactServices.Proxy.LicensePlateIdentificationSearchCriteria))]
    [XmlIncludeAttribute(typeof(TorvoZo.Oss.ContactServices.Proxy.BarcodeIdentificationSearchCriteria))]
    [XmlIncludeAttribute(typeof(TorvoZo.Oss.ContactServices.Proxy.GenericIdentificationSearchCriteria))]
    [XmlIncludeAttribute(typeof(TorvoZo.Oss.ContactServices.Proxy.DataCarrierDescriptorSearchCriteria))]
    public class IdentificationSearchCriteria {
        
        private string allIdentificatorsField;

        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public string AllIdentificators {
            get {
                return this.allIdentificatorsField;
            }
            set {
                this.allIdentificatorsField = value;
            }
        }

        // MANUAL IMPL

        public IdentificationSearchCriteria()
        { }

        internal IdentificationSearchCriteria(Oss.Common.Identifications.IdentificationSearchCriteria criteria)
        {
            if (criteria == null)
            {
                throw new System.ArgumentNullException("criteria");
            }
            this.AllIdentificators = criteria.Identificator;
        }

        internal static IdentificationSearchCriteria Convert(Oss.Common.Identifications.IdentificationSearchCriteria sdSearchCriteria)
        {
            if (sdSearchCriteria == null)
            {
                throw new System.ArgumentNullException("sdSearchCriteria");
            }
            if (sdSearchCriteria is Oss.Common.Identifications.DataCarrierDescriptorSearchCriteria)
            {
                return new DataCarrierDescriptorSearchCriteria((Oss.Common.Identifications.DataCarrierDescriptorSearchCriteria)sdSearchCriteria);
            }
            else if (sdSearchCriteria is Oss.Common.Identifications.BarcodeIdentificationSearchCriteria)
            {
                return new BarcodeIdentificationSearchCriteria((Oss.Common.Identifications.BarcodeIdentificationSearchCriteria)sdSearchCriteria);
            }
            else if (sdSearchCriteria is Oss.Common.Identifications.LicensePlateIdentificationSearchCriteria)
            {
                return new LicensePlateIdentificationSearchCriteria((Oss.Common.Identifications.LicensePlateIdentificationSearchCriteria)sdSearchCriteria);
            }
            else if (sdSearchCriteria is Oss.Common.Identifications.RfidIdentificationSearchCriteria)
            {
                return new GenericIdentificationSearchCriteria((Oss.Common.Identifications.RfidIdentificationSearchCriteria)sdSearchCriteria);
            }
            else if (sdSearchCriteria is Oss.Common.Identifications.GenericIdentificationSearchCriteria)
            {
                return new GenericIdentificationSearchCriteria((Oss.Common.Identifications.GenericIdentificationSearchCriteria)sdSearchCriteria);
            }
            else if (sdSearchCriteria != null)
            { // For IdentificationSearchCriteria
                return new IdentificationSearchCriteria(sdSearchCriteria);
            }
            else
            {
                throw new System.NotSupportedException(sdSearchCriteria.ToString());
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class LicensePlateIdentificationSearchCriteria : IdentificationSearchCriteria {
        
        private CountryCodeEnum countryField;
        
        private bool countryFieldSpecified;
        
        private string provinceField;
        
        private string licenseTypeField;
        
        private string vehicleField;
        
        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public CountryCodeEnum Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        // CODEGEN
        [XmlIgnoreAttribute()]
        public bool CountrySpecified {
            get {
                return this.countryFieldSpecified;
            }
            set {
                this.countryFieldSpecified = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=1)]
        public string Province {
            get {
                return this.provinceField;
            }
            set {
                this.provinceField = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=2)]
        public string LicenseType {
            get {
                return this.licenseTypeField;
            }
            set {
                this.licenseTypeField = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=3)]
        public string Vehicle {
            get {
                return this.vehicleField;
            }
            set {
                this.vehicleField = value;
            }
        }

        // MANUAL IMPL
        public LicensePlateIdentificationSearchCriteria()
        { }

        internal LicensePlateIdentificationSearchCriteria(Oss.Common.Identifications.LicensePlateIdentificationSearchCriteria criteria) 
        {
            if (criteria == null)
            {
                throw new System.ArgumentNullException("criteria");
            }
            this.AllIdentificators = criteria.Identificator;
            if (criteria.CountryCode.HasValue)
            {
                this.Country = (CountryCodeEnum)System.Enum.Parse(typeof(CountryCodeEnum), criteria.CountryCode.Value.ToString(), ignoreCase: true);
                this.CountrySpecified = true;
            }
            if (!string.IsNullOrEmpty(criteria.LicenseType))
            {
                this.LicenseType = criteria.LicenseType;
            }
            if (!string.IsNullOrEmpty(criteria.Province))
            {
                this.Province = criteria.Province;
            }
            if (!string.IsNullOrEmpty(criteria.Vehicle))
            {
                this.Vehicle = criteria.Vehicle;
            }
        }
    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class BarcodeIdentificationSearchCriteria : IdentificationSearchCriteria {
        
        private BarcodeSymbologyEnum symbologyField;
        
        private bool symbologyFieldSpecified;

        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public BarcodeSymbologyEnum Symbology {
            get {
                return this.symbologyField;
            }
            set {
                this.symbologyField = value;
            }
        }
        
        // CODEGEN
        [XmlIgnoreAttribute()]
        public bool SymbologySpecified {
            get {
                return this.symbologyFieldSpecified;
            }
            set {
                this.symbologyFieldSpecified = value;
            }
        }

        // MANUAL IMPL
        public BarcodeIdentificationSearchCriteria()
        { }

        internal BarcodeIdentificationSearchCriteria(Oss.Common.Identifications.BarcodeIdentificationSearchCriteria criteria)
        {
            if (criteria == null)
            {
                throw new System.ArgumentNullException("criteria");
            }
            this.AllIdentificators = criteria.Identificator;
            if (criteria.Symbology.HasValue)
            {
                this.Symbology = BarcodeSymbologyHelper.Convert(criteria.Symbology.Value);
                this.SymbologySpecified = true;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GenericIdentificationSearchCriteria : IdentificationSearchCriteria {
        
        private string typeField;
        
        private string subTypeField;
        
        private string externalIdField;
        
        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=1)]
        public string SubType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=2)]
        public string ExternalId {
            get {
                return this.externalIdField;
            }
            set {
                this.externalIdField = value;
            }
        }

        // MANUAL IMPL
        public GenericIdentificationSearchCriteria()
        { }

        internal GenericIdentificationSearchCriteria(Oss.Common.Identifications.GenericIdentificationSearchCriteria criteria)
        {
            if (criteria == null)
            {
                throw new System.ArgumentNullException("criteria");
            }
            this.AllIdentificators = criteria.Identificator;
            if (!string.IsNullOrEmpty(criteria.Type))
            {
                this.Type = criteria.Type;
            }
            if (!string.IsNullOrEmpty(criteria.SubType))
            {
                this.SubType = criteria.SubType;
            }
            if (!string.IsNullOrEmpty(criteria.ExternalId))
            {
                this.ExternalId = criteria.ExternalId;
            }
        }

        internal GenericIdentificationSearchCriteria(Oss.Common.Identifications.RfidIdentificationSearchCriteria criteria)
        {
            if (criteria == null)
            {
                throw new System.ArgumentNullException("criteria");
            }
            this.AllIdentificators = criteria.Identificator;
            this.Type = "Keycard";
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class DataCarrierDescriptorSearchCriteria : IdentificationSearchCriteria {
        
        private string chipIdField;
        
        private short luhnNumberField;
        
        private bool luhnNumberFieldSpecified;
        
        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public string ChipId {
            get {
                return this.chipIdField;
            }
            set {
                this.chipIdField = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=1)]
        public short LuhnNumber {
            get {
                return this.luhnNumberField;
            }
            set {
                this.luhnNumberField = value;
            }
        }
        
        // CODEGEN
        [XmlIgnoreAttribute()]
        public bool LuhnNumberSpecified {
            get {
                return this.luhnNumberFieldSpecified;
            }
            set {
                this.luhnNumberFieldSpecified = value;
            }
        }

        // MANUAL IMPL
        public DataCarrierDescriptorSearchCriteria()
        { }

        internal DataCarrierDescriptorSearchCriteria(Oss.Common.Identifications.DataCarrierDescriptorSearchCriteria criteria)
        {
            if (criteria == null)
            {
                throw new System.ArgumentNullException("criteria");
            }
            this.AllIdentificators = criteria.Identificator;
            if (criteria.ChipId.HasValue)
            {
                this.ChipId = criteria.ChipId.Value.ToString();
            }
            if (criteria.LuhnNumber.HasValue)
            {
                this.LuhnNumber = (short)criteria.LuhnNumber.Value;
                LuhnNumberSpecified = true;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class ContactGroupSortOrder {
        
        private ContactGroupSortOrderAttributeEnum sortOrderAttributeField;
        
        private bool ascendingField;
        
        private bool ascendingFieldSpecified;
        
        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public ContactGroupSortOrderAttributeEnum SortOrderAttribute {
            get {
                return this.sortOrderAttributeField;
            }
            set {
                this.sortOrderAttributeField = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=1)]
        public bool Ascending {
            get {
                return this.ascendingField;
            }
            set {
                this.ascendingField = value;
            }
        }
        
        // CODEGEN
        [XmlIgnoreAttribute()]
        public bool AscendingSpecified {
            get {
                return this.ascendingFieldSpecified;
            }
            set {
                this.ascendingFieldSpecified = value;
            }
        }

        // MANUAL IMPL
        public ContactGroupSortOrder()
        { }

        internal ContactGroupSortOrder(Oss.Contacts.ContactGroupSortOrder sortOrder) 
        {
            if (sortOrder.Ascending.HasValue)
            {
                this.Ascending = sortOrder.Ascending.Value;
                this.AscendingSpecified = true;
            }
            
            this.SortOrderAttribute = (ContactGroupSortOrderAttributeEnum)System.Enum.Parse(typeof(ContactGroupSortOrderAttributeEnum), sortOrder.SortOrderAttribute.ToString(), ignoreCase: true);
        }

    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class ContactSortOrder {
        
        private ContactSortOrderAttributeEnum sortOrderAttributeField;
        
        private bool ascendingField;
        
        private bool ascendingFieldSpecified;
        
        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public ContactSortOrderAttributeEnum SortOrderAttribute {
            get {
                return this.sortOrderAttributeField;
            }
            set {
                this.sortOrderAttributeField = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=1)]
        public bool Ascending {
            get {
                return this.ascendingField;
            }
            set {
                this.ascendingField = value;
            }
        }
        
        // CODEGEN
        [XmlIgnoreAttribute()]
        public bool AscendingSpecified {
            get {
                return this.ascendingFieldSpecified;
            }
            set {
                this.ascendingFieldSpecified = value;
            }
        }

        // MANUAL IMPL
        public ContactSortOrder()
        { }

        internal ContactSortOrder(Oss.Contacts.ContactSortOrder sortOrder)
        {
            if (sortOrder.Ascending.HasValue)
            {
                this.Ascending = sortOrder.Ascending.Value;
                this.AscendingSpecified = true;
            }
            this.SortOrderAttribute = (ContactSortOrderAttributeEnum)System.Enum.Parse(typeof(ContactSortOrderAttributeEnum), sortOrder.SortOrderAttribute.ToString(), ignoreCase: true);
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    [XmlIncludeAttribute(typeof(TorvoZo.Oss.ContactServices.Proxy.ContactGroupPagingRequest))]
    [XmlIncludeAttribute(typeof(TorvoZo.Oss.ContactServices.Proxy.ContactPagingRequest))]
    public class PagingRequest {
        
        private int blockSizeField;
        
        private int firstRowField;
        
        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public int BlockSize {
            get {
                return this.blockSizeField;
            }
            set {
                this.blockSizeField = value;
            }
        }
        
        // CODEGEN
        [XmlElementAttribute(Order=1)]
        public int FirstRow {
            get {
                return this.firstRowField;
            }
            set {
                this.firstRowField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class ContactGroupPagingRequest : PagingRequest {
        
        private ContactGroupSortOrder sortOrderField;
        
        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public ContactGroupSortOrder SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }

        // MANUAL IMPL
        public ContactGroupPagingRequest()
        { }

        internal ContactGroupPagingRequest(Oss.Contacts.ContactGroupPagingRequestData pagingRequest)
        {
            this.BlockSize = pagingRequest.BlockSize;
            this.FirstRow = pagingRequest.StartIndex;
            if (pagingRequest.SortOrder != null)
            {
                this.SortOrder = new ContactGroupSortOrder(pagingRequest.SortOrder);
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class ContactPagingRequest : PagingRequest {
        
        private ContactSortOrder sortOrderField;
        
        // CODEGEN
        [XmlElementAttribute(Order=0)]
        public ContactSortOrder SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }

        // MANUAL IMPL
        public ContactPagingRequest()
        { }

        internal ContactPagingRequest(Oss.Contacts.ContactPagingRequestData pagingRequest)
        {
            this.BlockSize = pagingRequest.BlockSize;
            this.FirstRow = pagingRequest.StartIndex;
            if (pagingRequest.SortOrder != null)
            {
                this.SortOrder = new ContactSortOrder(pagingRequest.SortOrder);
            }
        }
    }
}
