using System;

namespace TorvoZo.Oss.Orders
{
	[Serializable()]
	public class ContactInfo
	{
		public Guid? ContactId
		{
			get;
			set;
		}
		public string FirstName
		{
			get;
			set;
		}
		public string LastName
		{
			get;
			set;
		}
		/// <summary>
		/// True: to be deleted 
		/// False: do not update
		/// null: to be set to false
		/// </summary>
		public bool? Deleted
		{
			get;
			set;
		}

		/// <summary>
		/// True: to be anonymized
		/// False: do not update
		/// null: to be set to false
		/// </summary>
		public bool? Anonymized
		{
			get;
			set;
		}

		/// <summary>
		/// True: contact has an image
		/// False: contact has no image, image should be deleted
		/// null: do not update
		/// </summary>
		public bool? HasImage
		{
			get;
			set;
		}
	}
}
