/*
 * Returns one page of contacts from a search, together with the paging response.
 */
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	public class GetContactsResultData
	{
		#region attributes
		private List<Contact> _contacts = new List<Contact>();
		private PagingResponseData _pagingInfo;
		#endregion
		
		#region properties
		public List<Contact> Contacts
		{
			get
			{
				return _contacts;
			}
		}

		public PagingResponseData PagingInfo
		{
			get
			{
				return _pagingInfo;
			}
		}
		#endregion
		
		#region constructors
		public GetContactsResultData(IList<Contact> contacts, PagingResponseData pagingInfo)
		{
			// A null contacts argument leaves the list empty. Otherwise the entries are copied, so
			// later changes to the caller's list do not affect this result.
			if (contacts != null)
			{
				_contacts.Clear();
				
				foreach (Contact contact in contacts)
				{
					_contacts.Add(contact);
				}
			}

			// Stored as given and may be null.
			_pagingInfo = pagingInfo;
		}
		
		/// <summary>
		/// Only needed for WCF serialization
		/// </summary>
		private GetContactsResultData()
		{
		}
		#endregion
	}
}
