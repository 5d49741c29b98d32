/*
 * Checks that Reset clears the search fields of a contact search but keeps the paging object it
 * was built with, the same instance with its block size, start index and sort order.
 */
using System;
using TorvoZo.Oss.Contacts;
using Xunit;

namespace TorvoZo.Tests.Contacts
{
    public class ContactSearchCriteriaTests
    {
        [Fact]
        public void SearchCriteriaPageAndResetKeepsThePaging()
        {
            var paging = new ContactPagingRequestData(20, 40, new ContactSortOrder(ContactSortOrderAttribute.LastName, true));
            var criteria = new ContactSearchCriteria(paging) { LastName = "Muster", IncludeDeletedContacts = true };
            // This list is taken before Reset and still holds its id afterwards while
            // criteria.ContactIds is empty, so Reset puts in a new list instead of clearing this
            // one.
            var ids = criteria.ContactIds;
            ids.Add(Guid.NewGuid());

            criteria.Reset();

            Assert.Same(paging, criteria.PagingData);
            Assert.Equal(20, criteria.PagingData.BlockSize);
            Assert.Equal(40, criteria.PagingData.StartIndex);
            Assert.Equal(ContactSortOrderAttribute.LastName, criteria.PagingData.SortOrder.SortOrderAttribute);
            Assert.Null(criteria.LastName);
            Assert.False(criteria.IncludeDeletedContacts);
            Assert.Empty(criteria.ContactIds);
            Assert.Single(ids);
        }
    }
}
