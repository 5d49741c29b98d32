/*
 * Describes one contact group type; only Description can be changed after construction.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class ContactGroupTypeData
	{
		public Guid Id { get; private set; }

		public string Name { get; private set; }

		public string Description { get; set; }

		public bool Active {  get; private set; }

		public ContactGroupTypeData(Guid id,
									string name,
									bool active)
		{
			Id = id;
			Name = name;
			Active = active;
		}
	}
}
