/*
 * Adds the owning contact's id to a Photo, with the id fixed at construction.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class ContactPhoto : Photo
	{
		private Guid _contactId;

		public Guid ContactId
		{
			get { return _contactId; }
		}

		public ContactPhoto(Guid contactId, PhotoType photoType, long height, long width, long length, byte[] data)
			: base(photoType, height, width, length, data)
		{
			_contactId = contactId;
		}

		/// <summary>
		/// Leaves the image fields to whatever the parameterless Photo constructor sets.
		/// </summary>
		public ContactPhoto(Guid contactId)
			: base()
		{
			_contactId = contactId;
		}
	}
}
