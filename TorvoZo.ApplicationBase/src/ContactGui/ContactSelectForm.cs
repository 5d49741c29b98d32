using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>
    /// Selects the contact of a ticket in production. With age limits of the consumer category, a
    /// contact whose birth date does not fit them on the validity's first day is refused.
    /// </summary>
    public class ContactSelectForm : ContactManagementBaseForm
    {
        private readonly IAgeLimits _ageLimits;
        private readonly DateTime _validFrom;

        public ContactSelectForm(ContactFormHeader contactFormHeader, SalesServiceManager manager, ClientSettings clientSettings,
            PhotoRequiredType photoRequired, List<ETicketDefinitionFieldType> eTicketDefinitions, bool isMobileFlowTicket,
            bool showRecentlyRetrievedContacts, IAgeLimits ageLimits, Product product, Category consumerCategory, DateTime validFrom,
            ContactTypeData b2CContactTypeData, List<ContactTypeData> b2CContactTypesData)
            : base(contactFormHeader, manager, clientSettings, photoRequired, eTicketDefinitions, isMobileFlowTicket, showRecentlyRetrievedContacts,
                   product, consumerCategory, true, b2CContactTypeData, b2CContactTypesData)
        {
            _ageLimits = ageLimits;
            _validFrom = validFrom;
        }

        public Contact SelectedContact
        {
            get { return b2CContactListBindingSource.Current as Contact; }
        }

        /// <summary>
        /// The age check of the closing form for a contact chosen without it: false, after a
        /// warning, when the birth date does not fit the age limits on the validity's first day.
        /// </summary>
        public static bool ProcessAgeCheck(Contact contact, string captionText, DateTime validFrom, IAgeLimits ageLimits)
        {
            if (ageLimits == null || contact == null || contact.BirthDate == null)
            {
                return true;
            }
            AgeLimitsMatchResult match = ageLimits.Matches(contact.Gender ?? GenderType.None, contact.BirthDate.Value, new Date(validFrom));
            if (!match.Matches)
            {
                StandardMessageBox.Show(Resources.ContactSelectForm_AgeLimitsMismatch, captionText, MessageBoxButtons.OK, MessageBoxIcon.Warning, "");
            }
            return match.Matches;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Contact contact = SelectedContact;
            if (DialogResult == DialogResult.OK && _ageLimits != null && contact != null && contact.BirthDate != null)
            {
                AgeLimitsMatchResult match = _ageLimits.Matches(contact.Gender ?? GenderType.None, contact.BirthDate.Value, new Date(_validFrom));
                if (!match.Matches)
                {
                    StandardMessageBox.Show(this, Resources.ContactSelectForm_AgeLimitsMismatch, ContactFormHeaderX.FormCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, "");
                    e.Cancel = true;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
