// The print@home ticket scanner kernel, which the first commit uses but does not hold: written
// from its callers (members used only).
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
        public PrintAtHomeScanner(Communication comm)
            : base(comm)
        {
        }
    }

    /// <summary>
    /// Firmware loader of the print@home reader.
    /// </summary>
    public class PrintAtHomeReaderFW : IDisposable
    {
        public enum ProtocolMode
        {
            AckProtocol,
        }

        public PrintAtHomeReaderFW(Communication comm)
        {
        }

        public void Dispose()
        {
        }
    }
}
