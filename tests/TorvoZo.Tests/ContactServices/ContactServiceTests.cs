/*
 * Calls the contact web service through its generated client against the back-office host of the
 * BackOffice fixture and checks how ContactService converts the answers: a known contact with its
 * address and photo, creating a contact with a new address, and the typed fault for an unknown id.
 * Every test gets its own client from the constructor and drops it in Dispose.
 */
using System;
using System.ServiceModel;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.ContactServices;
using TorvoZo.Oss.ContactServices.Proxy;
using Xunit;
using Address = TorvoZo.Oss.Common.Address;
using Contact = TorvoZo.Oss.Contacts.Contact;

namespace TorvoZo.Tests.ContactServices
{
    /// <summary>
    /// Tests in this collection share one back-office fixture and xUnit runs them one after
    /// another, so data one test creates is visible to the others.
    /// </summary>
    [Collection("BackOffice")]
    public class ContactServiceTests : IDisposable
    {
        private static readonly Guid AnnaBerger = new Guid("8d1e2f3a-4b5c-4d6e-9f70-8a9b0c1d2e3f");
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoContactServiceInterfaceClient _client;

        public ContactServiceTests(BackOffice.BackOfficeFixture backOffice)
        {
            _backOffice = backOffice.Host;
            _client = new TorvozoContactServiceInterfaceClient(
                TorvozoContactServiceInterfaceClient.EndpointConfiguration.Torvozo_ContactServicePort,
                _backOffice.UriOf("webservice/sc/v16/services/DTAContactServiceInterfacePort").AbsoluteUri);
            _client.AuthenticationHeader = new AuthenticationHeader { ClientName = "RESORT", UserName = "cashier", Password = "secret" };
        }

        public void Dispose()
        {
            // Abort ends the channel at once without the close handshake, and unlike Close it does
            // not throw when the channel is faulted.
            _client.Abort();
        }

        [Fact]
        public void GetContact_ConvertsTheContactWithItsAddress()
        {
            Contact contact = ContactService.GetContact(_client, AnnaBerger);

            Assert.Equal(AnnaBerger, contact.Id);
            Assert.Equal("Berger", contact.LastName);
            Assert.Equal(GenderType.Female, contact.Gender);
            Assert.Equal(new Date(1990, 5, 17), contact.BirthDate);
            Assert.Equal(CountryCode.AT, contact.Nationality);
            Assert.Equal("Ski club", Assert.Single(contact.AssignedGroups).Name);
            Assert.Equal(20m, contact.CustomerInfo.Deposit);
            Address address = Assert.Single(contact.Addresses);
            Assert.Equal("Innsbruck", address.City);
            Assert.Equal(CountryCode.AT, address.CountryCode);
        }

        [Fact]
        public void CreateContact_WritesTheNewIdsBackAndTheContactCanBeRead()
        {
            var address = new Address(Guid.Empty, "Salzburg", "5020", "Getreidegasse 9");
            // The address starts with an empty id and is created on its own first; the asserts
            // below show ids are written back into the objects passed in, and the contact is then
            // read back from the server by its id.
            ContactService.CreateContactAddress(_client, address);
            var contact = new Contact(new Guid("c0a1b2c3-d4e5-4f60-8712-3456789abcde")) { FirstName = "Max", LastName = "Huber" };
            contact.Addresses.Add(address);

            ContactService.CreateContact(_client, contact);

            Assert.NotEqual(Guid.Empty, address.Id);
            Assert.NotEqual(Guid.Empty, contact.Id);
            Contact read = ContactService.GetContact(_client, contact.Id);
            Assert.Equal("Huber", read.LastName);
            Assert.Equal("Salzburg", Assert.Single(read.Addresses).City);
        }

        [Fact]
        public void GetContactImage_ConvertsThePhoto()
        {
            Photo photo = ContactService.GetContactImage(_client, AnnaBerger);

            Assert.Equal(PhotoType.Jpeg, photo.ImageType);
            Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }, photo.GetData());
        }

        [Fact]
        public void GetContact_UnknownId_FaultCarriesTheInvalidIdException()
        {
            var fault = Assert.Throws<FaultException<InvalidIdException>>(() => ContactService.GetContact(_client, Guid.NewGuid()));

            // errorNumber is text in the fault detail, so it is compared as a string.
            Assert.Equal("3", fault.Detail.errorNumber);
        }
    }
}
