/*
 * Drives a KeyDetector DUO reader over a message link. Each operation builds a short byte command
 * headed by a DeviceCommand code and sends it through _msgComm under the shared Synchronizer lock.
 * Replies are checked for a frame that starts with 'F' (0x46) and carries an error code. Connect
 * reads three status strings to fill in version, change date and boot-mode information, and reads
 * the device id through the Bll4 helper unless the device reports boot mode. Boot data uses a
 * separate raw link, which exists only between SwitchCommunication(true) and
 * SwitchCommunication(false).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.DataCarriers;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// All hardware exchanges run under the inherited Synchronizer lock. That lock is also handed
	/// to the Bll4 helper, so its id requests cannot interleave with the commands sent here.
	/// </summary>
	public class KeyDetectorDuo: BaseDevice
	{
		/// <summary>
		/// Codes sent as the first byte of each request. Replies to GetStatus and
		/// GetInputPortStatus echo the same code in their first byte, and the readers check it.
		/// </summary>
		enum DeviceCommand
		{
			SetOutputPort		= 0x42,
			GetStatus			= 0x53,
			SetBuzzer			= 0x54,
			SetLight			= 0x55,
			GetInputPortStatus	= 0x57,
			EnterBoot			= 0x61			  
		}
		
		protected enum ReadingMode
		{
			Polling		= 0,
			AutoAnswer	= 1
		}

		public enum StatusRequest
		{
			ProgramVersion		= 0x00,
			ChangeDate			= 0x01,
			FullProgramVersion	= 0x04
		}

		public enum LightColor
		{
			Orange	= 0x00,
			Green	= 0x01,
			Red		= 0x02,
			Off		= 0x0F
		}

		/// <summary>
		/// Two-state patterns for SetLightFlashing, sent unchanged as the second command byte.
		/// </summary>
		public enum LightControl 
		{
			OrangeOrange	= 0x00,
			GreenGreen		= 0x01,
			RedRed			= 0x02,
			GreenRed		= 0x03,
			GreenOrange		= 0x04,
			RedOrange		= 0x05,
			OffRed			= 0x06,
			OffGreen		= 0x07,
			OffOrange		= 0x08,
			Off				= 0x0F
		}
		
		public enum SoundControl
		{
			Off = 0x00,
			On  = 0x01
		}
		
		/// <summary>
		/// Handles the id query through its own KeyDetectorDuoIO built over the same Communication.
		/// </summary>
		Bll4							_bll4Device;
		/// <summary>
		/// Link for all normal commands and queries.
		/// </summary>
		KeyDetectorDuoIO				_msgComm;
		/// <summary>
		/// Raw link for boot data, created by SwitchCommunication(true) and set back to null by
		/// SwitchCommunication(false).
		/// </summary>
		KeyDetectorDuoIO				_msgCommDownload;
		
		public Bll4 Bll4Device
		{
			get { return _bll4Device; }
		}


		/// <summary>
		/// Hidden so that every usable instance has a Communication and both IO objects.
		/// </summary>
		private KeyDetectorDuo()
		{
		}


		public KeyDetectorDuo(Communication comm)
			: base(comm)
		{
			_msgComm = new KeyDetectorDuoIO(comm);
			_bll4Device = new Bll4(new KeyDetectorDuoIO(comm), Synchronizer);
		}
		
		/// <summary>
		/// Disconnects only on the first explicit dispose. base.Dispose sits in finally, so it
		/// still runs if disconnecting throws.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			try
			{
				if (!Disposed)
				{
					if (disposing) 
					{
						this.Disconnect();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#region Device-Override

		#region Properties

		public override string TraceGroup
		{
			get { return "KDDuo"; }
		}

		#endregion

		#region Device-Connection-Handling

		protected override DeviceTypeInformation CreateTypeInformation()
		{
			return new DeviceTypeInformation("KeyDetector DUO", "Main", "KDDuo");
		}

		protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
		{
			List<SerialNumberInfo> sr = new List<SerialNumberInfo>();
			// SerialNumber stays empty after a boot-mode connect, so such a device reports no
			// serial entry.
			if (!string.IsNullOrEmpty(this.SerialNumber)) 
			{
				sr.Add(new SerialNumberInfo("KeyDetector DUO", "RFID",
					this.SerialNumber));
			}
			return sr;
		}

		protected override IList<VersionInfo> CreateVersionInfoCollection()
		{
			List<VersionInfo> vi = new List<VersionInfo>();
			// A Version of 0.0.0 gives an empty list.
			if (Version != new System.Version(0, 0, 0)) 
			{
				vi.Add(new VersionInfo(
					"KeyDetector DUO", "RFID", BoardId, 
					"Appl", Version, "KM", "o70"));
			}
			return vi;
		}
	
		/// <summary>
		/// Widens the 32-bit id from Bll4 to ulong. The value comes from the device, so it needs a
		/// working link.
		/// </summary>
		public override ulong CreateUniqueID()
		{
			ulong id = 0;
			id = GetKeyDetectorId();
			return id;
		}

		#endregion

		#endregion

		#region Message Execution
		/// <summary>
		/// A null or empty reply throws MessageNoResponse. A reply of two or more bytes that starts
		/// with 0x46 carries its error code in byte 1 and throws unless that code is NoError. Any
		/// other reply passes.
		/// </summary>
		void CheckResponse(byte[] response)
		{
			if ((response == null) || (response.Length == 0))
			{
				throw new DeviceException(DeviceErrorCode.MessageNoResponse);
			}
			if (IsErrorMessage(response))
			{
				KeyDetectorDuoErrorCode status = (KeyDetectorDuoErrorCode)response[1];
				KeyDetectorDuoErrorCode errorCode = status;
				if (errorCode != KeyDetectorDuoErrorCode.NoError)
				{
					throw new KeyDetectorDuoDeviceException(status);
				}
			}
		}
		#endregion

		#region Message Execution
		/// <summary>
		/// Raw download replies are accepted only when they are exactly the four bytes O, K, CR,
		/// LF. Anything else throws.
		/// </summary>
		static void CheckRawResponse(byte[] response)
		{
			if ((response == null) || (response.Length == 0))
			{
				throw new DeviceException(DeviceErrorCode.MessageNoResponse);
			}

			// check if response is "OK\r\n"

			if ((response.Length == 4) && (response[0] == 0x4F) && (response[1] == 0x4B) &&
				(response[2] == 0x0D) && (response[3] == 0x0A))
			{
				return;
			}

			// else: we just do not know what kind of message we got. Might be some outdated or crashing program.

			String error = "KeyDetectorDuoDeviceException";
			// throw for now to make sure we are aware of this message if it should actually occure...

			throw new KeyDetectorDuoDeviceException(error);

		}
		#endregion

		bool IsErrorMessage(byte[] msg)
		{
			return ((msg != null) && (msg.Length > 1) && (msg[0] == 0x46));
		}

		/// <summary>
		/// Uses a 1000 ms timeout and discards the reply once it has passed the error check.
		/// </summary>
		void Command(byte[] command)
		{
			Command(command, 1000);
		}

		void Command(byte[] command, int timeout)
		{
			byte[] response = _msgComm.SendMessage(command, command.Length, timeout);
			CheckResponse(response);
		}

		/// <summary>
		/// Returns the checked reply, with a 2500 ms default timeout for queries.
		/// </summary>
		byte[] CommandDirect(byte[] command)
		{
			return CommandDirect(command, 2500);
		}

		byte[] CommandDirect(byte[] command, int timeout)
		{
			byte[] response = _msgComm.SendMessage(command, command.Length, timeout);
			CheckResponse(response);
			return response;
		}

		void DownloadCommand(byte[] command)
		{
			DownloadCommand(command, 2500);
		}

		/// <summary>
		/// Needs _msgCommDownload from SwitchCommunication(true). While that field is null, this
		/// call throws NullReferenceException.
		/// </summary>
		void DownloadCommand(byte[] command, int timeout)
		{
			byte[] response = _msgCommDownload.SendMessageRaw(command, command.Length, timeout);
			CheckRawResponse(response);
		}

		internal void InitBll4()
		{
		}

		/// <summary>
		/// Probes with a program version query. Any exception, including one from a closed link,
		/// gives false.
		/// </summary>
		public override bool IsAlive()
		{
			bool result = false;
			try
			{
				GetStatusInfo(StatusRequest.ProgramVersion);
				result = true;
			}
			catch
			{
				// currently no info
			}
			return result;
		}

		public override void Connect()
		{
			// The lock is re-entrant, so the nested locks in GetStatusInfo and in the Bll4 id call
			// on this thread do not block.
			lock (Synchronizer)
			{
				if (ConnectionState == Oss.Devices.ConnectionState.Connected)
				{
					return;
				}

				Trace.Write("KeyDetectorDuo.Connect() entered",
					TraceLevel.Verbose, "KDDuo", "CDL");

				try
				{
					Communication.Connect();

					string vs = GetStatusInfo(StatusRequest.ProgramVersion);
					// Example: the reply "V1.2.3" splits into "", "1", "2", "3", and elements 1 to
					// 3 give version 1.2.3. A reply with fewer parts or non-numeric parts throws,
					// which fails the connect.
					string[] versions = vs.Split('V', '.');
					Version version = new Version(
						int.Parse(versions[1], CultureInfo.InvariantCulture),
						int.Parse(versions[2], CultureInfo.InvariantCulture), 
						int.Parse(versions[3], CultureInfo.InvariantCulture));
					string cds = GetStatusInfo(StatusRequest.ChangeDate);
					// The parts are taken as year, month and day, in that order.
					string[] changeDateStr = cds.Split('-');
					DateTime changeDate = new DateTime(
						int.Parse(changeDateStr[0], CultureInfo.InvariantCulture),
						int.Parse(changeDateStr[1], CultureInfo.InvariantCulture), 
						int.Parse(changeDateStr[2], CultureInfo.InvariantCulture));

					string fpv = GetStatusInfo(StatusRequest.FullProgramVersion);

					// The comparison ignores case, as does the B70 check below.
					if (!fpv.StartsWith("VKM", StringComparison.OrdinalIgnoreCase))
					{
						throw new DeviceException(
							"physical device is not a 'KeyDetector DUO' device!");
					}

					// In boot mode the id query is skipped and the serial number stays empty. The
					// string " / Bootkernel" is appended to the version text.
					bool boot = fpv.EndsWith("B70", StringComparison.OrdinalIgnoreCase);

					string serialNumber = string.Empty;
					if (!boot)
					{
						uint serialID = GetKeyDetectorId();
						serialNumber = serialID.ToString(CultureInfo.InvariantCulture);
					}
					string versionNumber = 
						vs + " / " + cds + " / KDDUO / " + fpv;

					if (boot)
					{
						versionNumber += " / Bootkernel";
					}

					// build hardware type info
					DeviceTypeInformation type = CreateTypeInformation();

					//set device info
					ApplyVersionInformation("KeyDetector DUO", "SD589",
						serialNumber, version, changeDate, versionNumber,
						type, boot);

					SetDeviceState(boot);
					SetConnectionState(Oss.Devices.ConnectionState.Connected);
				}
				catch (Exception ex)
				{
					// Any failure in the sequence closes the port and is rethrown as
					// DeviceConnectError. The connection state is not set to Connected.
					Communication.Disconnect();
					throw new DeviceException(DeviceErrorCode.DeviceConnectError, ex);
				}

				Trace.Write("KeyDetectorDuo.Connect() finished",
					TraceLevel.Verbose, "KDDuo", "CDL");
			}
		}

		public override void Disconnect()
		{
			lock (Synchronizer)
			{
				Trace.Write("KeyDetectorDuo.Disconnect() entered",
					TraceLevel.Verbose, "KDDuo", "CDL");

				// If Communication.Disconnect throws, the two state updates are skipped and the
				// exception is swallowed.
				try
				{
					Communication.Disconnect();
					SetDeviceState(DeviceState.Unknown);
					SetConnectionState(Oss.Devices.ConnectionState.Disconnected);
				}
				catch
				{
					// do nothing, we're dead anyway?!
				}

				Trace.Write("KeyDetectorDuo.Disconnect() finished",
					TraceLevel.Verbose, "KDDuo", "CDL");
			}
		}

		public string GetStatusInfo()
		{
			return GetStatusInfo(StatusRequest.ProgramVersion);
		}

		/// <summary>
		/// Sends GetStatus plus the request byte and returns the rest of the reply as ASCII. A
		/// reply that does not echo GetStatus, or has no payload, throws.
		/// </summary>
		public string GetStatusInfo(StatusRequest request)
		{
			string status = string.Empty;

			byte[] message = new byte[2];
			message[0] = (byte)DeviceCommand.GetStatus;
			message[1] = (byte)request;

			lock (Synchronizer)
			{
				byte[] response = this.CommandDirect(message);

				if (response[0] != (byte)DeviceCommand.GetStatus)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}
				if (response.Length <= 1)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}

				status = Encoding.ASCII.GetString(response, 1, response.Length - 1);
			}

			return status;
		}

		public string GetVersion()
		{
			return GetStatusInfo(StatusRequest.ProgramVersion);
		}

		public string GetChangeDate()
		{
			return GetStatusInfo(StatusRequest.ChangeDate);
		}

		public uint GetKeyDetectorId()
		{
			return _bll4Device.GetId();
		}




		#region Actors

		public void SetSound(SoundControl soundCtrl)
		{
			Trace.Write("KeyDetectorDuo.SetSound() entered",
				TraceLevel.Verbose, "KDDuo", "CDL");

			byte[] message = new byte[2];
			message[0] = (byte)DeviceCommand.SetBuzzer;		
			message[1] = (byte)soundCtrl;
			lock (Synchronizer)
			{
				Command(message);
			}
		}

		public void SetSound(int duration)
		{
			SetSound(duration, duration, 0);
		}

		/// <summary>
		/// Times are in milliseconds and sent in 100 ms units. A duration of 1 to 99 becomes 100
		/// and is sent as 1. 2550 is sent as 25, and the maximum 25500 as 255.
		/// </summary>
		public void SetSound(int duration, int onTime, int offTime)
		{
			if (duration <= 0) 
			{
				throw new ArgumentException(
					"duration must not be zero!", "duration");
			}

			if (duration > 255*100) 
			{
				throw new ArgumentException(
					"duration exceeds maximum value of about 25 seconds!", "duration");
			}

			Trace.Write("KeyDetectorDuo.SetSound() entered",
				TraceLevel.Verbose, "KDDuo", "CDL");

			if (duration < 100) 
			{
				duration = 100;
			}

			byte[] message = new byte[5];
			message[0] = (byte)DeviceCommand.SetBuzzer;		
			message[1] = (byte)SoundControl.On;
			message[2] = (byte)(duration / 100);
			message[3] = (byte)(onTime / 100);
			message[4] = (byte)(offTime / 100);
			lock (Synchronizer)
			{
				Command(message);
				// The lock is held for the whole duration, so other device calls wait until the
				// sound has finished.
				Thread.Sleep(duration);
			}

		}

		public void SetLight(LightColor color)
		{
			Trace.Write("KeyDetectorDuo.SetLight() entered",
				TraceLevel.Verbose, "KDDuo", "CDL");

			byte[] message = new byte[2];
			message[0] = (byte)DeviceCommand.SetLight;		
			message[1] = (byte)color;
			lock (Synchronizer)
			{
				Command(message);
			}
		}

		/// <summary>
		/// Sends a zero duration byte, and the following sleep is zero.
		/// </summary>
		public void SetLightFlashing(LightControl color, int pulse, int pause)
		{
			SetLightFlashing(color, 0, pulse, pause);
		}

		/// <summary>
		/// Uses the same 100 ms units as SetSound. Only the upper bound of duration is checked.
		/// </summary>
		public void SetLightFlashing(
			LightControl color, int duration, int pulse, int pause)
		{
			if (duration > 255*100) 
			{
				throw new ArgumentException(
					"duration exceeds maximum value of about 25 seconds!", "duration");
			}

			Trace.Write("KeyDetectorDuo.SetLightFlashing() entered",
				TraceLevel.Verbose, "KDDuo", "CDL");

			byte[] message = new byte[5];
			message[0] = (byte)DeviceCommand.SetLight;		
			message[1] = (byte)color;		
			message[2] = (byte)(duration / 100);
			message[3] = (byte)(pulse / 100);
			message[4] = (byte)(pause / 100);
			lock (Synchronizer)
			{
				Command(message);
				// Other device calls are blocked for the flashing duration.
				Thread.Sleep(duration);
			}
		}
		#endregion

		public void SetOutputPort(int port, bool onOff, int duration)
		{
			if (duration > 255*100) 
			{
				throw new ArgumentException(
					"duration exceeds maximum value of about 25 seconds!", "duration");
			}

			Trace.Write("KeyDetectorDuo.SetOutputPort() entered",
				TraceLevel.Verbose, "KDDuo", "CDL");

			byte[] message = new byte[4];
			message[0] = (byte)DeviceCommand.SetOutputPort;		
			message[1] = (byte)port;
			// true is sent as 0 and false as 1.
			message[2] = (byte)(onOff ? 0 : 1);
			message[3] = (byte)(duration/100);

			lock (Synchronizer)
			{
				Command(message);
			}
		}

		/// <summary>
		/// Expects exactly two bytes: the echoed command code and a status byte, which is passed to
		/// InputPortStatus.
		/// </summary>
		public InputPortStatus GetInputPortStatus()
		{
			Trace.Write("KeyDetectorDuo.GetInputPortStatus() entered",
				TraceLevel.Verbose, "KDDuo", "CDL");

			InputPortStatus ips = new InputPortStatus();
			byte[] message = new byte[2];
			message[0] = (byte)DeviceCommand.GetInputPortStatus;		

			lock (Synchronizer)
			{
				byte[] response = CommandDirect(message);

				CheckResponse(response);

				if (response[0] != (byte)DeviceCommand.GetInputPortStatus)
				{
					throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
				}

				if (response.Length != 2)
				{
					throw new DeviceException(DeviceErrorCode.MessageNotComplete);
				}

				ips = new InputPortStatus(response[1]);
			}

			return ips;
		}

		#region M2 Downloader Stuff

		public void EnterBoot()
		{
			Trace.Write("KeyDetectorDuo.EnterBoot() entered",
				TraceLevel.Verbose, "KDDuo", "CDL");

			byte[] message = new byte[1];
			message[0] = (byte)DeviceCommand.EnterBoot;

			lock (Synchronizer)
			{
				// After the reply, the lock is held through a one-second wait before any other
				// call can reach the device.
				CommandDirect(message, 2500);
				Thread.Sleep(1000);
			}

			Trace.Write("KeyDetectorDuo.EnterBoot() finished",
				TraceLevel.Verbose, "KDDuo", "CDL");
		}

		public void LoadBootData(string data)
		{
			if (string.IsNullOrEmpty(data)) 
			{
				throw new ArgumentNullException("data");
			}
			Trace.Write("KeyDetectorDuo.LoadBootData() entered",
				TraceLevel.Verbose, "KDDuo", "CDL");

			// Each character becomes one byte, followed by CR and LF. Convert.ToByte throws
			// OverflowException for any character above 255.
			byte[] message = new byte[data.Length + 2];
			for (int i = 0; i < data.Length; ++i) 
			{
				message[i] = Convert.ToByte((char)(data[i]));
			}
			message[data.Length] = Convert.ToByte((char)(0x0D)); //CR
			message[data.Length + 1] = Convert.ToByte((char)(0x0A)); //LF

			lock (Synchronizer)
			{
				DownloadCommand(message);
			}

			Trace.Write("KeyDetectorDuo.LoadBootData() finished",
				TraceLevel.Verbose, "KDDuo", "CDL");
		}

		/// <summary>
		/// Changes the baud rate on the innermost communication of the stack. A non-serial
		/// communication is left as it is.
		/// </summary>
		private void ChangeCommunicationBaudrate(EBaudrate newBaudRate)
		{
			Communication     comm   = CommunicationHelper.ExtractInnermostCommunication(this.Communication);
			SerialProperties  props  = comm.GetProperties() as SerialProperties;

			if (props != null)
			{
				props.Baudrate = newBaudRate;
				comm.ApplyProperties(props);
			}
		}

		/// <summary>
		/// To download: disconnect, switch to 57600 baud, wrap the innermost communication in a raw
		/// link, then check and reconnect up to 20 times, 500 ms apart (about 10 s), before
		/// throwing. Back: close and drop the raw link, restore 19200 baud, wait 5 s and run
		/// Connect again.
		/// </summary>
		internal void SwitchCommunication(bool toDownloadMode)
		{
			if (toDownloadMode)
			{
				Disconnect();
				ChangeCommunicationBaudrate(EBaudrate.Baud_57600);
				Communication comm = CommunicationHelper.ExtractInnermostCommunication(this.Communication);
				_msgCommDownload = new KeyDetectorDuoIO(comm);

				for (int i = 20; (i > 0 && !_msgCommDownload.Communication.IsConnected()); i--)
				{
					Thread.Sleep(500);
					_msgCommDownload.Communication.Connect();
				}

				if (!_msgCommDownload.Communication.IsConnected())
				{
					throw new KeyDetectorDuoDeviceException("Could not establish connection for download");
				}
			}
			else
			{
				// Needs a raw link from an earlier switch into download mode. Without one, this
				// throws NullReferenceException.
				_msgCommDownload.Communication.Disconnect();
				_msgCommDownload = null;
				ChangeCommunicationBaudrate(EBaudrate.Baud_19200);
				Thread.Sleep(5000);
				this.Connect();
			}
		}

		#endregion
	}
}
