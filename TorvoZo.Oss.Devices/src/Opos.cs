using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Opos printer.
	/// </summary>
	/// <remarks>
	/// all members allowed to access within 'lock(Monitor)' (thread safe),
	/// public members must use 'lock(Monitor)'!
	/// </remarks>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public abstract class Opos : BaseDevice
	{
		/// <summary>
		/// Vendor specific device structures and constants for
		/// <see cref="OposStatusUpdateEvent"/>.
		/// </summary>
		public sealed class Constants
		{
			/// <summary>
			/// Holds constants only and cannot be instantiated.
			/// </summary>
			private Constants()
			{
			}

			/// <summary>The unknown device type.</summary>
			public const byte DeviceTypeUnknown = 0;
			/// <summary>The Coder Light device type.</summary>
			public const byte DeviceTypeCoderLight = 1;
			/// <summary>The Cox70 TDM device type.</summary>
			public const byte DeviceTypeCox70TDM = 2;
		}

		/// <summary>
		/// 1 Bit per pixel (b/w).
		/// </summary>
		private const int _bitsPerPixel = 1;

		/// <returns> printable area 48mm x 45.5 mm = 384 pixel x 380 pixel
		/// (8-mm border at each side)</returns>
		private readonly Size _printableArea = new Size(384, 380);
		/// <returns> 384px/48mm=8px/mm</returns>
		private const float _printableAreaHorizontalResolution = 200.0f;
		/// <returns> 380px/45.5mm=8px/mm</returns>
		private const float _printableAreaVerticalResolution = 200.0f;

		/// <summary>
		/// Preheat options of the printer.
		/// </summary>
		public class PreheatOptions
		{
			private int _preheatTemp;
			private int _hystereseTemp;

			/// <summary>
			/// Creates a new instance of the <see cref="PreheatOptions"/> class.
			/// </summary>
			public PreheatOptions()
			{
			}

			/// <summary>
			/// Creates a new instance of the <see cref="PreheatOptions"/> class.
			/// </summary>
			/// <param name="preheatTemp">The preheat temperature.</param>
			/// <param name="hystereseTemp">The hysteresis temperature.</param>
			public PreheatOptions(int preheatTemp, int hystereseTemp)
			{
				_preheatTemp = preheatTemp;
				_hystereseTemp = hystereseTemp;
			}

			/// <summary>
			/// Gets or sets the preheat temperature.
			/// </summary>
			public int PreheatTemp
			{
				get { return _preheatTemp; }
				set { _preheatTemp = value; }
			}

			/// <summary>
			/// Gets or sets the hysteresis temperature.
			/// </summary>
			public int HystereseTemp
			{
				get { return _hystereseTemp; }
				set { _hystereseTemp = value; }
			}
		}

		/// <summary>
		/// The print direction of a barcode.
		/// </summary>
		public enum BarcodeDirection
		{
			/// <summary>Print from left to right.</summary>
			LeftToRight = 1,
			/// <summary>Print from right to left.</summary>
			RightToLeft = 3,
		}

		/// <summary>
		/// Information about the ticket state.
		/// </summary>
		public enum TicketState
		{
			/// <summary>No ticket in the printer.</summary>
			NoTicket = 0,
			/// <summary>Ticket is inserted into the printer.</summary>
			TicketInserted = 1
		};

		/// <summary>
		/// Information about the preheat state.
		/// </summary>
		public enum PreheatState
		{
			/// <summary>The printer is preheating.</summary>
			Preheating = 0,
			/// <summary>The printer is ready for printing.</summary>
			Ready = 1,
		};

		/// <summary>
		/// The kind of version information to request.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
		public enum VersionRequest
		{
			/// <summary>Request the main version.</summary>
			ProgramVersion = 0,
			/// <summary>Request the change date.</summary>
			ChangeDate = 1,
			/// <summary>Request the BLL version.</summary>
			Bll4Protocol = 2,
			/// <summary>Request the boot kernel version.</summary>
			BootKernelVersion = 4,
			/// <summary>Request the LCA version.</summary>
			LcaVersion = 5,
			/// <summary>Request the BLL version.</summary>
			BllVersion = 6,
		}

		#region Fields

		/// <summary>
		/// The Bll4 device for analog kdo.
		/// </summary>
		private OposBll4Device _bll4Device;

		/// <summary>
		/// The human interaction communication.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
		protected OposIO _msgComm;

		/// <summary>
		/// Print buffer cache
		/// </summary>
		private Bitmap _printBufferCache;

		/// <summary>
		/// Oposa device type.
		/// </summary>
		private byte _oposDeviceType;

		/// <summary>
		/// True if the printhead is preheating.
		/// </summary>
		private bool _preheatingEnabled;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="Opos"/> class.
		/// </summary>
		protected Opos()
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="Opos"/> class.
		/// </summary>
		/// <param name="comm">
		/// The communication object.
		/// </param>
		protected Opos(DeviceConfig config) : base(config)
		{
		}

		/// <summary>
		/// The device's version report as XML; the OPOS devices give none.
		/// </summary>
		public string GetXmlData()
		{
			throw new DeviceException(DeviceErrorCode.Unsupported);
		}

		/// <summary>
		/// Builds the serial communication stack of an OPOS device on the given port.
		/// </summary>
		protected static Communication CreateCommunicationStack(string portName)
		{
			return CommunicationFactory.CreateCommunicationStack(OposConfig.CreateCommConfigCollection(portName));
		}

		protected Opos(Communication comm) : base(comm)
		{
			// The message channel is created first because the Bll4 device shares it and the same
			// Synchronizer lock.
			_msgComm = new OposIO(comm, TraceGroup);
			_bll4Device = new OposBll4Device(_msgComm, Synchronizer);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Get the Bll4 device.
		/// </summary>
		/// <value>The Bll4 device.</value>
		public OposBll4Device Bll4Device
		{
			get { return _bll4Device; }
		}

		#endregion

		#region Abstract Methods

		/// <summary>
		/// Gets the printer type name.
		/// </summary>
		/// <returns>The printer type name as string.</returns>
		public abstract string GetPrinterTypeName();

		/// <summary>
		/// Execute the boot enter service command for the subdevice.
		/// </summary>
		/// <param name="exit">
		///	If false, enter polling mode and reboot.
		///	If true, exit from polling mode and reboot.
		///	</param>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords",
			MessageId = "Exit")]
		public virtual void SubdeviceBoot(bool exit)
		{
			// Printers without a subdevice (Cox70TDM) have no such command.
			throw new DeviceException(DeviceErrorCode.Unsupported);
		}

		/// <summary>
		/// Start the download for the subdevice firmware image.
		/// </summary>
		/// <param name="data">
		///	The firmware image data.
		///	</param>
		public virtual void SubdeviceDownload(
			byte[] data
			)
		{
			throw new DeviceException(DeviceErrorCode.Unsupported);
		}

		/// <summary>
		/// Get the BLL version.
		/// </summary>
		/// <returns>
		///	The BLL version.
		///	</returns>
		protected abstract string GetBLLVersion();

		/// <summary>
		/// Check printer type.
		/// </summary>
		protected abstract void CheckOposDeviceType();

		/// <summary>
		/// Eject ticket.
		/// </summary>
		public abstract void EjectTicket();

		/// <summary>
		/// Enter boot.
		/// </summary>
		public abstract void EnterBoot();

		#endregion

		#region Abstract OnXxx Methods

		#endregion

		#region Event OnXxx Methods

		#endregion

		#region Methods

		/// <summary>
		/// Releases the managed resources used by component.
		/// </summary>
		/// <param name="disposing">
		/// True to release both managed and unmanaged resources,
		/// otherwise false to release only the unmanaged resources.
		/// </param>
		override protected void Dispose(
			bool disposing
			)
		{
			try
			{
				// Disconnect runs only on explicit disposal and only once. base.Dispose runs even
				// if Disconnect throws.
				if (!Disposed)
				{
					if (disposing)
					{
						Disconnect();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// In device configuration a new communication stack has changed -> call this method
		/// </summary>
		protected void ApplyNewCommunicationStack(Communication comm)
		{
			if (comm == null)
			{
				throw new ArgumentNullException("comm");
			}

			lock (Synchronizer)
			{
				if (Communication != null)
				{
					Communication.Dispose();
					Communication = null;
					SetConnectionState(ConnectionState.Disconnected);
				}

				Communication = comm;
				_msgComm = new OposIO(comm, TraceGroup);
				_bll4Device = new OposBll4Device(_msgComm, Synchronizer);
			}
		}

		/// <summary>
		/// Connects the device.
		/// </summary>
		protected void ConnectToOposDevice()
		{
			lock (Synchronizer)
			{
				if (ConnectionState == ConnectionState.Connected)
				{
					return;
				}

				Trace.Write("Opos.Connect() entered", TraceLevel.Verbose, TraceGroup, "CDL");

				try
				{
					_preheatingEnabled = false;
					// Resetting to Unknown makes the OposDeviceType getter probe the device again
					// after a reconnect, instead of reusing the type of a previous device.
					_oposDeviceType = Constants.DeviceTypeUnknown;

					// The security layer stays off during connect and all version queries. It is
					// switched on only after every unsecured probe has finished.
					_msgComm.DisableSec();
					Communication.Connect();

					// The device type must be known before the version refresh, because
					// RefreshVersionInformationImpl reads OposDeviceType to choose the physical
					// module type string.
					CheckOposDeviceType();

					// retrieve version information
					RefreshVersionInformation();

					String bllVersion = GetBLLVersion();
					bool bll22Available = false;
					if (!String.IsNullOrEmpty(bllVersion) &&
						bllVersion.Length > 9)
					{
						// Skips the first character and parses the next eight as a Version. For
						// example, "02.00.05" parses to Version(2,0,5), Major 2 and Minor 0, which
						// sets bll22Available. The Length > 9 guard ensures index 1..8 exists.
						// Text that does not parse throws, and Connect turns that into a connect
						// error.
						Version bllVer = new Version(bllVersion.Substring(1, 8));
						if ((bllVer.Major == 2) && (bllVer.Minor == 0))
						{
							bll22Available = true;
						}
					}

					String operatingMode = GetPrinterVersion(VersionRequest.BootKernelVersion);

					_msgComm.EnableSec();

					// set new device state coherent to the
					// last printer version request
					SetDeviceState(bll22Available);

					// set new connection state
					SetConnectionState(ConnectionState.Connected);
				}
				catch (Exception exc)
				{
					// Any failure during connect goes through Disconnect so the session, cached
					// type and preheat flag are reset. The cause is wrapped as DeviceConnectError.
					Disconnect();
					throw new DeviceException(DeviceErrorCode.DeviceConnectError, exc);
				}

				Trace.Write("Opos.Connect() finished", TraceLevel.Verbose, TraceGroup, "CDL");
			}
		}

		/// <summary>
		/// Disconnects the device.
		/// </summary>
		override public void Disconnect()
		{
			lock (Synchronizer)
			{
				Trace.Write("Opos.Disconnect() entered", TraceLevel.Verbose, TraceGroup, "CDL");

				try
				{
					_msgComm.ResetSecSession();
					Communication.Disconnect();

					// set new device state coherent to the
					// last printer version request
					SetDeviceState(DeviceState.Unknown);

					// set new connection state
					SetConnectionState(ConnectionState.Disconnected);
				}
				catch
				{
				}
				finally
				{
					// Repeated in finally so the security session and cached state are reset even
					// if Communication.Disconnect throws. Exceptions from the try block are
					// swallowed, so Dispose and the connect failure path can always call this.
					_msgComm.ResetSecSession();
					_oposDeviceType = Constants.DeviceTypeUnknown;
					_preheatingEnabled = false;
					ClearBWBufferCache();
				}

				Trace.Write("Opos.Disconnect() finished", TraceLevel.Verbose, TraceGroup, "CDL");
			}
		}

		/// <summary>
		/// Determines whether the BLL Module is present.
		/// </summary>
		/// <returns>
		/// True if the BLL Module is present, otherwise false.
		/// </returns>
		private bool IsBll4ModulePresent()
		{
			bool bPresent = true;

			// Only the Coder Light type is probed. Every other type is reported as present without
			// a device query. The three coding-module error codes mean absent; any other device
			// error propagates.
			if (OposDeviceType == Constants.DeviceTypeCoderLight)
			{
				try
				{
					_bll4Device.GetSetupParam(1);
				}
				catch (OposDeviceException exc)
				{
					if ((exc.OposErrorCode == OposErrorCode.CodingModuleError) ||
						(exc.OposErrorCode == OposErrorCode.CodingModuleError2) ||
						(exc.OposErrorCode == OposErrorCode.CodingModuleError3))
					{
						bPresent = false;
					}
					else
					{
						throw;
					}
				}
			}

			return bPresent;
		}

		/// <summary>
		/// Refresh version information.
		/// </summary>
		internal void RefreshVersionInformation()
		{
			Trace.Write("Opos.RefreshVersionInformation() entered", TraceLevel.Verbose, TraceGroup, "CDL");
			ClearVersionInformationMain();
			ClearVersionInformationBll4();
			RefreshVersionInformationImpl();
			Trace.Write("Opos.RefreshVersionInformation() finished", TraceLevel.Verbose, TraceGroup, "CDL");
		}

		/// <summary>
		/// Clear and remove all version information from
		/// main module.
		/// </summary>
		private void ClearVersionInformationMain()
		{
			ResetVersionInformation();
		}

		/// <summary>
		/// Refresh version information.
		/// </summary>
		private void RefreshVersionInformationImpl()
		{
			Trace.Write("Opos.RefreshVersionInformationImpl() entered", TraceLevel.Verbose, TraceGroup, "CDL");

			//
			// retrieve version information of opos printer
			// sample data: "V1.24.34"
			//
			String programVersion = GetPrinterVersion(VersionRequest.ProgramVersion);
			// Drops the leading character, so "V1.24.34" becomes "1.24.34" and then
			// Version(1,24,34). A reply with fewer than three dot-separated parts throws
			// IndexOutOfRangeException. A non-numeric part throws FormatException.
			programVersion = programVersion.Substring(1);
			string[] programVersionSplit = programVersion.Split('.');
			Version version = new Version(
				int.Parse(programVersionSplit[0], CultureInfo.InvariantCulture),
				int.Parse(programVersionSplit[1], CultureInfo.InvariantCulture),
				int.Parse(programVersionSplit[2], CultureInfo.InvariantCulture));

			//
			// handle version date as string
			// sample date: "2006-08-18"
			//
			String programChangeDate = GetPrinterVersion(VersionRequest.ChangeDate);
			// The date is expected as year-month-day numbers. A wrong part count or an
			// out-of-range month or day throws.
			string[] programChangeDateSplit = programChangeDate.Split('-');
			DateTime versionTime = new DateTime(
				int.Parse(programChangeDateSplit[0], CultureInfo.InvariantCulture),
				int.Parse(programChangeDateSplit[1], CultureInfo.InvariantCulture),
				int.Parse(programChangeDateSplit[2], CultureInfo.InvariantCulture));

			//
			// retrieve main module LCA version
			//
			String lcaVersion = GetPrinterVersion(VersionRequest.LcaVersion);

			//
			// retrieve main module BLL version
			//
			String bllVersion = GetBLLVersion();
			bool bll22Available = false;

			if (!String.IsNullOrEmpty(bllVersion) && bllVersion.Length > 9)
			{
				// self refresh version information for Bll4
				RefreshVersionInformationBll4(bllVersion);

				Version bllVer = new Version(bllVersion.Substring(1, 8));
				if ((bllVer.Major == 2) && (bllVer.Minor == 0))
				{
					bll22Available = true;
				}
			}

			// Retrieve serial number:
			String serialNumber = String.Empty;
			// The serial number is read from the key detector only when BLL 2.0 was not found.
			// Otherwise it stays empty.
			if (!bll22Available)
			{
				serialNumber = GetKeyDetectorId().ToString(
						CultureInfo.InvariantCulture);
			}

			// Retrieve device type:
			String deviceType = GetPrinterTypeName();

			String physicalModuleType = "SDxxx";
			if (OposDeviceType == Constants.DeviceTypeCoderLight)
			{
				physicalModuleType = "SD811";
			}
			else if (OposDeviceType == Constants.DeviceTypeCox70TDM)
			{
				physicalModuleType = "SD513";
			}

			//
			// create version information string
			//
			StringBuilder vision = new StringBuilder();
			vision.Append("V");
			vision.Append(version.ToString(3));
			vision.Append("  ");
			// ToShortDateString uses the current culture, so the version string differs between
			// machines.
			vision.Append(versionTime.ToShortDateString());
			vision.Append(", LCA: ");
			vision.Append(lcaVersion);
			// Same test as above, so the BLL line appears exactly when the Bll4 version
			// information was refreshed.
			if (!String.IsNullOrEmpty(bllVersion) && bllVersion.Length > 9)
			{
				vision.Append(Environment.NewLine);
				vision.Append("BLL: ");
				vision.Append(bllVersion);
			}
			String versionString = vision.ToString();

			DeviceTypeInformation typeInformation = CreateTypeInformation();

			ApplyVersionInformation(deviceType, physicalModuleType, serialNumber,
				version, versionTime, versionString, typeInformation, bll22Available);
			Trace.Write("Opos.RefreshVersionInformationImpl() finished", TraceLevel.Verbose, TraceGroup, "CDL");
		}

		#endregion

		#region Opos specific Properties

		/// <summary>
		/// Gets the (last) device type of the printer.
		/// </summary>
		/// <remarks>
		/// If the <see cref="Opos.GetOposDeviceType()"/>-method needs to be called,
		/// a device protocol (DLL) connection exception can occur.
		/// </remarks>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		public byte OposDeviceType
		{
			get
			{
				if (_oposDeviceType == Constants.DeviceTypeUnknown)
				{
					// Lazy probe. GetOposDeviceType either returns Coder Light or Cox70, or
					// throws, so after the first successful call the device is not queried again
					// until the type is reset.
					_oposDeviceType = GetOposDeviceType();
				}
				return _oposDeviceType;
			}
		}

		#endregion

		#region Opos specific Methods

		/// <summary>
		/// Gets the device type of the printer.
		/// </summary>
		/// <returns>
		/// The printer device type as byte.
		/// </returns>
		/// <remarks>
		/// Background:
		/// One protocol variant is used for 2 different printer types,
		/// so they must be differed before first usage of this protocol.
		/// </remarks>
		public byte GetOposDeviceType()
		{
			byte type = Constants.DeviceTypeUnknown;
			try
			{
				// try to check the BLL version
				GetPrinterVersion(VersionRequest.BllVersion);
				// A successful BLL version request identifies Coder Light. InvalidCommand
				// identifies Cox70. Any other device error is passed on, and the type stays
				// Unknown.
				type = Constants.DeviceTypeCoderLight;
			}
			catch (OposDeviceException exc)
			{
				// check FFx01 message as printer version message from Coder Light
				if (exc.OposErrorCode == OposErrorCode.InvalidCommand)
				{
					// We have Cox70, the device doesn't know this command
					// That's not a bug!
					type = Constants.DeviceTypeCox70TDM;
				}
				else
				{
					throw;
				}
			}
			return type;
		}

		/// <summary>
		/// Create a unique id as serial number.
		/// </summary>
		/// <returns>
		/// The created identifier.
		/// </returns>
		override public UInt64 CreateUniqueID()
		{
			UInt64 uniqueID = 0x0;
			uniqueID = GetMainBoardId();
			return uniqueID;
		}

		/// <summary>
		/// Clear and remove all version information from Bll4 subdevice.
		/// </summary>
		/// <remarks>
		/// All fields must be null, because Bll2 or Bll10 is already existing,
		/// but not a Bll4 or higher version protocol.
		/// </remarks>
		private void ClearVersionInformationBll4()
		{
			_bll4Device.ResetVersionInformation();
			_bll4Device.ResetApplicationVersionInfo();
			_bll4Device.BootloaderVersionInfo = null;
			_bll4Device.ScriptPackageVersionInfo = null;
		}

		/// <summary>
		/// Refresh version information.
		/// only for Bll4 Protocol.
		/// </summary>
		/// <param name="bll4VersionString"></param>
		internal void RefreshVersionInformationBll4(
			String bll4VersionString
			)
		{
			String deviceId = _bll4Device.GetId().ToString();

			// create Bll4 extended version info:
			ApplicationVersionInfo bll4VersionInfo =
				_bll4Device.CreateExtendedVersionInfo(bll4VersionString, deviceId);


			// set Bll4 extended version info:
			_bll4Device.ApplyVersionInformation(bll4VersionInfo);

			// is the physical device a touchTec device?
			if (bll4VersionInfo.DeviceType.Equals("SD805",
				StringComparison.OrdinalIgnoreCase))
			{
				// create Bll4 touchTec boot loader version info:
				_bll4Device.BootloaderVersionInfo =
					_bll4Device.CreateBootloaderVersionInfo("SD805", deviceId,
					new DateTime(1970, 1, 1));

				// create Bll4 touchTec script package version info:
				_bll4Device.ScriptPackageVersionInfo =
					_bll4Device.CreateScriptPackageVersionInfo("SD805", deviceId,
					new DateTime(1970, 1, 1));
			}

			// create version string:
			String versionString = bll4VersionInfo.VersionString;

			// create type information:
			DeviceTypeInformation typeInformation =
				Bll4Device.CreateTypeInformation(bll4VersionString);

			// Tell new global version information,
			// hence Bll4Device is already ready.
			_bll4Device.ApplyVersionInformation(
				bll4VersionInfo.DeviceType,
				bll4VersionInfo.BoardId,
				bll4VersionInfo.SerialNumber,
				bll4VersionInfo.FwVersion,
				bll4VersionInfo.VersionDate,
				versionString,
				typeInformation,
				bll4VersionInfo.BootKernel
				);
		}

		/// <summary>
		/// Wait for BLL bootup completed.
		/// </summary>
		internal void InitBll4()
		{
			// device have BLL board
			if (Bll4Device.ApplicationVersionInfo != null)
			{
				// Wait until the hardware is up and running (here: wait until ready)!
				_bll4Device.WaitUntilReady(3500);
			}
		}

		/// <summary>
		/// Sets up the printer ready for printing.
		/// </summary>
		internal void InitPrinter()
		{
			// Clears both the printer buffer and the local copy, so a later warm-up retry cannot
			// resend an image from a previous session.
			ClearBWBuffer();
			ClearBWBufferCache();

			// copy preheat options temporarily
			PreheatOptions options = ReadPreheatOptions();
			// Writes back exactly the values just read, so the printer has its preheat options set
			// explicitly before warm-up is enabled.
			WritePreheatOptions(options);

			// enable
			EnablePrinterWarmUp(true);
		}

		/// <returns> 32x45.5=1456 Bytes (too much for bitmap)</returns>
		public int BitsPerPixel
		{
			get { return _bitsPerPixel; }
		}

		/// <summary>
		/// Gets the printable area width in pixels.
		/// </summary>
		/// <value>The width.</value>
		public int Width
		{
			get { return _printableArea.Width; }
		}

		/// <summary>
		/// Gets the printable area height in pixels.
		/// </summary>
		/// <value>The height.</value>
		public int Height
		{
			get { return _printableArea.Height; }
		}

		/// <summary>
		/// Gets the printer horizontal resolution.
		/// </summary>
		/// <value>The horizontal resolution.</value>
		public float HorizontalResolution
		{
			get { return _printableAreaHorizontalResolution; }
		}

		/// <summary>
		/// Gets the printer vertical resolution.
		/// </summary>
		/// <value>The vertical resolution.</value>
		public float VerticalResolution
		{
			get { return _printableAreaVerticalResolution; }
		}

		/// <summary>
		/// Check a response from the printer, if it is error or unsolicitated,
		/// if so: throw an OposException.
		/// </summary>
		/// <param name="response">The response from the printer.</param>
		private static void CheckResponse(byte[] response)
		{
			if ((response == null) || (response.Length == 0))
			{
				throw new DeviceException(DeviceErrorCode.MessageNoResponse);
			}

			if (IsErrorMessage(response))
			{
				// IsErrorMessage guarantees at least two bytes, so byte 1 holds the code. NoError
				// and PrintingNoError pass through. Such a reply still starts with 0x46, so
				// callers that expect an echoed command byte reject it as unexpected.
				OposErrorCode error = (OposErrorCode)response[1];
				switch (error)
				{
					// No error:
					case OposErrorCode.NoError:
					case OposErrorCode.PrintingNoError:
						break;

					// Some error:
					default:
						throw new OposDeviceException(error);
				}
			}
		}

		/// <summary>
		/// Check the argument response message is OK  message.
		/// </summary>
		/// <param name="msg"></param>
		/// <returns>True, if response message is OK </returns>
		private static bool IsOkMessage(byte[] msg)
		{
			return (msg != null) && (msg.Length == 2) &&
				msg[0] == 0x46 && msg[1] == 0x80;
		}

		/// <summary>
		/// Check the argument response message is an error message.
		/// </summary>
		/// <param name="msg"></param>
		/// <returns>True, if response message is an error message.</returns>
		private static bool IsErrorMessage(byte[] msg)
		{
			return (msg != null) && (msg.Length > 1) && msg[0] == 0x46;
		}

		/// <summary>
		/// Check the argument response message is an acknowledge message.
		/// </summary>
		/// <param name="msg"></param>
		/// <returns>True, if response message is an acknowledge message.</returns>
		private static bool IsAckMessage(byte[] msg)
		{
			return (msg != null) && (msg.Length == 1) && msg[0] == 0x51;
		}

		/// <summary>
		/// Get the printer program version.
		/// </summary>
		/// <returns>The printer version string.</returns>
		public string GetPrinterVersion()
		{
			return GetPrinterVersion(VersionRequest.ProgramVersion);
		}

		/// <summary>
		/// Get the printer program version.
		/// </summary>
		/// <param name="request">The switch for different version requests.</param>
		/// <returns>The printer version string.</returns>
		public string GetPrinterVersion(
			VersionRequest request
			)
		{
			string version = string.Empty;
			byte[] command = new byte[2] { 0x53, (byte)request };
			byte[] response;

			lock (Synchronizer)
			{
				response = CommandDirect(command);

				// CheckResponse has already thrown on a null or empty reply, so byte 0 always
				// exists here. The first reply byte must echo the command byte.
				if (response[0] != 0x53)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
				// ==>> RESPONSE
				// '0x53': alphanumeric string ( "x.y.z" ), zero terminated
				else if (response.Length <= 1)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}
				else
				{
					// Every byte after the echo is decoded as ASCII, so a terminating byte sent by
					// the device is kept in the returned string.
					version = System.Text.Encoding.ASCII.GetString(
						response, 1, response.Length - 1);
				}
			}
			return version;
		}

		/// <summary>
		/// Get Key Detector Identification from BLL module.
		/// </summary>
		/// <returns>The key detector identification number.</returns>
		public uint GetKeyDetectorId()
		{
			return _bll4Device.GetId();
		}

		/// <summary>
		/// Gets the main board Identification from printer.
		/// </summary>
		/// <returns>
		/// The main board Identification number.
		/// </returns>
		public uint GetMainBoardId()
		{
			uint mainBoardId = 0;
			byte[] command = new byte[1] { 0x44 };
			byte[] response;

			lock (Synchronizer)
			{
				response = CommandDirect(command);

				if (response[0] != 0x44)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
				// ==>> RESPONSE
				// '0x44': main board id, 4 bytes, high byte first
				else if (response.Length != 5)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}
				else
				{
					//MOTOROLA <--> INTEL
					DeviceHelper.SwapBytes(response, 1, 4);
					//-------------------
					mainBoardId = BitConverter.ToUInt32(response, 1);
				}
			}
			return mainBoardId;
		}

		/// <summary>
		/// Send a command to the printer, and get the response.
		/// </summary>
		/// <param name="command">The command buffer.</param>
		/// <returns>The response buffer.</returns>
		private byte[] CommandDirect(byte[] command)
		{
			return CommandDirect(command, 5000);
		}

		/// <summary>
		/// Send a command to the printer, and get the response.
		/// </summary>
		/// <param name="command">The command buffer.</param>
		/// <param name="timeout">Timeout in milliseconds.</param>
		/// <returns>The response buffer.</returns>
		private byte[] CommandDirect(byte[] command, int timeout)
		{
			// The reply is checked before it is returned, so a device error code surfaces as an
			// OposDeviceException.
			byte[] response = _msgComm.SendMessage(command, command.Length, timeout);
			CheckResponse(response);
			return response;
		}

		/// <summary>
		/// Send a command to the printer.
		/// </summary>
		/// <param name="command">The command string.</param>
		[SuppressMessage(
			"Microsoft.Naming",
			"CA1719:ParameterNamesShouldNotMatchMemberNames", MessageId = "0#")]
		protected void Command(byte[] command)
		{
			Command(command, 5000);
		}

		/// <summary>
		/// Send a command to the printer.
		/// </summary>
		/// <param name="command">The command string.</param>
		/// <param name="timeout">Timeout in milliseconds.</param>
		[SuppressMessage(
			"Microsoft.Naming",
			"CA1719:ParameterNamesShouldNotMatchMemberNames", MessageId = "0#")]
		protected void Command(byte[] command, int timeout)
		{
			byte[] response = _msgComm.SendMessage(command, command.Length, timeout);
			CheckResponse(response);
		}

		/// <summary>
		/// Check whether the connection is really alive.
		/// </summary>
		/// <returns>True if connection is alive.</returns>
		override public bool IsAlive()
		{
			// Any exception from the version request, including protocol errors, counts as not
			// alive.
			bool ret = false;
			try
			{
				GetPrinterVersion();
				ret = true;
			}
			catch
			{
			}
			return ret;
		}

		/// <summary>
		/// Sets the printer's LED.
		/// </summary>
		public void SetLed()
		{
			byte[] command = new byte[5] { 0x75, 3, 0x0f, 1, 1 };
			lock (Synchronizer)
			{
				Command(command);
			}
		}

		/// <summary>
		/// Get SetupValue.
		/// </summary>
		/// <param name="which">Which SetupValue.</param>
		/// <returns>The number value array.</returns>
		public byte[] GetSetupValue(
			int which
			)
		{
			byte[] ret = new byte[0];
			byte[] command = new byte[2] { 0x070, (byte)which };
			byte[] response;

			lock (Synchronizer)
			{
				// Uses a shorter 2500 ms timeout instead of the 5000 ms default.
				response = CommandDirect(command, 2500);

				if (response[0] != 0x70)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
				//=>RESPONSE:immer nur 1 Zahl: byte (which=2,bei CoderLight), int (which=1)
				else
				{
					// Returns the payload after the echo byte as raw bytes, without interpreting
					// them. A one-byte reply yields an empty array.
					ret = new byte[response.Length - 1];
					Array.Copy(response, 1, ret, 0, response.Length - 1);
				}
			}
			return ret;
		}

		/// <summary>
		/// Determines whether there is a ticket inserted into
		/// the opos device.
		/// </summary>
		/// <returns>
		/// True if the ticket is inserted into the opos device,
		/// otherwise false.
		/// </returns>
		public bool IsTicketInserted()
		{
			// Issues a device query on every call; the result is not cached.
			return GetTicketState() == TicketState.TicketInserted;
		}

		/// <summary>
		/// Determines whether device supports compression.
		/// </summary>
		/// <returns>
		/// True if the printer supports compression, otherwise false.
		/// </returns>
		public bool IsCompressionSupported()
		{
			return true;
		}

		/// <summary>
		/// Determines whether device supports preheat status request.
		/// </summary>
		/// <returns>
		/// True if the printer supports preheat status, otherwise false.
		/// </returns>
		public bool IsPreheatStatusSupported()
		{
			return true;
		}

		/// <summary>
		/// Determines whether device supports erasing the ticket.
		/// </summary>
		/// <returns>
		/// True if the printer supports erase action, otherwise false.
		/// </returns>
		public bool IsEraseSupported()
		{
			return true;
		}

		/// <summary>
		/// Determines whether device supports preheating.
		/// </summary>
		/// <returns>
		/// True if the printer supports preheating, otherwise false.
		/// </returns>
		public bool IsPreheatingSupported()
		{
			return true;
		}

		/// <summary>
		/// Determines whether the printer head is preheating.
		/// </summary>
		/// <returns>
		/// True if the printer head is preheating, otherwise false.
		/// </returns>
		public bool IsPreheatingEnabled()
		{
			bool isPreheating;

			lock (Synchronizer)
			{
				isPreheating = _preheatingEnabled;
			}

			return isPreheating;
		}

		/// <summary>
		/// Sets the printer preheating state.
		/// </summary>
		/// <param name="enable">True to enable, otherwise false.</param>
		public void SetPreheating(bool enable)
		{
			if (!IsPreheatingSupported())
			{
				throw new NotSupportedException("preheating not supported");
			}

			byte[] command = new byte[2] { 0x61, (enable ? (byte)1 : (byte)0) };

			lock (Synchronizer)
			{
				Command(command);
				// Updated only after the device accepted the command, so a failed command leaves
				// the flag unchanged.
				_preheatingEnabled = enable;
			}
		}

		/// <summary>
		/// Gets the current printer heat up options.
		///	</summary>
		///	<returns>
		///	The heat up options of the printer.
		///	</returns>
		public PreheatOptions ReadPreheatOptions()
		{
			if (!IsPreheatingSupported())
			{
				throw new NotSupportedException("preheating not supported");
			}

			PreheatOptions options = new PreheatOptions();
			byte[] command = new byte[1] { 0x79 };
			byte[] response;
			byte[] temp;
			int preheatTemp;
			int hystereseTemp;

			lock (Synchronizer)
			{
				response = CommandDirect(command);

				if (response[0] != 0x79)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
				// ==>> RESPONSE
				// 0x79: 
				// Number of actual sensor values: 1 byte
				// sensor value 1: 2 bytes, HB first
				// Number of set points: 1 byte
				// set point 1: 2 bytes, HB first
				else if (response.Length < 5)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}
				else
				{
					temp = new byte[2];

					temp[0] = response[2];
					temp[1] = response[1];
					// Bytes 1-2 and 3-4 are read as signed 16-bit values, high byte first. For
					// example, 0x01 0x2C gives 300.
					preheatTemp = BitConverter.ToInt16(temp, 0);

					temp[0] = response[4];
					temp[1] = response[3];
					hystereseTemp = BitConverter.ToInt16(temp, 0);

					options = new PreheatOptions(preheatTemp, hystereseTemp);
				}
			}

			return options;
		}

		/// <summary>
		/// Writes a printer heat up options to the printer.
		/// </summary>
		/// <param name="options">The heat up options to write to the printer.</param>
		public void WritePreheatOptions(PreheatOptions options)
		{
			if (options == null)
			{
				throw new ArgumentNullException("options");
			}

			if (!IsPreheatingSupported())
			{
				throw new NotSupportedException("preheating not supported");
			}

			byte[] command = new byte[5] { 0x78, 0, 0, 0, 0 };
			// The value is truncated to 16 bits and sent high byte first. For example, 300
			// (0x012C) becomes command[1]=0x01 and command[2]=0x2C.
			byte[] temp = BitConverter.GetBytes((short)options.PreheatTemp);

			command[1] = temp[1];
			command[2] = temp[0];

			temp = BitConverter.GetBytes((short)options.HystereseTemp);

			command[3] = temp[1];
			command[4] = temp[0];

			lock (Synchronizer)
			{
				Command(command);
			}
		}

		/// <summary>
		/// Gets the current preheat state.
		/// </summary>
		/// <returns>
		/// True if the printer is ready, otherwise false.
		/// </returns>
		public PreheatState GetCurrentPreheatState()
		{
			if (!IsPreheatingSupported())
			{
				throw new NotSupportedException("preheating is not supported");
			}

			if (!IsPreheatStatusSupported())
			{
				throw new NotSupportedException("preheat status request is not supported");
			}

			PreheatState state = PreheatState.Preheating;
			byte[] command = new byte[1] { (byte)0x63 };
			byte[] response;

			lock (Synchronizer)
			{
				response = CommandDirect(command);

				if (response[0] != 0x63)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
				// ==>> RESPONSE
				// 0x63: 
				// Actual temperature of the printhead in signed 8.8bit format,
				// high byte first: 2 bytes
				// Printhead preheating state: 0 means preheating, 1 means printer ready
				// for printing: 1 byte
				else if (response.Length < 4)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}

				// Only 0x01 means ready. Any other state byte is reported as preheating.
				if (response[3] == 0x01)
				{
					state = PreheatState.Ready;
				}
			}

			return state;
		}

		/// <summary>
		/// Gets the printer preheat temperature in floating point format.
		/// </summary>
		/// <returns>
		/// The preheat temperature as signed integer value.
		/// </returns>
		public int GetCurrentPreheatTemp()
		{
			int temp = 0;
			byte[] command = new byte[1] { 0x63 };
			byte[] response;
			byte[] temporary;

			lock (Synchronizer)
			{
				response = CommandDirect(command);

				if (response[0] != 0x63)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
				// ==>> RESPONSE
				// 0x63: 
				// Actual temperature of the printhead in signed 8.8bit format,
				// high byte first: 2 bytes
				// Printhead preheating state: 0 means preheating, 1 means printer ready
				// for printing: 1 byte
				else if (response.Length < 3)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}
				else
				{
					// Returns the raw signed 16-bit value without scaling. A printhead reading of
					// 26.5 in 8.8 format, bytes 0x1A 0x80, comes back as 6784.
					temporary = new byte[2] { response[2], response[1] };
					temp = BitConverter.ToInt16(temporary, 0);
				}
			}
			return temp;
		}

		/// <summary>
		/// Waits until printer is ready (waits for preheating is complete).
		/// </summary>
		/// <param name="timeout">The timeout in milliseconds.</param>
		public void WaitUntilTemperatureStabilized(int timeout)
		{
			if (!IsPreheatingEnabled())
			{
				return;
			}

			float current;
			float target = ReadPreheatOptions().PreheatTemp;
			// The timeout is measured against wall-clock time, so a clock change can shorten or
			// lengthen the wait.
			DateTime start = DateTime.Now;

			do
			{
				current = GetCurrentPreheatTemp();
				// Polls every 250 ms until the reading is at or below the target or the timeout
				// expires. On timeout it returns without an error. With preheating off it returns
				// at once.
				if (current <= target)
				{
					break;
				}
				Thread.Sleep(250);
			}
			while (!TimeHelper.IsTimeExpired(start, timeout));
		}

		/// <summary>
		/// Gets the raw value of the ticket state.
		/// </summary>
		/// <returns>
		/// The ticket state raw value.
		/// </returns>
		public byte GetTicketStateRaw()
		{
			byte bRet = 0;
			byte[] command = new byte[1] { 0x054 };
			byte[] response;

			lock (Synchronizer)
			{
				response = CommandDirect(command);

				if (response[0] != 0x54)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
				// ==>> REPONSE
				// 0x54:
				// '1': ticket ready
				// '0': no ticket
				else if (response.Length < 2)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}

				bRet = response[1];
			}

			return bRet;
		}

		/// <summary>
		/// Gets the ticket state. 
		/// </summary>
		/// <returns>
		/// The ticket state.
		/// </returns>
		public TicketState GetTicketState()
		{
			TicketState retTicketState = TicketState.NoTicket;
			byte[] command = new byte[1] { 0x054 };
			byte[] response;

			lock (Synchronizer)
			{
				response = CommandDirect(command);

				if (response[0] != 0x54)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
				// ==>> REPONSE
				// 0x54:
				// '1': ticket ready
				// '0': no ticket
				else if (response.Length < 2)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}
				else if (DeviceHelper.TestBit(response[1], 0))
				{
					retTicketState = TicketState.TicketInserted;
				}
			}

			return retTicketState;
		}

		/// <summary>
		/// Gets the print intensity in percent.
		/// </summary>
		/// <returns>
		/// The print intensity in percent.
		/// </returns>
		public int GetPrintIntensity()
		{
			int printIntensity = 100;
			byte[] command = new byte[2] { 0x2b, 0x6c };
			byte[] response;

			lock (Synchronizer)
			{
				response = CommandDirect(command);

				// The length is checked before the echo bytes are read. The reply must repeat both
				// command bytes, and byte 2 is returned as 0..255.
				if (response.Length < 3)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}
				else if ((response[0] != 0x2b) || (response[1] != 0x6c))
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}

				printIntensity = response[2];
			}

			return printIntensity;
		}

		/// <summary>
		/// Sets the print intensity in percent.
		/// </summary>
		/// <param name="printIntensity">The print intensity in percent in range [50..100].</param>
		public void SetPrintIntensity(int printIntensity)
		{
			// The cast keeps only the low 8 bits, and nothing checks the range. For example, 300
			// is sent as 44.
			byte[] command = new byte[3] { 0x2b, 0x4c, (byte)printIntensity };

			lock (Synchronizer)
			{
				// take 7.5s since this command writes to cpu flash memory
				Command(command, 7500);
			}
		}

		/// <summary>
		/// Gets the erase intensity in percent.
		/// </summary>
		/// <returns>
		/// The erase value in the range 0 to 100.
		/// </returns>
		public int GetEraseIntensity()
		{
			int eraseIntensity = 100;
			byte[] command = new byte[2] { 0x2b, 0x64 };
			byte[] response;

			lock (Synchronizer)
			{
				response = CommandDirect(command);

				if (response.Length < 3)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}
				else if ((response[0] != 0x2b) || (response[1] != 0x64))
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}

				eraseIntensity = response[2];
			}

			return eraseIntensity;
		}

		/// <summary>
		/// Sets the erase intensity in percent.
		/// </summary>
		/// <param name="eraseIntensity">The erase intensity in percent.</param>
		public void SetEraseIntensity(int eraseIntensity)
		{
			byte[] command = new byte[3] { 0x2b, 0x44, (byte)eraseIntensity };

			lock (Synchronizer)
			{
				// take 7.5s since this command writes to cpu flash memory
				Command(command, 7500);
			}
		}

		/// <summary>
		/// Gets the layout bits data from bitmap a known format.
		/// </summary>
		/// <param name="bitmap">
		/// The System.Drawing.Bitmap value to convert.
		/// </param>
		/// <returns>
		/// The bit array result.
		/// </returns>
		public static unsafe BitArray GetLayoutBits(Bitmap bitmap)
		{
			int nWidth = bitmap.Width;
			int nHeight = bitmap.Height;

			BitArray layoutBits = new BitArray(nWidth * nHeight);

			BitmapData bmpData = null;
			try
			{
				bmpData = bitmap.LockBits(
					new Rectangle(0, 0, bitmap.Width, bitmap.Height),
					ImageLockMode.ReadOnly,
					PixelFormat.Format24bppRgb
					);
				int pixelStride = bmpData.Stride;
				// Bytes per pixel are derived from the padded row length. For a 384-pixel-wide
				// image the stride is 1152, giving 3.
				int pixelWidth = bmpData.Stride / bmpData.Width;

				// get to pixel data
				IntPtr pPixelData = bmpData.Scan0;
				byte* ptr = (byte*)pPixelData.ToPointer();

				for (int y = 0; y < nHeight; y++)
				{
					for (int x = 0; x < nWidth; x++)
					{
						// Only the first byte of each 24-bit pixel is read, which is blue in GDI+
						// byte order. The pixel counts as black only when that byte is 0. Bits are
						// added row by row, left to right.
						layoutBits.Add(*(ptr + x * pixelWidth) == 0);
					}
					// Rows are padded to a multiple of 4 bytes, so the pointer advances by the
					// stride, not by width × bytes per pixel.
					ptr += pixelStride;
				}
			}
			finally
			{
				if (bmpData != null)
				{
					bitmap.UnlockBits(bmpData);
				}
			}

			return layoutBits;
		}

		/// <summary>
		/// Sets the print line timeout in microseconds.
		/// </summary>
		/// <param name="timeout">
		/// The max interval between two lines during bitmap print.
		/// </param>
		public void SetPrintTimeout(int timeout)
		{
			byte[] command = new byte[5] { 0x74, 0, 0, 0, 0 }; // ' 'b133-b134  4098 - '

			// The 32-bit value is sent high byte first. For example, 4098 (0x00001002) becomes 00
			// 00 10 02.
			byte[] temp = BitConverter.GetBytes(timeout);
			command[1] = temp[3];
			command[2] = temp[2];
			command[3] = temp[1];
			command[4] = temp[0];

			lock (Synchronizer)
			{
				Command(command);
			}
		}

		/// <summary>
		/// Erases the print buffer.
		/// </summary>
		public void ClearBWBuffer()
		{
			byte[] command = new byte[2] { 0x40, 0x46 };
			lock (Synchronizer)
			{
				Command(command);
			}
		}

		/// <summary>
		/// Print the previously created print buffer.
		/// </summary>
		/// <remarks>
		/// This method should only be used supervised with a warm up mechanism.
		/// </remarks>
		internal void PrintBWBufferImpl()
		{
			byte[] command = new byte[2] { 0x40, 0x49 };

			lock (Synchronizer)
			{
				// take 30s since printing may take a long time
				Command(command, 30000);
			}
		}

		/// <summary>
		/// Print the previously created print buffer.
		/// </summary>
		public void PrintBWBuffer()
		{
			// Remembers the preheat state so the finally block can restore it after the retry path
			// has disabled warm-up.
			bool isPreheatingEnabled = IsPreheatingEnabled();
			try
			{
				bool bContinue = false;
				// loop necessary for warm up handling
				do
				{
					try
					{
						bContinue = false;

						// print the buffer
						PrintBWBufferImpl();
					}
					catch (OposDeviceException exc)
					{
						// handle warm up
						if (exc.OposErrorCode == OposErrorCode.ThermoHeadWarmingUp)
						{
							DeviceException deviceExc = HandlePreheatError2(
								new DeviceException(DeviceErrorCode.DeviceWarmingUp, exc),
								ref bContinue, MessageBoxButtons.RetryCancel
								);

							if (deviceExc != null)
							{
								// we have an error and no more print retries
								// for planned printout
								throw deviceExc;
							}
							else if (bContinue)
							{
								// reset print buffer, because previous buffer content
								// (here: planned printout bitmap) will be partly deleted
								if (_printBufferCache != null)
								{
									// After a warm-up failure the printer buffer may be partly
									// deleted. The cached copy of the last bitmap is therefore
									// sent again, compressed, before the print is retried. With no
									// cache, the retry prints whatever the printer still holds.
									BitArray layoutBits = GetLayoutBits(_printBufferCache);
									byte[] logo = layoutBits.Data;
									int height = _printBufferCache.Height;
									int width = _printBufferCache.Width;

									SetLogo(new Point(0, 0), new Size(width, height), logo, true);
								}

								// single print restart is forced
								EnablePrinterWarmUp(false);
							}
							else
							{
								throw;
							}
						}
						else
						{
							throw;
						}

					}

				} while (bContinue);  // (warm up) loop handling
			}
			finally
			{
				// Restores the preheat state that was in effect before the call, even after a
				// retry disabled it or an exception escaped.
				EnablePrinterWarmUp(isPreheatingEnabled);
			}
		}

		/// <summary>
		/// Erase the ticket on the mechanical path.
		/// </summary>
		public void EraseTicket()
		{
			bool isPreheatingEnabled = IsPreheatingEnabled();
			try
			{
				bool bContinue = false;
				// loop necessary for warm up handling
				do
				{
					try
					{
						bContinue = false;

						// erase the ticket on the mechanical path:
						EraseTicketImpl();
					}
					catch (OposDeviceException exc)
					{
						// handle warm up
						if (exc.OposErrorCode == OposErrorCode.ThermoHeadWarmingUp)
						{
							DeviceException deviceExc = HandlePreheatError2(
								new DeviceException(DeviceErrorCode.DeviceWarmingUp, exc),
								ref bContinue, MessageBoxButtons.OK
								);

							if (deviceExc != null)
							{
								// we have an error and no more erase retries
								// for planned erase action
								throw deviceExc;
							}
							else if (!bContinue)
							{
								throw;
							}
						}
						else
						{
							throw;
						}
					}
				} while (bContinue);  // (warm up) loop handling
			}
			finally
			{
				EnablePrinterWarmUp(isPreheatingEnabled);
			}
		}

		/// <summary>
		/// Erases this instance.
		/// </summary>
		internal void EraseTicketImpl()
		{
			if (!IsEraseSupported())
			{
				throw new NotSupportedException("Erasing of ticket is not supported");
			}

			byte[] command = { 0x40, 0x66 };

			lock (Synchronizer)
			{
				// take 10s, because really big intensity with long printing times needs this time
				// => for erasing with power of 50% in 6s ticket!
				Command(command, 10000);
			}
		}

		/// <summary>
		/// Sets a bitmap black/white from a bit array of values.
		/// </summary>
		/// <param name="position">The position of the bitmap.</param>
		/// <param name="size">The size of the bitmap.</param>
		/// <param name="logo">The data of the bitmap.</param>
		public void SetLogo(Point position, Size size, byte[] logo)
		{
			// The Y coordinate passed on is the bottom edge, Y + Height, not the top. For example,
			// Point(0,0) with height 380 gives yPos 380. DrawLogoImpl rejects yPos above 380, so Y
			// + Height must stay within the printable height.
			DrawLogo(position.X, position.Y + size.Height, size.Width, size.Height, logo, true);
		}

		/// <summary>
		/// Sets a bitmap black/white from a bit array of values.
		/// </summary>
		/// <param name="position">The position of the bitmap.</param>
		/// <param name="size">The size of the bitmap.</param>
		/// <param name="logo">The data of the bitmap.</param>
		/// <param name="compression">Determines if using compression.</param>
		public void SetLogo(Point position, Size size, byte[] logo, bool compression)
		{
			DrawLogo(position.X, position.Y + size.Height, size.Width, size.Height, logo, compression);
		}

		/// <summary>
		/// Sets the bitmap cache.
		/// </summary>
		/// <param name="imprint">The bitmap to cache from</param>
		private void SetBWBufferCache(Bitmap imprint)
		{
			ClearBWBufferCache();

			if (imprint != null)
			{
				// A clone is cached so the copy stays valid after the caller disposes its bitmap.
				// The cache owns and disposes it.
				_printBufferCache = (Bitmap)imprint.Clone();
			}
		}

		/// <summary>
		/// Clears the bitmap cache.
		/// </summary>
		private void ClearBWBufferCache()
		{
			if (_printBufferCache != null)
			{
				_printBufferCache.Dispose();
				_printBufferCache = null;
			}
		}

		/// <summary>
		/// Sends the bitmap data to printer, but not the print action.
		/// </summary>
		/// <param name="imprint">Bitmap data to be printed.</param>
		/// <remarks>
		/// Printer must be not preheating for this action.
		/// </remarks>
		public void SendPrintData(Bitmap imprint)
		{
			if (imprint == null)
			{
				throw new ArgumentNullException("imprint", "bitmap must not be null");
			}

			if (imprint.Width > _printableArea.Width)
			{
				throw new ArgumentException("bitmap width exceeds printable area!");
			}

			if (imprint.Height > _printableArea.Height)
			{
				throw new ArgumentException("bitmap height exceeds printable area!");
			}

			try
			{
				ClearBWBuffer();

				// translate image into byte array data (logo)
				BitArray layoutBits = GetLayoutBits(imprint);
				byte[] logo = layoutBits.Data;

				// set image width and height
				int height = imprint.Height;
				int width = imprint.Width;

				SetLogo(new Point(0, 0), new Size(width, height), logo, true);

				// The cache is replaced only after the image was sent successfully. Any failure
				// clears it so a warm-up retry cannot resend a different image.
				SetBWBufferCache(imprint);
			}
			catch
			{
				ClearBWBufferCache();
				throw;
			}
		}

		/// <summary>
		/// Updates only the bitmap data to printer, but not the print action.
		/// </summary>
		/// <param name="imprint">Bitmap data to be printed.</param>
		public void UpdateBWBuffer(Bitmap imprint)
		{
			if (imprint == null)
			{
				throw new ArgumentNullException("imprint", "bitmap must not be null");
			}

			if (imprint.Width > _printableArea.Width)
			{
				throw new ArgumentException("bitmap width exceeds printable area!");
			}

			if (imprint.Height > _printableArea.Height)
			{
				throw new ArgumentException("bitmap height exceeds printable area!");
			}

			try
			{
				// translate image into byte array data (logo)
				BitArray layoutBits = GetLayoutBits(imprint);
				byte[] logo = layoutBits.Data;

				// set image width and height
				int height = imprint.Height;
				int width = imprint.Width;

				// Unlike SendPrintData, the printer buffer is not cleared first. Compression is on
				// through the shorter SetLogo overload.
				SetLogo(new Point(0, 0), new Size(width, height), logo);

				SetBWBufferCache(imprint);
			}
			catch
			{
				ClearBWBufferCache();
				throw;
			}
		}

		/// <summary>
		/// Sets the printer warm up state.
		/// </summary>
		/// <param name="enable">True to enable, otherwise false.</param>
		public void EnablePrinterWarmUp(bool enable)
		{
			lock (Synchronizer)
			{
				// Compares against the locally tracked flag, not a device reading. The command is
				// sent only when the state changes.
				if (_preheatingEnabled != enable)
				{
					SetPreheating(enable);
				}
			}
		}

		/// <summary>
		/// Get the printer heat up state.
		/// </summary>
		/// <returns>
		/// Progress of heat up (0...1000)
		/// (returns 0 if heat up is disabled...maybe this method is only useful if heat up is enabled)
		/// </returns>
		public int GetPreheatState()
		{
			// Starts at 1000, so an enabled printer that reports Ready, or reads at or below the
			// target, counts as fully warmed up.
			int nProgress = 1000;

			if (IsPreheatingEnabled())
			{
				// get actual printer state and ...
				PreheatState ePreheatState = GetCurrentPreheatState();

				// ... if it is preheating...
				if (ePreheatState == PreheatState.Preheating)
				{
					// ... get actual temperature ...
					float actualTemp = GetCurrentPreheatTemp();
					// ... and the required temperature...
					float reqTemp = ReadPreheatOptions().PreheatTemp;

					// if actual temp above required temp...
					if (actualTemp > reqTemp)
					{
						// ...calc percentage of remaining heating up ( 1000 = preheating done)
						nProgress = 1000 - (int)(((actualTemp - reqTemp) / reqTemp) * 1000.0);
					}
				}
			}
			else
			{
				// heat up disabled => returns always 0
				nProgress = 0;
			}

			// fit required
			if (nProgress > 1000)
			{
				nProgress = 1000;
			}

			if (nProgress < 0)
			{
				nProgress = 0;
			}

			// return computed or assumed values
			return nProgress;
		}

		/// <summary>
		/// Loads a boot script data file to the device.
		/// </summary>
		/// <param name="data">The boot script data.</param>
		public void LoadBootData(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}

			byte chksum = 0;
			// Byte addition wraps modulo 256. The sum covers index 2 through the last byte as it
			// stands before that byte is overwritten with the inverted sum. Empty data throws
			// IndexOutOfRangeException at the write below.
			for (int i = 2; i < data.Length; i++)
			{
				chksum += data[i];
			}
			// Invert is CPU dependent. It is in the C# opos - software the same
			// as in the printer software. But not as in the TDM - software.
			data[data.Length - 1] = (byte)~chksum;

			// Sent as a raw write, not through SendMessage. The reply is read separately and must
			// start with 0x06.
			_msgComm.WriteCommunication(data, data.Length, 3000);

			// check the response:
			byte[] response = _msgComm.ReadCommunication(1500);

			if (response.Length == 0)
			{
				throw new DeviceException(DeviceErrorCode.MessageNoResponse);
			}
			else if (response.Length < 1)
			{
				throw new DeviceException(DeviceErrorCode.MessageNotComplete);
			}
			else if (response[0] != 0x06)
			{
				throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
			}
		}

		/// <summary>
		/// Handle warm up error
		/// </summary>
		/// <param name="exception"></param>
		/// <param name="bRestart">
		///				[ref]
		///				true ... exception is handled and printing should be restarted</param>
		/// <param name="buttons">
		///			Particular way of displaying exception message dialog.
		///			Have note that non default buttons are not supported by all device types
		///			if button is not supported by the device, no popup dialog is shown
		///</param>
		///<returns>Exception for throw if there or occured (may depends on counter)</returns>
		private DeviceException HandlePreheatError2(
			DeviceException exception, ref bool bRestart, MessageBoxButtons buttons
			)
		{
			Trace.Write("Opos.HandlePreheatError2() entered", TraceLevel.Verbose, TraceGroup, "CDL");

			// loop necessary for warm up handling
			do
			{
				// A null result means no retry dialog could be started, for example because the
				// buttons are not supported. The exception is returned so the caller throws it.
				IAsyncResult result = AsyncBeginRetryOnError(exception, "warming up", buttons);

				if (result == null)
				{
					// print loop finished
					// return exception => throw it
					return exception;
				}

				// while ends when async exception message call ends with success/retry
				while (!result.IsCompleted)
				{
					Trace.Write(
						"Opos.HandlePreheatError2() - waiting for async result completing!",
						TraceLevel.Verbose, TraceGroup, "CDL");

					int progress = GetPreheatState();

					OnNotifySent(new PreheatNotifyEventArgs(this, progress / 10));

					// The dialog is polled from this thread while the device lock may be held by
					// the caller.
					Thread.Sleep(1000);
				}

				Trace.Write("Opos.HandlePreheatError2() - async result is completed!",
					TraceLevel.Verbose, TraceGroup, "CDL");

				switch (AsyncEndRetryOnError(result))
				{
					// OK, Cancel or Ignore always leads to a restart. If warm-up is not complete,
					// preheating is switched off first so the restarted action is not refused
					// again.
					case DialogResult.OK:
					case DialogResult.Cancel:
					case DialogResult.Ignore:
						{
							Trace.Write("Opos.HandlePreheatError2() - result " +
								"'Cancel wait for heating up' received",
								TraceLevel.Verbose, TraceGroup, "CDL");

							if (GetPreheatState() < 1000)
							{
								// deactivate heatup
								EnablePrinterWarmUp(false);

								bRestart = true;
								exception = null;
							}
							else
							{
								bRestart = true;
								exception = null;
							}
							break;
						}
					case DialogResult.Retry:
						{
							Trace.Write("Opos.HandlePreheatError2() - result " +
								"'Retry waiting for heating up' received",
								TraceLevel.Verbose, TraceGroup, "CDL");

							// Retry restarts only once progress reaches 1000. Otherwise the loop
							// shows the dialog again.
							if (GetPreheatState() >= 1000)
							{
								// warm up complete => restart printing
								bRestart = true;
								exception = null;

								Trace.Write("Opos.HandlePreheatError2()  - " +
									"warm up finished completely!",
									TraceLevel.Verbose, TraceGroup, "CDL");
							}
							break;
						}
					// None or Abort ends handling without a restart. The warm-up exception is
					// returned for the caller to throw.
					case DialogResult.None:
					case DialogResult.Abort:
						{
							Trace.Write("Opos.HandlePreheatError2()  - result 'None' received",
								TraceLevel.Verbose, TraceGroup, "CDL");
							bRestart = false;
							return exception;
						}
					// Any other result leaves bRestart unchanged, so the dialog is shown again.
					default:
						Trace.Write("Opos.HandlePreheatError2() - " +
							"unknown result received",
							TraceLevel.Verbose, TraceGroup, "CDL");
						break;
				}
			}
			while (!bRestart);

			Trace.Write("Opos.HandlePreheatError2() - redo printing!",
					TraceLevel.Verbose, TraceGroup, "CDL");

			Trace.Write("Opos.HandlePreheatError2() finished",
				TraceLevel.Verbose, TraceGroup, "CDL");

			// On a restart the exception has been set to null, so callers test for null before
			// looking at bRestart.
			return exception;
		}

		#endregion

		#region Opos - OPOSPrinter v1.8 buffered, compatible methods

		/// <summary>
		/// Draws a pixel in the bitmap.
		/// </summary>
		/// <param name="xPos">The x position.</param>
		/// <param name="yPos">The y position.</param>
		public void DrawPixel(int xPos, int yPos)
		{
			byte[] command = new byte[7] { 0x40, 0x50, 0, 0, 0, 0, 0x01 };

			// Coordinates are truncated to 16 bits and sent high byte first, the same layout as
			// the other drawing commands.
			byte[] temp = BitConverter.GetBytes((Int16)xPos);
			command[2] = temp[1];
			command[3] = temp[0];

			temp = BitConverter.GetBytes((Int16)yPos);
			command[4] = temp[1];
			command[5] = temp[0];

			lock (Synchronizer)
			{
				Command(command);
			}
		}

		/// <summary>
		/// Draws a barcode in the bitmap.
		/// </summary>
		/// <param name="oposBarcodeBlock">The barcode block.</param>
		public void DrawBarcode(OposBarcodeBlock oposBarcodeBlock)
		{
			DrawBarcode(
				oposBarcodeBlock.PositionX,
				oposBarcodeBlock.PositionY,
				oposBarcodeBlock.Height,
				(int)oposBarcodeBlock.PrintDirection,
				Encoding.ASCII.GetString(oposBarcodeBlock.BlockData)
				);
		}

		/// <summary>
		/// Draws a barcode in the bitmap.
		/// </summary>
		/// <param name="xPos">The x position.</param>
		/// <param name="yPos">The y position.</param>
		/// <param name="height">The barcode height.</param>
		/// <param name="rotation">
		/// The rotation value. For bag ticket printers possible values are
		/// <see cref="Opos.BarcodeDirection.LeftToRight"/> or
		/// <see cref="Opos.BarcodeDirection.RightToLeft"/>.
		/// </param>
		/// <param name="barcode">The barcode data string.</param>
		public void DrawBarcode(int xPos, int yPos, int height, int rotation, string barcode)
		{
			if (barcode == null)
			{
				throw new ArgumentNullException("barcode");
			}

			// Only the low 8 bits of rotation are sent. The BarcodeDirection values 1 and 3 fit
			// unchanged.
			byte flags = (byte)rotation;

			byte[] temp;
			// 14 header bytes, then one byte per character, then CR. For example, "ABC" gives 18
			// bytes. Non-ASCII characters become one '?' byte each, so the length still matches.
			byte[] command = new byte[14 + barcode.Length + 1];

			command[0] = 0x40;
			command[1] = 0x42;

			temp = BitConverter.GetBytes((Int16)xPos);
			command[2] = temp[1];
			command[3] = temp[0];

			temp = BitConverter.GetBytes((Int16)yPos);
			command[4] = temp[1];
			command[5] = temp[0];

			command[6] = flags;
			// The barcode type is always Code 128 B, whatever the data.
			command[7] = (byte)OposBarcodeType.Barcode128B;

			command[8] = 0x00;
			// narrow bar width in pixel (2..5):
			command[9] = 0x02;
			temp = BitConverter.GetBytes((Int16)height);
			command[10] = temp[1];
			command[11] = temp[0];
			command[12] = 0x00;
			command[13] = 0x01;

			byte[] bartemp = Encoding.ASCII.GetBytes(barcode);
			for (int i = 0; i < bartemp.Length; i++)
			{
				command[14 + i] = bartemp[i];
			}

			// finish the barcode with CR
			command[14 + bartemp.Length] = 0x0d;

			lock (Synchronizer)
			{
				Command(command);
			}
		}

		/// <summary>
		/// Draws a bitmap in the bitmap.
		/// </summary>
		/// <param name="xPos">The x position.</param>
		/// <param name="yPos">The y position.</param>
		/// <param name="width">The bitmap width.</param>
		/// <param name="height">The bitmap height.</param>
		/// <param name="logo">The bitmap data.</param>
		/// <param name="compression">
		/// True if compressing the bitmap, otherwise false.
		/// </param>
		public void DrawLogo(int xPos, int yPos, int width, int height, byte[] logo, bool compression)
		{
			Exception exc = null;
			int nRetryCounter;

			lock (Synchronizer)
			{
				// Up to three attempts in total. Communication-level errors are logged and retried
				// after a 22 ms pause. Command, format and sequence errors, and any other code,
				// are rethrown at once without retrying. If all three attempts fail, the last
				// caught exception is thrown after the lock is released.
				for (nRetryCounter = 0; nRetryCounter < 3; nRetryCounter++)
				{
					try
					{
						exc = null;
						DrawLogoImpl(xPos, yPos, width, height, logo, compression);
						break;
					}
					catch (DeviceException devExc)
					{
						exc = devExc;

						switch (devExc.Error)
						{
							case DeviceErrorCode.MessageError:
							case DeviceErrorCode.MessageNoResponse:
							case DeviceErrorCode.MessageUnexpectedResponse:
							case DeviceErrorCode.MessageNoAcknowledge:
							case DeviceErrorCode.MessageReadError:
							case DeviceErrorCode.MessageWriteError:
							case DeviceErrorCode.MessageNotComplete:
								Trace.Write("Opos.DrawLogoImpl() error - " +
									devExc.Message,
									TraceLevel.Warning, "Opos", "CDL");

								Trace.Write("Opos.DrawLogoImpl() error - doing retry ..." +
									devExc.Message,
									TraceLevel.Info, "Opos", "CDL");
								break;
							case DeviceErrorCode.MessageInvalidCommand:
							case DeviceErrorCode.MessageInvalidFormat:
							case DeviceErrorCode.MessageInvalidSequence:
							default:
								throw;
						}
						Thread.Sleep(22);
					}
				}
			}

			if (exc != null)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Implementation of <see cref="DrawLogo(int,int,int,int,byte[],bool)"/>.
		/// </summary>
		/// <param name="xPos">The x position.</param>
		/// <param name="yPos">The y position.</param>
		/// <param name="width">The bitmap width.</param>
		/// <param name="height">The bitmap height.</param>
		/// <param name="logo">The bitmap data.</param>
		/// <param name="compression">
		/// True if compressing the bitmap, otherwise false.
		/// </param>
		/// <seealso cref="DrawLogo(int,int,int,int,byte[],bool)"/>
		private void DrawLogoImpl(int xPos, int yPos, int width, int height, byte[] logo, bool compression)
		{
			// Width is checked against the right edge. Y is only compared with the printable
			// height because callers pass the bottom edge.
			if (xPos + width > _printableArea.Width)
			{
				throw new ArgumentException("bitmap position and width exceeds printable area!");
			}

			if (yPos > _printableArea.Height)
			{
				throw new ArgumentException("bitmap position and height exceeds printable area!");
			}

			// The data must hold at least width × height bits. For example, 384 × 380 = 145920
			// bits, which is 18240 bytes.
			if (logo.Length * 8 < width * height)
			{
				throw new ArgumentException("data not long enough", "logo");
			}

			Trace.Write("Opos.DrawLogoImpl() entered", TraceLevel.Verbose, TraceGroup, "CDL");
			DateTime methodTime = DateTime.Now;

			byte compFlag = 0;

			byte[] tempBlock = null;

			if (compression)
			{
				byte[] compressedLogo = OposDataCompression.CompressLogo(logo);

				// Compressed data is used only when it is actually smaller. Otherwise the raw data
				// goes out with a one-byte checksum appended and the compression flag stays 0.
				if (compressedLogo.Length < logo.Length)
				{
					tempBlock = compressedLogo;
					compFlag = 1;
				}
				else
				{
					tempBlock = new byte[logo.Length + 1];
					Array.Copy(logo, tempBlock, logo.Length);
					byte chksum = DeviceHelper.CalculateChecksum(logo, 0, logo.Length);
					tempBlock[tempBlock.Length - 1] = chksum;
				}
			}
			else
			{
				tempBlock = new byte[logo.Length + 1];
				Array.Copy(logo, tempBlock, logo.Length);
				byte chksum = DeviceHelper.CalculateChecksum(logo, 0, logo.Length);
				tempBlock[tempBlock.Length - 1] = chksum;
			}

			//
			// compose command:
			//
			byte[] command = new byte[11];
			command[0] = 0x40;
			command[1] = 0x47;
			command[2] = compFlag;

			byte[] temp = BitConverter.GetBytes((Int16)xPos);
			command[3] = temp[1];
			command[4] = temp[0];

			temp = BitConverter.GetBytes((Int16)yPos);
			command[5] = temp[1];
			command[6] = temp[0];

			temp = BitConverter.GetBytes((Int16)width);
			command[7] = temp[1]; ;
			command[8] = temp[0];

			temp = BitConverter.GetBytes((Int16)height);
			command[9] = temp[1];
			command[10] = temp[0];

			//
			// do command thread save:
			//
			lock (Synchronizer)
			{
				// The exchange has a fixed order, all held under one lock. The 11-byte header goes
				// through Command and must be accepted first. Then the raw data block is written
				// without message framing. Then a reply is read: a single-byte 0x51 acknowledge is
				// followed by a second message carrying the final status. A reply starting with
				// 0x46 is checked directly. Anything else counts as unexpected.
				Command(command);
				// wait for POPOS to respond
				Thread.Sleep(10);

				// --------------------------------------------------------
				// send logo data data				
				// --------------------------------------------------------
				_msgComm.WriteCommunication(tempBlock, tempBlock.Length, 10000);

				// --------------------------------------------------------
				// wait for POPOS to process logo data
				// --------------------------------------------------------
				Thread.Sleep(100);
				byte[] response = _msgComm.ReadMessage(10000);

				if (IsAckMessage(response))
				{
					Thread.Sleep(200);
					byte[] returnValue = _msgComm.ReadMessage(7000);
					CheckResponse(returnValue);
				}
				else if (IsErrorMessage(response))
				{
					CheckResponse(response);
				}
				else
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
			} // End: lock(Monitor)

			TimeSpan methodLast = DateTime.Now - methodTime;
			Trace.Write("Opos.DrawLogoImpl() finished - elapsed time is " +
				methodLast.TotalMilliseconds,
				TraceLevel.Verbose, TraceGroup, "CDL");
		}

		/// <summary>
		/// Draws a frame in the bitmap.
		/// </summary>
		/// <param name="xPos">The x position.</param>
		/// <param name="yPos">The y position.</param>
		/// <param name="width">The frame width.</param>
		/// <param name="height">The frame height.</param>
		/// <param name="thickness">The frame thickness in pixel.</param>
		public void DrawFrame(int xPos, int yPos, int width, int height, int thickness)
		{
			byte[] command = new byte[13];
			command[0] = 0x40;
			command[1] = 0x44;

			byte[] temp = BitConverter.GetBytes((Int16)xPos);
			command[2] = temp[1];
			command[3] = temp[0];

			temp = BitConverter.GetBytes((Int16)yPos);
			command[4] = temp[1];
			command[5] = temp[0];

			temp = BitConverter.GetBytes((Int16)width);
			command[6] = temp[1]; ;
			command[7] = temp[0];

			temp = BitConverter.GetBytes((Int16)height);
			command[8] = temp[1];
			command[9] = temp[0];

			temp = BitConverter.GetBytes((Int16)thickness);
			command[10] = temp[1];
			command[11] = temp[0];

			command[12] = 0x1;

			lock (Synchronizer)
			{
				Command(command);
			}
		}

		/// <summary>
		/// Draws a line in the bitmap.
		/// </summary>
		/// <param name="xPosFrom">Startpoint of the line.</param>
		/// <param name="yPosFrom">Startpoint of the line.</param>
		/// <param name="xPosTo">Endpoint of the line.</param>
		/// <param name="yPosTo">Endpoint of the line.</param>
		public void DrawLine(int xPosFrom, int yPosFrom, int xPosTo, int yPosTo)
		{
			byte[] command = new byte[11];
			command[0] = 0x40;
			command[1] = 0x4C;

			byte[] temp = BitConverter.GetBytes((Int16)xPosFrom);
			command[2] = temp[1];
			command[3] = temp[0];

			temp = BitConverter.GetBytes((Int16)yPosFrom);
			command[4] = temp[1];
			command[5] = temp[0];

			temp = BitConverter.GetBytes((Int16)xPosTo);
			command[6] = temp[1]; ;
			command[7] = temp[0];

			temp = BitConverter.GetBytes((Int16)yPosTo);
			command[8] = temp[1];
			command[9] = temp[0];

			command[10] = 0x01;

			lock (Synchronizer)
			{
				Command(command);
			}
		}

		/// <summary>
		/// Draws a circle.
		/// </summary>
		/// <param name="xPosCenter">The x position of the circle.</param>
		/// <param name="yPosCenter">The y position of the circle.</param>
		/// <param name="radius">The radius of the circle.</param>
		public void DrawCircle(int xPosCenter, int yPosCenter, int radius)
		{
			byte[] command = new byte[9];
			command[0] = 0x40;
			command[1] = 0x43;

			byte[] temp = BitConverter.GetBytes((Int16)xPosCenter);
			command[2] = temp[1];
			command[3] = temp[0];

			temp = BitConverter.GetBytes((Int16)yPosCenter);
			command[4] = temp[1];
			command[5] = temp[0];

			temp = BitConverter.GetBytes((Int16)radius);
			command[6] = temp[1];
			command[7] = temp[0];

			command[8] = 0x1;

			lock (Synchronizer)
			{
				Command(command);
			}
		}
		#endregion
	}
}
