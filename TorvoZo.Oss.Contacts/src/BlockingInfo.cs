/*
 * Holds a contact's blocking record, a date and a free-text reason, both settable after
 * construction. The parameterless constructor leaves both fields at their defaults.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class BlockingInfo
	{
		private Date _date;
		private string _reason;


// ----- Properties -------------------------------------------------
		public Date Date
		{
			get { return _date; }
			set { _date = value; }
		}

		public string Reason
		{
			get { return _reason; }
			set	{ _reason = value; }
		}
// ---------------------------------------- Properties ---------------

// ----- Constructors -----------------------------------------------
		public BlockingInfo(Date date, 
			                string reason)
		{
			// Assigns through the property setters, which only store the values, so no check is
			// applied to either argument.
			Date = date;
			Reason = reason;
		}

		public BlockingInfo()
		{
		}

	}
}
