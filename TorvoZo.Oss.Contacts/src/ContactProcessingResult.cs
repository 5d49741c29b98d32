using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// Overall result of a create or update run, plus one entry per processed item.
	/// </summary>
	[Serializable]
	public class ContactProcessingResult
	{
		private bool _create;

		public bool Create
		{
			get { return _create; }
		}


		private bool _success = true;
		/// <summary>
		/// Reports true only when the stored flag is true and every entry succeeded. With no
		/// entries, it reports the stored flag alone.
		/// </summary>
		public bool Success
		{ 
			get
			{
				bool result = _success;

				if (result)
				{
					foreach (ContactProcessingResultEntry entry in _entries)
					{
						if (!entry.Success)
						{
							result = false;
							break;
						}
					}
				}

				return result; 
			}
			// The setter is private and never called in the code shown, so the stored flag keeps
			// its initial value of true.
			private set { _success = value; }
		}

		List<ContactProcessingResultEntry> _entries = new List<ContactProcessingResultEntry>();
		public IList<ContactProcessingResultEntry> Entries
		{
			get { return _entries; }
		}

		public ContactProcessingResult(bool create)
		{
			_create = create;
		}
	}
}
