#region usings


#endregion


namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// State of IRD's during ticket print command execution
	/// </summary>
	public class TicketPrintResult
	{
		#region private Members

		/// <summary>
		/// True when the ticket was ejected during the print command; false by default.
		/// </summary>
		private bool _ejected;
		#endregion

		#region ctors

		public TicketPrintResult()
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
