/*
 * Records whether one processed contact was a creation, fixed at construction, and whether it
 * succeeded.
 */
using System;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class ContactProcessingResultEntry
	{
		private bool _create;

		public bool Create
		{
			get { return _create; }
		}

		/// <summary>
		/// Starts false, so an entry counts as failed until Success is set to true.
		/// </summary>
		private bool _success;
		public bool Success
		{ 
			get { return _success; }
			set { _success = value; }
		}

		public ContactProcessingResultEntry(bool create)
		{
			_create = create;
		}
	}
}
