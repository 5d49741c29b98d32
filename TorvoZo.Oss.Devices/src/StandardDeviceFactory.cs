/*
 * Turns a device configuration into the matching device object by testing the config's runtime
 * type against a fixed list. It then copies the config and its name onto the device and, if asked,
 * starts initialization. An unrecognized config type yields null rather than an exception, which
 * lets a caller holding several factories try the next one.
 */
using System;

using TorvoZo.Common.Trace;


namespace TorvoZo.Oss.Devices
{


	/// <summary>
	/// Device factory for standard devices.
	/// </summary>
	/// <remarks>
	/// This class is thread-safe.
	/// </remarks>
	internal sealed class StandardDeviceFactory : IDeviceFactory
	{

		public StandardDeviceFactory()
		{ }


		#region IDeviceFactory Members

		/// <summary>
		/// creates a new <see cref="Device">Device</see> for the given devices-configuration.
		/// </summary>
		/// <param name="deviceConfig">the devices-configuration.</param>
		/// <returns>the new device.</returns>
		/// <exception cref="ArgumentNullException">
		/// thrown if argument <paramref name="deviceConfig">deviceConfig</paramref> is a null-reference
		/// (Nothing in Visual Basic).
		/// </exception>
		public Device CreateDevice(DeviceConfig deviceConfig)
		{
			// Plain creation never starts initialization.
			return CreateDevice(deviceConfig, false);
		}

		public Device CreateDevice(DeviceConfig deviceConfig, bool autoInitialize)
		{
			// Checked before any type test, so a null config throws here instead of returning
			// null.
			if (deviceConfig == null)
				throw new ArgumentNullException("deviceConfig");

			Device device = null;

			// The first matching is test wins. If one listed config type derives from another, its
			// branch must come before the base type's, or the base branch would build the device
			// instead.
			if (deviceConfig is Cox70TxConfig)
			{
				device = new Cox70TxDevice((Cox70TxConfig)deviceConfig);
			}
			else if (deviceConfig is Cox70TDMConfig)
			{
				device = new Cox70TDMDevice((Cox70TDMConfig)deviceConfig);
			}
			else if (deviceConfig is CoderLightConfig)
			{
				device = new CoderLightDevice((CoderLightConfig)deviceConfig);
			}
			else if (deviceConfig is CoderUnlimitedConfig)
			{
				device = new CoderUnlimitedDevice((CoderUnlimitedConfig)deviceConfig);
			}
			else if (deviceConfig is CoderBasicConfig)
			{
				device = new CoderBasicDevice((CoderBasicConfig)deviceConfig);
			}
			else if (deviceConfig is KeyDetectorDuoConfig)
			{
				device = new KeyDetectorDuoDevice((KeyDetectorDuoConfig)deviceConfig);
			}
			else if (deviceConfig is MobileReaderGateConfig)
			{
				device = new MobileReaderGateDevice((MobileReaderGateConfig)deviceConfig);
			}
			else if (deviceConfig is KeyDetectorGateConfig)
			{
				device = new KeyDetectorGateDevice((KeyDetectorGateConfig)deviceConfig);
			}
			else if (deviceConfig is SD705Config)
			{
				device = new SD705Device((SD705Config)deviceConfig);
			}
			else if (deviceConfig is SD805Config)
			{
				device = new SD805Device((SD805Config)deviceConfig);
			}
			else if (deviceConfig is SD905Config)
			{
				device = new SD905Device((SD905Config)deviceConfig);
			}
			else if (deviceConfig is WindowsPrinterConfig)
			{
				device = new WindowsPrinterDevice((WindowsPrinterConfig)deviceConfig);
			}
			else if (deviceConfig is ManualSerialNumberInputDeviceConfig)
			{
				device = new SerialNumberInputDevice((ManualSerialNumberInputDeviceConfig)deviceConfig);
			}
			else if (deviceConfig is CoderSimulatorGuiConfig)
			{
				device = new CoderSimulatorGui((CoderSimulatorGuiConfig)deviceConfig);
			}
			else if (deviceConfig is CoderSimulatorConsoleConfig)
			{
				device = new CoderSimulatorConsole((CoderSimulatorConsoleConfig)deviceConfig);
			}
			else if (deviceConfig is CoderSimulatorConfig)
			{
				device = new CoderSimulatorDevice((CoderSimulatorConfig)deviceConfig);
			}
			else if (deviceConfig is PrintAtHomeReaderConfig)
			{
				device = new PrintAtHomeReaderDevice((PrintAtHomeReaderConfig)deviceConfig);
			}

			// Null here means no branch matched, and it is returned as is.
			if (device != null)
			{
				try
				{
					// Set after construction on every created device, whatever its type.
					device.Configuration = deviceConfig;
					device.Name = deviceConfig.Name;

					if( autoInitialize )
					{
						Trace.Write( "DeviceFactory.CreateDevice(): Device Initialize", System.Diagnostics.TraceLevel.Verbose, "CDL-Factory", "CDL" );
						device.BeginInitialize();
					}
				}
				catch (Exception ex)
				{
					// On any failure while configuring or starting initialization, the error is
					// traced, the half-configured device is disposed and the original exception is
					// rethrown. The caller therefore never gets a device from a failed call.
					Trace.WriteException(
						"StandardDeviceFactory.CreateDevice() failed",
						ex, "CDL-Factory", "CDL");
					if (device != null)
					{
						device.Dispose();
						device = null;
					}
					throw;
				}
			}

			return device;
		}


		#endregion
	}
}
