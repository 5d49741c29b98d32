/*
 * Defines the wire forms of contact groups, group search criteria, contact images and contact
 * expiration dates, and converts them to and from the OSS contact types. Outgoing data goes
 * through the internal constructors, which read an OSS object and fill string-typed properties.
 * Incoming data goes through Convert, which parses those strings back into Guids and builds the
 * OSS object. An empty id becomes null on the way out and Guid.Empty or an unset value on the way
 * back, and ContactService runs these conversions around each proxy call.
 */
namespace TorvoZo.Oss.ContactServices.Proxy {
    using System;
    using System.Linq;
    
    // The data types of the contact group, contact image and expiration date operations, in the manner of the
    // generated types beside them, with their conversions from and to the OSS contact types.
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public class ContactGroup {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Description { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string OwnerId { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string GroupOwnerId { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string GroupTypeId { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MemberId", Order=6)]
        public string[] MemberIds { get; set; }
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object when it
        /// reads a response, and then fills the properties from the XML elements.
        /// </summary>
        public ContactGroup() {
        }
        
        /// <summary>
        /// Builds the wire form of an OSS group for SaveContactGroup. The ids go through
        /// ContactService.ConvertGuid, so an unsaved group (Id null or Guid.Empty) and an empty
        /// owner both become null. These elements are not marked nullable, so no XML element is
        /// written for them.
        /// </summary>
        internal ContactGroup(Contacts.ContactGroup contactGroup) {
            if (contactGroup == null) throw new ArgumentNullException(nameof(contactGroup));
            this.Id = contactGroup.Id == null ? null : ContactService.ConvertGuid(contactGroup.Id.Value);
            this.Name = contactGroup.Name;
            this.Description = contactGroup.Description;
            this.OwnerId = ContactService.ConvertGuid(contactGroup.OwnerId);
            this.GroupOwnerId = ContactService.ConvertGuid(contactGroup.GroupOwnerId);
            this.GroupTypeId = contactGroup.GroupTypeId == null ? null : ContactService.ConvertGuid(contactGroup.GroupTypeId.Value);
            // Member ids use Guid.ToString, the same hyphenated form that ConvertGuid gives. An
            // empty member list yields an empty array, so no MemberId elements are written.
            this.MemberIds = contactGroup.MemberIds.Select(id => id.ToString()).ToArray();
        }
        
        /// <summary>
        /// Rebuilds the OSS group from a deserialized one: the name and both owner ids go to the
        /// constructor, and the optional values are set afterwards only when present. A malformed
        /// id string makes the Guid constructor throw a FormatException, which ends the conversion.
        /// </summary>
        internal Contacts.ContactGroup Convert() {
            // ToGuid turns a missing owner id into Guid.Empty because the constructor takes a
            // non-nullable Guid. For example, OwnerId null gives Guid.Empty, while an empty Id or
            // GroupTypeId leaves the OSS value unset.
            var contactGroup = new Contacts.ContactGroup(this.Name, ToGuid(this.OwnerId), ToGuid(this.GroupOwnerId));
            if (!string.IsNullOrEmpty(this.Id))
                contactGroup.Id = new Guid(this.Id);
            contactGroup.Description = this.Description;
            if (!string.IsNullOrEmpty(this.GroupTypeId))
                contactGroup.GroupTypeId = new Guid(this.GroupTypeId);
            // A response without MemberId elements leaves MemberIds null. The empty array makes
            // that an empty member list instead of an exception, and members are added in wire
            // order to the list the OSS constructor created.
            foreach (string memberId in this.MemberIds ?? new string[0])
                contactGroup.MemberIds.Add(new Guid(memberId));
            return contactGroup;
        }
        
        /// <summary>
        /// Reverses ConvertGuid for required ids: null or empty gives Guid.Empty and anything else
        /// is parsed, so ConvertGuid(Guid.Empty) round-trips to Guid.Empty.
        /// </summary>
        private static Guid ToGuid(string id) {
            return string.IsNullOrEmpty(id) ? Guid.Empty : new Guid(id);
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public class ContactGroupSearchCriteria {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OwnerId { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string GroupOwnerId { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string GroupMemberId { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Id", Order=4)]
        public string[] Ids { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string GroupTypeId { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ContactGroupPagingRequest PagingRequest { get; set; }
        
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances.
        /// </summary>
        public ContactGroupSearchCriteria() {
        }
        
        /// <summary>
        /// Copies only the filters that are set, so the unset ones stay null and XmlSerializer
        /// writes no element for them. An empty Name counts as unset too.
        /// </summary>
        internal ContactGroupSearchCriteria(Contacts.ContactGroupSearchCriteria searchCriteria) {
            if (searchCriteria == null) throw new ArgumentNullException(nameof(searchCriteria));
            if (!string.IsNullOrEmpty(searchCriteria.Name))
                this.Name = searchCriteria.Name;
            if (searchCriteria.OwnerId != null)
                this.OwnerId = searchCriteria.OwnerId.Value.ToString();
            if (searchCriteria.GroupOwnerId != null)
                this.GroupOwnerId = searchCriteria.GroupOwnerId.Value.ToString();
            if (searchCriteria.GroupMemberId != null)
                this.GroupMemberId = searchCriteria.GroupMemberId.Value.ToString();
            // An empty Ids collection leaves the array null, so no Id element is written. With
            // three ids, three Id elements are written in collection order.
            if (searchCriteria.Ids.Count > 0)
                this.Ids = searchCriteria.Ids.Select(id => id.ToString()).ToArray();
            if (searchCriteria.GroupTypeId != null)
                this.GroupTypeId = searchCriteria.GroupTypeId.Value.ToString();
            // The paging request is always built from PagingData, even when every other filter is
            // absent.
            this.PagingRequest = new ContactGroupPagingRequest(searchCriteria.PagingData);
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public class ContactImage {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Image Image { get; set; }
        
        /// <summary>
        /// Converts one image entry from GetContactImages into an OSS ContactPhoto. Image.Convert
        /// first yields a Common.Photo, and its type, height, width, length and data are copied
        /// next to the parsed ContactId. Image must not be null here, which is why GetContactImages
        /// filters those entries out before calling this.
        /// </summary>
        internal Contacts.ContactPhoto Convert() {
            Common.Photo photo = this.Image.Convert();
            return new Contacts.ContactPhoto(new Guid(this.ContactId), photo.ImageType, photo.Height, photo.Width, photo.DataLength, photo.GetData());
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public class ContactExpirationDates {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public DateTime ContactExpirationDate { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContactExpirationDateSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public DateTime ImageExpirationDate { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImageExpirationDateSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool AcceptsMailing { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool AcceptPersonalDataUsage { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool AcceptSubmissionOfPersonalDataToThirdParties { get; set; }
        
        /// <summary>
        /// The three consent flags always go into the constructor, and a flag whose element was
        /// absent deserializes as false. The two dates are copied only when XmlSerializer found
        /// their elements, which it records in the Specified properties. Otherwise the DateTime
        /// holds its default value and the OSS date is left unset.
        /// </summary>
        internal Contacts.ContactExpirationDates Convert() {
            var dates = new Contacts.ContactExpirationDates(new Guid(this.ContactId), this.AcceptsMailing, this.AcceptPersonalDataUsage, this.AcceptSubmissionOfPersonalDataToThirdParties);
            if (this.ContactExpirationDateSpecified)
                dates.ContactExpirationDate = new Common.Date(this.ContactExpirationDate);
            if (this.ImageExpirationDateSpecified)
                dates.ImageExpirationDate = new Common.Date(this.ImageExpirationDate);
            return dates;
        }
    }
}
