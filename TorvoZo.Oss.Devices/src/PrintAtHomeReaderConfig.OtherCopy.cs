/*
 * Holds the serial port setting for a PrintAtHomeReader and keeps the inherited CommConfigs
 * collection in step with it. Both constructors build the collection from the default port, and
 * every successful PortName assignment rebuilds it. The collection always pairs a serial config
 * (115200 baud, no parity, eight data bits, one stop bit, RTS/CTS flow control) with the reader
 * protocol config.
 */
using System.Text;
using TorvoZo.Communications;
using System;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Parameterset for <see cref="PrintAtHomeReader">PrintAtHomeReader</see>
	/// </summary>
	public class PrintAtHomeReaderConfig : DeviceConfig
	{


		public PrintAtHomeReaderConfig():base("PrintAtHomeReader")
		{
			CommConfigs = CreateCommunicationConfigs(_portName);
		}

		public PrintAtHomeReaderConfig(string name, string description): base(name, description)
		{
			CommConfigs = CreateCommunicationConfigs(_portName);
		}

		/// <summary>
		/// With PortName "COM3" the result reads: DeviceConfig {Type=PrintAtHomeReaderConfig",
		/// ComPort="COM3} .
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
		/// Field initializers run before the constructor bodies, so this value is already set when
		/// the constructors build CommConfigs from it.
		/// </summary>
		private string _portName = "COM1";

		public string PortName
		{
			get
			{
				return _portName;
			}
			set
			{
				// The check runs before either field changes, so a rejected value leaves both the
				// old port and the old CommConfigs in place.
				if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
				_portName = value;
				base.CommConfigs = CreateCommunicationConfigs(_portName);
			}
		}

		private static SerialCommunicationConfig CreateSerialCommunicationConfig(string portName)
		{
			SerialCommunicationConfig config = new SerialCommunicationConfig(portName,
				EBaudrate.EBr115200,
				EParity.None,
				EDataBits.Eight,
				EStopBits.One,
				EFlowControl.RtsCts);
			return config;
		}

		/// <summary>
		/// The serial link is added first and the protocol config second.
		/// </summary>
		private static CommunicationConfigCollection CreateCommunicationConfigs(string portName)
		{
			CommunicationConfigCollection commConfigs = new CommunicationConfigCollection();
			commConfigs.Add(CreateSerialCommunicationConfig(portName));
			commConfigs.Add(new TorvoZoPrintAtHomeReaderProtocolConfig());
			return commConfigs;
		}
	}
}
