using System;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	///	Represents a RFID <see cref="Ticket">ticket</see> <see cref="RfidTicketManufacturer">manufacturer</see>.
	/// </summary>
	[Serializable()] 
	public class RfidTicketManufacturer {
		
		/// <summary>
		/// Any int is accepted as the code.
		/// </summary>
		private int _code;
		
		/// <summary>
		///	Gets the RFID ticket manufacturer code.
		/// </summary>
		public int Code {
			get {return _code;}
		}
		
		/// <summary>
		///	Gets the RFID ticket manufacturer name.
		/// </summary>
		public string Name {
			get {return _name;}
		}
		
		private string _name = String.Empty;
		
		/// <summary>
		///	Creates a new instance of the <see cref="RfidTicketManufacturer"/> class.
		/// </summary>
		public RfidTicketManufacturer(string name, int code) {
			// An empty name also throws ArgumentNullException.
			if (String.IsNullOrEmpty(name)) {
				throw new ArgumentNullException("name");
			}
			_name = name;
			_code = code;
		}
	}
}
