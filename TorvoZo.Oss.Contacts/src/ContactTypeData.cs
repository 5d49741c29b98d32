/*
 * Describes one contact type with its ids, kind, flags and the property configurations for its
 * fields. Reading ContactPropertyConfigurations sorts the list in place by SortOrder before
 * returning it, so callers always see it ordered even if they appended entries out of order.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class ContactTypeData
	{
		public Guid Id { get; private set; }

		public string Name { get; private set; }

		public string Description { get; set; }

		public ContactType Type { get; private set; }

		public Guid OrganizationId { get; set; }

		public bool Active {  get; private set; }

		public bool ReadOnly {  get; private set; }

		private List<ContactPropertyConfiguration> _contactPropertyConfigurations = new List<ContactPropertyConfiguration>();
		public IList<ContactPropertyConfiguration> ContactPropertyConfigurations
		{
			get
			{
				// Sorts on every read and returns the live list. List.Sort is unstable, so
				// configurations with equal SortOrder may swap places between reads.
				_contactPropertyConfigurations.Sort(SortContactPropertyConfigurations);

				return _contactPropertyConfigurations;
			}
		}

		public ContactTypeData(Guid id,
			                   string name,
			                   ContactType type,
			                   Guid organizationId,
			                   bool readOnly,
			                   bool active)
		{
			Id = id;
			Name = name;
			Type = type;
			OrganizationId = organizationId;
			ReadOnly = readOnly;
			Active = active;
		}

		/// <summary>
		/// Ascending comparison: SortOrder 1 against 3 gives -1, 3 against 1 gives 1, and equal
		/// values give 0. A null entry in the list makes this throw.
		/// </summary>
		private static int SortContactPropertyConfigurations(ContactPropertyConfiguration config, 
			                                                 ContactPropertyConfiguration config2)
		{
			if (config.SortOrder < config2.SortOrder)
			{
				return -1;
			}

			if (config.SortOrder > config2.SortOrder)
			{
				return 1;
			}

			return 0;
		}
	}
}
