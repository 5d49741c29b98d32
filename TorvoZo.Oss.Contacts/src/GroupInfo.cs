/*
 * Identifies a group a contact belongs to or owns, by an id and name fixed at construction.
 */
using System;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class GroupInfo
	{
		private Guid _id;
		public Guid Id
		{
			get { return _id; }
		}

		private string _name;
		public string Name
		{
			get { return _name; }
		}

		public string Description { get; set; }

		public string Type { get; set; }

		public GroupInfo(Guid id,
			string name)
		{
			// Name rules: null or "" throws ArgumentNullException, a 65-character name throws
			// ArgumentOutOfRangeException, and a 64-character name is accepted.
			if (name == null || name.Length == 0)
			{
				throw new ArgumentNullException("name");
			}
			
			if (name.Length > 64)
			{
				throw new ArgumentOutOfRangeException("name", "Lenght must not exceed 64 characters.");
			}
			_id = id;
			_name = name;
		}

		/// <summary>
		/// Private, so it skips the name checks.
		/// </summary>
		private GroupInfo()
		{
		}
	}
}
