// Stand-in for the back office's contact service (part 033's contract): keeps the contacts, addresses, photos,
// contact types, contact group types and contact groups of Data/Contacts.xml (kept in the wire format) and those
// the clients create, for as long as it runs; searches contacts and groups, deletes contacts (marked deleted),
// photos and groups, adds and removes group members. Operations no facade calls are not provided.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using TorvoZo.Oss.ContactServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/sc/v16/services/DTAContactServiceInterfacePort", typeof(TorvozoContactServiceInterface))]
    public partial class ContactService : TorvozoContactServiceInterface
    {
        private const string DataNamespace = "http://www.torvozo.com/dta/saleschannel/v16/contactdata";

        private static readonly object _lock = new object();
        private static Dictionary<string, Contact> _contacts;
        private static Dictionary<string, Address> _addresses;
        private static Dictionary<string, Image> _images;
        private static List<ContactType> _contactTypes;
        private static List<ContactGroupType> _contactGroupTypes;
        private static Dictionary<string, ContactGroup> _contactGroups;

        public ContactService()
        {
            lock (_lock)
            {
                if (_contacts != null)
                    return;
                XDocument data = BackOfficeHost.LoadData("Contacts.xml");
                _contacts = Read<Contact>(data, "Contact").ToDictionary(c => c.Id, StringComparer.OrdinalIgnoreCase);
                _addresses = Read<Address>(data, "Address").ToDictionary(a => a.Id, StringComparer.OrdinalIgnoreCase);
                _images = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
                foreach (XElement image in data.Root.Elements(XName.Get("Image", DataNamespace)))
                    _images[(string)image.Attribute("ContactId")] = Read<Image>(image, "Image");
                _contactTypes = Read<ContactType>(data, "ContactType").ToList();
                _contactGroupTypes = Read<ContactGroupType>(data, "ContactGroupType").ToList();
                _contactGroups = Read<ContactGroup>(data, "ContactGroup").ToDictionary(g => g.Id, StringComparer.OrdinalIgnoreCase);
            }
        }

        public GetContactResponse1 GetContact(GetContactRequest1 request)
        {
            lock (_lock)
                return new GetContactResponse1(new GetContactResponse { Contact = KnownContact(request.GetContactRequest.ContactId) });
        }

        public GetContactAddressesResponse1 GetContactAddresses(GetContactAddressesRequest1 request)
        {
            lock (_lock)
                return new GetContactAddressesResponse1(new GetContactAddressesResponse { Addresses = (request.GetContactAddressesRequest.AddressId ?? new string[0]).Select(KnownAddress).ToArray() });
        }

        public GetContactImageResponse1 GetContactImage(GetContactImageRequest1 request)
        {
            lock (_lock)
            {
                Contact contact = KnownContact(request.GetContactImageRequest.ContactId);
                Image image;
                _images.TryGetValue(contact.Id, out image);
                return new GetContactImageResponse1(new GetContactImageResponse { Image = image });
            }
        }

        public SaveContactImageResponse1 SaveContactImage(SaveContactImageRequest1 request)
        {
            lock (_lock)
            {
                Contact contact = KnownContact(request.SaveContactImageRequest.ContactId);
                _images[contact.Id] = request.SaveContactImageRequest.Image;
                contact.ImageExists = true;
                contact.ImageExistsSpecified = true;
                return new SaveContactImageResponse1(new SaveContactImageResponse());
            }
        }

        public CreateContactResponse1 CreateContact(CreateContactRequest1 request)
        {
            Contact contact = request.CreateContactRequest.Contact;
            lock (_lock)
            {
                if (!String.IsNullOrEmpty(contact.Id))
                    throw Fault(new ContactValidationException(), "1", "A new contact has no id yet");
                Validate(contact);
                contact.Id = Guid.NewGuid().ToString();
                _contacts[contact.Id] = contact;
                return new CreateContactResponse1(new CreateContactResponse { ContactId = contact.Id });
            }
        }

        public UpdateContactResponse1 UpdateContact(UpdateContactRequest1 request)
        {
            Contact contact = request.UpdateContactRequest.Contact;
            lock (_lock)
            {
                KnownContact(contact.Id);
                Validate(contact);
                _contacts[contact.Id] = contact;
                return new UpdateContactResponse1(new UpdateContactResponse());
            }
        }

        public CreateContactAddressResponse1 CreateContactAddress(CreateContactAddressRequest1 request)
        {
            Address address = request.CreateContactAddressRequest.Address;
            lock (_lock)
            {
                address.Id = Guid.NewGuid().ToString();
                _addresses[address.Id] = address;
                return new CreateContactAddressResponse1(new CreateContactAddressResponse { AddressId = address.Id });
            }
        }

        public UpdateContactAddressResponse1 UpdateContactAddress(UpdateContactAddressRequest1 request)
        {
            Address address = request.UpdateContactAddressRequest.Address;
            lock (_lock)
            {
                KnownAddress(address.Id);
                _addresses[address.Id] = address;
                return new UpdateContactAddressResponse1(new UpdateContactAddressResponse());
            }
        }

        /// <summary>The address (a new one when it has no id yet) becomes the only address of each contact.</summary>
        public UpdateContactsAddressResponse1 UpdateContactsAddress(UpdateContactsAddressRequest1 request)
        {
            Address address = request.UpdateContactsAddressRequest.Address;
            lock (_lock)
            {
                List<Contact> contacts = (request.UpdateContactsAddressRequest.ContactId ?? new string[0]).Select(KnownContact).ToList();
                if (String.IsNullOrEmpty(address.Id))
                    address.Id = Guid.NewGuid().ToString();
                else
                    KnownAddress(address.Id);
                _addresses[address.Id] = address;
                foreach (Contact contact in contacts)
                    contact.AddressIds = new[] { address.Id };
                return new UpdateContactsAddressResponse1(new UpdateContactsAddressResponse());
            }
        }

        /// <summary>An anonymized contact is a private customer without personal data, kept until its deletion date.</summary>
        public CreateAnonymizedContactResponse1 CreateAnonymizedContact(CreateAnonymizedContactRequest1 request)
        {
            lock (_lock)
            {
                var contact = new Contact
                {
                    Id = Guid.NewGuid().ToString(),
                    TypeId = _contacts.Values.Where(c => c.TypeSpecified && c.Type == ContactTypeEnum.B2C).Select(c => c.TypeId).First(),
                    Type = ContactTypeEnum.B2C,
                    TypeSpecified = true,
                    ContactExpirationDate = request.CreateAnonymizedContactRequest.DeletionDate,
                    ContactExpirationDateSpecified = true
                };
                _contacts[contact.Id] = contact;
                return new CreateAnonymizedContactResponse1(new CreateAnonymizedContactResponse { ContactId = contact.Id });
            }
        }

        /// <summary>The contacts the criteria name (not deleted ones unless asked), by last name or name, one block.</summary>
        public GetContactsPagedResponse1 GetContactsPaged(GetContactsPagedRequest1 request)
        {
            lock (_lock)
            {
                PagedResult paged;
                Contact[] contacts = Search(request.GetContactsPagedRequest.ContactSearchCriteria, out paged);
                return new GetContactsPagedResponse1(new GetContactsPagedResponse { Contacts = contacts, PagedResult = paged });
            }
        }

        public GetContactsCompressedPagedResponse1 GetContactsCompressedPaged(GetContactsCompressedPagedRequest1 request)
        {
            lock (_lock)
            {
                PagedResult paged;
                Contact[] contacts = Search(request.GetContactsCompressedPagedRequest.ContactSearchCriteria, out paged);
                return new GetContactsCompressedPagedResponse1(new GetContactsCompressedPagedResponse { Contacts = contacts.Select(Compress).ToArray(), PagedResult = paged });
            }
        }

        public GetContactCompressedResponse1 GetContactCompressed(GetContactCompressedRequest1 request)
        {
            lock (_lock)
                return new GetContactCompressedResponse1(new GetContactCompressedResponse { Contact = Compress(KnownContact(request.GetContactCompressedRequest.ContactId)) });
        }

        /// <summary>A deleted contact stays, marked deleted: searches leave it out unless they ask for deleted ones.</summary>
        public DeleteContactResponse1 DeleteContact(DeleteContactRequest1 request)
        {
            lock (_lock)
            {
                MarkDeleted(KnownContact(request.DeleteContactRequest.ContactId));
                return new DeleteContactResponse1(new DeleteContactResponse());
            }
        }

        public DeleteContactsResponse1 DeleteContacts(DeleteContactsRequest1 request)
        {
            lock (_lock)
            {
                foreach (Contact contact in (request.DeleteContactsRequest.ContactId ?? new string[0]).Select(KnownContact).ToList())
                    MarkDeleted(contact);
                return new DeleteContactsResponse1(new DeleteContactsResponse());
            }
        }

        public GetContactAddressResponse1 GetContactAddress(GetContactAddressRequest1 request)
        {
            lock (_lock)
                return new GetContactAddressResponse1(new GetContactAddressResponse { Address = KnownAddress(request.GetContactAddressRequest.AddressId) });
        }

        public GetContactImagesResponse1 GetContactImages(GetContactImagesRequest1 request)
        {
            lock (_lock)
            {
                var images = new List<ContactImage>();
                foreach (Contact contact in (request.GetContactImagesRequest.ContactId ?? new string[0]).Select(KnownContact))
                {
                    Image image;
                    if (_images.TryGetValue(contact.Id, out image))
                        images.Add(new ContactImage { ContactId = contact.Id, Image = image });
                }
                return new GetContactImagesResponse1(new GetContactImagesResponse { ContactImages = images.ToArray() });
            }
        }

        public DeleteContactImageResponse1 DeleteContactImage(DeleteContactImageRequest1 request)
        {
            lock (_lock)
            {
                Contact contact = KnownContact(request.DeleteContactImageRequest.ContactId);
                _images.Remove(contact.Id);
                contact.ImageExists = false;
                contact.ImageExistsSpecified = true;
                return new DeleteContactImageResponse1(new DeleteContactImageResponse());
            }
        }

        public GetContactsExpirationDatesResponse1 GetContactsExpirationDates(GetContactsExpirationDatesRequest1 request)
        {
            lock (_lock)
            {
                ContactExpirationDates[] dates = (request.GetContactsExpirationDatesRequest.ContactId ?? new string[0]).Select(KnownContact).Select(c => new ContactExpirationDates
                {
                    ContactId = c.Id,
                    ContactExpirationDate = c.ContactExpirationDate, ContactExpirationDateSpecified = c.ContactExpirationDateSpecified,
                    ImageExpirationDate = c.ImageExpirationDate, ImageExpirationDateSpecified = c.ImageExpirationDateSpecified,
                    AcceptsMailing = c.AcceptsMailing, AcceptPersonalDataUsage = c.AcceptPersonalDataUsage,
                    AcceptSubmissionOfPersonalDataToThirdParties = c.AcceptSubmissionOfPersonalDataToThirdParties
                }).ToArray();
                return new GetContactsExpirationDatesResponse1(new GetContactsExpirationDatesResponse { ContactExpirationDates = dates });
            }
        }

        /// <summary>Adds the member to the group and the group to the contact's assigned groups; false when it was in already.</summary>
        public AddGroupMemberResponse1 AddGroupMember(AddGroupMemberRequest1 request)
        {
            lock (_lock)
            {
                ContactGroup group = KnownGroup(request.AddGroupMemberRequest.ContactGroupId);
                Contact contact = KnownContact(request.AddGroupMemberRequest.ContactId);
                bool added = !(group.MemberIds ?? new string[0]).Contains(contact.Id, StringComparer.OrdinalIgnoreCase);
                if (added)
                {
                    group.MemberIds = (group.MemberIds ?? new string[0]).Concat(new[] { contact.Id }).ToArray();
                    contact.AssignedGroups = (contact.AssignedGroups ?? new GroupInfo[0]).Where(g => !String.Equals(g.Id, group.Id, StringComparison.OrdinalIgnoreCase))
                        .Concat(new[] { new GroupInfo { Id = group.Id, Name = group.Name, Description = group.Description } }).ToArray();
                }
                return new AddGroupMemberResponse1(new AddGroupMemberResponse { Added = added });
            }
        }

        public RemoveGroupMemberResponse1 RemoveGroupMember(RemoveGroupMemberRequest1 request)
        {
            lock (_lock)
            {
                ContactGroup group = KnownGroup(request.RemoveGroupMemberRequest.ContactGroupId);
                Contact contact = KnownContact(request.RemoveGroupMemberRequest.ContactId);
                bool removed = (group.MemberIds ?? new string[0]).Contains(contact.Id, StringComparer.OrdinalIgnoreCase);
                group.MemberIds = (group.MemberIds ?? new string[0]).Where(id => !String.Equals(id, contact.Id, StringComparison.OrdinalIgnoreCase)).ToArray();
                if (contact.AssignedGroups != null)
                    contact.AssignedGroups = contact.AssignedGroups.Where(g => !String.Equals(g.Id, group.Id, StringComparison.OrdinalIgnoreCase)).ToArray();
                return new RemoveGroupMemberResponse1(new RemoveGroupMemberResponse { Removed = removed });
            }
        }

        /// <summary>A group without an id is created; its members must be known contacts.</summary>
        public SaveContactGroupResponse1 SaveContactGroup(SaveContactGroupRequest1 request)
        {
            ContactGroup group = request.SaveContactGroupRequest.ContactGroup;
            lock (_lock)
            {
                if (String.IsNullOrEmpty(group.Name))
                    throw Fault(new ContactValidationException(), "5", "The contact group has no name");
                if (String.IsNullOrEmpty(group.Id))
                    group.Id = Guid.NewGuid().ToString();
                else
                    KnownGroup(group.Id);
                foreach (string memberId in group.MemberIds ?? new string[0])
                    KnownContact(memberId);
                _contactGroups[group.Id] = group;
                return new SaveContactGroupResponse1(new SaveContactGroupResponse { ContactGroupId = group.Id });
            }
        }

        public GetContactGroupResponse1 GetContactGroup(GetContactGroupRequest1 request)
        {
            lock (_lock)
                return new GetContactGroupResponse1(new GetContactGroupResponse { ContactGroup = KnownGroup(request.GetContactGroupRequest.ContactGroupId) });
        }

        public GetContactGroupsResponse1 GetContactGroups(GetContactGroupsRequest1 request)
        {
            ContactGroupSearchCriteria criteria = request.GetContactGroupsRequest.ContactGroupSearchCriteria;
            lock (_lock)
            {
                List<ContactGroup> found = _contactGroups.Values.Where(g =>
                    Like(g.Name, criteria.Name) && Same(g.OwnerId, criteria.OwnerId) && Same(g.GroupOwnerId, criteria.GroupOwnerId) && Same(g.GroupTypeId, criteria.GroupTypeId) &&
                    (criteria.GroupMemberId == null || (g.MemberIds ?? new string[0]).Contains(criteria.GroupMemberId, StringComparer.OrdinalIgnoreCase)) &&
                    (criteria.Ids == null || criteria.Ids.Length == 0 || criteria.Ids.Contains(g.Id, StringComparer.OrdinalIgnoreCase)))
                    .OrderBy(g => g.Name).ToList();
                PagedResult paged;
                ContactGroup[] block = Block(found, criteria.PagingRequest, out paged);
                return new GetContactGroupsResponse1(new GetContactGroupsResponse { ContactGroups = block, PagedResult = paged });
            }
        }

        /// <summary>The group goes; its members stay, without it among their groups.</summary>
        public DeleteContactGroupResponse1 DeleteContactGroup(DeleteContactGroupRequest1 request)
        {
            lock (_lock)
            {
                ContactGroup group = KnownGroup(request.DeleteContactGroupRequest.ContactGroupId);
                _contactGroups.Remove(group.Id);
                foreach (Contact contact in _contacts.Values.Where(c => c.AssignedGroups != null))
                    contact.AssignedGroups = contact.AssignedGroups.Where(g => !String.Equals(g.Id, group.Id, StringComparison.OrdinalIgnoreCase)).ToArray();
                return new DeleteContactGroupResponse1(new DeleteContactGroupResponse());
            }
        }

        public GetContactTypesResponse GetContactTypes(GetContactTypesRequest1 request)
        {
            ContactTypeSearchCriteria criteria = request.GetContactTypesRequest.ContactTypeSearchCriteria ?? new ContactTypeSearchCriteria();
            lock (_lock)
                return new GetContactTypesResponse(_contactTypes.Where(t => Like(t.Name, criteria.Name) && Same(t.OrganizationId, criteria.OwnerId) &&
                    (!criteria.TypeSpecified || t.Type == criteria.Type) && (!criteria.ActiveSpecified || t.Active == criteria.Active)).ToArray());
        }

        public GetContactTypeResponse1 GetContactType(GetContactTypeRequest1 request)
        {
            lock (_lock)
            {
                ContactType type = _contactTypes.FirstOrDefault(t => String.Equals(t.Id, request.GetContactTypeRequest.ContactTypeId, StringComparison.OrdinalIgnoreCase));
                if (type == null)
                    throw Fault(new InvalidIdException(), "6", "Unknown contact type id " + request.GetContactTypeRequest.ContactTypeId);
                return new GetContactTypeResponse1(new GetContactTypeResponse { ContactType = type });
            }
        }

        public GetContactGroupTypesResponse GetContactGroupTypes(GetContactGroupTypesRequest1 request)
        {
            ContactGroupTypeSearchCriteria criteria = request.GetContactGroupTypesRequest.ContactGroupTypeSearchCriteria ?? new ContactGroupTypeSearchCriteria();
            lock (_lock)
                return new GetContactGroupTypesResponse(_contactGroupTypes.Where(t => Like(t.Name, criteria.Name) && (!criteria.ActiveSpecified || t.Active == criteria.Active)).ToArray());
        }

        public GetContactGroupTypeResponse1 GetContactGroupType(GetContactGroupTypeRequest1 request)
        {
            lock (_lock)
            {
                ContactGroupType type = _contactGroupTypes.FirstOrDefault(t => String.Equals(t.Id, request.GetContactGroupTypeRequest.ContactGroupTypeId, StringComparison.OrdinalIgnoreCase));
                if (type == null)
                    throw Fault(new InvalidIdException(), "7", "Unknown contact group type id " + request.GetContactGroupTypeRequest.ContactGroupTypeId);
                return new GetContactGroupTypeResponse1(new GetContactGroupTypeResponse { ContactGroupType = type });
            }
        }

        private static Contact[] Search(ContactSearchCriteria criteria, out PagedResult paged)
        {
            Func<Contact, IEnumerable<Address>> addresses = c => (c.AddressIds ?? new string[0]).Where(_addresses.ContainsKey).Select(id => _addresses[id]);
            HashSet<string> groupMembers = criteria.GroupIds == null || criteria.GroupIds.Length == 0 ? null
                : new HashSet<string>(_contactGroups.Values.Where(g => criteria.GroupIds.Contains(g.Id, StringComparer.OrdinalIgnoreCase)).SelectMany(g => g.MemberIds ?? new string[0]), StringComparer.OrdinalIgnoreCase);
            List<Contact> found = _contacts.Values.Where(c =>
                (criteria.IncludeDeletedContacts || !c.Deleted) &&
                (criteria.AllNames == null || new[] { c.FirstName, c.LastName, c.Name, c.AdditionalName, c.AdditionalFirstName, c.AdditionalLastName }.Any(n => Like(n, criteria.AllNames))) &&
                Like(c.Name, criteria.Name) && Like(c.FirstName, criteria.FirstName) && Like(c.LastName, criteria.LastName) && Like(c.Email, criteria.Email) &&
                Same(c.externalContactId, criteria.ExternalContactId) && Same(c.SourceId, criteria.SourceId) &&
                (criteria.AddressCity == null || addresses(c).Any(a => Like(a.City, criteria.AddressCity))) &&
                (criteria.AddressZipCode == null || addresses(c).Any(a => Like(a.ZipCode, criteria.AddressZipCode))) &&
                (criteria.ContactIds == null || criteria.ContactIds.Length == 0 || criteria.ContactIds.Contains(c.Id, StringComparer.OrdinalIgnoreCase)) &&
                (criteria.ContactTypeIds == null || criteria.ContactTypeIds.Length == 0 || criteria.ContactTypeIds.Contains(c.TypeId, StringComparer.OrdinalIgnoreCase)) &&
                (groupMembers == null || groupMembers.Contains(c.Id)))
                .OrderBy(c => c.LastName ?? c.Name, StringComparer.OrdinalIgnoreCase).ThenBy(c => c.FirstName, StringComparer.OrdinalIgnoreCase).ToList();
            return Block(found, criteria.PagingRequest, out paged);
        }

        /// <summary>The block the paging asks for (all when it asks for none), and where it starts and whether more follow.</summary>
        private static T[] Block<T>(List<T> found, PagingRequest paging, out PagedResult paged)
        {
            int first = paging == null ? 0 : Math.Max(0, paging.FirstRow);
            int size = paging == null || paging.BlockSize <= 0 ? found.Count : paging.BlockSize;
            T[] block = found.Skip(first).Take(size).ToArray();
            paged = new PagedResult { FirstRow = first, FirstRowSpecified = true, BlockSize = size, BlockSizeSpecified = true, HasMore = first + block.Length < found.Count };
            return block;
        }

        /// <summary>A text criterion: none, or the whole value, letter case aside; '*' in it stands for any text ("Ber*").</summary>
        private static bool Like(string value, string criterion)
        {
            if (String.IsNullOrEmpty(criterion))
                return true;
            string pattern = "^" + String.Join(".*", criterion.Split('*').Select(Regex.Escape)) + "$";
            return value != null && Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        private static bool Same(string value, string criterion)
        {
            return String.IsNullOrEmpty(criterion) || String.Equals(value, criterion, StringComparison.OrdinalIgnoreCase);
        }

        private static void MarkDeleted(Contact contact)
        {
            contact.Deleted = true;
            contact.DeletedSpecified = true;
        }

        private static ContactCompressed Compress(Contact c)
        {
            return new ContactCompressed
            {
                Id = c.Id, externalContactId = c.externalContactId, Abbreviation = c.Abbreviation, Salutation = c.Salutation, Phone = c.Phone, MobilePhone = c.MobilePhone,
                Fax = c.Fax, Email = c.Email, WebSite = c.WebSite, Addresses = (c.AddressIds ?? new string[0]).Select(KnownAddress).ToArray(),
                CorrespondingContactId = c.CorrespondingContactId, Deleted = c.Deleted, DeletedSpecified = c.DeletedSpecified, SourceId = c.SourceId,
                LastUpdate = c.LastUpdate, LastUpdateSpecified = c.LastUpdateSpecified, MasterId = c.MasterId, Title = c.Title, FirstName = c.FirstName,
                AdditionalFirstName = c.AdditionalFirstName, LastName = c.LastName, AdditionalLastName = c.AdditionalLastName, MiddleName = c.MiddleName,
                Gender = c.Gender, GenderSpecified = c.GenderSpecified, BirthDate = c.BirthDate, BirthDateSpecified = c.BirthDateSpecified,
                Nationality = c.Nationality, NationalitySpecified = c.NationalitySpecified, Language = c.Language, LanguageSpecified = c.LanguageSpecified,
                AcceptsMailing = c.AcceptsMailing, AcceptsMailingSpecified = c.AcceptsMailingSpecified, AcceptPersonalDataUsage = c.AcceptPersonalDataUsage,
                AcceptPersonalDataUsageSpecified = c.AcceptPersonalDataUsageSpecified, AcceptSubmissionOfPersonalDataToThirdParties = c.AcceptSubmissionOfPersonalDataToThirdParties,
                AcceptSubmissionOfPersonalDataToThirdPartiesSpecified = c.AcceptSubmissionOfPersonalDataToThirdPartiesSpecified,
                ContactExpirationDate = c.ContactExpirationDate, ContactExpirationDateSpecified = c.ContactExpirationDateSpecified,
                ImageExpirationDate = c.ImageExpirationDate, ImageExpirationDateSpecified = c.ImageExpirationDateSpecified, ImageExists = c.ImageExists,
                ImageExistsSpecified = c.ImageExistsSpecified, Name = c.Name, Description = c.Description, MemberExists = c.MemberExists,
                MemberExistsSpecified = c.MemberExistsSpecified, Iban = c.Iban, UID = c.UID, AdditionalName = c.AdditionalName, TypeId = c.TypeId, Attributes = c.Attributes
            };
        }

        private static ContactGroup KnownGroup(string contactGroupId)
        {
            ContactGroup group;
            if (contactGroupId == null || !_contactGroups.TryGetValue(contactGroupId, out group))
                throw Fault(new InvalidIdException(), "8", "Unknown contact group id " + contactGroupId);
            return group;
        }

        private static void Validate(Contact contact)
        {
            if (String.IsNullOrEmpty(contact.TypeId))
                throw Fault(new ContactValidationException(), "2", "The contact has no contact type");
            foreach (string addressId in contact.AddressIds ?? new string[0])
                KnownAddress(addressId);
        }

        private static Contact KnownContact(string contactId)
        {
            Contact contact;
            if (contactId == null || !_contacts.TryGetValue(contactId, out contact))
                throw Fault(new InvalidIdException(), "3", "Unknown contact id " + contactId);
            return contact;
        }

        private static Address KnownAddress(string addressId)
        {
            Address address;
            if (addressId == null || !_addresses.TryGetValue(addressId, out address))
                throw Fault(new InvalidIdException(), "4", "Unknown address id " + addressId);
            return address;
        }

        private static FaultException<T> Fault<T>(T detail, string number, string message) where T : BusinessException
        {
            detail.errorNumber = number;
            detail.errorMessage = message;
            return new FaultException<T>(detail, new FaultReason(message));
        }

        private static XmlSerializer Serializer(Type type, string element)
        {
            return new XmlSerializer(type, new XmlRootAttribute(element) { Namespace = DataNamespace });
        }

        private static IEnumerable<T> Read<T>(XDocument data, string element)
        {
            XmlSerializer serializer = Serializer(typeof(T), element);
            return data.Root.Elements(XName.Get(element, DataNamespace)).Select(e => Read<T>(e, element)).ToList();
        }

        /// <summary>Read from the element's text: the reader of an XElement can't read base64 content.</summary>
        private static T Read<T>(XElement data, string element)
        {
            using (var reader = new StringReader(data.ToString()))
                return (T)Serializer(typeof(T), element).Deserialize(reader);
        }

        private static Exception NotProvided()
        {
            return new NotSupportedException("Not provided by the back-office stand-in.");
        }

        public System.Threading.Tasks.Task<GetContactsPagedResponse1> GetContactsPagedAsync(GetContactsPagedRequest1 request) => Task.FromResult(GetContactsPaged(request));

        public System.Threading.Tasks.Task<GetContactsCompressedPagedResponse1> GetContactsCompressedPagedAsync(GetContactsCompressedPagedRequest1 request) => Task.FromResult(GetContactsCompressedPaged(request));

        public GetContactsResponse1 GetContacts(GetContactsRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactsResponse1> GetContactsAsync(GetContactsRequest1 request) => throw NotProvided();

        public GetContactsCompressedResponse1 GetContactsCompressed(GetContactsCompressedRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactsCompressedResponse1> GetContactsCompressedAsync(GetContactsCompressedRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactResponse1> GetContactAsync(GetContactRequest1 request) => Task.FromResult(GetContact(request));

        public System.Threading.Tasks.Task<GetContactCompressedResponse1> GetContactCompressedAsync(GetContactCompressedRequest1 request) => Task.FromResult(GetContactCompressed(request));

        public System.Threading.Tasks.Task<DeleteContactResponse1> DeleteContactAsync(DeleteContactRequest1 request) => Task.FromResult(DeleteContact(request));

        public System.Threading.Tasks.Task<DeleteContactGroupResponse1> DeleteContactGroupAsync(DeleteContactGroupRequest1 request) => Task.FromResult(DeleteContactGroup(request));

        public System.Threading.Tasks.Task<DeleteContactsResponse1> DeleteContactsAsync(DeleteContactsRequest1 request) => Task.FromResult(DeleteContacts(request));

        public System.Threading.Tasks.Task<CreateAnonymizedContactResponse1> CreateAnonymizedContactAsync(CreateAnonymizedContactRequest1 request) => Task.FromResult(CreateAnonymizedContact(request));

        public System.Threading.Tasks.Task<CreateContactResponse1> CreateContactAsync(CreateContactRequest1 request) => Task.FromResult(CreateContact(request));

        public System.Threading.Tasks.Task<UpdateContactResponse1> UpdateContactAsync(UpdateContactRequest1 request) => Task.FromResult(UpdateContact(request));

        public System.Threading.Tasks.Task<GetContactAddressResponse1> GetContactAddressAsync(GetContactAddressRequest1 request) => Task.FromResult(GetContactAddress(request));

        public System.Threading.Tasks.Task<GetContactAddressesResponse1> GetContactAddressesAsync(GetContactAddressesRequest1 request) => Task.FromResult(GetContactAddresses(request));

        public System.Threading.Tasks.Task<CreateContactAddressResponse1> CreateContactAddressAsync(CreateContactAddressRequest1 request) => Task.FromResult(CreateContactAddress(request));

        public System.Threading.Tasks.Task<UpdateContactAddressResponse1> UpdateContactAddressAsync(UpdateContactAddressRequest1 request) => Task.FromResult(UpdateContactAddress(request));

        public System.Threading.Tasks.Task<UpdateContactsAddressResponse1> UpdateContactsAddressAsync(UpdateContactsAddressRequest1 request) => Task.FromResult(UpdateContactsAddress(request));

        public System.Threading.Tasks.Task<GetContactImageResponse1> GetContactImageAsync(GetContactImageRequest1 request) => Task.FromResult(GetContactImage(request));

        public System.Threading.Tasks.Task<GetContactImagesResponse1> GetContactImagesAsync(GetContactImagesRequest1 request) => Task.FromResult(GetContactImages(request));

        public System.Threading.Tasks.Task<SaveContactImageResponse1> SaveContactImageAsync(SaveContactImageRequest1 request) => Task.FromResult(SaveContactImage(request));

        public System.Threading.Tasks.Task<DeleteContactImageResponse1> DeleteContactImageAsync(DeleteContactImageRequest1 request) => Task.FromResult(DeleteContactImage(request));

        public GetGroupMembersResponse1 GetGroupMembers(GetGroupMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetGroupMembersResponse1> GetGroupMembersAsync(GetGroupMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<AddGroupMemberResponse1> AddGroupMemberAsync(AddGroupMemberRequest1 request) => Task.FromResult(AddGroupMember(request));

        public System.Threading.Tasks.Task<RemoveGroupMemberResponse1> RemoveGroupMemberAsync(RemoveGroupMemberRequest1 request) => Task.FromResult(RemoveGroupMember(request));

        public System.Threading.Tasks.Task<SaveContactGroupResponse1> SaveContactGroupAsync(SaveContactGroupRequest1 request) => Task.FromResult(SaveContactGroup(request));

        public SaveContactGroupWithoutMembersResponse1 SaveContactGroupWithoutMembers(SaveContactGroupWithoutMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<SaveContactGroupWithoutMembersResponse1> SaveContactGroupWithoutMembersAsync(SaveContactGroupWithoutMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupResponse1> GetContactGroupAsync(GetContactGroupRequest1 request) => Task.FromResult(GetContactGroup(request));

        public GetContactGroupWithoutMembersResponse1 GetContactGroupWithoutMembers(GetContactGroupWithoutMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupWithoutMembersResponse1> GetContactGroupWithoutMembersAsync(GetContactGroupWithoutMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupsResponse1> GetContactGroupsAsync(GetContactGroupsRequest1 request) => Task.FromResult(GetContactGroups(request));

        public GetContactGroupsWithoutMembersResponse1 GetContactGroupsWithoutMembers(GetContactGroupsWithoutMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupsWithoutMembersResponse1> GetContactGroupsWithoutMembersAsync(GetContactGroupsWithoutMembersRequest1 request) => throw NotProvided();

        public GetContactGroupOwnerIdByGroupIdResponse1 GetContactGroupOwnerIdByGroupId(GetContactGroupOwnerIdByGroupIdRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupOwnerIdByGroupIdResponse1> GetContactGroupOwnerIdByGroupIdAsync(GetContactGroupOwnerIdByGroupIdRequest1 request) => throw NotProvided();

        public GetContactGroupIdsByGroupOwnerIdResponse GetContactGroupIdsByGroupOwnerId(GetContactGroupIdsByGroupOwnerIdRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupIdsByGroupOwnerIdResponse> GetContactGroupIdsByGroupOwnerIdAsync(GetContactGroupIdsByGroupOwnerIdRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactsExpirationDatesResponse1> GetContactsExpirationDatesAsync(GetContactsExpirationDatesRequest1 request) => Task.FromResult(GetContactsExpirationDates(request));

        public System.Threading.Tasks.Task<GetContactTypesResponse> GetContactTypesAsync(GetContactTypesRequest1 request) => Task.FromResult(GetContactTypes(request));

        public System.Threading.Tasks.Task<GetContactTypeResponse1> GetContactTypeAsync(GetContactTypeRequest1 request) => Task.FromResult(GetContactType(request));

        public System.Threading.Tasks.Task<GetContactGroupTypesResponse> GetContactGroupTypesAsync(GetContactGroupTypesRequest1 request) => Task.FromResult(GetContactGroupTypes(request));

        public System.Threading.Tasks.Task<GetContactGroupTypeResponse1> GetContactGroupTypeAsync(GetContactGroupTypeRequest1 request) => Task.FromResult(GetContactGroupType(request));

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => throw NotProvided();
    }
}
