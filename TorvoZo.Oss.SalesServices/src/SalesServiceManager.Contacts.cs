/*
 * Reads and writes contacts, contact addresses and images, contact types and groups, indicators
 * and permissions by handing the static ContactService, IndicatorService and PermissionService
 * helpers their web service clients. Every call runs inside one of two wrappers: reads and deletes
 * use PerformServiceCallWithOnlineHandlingOnly with a single delegate, while queueable writes use
 * PerformWebCallWithOfflineHandling with a second delegate that receives a reason. That delegate
 * gives new objects a local Guid, registers it through _offlineData.AddOfflineIdMappingEntry and
 * adds an offline data entry. Single contact and image reads consult the buffered caches first and
 * refill them after a service read. Deletes and group membership changes drop cached entries so
 * the contact is read again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.ContactServices;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.IndicatorServices;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices;
using Address = TorvoZo.Oss.Common.Address;
using Contact = TorvoZo.Oss.Contacts.Contact;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Contacts (kept in the contact cache), contact searches, types and groups, indicators and permission
    /// look-ups; contacts, images, addresses and indicators made while offline are queued.
    /// </summary>
    public partial class SalesServiceManager
    {
        #region Contacts

        /// <summary>
        /// Same as GetContact(contactId, false), so a buffered contact is returned without a
        /// service call when one exists.
        /// </summary>
        public Contact GetContact(Guid contactId)
        {
            return GetContact(contactId, false);
        }

        public Contact GetContact(Guid contactId, bool skipBufferedData)
        {
            // Any non-null cached contact ends the call here. A null from the cache, or
            // skipBufferedData set to true, falls through to the service.
            if (!skipBufferedData)
            {
                var buffered = GetBufferedContact(contactId);
                if (buffered != null)
                {
                    return buffered;
                }
            }
            // A null from the service is returned unchanged and leaves the cache untouched.
            var contact = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContact() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContact(_contactWebService, contactId));
            if (contact != null)
            {
                // Puts the fetched contact into the contact cache so later buffered reads can find
                // it. Every call in this file passes null as the first argument.
                UpdateContactDictionary(null, contact);
            }
            return contact;
        }

        public Photo GetContactImage(Guid contactId)
        {
            return GetContactImage(contactId, false);
        }

        /// <summary>
        /// Works like GetContact(Guid, bool): cache first unless skipped, then the service, then a
        /// cache refill for a non-null photo.
        /// </summary>
        public Photo GetContactImage(Guid contactId, bool skipBufferedData)
        {
            if (!skipBufferedData)
            {
                var buffered = GetBufferedContactImage(contactId);
                if (buffered != null)
                {
                    return buffered;
                }
            }
            var photo = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactImage() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactImage(_contactWebService, contactId));
            if (photo != null)
            {
                // Both id arguments are the contact id, the same way SaveContactImage fills the
                // image cache.
                UpdateContactImageDictionary(contactId, contactId, photo);
            }
            return photo;
        }

        /// <summary>
        /// The passed instance itself is cached and returned on both paths, so the caller's object
        /// and the cache entry are the same object.
        /// </summary>
        public Contact CreateContact(Contact contact)
        {
            if (contact == null) { throw new ArgumentNullException("contact"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_ContactService, "SalesServiceManager.CreateContact() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.CreateContact(_contactWebService, contact);
                    UpdateContactDictionary(null, contact);
                    return contact;
                },
                reason =>
                {
                    // The fallback overwrites any id the contact had with a fresh Guid and
                    // registers it as an offline id mapping before caching. This way the cache
                    // entry and the queued entry carry the same id.
                    contact.Id = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(contact.Id));
                    UpdateContactDictionary(null, contact);
                    // The processing result is built with true for the contact and, per address,
                    // true only for an address whose Id is Guid.Empty. For example, addresses with
                    // ids [Guid.Empty, X] give parts [true, false].
                    AddOfflineDataEntry(new CreateOrUpdateContactOfflineDataEntry(contact, ContactResultFor(contact, true)), reason);
                    return contact;
                });
        }

        /// <summary>
        /// Unlike CreateContact, the contact keeps its id. The cache is updated on both paths, so
        /// local readers see the change even while it only sits in the offline queue.
        /// </summary>
        public void UpdateContact(Contact contact)
        {
            if (contact == null) { throw new ArgumentNullException("contact"); }
            PerformWebCallWithOfflineHandling(Services.Dta_ContactService, "SalesServiceManager.UpdateContact() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.UpdateContact(_contactWebService, contact);
                    UpdateContactDictionary(null, contact);
                    return true;
                },
                reason =>
                {
                    UpdateContactDictionary(null, contact);
                    // false marks the contact itself as an update. Addresses still without an id
                    // get true parts, so an address added during an update is flagged for
                    // creation.
                    AddOfflineDataEntry(new CreateOrUpdateContactOfflineDataEntry(contact, ContactResultFor(contact, false)), reason);
                    return true;
                });
        }

        // One part entry per address: addresses without an id are created, the others updated.
        private static ContactProcessingResult ContactResultFor(Contact contact, bool create)
        {
            // The top-level result carries the contact's flag, and Entries holds one nested result
            // per address in the order of contact.Addresses.
            var result = new ContactProcessingResult(create);
            // A null address list leaves Entries empty rather than failing.
            if (contact.Addresses != null)
            {
                foreach (var address in contact.Addresses)
                {
                    result.Entries.Add(new ContactProcessingResult(address.Id == Guid.Empty));
                }
            }
            return result;
        }

        /// <summary>
        /// Addresses are not part of the contact cache, so neither path touches it. The passed
        /// address is returned, with a local id when the fallback ran.
        /// </summary>
        public Address CreateContactAddress(Address address)
        {
            if (address == null) { throw new ArgumentNullException("address"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_ContactService, "SalesServiceManager.CreateContactAddress() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.CreateContactAddress(_contactWebService, address);
                    return address;
                },
                reason =>
                {
                    // As in CreateContact, the fallback replaces the id with a fresh Guid and
                    // registers it in the offline id mappings before the entry is queued.
                    address.Id = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(address.Id));
                    AddOfflineDataEntry(new CreateOrUpdateAddressOfflineDataEntry(address, new ContactProcessingResult(true)), reason);
                    return address;
                });
        }

        public void UpdateContactAddress(Address address)
        {
            if (address == null) { throw new ArgumentNullException("address"); }
            PerformWebCallWithOfflineHandling(Services.Dta_ContactService, "SalesServiceManager.UpdateContactAddress() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.UpdateContactAddress(_contactWebService, address);
                    return true;
                },
                reason =>
                {
                    // The address keeps its own id, and false marks the queued entry as an update.
                    AddOfflineDataEntry(new CreateOrUpdateAddressOfflineDataEntry(address, new ContactProcessingResult(false)), reason);
                    return true;
                });
        }

        /// <summary>
        /// The contacts list must not hold null elements, since the Select reads each Id before any
        /// call is made.
        /// </summary>
        public void UpdateContactsAddress(List<Contact> contacts, Address address)
        {
            if (contacts == null) { throw new ArgumentNullException("contacts"); }
            if (address == null) { throw new ArgumentNullException("address"); }
            // The ids are collected once before the call, so the service call and the queued entry
            // both get the same list. Later changes to the contacts list don't reach them. No
            // cached contact is updated with the new address.
            var contactIds = contacts.Select(c => c.Id).ToList();
            PerformWebCallWithOfflineHandling(Services.Dta_ContactService, "SalesServiceManager.UpdateContactsAddress() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.UpdateContactsAddress(_contactWebService, contactIds, address);
                    return true;
                },
                reason =>
                {
                    AddOfflineDataEntry(new UpdateContactsAddressOfflineDataEntry(contactIds, address), reason);
                    return true;
                });
        }

        /// <summary>
        /// A missing deletion date becomes DateTime.MaxValue.Date, the last representable day. That
        /// same value goes to both the service call and the queued entry.
        /// </summary>
        public Guid CreateAnonymizedContact(Date? deletionDate)
        {
            var deletion = deletionDate.HasValue ? deletionDate.Value.DateTime : DateTime.MaxValue.Date;
            return PerformWebCallWithOfflineHandling(Services.Dta_ContactService, "SalesServiceManager.CreateAnonymizedContact() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.CreateAnonymizedContact(_contactWebService, deletion).Value,
                reason =>
                {
                    // Offline, the caller receives a local Guid registered in the id mappings.
                    // Nothing is cached, because no Contact object exists here.
                    var contactId = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(contactId));
                    AddOfflineDataEntry(new CreateAnonymizedContactOfflineDataEntry(contactId, deletion), reason);
                    return contactId;
                });
        }

        public void SaveContactImage(Contact contact, Photo contactImage)
        {
            if (contact == null) { throw new ArgumentNullException("contact"); }
            // contactImage is not checked for null. Whatever is passed is stored in the image
            // cache on both paths.
            PerformWebCallWithOfflineHandling(Services.Dta_ContactService, "SalesServiceManager.SaveContactImage() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.SaveContactImage(_contactWebService, contact.Id, contactImage);
                    UpdateContactImageDictionary(contact.Id, contact.Id, contactImage);
                    return true;
                },
                reason =>
                {
                    UpdateContactImageDictionary(contact.Id, contact.Id, contactImage);
                    AddOfflineDataEntry(new SaveContactImageOfflineDataEntry(contact.Id, contactImage), reason);
                    return true;
                });
            // Runs only after PerformWebCallWithOfflineHandling returns, whichever path it took,
            // so the flag is set for queued saves too.
            contact.ImageExists = true;
        }

        /// <summary>
        /// Deletes the contact at the back office and drops it and its image from the contact cache.
        /// </summary>
        public void DeleteContact(Contact contact)
        {
            if (contact == null) { throw new ArgumentNullException("contact"); }
            // There is no offline fallback. The cache is cleared only after the service delete
            // returns inside the delegate.
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeleteContact() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.DeleteContact(_contactWebService, contact.Id);
                    RemoveContactFromCache(contact.Id);
                    return true;
                });
        }

        public void DeleteContacts(List<Contact> contacts)
        {
            if (contacts == null) { throw new ArgumentNullException("contacts"); }
            // The ids are taken before the single batch call. After it returns, each id is dropped
            // from both the contact and image caches.
            var contactIds = contacts.Select(c => c.Id).ToList();
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeleteContacts() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.DeleteContacts(_contactWebService, contactIds);
                    contactIds.ForEach(RemoveContactFromCache);
                    return true;
                });
        }

        public void DeleteContactImage(Contact contact)
        {
            if (contact == null) { throw new ArgumentNullException("contact"); }
            // Only the image entry is removed, under the same lock on _contactImageDictionary used
            // for every removal here. The cached contact itself stays, and ImageExists is cleared
            // on the caller's object only.
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeleteContactImage() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.DeleteContactImage(_contactWebService, contact.Id);
                    lock (_contactImageDictionary)
                    {
                        _contactImageDictionary.Remove(contact.Id);
                    }
                    contact.ImageExists = false;
                    return true;
                });
        }

        /// <summary>
        /// Used by DeleteContact and, as a method group in ForEach, by DeleteContacts. The contact
        /// entry goes through RemoveContactFromDictionary, while the image entry is removed under a
        /// lock on the image dictionary itself.
        /// </summary>
        private void RemoveContactFromCache(Guid contactId)
        {
            RemoveContactFromDictionary(contactId);
            lock (_contactImageDictionary)
            {
                _contactImageDictionary.Remove(contactId);
            }
        }

        /// <summary>
        /// From here to GetContactsExpirationDates the reads go straight to the service. They
        /// neither consult nor fill the contact or image caches.
        /// </summary>
        public Address GetContactAddress(Guid contactAddressId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactAddress() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactAddress(_contactWebService, contactAddressId));
        }

        /// <summary>
        /// The compressed form bypasses the contact cache: it never returns a buffered full contact
        /// and never stores its own result.
        /// </summary>
        public Contact GetContactCompressed(Guid contactId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactCompressed() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactCompressed(_contactWebService, contactId));
        }

        public List<ContactPhoto> GetContactImages(List<Guid> contactIds)
        {
            if (contactIds == null) { throw new ArgumentNullException("contactIds"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactImages() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactImages(_contactWebService, contactIds));
        }

        public GetContactsResultData GetContacts(ContactSearchCriteria contactSearchCriteria)
        {
            if (contactSearchCriteria == null) { throw new ArgumentNullException("contactSearchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContacts() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContacts(_contactWebService, contactSearchCriteria));
        }

        public GetContactsResultData GetContactsCompressed(ContactSearchCriteria contactSearchCriteria)
        {
            if (contactSearchCriteria == null) { throw new ArgumentNullException("contactSearchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactsCompressed() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactsCompressed(_contactWebService, contactSearchCriteria));
        }

        public List<ContactExpirationDates> GetContactsExpirationDates(List<Guid> contactIds)
        {
            if (contactIds == null) { throw new ArgumentNullException("contactIds"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactsExpirationDates() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactsExpirationDates(_contactWebService, contactIds));
        }

        #endregion

        #region Contact types and groups

        /// <summary>
        /// Contact type and group type lookups are online only and uncached. Each call reaches the
        /// service.
        /// </summary>
        public List<ContactTypeData> GetContactTypes(ContactTypeSearchCriteria searchCriteria)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactTypes() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactTypes(_contactWebService, searchCriteria));
        }

        public ContactTypeData GetContactType(Guid contactTypeId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactType() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactType(_contactWebService, contactTypeId));
        }

        /// <summary>
        /// The active contact type of the kind (private customer or company); null when there is none.
        /// </summary>
        public ContactTypeData GetContactTypeDataForType(ContactType contactType)
        {
            // Builds criteria for active types of the given kind and keeps the first one in the
            // order the service lists them. Going through GetContactTypes means any failure is
            // reported under that method's message.
            return GetContactTypes(new ContactTypeSearchCriteria { Type = contactType, Active = true }).FirstOrDefault();
        }

        public List<ContactGroupTypeData> GetContactGroupTypes(ContactGroupTypeSearchCriteria searchCriteria)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactGroupTypes() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactGroupTypes(_contactWebService, searchCriteria));
        }

        public ContactGroupTypeData GetContactGroupType(Guid contactGroupTypeId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactGroupType() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactGroupType(_contactWebService, contactGroupTypeId));
        }

        public ContactGroup GetContactGroup(Guid contactGroupId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactGroup() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactGroup(_contactWebService, contactGroupId));
        }

        public List<ContactGroup> GetContactGroups(ContactGroupSearchCriteria searchCriteria)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactGroups() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContactService.GetContactGroups(_contactWebService, searchCriteria));
        }

        /// <summary>
        /// Saves the group with its members; a new group gets the id the back office gives it.
        /// </summary>
        public Guid SaveContactGroup(ContactGroup contactGroup)
        {
            if (contactGroup == null) { throw new ArgumentNullException("contactGroup"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.SaveContactGroup() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // The id from the service is written back onto the passed group, so a new
                    // group's object carries the back office id afterwards.
                    var contactGroupId = ContactService.SaveContactGroup(_contactWebService, contactGroup);
                    contactGroup.Id = contactGroupId;
                    return contactGroupId;
                });
        }

        public void DeleteContactGroup(Guid contactGroupId)
        {
            // Deleting a group drops no cached contacts, unlike the member changes below.
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeleteContactGroup() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContactService.DeleteContactGroup(_contactWebService, contactGroupId);
                    return true;
                });
        }

        /// <summary>
        /// Adds the contact to the group; true when it is new in the group. A cached copy of the contact is read again at its next use.
        /// </summary>
        public bool AddContactToGroup(Contact contact, Guid groupId)
        {
            if (contact == null) { throw new ArgumentNullException("contact"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.AddContactToGroup() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    var added = ContactService.AddGroupMember(_contactWebService, groupId, contact.Id);
                    // The cached contact is dropped rather than updated. This runs whatever the
                    // service returned for added, including when the contact was already a member.
                    RemoveContactFromDictionary(contact.Id);
                    return added;
                });
        }

        /// <summary>
        /// Removes the contact from the group; false when it was no member.
        /// </summary>
        public bool RemoveContactFromGroup(Contact contact, Guid contactGroupId)
        {
            if (contact == null) { throw new ArgumentNullException("contact"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.RemoveContactFromGroup() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    var removed = ContactService.RemoveGroupMember(_contactWebService, contactGroupId, contact.Id);
                    // As in AddContactToGroup, the cache entry is dropped whether or not the
                    // contact was a member.
                    RemoveContactFromDictionary(contact.Id);
                    return removed;
                });
        }

        #endregion

        #region Indicators

        public GetIndicatorTypesResultData GetIndicatorTypes(IndicatorTypeSearchCriteria searchCriteria, PagingRequestData pagingRequest)
        {
            // Indicator types are read in _defaultLanguage, while triggers and indicators are read
            // without a language. The criteria and paging are passed on unchecked.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetIndicatorTypes() failed", UpdateCorrelationIdForServiceAuthentication,
                () => IndicatorService.GetIndicatorTypes(_indicatorWebService, searchCriteria, pagingRequest, _defaultLanguage));
        }

        public GetIndicatorTriggersResultData GetIndicatorTriggers(IndicatorTriggerSearchCriteria searchCriteria, PagingRequestData pagingRequest)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetIndicatorTriggers() failed", UpdateCorrelationIdForServiceAuthentication,
                () => IndicatorService.GetIndicatorTriggers(_indicatorWebService, searchCriteria, pagingRequest));
        }

        public GetIndicatorsResultData GetIndicators(IndicatorSearchCriteria searchCriteria, PagingRequestData pagingRequest)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetIndicators() failed", UpdateCorrelationIdForServiceAuthentication,
                () => IndicatorService.GetIndicators(_indicatorWebService, searchCriteria, pagingRequest));
        }

        public void BookIndicators(List<Indicator> indicators)
        {
            if (indicators == null) { throw new ArgumentNullException("indicators"); }
            // The service key here is Services.Dta_SalesService. The id list SaveIndicators
            // returns online is discarded, and the fallback's empty list only matches that result
            // type.
            PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.BookIndicators() failed", UpdateCorrelationIdForServiceAuthentication,
                () => IndicatorService.SaveIndicators(_indicatorWebService, indicators),
                reason =>
                {
                    AddOfflineDataEntry(new BookIndicatorsOfflineDataEntry(indicators), reason);
                    return new List<Guid>();
                });
        }

        public void UpdateIndicatorCounts(List<IndicatorCountItem> countItems)
        {
            if (countItems == null) { throw new ArgumentNullException("countItems"); }
            // The count items are sent or queued as given, and no local state changes on either
            // path.
            PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.UpdateIndicatorCounts() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    IndicatorService.UpdateIndicatorCounts(_indicatorWebService, countItems);
                    return true;
                },
                reason =>
                {
                    AddOfflineDataEntry(new UpdateIndicatorCountsOfflineDataEntry(countItems), reason);
                    return true;
                });
        }

        #endregion

        #region Permissions

        public Guid CommitTicketProduction(PermissionData permission)
        {
            if (permission == null) { throw new ArgumentNullException("permission"); }
            // Online, the ticket id is Item1 of the tuple CommitTicketProduction returns for the
            // permission's serial number. The fallback registers a fresh Guid in the id mappings
            // and queues it with the whole permission.
            return PerformWebCallWithOfflineHandling(Services.Dta_PermissionService, "SalesServiceManager.CommitTicketProduction() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.CommitTicketProduction(_permissionWebService, permission.SerialNumber).Item1,
                reason =>
                {
                    var ticketId = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(ticketId));
                    AddOfflineDataEntry(new CommitTicketProductionOfflineDataEntry(permission, ticketId), reason);
                    return ticketId;
                });
        }

        public PermissionData GetPermissionInfo(string permissionSerialNumber, Guid contractorId, int? timeOut)
        {
            // timeOut is passed through unchanged, and the permission text is requested in
            // _defaultLanguage.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPermissionInfo() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.GetPermissionInfo(_permissionWebService, permissionSerialNumber, contractorId, timeOut, _defaultLanguage));
        }

        public List<HistoryEntry> GetPermissionHistory(string permissionSerialNumber, Guid contractorId, int? timeOut, DateTime? fromTimestamp = null, DateTime? toTimestamp = null)
        {
            // The optional range bounds go to the service unchanged, null included.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPermissionHistory() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.GetPermissionHistory(_permissionWebService, permissionSerialNumber, contractorId, timeOut, _defaultLanguage, fromTimestamp, toTimestamp));
        }

        /// <summary>
        /// The permission with its history (when asked for) added from the permission history.
        /// </summary>
        public PermissionData GetPermission(string permissionSerialNumber, Guid contractorId, int? timeOut, bool includeHistory = true, DateTime? fromTimestamp = null, DateTime? toTimestamp = null)
        {
            // This makes up to two service calls: the info first, then the history only when it is
            // needed.
            var permission = GetPermissionInfo(permissionSerialNumber, contractorId, timeOut);
            // History is fetched only when a permission was found, history was asked for, and the
            // permission already has a non-null History list. A null History stays null and no
            // history call is made.
            if (permission != null && includeHistory && permission.History != null)
            {
                foreach (var entry in GetPermissionHistory(permissionSerialNumber, contractorId, timeOut, fromTimestamp, toTimestamp))
                {
                    // Entries are appended after those the info call already returned. For
                    // example, 2 entries from the info plus 3 from the history give 5.
                    permission.History.Add(entry);
                }
            }
            return permission;
        }

        public PermissionData GetPermission(GetPermissionSearchCriteria criteria)
        {
            if (criteria == null) { throw new ArgumentNullException("criteria"); }
            // A null ContractorId becomes Guid.Empty, and the other criteria fields map one to one
            // onto the parameters.
            return GetPermission(criteria.PermissionSerialNumber, criteria.ContractorId ?? Guid.Empty, criteria.Timeout, criteria.IncludeHistory, criteria.FromTimestamp, criteria.ToTimestamp);
        }

        #endregion
    }
}
