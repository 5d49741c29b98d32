using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// Paging of a contact search: block size, start index and an optional sort order.
	/// </summary>
	[Serializable]
	public class ContactPagingRequestData : PagingRequestData
	{
		private ContactSortOrder _sortOrder;

		/// <summary>
		/// Null when no sort order was given.
		/// </summary>
		public ContactSortOrder SortOrder
		{
			get { return _sortOrder; }
		}

		public ContactPagingRequestData(int blockSize, int startIndex, ContactSortOrder sortOrder)
			: base(blockSize, startIndex)
		{
			_sortOrder = sortOrder;
		}

		public ContactPagingRequestData(int blockSize)
			: this(blockSize, 0, null)
		{
		}

		private ContactPagingRequestData()
		{
		}
	}
}
