/*
 * Describes a contact group by name, owner, group owner, optional type and a list of member
 * contact ids that callers fill in place.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class ContactGroup
	{
		/// <summary>
		/// Null until an id is assigned.
		/// </summary>
		public Guid? Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// Fixed by the constructor, while GroupOwnerId can still be changed afterwards.
		/// </summary>
		public Guid OwnerId { get; private set; }

		public Guid GroupOwnerId { get; set; }

		public Guid? GroupTypeId { get; set; }

		private List<Guid> _memberIds = new List<Guid>();

		public IList<Guid> MemberIds
		{
			get { return _memberIds; }
		}

		public ContactGroup(string name,
								 Guid ownerId,
							   Guid groupOwnerId)
		{
			Name = name;
			OwnerId = ownerId;
			GroupOwnerId = groupOwnerId;
		}

	}
}
