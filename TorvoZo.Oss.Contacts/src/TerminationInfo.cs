/*
 * Holds a contact's termination state, with an optional date and reason that callers set after
 * construction.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class TerminationInfo
	{
		private bool _terminated;
		private Date? _terminationDate;
		private string _reason;

		public bool Terminated
		{
			get { return _terminated; }
			set { _terminated = value; }
		}

		public Date? TerminationDate
		{
			get { return _terminationDate; }
			set { _terminationDate = value; }
		}

		public string Reason
		{
			get { return _reason; }
			set { _reason = value; }
		}

		public TerminationInfo(bool terminated)
		{
			_terminated = terminated;
		}

		/// <summary>
		/// Private, so outside code must use the public constructor and give the terminated flag.
		/// </summary>
		private TerminationInfo()
		{
		}
	}
}
