/*
 * Describes how one contact field is configured for a contact type: whether it shows in overviews,
 * whether it is required, and its position. All four values are fixed by the constructor.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class ContactPropertyConfiguration
	{
		public ContactFieldType PropertyFieldType { get; private set; }

		public bool VisibleInOverview { get; private set;}

		public bool Required { get; private set; }

		/// <summary>
		/// ContactTypeData sorts its configurations by this value in ascending order.
		/// </summary>
		public int SortOrder { get; private set; }

		public ContactPropertyConfiguration(ContactFieldType propertyFieldType, 
			                                bool visibleInOverview,
			                                bool required, 
			                                int sortOrder)
		{
			PropertyFieldType = propertyFieldType;
			VisibleInOverview = visibleInOverview;
			Required = required;
			SortOrder = sortOrder;
		}
	}
}
