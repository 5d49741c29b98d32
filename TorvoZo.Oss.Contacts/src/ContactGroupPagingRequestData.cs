using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// Paging of a contact group search: block size, start index and an optional sort order.
	/// </summary>
	[Serializable]
	public class ContactGroupPagingRequestData : PagingRequestData
	{
		private ContactGroupSortOrder _sortOrder;

		/// <summary>
		/// Null when no sort order was given.
		/// </summary>
		public ContactGroupSortOrder SortOrder
		{
			get { return _sortOrder; }
		}

		public ContactGroupPagingRequestData(int blockSize, int startIndex, ContactGroupSortOrder sortOrder)
			: base(blockSize, startIndex)
		{
			_sortOrder = sortOrder;
		}

		private ContactGroupPagingRequestData()
		{
		}
	}
}
