/*
 * Exposes the contact web service as static methods. Each method checks its arguments and runs one
 * or more proxy requests inside Call, which raises the static OnWebServiceRequest and
 * OnWebServiceResponse events around them. Requests are built by converting OSS objects into proxy
 * types and always carry the client's AuthenticationHeader, and responses are converted back with
 * the proxy types' Convert methods. Reads return null or an empty list when the service answers
 * without data, and creates write the new id back into the passed object. The two full contact
 * reads fetch addresses with a second request inside the same Call, and ConvertPagedResult turns
 * the service's paging answer into an OSS paging total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.ContactServices.Proxy;

namespace TorvoZo.Oss.ContactServices
{
    /// <summary>
    /// Wraps the web methods of the ContactServices, as the other service classes wrap theirs: it converts
    /// the OSS types to the proxy's, calls the proxy with its authentication header and converts the answer.
    /// </summary>
    public sealed class ContactService
    {
        /// <summary>
        /// Handler signature for the event raised before a request, with the name given to Call.
        /// That name can differ from the public method's name, for example "GetContactsPaged" for
        /// GetContacts.
        /// </summary>
        public delegate void WebserviceRequest(string methodName);

        /// <summary>
        /// Static, so a handler subscribed once sees the calls of every client until it is removed.
        /// </summary>
        public static event WebserviceRequest OnWebServiceRequest;

        /// <summary>
        /// Handler signature for the event raised after a request, with the same name as the
        /// matching request event.
        /// </summary>
        public delegate void WebserviceResponse(string methodName);

        /// <summary>
        /// Raised whether the request completed or threw, so each request event is followed by one
        /// response event with the same name, unless the request handler itself throws.
        /// </summary>
        public static event WebserviceResponse OnWebServiceResponse;

        /// <summary>
        /// Ids go over the wire as strings; an empty id (an entity not yet saved) is left out.
        /// </summary>
        public static string ConvertGuid(Guid id)
        {
            // For example, Guid.Empty gives null and any other id gives its hyphenated lowercase
            // text; the proxy types rely on the null to leave the id element out.
            return id == Guid.Empty ? null : id.ToString();
        }

        #region Service Proxy Methods

        /// <summary>
        /// Gets a contact with its addresses.
        /// </summary>
        public static Contacts.Contact GetContact(TorvozoContactServiceInterfaceClient contactService, Guid contactId)
        {
            // Every public method checks the client first, and methods that act on an existing
            // entity also refuse Guid.Empty, so no request goes out with an empty id.
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactId == Guid.Empty)
                throw new ArgumentOutOfRangeException("contactId");

            // Assigned inside the delegate, which Call runs synchronously. It stays null when the
            // service returns no contact, and an exception from either request propagates after
            // the response event.
            Contacts.Contact contact = null;
            Call("GetContact", delegate
            {
                GetContactResponse response = contactService.GetContact(contactService.AuthenticationHeader, new GetContactRequest { ContactId = contactId.ToString() });
                if (response != null && response.Contact != null)
                {
                    contact = response.Contact.Convert();
                    // Addresses come from a second request that lists the contact's address ids.
                    // It runs inside the same Call, so listeners see one GetContact pair for both
                    // requests, and any address the service does not return is simply missing from
                    // the contact.
                    if (response.Contact.AddressIds != null && response.Contact.AddressIds.Length > 0)
                    {
                        GetContactAddressesResponse addresses = contactService.GetContactAddresses(contactService.AuthenticationHeader, new GetContactAddressesRequest { AddressId = response.Contact.AddressIds });
                        if (addresses != null && addresses.Addresses != null)
                        {
                            foreach (Proxy.Address address in addresses.Addresses)
                                contact.Addresses.Add(address.Convert());
                        }
                    }
                }
            });
            return contact;
        }

        /// <summary>
        /// Gets the photo of a contact, or null when it has none.
        /// </summary>
        public static Photo GetContactImage(TorvozoContactServiceInterfaceClient contactService, Guid contactId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            // A contact not saved yet (the empty id: the contact form asks for a new contact's photo) has none.
            if (contactId == Guid.Empty)
                return null;

            // Stays null when the response carries no Image element, meaning the contact has no
            // photo.
            Photo photo = null;
            Call("GetContactImage", delegate
            {
                GetContactImageResponse response = contactService.GetContactImage(contactService.AuthenticationHeader, new GetContactImageRequest { ContactId = contactId.ToString() });
                if (response != null && response.Image != null)
                    photo = response.Image.Convert();
            });
            return photo;
        }

        /// <summary>
        /// Saves the photo of a contact.
        /// </summary>
        public static void SaveContactImage(TorvozoContactServiceInterfaceClient contactService, Guid contactId, Photo image)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactId == Guid.Empty)
                throw new ArgumentOutOfRangeException("contactId");
            if (image == null)
                throw new ArgumentNullException("image");

            Call("SaveContactImage", delegate
            {
                // Image(image) converts the OSS photo into the wire type, and the call returns
                // nothing to check.
                contactService.SaveContactImage(contactService.AuthenticationHeader, new SaveContactImageRequest { ContactId = contactId.ToString(), Image = new Image(image) });
            });
        }

        /// <summary>
        /// Creates a contact; the id the service gives it is written into the contact.
        /// </summary>
        public static void CreateContact(TorvozoContactServiceInterfaceClient contactService, Contacts.Contact contact)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contact == null)
                throw new ArgumentNullException("contact");

            Call("CreateContact", delegate
            {
                CreateContactResponse response = contactService.CreateContact(contactService.AuthenticationHeader, new CreateContactRequest { Contact = new Proxy.Contact(contact) });
                // The id is written back only when the service returns a non-empty one; otherwise
                // contact.Id keeps its old value. A returned id that is not a Guid makes the Guid
                // constructor throw inside Call.
                if (response != null && !String.IsNullOrEmpty(response.ContactId))
                    contact.Id = new Guid(response.ContactId);
            });
        }

        /// <summary>
        /// Updates a contact.
        /// </summary>
        public static void UpdateContact(TorvozoContactServiceInterfaceClient contactService, Contacts.Contact contact)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contact == null)
                throw new ArgumentNullException("contact");

            Call("UpdateContact", delegate
            {
                // The whole contact is sent, converted by the Proxy.Contact constructor, and
                // nothing in the response is read.
                contactService.UpdateContact(contactService.AuthenticationHeader, new UpdateContactRequest { Contact = new Proxy.Contact(contact) });
            });
        }

        /// <summary>
        /// Creates an address; the id the service gives it is written into the address.
        /// </summary>
        public static void CreateContactAddress(TorvozoContactServiceInterfaceClient contactService, Common.Address address)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (address == null)
                throw new ArgumentNullException("address");

            Call("CreateContactAddress", delegate
            {
                CreateContactAddressResponse response = contactService.CreateContactAddress(contactService.AuthenticationHeader, new CreateContactAddressRequest { Address = new Proxy.Address(address) });
                // Follows the same write-back rule as CreateContact: a missing AddressId leaves
                // address.Id unchanged.
                if (response != null && !String.IsNullOrEmpty(response.AddressId))
                    address.Id = new Guid(response.AddressId);
            });
        }

        /// <summary>
        /// Updates an address.
        /// </summary>
        public static void UpdateContactAddress(TorvozoContactServiceInterfaceClient contactService, Common.Address address)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (address == null)
                throw new ArgumentNullException("address");

            Call("UpdateContactAddress", delegate
            {
                contactService.UpdateContactAddress(contactService.AuthenticationHeader, new UpdateContactAddressRequest { Address = new Proxy.Address(address) });
            });
        }

        /// <summary>
        /// Gives the contacts one address.
        /// </summary>
        public static void UpdateContactsAddress(TorvozoContactServiceInterfaceClient contactService, List<Guid> contactIds, Common.Address address)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactIds == null)
                throw new ArgumentNullException("contactIds");
            if (address == null)
                throw new ArgumentNullException("address");

            Call("UpdateContactsAddress", delegate
            {
                // All contact ids go in one request as repeated ContactId values, with the same
                // converted address. An empty list still sends a request, with no ids.
                contactService.UpdateContactsAddress(contactService.AuthenticationHeader, new UpdateContactsAddressRequest { ContactId = contactIds.Select(id => id.ToString()).ToArray(), Address = new Proxy.Address(address) });
            });
        }

        /// <summary>
        /// Creates an anonymized contact to be deleted on the given date; returns its id, or null.
        /// </summary>
        public static Guid? CreateAnonymizedContact(TorvozoContactServiceInterfaceClient contactService, DateTime deletionDate)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");

            Guid? contactId = null;
            Call("CreateAnonymizedContact", delegate
            {
                // .Date drops the time of day, so 14:30 on a day and midnight of that day ask for
                // the same deletion date.
                CreateAnonymizedContactResponse response = contactService.CreateAnonymizedContact(contactService.AuthenticationHeader, new CreateAnonymizedContactRequest { DeletionDate = deletionDate.Date });
                if (response != null && !String.IsNullOrEmpty(response.ContactId))
                    contactId = new Guid(response.ContactId);
            });
            // Null when the service returned no id.
            return contactId;
        }

        /// <summary>
        /// Searches contacts, one block as the criteria's paging asks; each with its addresses.
        /// </summary>
        public static Contacts.GetContactsResultData GetContacts(TorvozoContactServiceInterfaceClient contactService, Contacts.ContactSearchCriteria searchCriteria)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (searchCriteria == null)
                throw new ArgumentNullException("searchCriteria");

            // Always set when the method returns normally, because any failure throws out of Call.
            // An empty page gives an empty result, not null.
            Contacts.GetContactsResultData result = null;
            Call("GetContactsPaged", delegate
            {
                // The first request returns one block of contacts, with the paging data carried
                // inside the converted ContactSearchCriteria.
                GetContactsPagedResponse response = contactService.GetContactsPaged(contactService.AuthenticationHeader, new GetContactsPagedRequest { ContactSearchCriteria = new ContactSearchCriteria(searchCriteria) });
                Proxy.Contact[] found = response != null && response.Contacts != null ? response.Contacts : new Proxy.Contact[0];
                // Collects the address ids of all contacts on the page, without duplicates, so one
                // second request fetches them all. For example, contact A with a1 and a2 plus
                // contact B with a2 asks for a1 and a2 once.
                string[] addressIds = found.Where(c => c.AddressIds != null).SelectMany(c => c.AddressIds).Distinct().ToArray();
                // Keyed by address id ignoring letter case, so an id the service returns in a
                // different case from the one a contact lists still matches.
                Dictionary<string, Proxy.Address> addresses = new Dictionary<string, Proxy.Address>(StringComparer.OrdinalIgnoreCase);
                // No address request is sent when no contact on the page has addresses, which
                // includes an empty page.
                if (addressIds.Length > 0)
                {
                    GetContactAddressesResponse read = contactService.GetContactAddresses(contactService.AuthenticationHeader, new GetContactAddressesRequest { AddressId = addressIds });
                    if (read != null && read.Addresses != null)
                    {
                        foreach (Proxy.Address address in read.Addresses)
                            addresses[address.Id] = address;
                    }
                }
                var contacts = new List<Contacts.Contact>();
                foreach (Proxy.Contact found1 in found)
                {
                    Contacts.Contact contact = found1.Convert();
                    // Addresses are attached in each contact's own AddressIds order. A shared
                    // address is converted once for each contact that lists it, so B in the
                    // example also gets a2, and ids the service did not return are skipped.
                    foreach (string addressId in found1.AddressIds ?? new string[0])
                    {
                        Proxy.Address address;
                        if (addresses.TryGetValue(addressId, out address))
                            contact.Addresses.Add(address.Convert());
                    }
                    contacts.Add(contact);
                }
                // The total is derived from the number of contacts actually returned (see
                // ConvertPagedResult). A null response gives an empty list with a total of 0.
                result = new Contacts.GetContactsResultData(contacts, ConvertPagedResult(response != null ? response.PagedResult : null, contacts.Count));
            });
            return result;
        }

        /// <summary>
        /// Searches contacts in their compressed form (addresses inside, no groups or identifications).
        /// </summary>
        public static Contacts.GetContactsResultData GetContactsCompressed(TorvozoContactServiceInterfaceClient contactService, Contacts.ContactSearchCriteria searchCriteria)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (searchCriteria == null)
                throw new ArgumentNullException("searchCriteria");

            Contacts.GetContactsResultData result = null;
            Call("GetContactsCompressedPaged", delegate
            {
                GetContactsCompressedPagedResponse response = contactService.GetContactsCompressedPaged(contactService.AuthenticationHeader, new GetContactsCompressedPagedRequest { ContactSearchCriteria = new ContactSearchCriteria(searchCriteria) });
                // Compressed contacts carry their addresses inline, so unlike GetContacts there is
                // no second request; each contact goes through ConvertCompressed.
                List<Contacts.Contact> contacts = (response != null && response.Contacts != null ? response.Contacts : new ContactCompressed[0]).Select(ConvertCompressed).ToList();
                result = new Contacts.GetContactsResultData(contacts, ConvertPagedResult(response != null ? response.PagedResult : null, contacts.Count));
            });
            return result;
        }

        /// <summary>
        /// Gets a contact in its compressed form, or null.
        /// </summary>
        public static Contacts.Contact GetContactCompressed(TorvozoContactServiceInterfaceClient contactService, Guid contactId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactId == Guid.Empty)
                throw new ArgumentOutOfRangeException("contactId");

            Contacts.Contact contact = null;
            Call("GetContactCompressed", delegate
            {
                GetContactCompressedResponse response = contactService.GetContactCompressed(contactService.AuthenticationHeader, new GetContactCompressedRequest { ContactId = contactId.ToString() });
                // Null is returned when the response holds no contact.
                if (response != null && response.Contact != null)
                    contact = ConvertCompressed(response.Contact);
            });
            return contact;
        }

        /// <summary>
        /// Deletes a contact.
        /// </summary>
        public static void DeleteContact(TorvozoContactServiceInterfaceClient contactService, Guid contactId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactId == Guid.Empty)
                throw new ArgumentOutOfRangeException("contactId");

            Call("DeleteContact", delegate
            {
                contactService.DeleteContact(contactService.AuthenticationHeader, new DeleteContactRequest { ContactId = contactId.ToString() });
            });
        }

        /// <summary>
        /// Deletes contacts.
        /// </summary>
        public static void DeleteContacts(TorvozoContactServiceInterfaceClient contactService, List<Guid> contactIds)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactIds == null)
                throw new ArgumentNullException("contactIds");

            Call("DeleteContacts", delegate
            {
                // All ids go in one request; an empty list still sends it.
                contactService.DeleteContacts(contactService.AuthenticationHeader, new DeleteContactsRequest { ContactId = contactIds.Select(id => id.ToString()).ToArray() });
            });
        }

        /// <summary>
        /// Gets an address, or null.
        /// </summary>
        public static Common.Address GetContactAddress(TorvozoContactServiceInterfaceClient contactService, Guid addressId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (addressId == Guid.Empty)
                throw new ArgumentOutOfRangeException("addressId");

            Common.Address address = null;
            Call("GetContactAddress", delegate
            {
                GetContactAddressResponse response = contactService.GetContactAddress(contactService.AuthenticationHeader, new GetContactAddressRequest { AddressId = addressId.ToString() });
                if (response != null && response.Address != null)
                    address = response.Address.Convert();
            });
            return address;
        }

        /// <summary>
        /// Gets the photos of the contacts that have one.
        /// </summary>
        public static List<Contacts.ContactPhoto> GetContactImages(TorvozoContactServiceInterfaceClient contactService, List<Guid> contactIds)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactIds == null)
                throw new ArgumentNullException("contactIds");

            // Created before the call, so an empty list, never null, is returned when no contact
            // has a photo.
            var photos = new List<Contacts.ContactPhoto>();
            Call("GetContactImages", delegate
            {
                GetContactImagesResponse response = contactService.GetContactImages(contactService.AuthenticationHeader, new GetContactImagesRequest { ContactId = contactIds.Select(id => id.ToString()).ToArray() });
                // Entries without an Image are dropped, so the list can be shorter than contactIds
                // and holds only contacts that have a photo, in response order.
                if (response != null && response.ContactImages != null)
                    photos.AddRange(response.ContactImages.Where(i => i.Image != null).Select(i => i.Convert()));
            });
            return photos;
        }

        /// <summary>
        /// Deletes the photo of a contact.
        /// </summary>
        public static void DeleteContactImage(TorvozoContactServiceInterfaceClient contactService, Guid contactId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactId == Guid.Empty)
                throw new ArgumentOutOfRangeException("contactId");

            Call("DeleteContactImage", delegate
            {
                contactService.DeleteContactImage(contactService.AuthenticationHeader, new DeleteContactImageRequest { ContactId = contactId.ToString() });
            });
        }

        /// <summary>
        /// Gets the expiration dates and consents of the contacts.
        /// </summary>
        public static List<Contacts.ContactExpirationDates> GetContactsExpirationDates(TorvozoContactServiceInterfaceClient contactService, List<Guid> contactIds)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactIds == null)
                throw new ArgumentNullException("contactIds");

            var dates = new List<Contacts.ContactExpirationDates>();
            Call("GetContactsExpirationDates", delegate
            {
                GetContactsExpirationDatesResponse response = contactService.GetContactsExpirationDates(contactService.AuthenticationHeader, new GetContactsExpirationDatesRequest { ContactId = contactIds.Select(id => id.ToString()).ToArray() });
                if (response != null && response.ContactExpirationDates != null)
                    dates.AddRange(response.ContactExpirationDates.Select(d => d.Convert()));
            });
            return dates;
        }

        /// <summary>
        /// Adds a contact to a group; false when it was a member already.
        /// </summary>
        public static bool AddGroupMember(TorvozoContactServiceInterfaceClient contactService, Guid contactGroupId, Guid contactId)
        {
            // Only the client is checked here; the group and contact ids go to the service as
            // given.
            if (contactService == null)
                throw new ArgumentNullException("contactService");

            bool added = false;
            Call("AddGroupMember", delegate
            {
                AddGroupMemberResponse response = contactService.AddGroupMember(contactService.AuthenticationHeader, new AddGroupMemberRequest { ContactGroupId = contactGroupId.ToString(), ContactId = contactId.ToString() });
                // A null response counts as not added, which is the same answer as for an existing
                // member.
                added = response != null && response.Added;
            });
            return added;
        }

        /// <summary>
        /// Removes a contact from a group; false when it was no member.
        /// </summary>
        public static bool RemoveGroupMember(TorvozoContactServiceInterfaceClient contactService, Guid contactGroupId, Guid contactId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");

            bool removed = false;
            Call("RemoveGroupMember", delegate
            {
                RemoveGroupMemberResponse response = contactService.RemoveGroupMember(contactService.AuthenticationHeader, new RemoveGroupMemberRequest { ContactGroupId = contactGroupId.ToString(), ContactId = contactId.ToString() });
                // A null response counts as not removed, which is the same answer as for a contact
                // that was not a member.
                removed = response != null && response.Removed;
            });
            return removed;
        }

        /// <summary>
        /// Creates (no id yet) or updates a contact group with its members; returns its id.
        /// </summary>
        public static Guid SaveContactGroup(TorvozoContactServiceInterfaceClient contactService, Contacts.ContactGroup contactGroup)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactGroup == null)
                throw new ArgumentNullException("contactGroup");

            Guid contactGroupId = Guid.Empty;
            Call("SaveContactGroup", delegate
            {
                // An unsaved group is sent without an id (see the Proxy.ContactGroup constructor).
                // The returned ContactGroupId is parsed and returned, while contactGroup.Id itself
                // is not updated here.
                SaveContactGroupResponse response = contactService.SaveContactGroup(contactService.AuthenticationHeader, new SaveContactGroupRequest { ContactGroup = new Proxy.ContactGroup(contactGroup) });
                contactGroupId = new Guid(response.ContactGroupId);
            });
            return contactGroupId;
        }

        /// <summary>
        /// Gets a contact group with its members, or null.
        /// </summary>
        public static Contacts.ContactGroup GetContactGroup(TorvozoContactServiceInterfaceClient contactService, Guid contactGroupId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");

            Contacts.ContactGroup contactGroup = null;
            Call("GetContactGroup", delegate
            {
                GetContactGroupResponse response = contactService.GetContactGroup(contactService.AuthenticationHeader, new GetContactGroupRequest { ContactGroupId = contactGroupId.ToString() });
                // Null is returned when the response holds no group.
                if (response != null && response.ContactGroup != null)
                    contactGroup = response.ContactGroup.Convert();
            });
            return contactGroup;
        }

        /// <summary>
        /// Searches contact groups.
        /// </summary>
        public static List<Contacts.ContactGroup> GetContactGroups(TorvozoContactServiceInterfaceClient contactService, Contacts.ContactGroupSearchCriteria searchCriteria)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (searchCriteria == null)
                throw new ArgumentNullException("searchCriteria");

            var contactGroups = new List<Contacts.ContactGroup>();
            Call("GetContactGroups", delegate
            {
                // The criteria become the proxy search type, which sends only the filters that are
                // set.
                GetContactGroupsResponse response = contactService.GetContactGroups(contactService.AuthenticationHeader, new GetContactGroupsRequest { ContactGroupSearchCriteria = new Proxy.ContactGroupSearchCriteria(searchCriteria) });
                if (response != null && response.ContactGroups != null)
                    contactGroups.AddRange(response.ContactGroups.Select(g => g.Convert()));
            });
            return contactGroups;
        }

        /// <summary>
        /// Deletes a contact group.
        /// </summary>
        public static void DeleteContactGroup(TorvozoContactServiceInterfaceClient contactService, Guid contactGroupId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");

            Call("DeleteContactGroup", delegate
            {
                contactService.DeleteContactGroup(contactService.AuthenticationHeader, new DeleteContactGroupRequest { ContactGroupId = contactGroupId.ToString() });
            });
        }

        /// <summary>
        /// Searches contact types, each with its property configuration.
        /// </summary>
        public static List<Contacts.ContactTypeData> GetContactTypes(TorvozoContactServiceInterfaceClient contactService, Contacts.ContactTypeSearchCriteria searchCriteria)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (searchCriteria == null)
                throw new ArgumentNullException("searchCriteria");

            var contactTypes = new List<Contacts.ContactTypeData>();
            Call("GetContactTypes", delegate
            {
                // This proxy method returns the type array itself rather than a response object,
                // and a null array gives an empty list.
                Proxy.ContactType[] found = contactService.GetContactTypes(contactService.AuthenticationHeader, new GetContactTypesRequest { ContactTypeSearchCriteria = new Proxy.ContactTypeSearchCriteria(searchCriteria) });
                if (found != null)
                    contactTypes.AddRange(found.Select(t => t.Convert()));
            });
            return contactTypes;
        }

        /// <summary>
        /// Gets a contact type, or null.
        /// </summary>
        public static Contacts.ContactTypeData GetContactType(TorvozoContactServiceInterfaceClient contactService, Guid contactTypeId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");

            Contacts.ContactTypeData contactType = null;
            Call("GetContactType", delegate
            {
                GetContactTypeResponse response = contactService.GetContactType(contactService.AuthenticationHeader, new GetContactTypeRequest { ContactTypeId = contactTypeId.ToString() });
                if (response != null && response.ContactType != null)
                    contactType = response.ContactType.Convert();
            });
            return contactType;
        }

        /// <summary>
        /// Searches contact group types.
        /// </summary>
        public static List<Contacts.ContactGroupTypeData> GetContactGroupTypes(TorvozoContactServiceInterfaceClient contactService, Contacts.ContactGroupTypeSearchCriteria searchCriteria)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (searchCriteria == null)
                throw new ArgumentNullException("searchCriteria");

            var contactGroupTypes = new List<Contacts.ContactGroupTypeData>();
            Call("GetContactGroupTypes", delegate
            {
                // Like GetContactTypes, this returns the array directly; null gives an empty list.
                ContactGroupType[] found = contactService.GetContactGroupTypes(contactService.AuthenticationHeader, new GetContactGroupTypesRequest { ContactGroupTypeSearchCriteria = new Proxy.ContactGroupTypeSearchCriteria(searchCriteria) });
                if (found != null)
                    contactGroupTypes.AddRange(found.Select(t => t.Convert()));
            });
            return contactGroupTypes;
        }

        /// <summary>
        /// Gets a contact group type, or null.
        /// </summary>
        public static Contacts.ContactGroupTypeData GetContactGroupType(TorvozoContactServiceInterfaceClient contactService, Guid contactGroupTypeId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");

            Contacts.ContactGroupTypeData contactGroupType = null;
            Call("GetContactGroupType", delegate
            {
                GetContactGroupTypeResponse response = contactService.GetContactGroupType(contactService.AuthenticationHeader, new GetContactGroupTypeRequest { ContactGroupTypeId = contactGroupTypeId.ToString() });
                if (response != null && response.ContactGroupType != null)
                    contactGroupType = response.ContactGroupType.Convert();
            });
            return contactGroupType;
        }

        #endregion

        /// <summary>
        /// The service tells where the block starts and whether more follow, not how many there are: the
        /// total counts the contacts up to the end of this block, one more when more follow.
        /// </summary>
        private static Common.PagingResponseData ConvertPagedResult(PagedResult pagedResult, int count)
        {
            // Without paging data, the total is just the number of contacts returned, with no
            // block size or first row.
            if (pagedResult == null)
                return new Common.PagingResponseData(count, null, null);
            // For example, FirstRow 40 and 25 contacts with HasMore true give a total of 66, or 65
            // without more. An unspecified FirstRow counts as 0 in the total and is passed on as
            // null.
            int firstRow = pagedResult.FirstRowSpecified ? pagedResult.FirstRow : 0;
            return new Common.PagingResponseData(firstRow + count + (pagedResult.HasMore ? 1 : 0),
                pagedResult.BlockSizeSpecified ? pagedResult.BlockSize : (int?)null, pagedResult.FirstRowSpecified ? pagedResult.FirstRow : (int?)null);
        }

        /// <summary>
        /// A compressed contact as an OSS contact: its data and addresses.
        /// </summary>
        private static Contacts.Contact ConvertCompressed(ContactCompressed compressed)
        {
            // Copies each compressed field, with its Specified flag, into a full proxy contact so
            // that Proxy.Contact.Convert handles both forms. Fields not copied, such as
            // AddressIds, keep their defaults, and the addresses are taken inline below. A field
            // added to ContactCompressed has to be copied here as well, or it is not converted.
            var full = new Proxy.Contact
            {
                Id = compressed.Id, externalContactId = compressed.externalContactId, Abbreviation = compressed.Abbreviation, Salutation = compressed.Salutation,
                Phone = compressed.Phone, MobilePhone = compressed.MobilePhone, Fax = compressed.Fax, Email = compressed.Email, WebSite = compressed.WebSite,
                CorrespondingContactId = compressed.CorrespondingContactId, Deleted = compressed.Deleted, DeletedSpecified = compressed.DeletedSpecified,
                SourceId = compressed.SourceId, LastUpdate = compressed.LastUpdate, LastUpdateSpecified = compressed.LastUpdateSpecified, MasterId = compressed.MasterId,
                Title = compressed.Title, FirstName = compressed.FirstName, AdditionalFirstName = compressed.AdditionalFirstName, LastName = compressed.LastName,
                AdditionalLastName = compressed.AdditionalLastName, MiddleName = compressed.MiddleName, Gender = compressed.Gender, GenderSpecified = compressed.GenderSpecified,
                BirthDate = compressed.BirthDate, BirthDateSpecified = compressed.BirthDateSpecified, Nationality = compressed.Nationality, NationalitySpecified = compressed.NationalitySpecified,
                Language = compressed.Language, LanguageSpecified = compressed.LanguageSpecified, AcceptsMailing = compressed.AcceptsMailing, AcceptsMailingSpecified = compressed.AcceptsMailingSpecified,
                AcceptPersonalDataUsage = compressed.AcceptPersonalDataUsage, AcceptPersonalDataUsageSpecified = compressed.AcceptPersonalDataUsageSpecified,
                AcceptSubmissionOfPersonalDataToThirdParties = compressed.AcceptSubmissionOfPersonalDataToThirdParties,
                AcceptSubmissionOfPersonalDataToThirdPartiesSpecified = compressed.AcceptSubmissionOfPersonalDataToThirdPartiesSpecified,
                ContactExpirationDate = compressed.ContactExpirationDate, ContactExpirationDateSpecified = compressed.ContactExpirationDateSpecified,
                ImageExpirationDate = compressed.ImageExpirationDate, ImageExpirationDateSpecified = compressed.ImageExpirationDateSpecified,
                ImageExists = compressed.ImageExists, ImageExistsSpecified = compressed.ImageExistsSpecified, Name = compressed.Name, Description = compressed.Description,
                MemberExists = compressed.MemberExists, MemberExistsSpecified = compressed.MemberExistsSpecified, Iban = compressed.Iban, UID = compressed.UID,
                AdditionalName = compressed.AdditionalName, TypeId = compressed.TypeId, Attributes = compressed.Attributes
            };
            Contacts.Contact contact = full.Convert();
            // A missing Addresses element gives a contact without addresses.
            foreach (Proxy.Address address in compressed.Addresses ?? new Proxy.Address[0])
                contact.Addresses.Add(address.Convert());
            return contact;
        }

        /// <summary>
        /// Every call is announced before and after, also when it fails.
        /// </summary>
        private static void Call(string methodName, Action call)
        {
            // A handler is raised only when one is subscribed. If the request handler throws,
            // neither the call nor the response event runs.
            if (OnWebServiceRequest != null)
                OnWebServiceRequest(methodName);
            // The finally block raises the response event even when the proxy call throws, and the
            // exception then propagates unchanged to the public method's caller.
            try
            {
                // Runs synchronously, so any values the delegate assigns to the caller's locals
                // are set before Call returns.
                call();
            }
            finally
            {
                if (OnWebServiceResponse != null)
                    OnWebServiceResponse(methodName);
            }
        }
    }
}
