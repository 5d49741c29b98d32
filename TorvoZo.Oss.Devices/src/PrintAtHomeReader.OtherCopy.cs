/*
 * Talks to a barcode ticket reader over a Communication link by sending short byte commands and
 * parsing the replies. Each command goes through CommandDirect, which holds the shared
 * Synchronizer lock while it writes the bytes with WriteCommunication and reads one reply with
 * ReadCommunication. CheckResponse then turns an error code carried in the reply into an
 * exception. Connect opens the link, reads the firmware version for the version data, switches
 * packet format on and disables scanning, and only after that marks the device connected. Scanned
 * data arrives without a request and is pulled with DecodeData, which parses a packet header to
 * find the barcode text.
 */
using System;
using System.Text;
using System.IO.Ports;

using TorvoZo.Common.Trace;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
	#region class PrintAtHomeReader
	/// <summary>Class <b>PrintAtHomeReader</b> represents a print@home terminal for online ticketing.</summary>
	public class PrintAtHomeReader : BaseDevice
	{
		#region constants

		private static int DEFAULT_TIMEOUT = 1000;
		/// <summary>
		/// Size of the buffer for one read, so a single ReadCommunication call returns at most this
		/// many bytes.
		/// </summary>
		private static int READ_BUFFER_SIZE = 512;

		#endregion

		#region class constructors/destructors

		/// <summary>Initializes a new instance of the <see cref="PrintAtHomeReader" /> class.</summary>
		/// <param name="communication">Communication class with which a connection to the device has to be established.</param>
		/// <exception cref="System.ArgumentNullException">Parameter <em>communication</em> must not be null!</exception>
		public PrintAtHomeReader(Communication communication) :
			base(communication)
		{
			if (communication == null) { throw new System.ArgumentNullException("communication", "The specified communication instance must not be null!"); }
		}

		/// <summary>Releases the unmanaged resources used by the device and optionally releases the managed resources.</summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Disconnect runs only on the first dispose made with disposing true. The finally
			// block makes base.Dispose run even if disconnecting throws.
			try
			{
				// execute only once
				if (this.Disposed == false)
				{
					// dispose only managed resources (all referenced types)
					if (disposing)
					{
						// disconnect from device
						this.Disconnect();
					}
				}
			}
			finally
			{
				// dispose base
				base.Dispose(disposing);
			}
		}

		private byte[] CommandDirect(byte[] command)
		{
			return this.CommandDirect(command, DEFAULT_TIMEOUT);
		}

		private byte[] CommandDirect(byte[] command, int timeout)
		{
			return this.CommandDirect(command, DEFAULT_TIMEOUT, true);

		}
		/// <summary>
		/// The write and the read happen under one lock, so another caller's command cannot take
		/// this reply. Callers such as IsAlive and Connect already hold the same lock, which works
		/// because lock is re-entrant on the same thread. When waitForAnswer is false, the empty
		/// array is returned.
		/// </summary>
		private byte[] CommandDirect(byte[] command, int timeout, bool waitForAnswer)
		{
			byte[] response = new byte[0];
			
			lock (this.Synchronizer)
			{
				this.WriteCommunication(command, command.Length, 2000 /*timeout*/);
				if (waitForAnswer)
				{
					response = this.ReadCommunication(2000/*timeout*/);
				}
			}

			return response;
		}

	
		#region Communication

		
		/// <summary>
		/// A partial write counts as a failure, and transport exceptions are wrapped, so callers
		/// only ever see a DeviceException with MessageWriteError.
		/// </summary>
		private void WriteCommunication(byte[] data, int length, int timeout)
		{
			int numberOfBytesWritten;
			try
			{
				this.Communication.Write(data, length, out numberOfBytesWritten, timeout);

				if (numberOfBytesWritten != length)
				{
					throw new DeviceException(DeviceErrorCode.MessageWriteError);
				}
			}
			catch (CommunicationException err)
			{
				throw new DeviceException(DeviceErrorCode.MessageWriteError, err);
			}
		}

		/// <summary>
		/// Makes exactly one read and copies the received bytes into an array trimmed to that
		/// count. A read of zero bytes throws MessageNoResponse, which the catch here does not
		/// handle, so it reaches the caller unchanged. Transport errors, in contrast, become
		/// MessageReadError.
		/// </summary>
		private byte[] ReadCommunication(int timeout)
		{
			byte[] result = new byte[0];
			try
			{
				int numberOfBytesRead;

				byte[] resultBuffer = new byte[PrintAtHomeReader.READ_BUFFER_SIZE];
				this.Communication.Read(ref resultBuffer, resultBuffer.Length, out numberOfBytesRead, timeout);				

				if (numberOfBytesRead == 0)
				{
					throw new DeviceException(DeviceErrorCode.MessageNoResponse);
				}
				result = new byte[numberOfBytesRead];
				System.Array.Copy(resultBuffer, result, numberOfBytesRead);
			}
			catch (CommunicationException error)
			{
				throw new DeviceException(DeviceErrorCode.MessageReadError, error);
			}
			return result;
		}

		/// <summary>
		/// Rejects a null reply and any reply shorter than two bytes. A reply is treated as a
		/// status reply only when its first byte is 81. Its second byte is then cast to
		/// PrintAtHomeReaderErrorCode: NoError passes, and any other value throws
		/// PrintAtHomeReaderDeviceException. Replies with any other first byte pass unchecked, so
		/// callers validate their own layout.
		/// </summary>
		private void CheckResponse(byte[] response)
		{
			if (response == null)
			{
				throw new DeviceException(DeviceErrorCode.MessageNoResponse);
			}

			if (response.Length < 2)
			{
				throw new DeviceException(DeviceErrorCode.MessageNotComplete);
			}

			// Check/Analyze Response

			if (response[0] == 81)
			{
				PrintAtHomeReaderErrorCode returnValue = (PrintAtHomeReaderErrorCode)response[1];
				switch (returnValue)
				{
					case PrintAtHomeReaderErrorCode.NoError:
						{
							break;
						}
					default:
						{
							throw new PrintAtHomeReaderDeviceException(returnValue);
						}
				}
			}
		}


		#endregion


		#endregion

		#region IDeviceBase

		/// <summary>Tracing group of the device.</summary>
		/// <returns>Tracing group.</returns>
		public override string TraceGroup
		{
			get { return "Print@Home"; }
		}

		/// <summary>Checks if the device is still alive.</summary>
		/// <returns>True if device is alive, otherwise false.</returns>
		public override bool IsAlive()
		{
			bool result = false;
			
			// A firmware-version round trip serves as the liveness probe. Any exception, including
			// a wrong or short reply, yields false.
			lock (this.Synchronizer)
			{
				try
				{
					string version = GetFirmwareVersion();
					result = true;
				}
				catch
				{
					// do nothing with the exception
				}
			}

			return result;
		}

		#endregion

		#region IVersionInfoProvider Members
		/// <summary>Creates device type information.</summary>
		/// <returns>
		/// Device type information.
		/// </returns>
		protected override DeviceTypeInformation CreateTypeInformation()
		{
			return new DeviceTypeInformation("Print@Home", "Main", "");
		}

		/// <summary>Creates information about device serial numbers.</summary>
		/// <returns>Device serial numbers.</returns>
		protected override System.Collections.Generic.IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
		{
			System.Collections.Generic.List<SerialNumberInfo> result = new System.Collections.Generic.List<SerialNumberInfo>();
			// No entry is added when the serial number is null or empty.
			if (!string.IsNullOrEmpty(this.SerialNumber))
			{
				result.Add(new SerialNumberInfo("Print@Home", "Main", this.SerialNumber));
			}
			return result;
		}

		/// <summary>Creates information about device versions.</summary>
		/// <returns>Device versions.</returns>
		protected override System.Collections.Generic.IList<VersionInfo> CreateVersionInfoCollection()
		{
			System.Collections.Generic.List<VersionInfo> result = new System.Collections.Generic.List<VersionInfo>();
			// A version equal to 0.0.0 is treated as unknown and yields an empty list.
			if (this.Version != new System.Version("0.0.0"))
			{
				result.Add(new VersionInfo("Print@Home", "Main", this.BoardId, "Appl", this.Version, "", ""));
			}
			return result;
		}

		/// <summary>Creates an unique identificator.</summary>
		/// <returns>Unique identifier.</returns>
		public override ulong CreateUniqueID()
		{
			return 0UL;
		}
		#endregion

		#region IDevice Members
		/// <summary>Performs connection and initializes the device.</summary>
		public override void Connect()
		{
			Trace.Write("PrintAtHomeReader.Connect() entered", System.Diagnostics.TraceLevel.Verbose, this.TraceGroup, "CDL");

			if (this.Communication == null) { throw new System.ArgumentNullException("Communication", "The specified Communication instance must not be null!"); }

			lock (this.Synchronizer)
			{
				// connect only when connection is closed!
				if (this.ConnectionState == ConnectionState.Connected)
				{
					return;
				}

				try
				{
					// Establish connection
					this.Communication.Connect();

					// Get device attributes
					string fwVersion = this.GetFirmwareVersion();
					// Application version and production date are fixed values here. Only the
					// firmware string comes from the device, and it is passed both as the firmware
					// value and as the later version argument.
					System.Version appVersion = new System.Version(1, 0, 0, 0);
					DateTime productionDate = new DateTime(1970, 01, 01);

					DeviceTypeInformation typeInfo = this.CreateTypeInformation();

					this.ApplyVersionInformation("Print@Home", "", fwVersion, appVersion, productionDate, fwVersion, typeInfo, false);

					// Packet format is switched on so that replies start with the header
					// DecodeData parses. Scanning stays disabled until EnableScan is called.
					this.SetPacketFormat(true);
					this.DisableScan();

					this.SetDeviceState(DeviceState.Normal);
					// Connection state is set last, so a failure in any earlier step never leaves
					// the device marked connected.
					this.SetConnectionState(ConnectionState.Connected);
				}
				catch (System.Exception err)
				{
					// On any failure the link is closed before the error is wrapped as
					// DeviceConnectError, which returns the state to Unknown and Disconnected.
					this.Disconnect();

					throw new DeviceException(DeviceErrorCode.DeviceConnectError, err);
				}

				Trace.Write("PrintAtHomeReader.Connect() finished", System.Diagnostics.TraceLevel.Verbose, this.TraceGroup, "CDL");
			}
		}

		/// <summary>Disconnects the connection to the device.</summary>
		public override void Disconnect()
		{
			Trace.Write("PrintAtHomeReader.Disconnect() entered", System.Diagnostics.TraceLevel.Verbose, this.TraceGroup, "CDL");

			lock (this.Synchronizer)
			{
				// Errors are swallowed so that Disconnect can be called from Dispose and from
				// Connect's failure path. If Communication.Disconnect throws, the two states below
				// are not updated.
				try
				{
					// disconnect communication
					this.Communication.Disconnect();
					this.SetDeviceState(DeviceState.Unknown);
					this.SetConnectionState(ConnectionState.Disconnected);
				}
				catch
				{
					// ignore any error.
				}
			}

			Trace.Write("PrintAtHomeReader.Disconnect() finished", System.Diagnostics.TraceLevel.Verbose, this.TraceGroup, "CDL");
		}
		#endregion

		#region device commands

		/// <summary>Reads the firmware version of the device.</summary>
		/// <returns>Firmware version, or "N/A" if the device returned an empty version.</returns>
		public string GetFirmwareVersion()
		{
			string version = "N/A";
			// The command is three bytes: command, group id and function id. A valid reply starts
			// with the StatusRead answer byte and echoes the same group and function ids.
			byte[] command = new byte[] { (byte)DeviceCommand.StatusRead, (byte)CommandGroupID.Hardware, (byte)CommandFunctionID.FirmwareVersion };

			byte[] response = this.CommandDirect(command);
			this.CheckResponse(response);

			if (response.Length < 5)
			{
				throw new ApplicationException("result length error!");
			}
			if (response[0] != (byte)AnswerMessage.StatusRead)
			{
				throw new ApplicationException("wrong ANSWER received");
			}
			if (response[1] != (byte)CommandGroupID.Hardware)
			{
				throw new ApplicationException("wrong GID received");
			}
			if (response[2] != (byte)CommandFunctionID.FirmwareVersion)
			{
				throw new ApplicationException("wrong FID received");
			}

			// Bytes 3 and 4 hold the text length with byte 3 as the high byte, assuming a
			// little-endian host for BitConverter. Example: bytes 0x00 0x06 give a length of 6, so
			// the reply needs at least 11 bytes, and the version is taken from bytes 5 to 10.
			ushort length = (ushort)BitConverter.ToInt16(new byte[] { response[4], response[3] }, 0);
			if (length + 5 > response.Length)
			{
				throw new ApplicationException("answer is not long enough");
			}
			// A zero length keeps the N/A default.
			if (length > 0)
			{
				version = Encoding.ASCII.GetString(response, 5, length);
			}
			return version;
		}

		/// <summary>Reads the decoder version of the device.</summary>
		/// <returns>Decoder version, or "N/A" if the device returned an empty version.</returns>
		public string GetDecoderVersion()
		{
			string version = "N/A";
			// Built and parsed exactly as in GetFirmwareVersion, differing only in the function
			// id.
			byte[] command = new byte[] { (byte)DeviceCommand.StatusRead, (byte)CommandGroupID.Hardware, (byte)CommandFunctionID.DecoderVersion };

			byte[] response = this.CommandDirect(command);
			this.CheckResponse(response);

			if (response.Length < 5)
			{
				throw new ApplicationException("result length error!");
			}
			if (response[0] != (byte)AnswerMessage.StatusRead)
			{
				throw new ApplicationException("wrong ANSWER received");
			}
			if (response[1] != (byte)CommandGroupID.Hardware)
			{
				throw new ApplicationException("wrong GID received");
			}
			if (response[2] != (byte)CommandFunctionID.DecoderVersion)
			{
				throw new ApplicationException("wrong FID received");
			}

			ushort length = (ushort)BitConverter.ToInt16(new byte[] { response[4], response[3] }, 0);
			if (length + 5 > response.Length)
			{
				throw new ApplicationException("answer is not long enough");
			}
			if (length > 0)
			{
				version = Encoding.ASCII.GetString(response, 5, length);
			}
			return version;
		}

		/// <summary>Switches the packet format of decoded data on or off.</summary>
		/// <param name="onOff"><b>true</b> to switch the packet format on, otherwise <b>false</b>.</param>
		public void SetPacketFormat(bool onOff)
		{
			// The last byte is the on/off flag. The other bytes are fixed command values sent as
			// they stand.
			byte[] command = new byte[] { 65, 115, 64, (byte)(onOff ? 1 : 0) };
			byte[] response = this.CommandDirect(command);
			this.CheckResponse(response);
		}

		/// <summary>Enables scanning.</summary>
		public void EnableScan()
		{
			// EnableScan and DisableScan send the same control command and differ only in the
			// final byte, 1 or 0.
			byte[] command = new byte[] { (byte)DeviceCommand.Control, (byte)CommandGroupID.Decoding, 64, 1 };
			byte[] response = this.CommandDirect(command);
			this.CheckResponse(response);
		}

		/// <summary>Disables scanning.</summary>
		public void DisableScan()
		{
			byte[] command = new byte[] { (byte)DeviceCommand.Control, (byte)CommandGroupID.Decoding, 64, 0 };
			byte[] response = this.CommandDirect(command);
			this.CheckResponse(response);
		}

		/// <summary>Waits for decoded barcode data sent by the device.</summary>
		/// <param name="timeout">Timeout in [ms] to wait for data.</param>
		/// <returns>Decoded barcode data, or an empty string if nothing was received.</returns>
		public string DecodeData(int timeout)
		{
			string result = string.Empty;

			lock (this.Synchronizer)
			{
				try
				{
					// Sends no command and only reads whatever the device pushed within timeout.
					// Replies that do not start with BarcodeDataEx are dropped and give an empty
					// string.
					byte[] response = this.ReadCommunication(timeout);
					if (response.Length > 0 && response[0] == (byte)AnswerMessage.BarcodeDataEx)
					{
						// The header is 14 bytes: the answer byte, an encoding byte, then six
						// 16-bit words, each with its first byte as the high byte.
						if (response.Length < 14)
						{
							throw new DeviceException(DeviceErrorCode.MessageNotComplete);
						}
						byte encoding = response[1];
						int charSize = 1;
						// When the encoding byte is 2, the two leading fields are counted at two
						// bytes per unit. Every other value counts one byte per unit.
						if (encoding == 2)
						{
							charSize = 2;
						}

						ushort headerWord1 = (ushort)BitConverter.ToInt16(new byte[] { response[3], response[2] }, 0);
						ushort firstFieldLength = (ushort)BitConverter.ToInt16(new byte[] { response[5], response[4] }, 0);
						ushort secondFieldLength = (ushort)BitConverter.ToInt16(new byte[] { response[7], response[6] }, 0);
						ushort dataLength = (ushort)BitConverter.ToInt16(new byte[] { response[9], response[8] }, 0);
						ushort headerWord5 = (ushort)BitConverter.ToInt16(new byte[] { response[11], response[10] }, 0);
						ushort headerWord6 = (ushort)BitConverter.ToInt16(new byte[] { response[13], response[12] }, 0);

						// Example: encoding 2 with field lengths 3 and 4 gives an offset of 14 + 6
						// + 8 = 28. With dataLength 10, the reply needs at least 38 bytes, and
						// bytes 28 to 37 are decoded as ASCII whatever the encoding byte.
						int dataOffset = 14 + firstFieldLength * charSize + secondFieldLength * charSize;
						if (dataOffset + dataLength > response.Length)
						{
							throw new DeviceException(DeviceErrorCode.MessageNotComplete);
						}
						result = Encoding.ASCII.GetString(response, dataOffset, dataLength);
					}
				}
				catch (DeviceException err)
				{
					// Only the no-data case from ReadCommunication is swallowed and becomes an
					// empty result. Every other device error propagates to the caller.
					if (err.Error != DeviceErrorCode.MessageNoResponse)
					{
						throw;
					}
				}
			}

			return result;
		}

		#endregion

		#region nested types

		/// <summary>
		/// These values are compared with the first byte of a reply.
		/// </summary>
		private enum AnswerMessage
		{
			StatusRead = 83,
			DecodeData = 243,
			BarcodeDataEx = 100,
		}

		private enum BarcodeType
		{
			Code39 = 1,
			Code128 = 3,
			Code39FullAscii = 19,
			ITF = 6,
			EAN8 = 10,
			EAN13 = 11,
			EAN128 = 15,
			EAN8_2 = 74,
			EAN8_5 = 138,
			EAN13_2 = 75,
			EAN13_5 = 139,
			MultiPacketFormat = 153,
		}

		/// <summary>
		/// These ids and the DeviceCommand values below are written into command frames. The
		/// version readers also check that replies echo the same group and function ids.
		/// </summary>
		private enum CommandFunctionID
		{
			FirmwareVersion = 192,
			DecoderVersion = 194,
		}

		private enum CommandGroupID
		{
			Hardware = 48,
			Decoding = 32,
			Operating = 80,
		}

		private enum DeviceCommand
		{
			Control = 66,
			Decode = 64,
			StatusRead = 67,
		}

		/// <summary>Device parameters.</summary>
		public enum DeviceParam
		{
			SoftwareHandshaking = 159,
			HostRTSLineState = 154,
			AIMSymbologies = 240,
			DecodeDataPacketFormat = 238,
			BarcodeTypeCode39 = 0,
			BarcodeTypeEAN13 = 3,
			BarcodeTypeEAN8 = 4,
			BarcodeTypeS2of5 = 5,
			BarcodeTypeI2of5 = 6,
			BarcodeTypeCode128 = 8,
			BarcodeLengthMin = 22,
			BarcodeLengthMax = 23,
		}

		#endregion
	}
	#endregion
}
