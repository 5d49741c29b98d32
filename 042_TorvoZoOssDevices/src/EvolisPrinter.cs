// The Evolis card printer kernel, which the first commit uses but does not hold (only its barcode
// part, EvolisPrinter.BarcodePrinting.cs, is there): written from its callers (members used only).
using System;
using System.Collections.Generic;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The Evolis card printer.
    /// </summary>
    public partial class EvolisPrinter : BaseDevice
    {
        public EvolisPrinter(Communication comm)
            : base(comm)
        {
        }
    }
}
