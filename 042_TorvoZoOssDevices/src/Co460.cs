// The Co460 coder kernel: see Co460.Types.cs.
using System;
using System.Collections.Generic;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The Co460 coder (CoderBasic, CoderUnlimited, SD905), spoken to over USB.
    /// </summary>
    public partial class Co460 : BaseDevice
    {
        protected Co460()
        {
        }

        public Co460(Communication comm)
            : base(comm)
        {
        }

        /// <summary>
        /// Raised by the commands that would go to the coder: their bytes are not known here.
        /// </summary>
        private static DeviceException CommandNotAvailable(string command)
        {
            return new DeviceException(DeviceErrorCode.Unsupported, "Co460 command not available: " + command);
        }

        public override string TraceGroup
        {
            get { return "Co460"; }
        }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            return new DeviceTypeInformation("Co460", "Main", "Co460");
        }

        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            List<SerialNumberInfo> serialNumberInfoCollection = new List<SerialNumberInfo>();
            if (!string.IsNullOrEmpty(SerialNumber))
            {
                serialNumberInfoCollection.Add(new SerialNumberInfo("Co460", "Main", SerialNumber));
            }
            return serialNumberInfoCollection;
        }

        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            return new List<VersionInfo>();
        }

        public override ulong CreateUniqueID()
        {
            ulong id;
            return ulong.TryParse(SerialNumber, out id) ? id : 0;
        }

        public override bool IsAlive()
        {
            return false;
        }

        public override void Connect()
        {
            ConnectImpl();
        }

        public override void ConnectImpl()
        {
            throw CommandNotAvailable("Connect");
        }

        public override void Disconnect()
        {
            lock (Synchronizer)
            {
                try
                {
                    if (Communication != null)
                    {
                        Communication.Disconnect();
                    }
                    SetDeviceState(DeviceState.Unknown);
                    SetConnectionState(ConnectionState.Disconnected);
                }
                catch { }
            }
        }

        public class CardPositions { }
        public class Utilisation { }
        public class MagneticDataSettings { }
        public class MagneticDataSample { }
        public class HeatingStatus { }
        public class ComponentInfo { }
        public class Configuration { }
        public class AsyncMessageEventArgs : EventArgs { }
        public class WarningMessageEventArgs : EventArgs { }
        public class ErrorMessageEventArgs : EventArgs { }
        public class CardInsertedEventArgs : EventArgs { }
        public class CardRemovedEventArgs : EventArgs { }
        public class CardReadEventArgs : EventArgs { }
        public class CardCodedEventArgs : EventArgs { }
        public class InputChangedEventArgs : EventArgs { }
        public class TPHWarningEventArgs : EventArgs { }
        public delegate void AsyncMessageHandler(object sender, AsyncMessageEventArgs args);
        public enum DeviceCommand { None = 0 }
    }
}
