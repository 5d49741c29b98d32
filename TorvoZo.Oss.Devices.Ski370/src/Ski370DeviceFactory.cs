/*
 * Builds Ski370Device objects from configurations and locates the COM coding and printing devices
 * behind them. CreateDevice builds a device only for a Ski370DeviceConfig and returns null for any
 * other config. It sets the configuration and name, and optionally starts initialization. Both
 * static finders create a COM container from a fixed CLSID and scan its devices by 1-based index.
 * They trace and skip failures at each index, and throw if nothing matched. FindDCOMDevices picks
 * a coder and printer pair according to the config's DeviceType.
 */
using System;
using System.Runtime.InteropServices;
using CoUnit;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
    public class Ski370DeviceFactory : IDeviceFactory
    {
        /// <summary>
        /// CLSID both finders pass to Marshal.GetTypeFromCLSID to create the container through COM.
        /// </summary>
        private const string SDCodingUnitContainerGuid = "9B830544-0401-11D1-9025-0020AFED1758";

        static Ski370DeviceFactory()
        {
            Ski370DeviceInitializer.CheckInitialization();
        }

        public Device CreateDevice(DeviceConfig deviceConfig)
        {
            // Convenience overload that never starts initialization.
            return CreateDevice(deviceConfig, false);
        }

        public Device CreateDevice(DeviceConfig deviceConfig, bool autoInitialize)
        {
            if (deviceConfig == null)
            {
                throw new ArgumentNullException("deviceConfig");
            }

            Device device = null;

            // A type test, so subclasses of Ski370DeviceConfig match as well; any other config
            // leaves device null, and null is returned without an error.
            if (deviceConfig is Ski370DeviceConfig)
            {
                device = new Ski370Device();
            }

            if (device != null)
            {
                try
                {
                    // Configuration and name are set before BeginInitialize, so both are in place
                    // when initialization starts.
                    device.Configuration = deviceConfig;
                    device.Name = deviceConfig.Name;
                    if (autoInitialize)
                    {
                        Trace.Write("Ski370DeviceFactory.CreateDevice: Device Initialize", System.Diagnostics.TraceLevel.Verbose, "Ski370",
                            "CDL");
                        device.BeginInitialize();
                    }
                }
                catch (Exception exception)
                {
                    // Failures during setup are traced and rethrown with their original stack, and
                    // no device is returned.
                    Trace.WriteException("device exception", exception, "Ski370", "CDL");
                    throw;
                }
            }

            return device;
        }

        internal static ISDCodingDevice FindDCOMDevice(Ski370DeviceConfig deviceConfig)
        {
            ISDCodingDevice coder = null;

            var container = (SDCodingUnitContainer)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(SDCodingUnitContainerGuid)));

            // Indices run from 1 to NumDevices inclusive; with zero devices the loop is skipped
            // and the method throws.
            for (int i = 1; i <= container.NumDevices; i++)
            {
                ISDCodingDevice codingDevice = null;
                try
                {
                    container.GetCodingDevice(out codingDevice, i);
                    // The match rests only on DeviceID equal to 6. If GetCodingDevice yields null,
                    // reading DeviceID throws, and the catch below skips that index.
                    if (codingDevice.DeviceID == 6)
                    {
                        coder = codingDevice;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure at one index is traced, and the scan moves on to the next index.
                    Trace.WriteException("SKI370 DCOM device", ex, "Factory");
                }
                finally
                {
                    codingDevice = null;
                }
            }

            if (coder == null)
            {
                // A plain Exception is thrown if the scan ends without a match.
                throw new Exception("no device found");
            }

            return coder;
        }

        internal static void FindDCOMDevices(Ski370DeviceConfig deviceConfig, out ISDCodingDevice coder, out ISDTicketPrinterDevice printer)
        {
            Trace.Write("Ski370Devicefactory.FindDCOMDevices() entered", System.Diagnostics.TraceLevel.Verbose, "Factory",
                "CDL");
            coder = null;
            printer = null;

            var container = (SDCodingUnitContainer)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(SDCodingUnitContainerGuid)));

            for (int i = 1; i <= container.NumDevices; i++)
            {
                try
                {
                    ISDCodingDevice cu = null;
                    container.GetCodingDevice(out cu, i);

                    ISDTicketPrinterDevice tp = null;
                    container.GetTicketPrinter(out tp, i);

                    // Coder and printer must both come from the same index; an index that has only
                    // one of them is skipped.
                    if (cu != null && tp != null)
                    {
                        // The COM DeviceID value is cast through int to the DeviceID enum so it
                        // can be compared with the named members.
                        var deviceId = (DeviceID)(int)cu.DeviceID;
                        // Any accepts CO460 or COx70TX; for example, with DeviceType CO460, index
                        // 1 holding a COx70TX and index 2 a CO460, index 2 is chosen. A DeviceType
                        // outside these three never matches, so the method throws after the scan.
                        if (deviceConfig.DeviceType == Ski370DeviceType.Any)
                        {
                            if (deviceId == DeviceID.CO460 || deviceId == DeviceID.COx70TX)
                            {
                                coder = cu;
                                printer = tp;
                                break;
                            }
                        }

                        if (deviceConfig.DeviceType == Ski370DeviceType.CO460)
                        {
                            if (deviceId == DeviceID.CO460)
                            {
                                coder = cu;
                                printer = tp;
                                break;
                            }
                        }

                        if (deviceConfig.DeviceType == Ski370DeviceType.COx70TX)
                        {
                            if (deviceId == DeviceID.COx70TX)
                            {
                                coder = cu;
                                printer = tp;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from either Get call are traced, and scanning continues with the next
                    // index.
                    Trace.WriteException("SKI370 DCOM device", ex, "Factory");
                }
            }

            // The coder is checked first, so when no index matches at all, the message is "no
            // coding device found".
            if (coder == null)
            {
                throw new Exception("no coding device found");
            }

            if (printer == null)
            {
                throw new Exception("no printing device found");
            }
        }
    }
}
