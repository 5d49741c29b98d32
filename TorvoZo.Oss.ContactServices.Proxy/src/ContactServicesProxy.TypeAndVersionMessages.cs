namespace TorvoZo.Oss.ContactServices.Proxy
{
   // ReSharper disable RedundantNameQualifier
   using System.CodeDom.Compiler;
   using System.ComponentModel;
   using System.Diagnostics;
   using System.ServiceModel;
   using System.Xml.Serialization;
   using Trace = TorvoZo.Common.Trace.Trace;

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
   public class ContactTypeSearchCriteria
   {
      private string ownerIdField;
      private string nameField;
      private ContactTypeEnum typeField;
      private bool typeFieldSpecified;
      private bool activeField;
      private bool activeFieldSpecified;

      [XmlElement(Order=0)]
      public string OwnerId
      {
         get { return this.ownerIdField; }
         set { this.ownerIdField = value; }
      }

      [XmlElement(Order=1)]
      public string Name
      {
         get { return this.nameField; }
         set { this.nameField = value; }
      }

      [XmlElement(Order=2)]
      public ContactTypeEnum Type
      {
         get { return this.typeField; }
         set { this.typeField = value; }
      }

      [XmlIgnore]
      public bool TypeSpecified
      {
         get { return this.typeFieldSpecified; }
         set { this.typeFieldSpecified = value; }
      }

      [XmlElement(Order=3)]
      public bool Active
      {
         get { return this.activeField; }
         set { this.activeField = value; }
      }

      [XmlIgnore]
      public bool ActiveSpecified
      {
         get { return this.activeFieldSpecified; }
         set { this.activeFieldSpecified = value; }
      }
      public ContactTypeSearchCriteria()
      {
      }

      internal ContactTypeSearchCriteria(Contacts.ContactTypeSearchCriteria searchCriteria)
      {
         if (searchCriteria == null) throw new System.ArgumentNullException("searchCriteria");

         if (searchCriteria.Active != null)
         {
            this.Active = searchCriteria.Active.Value;
            this.ActiveSpecified = true;
         }

         if (!string.IsNullOrEmpty(searchCriteria.Name))
         {
            this.Name = searchCriteria.Name;
         }

         if (searchCriteria.OwnerId != null)
         {
            this.OwnerId = searchCriteria.OwnerId.Value.ToString();
         }

         if (searchCriteria.Type != null)
         {
            this.Type = (ContactTypeEnum)(int)searchCriteria.Type.Value;
            this.TypeSpecified = true;
         }
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
   public class ContactType
   {
      private string idField;
      private string nameField;
      private string descriptionField;
      private ContactTypeEnum typeField;
      private bool activeField;
      private bool readOnlyField;
      private ContactPropertyConfiguration[] contactPropertyConfigurationField;
      private string organizationIdField;

      [XmlElement(Order=0)]
      public string Id
      {
         get { return this.idField; }
         set { this.idField = value; }
      }

      [XmlElement(Order=1)]
      public string Name
      {
         get { return this.nameField; }
         set { this.nameField = value; }
      }

      [XmlElement(Order=2)]
      public string Description
      {
         get { return this.descriptionField; }
         set { this.descriptionField = value; }
      }

      [XmlElement(Order=3)]
      public ContactTypeEnum Type
      {
         get { return this.typeField; }
         set { this.typeField = value; }
      }

      [XmlElement(Order=4)]
      public bool Active
      {
         get { return this.activeField; }
         set { this.activeField = value; }
      }

      [XmlElement(Order=5)]
      public bool ReadOnly
      {
         get { return this.readOnlyField; }
         set { this.readOnlyField = value; }
      }

      [XmlElement("ContactPropertyConfiguration", Order=6)]
      public ContactPropertyConfiguration[] ContactPropertyConfiguration
      {
         get { return this.contactPropertyConfigurationField; }
         set { this.contactPropertyConfigurationField = value; }
      }

      [XmlElement(Order=7)]
      public string OrganizationId
      {
         get { return this.organizationIdField; }
         set { this.organizationIdField = value; }
      }
      public ContactType()
      {
      }

      internal Contacts.ContactTypeData Convert()
      {
         Contacts.ContactTypeData contactType = new Contacts.ContactTypeData(new System.Guid(this.Id), 
                                        this.Name, 
                                        (Common.ContactType)System.Enum.Parse(typeof(Common.ContactType), this.Type.ToString(), true),
                                        new System.Guid(this.OrganizationId), 
                                        this.ReadOnly, 
                                        this.Active);
         if (this.ContactPropertyConfiguration != null)
         {
            foreach (ContactPropertyConfiguration configuration in this.ContactPropertyConfiguration)
            {
               contactType.ContactPropertyConfigurations.Add(configuration.Convert());
            }
         }

         if (!string.IsNullOrEmpty(this.Description))
         {
            contactType.Description = this.Description;
         }

         return contactType;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
   public class ContactPropertyConfiguration
   {
      private string propertyNameField;
      private bool visibleInOverviewField;
      private bool requiredField;
      private string sortOrderField;

      [XmlElement(Order=0)]
      public string PropertyName
      {
         get { return this.propertyNameField; }
         set { this.propertyNameField = value; }
      }

      [XmlElement(Order=1)]
      public bool VisibleInOverview
      {
         get { return this.visibleInOverviewField; }
         set { this.visibleInOverviewField = value; }
      }

      [XmlElement(Order=2)]
      public bool Required
      {
         get { return this.requiredField; }
         set { this.requiredField = value; }
      }

      [XmlElement(DataType="integer", Order=3)]
      public string SortOrder
      {
         get { return this.sortOrderField; }
         set { this.sortOrderField = value; }
      }

      public ContactPropertyConfiguration()
      {
      }

      internal Contacts.ContactPropertyConfiguration Convert()
      {
         return new Contacts.ContactPropertyConfiguration(ConvertPropertyName(this.PropertyName),
                                           this.VisibleInOverview,
                                           this.Required,
                                           int.Parse(this.SortOrder));
      }

      private static Common.ContactFieldType ConvertPropertyName(string propertyName)
      {
         if (string.IsNullOrEmpty(propertyName)) throw new System.ArgumentNullException("propertyName");

         Common.ContactFieldType configuration = default(Common.ContactFieldType);
         if (propertyName.Equals("acceptPersonalDataUsage", System.StringComparison.OrdinalIgnoreCase))
         {
            configuration = Common.ContactFieldType.AcceptPersonalDataUsage;
         }
         else if (propertyName.Equals("acceptSubmissionOfPersonalDataToThirdParties", System.StringComparison.OrdinalIgnoreCase))
         {
            configuration = Common.ContactFieldType.AcceptsSubmissionOfPersonalData;
         }
         else if (propertyName.Equals("uniqueId", System.StringComparison.OrdinalIgnoreCase))
         {
            configuration = Common.ContactFieldType.UniqueId;
         }
         else
         {
            try
            {
               configuration = (Common.ContactFieldType)System.Enum.Parse(typeof(Common.ContactFieldType), propertyName, true);
            }
            catch (System.Exception ex)
            {
               Trace.WriteException(string.Format("Exception converting contact property name '{0}'", propertyName), 
                                    ex, 
                                    "SSM", 
                                    "OSS");
            }
         }

         return configuration;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetContactTypesRequest1
   {
      [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
      public AuthenticationHeader AuthenticationHeader;

      [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      public GetContactTypesRequest GetContactTypesRequest;

      public GetContactTypesRequest1()
      {
      }
      public GetContactTypesRequest1(AuthenticationHeader AuthenticationHeader, GetContactTypesRequest GetContactTypesRequest)
      {
         this.AuthenticationHeader = AuthenticationHeader;
         this.GetContactTypesRequest = GetContactTypesRequest;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetContactTypesResponse
   {
      [MessageBodyMember(Name="GetContactTypesResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      [XmlArrayItem("ContactTypes", IsNullable=false)]
      public ContactType[] GetContactTypesResponse1;

      public GetContactTypesResponse()
      {
      }
      public GetContactTypesResponse(ContactType[] GetContactTypesResponse1)
      {
         this.GetContactTypesResponse1 = GetContactTypesResponse1;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
   public class GetContactTypeRequest
   {
      private string contactTypeIdField;

      [XmlElement(Order=0)]
      public string ContactTypeId
      {
         get { return this.contactTypeIdField; }
         set { this.contactTypeIdField = value; }
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
   public class GetContactTypeResponse
   {
      private ContactType contactTypeField;

      [XmlElement(Order=0)]
      public ContactType ContactType
      {
         get { return this.contactTypeField; }
         set { this.contactTypeField = value; }
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetContactTypeRequest1
   {
      [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
      public AuthenticationHeader AuthenticationHeader;

      [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      public GetContactTypeRequest GetContactTypeRequest;

      public GetContactTypeRequest1()
      {
      }
      public GetContactTypeRequest1(AuthenticationHeader AuthenticationHeader, GetContactTypeRequest GetContactTypeRequest)
      {
         this.AuthenticationHeader = AuthenticationHeader;
         this.GetContactTypeRequest = GetContactTypeRequest;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetContactTypeResponse1
   {
      [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      public GetContactTypeResponse GetContactTypeResponse;

      public GetContactTypeResponse1()
      {
      }
      public GetContactTypeResponse1(GetContactTypeResponse GetContactTypeResponse)
      {
         this.GetContactTypeResponse = GetContactTypeResponse;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
   public class GetContactGroupTypesRequest
   {
      private ContactGroupTypeSearchCriteria contactGroupTypeSearchCriteriaField;

      [XmlElement(Order=0)]
      public ContactGroupTypeSearchCriteria ContactGroupTypeSearchCriteria
      {
         get { return this.contactGroupTypeSearchCriteriaField; }
         set { this.contactGroupTypeSearchCriteriaField = value; }
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
   public class ContactGroupTypeSearchCriteria
   {
      private string ownerIdField;
      private string nameField;
      private bool activeField;
      private bool activeFieldSpecified;

      [XmlElement(Order=0)]
      public string OwnerId
      {
         get { return this.ownerIdField; }
         set { this.ownerIdField = value; }
      }

      [XmlElement(Order=1)]
      public string Name
      {
         get { return this.nameField; }
         set { this.nameField = value; }
      }

      [XmlElement(Order=2)]
      public bool Active
      {
         get { return this.activeField; }
         set { this.activeField = value; }
      }

      [XmlIgnore]
      public bool ActiveSpecified
      {
         get { return this.activeFieldSpecified; }
         set { this.activeFieldSpecified = value; }
      }
      public ContactGroupTypeSearchCriteria()
      {
      }

      internal ContactGroupTypeSearchCriteria(Contacts.ContactGroupTypeSearchCriteria searchCriteria)
      {
         if (searchCriteria == null) throw new System.ArgumentNullException("searchCriteria");

         if (searchCriteria.Active != null)
         {
            this.Active = searchCriteria.Active.Value;
            this.ActiveSpecified = true;
         }

         if (!string.IsNullOrEmpty(searchCriteria.Name))
         {
            this.Name = searchCriteria.Name;
         }

         if (searchCriteria.OwnerId != null)
         {
            this.OwnerId = searchCriteria.OwnerId.Value.ToString();
         }
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
   public class ContactGroupType
   {
      private string idField;
      private string nameField;
      private string descriptionField;
      private bool activeField;

      [XmlElement(Order=0)]
      public string Id
      {
         get { return this.idField; }
         set { this.idField = value; }
      }

      [XmlElement(Order=1)]
      public string Name
      {
         get { return this.nameField; }
         set { this.nameField = value; }
      }

      [XmlElement(Order=2)]
      public string Description
      {
         get { return this.descriptionField; }
         set { this.descriptionField = value; }
      }

      [XmlElement(Order=3)]
      public bool Active
      {
         get { return this.activeField; }
         set { this.activeField = value; }
      }
      public ContactGroupType()
      {
      }

      internal Contacts.ContactGroupTypeData Convert()
      {
         Contacts.ContactGroupTypeData contactGroupType = new Contacts.ContactGroupTypeData(new System.Guid(this.Id),
                                             this.Name, 
                                             this.Active);

         if (!string.IsNullOrEmpty(this.Description))
         {
            contactGroupType.Description = this.Description;
         }

         return contactGroupType;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetContactGroupTypesRequest1
   {
      [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
      public AuthenticationHeader AuthenticationHeader;

      [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      public GetContactGroupTypesRequest GetContactGroupTypesRequest;

      public GetContactGroupTypesRequest1()
      {
      }
      public GetContactGroupTypesRequest1(AuthenticationHeader AuthenticationHeader, GetContactGroupTypesRequest GetContactGroupTypesRequest)
      {
         this.AuthenticationHeader = AuthenticationHeader;
         this.GetContactGroupTypesRequest = GetContactGroupTypesRequest;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetContactGroupTypesResponse
   {
      [MessageBodyMember(Name="GetContactGroupTypesResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      [XmlArrayItem("ContactGroupTypes", IsNullable=false)]
      public ContactGroupType[] GetContactGroupTypesResponse1;

      public GetContactGroupTypesResponse()
      {
      }
      public GetContactGroupTypesResponse(ContactGroupType[] GetContactGroupTypesResponse1)
      {
         this.GetContactGroupTypesResponse1 = GetContactGroupTypesResponse1;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
   public class GetContactGroupTypeRequest
   {
      private string contactGroupTypeIdField;

      [XmlElement(Order=0)]
      public string ContactGroupTypeId
      {
         get { return this.contactGroupTypeIdField; }
         set { this.contactGroupTypeIdField = value; }
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
   public class GetContactGroupTypeResponse
   {
      private ContactGroupType contactGroupTypeField;

      [XmlElement(Order=0)]
      public ContactGroupType ContactGroupType
      {
         get { return this.contactGroupTypeField; }
         set { this.contactGroupTypeField = value; }
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetContactGroupTypeRequest1
   {
      [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
      public AuthenticationHeader AuthenticationHeader;

      [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      public GetContactGroupTypeRequest GetContactGroupTypeRequest;

      public GetContactGroupTypeRequest1()
      {
      }
      public GetContactGroupTypeRequest1(AuthenticationHeader AuthenticationHeader, GetContactGroupTypeRequest GetContactGroupTypeRequest)
      {
         this.AuthenticationHeader = AuthenticationHeader;
         this.GetContactGroupTypeRequest = GetContactGroupTypeRequest;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetContactGroupTypeResponse1
   {
      [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      public GetContactGroupTypeResponse GetContactGroupTypeResponse;

      public GetContactGroupTypeResponse1()
      {
      }
      public GetContactGroupTypeResponse1(GetContactGroupTypeResponse GetContactGroupTypeResponse)
      {
         this.GetContactGroupTypeResponse = GetContactGroupTypeResponse;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
   public class GetVersionRequest
   {
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
   public class GetVersionResponse
   {
      private string systemNameField;
      private string serviceNameField;
      private string majorVersionField;
      private string minorVersionField;
      private string microVersionField;
      private System.DateTime systemDateField;
      private string systemVersionField;
      private string systemBuildNumberField;

      [XmlElement(Order=0)]
      public string SystemName
      {
         get { return this.systemNameField; }
         set { this.systemNameField = value; }
      }

      [XmlElement(Order=1)]
      public string ServiceName
      {
         get { return this.serviceNameField; }
         set { this.serviceNameField = value; }
      }

      [XmlElement(Order=2)]
      public string MajorVersion
      {
         get { return this.majorVersionField; }
         set { this.majorVersionField = value; }
      }

      [XmlElement(Order=3)]
      public string MinorVersion
      {
         get { return this.minorVersionField; }
         set { this.minorVersionField = value; }
      }

      [XmlElement(Order=4)]
      public string MicroVersion
      {
         get { return this.microVersionField; }
         set { this.microVersionField = value; }
      }

      [XmlElement(Order=5)]
      public System.DateTime SystemDate
      {
         get { return this.systemDateField; }
         set { this.systemDateField = value; }
      }

      [XmlElement(Order=6)]
      public string SystemVersion
      {
         get { return this.systemVersionField; }
         set { this.systemVersionField = value; }
      }

      [XmlElement(Order=7)]
      public string SystemBuildNumber
      {
         get { return this.systemBuildNumberField; }
         set { this.systemBuildNumberField = value; }
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetVersionRequest1
   {
      [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
      public AuthenticationHeader AuthenticationHeader;

      [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      public GetVersionRequest GetVersionRequest;

      public GetVersionRequest1()
      {
      }
      public GetVersionRequest1(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest)
      {
         this.AuthenticationHeader = AuthenticationHeader;
         this.GetVersionRequest = GetVersionRequest;
      }
   }

   [DebuggerStepThrough]
   [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   [MessageContract(IsWrapped=false)]
   public class GetVersionResponse1
   {
      [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
      public GetVersionResponse GetVersionResponse;

      public GetVersionResponse1()
      {
      }
      public GetVersionResponse1(GetVersionResponse GetVersionResponse)
      {
         this.GetVersionResponse = GetVersionResponse;
      }
   }
}
