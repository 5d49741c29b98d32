/*
 * Three back-office round trips through SalesServiceManager. A private customer is created, found
 * by a prefix search on the last name, updated and soft-deleted. A season contract is made under
 * the client's one active contract definition and found again by its contact. A contact's group
 * membership is added and removed twice. Each test creates its own contact, and searches are
 * narrowed by contact type or contact id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Tests.BackOffice;
using Xunit;
using Contract = TorvoZo.Oss.Contracts.Contract;

namespace TorvoZo.Tests.SalesServicesJobs
{
    [Collection("BackOffice")]
    public class ContactTests
    {
        private const string SeasonContractDefinition = "0f1e2d3c-4b5a-4697-8879-6a5b4c3d2e1f";
        /// <summary>
        /// Contact group id that must exist in the back office; membership is checked through both
        /// the group and the contact.
        /// </summary>
        private static readonly Guid SkiClub = new Guid("3b4c5d6e-7f80-4b9c-8d1e-2f3a4b5c6d7e");

        private readonly BackOfficeFixture _backOffice;

        public ContactTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        /// <summary>The contact management form: a new private customer saved, found by its last name as the form
        /// searches ("Hofst*", the private contact types), changed, deleted.</summary>
        [Fact]
        public void ContactForm_SaveSearchAndDelete_ThroughTheBackOffice()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                SalesServiceManager manager = ssm.Manager;
                ContactTypeData privateCustomer = manager.GetContactTypeDataForType(ContactType.B2C);
                var contact = new Contact(privateCustomer.Id) { FirstName = "Lena", LastName = "Hofstetter", Email = "lena.hofstetter@example.org", Type = ContactType.B2C };
                manager.CreateContact(contact);
                // CreateContact sets the Id on the object passed in; the later search and update
                // go by that Id.
                Assert.NotEqual(Guid.Empty, contact.Id);

                // A page size of 100, and a trailing asterisk that turns the last name into a
                // prefix match. The Single and total-count checks below hold only while no other
                // private contact's last name starts with that prefix.
                var criteria = new ContactSearchCriteria(new ContactPagingRequestData(100)) { LastName = "Hofst*" };
                criteria.ContactTypeIds.Add(privateCustomer.Id);
                GetContactsResultData found = manager.GetContacts(criteria);
                Contact read = Assert.Single(found.Contacts);
                Assert.Equal(contact.Id, read.Id);
                Assert.Equal("Lena", read.FirstName);
                Assert.Equal(1, found.PagingInfo.TotalNumberOfEntries);

                read.Email = "lena@example.org";
                // The update is made on the searched copy; GetContact reads it back fresh from the
                // back office.
                manager.UpdateContact(read);
                Assert.Equal("lena@example.org", manager.GetContact(read.Id, true).Email);

                manager.DeleteContact(read);
                // A deleted contact drops out of normal searches but is still stored. With
                // IncludeDeletedContacts it comes back flagged Deleted.
                Assert.Empty(manager.GetContacts(criteria).Contacts);
                criteria.IncludeDeletedContacts = true;
                Assert.True(Assert.Single(manager.GetContacts(criteria).Contacts).Deleted);
            }
        }

        /// <summary>A season contract made for a contact under an active definition, found by the contact and read back.</summary>
        [Fact]
        public void Contract_CreatedForAContact_IsFoundAndReadBack()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                SalesServiceManager manager = ssm.Manager;
                // Single throws unless exactly one of the client's definitions is active.
                ContractDefinitionHeader definition = manager.FindContractDefinitionHeaders(new ContractDefinitionHeaderSearchCriteria("en") { OwnerShortName = SalesServiceManagerFixture.Client })
                    .Single(h => h.Active);
                Assert.Equal("Ski club season contract", definition.Name);
                var contact = new Contact(manager.GetContactTypeDataForType(ContactType.B2C).Id) { FirstName = "Max", LastName = "Gruber", Type = ContactType.B2C };
                manager.CreateContact(contact);

                // The contract refers to the contact by its id as a string. The end date is set
                // through the initializer.
                Contract created = manager.CreateContract(new CreateContractData(contact.Id.ToString(), definition.Id, new DateTime(2026, 12, 1)) { EndDate = new DateTime(2027, 4, 30) });

                var criteria = new ContractSearchCriteria();
                criteria.ContactIds.Add(contact.Id.ToString());
                // The search by contact id matches only this new contact's contract.
                Contract found = Assert.Single(manager.FindContracts(criteria));
                Assert.Equal(created.Id, found.Id);
                Contract read = manager.GetContract(created.Id);
                Assert.Equal(definition.Id, read.ContractDefinitionId);
                Assert.Equal(new DateTime(2026, 12, 1), read.StartDate);
                // The list comparison is order-sensitive, so the products must come back in
                // exactly this order.
                Assert.Equal(new List<string> { "7a6b5c4d-3e2f-4a1b-9c8d-7e6f5a4b3c2d", "8b7c6d5e-4f3a-4b2c-8d9e-8f7a6b5c4d3e" },
                    manager.GetSellableProductsOfContract(created.Id).Select(p => p.ProductIdentifier.ProductId).ToList());
            }
        }

        /// <summary>Adding to a group tells whether the contact is new in it; removing whether it was in it.</summary>
        [Fact]
        public void ContactGroup_AddAndRemoveTwice_TellWhetherTheMembershipChanged()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                SalesServiceManager manager = ssm.Manager;
                var contact = new Contact(manager.GetContactTypeDataForType(ContactType.B2C).Id) { LastName = "Moser", Type = ContactType.B2C };
                manager.CreateContact(contact);

                // The first add changes the membership and returns true; the repeat finds the
                // contact already in the group and returns false. Removing works the same way.
                Assert.True(manager.AddContactToGroup(contact, SkiClub));
                Assert.False(manager.AddContactToGroup(contact, SkiClub));
                Assert.Contains(contact.Id, manager.GetContactGroup(SkiClub).MemberIds);
                // The membership is visible from both sides: in the group's member ids and in the
                // contact's assigned groups.
                Assert.Contains(manager.GetContact(contact.Id).AssignedGroups, g => g.Id == SkiClub);
                Assert.True(manager.RemoveContactFromGroup(contact, SkiClub));
                Assert.False(manager.RemoveContactFromGroup(contact, SkiClub));
                Assert.DoesNotContain(contact.Id, manager.GetContactGroup(SkiClub).MemberIds);
            }
        }
    }
}
