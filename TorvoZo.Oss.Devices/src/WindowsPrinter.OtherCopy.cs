/*
 * Treats a Windows print queue as a device. Connect reads the printer name and SKI370 equivalent
 * type from the communication's WindowsPrinterProperties, resolves and checks the name, and
 * derives a serial number from a CRC16 of it. It records the executing assembly's version as the
 * device version and requires the queue to be online before setting the device Normal and
 * Connected. Online status comes from a WMI enumeration of Win32_Printer matched by name, ignoring
 * case. State changes run under Synchronizer, and a failed Connect calls Disconnect to clear the
 * name and version data it had already set.
 */
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Management;
using System.Reflection;
using System.Runtime.Versioning;
using TraceLevel = System.Diagnostics.TraceLevel;


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Class that represents physical WindowsPrinter device.
    /// </summary>
    /// <remarks>
    /// Since the physical WindowsPrinter device exhibits no
    /// version information, this class uses the assembly version.
    /// </remarks>
    public class WindowsPrinter : BaseDevice
    {

        #region Members

        private const string TRACE_GROUP = "WindowsPrinter";
        private const string TRACE_CLASS = "CDL";

        /// <summary>
        /// Set during Connect once the name check passes, and emptied by Disconnect, including the
        /// Disconnect in Connect's catch, so an offline printer leaves it empty; the static online
        /// check returns false for an empty name.
        /// </summary>
        public String WindowsPrinterName { get { return _windowsPrinterName; } }

        String _windowsPrinterName = String.Empty;

        #endregion

        #region Construcion

        WindowsPrinter()
        { }

        public WindowsPrinter(Communication comm) :
            base(comm)
        { }

        #endregion

        #region Connection Handling and Device Identification

        /// <summary>
        /// Performs handshake with the device.
        /// Reads relevant device information from the device.
        /// </summary>
        public override void Connect()
        {
            lock (Synchronizer)
            {
                // If already connected return silently
                if (ConnectionState == Oss.Devices.ConnectionState.Connected)
                {
                    return;
                }

                // Check/get specialized communication properties
                WindowsPrinterProperties winPrinterCommProps = Communication.GetProperties() as WindowsPrinterProperties;
                // This check is outside the try, so a wrong properties type escapes as
                // InvalidOperationException, unwrapped and without the Disconnect cleanup.
                if (winPrinterCommProps == null)
                {
                    throw new InvalidOperationException("WindowsPrinter.Connect() - properties type mismatch");
                }

                Trace.Write("WindowsPrinter.Connect() entered", TraceLevel.Verbose, TRACE_GROUP, TRACE_CLASS);

                try
                {   // Check printer name
                    // A null result means the name did not resolve; this DeviceConnectError is
                    // caught below and wrapped in a second DeviceConnectError.
                    PrinterSettings printerSettings = WindowsPrinterHelper.CreatePrinterSettings(winPrinterCommProps.PrinterName);
                    if (printerSettings == null)
                    {
                        throw new DeviceException(DeviceErrorCode.DeviceConnectError, "unknown printer name");
                    }

                    // Printer name
                    String printerName = printerSettings.PrinterName;
                    // The name checked and stored is the one PrinterSettings reports, not the
                    // configured text, so later WMI lookups compare against it.
                    WindowsPrinterHelper.CheckPrinterName(printerName);
                    _windowsPrinterName = printerName;

                    // Device identification
                    UInt32 checksum = CRC16.Compute(System.Text.Encoding.ASCII.GetBytes(printerName));
                    // Decimal text of the CRC16 over the name's ASCII bytes: the same name always
                    // yields the same serial, and because ASCII encoding turns non-ASCII
                    // characters into '?', names differing only in such characters share one.
                    String serialNumber = checksum.ToString();

                    // Assembly version
                    Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

                    // Generic object type
                    String ski370EquivalentInfo = "\"" + printerName + "\" (SKI370 Equivalent: " + winPrinterCommProps.Ski370EquivalentType + ")";

                    // DeviceType
                    DeviceTypeInformation typeInfo = CreateTypeInformation();

                    // Physical printer exhibits no version information,
                    // use assembly version information
                    ApplyVersionInformation(printerName, "WindowsPrinter",
                                            String.Empty, serialNumber,
                                            assemblyVersion, DateTime.Now, ski370EquivalentInfo, typeInfo, false);

                    // Check current power state
                    bool powerOn = IsPrinterOnline(printerName);
                    // Version information is already applied at this point; an offline printer
                    // throws here and the catch's Disconnect resets it.
                    if (!powerOn)
                    {
                        throw new DeviceException(DeviceErrorCode.DeviceError, "printer is off or offline");
                    }

                    SetDeviceState(Oss.Devices.DeviceState.Normal);
                    SetConnectionState(Oss.Devices.ConnectionState.Connected);
                }
                catch (Exception ex)
                {
                    // Any failure in the try is traced, Disconnect then clears partial state, and
                    // the error is rethrown wrapped as DeviceConnectError, so callers see one
                    // error code for every connect failure inside the try.
                    Trace.WriteException("WindowsPrinter.Connect(): Error when trying to connect",
                                                ex, TRACE_GROUP, TRACE_CLASS);
                    Disconnect();
                    throw new DeviceException(DeviceErrorCode.DeviceConnectError, ex);
                }

                Trace.Write("WindowsPrinter.Connect() finished", TraceLevel.Verbose, TRACE_GROUP, TRACE_CLASS);
            }
        }

        public override void Disconnect()
        {
            lock (Synchronizer)
            {
                Trace.Write("WindowsPrinter.Disconnect() entered", TraceLevel.Verbose, TRACE_GROUP, TRACE_CLASS);

                // Disconnect, don't allow exceptions to endager app
                try
                {
                    // Clearing the name and version data first means a later IsAlive or
                    // IsPrinterOnline on this instance finds nothing to query; exceptions from
                    // these steps are swallowed so Disconnect can run from Connect's catch.
                    _windowsPrinterName = string.Empty;
                    ResetVersionInformation();
                    SetDeviceState(Oss.Devices.DeviceState.Unknown);
                    SetConnectionState(Oss.Devices.ConnectionState.Disconnected);
                }
                catch { }

                Trace.Write("WindowsPrinter.Disconnect() finished", TraceLevel.Verbose, TRACE_GROUP, TRACE_CLASS);
            }
        }

        public override bool IsAlive()
        {
            bool onLine = false;

            lock (Synchronizer)
            {
                // For an unconnected Printer we return false
                if (!String.IsNullOrEmpty(SerialNumber))
                {
                    onLine = IsPrinterOnline(WindowsPrinterName);
                }
            }

            return onLine;
        }

        public bool IsPrinterOnline()
        {
            bool online = false;
            lock (Synchronizer)
            {
                online = IsPrinterOnline(WindowsPrinterName);
            }

            return online;
        }

        /// <summary>
        /// Checks whether the printer is turned on and online 
        /// </summary>
        /// <param name="printerName">Name of printer</param>
        /// <returns></returns>
        static public bool IsPrinterOnline(String printerName)
        {
            bool online = false;

            if (!String.IsNullOrEmpty(printerName))
            {
                // Every call enumerates all installed printers through WMI; nothing is cached
                // between calls.
                using (ManagementClass printers = new ManagementClass("Win32_Printer"))
                {
                    using (ManagementObjectCollection printerCollection = printers.GetInstances())
                    {
                        foreach (ManagementObject printer in printerCollection)
                        {
                            if (printer != null)
                            {
                                String printerNamePeeked = printer["Name"].ToString();
                                if (printerNamePeeked.Equals(printerName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // The first name match decides: offline if WorkOffline's text
                                    // is "true" in any case or PrinterStatus is 7, otherwise
                                    // online. No match leaves false. Example: "lab" matches queue
                                    // "LAB" with WorkOffline False and PrinterStatus 3, giving
                                    // true.
                                    if ((printer["WorkOffline"].ToString().ToLower().Equals("true")) ||
                                         Convert.ToInt32(printer["PrinterStatus"]) == 7) // 7 = PRINTER_STATUS_OFFLINE
                                    {
                                        online = false;
                                        break;
                                    }
                                    else
                                    {
                                        online = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return online;
        }

        #endregion

        #region Overridables

        public override string TraceGroup
        {
            get { return "WindowsPrinter"; }
        }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            // Check/get specialized communication properties
            WindowsPrinterProperties winPrinterCommProps = Communication.GetProperties() as WindowsPrinterProperties;
            if (winPrinterCommProps == null)
            {
                throw new InvalidOperationException("properties type mismatch");
            }

            // The same SKI370 equivalent type Connect puts in its info string becomes the generic
            // type here; a mismatched properties type throws, as in Connect.
            String generic = winPrinterCommProps.Ski370EquivalentType;

            return new DeviceTypeInformation("WindowsPrinter", "Main", generic);
        }

        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            // Always one entry, even when SerialNumber is empty before Connect.
            return new List<SerialNumberInfo>
            {
                new SerialNumberInfo("WindowsPrinter", "Main", SerialNumber)
            };
        }

        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            IList<VersionInfo> versionInfos = new List<VersionInfo>();

            // An entry only once DeviceType is set, with an empty board id and the assembly
            // version applied in Connect.
            if (!String.IsNullOrEmpty(DeviceType))
            {
                versionInfos.Add(new VersionInfo(DeviceType, "Main",
                                                 "", "Appl", Version));
            }

            return versionInfos;
        }


        public override UInt64 CreateUniqueID()
        {
            // A fixed value, identical for every instance and not derived from the printer, unlike
            // the CRC-based serial number.
            return 141421356237;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.Disposed)
                {
                }
            }
            finally
            {
                // Placed in finally so base disposal runs even if the derived cleanup throws.
                base.Dispose(disposing);
            }
        }

        #endregion
    
    }

}
