/*
 * Builds the device object that matches a DeviceConfig. The config's runtime type is tested
 * against a fixed list of config types, and the first match decides which device class is
 * constructed. The new device then gets the config and its name and, if asked, starts
 * initializing. A config of no listed type yields null rather than an exception, and if setup
 * after construction fails, the device is disposed and the exception rethrown, so callers never
 * receive a half-configured device.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using TorvoZo.Common.Trace;
namespace TorvoZo.Oss.Devices
{
    internal sealed class StandardDeviceFactory: IDeviceFactory
    {
        public StandardDeviceFactory()
            : base()
        {
        }
        [SuppressMessage("Microsoft.Reliability",
        "CA2000:Dispose objects before losing scope")]
        [SuppressMessage("Microsoft.Performance",
        "CA1800:DoNotCastUnnecessarily")]
        public Device CreateDevice(DeviceConfig deviceConfig)
        {
            // Creates the device without starting initialization.
            return CreateDevice(deviceConfig, false);
        }
        [SuppressMessage("Microsoft.Reliability",
        "CA2000:Dispose objects before losing scope")]
        [SuppressMessage("Microsoft.Performance",
        "CA1800:DoNotCastUnnecessarily")]
        public Device CreateDevice(DeviceConfig deviceConfig, bool autoInitialize)
        {
            // Used only for the trace message written before initialization.
            const System.Diagnostics.TraceLevel deviceFactoryTraceLevel = System.Diagnostics.TraceLevel.Verbose;
            if( deviceConfig == null )
            {
                throw new ArgumentNullException("deviceConfig");
            }
            Device rc = null;
            // Because is also matches derived types, a config class must be tested before any
            // listed base class of it; reordering these branches can change which device is built.
            if( deviceConfig is Cox70TxConfig )
            {
                // Exceptions from a device constructor are outside the try below, so they
                // propagate with no device to dispose.
                rc = new Cox70TxDevice((Cox70TxConfig)deviceConfig);
            }
            else if( deviceConfig is Cox70TDMConfig )
            {
                rc = new Cox70TDMDevice((Cox70TDMConfig)deviceConfig);
            }
            else if( deviceConfig is CoderLightConfig )
            {
                rc = new CoderLightDevice((CoderLightConfig)deviceConfig);
            } else if( deviceConfig is CoderUnlimitedConfig )
            {
                rc = new CoderUnlimitedDevice((CoderUnlimitedConfig)deviceConfig);

            }
            else if(deviceConfig is CoderBasicConfig)
            {
                rc = new CoderBasicDevice((CoderBasicConfig)deviceConfig);
            }
            else if( deviceConfig is KeyDetectorDuoConfig )
            {
                rc = new KeyDetectorDuoDevice((KeyDetectorDuoConfig)deviceConfig);
            }
            else if( deviceConfig is MobileReaderGateConfig )
            {
                rc = new MobileReaderGateDevice((MobileReaderGateConfig)deviceConfig);
            }
            else if( deviceConfig is KeyDetectorGateConfig )
            {
                rc = new KeyDetectorGateDevice((KeyDetectorGateConfig)deviceConfig);
            }
            else if( deviceConfig is SD705Config )
            {
                rc = new SD705Device((SD705Config)deviceConfig);
            }
            else if( deviceConfig is SD805Config )
            {
                rc = new SD805Device((SD805Config)deviceConfig);
            }
            else if( deviceConfig is WindowsPrinterConfig )
            {
                rc = new WindowsPrinterDevice((WindowsPrinterConfig)deviceConfig);
            }
            else if( deviceConfig is ManualSerialNumberInputDeviceConfig )
            {
                rc = new SerialNumberInputDevice((ManualSerialNumberInputDeviceConfig)deviceConfig);
            }
            else if( deviceConfig is CoderSimulatorGuiConfig )
            {
                rc = new CoderSimulatorGui((CoderSimulatorGuiConfig)deviceConfig);
            }
            else if( deviceConfig is CoderSimulatorConsoleConfig )
            {
                rc = new CoderSimulatorConsole((CoderSimulatorConsoleConfig)deviceConfig);
            }
            else if( deviceConfig is CoderSimulatorConfig )
            {
                rc = new CoderSimulatorDevice((CoderSimulatorConfig)deviceConfig);
            }
            else if( deviceConfig is EvolisPrinterConfig )
            {
                rc = new EvolisPrinterDevice((EvolisPrinterConfig)deviceConfig);
            }
            else if( deviceConfig is PrintAtHomeReaderConfig )
            {
                rc = new PrintAtHomeReaderDevice((PrintAtHomeReaderConfig)deviceConfig);
            }
            else if( deviceConfig is PrintAtHomeScannerConfig )
            {
                rc = new PrintAtHomeScannerDevice((PrintAtHomeScannerConfig)deviceConfig);
            }
            // Null here means no branch matched, and it is returned as is.
            if( rc != null )
            {
                try
                {
                    rc.Configuration = deviceConfig;
                    rc.Name = deviceConfig.Name;
                    // Initialization is begun only when autoInitialize is true; any exception
                    // BeginInitialize throws before it returns is handled by the catch below.
                    if( autoInitialize )
                    {
                        Trace.Write("DeviceFactory.CreateDevice(): Device Initialize",
                                    deviceFactoryTraceLevel, "CDL-Factory", "CDL");
                        rc.BeginInitialize();
                    }
                }
                catch(Exception exc)
                {
                    Trace.WriteException("StandardDeviceFactory.CreateDevice() failed", exc,
                                    "CDL-Factory", "CDL");
                    if( rc != null )
                    {
                        // Disposes the device so the caller never receives it after a failed
                        // setup, then rethrows with throw; to keep the original stack trace.
                        rc.Dispose();
                        rc = null;
                    }
                    throw;
                }
            }
            return rc;
        }
    }
}
