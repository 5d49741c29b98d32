using System;

namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// The attribute contact groups are sorted by, and the direction (null: not given).
	/// </summary>
	[Serializable]
	public class ContactGroupSortOrder
	{
		private ContactGroupSortOrderAttribute _sortOrderAttribute;
		private bool? _ascending;

		public ContactGroupSortOrderAttribute SortOrderAttribute
		{
			get { return _sortOrderAttribute; }
		}

		public bool? Ascending
		{
			get { return _ascending; }
		}

		public ContactGroupSortOrder(ContactGroupSortOrderAttribute sortOrderAttribute, bool ascending)
		{
			_sortOrderAttribute = sortOrderAttribute;
			_ascending = ascending;
		}

		private ContactGroupSortOrder()
		{
		}
	}
}
