/*
 * Holds the serial port setting for a PrintAtHomeScanner and keeps the inherited CommConfigs
 * collection matched to it. Both constructors build the collection from the default port "(auto)",
 * and each accepted PortName value replaces it. The serial config sets only the baud rate (9600)
 * and the parity (none). It is followed by the scanner protocol config.
 */
using System.Text;
using TorvoZo.Communications;
using System;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Parameterset for <see cref="PrintAtHomeScanner">PrintAtHomeScanner</see>
	/// </summary>
	public class PrintAtHomeScannerConfig : DeviceConfig
	{


		public PrintAtHomeScannerConfig():base("Print@Home")
		{
			CommConfigs = CreateCommunicationConfigs(_portName);
		}

		public PrintAtHomeScannerConfig(string name, string description): base(name, description)
		{
			CommConfigs = CreateCommunicationConfigs(_portName);
		}

		/// <summary>
		/// The text contains only the type name and the port, for example DeviceConfig
		/// {Type=PrintAtHomeScannerConfig", ComPort="(auto)} .
		/// </summary>
		public override string ToExtendedString()
		{
			StringBuilder retVal = new StringBuilder();

			retVal.Append("DeviceConfig {");

			retVal.Append("Type=");
			retVal.Append(this.GetType().Name);

			retVal.Append("\", ComPort=\"");
			retVal.Append(this.PortName);

			retVal.Append("} ");
			return retVal.ToString();
		}


		/// <summary>
		/// This initializer runs before the constructor bodies, so the collection they create uses
		/// this string as its port name.
		/// </summary>
		private string _portName = "(auto)";

		public string PortName
		{
			get
			{
				return _portName;
			}
			set
			{
				// A null or empty value throws before any state changes, so _portName and
				// CommConfigs never disagree.
				if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
				_portName = value;
				base.CommConfigs = CreateCommunicationConfigs(_portName);
			}
		}

		private static SerialCommunicationConfig CreateSerialCommunicationConfig(string portName)
		{
			SerialCommunicationConfig config = new SerialCommunicationConfig(portName,
				EBaudrate.Baudrate9600,
				EParity.NoParity);
			return config;
		}

		/// <summary>
		/// The serial config is placed ahead of the protocol config.
		/// </summary>
		private static CommunicationConfigCollection CreateCommunicationConfigs(string portName)
		{
			CommunicationConfigCollection commConfigs = new CommunicationConfigCollection();
			commConfigs.Add(CreateSerialCommunicationConfig(portName));
			commConfigs.Add(new TorvoZoPrintAtHomeScannerProtocolConfig());
			return commConfigs;
		}
	}
}
