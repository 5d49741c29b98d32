/*
 * Wraps a simulated coder device behind the DeviceSO base class, building a CoderSimulator from
 * either a Communication channel or a DeviceConfig and exposing it through the BaseDevice
 * property. It describes what the simulated hardware can do: which ticket media each function
 * supports, the equipment flags, the feed and eject positions, and the printer limits.
 * RetrieveXmlData returns a fixed XML report instead of querying the device. Dispose stops
 * operations before disposing the wrapped simulator, and the base class is disposed even if that
 * work throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    public class CoderSimulatorDeviceSO : DeviceSO
    {
        #region Members

        /// <summary>
        /// The wrapped simulator, set by either constructor and returned through BaseDevice so that
        /// base-class operations act on it; it is set to null once disposed.
        /// </summary>
        private CoderSimulator _theDevice;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Builds the simulator on an existing communication channel.
        /// </summary>
        public CoderSimulatorDeviceSO(Communication comm)
        {
            _theDevice = new CoderSimulator(comm);
        }

        /// <summary>
        /// Builds the simulator from a configuration instead of a channel.
        /// </summary>
        public CoderSimulatorDeviceSO(DeviceConfig config)
        {
            _theDevice = new CoderSimulator(config);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gives the base class access to the simulator; after Dispose this returns null.
        /// </summary>
        protected override BaseDevice BaseDevice
        {
            get
            {
                return _theDevice;
            }
        }

        #endregion

        #region BaseDevice, Device Overrides

        #region Configuration Management

        /// <summary>
        /// Rejects a null configuration before the base class applies it, so the base
        /// implementation never receives null from here.
        /// </summary>
        protected override void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            base.ApplyConfig(config);
        }

        #endregion

        #region Device Management

        /// <summary>
        /// Builds a new capabilities object on every call by combining media functions, equipment
        /// flags, feed and eject positions, and printer limits.
        /// </summary>
        protected override DeviceCapabilities CreateDeviceCapabilities()
        {
            #region Create device capabilities

            // Three trays, which match Tray1 to Tray3 in the feed positions below.
            DeviceCapabilities ret = new DeviceCapabilities
            {
                #region Device function capabilities

                TrayCount = 3
            };

            // Chip ticket
            ret.AddDeviceFunctionality(DeviceFunction.ProduceTicket,
                                       Common.Ticketing.TicketMediaType.Keycard);
            // Each AddDeviceFunctionality call pairs one function with one media type, so a medium
            // supports a function only if that pair is added here. For example, Keycard can be
            // produced, erased and read, while Barcode can only be read.
            ret.AddDeviceFunctionality(DeviceFunction.ProduceTicket,
                                       Common.Ticketing.TicketMediaType.Keyticket);
            ret.AddDeviceFunctionality(DeviceFunction.ProduceTicket,
                                       Common.Ticketing.TicketMediaType.Swatch);

            // Magnetic stripe ticket
            ret.AddDeviceFunctionality(DeviceFunction.ProduceTicket,
                                       Common.Ticketing.TicketMediaType.Magnetic);
            ret.AddDeviceFunctionality(DeviceFunction.ProduceTicket,
                                       Common.Ticketing.TicketMediaType.Magnetic);

            // Erase, read
            ret.AddDeviceFunctionality(DeviceFunction.EraseTicket,
                                       Common.Ticketing.TicketMediaType.Keycard);
            ret.AddDeviceFunctionality(DeviceFunction.ReadTicket,
                                       Common.Ticketing.TicketMediaType.Keycard);
            ret.AddDeviceFunctionality(DeviceFunction.ReadTicket,
                                       Common.Ticketing.TicketMediaType.Keyticket);
            ret.AddDeviceFunctionality(DeviceFunction.ReadTicket,
                                       Common.Ticketing.TicketMediaType.Swatch);
            ret.AddDeviceFunctionality(DeviceFunction.ReadTicket,
                                       Common.Ticketing.TicketMediaType.Magnetic);
            ret.AddDeviceFunctionality(DeviceFunction.ReadTicket,
                                                Common.Ticketing.TicketMediaType.Magnetic);
            ret.AddDeviceFunctionality(DeviceFunction.ReadTicket,
                                                Common.Ticketing.TicketMediaType.Barcode);

            #endregion

            #region Device equipment capabilities

            // Equipment is a flags value, so each reader and mechanism is OR-ed into one combined
            // value.
            ret.Equipment = DeviceEquipment.CrosswiseBarcodeReader |
                            DeviceEquipment.KeycardReader |
                            DeviceEquipment.MagnetReader |
                            DeviceEquipment.SwatchReader |
                            DeviceEquipment.Leporello |
                            DeviceEquipment.Tray |
                            DeviceEquipment.ParkPosition |
                            DeviceEquipment.PrintHead;

            #endregion

            #region Read/Print capabilities

            #region Drawing capabilities

            // Positions from which a ticket can be fed into the device.
            List<TicketPosition> feedPositions = new List<TicketPosition>();
            feedPositions.Add(TicketPosition.Manual);
            feedPositions.Add(TicketPosition.External);
            feedPositions.Add(TicketPosition.Tray1);
            feedPositions.Add(TicketPosition.Tray2);
            feedPositions.Add(TicketPosition.Tray3);
            feedPositions.Add(TicketPosition.Leporello1);
            feedPositions.Add(TicketPosition.Leporello2);
            ret.TicketFeedPositions = feedPositions;

            // Positions to which a ticket can be sent when it leaves the print path.
            List<TicketPosition> ejectPositions = new List<TicketPosition>();
            ejectPositions.Add(TicketPosition.Front);
            ejectPositions.Add(TicketPosition.FrontTray);
            ejectPositions.Add(TicketPosition.Retract);
            ret.TicketEjectPositions = ejectPositions;

            ret.PaperType = PaperType.Single;
            // The printer limits come from a separate helper, so those numbers are kept in one
            // place.
            ret.PrintingCaps = CreateTicketPrinterCapabilities();
            #endregion

            #endregion

            #endregion

            return ret;
        }

        /// <summary>
        /// Returns fixed printer limits: print and erase intensities share the bounds 50 and 150,
        /// and print head pressure is bounded by 1 and 4.
        /// </summary>
        private TicketPrinterCapabilities CreateTicketPrinterCapabilities()
        {
            return new TicketPrinterCapabilities
            {
                BitsPerPixel = 24,
                Width = 640, Height = 1024,
                HorizontalResolution = 301.03702f, VerticalResolution = 303.49594f,
                HorizontalOffset = 0, VerticalOffset = 0,
                ValidPrintIntensities = new Range<float>(50, 150),
                ValidEraseIntensities = new Range<float>(50, 150),
                ValidPrintHeadPressures = new Range<int>(1, 4)
            };
        }

        /// <summary>
        /// Returns a constant XML report with a device ID, a description and version entries.
        /// Nothing is read from the simulator, so every call returns the same text.
        /// </summary>
        public override string RetrieveXmlData()
        {
            StringBuilder ret = new StringBuilder();
            // Each element goes on its own line with manual indentation, and the opening and
            // closing tags must stay balanced for the text to parse as XML.
            ret.AppendLine("<?xml version=\"1.0\"?>");
            ret.AppendLine("<DEVICE ID=\"SD640\" xmlns=\"http://TORVOZO/FWReport.xsd\">");
            ret.AppendLine("  <DESC>Coder.Unlimited</DESC>");
            ret.AppendLine("  <VERSIONS>");
            ret.AppendLine("    <VERSION ID=\"APP\">SD640U__07-010601-00-oA1</VERSION>");
            ret.AppendLine("    <VERSION ID=\"FPGA\">3</VERSION>");
            ret.AppendLine("    <VERSION ID=\"BOOT\">SD640U__07-010600-01-bA1</VERSION>");
            ret.AppendLine("    <VERSION ID=\"PRINTBM\">7.1</VERSION>");
            ret.AppendLine("    <VERSION ID=\"PRINTEM\">6</VERSION>");
            ret.AppendLine("    <VERSION ID=\"DATEB\">Jun 28 2019</VERSION>");
            ret.AppendLine("    <VERSION ID=\"DATEV\">2019-06-28</VERSION>");
            ret.AppendLine("  </VERSIONS>");
            ret.AppendLine("</DEVICE>");

            return ret.ToString();
        }

        #endregion

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // The finally block makes sure base.Dispose runs even if Shutdown or the simulator's
            // Dispose throws.
            try
            {
                // Skips all release work when the object is already marked as disposed.
                if (!Disposed)
                {
                    // Managed resources are released only on an explicit dispose, not on the
                    // finalizer path where disposing is false.
                    if (disposing)
                    {
                        // take all operations down
                        Shutdown();

                        // Shutdown runs first so that operations stop before the simulator under
                        // them is disposed. The null check and the reset to null keep the
                        // simulator from being disposed twice.
                        if (_theDevice != null)
                        {
                            // dispose the base device
                            _theDevice.Dispose();
                            _theDevice = null;
                        }
                    }
                }
            }
            finally
            {
                // base dispose
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
