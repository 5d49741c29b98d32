/*
 * Holds the options for producing one ticket: feeding, barcode verification, erasing, ejecting,
 * print action and print and erase intensities. The properties only store values, except
 * ClearPrintBuffer, which is derived from PrintAction. The defaults are eject on, PrintAction All,
 * both intensities 100, no feed position and every other option false.
 */
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
    internal class Cox70TxProductionContext
    {
        private bool _manualFeeding;
        private bool _verifyBarcode;
        /// <summary>
        /// Nullable, so "no feed position given" can be told apart from every FeedPosition value.
        /// </summary>
        private Cox70Tx.FeedPosition? _feedPositon;
        private bool _multiTicketFeeding;
        private bool _eraseBeforePrint;
        private bool _metamorphosis;
        private Cox70Tx.BarcodeVerificationData _barcodeData;
        private bool _eject = true;
        /// <summary>
        /// ClearPrintBuffer reads its answer from these flags.
        /// </summary>
        private TicketPrintAction _printAction = TicketPrintAction.All;
        private float _printIntensity = 100;
        private float _eraseIntensity = 100;

        public bool ManualFeeding
        {
            get { return _manualFeeding; }
            set { _manualFeeding = value; }
        }

        public bool VerifyBarcode
        {
            get { return _verifyBarcode; }
            set { _verifyBarcode = value; }
        }

        public Cox70Tx.FeedPosition? FeedPositon
        {
            get { return _feedPositon; }
            set { _feedPositon = value; }
        }

        public bool MultiTicketFeeding
        {
            get { return _multiTicketFeeding; }
            set { _multiTicketFeeding = value; }
        }

        public bool EraseBeforePrint
        {
            get { return _eraseBeforePrint; }
            set { _eraseBeforePrint = value; }
        }

        public bool Metamorphosis
        {
            get { return _metamorphosis; }
            set { _metamorphosis = value; }
        }

        public Cox70Tx.BarcodeVerificationData BarcodeData
        {
            get { return _barcodeData; }
            set { _barcodeData = value; }
        }

        public bool Eject
        {
            get { return _eject; }
            set { _eject = value; }
        }

        /// <summary>
        /// True whenever the ClearPrintBuffer flag is set in PrintAction, whatever other flags are
        /// combined with it. It has no setter, so it changes only when PrintAction is set.
        /// </summary>
        public bool ClearPrintBuffer
        {
            get { return ((_printAction & TicketPrintAction.ClearPrintBuffer) != 0); }
        }

        public TicketPrintAction PrintAction
        {
            get { return _printAction; }
            set { _printAction = value; }
        }

        public float PrintIntensity
        {
            get { return _printIntensity; }
            set { _printIntensity = value; }
        }

        public float EraseIntensity
        {
            get { return _eraseIntensity; }
            set { _eraseIntensity = value; }
        }
    }
}
