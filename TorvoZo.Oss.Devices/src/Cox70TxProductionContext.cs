/*
 * Collects the settings used when producing with a Cox70Tx device, as plain get/set properties
 * with no validation. The defaults are manual feeding and barcode verification off, no feed
 * position, eject on, print action All and both intensities at 100. ClearPrintBuffer is the only
 * derived value: it has no field of its own and is read from the PrintAction flags.
 */
namespace TorvoZo.Oss.Devices
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming",
    "CA1706:ShortAcronymsShouldBeUppercase")]
    internal class Cox70TxProductionContext
    {
        bool _manualFeeding = false;
        bool _verifyBarcode = false;
        /// <summary>
        /// Nullable and null by default, so callers can tell an unset feed position from any
        /// FeedPosition value.
        /// </summary>
        Cox70Tx.FeedPosition? _feedPositon = null;
        bool _multiTicketFeeding;
        bool _eraseBeforePrint;
        bool _metamorphosis;
        bool _eject = true;
        Cox70Tx.BarcodeVerificationData _barcodeData;
        /// <summary>
        /// Treated as a set of flags, since ClearPrintBuffer tests a single bit of it.
        /// </summary>
        TicketPrintAction _printAction = TicketPrintAction.All;
        /// <summary>
        /// The setters accept any float; no range is enforced for either intensity.
        /// </summary>
        float _printIntensity = 100f;
        float _eraseIntensity = 100f;
        public Cox70TxProductionContext()
        {
        }
        public bool ManualFeeding
        {
            get
            {
                return _manualFeeding;
            }
            set
            {
                _manualFeeding = value;
            }
        }
        public bool VerifyBarcode
        {
            get
            {
                return _verifyBarcode;
            }
            set
            {
                _verifyBarcode = value;
            }
        }
        public Cox70Tx.FeedPosition? FeedPositon
        {
            get
            {
                return _feedPositon;
            }
            set
            {
                _feedPositon = value;
            }
        }
        public bool MultiTicketFeeding
        {
            get
            {
                return _multiTicketFeeding;
            }
            set
            {
                _multiTicketFeeding = value;
            }
        }
        public bool EraseBeforePrint
        {
            get
            {
                return _eraseBeforePrint;
            }
            set
            {
                _eraseBeforePrint = value;
            }
        }
        public bool Metamorphosis
        {
            get
            {
                return _metamorphosis;
            }
            set
            {
                _metamorphosis = value;
            }
        }
        public Cox70Tx.BarcodeVerificationData BarcodeData
        {
            get
            {
                return _barcodeData;
            }
            set
            {
                _barcodeData = value;
            }
        }
        public bool Eject
        {
            get
            {
                return _eject;
            }
            set
            {
                _eject = value;
            }
        }
        /// <summary>
        /// True whenever the ClearPrintBuffer bit is set in PrintAction; there is no setter, so
        /// change PrintAction to change this.
        /// </summary>
        public bool ClearPrintBuffer
        {
            get
            {
                return ((_printAction & TicketPrintAction.ClearPrintBuffer) != 0);
            }
        }
        public TicketPrintAction PrintAction
        {
            get
            {
                return _printAction;
            }
            set
            {
                _printAction = value;
            }
        }
        public float PrintIntensity
        {
            get
            {
                return _printIntensity;
            }
            set
            {
                _printIntensity = value;
            }
        }
        public float EraseIntensity
        {
            get
            {
                return _eraseIntensity;
            }
            set
            {
                _eraseIntensity = value;
            }
        }
    }
}
