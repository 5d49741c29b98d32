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
        public delegate void WebserviceRequest(string methodName);

        public static event WebserviceRequest OnWebServiceRequest;

        public delegate void WebserviceResponse(string methodName);

        public static event WebserviceResponse OnWebServiceResponse;

        /// <summary>
        /// Ids go over the wire as strings; an empty id (an entity not yet saved) is left out.
        /// </summary>
        public static string ConvertGuid(Guid id)
        {
            return id == Guid.Empty ? null : id.ToString();
        }

        #region Service Proxy Methods

        /// <summary>
        /// Gets a contact with its addresses.
        /// </summary>
        public static Contacts.Contact GetContact(TorvozoContactServiceInterfaceClient contactService, Guid contactId)
        {
            if (contactService == null)
                throw new ArgumentNullException("contactService");
            if (contactId == Guid.Empty)
                throw new ArgumentOutOfRangeException("contactId");

            Contacts.Contact contact = null;
            Call("GetContact", delegate
            {
                GetContactResponse response = contactService.GetContact(contactService.AuthenticationHeader, new GetContactRequest { ContactId = contactId.ToString() });
                if (response != null && response.Contact != null)
                {
                    contact = response.Contact.Convert();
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
            if (contactId == Guid.Empty)
                throw new ArgumentOutOfRangeException("contactId");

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
                CreateAnonymizedContactResponse response = contactService.CreateAnonymizedContact(contactService.AuthenticationHeader, new CreateAnonymizedContactRequest { DeletionDate = deletionDate.Date });
                if (response != null && !String.IsNullOrEmpty(response.ContactId))
                    contactId = new Guid(response.ContactId);
            });
            return contactId;
        }

        #endregion

        /// <summary>
        /// Every call is announced before and after, also when it fails.
        /// </summary>
        private static void Call(string methodName, Action call)
        {
            if (OnWebServiceRequest != null)
                OnWebServiceRequest(methodName);
            try
            {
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
