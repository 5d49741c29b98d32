using System.Collections.Generic;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>
    /// The cash desk's contact management: find, create, edit and delete B2C contacts, outside a
    /// production (no photo or e-ticket fields required).
    /// </summary>
    public class ContactManagementForm : ContactManagementBaseForm
    {
        public ContactManagementForm(ContactFormHeader contactFormHeader, SalesServiceManager manager, ClientSettings clientSettings,
            bool showRecentlyRetrievedContacts, Product product, Category consumerCategory,
            ContactTypeData b2CContactTypeData, List<ContactTypeData> b2CContactTypesData)
            : base(contactFormHeader, manager, clientSettings, PhotoRequiredType.No, null, false, showRecentlyRetrievedContacts,
                   product, consumerCategory, false, b2CContactTypeData, b2CContactTypesData)
        {
        }
    }
}
