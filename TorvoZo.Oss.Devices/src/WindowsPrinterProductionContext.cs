/*
 * Holds a Windows printer's configuration and capabilities, which are passed to the base context
 * along with the production, feed and print parameters. It renders the final card imprint from all
 * of these.
 */
using System;
using System.Drawing;

namespace TorvoZo.Oss.Devices {
	internal class WindowsPrinterProductionContext : DeviceProductionContext {
        private WindowsPrinterConfig _deviceConfig;
        private DeviceCapabilities _deviceCaps;

        /// <summary>
        /// Private, so every instance must go through the constructor that validates the config and
        /// capabilities.
        /// </summary>
        private WindowsPrinterProductionContext() {}

        public WindowsPrinterProductionContext(WindowsPrinterConfig deviceConfig, DeviceCapabilities deviceCaps, ProductionParams prodParams, TicketFeedParams feedParams, TicketPrintParams printParams)
            : base(prodParams, feedParams, null, null, printParams, null) {
            if (deviceConfig == null) {
                throw new ArgumentNullException("deviceConfig");
            }
            if (deviceCaps == null) {
                throw new ArgumentNullException("caps");
            }
            _deviceConfig = deviceConfig;
            _deviceCaps = deviceCaps;
        }


        public WindowsPrinterConfig DeviceConfig {
            get { return _deviceConfig; }
        }


        public DeviceCapabilities DeviceCaps {
            get { return _deviceCaps; }
        }


        /// <summary>
        /// Uses a fixed 55.0 by 85.7 size and the printer's printable resolution. It combines the
        /// base context's Imprints and BarcodeLayers and adds a ticket border when
        /// PrintTicketBorder is set in the config.
        /// </summary>
        internal Bitmap CreateResultingImprint() {
            SizeF size = new SizeF(55.0F, 85.7F);
            Barcodes.BarcodeGenerator.Resolution reso = this.DeviceCaps.PrintingCaps.PrintableResolution;
            return DeviceHelper.CreateResultingImprint(size, reso, this.Imprints, this.BarcodeLayers, this.DeviceConfig.PrintTicketBorder);
        }
    }
}
