using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// All specified search parameters must match for the contact.<br/>
	/// If any given value is null, the criteria will match for all available values.<br/>
	/// If one or more of the given values match, the contact will match.<br/>
	/// </summary>
	[Serializable]
	public class ContactTypeSearchCriteria
	{
		/// <summary>
		/// One of the provided contact types must match the specified name.<br/>
		/// If null, no restrictions are applied to names.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// One of the provided contact types must match the specified owner.
		/// </summary>
		public Guid? OwnerId { get; set; }

		/// <summary>
		/// A null Type or Active matches every value of that property.
		/// </summary>
		public ContactType? Type { get; set; }

		public bool? Active { get; set; }
	}
}
