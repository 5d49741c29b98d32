/*
 * Turns a Communication channel into a message layer for a ticket reader: bytes are written, then
 * a single reply of at most 512 bytes is read, and channel failures come back as DeviceException.
 * SendMessage and SendMessageRaw each write with a fixed 2500 ms timeout and read with the
 * caller's timeout; they differ in how many bytes they write and how they trace the traffic.
 * ReadAck and WriteAck do nothing.
 */
using System;
using System.Text;
using TorvoZo.Communications;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
	public class TicketReaderFamilyIO : IBll4MessageCommunication
	{
		internal TorvoZo.Communications.Communication Communication
		{
			get
			{
				return _comm;
			}
		}

		/// <summary>
		/// Rejecting null here means every later call can use _comm without checking it.
		/// </summary>
		public TicketReaderFamilyIO(TorvoZo.Communications.Communication comm)
		{
			if (comm == null)
			{
				throw new ArgumentNullException("comm", "The specified communication instance must not be null!");
			}
			_comm = comm;
		}

		public byte[] SendMessage(byte[] message, int length, int timeout)
		{
			byte[] response = new byte[0];
			// The caller's timeout applies only to reading the reply; the write always gets 2500
			// ms.
			WriteMessage(message, length, 2500);
			return ReadMessage(timeout);
		}

		public byte[] SendMessageRaw(byte[] message, int length, int timeout)
		{
			byte[] response = new byte[0];
			WriteMessageRaw(message, length, 2500);
			return ReadMessageRaw(timeout);
		}

		public void WriteMessage(byte[] message, int length, int timeout)
		{
			WriteMessage(message, length, timeout, false);
		}

		private void WriteMessage(byte[] message, int length, int timeout, bool isAckMsg)
		{
			// The level is checked first so the hex dump is only built when verbose tracing is on.
			if (Trace.Trace.IsActiveLevel("CDL-Comm", System.Diagnostics.TraceLevel.Verbose))
			{
				TraceCommOperation(">>> TicketReaderFamilyIO.WriteComm()", message, length, System.Diagnostics.TraceLevel.Verbose);
			}
			try
			{
				int written;
				_comm.Write(message, length, out written, timeout);
				// A partial write counts as a failure, with the same error code as a channel
				// exception.
				if (written != length)
				{
					throw new DeviceException(DeviceErrorCode.MessageWriteError);
				}
			}
			catch (TorvoZo.Communications.CommunicationException e)
			{
				throw new DeviceException(DeviceErrorCode.MessageWriteError, e);
			}
		}

		public byte[] ReadMessage(int timeout)
		{
			byte[] rxMessage = new byte[0];
			try
			{
				byte[] buffer = new byte[512];
				int read = 0;
				// One Read call fills at most 512 bytes, and the count received goes into read.
				_comm.Read(ref buffer, buffer.Length, ref read, timeout);
				// Receiving nothing, for example when the timeout passes with no data, is reported
				// as a read error rather than returned as an empty array.
				if (read == 0)
				{
					throw new DeviceException(DeviceErrorCode.MessageReadError);
				}
				// Trims the reply to the bytes actually received; if read is 7, the result is a
				// 7-byte array.
				rxMessage = new byte[read];
				Array.Copy(buffer, rxMessage, read);
				if (Trace.Trace.IsActiveLevel("CDL-Comm", System.Diagnostics.TraceLevel.Verbose))
				{
					TraceCommOperation("<<< TicketReaderFamilyIO.ReadComm()", rxMessage, rxMessage.Length, System.Diagnostics.TraceLevel.Verbose, "CDL-Comm", "CDL");
				}
			}
			catch (TorvoZo.Communications.CommunicationException e)
			{
				throw new DeviceException(DeviceErrorCode.MessageReadError, e);
			}
			return rxMessage;
		}

		public void ReadAck()
		{
		}

		public void WriteAck()
		{
		}

		public void WriteMessageRaw(byte[] message, int length, int timeout)
		{
			if (Trace.Trace.IsActiveLevel("CDL-Comm", System.Diagnostics.TraceLevel.Verbose))
			{
				Trace.Trace.Write("write to Bll4", System.Diagnostics.TraceLevel.Verbose, "CDL-Comm", "CDL");
				DeviceHelper.TraceData(message, length);
			}
			try
			{
				int written;
				// Sends the whole array by message.Length; length is used only for the trace
				// output above.
				_comm.Write(message, message.Length, out written, timeout);
				if (written != message.Length)
				{
					throw new DeviceException(DeviceErrorCode.MessageWriteError);
				}
			}
			catch (TorvoZo.Communications.CommunicationException e)
			{
				throw new DeviceException(DeviceErrorCode.MessageWriteError, e);
			}
		}

		public byte[] ReadMessageRaw(int timeout)
		{
			byte[] rxMessage = new byte[0];
			try
			{
				byte[] buffer = new byte[512];
				int read = 0;
				_comm.Read(ref buffer, buffer.Length, ref read, timeout);
				if (read == 0)
				{
					throw new DeviceException(DeviceErrorCode.MessageReadError);
				}
				if (read > 0)
				{
					rxMessage = new byte[read];
					Array.Copy(buffer, 0, rxMessage, 0, read);
				}
				if (Trace.Trace.IsActiveLevel("CDL-Comm", System.Diagnostics.TraceLevel.Verbose))
				{
					Trace.Trace.Write("read from Bll4 ", System.Diagnostics.TraceLevel.Verbose, "CDL-Comm", "CDL");
					DeviceHelper.TraceData(rxMessage, rxMessage.Length);
				}
			}
			catch (TorvoZo.Communications.CommunicationException e)
			{
				throw new DeviceException(DeviceErrorCode.MessageReadError, e);
			}
			return rxMessage;
		}

		private void TraceCommOperation(string prefix, byte[] data, int length, System.Diagnostics.TraceLevel level, string group = "CDL-Comm", string category = "CDL")
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < length; i++)
			{
				// Each byte becomes "0xNN "; for bytes 1 and 255 the traced line reads "prefix -
				// (2) 0x01 0xFF ".
				stringBuilder.AppendFormat("0x{0:X2} ", data[i]);
			}
			Trace.Trace.Write(string.Format("{0} - ({1}) {2}", prefix, length, stringBuilder.ToString()), level, group, category);
		}

		private TorvoZo.Communications.Communication _comm;
	}
}
