/*
 * Implements the CoderLight device on top of the Opos base class. It answers type, trace-group,
 * version and serial-number queries, and rejects a connected device that reports another OPOS
 * type. It also sends idle-screen, boot and subdevice download commands. Version and serial
 * information combine the main board's own data with the data held by Bll4Device, and an entry is
 * added only for parts that report something. Every command is sent while holding the shared
 * Synchronizer lock. EnterBoot frames, writes and reads its message itself instead of going
 * through Command.
 */
using System;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Defines the CoderLight device
	/// </summary>
	public class CoderLight : Opos
	{
		#region ComponentId Enumeration
		public enum ComponentId
		{
			/// <summary>
			/// Main is implicitly 0, while Keydetector is pinned to 31, so the values in between
			/// belong to no member.
			/// </summary>
			Main,
			Keydetector = 31
		}
		#endregion

		/// <summary>
		/// Constructor. Not public.
		/// </summary>
		private CoderLight()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CoderLight(TorvoZo.Communications.Communication comm)
            : base(comm)
		{
		}

		#region  Overrides

        public override string TraceGroup
        {
            get { return "CoderLight"; }
        }

		protected override DeviceTypeInformation CreateTypeInformation()
		{
            return new DeviceTypeInformation("CoderLight", "Main", "Opos");
		}

        protected override System.Collections.Generic.IList<VersionInfo> CreateVersionInfoCollection()
		{
            System.Collections.Generic.List<VersionInfo> versionInfoCollection = new System.Collections.Generic.List<VersionInfo>();

			// Each entry is added only when its source is non-null. The list therefore holds zero
			// to four entries, in this order: main application, then RFID boot, RFID application
			// and RFID script package.
			if (ApplicationVersionInfo != null)
			{
				versionInfoCollection.Add(new VersionInfo(
					"CoderLight",
					"Main",
					ApplicationVersionInfo.BoardId,
					"Appl" /* Please don't translate */, 
					ApplicationVersionInfo.FwVersion,
					"CL",
					"o60"));
			}
			
            if (Bll4Device.BootloaderVersionInfo != null)
            {
                // The boot and application entries derive their file prefix from the version info,
                // unlike the script package entry below, which takes PackagePrefix as it stands.
                string fwFilePrefix = Bll4Device.CreateFirmwareFilePrefix(Bll4Device.BootloaderVersionInfo);
                versionInfoCollection.Add(new VersionInfo(
                    "CoderLight",
                    "RFID",
                    Bll4Device.BootloaderVersionInfo.BoardId,
                    "Boot" /* Please don't translate */,
                    Bll4Device.BootloaderVersionInfo.FwVersion,
                    fwFilePrefix,
                    "b70"));
            }

            if (Bll4Device.ApplicationVersionInfo != null)
            {
                string fwFilePrefix = Bll4Device.CreateFirmwareFilePrefix(Bll4Device.ApplicationVersionInfo);
                versionInfoCollection.Add(new VersionInfo(
                    "CoderLight",
                    "RFID",
                    Bll4Device.ApplicationVersionInfo.BoardId,
                    "Appl" /* Please don't translate */,
                    Bll4Device.ApplicationVersionInfo.FwVersion,
                    fwFilePrefix,
                    "o70"));
            }

            if (Bll4Device.ScriptPackageVersionInfo != null)
            {
                string fwFilePrefix = Bll4Device.ScriptPackageVersionInfo.PackagePrefix;
                versionInfoCollection.Add(new VersionInfo(
                    "CoderLight",
                    "RFID",
                    Bll4Device.ScriptPackageVersionInfo.BoardId,
                    "Script",
                    Bll4Device.ScriptPackageVersionInfo.FwVersion,
                    fwFilePrefix,
                    "p70"));
            }

			return versionInfoCollection;
		}

        protected override System.Collections.Generic.IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            System.Collections.Generic.List<SerialNumberInfo> serialNumberInfoCollection = new System.Collections.Generic.List<SerialNumberInfo>();

			// A null or empty serial number is skipped, so a device that reports neither yields an
			// empty list rather than blank entries.
			if (!string.IsNullOrEmpty(this.SerialNumber))
			{
				serialNumberInfoCollection.Add(
					new SerialNumberInfo("CoderLight", "Main", this.SerialNumber));
			}
            if (!string.IsNullOrEmpty(Bll4Device.SerialNumber))
            {
                serialNumberInfoCollection.Add(
                    new SerialNumberInfo("CoderLight", "RFID", Bll4Device.SerialNumber));
            }
			
            return serialNumberInfoCollection;
        }

		public override string GetPrinterTypeName()
		{
			return "Coder Light";
		}


		protected override void CheckOposDeviceType()
		{
			// Any reported OPOS type other than the CoderLight member of DeviceFactory.OposDevice
			// throws DeviceConnectError.
			if ( this.OposDeviceType != (int)DeviceFactory.OposDevice.CoderLight)
				throw new DeviceException(DeviceErrorCode.DeviceConnectError, "Physical device is not a CoderLight device!");
		}

		protected override string GetBLLVersion()
		{
			// Reuses the generic version query, passing the BllVersion request.
			return this.GetPrinterVersion(VersionRequest.BllVersion);
		}
		#endregion Overrides

		#region Public functions

		public override void EjectTicket()
		{
			// MatchCode O
			byte[] buffer = { (byte)ActiveMfCommandCodes.SetIdleScreen, (byte)'O' };
			// Holding Synchronizer keeps this command from interleaving with other commands on the
			// same connection.
			lock ( this.Synchronizer )
				Command(buffer);
		}

		public override void EnterBoot()
		{
			Trace.Write("CoderLight.EnterBoot() entered", TraceLevel.Verbose, "CoderLight", "CDL");
			byte[] buffer = { (byte)ExecuteSubdeviceCommands.EnterBoot };

			lock ( this.Synchronizer )
			{
				// The message is framed here without the checksum-less flag set to true, and it is
				// sent directly rather than through Command. The write is given a timeout of 3000
				// and the read a timeout of 1000. Only an empty reply counts as failure, and the
				// reply's contents are never inspected.
				byte[] msgBuffer = OposIO.CreateProtocolMessage(buffer, false);
				this._msgComm.WriteCommunication(msgBuffer, msgBuffer.Length, 3000);
				byte[] response = _msgComm.ReadCommunication(1000);
				if ( response.Length == 0)
					throw new DeviceException(DeviceErrorCode.MessageNoResponse);
			}
			Trace.Write("CoderLight.EnterBoot() finished", TraceLevel.Verbose, "CoderLight", "CDL");
		}

        /// <summary>
        /// Changes RDT or Print keyboard between Boot and Application as subdevice
        /// </summary>
        /// <param name="exit">True, if you want to leave boot and enter the Application, false if you want to enter boot</param>
		public override void SubdeviceBoot( bool exit )
		{
			// When exit is true the ExitBoot subcommand is sent; when it is false, EnterBoot is
			// sent. Both go out behind the SubMgrCommand code.
			Trace.Write("CoderLight.SubDeviceBoot() enterd - " + (exit ? "Exit" : "Enter"), TraceLevel.Verbose, "CoderLight", "CDL");
            byte[] buffer = { 
				(byte)SubdeviceCommands.SubMgrCommand, 
				(byte)(exit ? SubdeviceSubCommands.ExitBoot : SubdeviceSubCommands.EnterBoot) };

			lock ( this.Synchronizer )
				this.Command(buffer);
			Trace.Write("CoderLight.SubDeviceBoot() finished", TraceLevel.Verbose, "CoderLight", "CDL");
        }

        /// <summary>
        /// Sends data to actual subdevice
        /// </summary>
        /// <param name="data">Array of bytes containing firmware data</param>
		public override void SubdeviceDownload(byte[] data)
		{
			// Null is rejected before any buffer is built, so nothing reaches the device.
			if ( data == null)
				throw new ArgumentNullException("data");

			// Two header bytes precede the payload. For example, 100 bytes of data give a 102-byte
			// buffer, with the data copied to offsets 2 through 101. An empty array still sends
			// the two-byte header on its own.
			byte[] buffer = new byte[data.Length + 2];
            buffer[(int)SubdeviceDataIndex.SubdeviceCommand] = (byte)SubdeviceCommands.SubMgrCommand;
            buffer[(int)SubdeviceDataIndex.SubdeviceSubCommand] = (byte)SubdeviceSubCommands.DownLoadData;
			Array.Copy(data, 0, buffer, 2, data.Length);

			// Each call sends one block. Larger images need repeated calls, which are serialised
			// by the lock.
			lock ( this.Synchronizer )
				this.Command(buffer);
		}
		#endregion
	}
}
