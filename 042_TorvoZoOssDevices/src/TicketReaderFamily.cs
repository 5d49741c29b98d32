// The ticket reader family kernel (SD705, SD805, KeyDetector gate, mobile reader gate), which the
// first commit uses but does not hold: written from its callers and subclasses (members used only).
// The family speaks the framed protocol of TicketReaderFamilyIO; its BLL4 reader is a Bll4 on that
// message layer.
using System;
using System.Collections.Generic;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Base of the ticket reader devices.
    /// </summary>
    public abstract class TicketReaderFamily : BaseDevice
    {
        protected TicketReaderFamily()
        {
        }

        protected TicketReaderFamily(Communication comm)
            : base(comm)
        {
        }

        protected TicketReaderFamily(DeviceConfig config)
            : base(config)
        {
        }
    }

    /// <summary>
    /// The SD705 ticket reader.
    /// </summary>
    public class SD705 : TicketReaderFamily
    {
        public SD705(Communication comm)
            : base(comm)
        {
        }
    }

    /// <summary>
    /// Client device of the ticket reader family.
    /// </summary>
    public abstract class TicketReaderFamilyDevice : ClientDevice
    {
        protected TicketReaderFamilyDevice()
        {
        }
    }

    /// <summary>
    /// Client device of the SD705 ticket reader.
    /// </summary>
    public class SD705Device : TicketReaderFamilyDevice
    {
        public SD705Device(SD705Config config)
        {
        }
    }
}
