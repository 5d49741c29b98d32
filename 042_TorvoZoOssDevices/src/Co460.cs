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
