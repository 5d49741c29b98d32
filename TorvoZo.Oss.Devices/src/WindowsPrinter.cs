using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Management;
using System.Reflection;
using System.Text;
using Th = System.Threading.Thread;
using Sch = TorvoZo.Communications;
using C = TorvoZo.Oss.Common;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
  public class WindowsPrinter : BaseDevice
	{
		public string WindowsPrinterName
		{
			get { return _windowsPrinterName; }
		}

		private string _windowsPrinterName = string.Empty;

		/// <summary>create an instance of this class assigned to the given communication</summary>
		public WindowsPrinter(Sch.Communication comm) : base(comm)
		{
		}

		private WindowsPrinter()
		{
		}

		/// <summary>
		/// Create from the given device configuration
		/// </summary>
		/// <param name="config">device configuration</param>
		public WindowsPrinter(DeviceConfig config) : base(config)
		{
		}

		/// <summary>
		/// The device specific configuration which should be created with every access to MyConfig.
		/// </summary>
		private WindowsPrinterConfig MyConfig
		{
			get
			{
				// The cast throws if the stored config is of another type; ApplyConfig keeps only
				// WindowsPrinterConfig.
				return (WindowsPrinterConfig)DeviceConfig;
			}
		}

		/// <summary>
		/// Applies device configuration.
		/// </summary>
		/// <param name="config">The configuration.</param>
		public override void ApplyConfig(DeviceConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config", "config must not be a null instance");
			}
			if (!(config is WindowsPrinterConfig))
			{
				throw new InvalidOperationException("no appropriate device config");
			}

			base.ApplyConfig(config);
		}

		/// <summary>Connects to the printer.</summary>
		public override void Connect()
		{
			ConnectImpl();
		}

		public override void ConnectImpl()
		{
			lock (Synchronizer)
			{
				if (ConnectionState == ConnectionState.Connected)
				{
					return;
				}

				// The link must carry WindowsPrinterProperties; any other kind stops Connect
				// before the try, so no Disconnect runs.
				var printerProps = Communication.GetProperties() as Sch.WindowsPrinterProperties;
				if (printerProps == null)
				{
					throw new InvalidOperationException("WindowsPrinter.Connect() - properties type mismatch");
				}

				Trace.Trace.Write("WindowsPrinter.Connect() entered", System.Diagnostics.TraceLevel.Verbose, "WindowsPrinter", "CDL");
				try
				{
					// check if the given printer name can be found inside of the collection of installed printer names
					var printerSettings = WindowsPrinterHelper.CreatePrinterSettings(printerProps.PrinterName);
					if (printerSettings == null)
					{
						throw new DeviceException(DeviceErrorCode.DeviceConnectError, "unknown printer name");
					}
					// The name comes from the resolved settings rather than the configured one, so
					// later lookups use the name as Windows reports it.
					var winPrtName = printerSettings.PrinterName;

					WindowsPrinterHelper.CheckPrinterName(winPrtName);
					_windowsPrinterName = winPrtName;

					// The serial number is a CRC16 of the printer name, so it is stable for one
					// printer name and changes when the name changes.
					string serial = CRC16.Compute(Encoding.ASCII.GetBytes(winPrtName)).ToString();
					Version version = Assembly.GetExecutingAssembly().GetName().Version;
					string topFields = "\"" + winPrtName + "\" (SKI370 Equivalent: " + printerProps.Ski370EquivalentType + ")";

					// TRICK: write all relevant information to base class
					DeviceTypeInformation deviceTypeInfo = CreateTypeInformation();
					// Version information is stored before the online check, and a failing check
					// clears it again through Disconnect.
					ApplyVersionInformation(winPrtName, "WindowsPrinter", string.Empty, serial, version, DateTime.Now, topFields, deviceTypeInfo, false);

					if (!IsPrinterOnline(winPrtName))
					{
						throw new DeviceException(DeviceErrorCode.DeviceError, "printer is off or offline");
					}

					SetDeviceState(DeviceState.Normal);
					SetConnectionState(ConnectionState.Connected);
				}
				catch (Exception e)
				{
					// Any failure, including an offline printer, resets state through Disconnect
					// and reaches the caller as DeviceConnectError.
					Trace.Trace.WriteException("WindowsPrinter.Connect(): Error when trying to connect", e, "WindowsPrinter", "CDL");
					Disconnect();
					throw new DeviceException(DeviceErrorCode.DeviceConnectError, e);
				}

				Trace.Trace.Write("WindowsPrinter.Connect() finished", System.Diagnostics.TraceLevel.Verbose, "WindowsPrinter", "CDL");
			}
		}

		/// <summary>Disconnect from device</summary>
		public override void Disconnect()
		{
			lock (Synchronizer)
			{
				try
				{
					_windowsPrinterName = string.Empty;
					ResetVersionInformation();
					SetDeviceState(DeviceState.Unknown);
					// Exceptions are ignored so that Disconnect can be used as cleanup from the
					// Connect error path.
					SetConnectionState(ConnectionState.Disconnected);
				}
				catch
				{
				}
			}
		}

		/// <summary>Checks whether the connected printer is present and online.</summary>
		/// <returns>true if the printer is connected and online</returns>
		public override bool IsAlive()
		{
			bool isAlive = false;
			lock (Synchronizer)
			{
				// An empty serial number means no successful connect, so no WMI query is made.
				if (!string.IsNullOrEmpty(SerialNumber))
				{
					isAlive = IsPrinterOnline(this.WindowsPrinterName);
				}
			}
			return isAlive;
		}

		public bool IsPrinterOnline()
		{
			lock (Synchronizer)
			{
				return IsPrinterOnline(this.WindowsPrinterName);
			}
		}

		/// <summary>
		/// alternative IsAlive Funktion basierend auf Method entnommen aus http://msdn.microsoft.com/en-us/library/windows/desktop/aa394363%28v=vs.85%29.aspx
		/// </summary>
		/// <param name="printerName"></param>
		/// <returns>true, wenn der Drucker gefunden wurde und online ist</returns>
		public static bool IsPrinterOnline(string printerName)
		{
			bool isAlive = false;
			if (!string.IsNullOrEmpty(printerName))
			{
				// Scans all Win32_Printer instances and takes the first whose Name matches
				// ignoring case.
				using (ManagementClass win32PrinterClass = new ManagementClass("Win32_Printer"))
				{
					using (var printers = win32PrinterClass.GetInstances())
					{
						foreach (ManagementObject printer in printers)
						{
							if (printer != null &&
							    printer["Name"].ToString().Equals(printerName, StringComparison.OrdinalIgnoreCase))
							{
								// now we found our printer
								if (printer["WorkOffline"].ToString().ToLowerInvariant().Equals("true") ||
								    Convert.ToInt32(printer["PrinterStatus"]) == 7)
								{
									return false;
								}

								isAlive = true;
								break;
							}
						}
					}
				}
			}
			// no printer found with name (assumes that printer name is unique here)
			return isAlive;
		}

		#region IDevicesVersionDevice Members

		/// <summary>
		/// Trace the messages within this group.
		/// </summary>
		public override string TraceGroup
		{
			get
			{
				return "WindowsPrinter";
			}
		}

		/// <summary>
		/// Basically creates a Device Type Information object with type and device.
		/// Extended to define a device type.
		/// </summary>
		/// <returns></returns>
		protected override DeviceTypeInformation CreateTypeInformation()
		{
			var printerProps = Communication.GetProperties() as Sch.WindowsPrinterProperties;
			if (printerProps == null)
			{
				throw new InvalidOperationException("properties type mismatch");
			}
			// The device type is the configured SKI370 equivalent, not the Windows driver name.
			var name = printerProps.Ski370EquivalentType;

			DeviceTypeInformation dti = new DeviceTypeInformation("WindowsPrinter", "Main", name);
			return dti;
		}

		/// <summary>
		/// Basically create a Serial Number Information with key "Main" and the Serial Number.
		/// Extended to create a Serial Number Information for each device compentent.
		/// </summary>
		/// <returns></returns>
		protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
		{
			return new List<SerialNumberInfo>
			{
				new SerialNumberInfo("WindowsPrinter", "Main", this.SerialNumber)
			};
		}

		/// <summary>
		/// Basically create a Version Information with key "Main" and the reader version.
		/// </summary>
		/// <returns></returns>
		protected override IList<VersionInfo> CreateVersionInfoCollection()
		{
			var infoColl = new List<VersionInfo>();

			// Without a device type no version entry is produced, so the list may be empty.
			if (!string.IsNullOrEmpty(this.DeviceType))
			{
				infoColl.Add(new VersionInfo(this.DeviceType, "Main", "", "Appl", this.Version));
			}
			return infoColl;
		}
		#endregion

		#region IDevicesUniqueIDDevice Members

		/// <summary>
		/// Create a Unique Id for the Ticket Printer Device.
		/// </summary>
		public override ulong CreateUniqueID()
		{
			ulong id = 0;
			// 0 stands for no ID while not connected; otherwise the ID is a CRC64 of a fixed
			// prefix plus the printer name.
			if (!string.IsNullOrEmpty(SerialNumber))
			{
				string title = "Torvozo.WindowsPrinter " + WindowsPrinterName;

				id = CRC64.Compute( System.Text.Encoding.ASCII.GetBytes( title ) );
			}
			return id;
		}
		#endregion

		/// <summary>
		/// Gets the XML data.
		/// </summary>
		/// <returns></returns>
		public string GetXmlData()
		{
			return null;
		}

		/// <summary>
		///   Releases the unmanaged resources used by the <see cref="WindowsPrinter" /> class and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		///   true to release both managed and unmanaged resources; false to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (!Disposed)
				{
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
}
