// Stand-in for the back office's contact service (part 033's contract): keeps the contacts, addresses and
// photos of Data/Contacts.xml (kept in the wire format) and those the clients create, for as long as it runs.
// Operations no facade calls are not provided.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using TorvoZo.Oss.ContactServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/sc/v16/services/DTAContactServiceInterfacePort", typeof(TorvozoContactServiceInterface))]
    public class ContactService : TorvozoContactServiceInterface
    {
        private const string DataNamespace = "http://www.torvozo.com/dta/saleschannel/v16/contactdata";

        private static readonly object _lock = new object();
        private static Dictionary<string, Contact> _contacts;
        private static Dictionary<string, Address> _addresses;
        private static Dictionary<string, Image> _images;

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

        public GetContactsPagedResponse1 GetContactsPaged(GetContactsPagedRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactsPagedResponse1> GetContactsPagedAsync(GetContactsPagedRequest1 request) => throw NotProvided();

        public GetContactsCompressedPagedResponse1 GetContactsCompressedPaged(GetContactsCompressedPagedRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactsCompressedPagedResponse1> GetContactsCompressedPagedAsync(GetContactsCompressedPagedRequest1 request) => throw NotProvided();

        public GetContactsResponse1 GetContacts(GetContactsRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactsResponse1> GetContactsAsync(GetContactsRequest1 request) => throw NotProvided();

        public GetContactsCompressedResponse1 GetContactsCompressed(GetContactsCompressedRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactsCompressedResponse1> GetContactsCompressedAsync(GetContactsCompressedRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactResponse1> GetContactAsync(GetContactRequest1 request) => Task.FromResult(GetContact(request));

        public GetContactCompressedResponse1 GetContactCompressed(GetContactCompressedRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactCompressedResponse1> GetContactCompressedAsync(GetContactCompressedRequest1 request) => throw NotProvided();

        public DeleteContactResponse1 DeleteContact(DeleteContactRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<DeleteContactResponse1> DeleteContactAsync(DeleteContactRequest1 request) => throw NotProvided();

        public DeleteContactGroupResponse1 DeleteContactGroup(DeleteContactGroupRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<DeleteContactGroupResponse1> DeleteContactGroupAsync(DeleteContactGroupRequest1 request) => throw NotProvided();

        public DeleteContactsResponse1 DeleteContacts(DeleteContactsRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<DeleteContactsResponse1> DeleteContactsAsync(DeleteContactsRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<CreateAnonymizedContactResponse1> CreateAnonymizedContactAsync(CreateAnonymizedContactRequest1 request) => Task.FromResult(CreateAnonymizedContact(request));

        public System.Threading.Tasks.Task<CreateContactResponse1> CreateContactAsync(CreateContactRequest1 request) => Task.FromResult(CreateContact(request));

        public System.Threading.Tasks.Task<UpdateContactResponse1> UpdateContactAsync(UpdateContactRequest1 request) => Task.FromResult(UpdateContact(request));

        public GetContactAddressResponse1 GetContactAddress(GetContactAddressRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactAddressResponse1> GetContactAddressAsync(GetContactAddressRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactAddressesResponse1> GetContactAddressesAsync(GetContactAddressesRequest1 request) => Task.FromResult(GetContactAddresses(request));

        public System.Threading.Tasks.Task<CreateContactAddressResponse1> CreateContactAddressAsync(CreateContactAddressRequest1 request) => Task.FromResult(CreateContactAddress(request));

        public System.Threading.Tasks.Task<UpdateContactAddressResponse1> UpdateContactAddressAsync(UpdateContactAddressRequest1 request) => Task.FromResult(UpdateContactAddress(request));

        public System.Threading.Tasks.Task<UpdateContactsAddressResponse1> UpdateContactsAddressAsync(UpdateContactsAddressRequest1 request) => Task.FromResult(UpdateContactsAddress(request));

        public System.Threading.Tasks.Task<GetContactImageResponse1> GetContactImageAsync(GetContactImageRequest1 request) => Task.FromResult(GetContactImage(request));

        public GetContactImagesResponse1 GetContactImages(GetContactImagesRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactImagesResponse1> GetContactImagesAsync(GetContactImagesRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<SaveContactImageResponse1> SaveContactImageAsync(SaveContactImageRequest1 request) => Task.FromResult(SaveContactImage(request));

        public DeleteContactImageResponse1 DeleteContactImage(DeleteContactImageRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<DeleteContactImageResponse1> DeleteContactImageAsync(DeleteContactImageRequest1 request) => throw NotProvided();

        public GetGroupMembersResponse1 GetGroupMembers(GetGroupMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetGroupMembersResponse1> GetGroupMembersAsync(GetGroupMembersRequest1 request) => throw NotProvided();

        public AddGroupMemberResponse1 AddGroupMember(AddGroupMemberRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<AddGroupMemberResponse1> AddGroupMemberAsync(AddGroupMemberRequest1 request) => throw NotProvided();

        public RemoveGroupMemberResponse1 RemoveGroupMember(RemoveGroupMemberRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<RemoveGroupMemberResponse1> RemoveGroupMemberAsync(RemoveGroupMemberRequest1 request) => throw NotProvided();

        public SaveContactGroupResponse1 SaveContactGroup(SaveContactGroupRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<SaveContactGroupResponse1> SaveContactGroupAsync(SaveContactGroupRequest1 request) => throw NotProvided();

        public SaveContactGroupWithoutMembersResponse1 SaveContactGroupWithoutMembers(SaveContactGroupWithoutMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<SaveContactGroupWithoutMembersResponse1> SaveContactGroupWithoutMembersAsync(SaveContactGroupWithoutMembersRequest1 request) => throw NotProvided();

        public GetContactGroupResponse1 GetContactGroup(GetContactGroupRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupResponse1> GetContactGroupAsync(GetContactGroupRequest1 request) => throw NotProvided();

        public GetContactGroupWithoutMembersResponse1 GetContactGroupWithoutMembers(GetContactGroupWithoutMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupWithoutMembersResponse1> GetContactGroupWithoutMembersAsync(GetContactGroupWithoutMembersRequest1 request) => throw NotProvided();

        public GetContactGroupsResponse1 GetContactGroups(GetContactGroupsRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupsResponse1> GetContactGroupsAsync(GetContactGroupsRequest1 request) => throw NotProvided();

        public GetContactGroupsWithoutMembersResponse1 GetContactGroupsWithoutMembers(GetContactGroupsWithoutMembersRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupsWithoutMembersResponse1> GetContactGroupsWithoutMembersAsync(GetContactGroupsWithoutMembersRequest1 request) => throw NotProvided();

        public GetContactGroupOwnerIdByGroupIdResponse1 GetContactGroupOwnerIdByGroupId(GetContactGroupOwnerIdByGroupIdRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupOwnerIdByGroupIdResponse1> GetContactGroupOwnerIdByGroupIdAsync(GetContactGroupOwnerIdByGroupIdRequest1 request) => throw NotProvided();

        public GetContactGroupIdsByGroupOwnerIdResponse GetContactGroupIdsByGroupOwnerId(GetContactGroupIdsByGroupOwnerIdRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupIdsByGroupOwnerIdResponse> GetContactGroupIdsByGroupOwnerIdAsync(GetContactGroupIdsByGroupOwnerIdRequest1 request) => throw NotProvided();

        public GetContactsExpirationDatesResponse1 GetContactsExpirationDates(GetContactsExpirationDatesRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactsExpirationDatesResponse1> GetContactsExpirationDatesAsync(GetContactsExpirationDatesRequest1 request) => throw NotProvided();

        public GetContactTypesResponse GetContactTypes(GetContactTypesRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactTypesResponse> GetContactTypesAsync(GetContactTypesRequest1 request) => throw NotProvided();

        public GetContactTypeResponse1 GetContactType(GetContactTypeRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactTypeResponse1> GetContactTypeAsync(GetContactTypeRequest1 request) => throw NotProvided();

        public GetContactGroupTypesResponse GetContactGroupTypes(GetContactGroupTypesRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupTypesResponse> GetContactGroupTypesAsync(GetContactGroupTypesRequest1 request) => throw NotProvided();

        public GetContactGroupTypeResponse1 GetContactGroupType(GetContactGroupTypeRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetContactGroupTypeResponse1> GetContactGroupTypeAsync(GetContactGroupTypeRequest1 request) => throw NotProvided();

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request) => throw NotProvided();

        public System.Threading.Tasks.Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => throw NotProvided();
    }
}
