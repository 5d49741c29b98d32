using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// Paging data is required and can only be set by the constructor.
	/// </summary>
	[Serializable]
	public class ContactGroupSearchCriteria
	{
		public string Name { get; set; }

		public Guid? OwnerId { get; set; }

		public Guid? GroupOwnerId { get; set; }
		
		public Guid? GroupMemberId { get; set; }

		private List<Guid> _ids = new List<Guid>();
		/// <summary>
		/// One of the provided contact groups must match the specified id.<br/>
		/// If empty, search results are not restricted
		/// </summary>
		public IList<Guid> Ids
		{
			get { return _ids; }
		}

		public Guid? GroupTypeId { get; set; }

		/// <summary>
		/// Paging request data
		/// </summary>
		public ContactGroupPagingRequestData PagingData { get; private set; }

		/// <summary>
		/// Throws ArgumentNullException when pagingRequest is null, so PagingData is never null
		/// afterwards.
		/// </summary>
		public ContactGroupSearchCriteria(ContactGroupPagingRequestData pagingRequest)
			: base()
		{
			if (pagingRequest == null)
			{
				throw new ArgumentNullException("pagingRequest");
			}

			PagingData = pagingRequest;
		}
	}
}
