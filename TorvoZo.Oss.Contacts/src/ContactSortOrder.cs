using System;

namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// The attribute contacts are sorted by, and the direction (null: not given).
	/// </summary>
	[Serializable]
	public class ContactSortOrder
	{
		private ContactSortOrderAttribute _sortOrderAttribute;
		private bool? _ascending;

		public ContactSortOrderAttribute SortOrderAttribute
		{
			get { return _sortOrderAttribute; }
		}

		public bool? Ascending
		{
			get { return _ascending; }
		}

		public ContactSortOrder(ContactSortOrderAttribute sortOrderAttribute, bool ascending)
		{
			_sortOrderAttribute = sortOrderAttribute;
			_ascending = ascending;
		}

		private ContactSortOrder()
		{
		}
	}
}
