using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common.Ticketing;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Cox70TDM special printer device implementation
	/// </summary>
	public class Cox70TDM : Opos
	{
		#region Properties

		/// <summary>
		/// Gets the trace group name.
		/// </summary>
		public override string TraceGroup => "Cox70TDM";

		#endregion

		#region Object lifecycle

		/// <summary>
		/// Private default CTOR for object creation in factory only.
		/// </summary>
		private Cox70TDM()
		{ }

		/// <summary>
		/// Opos constructor
		/// </summary>
		/// <param name="comm">Communication object.</param>
		public Cox70TDM(Communication comm)
			: base(comm)
		{ }

		/// <summary>
		/// Initializes a new instance of the Cox70TDM class.
		/// </summary>
		/// <param name="config">Device configuration.</param>
		public Cox70TDM(DeviceConfig config)
			: base(config)
		{ }
		#endregion

		#region Configuration

		/// <summary>
		/// Returns the current device configuration.
		/// </summary>
		/// <value>A device configuration based on the current object state.</value>
		private Cox70TDMConfig MyConfig => (Cox70TDMConfig)DeviceConfig;

        /// <summary>
        /// Asynchronously applies the new configuration to the device. 
        /// Apply configuration is allowed before or after connect.
        /// If device is connected, then implement of ApplyConfigImpl
        /// must be work thread safe.
        /// </summary>
        /// <seealso cref="DeviceConfig"/>
        /// <param name="config">The new configuration data.</param>
        public override void ApplyConfig(DeviceConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException(nameof(config), "config must not be a null instance");
			}

			// Only a Cox70TDMConfig is accepted, since Connect casts DeviceConfig to that type.
			if (!(config is Cox70TDMConfig))
			{
				throw new InvalidOperationException("no appropriate device config");
			}

			base.ApplyConfig(config);
		}

        private static Communication CreateCommunicationStack(Cox70TDMConfig config)
        {
            if (config == null)
            {
	            throw new ArgumentNullException(nameof(config));
            }
            Communication comm = null;

            // The literal "(auto)" is compared case-insensitively and switches on port detection,
            // with COM1 passed as the fallback argument.
            if ("(auto)".Equals(config.PortName, StringComparison.OrdinalIgnoreCase))
            {
                var portname = DeviceDetector.DetectCox70TDMDevicePort(SerialPort.GetPortNames(), "COM1");
                if (!string.IsNullOrEmpty(portname))
                {
                    comm = CreateCommunicationStack(portname);
                }
            }

            // when port detection failed, use the configured port name
            comm ??= CreateCommunicationStack(config.PortName);

            return comm;
        }


        #endregion

        #region Implementation

		/// <summary>
		/// Asynchronously connects to the printer.
		/// </summary>
		public override void Connect()
        {
	        // Building and applying the stack happen inside the same lock as connecting, so no
	        // other locked operation sees a half-replaced stack.
	        lock (Synchronizer)
			{
				// If there is no config, the existing communication stack is reused.
				if (MyConfig != null)
				{
					var comm = CreateCommunicationStack(MyConfig);
					ApplyNewCommunicationStack(comm);
				}

                ConnectImpl();
            }
        }

		/// <summary>
		/// Connects to the printer device.
		/// </summary>
		public override void ConnectImpl()
		{
			ConnectToOposDevice();
		}

		#endregion

		#region Device specifics required by Opos base class

		/// <summary>
		/// Creates the type information descriptor
		/// </summary>
		/// <returns>The device type information.</returns>
		protected override DeviceTypeInformation CreateTypeInformation()
		{
			return new DeviceTypeInformation("Cox70TDM", "Main", "Opos");
		}

		/// <summary>
		/// Creates the printers version array
		/// </summary>
		/// <returns>The list of version information.</returns>
		protected override IList<VersionInfo> CreateVersionInfoCollection()
		{
			var versionList = new List<VersionInfo>();

			// A version of 0.0.0 means nothing has been read, and it produces an empty list
			// instead of a zero entry.
			if (Version != new Version(0, 0, 0)) versionList.Add(new VersionInfo("Cox70TDM", "Main", BoardId, "Appl", Version, "TM", "x70"));

			return versionList;
		}

		/// <summary>
		/// Creates the printer serial number info array.
		/// </summary>
		/// <returns>The list of serial number information.</returns>
		protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
		{
			var serialList = new List<SerialNumberInfo>();
			if (!string.IsNullOrEmpty(SerialNumber)) serialList.Add(new SerialNumberInfo("Cox70TDM", "Main", SerialNumber));
			// Bll4Device is dereferenced without a null check; only an empty serial number is
			// skipped.
			if (!string.IsNullOrEmpty(Bll4Device.SerialNumber)) serialList.Add(new SerialNumberInfo("Cox70TDM", "RFID", Bll4Device.SerialNumber));
			return serialList;
		}

		/// <summary>
		/// Returns 'Cox70TDM'.
		/// </summary>
		/// <returns>A <see cref="System.String"/> object.</returns>
		public override string GetPrinterTypeName()
		{
			return "Cox70TDM";
		}

		/// <summary>
		/// Checks the opos physical drivers vendor specific type.
		/// </summary>
		/// <exception cref="DeviceException">Thrown if the specific type is not a opos device.</exception>
		protected override void CheckOposDeviceType()
		{
			// Any vendor type other than 2 makes the connection fail with DeviceConnectError.
			if (OposDeviceType != 2)
			{
				throw new DeviceException(DeviceErrorCode.DeviceConnectError, "physical device is not a Cox70TDM device!");
			}
		}
		#endregion

		#region BLL

		/// <summary>
		/// Gets the external (curently loaded) BLL-software version via 
		/// OPOS-Interface.
		/// </summary>
		/// <returns>The BLL version.</returns>
		protected override string GetBLLVersion()
		{
			return GetPrinterVersion(VersionRequest.ProgramVersion);
		}
		#endregion

		#region Ticket handling

		/// <summary>
		/// Ejects a ticket.
		/// </summary>
		public override void EjectTicket()
		{
			var sendcmd = new byte[2];
			sendcmd[0] = 0x40;
			sendcmd[1] = (byte)'O'; //EMSO = eject
			// The lock is held through the 1500 ms sleep, so other locked operations wait until
			// the eject has had time to finish.
			lock (Synchronizer)
			{
				// send, check command response
				Command(sendcmd);

				// delay a little bit
				Thread.Sleep(1500);
			}
		}
		#endregion

		#region Flash and Boot
		/// <summary>
		/// Enters the BOOT loader for flashing if the device is not in BOOT yet.
		/// </summary>
		public override void EnterBoot()
		{
			TorvoZo.Common.Trace.Trace.Write("Cox70TDM.EnterBoot() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");

			var enterboot = new byte[1];
			// The boot command is this single byte; it is sent under the lock like every other
			// command.
			enterboot[0] = 100;
			lock (Synchronizer)
			{
				Command(enterboot);
			}
			TorvoZo.Common.Trace.Trace.Write("Cox70TDM.EnterBoot() finished", TraceLevel.Verbose, "Cox70TDM", "CDL");
		}
		#endregion

	}
}
