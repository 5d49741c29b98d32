using TorvoZo.Oss.Devices;

namespace GKDLibCS
{
    public partial class BLLSIO
    {
        /// <summary>
        /// The device of the ticket reader family on the port (not yet connected): a mobile
        /// reader for the portable kind, a KeyDetector Gate for the others.
        /// </summary>
        public static TicketReaderFamily CreateTicketReaderFamilyDevice(string portName, TicketReaderFamilyEnum deviceType)
        {
            switch (deviceType)
            {
                case TicketReaderFamilyEnum.PortableReader:
                    MobileReaderGateConfig mobileConfig = new MobileReaderGateConfig();
                    mobileConfig.PortName = portName;
                    return new MobileReaderGate(mobileConfig);
                default:
                    KeyDetectorGateConfig config = new KeyDetectorGateConfig();
                    config.PortName = portName;
                    return new KeyDetectorGate(config);
            }
        }
    }
}
