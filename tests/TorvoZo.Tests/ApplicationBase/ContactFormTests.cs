using System;
using System.Collections.Generic;
using System.Reflection;
using TorvoZo.ApplicationBase;
using TorvoZo.ApplicationBase.ContactGui;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using Xunit;

namespace TorvoZo.Tests.ApplicationBase
{
    public class ContactFormTests
    {
        private static string ValidationError(B2CContactForm form)
        {
            MethodInfo update = typeof(B2CContactForm).GetMethod("UpdateContact", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                update.Invoke(form, new object[] { form.Contact });
                return null;
            }
            catch (TargetInvocationException exc)
            {
                return Assert.IsType<ValidationException>(exc.InnerException).Message;
            }
        }

        [Fact]
        public void ContactFormRequiresTheFieldsTheSaleAndTheETicketAskFor()
        {
            var contact = new Contact(Guid.NewGuid()) { FirstName = "Anna", LastName = "Berger" };
            // The sales channel asks for the e-mail, the e-ticket for the postcode of the ticket's contact.
            using (var form = new B2CContactForm(new ContactFormHeader("Contact"), null, new ClientSettings(), contact, null,
                PhotoRequiredType.No, new List<ETicketDefinitionFieldType> { ETicketDefinitionFieldType.TicketItemContactZipCode },
                false, new List<ContactFieldType> { ContactFieldType.Email }, null, null, true))
            {
                Assert.Equal("B2CEmail", ValidationError(form));

                form.Contact.Email = "anna.berger@";
                Assert.Equal("B2CEmail", ValidationError(form));

                // A non-mobile e-ticket always needs the city.
                form.Contact.Email = "anna.berger@example.com";
                Assert.Equal("AddressCity", ValidationError(form));

                form.Address.City = "Innsbruck";
                Assert.Equal("AddressZipCode", ValidationError(form));

                form.Address.ZipCode = "6020";
                Assert.Null(ValidationError(form));
            }
        }
    }
}
