/*
 * Static helpers for the contact screens. They hold fixed search-size limits and walk an
 * exception's InnerException chain, either to find the first contact ValidationException or to
 * join every message into one text. They turn such a validation exception's message into a
 * localized resource text. They also turn a list of e-ticket definition field types into a list of
 * contact field types with no duplicates, in first-seen order. The public methods do not depend on
 * each other, and no code in this class writes the three private fields after they are
 * initialized.
 */
#region Uses

using System.Collections.Generic;
using System.Text;
using System;
using System.Diagnostics.CodeAnalysis;

using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common;

using TorvoZo.ApplicationBase.Properties;

#endregion

namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>
    /// Class with static helper methods for the Contact GUIs.
    /// </summary>
    public static class ContactGuiHelper
    {
        #region Constants

        /// <summary>
        /// Initial block size for the contact search:
        /// </summary>
        /// <remarks>
        /// No of Contacts fetched at the first search.
        /// </remarks>
        internal static int ContactSearchCriteriaInitialBlockSize { get { return _contactSearchCriteriaInitialBlockSize; } }
        /// <summary>
        /// The first search block is 50 contacts. It is below the warning threshold of 100, which
        /// is below the hard cap of 500.
        /// </summary>
        private static int _contactSearchCriteriaInitialBlockSize = 50; 

        /// <summary>
        /// The maximum number of contacts fetched at one search.
        /// </summary>
        internal static int MaxNumberOfContacts { get { return _maxNumberOfContacts; } }
        /// <summary>
        /// Hard upper bound on one search result, five times the warning threshold below.
        /// </summary>
        private static int _maxNumberOfContacts = 500;

        /// <summary>
        /// If there are more contacts than this value, the user will be asked for more search criteria.
        /// </summary>
        internal static int NumberOfContactsForWarning { get { return _numberOfContactsForWarning; } }
        /// <summary>
        /// Sits between the initial block size (50) and the maximum (500). For example, 120
        /// contacts found is over this value but still under the cap.
        /// </summary>
        private static int _numberOfContactsForWarning = 100;

        #endregion

        #region Public methods

        /// <summary>
        /// Extracts the contact's ValidationException if an has been thrown during an action on the contact's table.
        /// </summary>
        /// <param name="exc">The exception that could contain the contact's ValidationException.</param>
        /// <returns>The contact's ValidationException or null.</returns>
        public static TorvoZo.Oss.Contacts.ValidationException ExtractContactValidationException(Exception exc)
        {
            // Stays null when exc itself is null or when no exception in the chain has the contact
            // ValidationException type, so callers get null instead of an exception.
            TorvoZo.Oss.Contacts.ValidationException validationExc = null;
            while (exc != null)
            {
                // The 'as' cast yields null for any other exception type, so the loop moves
                // inward. The outermost match wins. For example, a wrapper exception whose
                // InnerException is a ValidationException returns that inner one.
                validationExc = exc as TorvoZo.Oss.Contacts.ValidationException;
                if (validationExc != null)
                {
                    break;
                }
                // Only the single InnerException link is followed at each level, so the loop ends
                // at the innermost exception.
                exc = exc.InnerException;
            }
            return validationExc;
        }

        /// <summary>
        /// Creates a standard error message text from the message of an exception and all the accumulated inner exceptions.
        /// </summary>
        /// <param name="exc">The exception.</param>
        /// <returns>The error message as string.</returns>
        public static string CreateStandardErrorMessage(Exception exc)
        {
            // exc must not be null, because exc.Message is read before any check and a null
            // argument throws a NullReferenceException.
            StringBuilder sbError = new StringBuilder();
            sbError.Append(exc.Message);
            // Appends one line per inner exception, outermost first. For example, an outer "Save
            // failed" wrapping "Timeout" gives "Save failed", a newline, then "Timeout".
            while (exc.InnerException != null)
            {
                sbError.Append(Environment.NewLine);
                sbError.Append(exc.InnerException.Message);
                // Only the local parameter is moved down the chain, and the caller's reference is
                // not affected.
                exc = exc.InnerException;
            }
            return sbError.ToString();
        }

        /// <summary>
        /// Translates the contact exception's message to a readable message.
        /// </summary>
        /// <param name="exc">The contact exception.</param>
        /// <returns>A converted error message that can be displayed to the user.</returns>
        public static string CreateValidationErrorMessage(TorvoZo.Oss.Contacts.ValidationException exc)
        {
            // The generic invalid-contact text is the fallback when the exception message matches
            // none of the keys below. exc must not be null.
            string errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidContact;
            // The exception message is treated as a field key and compared with ignoreCase set to
            // true, so "b2bname" matches as well. The first matching branch decides the text.
            if (String.Compare(exc.Message, "B2BName", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidB2BName;
            }
            else if (String.Compare(exc.Message, "B2CFirstName", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidB2CFirstName;
            }
            else if (String.Compare(exc.Message, "B2CLastName", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidB2CLastName;
            }
            else if (String.Compare(exc.Message, "B2CBirthdate", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidB2CBirthdate;
            }
            else if (String.Compare(exc.Message, "B2CEmail", true) == 0 || String.Compare(exc.Message, "B2BEmail", true) == 0)
            {
                // B2C and B2B email errors both map to the same B2C email resource text.
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidB2CEmail;
            }
            else if (String.Compare(exc.Message, "B2CPhone", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidB2CPhone;
            }
            else if (String.Compare(exc.Message, "B2CSalutation", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidB2CSalutation;
            }
            else if (String.Compare(exc.Message, "B2BWebSite", true) == 0)
            {
                // The B2B website key maps to the invalid website URI text.
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidWebsiteUri;
            }
            else if (String.Compare(exc.Message, "AddressFirstLine", true) == 0)
            {
                // The address keys that follow map to their own resource texts. Any key not
                // listed, including a second address line, keeps the generic text.
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidAddressLine;
            }
            else if (String.Compare(exc.Message, "AddressZipCode", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidAddressZipCode;
            }
            else if (String.Compare(exc.Message, "AddressCity", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidAddressCity;
            }
            else if (String.Compare(exc.Message, "AddressRegion", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidAddressRegion;
            }
            else if (String.Compare(exc.Message, "B2CPhoto", true) == 0)
            {
                errorMessage = TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidB2CPhoto;
            }

            // The returned value is always a resource string and never the raw exception message.
            return errorMessage;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds the contact field type to the list if it is not contained yet.
        /// </summary>
        private static void AddContactField( ContactFieldType contactField,  List<ContactFieldType> contactFields )
        {
            // List.Contains scans the list linearly, which keeps the list free of duplicates and
            // preserves the order in which fields were first added.
            if ( ! contactFields.Contains( contactField ) ) 
            {
                contactFields.Add( contactField );
            }
        }

        /// <summary>
        /// Does the mapping from the e-ticket definition field types to the contact field types.
        /// </summary>
        /// <param name="eTicketDefinitions">The e-ticket definition field types.</param>
        /// <param name="isMobileFlowTicket">True for a mobile e-ticket.</param>
        /// <returns>The contact field types needed for the e-ticket.</returns>
        public static List<ContactFieldType> GetContactFieldsFromETicketDefinitions(List<ETicketDefinitionFieldType> eTicketDefinitions, bool isMobileFlowTicket)
        {
            // A new list is built on every call, so callers can change the result without touching
            // any shared state.
            List<ContactFieldType> contactFields = new List<ContactFieldType>();

            // A null definition list returns an empty list, without even the city field.
            // Otherwise, a non-mobile ticket gets B2CAddressCity added first, so it leads the
            // result whatever the definitions contain.
            if (null != eTicketDefinitions)
            {
                // In case of mobile e-ticket no contact fields are stored. 
                if (!isMobileFlowTicket)
                    AddContactField(ContactFieldType.B2CAddressCity, contactFields);

                foreach (ETicketDefinitionFieldType eTicketDefinition in eTicketDefinitions)
                {
                    // Definition values with no case here add nothing and are skipped silently.
                    switch (eTicketDefinition)
                    {
                        // Each definition field maps to the B2C contact field of the same meaning.
                        // B2CPhone1 maps to the single B2CPhone field.
                        case ETicketDefinitionFieldType.AddressCountry: AddContactField(ContactFieldType.B2CAddressCountry, contactFields); break;
                        case ETicketDefinitionFieldType.AddressFirstLine: AddContactField(ContactFieldType.B2CAddressFirstLine, contactFields); break;
                        case ETicketDefinitionFieldType.AddressSecondLine: AddContactField(ContactFieldType.B2CAddressSecondLine, contactFields); break;
                        case ETicketDefinitionFieldType.AddressZip: AddContactField(ContactFieldType.B2CAddressZipCode, contactFields); break;
                        case ETicketDefinitionFieldType.B2CBirthdate: AddContactField(ContactFieldType.B2CBirthdate, contactFields); break;
                        case ETicketDefinitionFieldType.B2CEmail: AddContactField(ContactFieldType.B2CEmail, contactFields); break;
                        case ETicketDefinitionFieldType.B2CPhone1: AddContactField(ContactFieldType.B2CPhone, contactFields); break;
                        case ETicketDefinitionFieldType.B2CSalutation: AddContactField(ContactFieldType.B2CSalutation, contactFields); break;

                        // The "_2" variants map to the same contact fields as the unsuffixed ones,
                        // so AddContactField drops repeats. For example, a non-mobile list
                        // [B2CEmail, B2CEmail_2, AddressZip_3] gives [B2CAddressCity, B2CEmail,
                        // B2CAddressZipCode].
                        case ETicketDefinitionFieldType.AddressCountry_2: AddContactField(ContactFieldType.B2CAddressCountry, contactFields); break;
                        case ETicketDefinitionFieldType.AddressFirstLine_2: AddContactField(ContactFieldType.B2CAddressFirstLine, contactFields); break;
                        case ETicketDefinitionFieldType.AddressSecondLine_2: AddContactField(ContactFieldType.B2CAddressSecondLine, contactFields); break;
                        case ETicketDefinitionFieldType.AddressZip_2: AddContactField(ContactFieldType.B2CAddressZipCode, contactFields); break;
                        case ETicketDefinitionFieldType.B2CBirthdate_2: AddContactField(ContactFieldType.B2CBirthdate, contactFields); break;
                        case ETicketDefinitionFieldType.B2CEmail_2: AddContactField(ContactFieldType.B2CEmail, contactFields); break;
                        case ETicketDefinitionFieldType.B2CPhone1_2: AddContactField(ContactFieldType.B2CPhone, contactFields); break;
                        case ETicketDefinitionFieldType.B2CSalutation_2: AddContactField(ContactFieldType.B2CSalutation, contactFields); break;

                        // The "_3" variants also collapse onto the same contact fields as the
                        // first set.
                        case ETicketDefinitionFieldType.AddressCountry_3: AddContactField(ContactFieldType.B2CAddressCountry, contactFields); break;
                        case ETicketDefinitionFieldType.AddressFirstLine_3: AddContactField(ContactFieldType.B2CAddressFirstLine, contactFields); break;
                        case ETicketDefinitionFieldType.AddressSecondLine_3: AddContactField(ContactFieldType.B2CAddressSecondLine, contactFields); break;
                        case ETicketDefinitionFieldType.AddressZip_3: AddContactField(ContactFieldType.B2CAddressZipCode, contactFields); break;
                        case ETicketDefinitionFieldType.B2CBirthdate_3: AddContactField(ContactFieldType.B2CBirthdate, contactFields); break;
                        case ETicketDefinitionFieldType.B2CEmail_3: AddContactField(ContactFieldType.B2CEmail, contactFields); break;
                        case ETicketDefinitionFieldType.B2CPhone1_3: AddContactField(ContactFieldType.B2CPhone, contactFields); break;
                        case ETicketDefinitionFieldType.B2CSalutation_3: AddContactField(ContactFieldType.B2CSalutation, contactFields); break;
                    }
                }
            }

            // The result holds each contact field at most once, in first-seen order. For a mobile
            // ticket with no matching definitions it is empty.
            return contactFields;
        }
        #endregion

    }
}
