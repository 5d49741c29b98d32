/*
 * Builds a fresh configuration object for a given DeviceType, giving each one a fixed display name
 * and description. The string argument is stored as PortName for most devices and as PrinterName
 * for the Windows printer. Coder Unlimited, Coder Basic, the GUI simulator and SD905 ignore it.
 */
using TorvoZo.Oss.Devices;

namespace TorvoZo.Opos.DeviceMaintenance
{
	public class DeviceConfigFactory
	{
		/// <summary>
		/// The private constructor keeps callers from creating instances, so the static method is
		/// the only entry point.
		/// </summary>
		private DeviceConfigFactory()
		{
		}

		/// <summary>
		/// Each call returns a new instance, so callers may change the result without affecting
		/// later calls. portName is passed through as given, with no checks for null or empty.
		/// </summary>
		public static DeviceConfig CreateDeviceConfig(DeviceType deviceType, string portName)
		{
			DeviceConfig config = null;

			switch (deviceType)
			{
				case DeviceType.Cox70Tx:
					config = new Cox70TxConfig
					{
						Name = "Cox70TX",
						Description = "Cox70TX Coding Device",
						PortName = portName
					};
					break;

				case DeviceType.KeyDetectorDuo:
					config = new KeyDetectorDuoConfig
					{
						Name = "KeyDetector DUO",
						Description = "KeyDetector DUO Coding Device",
						PortName = portName
					};
					break;

				// No PortName is assigned for this type, so the portName argument has no effect
				// here.
				case DeviceType.CoderUnlimited:
					config = new CoderUnlimitedConfig
					{
						Name = "Coder Unlimited",
						Description = "Coder Unlimited Coding Device"
                    };
					break;

				case DeviceType.CoderBasic:
					config = new CoderBasicConfig
					{
						Name = "Coder Basic",
						Description = "Coder Basic Coding Device"
					};
					break;

				case DeviceType.CoderLight:
					config = new CoderLightConfig
					{
						Name = "Coder Light",
						Description = "Coder Light Coding Device",
						PortName = portName
					};
					break;

				case DeviceType.Cox70TDM:
					config = new Cox70TDMConfig
					{
						Name = "Cox70TDM",
						Description = "Cox70TDM Coding Device",
						PortName = portName
					};
					break;

				case DeviceType.KeyDetectorGate:
					config = new KeyDetectorGateConfig
					{
						Name = "KeyDetector.Gate",
						Description = "KeyDetector.Gate Coding Device",
						PortName = portName
					};
					break;

				case DeviceType.MobileReaderGate:
					config = new MobileReaderGateConfig
					{
						Name = "MobileReader.Gate",
						Description = "MobileReader.Gate Coding Device",
						PortName = portName
					};
					break;

				// For this type the second argument is read as a printer name rather than a port,
				// and it is stored in PrinterName.
				case DeviceType.WindowsPrinter:
					config = new WindowsPrinterConfig
					{
						Name = "Windows Printer",
						Description = "Windows Printer Coding Device",
						PrinterName = portName
					};
					break;

				case DeviceType.CoderSimulatorGui:
					config = new CoderSimulatorGuiConfig
					{
						Name = "Coder Simulator with GUI",
						Description = "Coder Simulator Coding Device"
					};
					break;

				case DeviceType.SD805:
					config = new SD805Config
					{
						Name = "SD805",
						Description = "SD805 Device",
						PortName = portName
					};
					break;

				case DeviceType.SD905:
					config = new SD905Config
					{
						Name = "SD905",
						Description = "SD905 Device"
					};
					break;

				case DeviceType.SD705:
					config = new SD705Config
					{
						Name = "SD705",
						Description = "SD705 Device",
						PortName = portName
					};
					break;
			}

			// This is null when deviceType matches none of the cases, so callers must check for
			// null before using it.
			return config;
		}
	}
}
