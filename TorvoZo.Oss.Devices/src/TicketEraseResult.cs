#region usings

using System;

#endregion


namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// State of IRD's during ticket erase command execution
	/// </summary>
	[Serializable]
	public class TicketEraseResult
	{
		#region private Members

		/// <summary>
		/// True when the ticket was ejected during the erase command; false by default.
		/// </summary>
		private bool _ejected;
		#endregion

		#region ctors

		public TicketEraseResult()
			: base()
		{
		}

		#endregion

		#region public Properties        

		public bool Ejected
		{
            get { return _ejected; }
			set { _ejected = value; }
		}

		#endregion   
	}
}
