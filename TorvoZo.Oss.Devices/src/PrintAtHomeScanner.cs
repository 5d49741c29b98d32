// The print@home ticket scanner kernel and the print@home reader's firmware loader, which the
// first commit uses but does not hold: written from their callers (members used only). Their
// command bytes are not in the first commit, so the commands raise a DeviceException
// (DeviceErrorCode.Unsupported) instead of inventing a protocol.
using System;
using System.Collections.Generic;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The print@home ticket scanner.
    /// </summary>
    public class PrintAtHomeScanner : BaseDevice
    {
        /// <summary>
        /// The communication object is passed unchanged to BaseDevice, which holds it as
        /// Communication.
        /// </summary>
        public PrintAtHomeScanner(Communication comm)
            : base(comm)
        {
        }

        /// <summary>
        /// Builds an exception rather than throwing it, so each caller writes "throw
        /// CommandNotAvailable(...)" and the compiler sees that methods with return values end
        /// there.
        /// </summary>
        private static DeviceException CommandNotAvailable(string command)
        {
            return new DeviceException(DeviceErrorCode.Unsupported, "scanner command not available: " + command);
        }

        public override string TraceGroup
        {
            get { return "PrintAtHomeScanner"; }
        }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            // The three strings are handed as given to DeviceTypeInformation.
            return new DeviceTypeInformation("PrintAtHomeScanner", "Main", "Scanner");
        }

        /// <summary>
        /// Returns a new empty list, so the device reports no serial numbers and, in the next
        /// method, no versions.
        /// </summary>
        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            return new List<SerialNumberInfo>();
        }

        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            return new List<VersionInfo>();
        }

        /// <summary>
        /// Always 0, so this device yields the same ID as any other instance.
        /// </summary>
        public override ulong CreateUniqueID()
        {
            return 0;
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public override bool IsAlive()
        {
            return false;
        }

        /// <summary>
        /// Connect goes through ConnectImpl, so it always ends in the DeviceException that
        /// ConnectImpl throws.
        /// </summary>
        public override void Connect()
        {
            ConnectImpl();
        }

        public override void ConnectImpl()
        {
            throw CommandNotAvailable("Connect");
        }

        /// <summary>
        /// Holds Synchronizer so the disconnect and both state changes happen as one step against
        /// other code using that lock.
        /// </summary>
        public override void Disconnect()
        {
            lock (Synchronizer)
            {
                try
                {
                    // A null Communication skips the transport call but still resets both states.
                    if (Communication != null)
                    {
                        Communication.Disconnect();
                    }
                    // If Communication.Disconnect throws, the empty catch below discards the
                    // exception and these two state changes are skipped.
                    SetDeviceState(DeviceState.Unknown);
                    SetConnectionState(ConnectionState.Disconnected);
                }
                catch { }
            }
        }

        /// <summary>
        /// Each of these scanner commands throws at once with its own name in the message;
        /// DecodeData never returns a string.
        /// </summary>
        public void EnableScan() { throw CommandNotAvailable("EnableScan"); }
        public void DisableScan() { throw CommandNotAvailable("DisableScan"); }
        public void StartSession() { throw CommandNotAvailable("StartSession"); }
        public void StopSession() { throw CommandNotAvailable("StopSession"); }
        public string DecodeData(int timeout) { throw CommandNotAvailable("DecodeData"); }
    }

    /// <summary>
    /// Firmware loader of the print@home reader.
    /// </summary>
    public class PrintAtHomeReaderFW : IDisposable
    {
        /// <summary>
        /// AckProtocol is the only mode, so SetProtocolMode has one possible argument.
        /// </summary>
        public enum ProtocolMode
        {
            AckProtocol,
        }

        private Communication _comm;

        /// <summary>
        /// A null communication is rejected at once, so _comm is non-null until Dispose.
        /// </summary>
        public PrintAtHomeReaderFW(Communication comm)
        {
            if (comm == null)
            {
                throw new ArgumentNullException("comm");
            }
            _comm = comm;
        }

        private static DeviceException CommandNotAvailable(string command)
        {
            return new DeviceException(DeviceErrorCode.Unsupported, "firmware loader command not available: " + command);
        }

        /// <summary>
        /// Connect and Disconnect pass straight to the transport; they are the only members besides
        /// Dispose that do not throw DeviceException.
        /// </summary>
        public void Connect()
        {
            _comm.Connect();
        }

        public void Disconnect()
        {
            _comm.Disconnect();
        }

        /// <summary>
        /// Each loader step throws at once; DownloadInit and GetProductId never return an int.
        /// </summary>
        public void SetBaudrateAutoDetection() { throw CommandNotAvailable("SetBaudrateAutoDetection"); }
        public void TransferFlashDriver(string flashDriverFilename) { throw CommandNotAvailable("TransferFlashDriver"); }
        public void SetProtocolMode(ProtocolMode mode) { throw CommandNotAvailable("SetProtocolMode"); }
        public int DownloadInit() { throw CommandNotAvailable("DownloadInit"); }
        public int GetProductId() { throw CommandNotAvailable("GetProductId"); }
        public void EraseAll() { throw CommandNotAvailable("EraseAll"); }
        public void WriteBlock(int address, byte[] data) { throw CommandNotAvailable("WriteBlock"); }
        public void RemoveFlashDriver() { throw CommandNotAvailable("RemoveFlashDriver"); }

        /// <summary>
        /// Disposes the transport this loader was given.
        /// </summary>
        public void Dispose()
        {
            if (_comm != null)
            {
                _comm.Dispose();
                // Clearing the field makes a second Dispose do nothing.
                _comm = null;
            }
        }
    }
}
