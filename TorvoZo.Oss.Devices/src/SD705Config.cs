using System;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Represents the SD705 device configuration data.
	/// </summary>
	[Serializable]
	public class SD705Config : TicketReaderFamilyConfig
	{
		#region Object lifecycle

		/// <summary>
		/// Initializes a new instance of the <see cref="SD705Config"/> class.
		/// </summary>
		public SD705Config() : base("SD705")
		{
            // The base constructor has already built a 115200 baud collection; setting Baudrate
            // rebuilds it at 19200 through the property setter.
            Baudrate = EBaudrate.Baudrate19200;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="SD705Config"/> class.
		/// </summary>
		/// <param name="name">Name of the config.</param>
		/// <param name="description">Description of the config.</param>
		public SD705Config(string name, string description) : base(name, description)
		{
            // Same rebuild at 19200 baud as the parameterless constructor, so both constructors
            // produce a 19200 baud config.
            Baudrate = EBaudrate.Baudrate19200;
        }
        #endregion
	}
}
