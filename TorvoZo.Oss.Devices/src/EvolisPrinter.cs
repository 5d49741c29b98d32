// The Evolis card printer kernel, which the first commit uses but does not hold (only its barcode
// part, EvolisPrinter.BarcodePrinting.cs, is there): written from its callers (members used only).
// The image conversions are real; the printer's command bytes are not in the first commit, so the
// commands raise a DeviceException (DeviceErrorCode.Unsupported) instead of inventing a protocol.
using System;
using System.Collections.Generic;
using System.Drawing;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The Evolis card printer.
    /// </summary>
    public partial class EvolisPrinter : BaseDevice
    {
        public enum EvolisPrinterType { Unknown, Quantum }
        public enum BarcodeType { }
        public enum Rotation { Rot0, Rot90, Rot180, Rot270 }
        public enum BarcodeRatio { R12, R13, R25 }
        public enum FeedTicketType { Automatic, Feeder1, Feeder2, Manual }
        public enum FeederSensor { WarningSensor, FinishSensor }
        /// <summary>
        /// Flags, so one result can name both feeders: Feeder1 | Feeder2 is 3, and None (0) means
        /// neither.
        /// </summary>
        [Flags]
        public enum FeederSensorResult { None = 0, Feeder1 = 1, Feeder2 = 2 }
        public enum PrintColor { Black, All }
        public enum RibbonType { MonochromeBlack }
        public enum TicketEjectMode { Automatic }
        public enum TicketInsertMode { Automatic, Feeder1, Feeder2 }

        /// <summary>
        /// Keeps nothing of its own; the channel goes to BaseDevice, and Disconnect later reaches
        /// it through the Communication property.
        /// </summary>
        public EvolisPrinter(Communication comm)
            : base(comm)
        {
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so callers write "throw
        /// CommandNotAvailable(...)", which also satisfies the compiler in methods that must return
        /// a value, such as IsTicketInPrintPosition; the message ends with the command name, and
        /// the Unsupported code lets callers tell this failure from others.
        /// </summary>
        private static DeviceException CommandNotAvailable(string command)
        {
            return new DeviceException(DeviceErrorCode.Unsupported, "Evolis command not available: " + command);
        }

        public override string TraceGroup
        {
            get { return "Evolis"; }
        }

        /// <summary>
        /// Private setters: only code of EvolisPrinter, in any part of the partial class, can
        /// assign these, and until it does they hold their type defaults (Unknown, 0 and a PointF
        /// of 0, 0).
        /// </summary>
        public EvolisPrinterType EvolisType { get; private set; }
        public int BitsPerPixel { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public float HorizontalResolution { get; private set; }
        public float VerticalResolution { get; private set; }
        public PointF PhysicalOffset { get; private set; }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            return new DeviceTypeInformation("Evolis", "Main", "Evolis");
        }

        /// <summary>
        /// Yields an empty list when SerialNumber is null or empty, and otherwise one entry tagged
        /// with the same "Evolis" and "Main" names as CreateTypeInformation.
        /// </summary>
        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            List<SerialNumberInfo> serialNumberInfoCollection = new List<SerialNumberInfo>();
            if (!string.IsNullOrEmpty(SerialNumber))
            {
                serialNumberInfoCollection.Add(new SerialNumberInfo("Evolis", "Main", SerialNumber));
            }
            return serialNumberInfoCollection;
        }

        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            return new List<VersionInfo>();
        }

        /// <summary>
        /// Uses the serial number itself as the id when it parses as an unsigned integer: "12345"
        /// gives 12345, while "A123", a negative number, null or a value beyond ulong's range all
        /// give 0, so such devices share the id 0.
        /// </summary>
        public override ulong CreateUniqueID()
        {
            ulong id;
            return ulong.TryParse(SerialNumber, out id) ? id : 0;
        }

        /// <summary>
        /// Always false, whatever the connection state.
        /// </summary>
        public override bool IsAlive()
        {
            return false;
        }

        /// <summary>
        /// Goes through ConnectImpl, which always throws, so Connect raises the Unsupported
        /// DeviceException and never changes the device or connection state.
        /// </summary>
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
            // Holds Synchronizer so these state changes cannot interleave with other code that
            // locks the same object.
            lock (Synchronizer)
            {
                try
                {
                    if (Communication != null)
                    {
                        Communication.Disconnect();
                    }
                    // Reached even when Communication is null, so the states are reset without a
                    // channel; if Communication.Disconnect throws, these two calls are skipped and
                    // the empty catch hides the exception.
                    SetDeviceState(DeviceState.Unknown);
                    SetConnectionState(ConnectionState.Disconnected);
                }
                catch { }
            }
        }

        /// <summary>
        /// Each command throws the Unsupported DeviceException named after it; both FeedTicket
        /// overloads report "FeedTicket", so the message does not tell them apart.
        /// </summary>
        public void FeedTicket() { throw CommandNotAvailable("FeedTicket"); }
        public void FeedTicket(FeedTicketType feedTicketType) { throw CommandNotAvailable("FeedTicket"); }
        public void FeedToSmartCardContactStation() { throw CommandNotAvailable("FeedToSmartCardContactStation"); }
        public void EjectTicketToFront() { throw CommandNotAvailable("EjectTicketToFront"); }
        public void EjectTicketToRejectBox() { throw CommandNotAvailable("EjectTicketToRejectBox"); }
        public bool IsTicketInPrintPosition() { throw CommandNotAvailable("IsTicketInPrintPosition"); }
        public FeederSensorResult GetFeederStatus(FeederSensor sensor) { throw CommandNotAvailable("GetFeederStatus"); }
        public int GetPrintContrast(PrintColor color) { throw CommandNotAvailable("GetPrintContrast"); }
        public void SetPrintContrast(PrintColor color, int contrast) { throw CommandNotAvailable("SetPrintContrast"); }
        public void ResetPrintContrast(PrintColor color) { throw CommandNotAvailable("ResetPrintContrast"); }
        public void ResetPrintLuminosity(PrintColor color) { throw CommandNotAvailable("ResetPrintLuminosity"); }
        public int GetSmartCardOffsetPosition() { throw CommandNotAvailable("GetSmartCardOffsetPosition"); }
        public void SetSmartCardOffsetPosition(int offset) { throw CommandNotAvailable("SetSmartCardOffsetPosition"); }
        public void SetRibbonType(RibbonType ribbonType) { throw CommandNotAvailable("SetRibbonType"); }
        public void SetTicketInsertMode(TicketInsertMode insertMode) { throw CommandNotAvailable("SetTicketInsertMode"); }
        public void SetTicketInsertAndEjectMode(TicketInsertMode insertMode, TicketEjectMode ejectMode) { throw CommandNotAvailable("SetTicketInsertAndEjectMode"); }
        public void SequenceStart() { throw CommandNotAvailable("SequenceStart"); }
        public void SequenceEnd() { throw CommandNotAvailable("SequenceEnd"); }
        public void ClearBitmap(PrintColor color) { throw CommandNotAvailable("ClearBitmap"); }
        public void SetPrintBuffer(PrintColor color, Bitmap imprint) { throw CommandNotAvailable("SetPrintBuffer"); }
        public void PrintLayer(PrintColor color) { throw CommandNotAvailable("PrintLayer"); }
        public void SetLine(Point position, Size size) { throw CommandNotAvailable("SetLine"); }
        public void SetWriteRotation(Rotation rotation) { throw CommandNotAvailable("SetWriteRotation"); }
        public void SetBarcodeData(EvolisBarcodeBlock barcodeBlock) { throw CommandNotAvailable("SetBarcodeData"); }

        /// <summary>
        /// The bitmap as one bit a pixel, row by row: a pixel is set (black) when its blue byte is 0.
        /// </summary>
        public static BitArray GetLayoutBits(Bitmap bitmap)
        {
            // Pixels are appended row by row, so the pixel at (x, y) ends up at index y * Width +
            // x; a bitmap with zero width or height yields no bits.
            BitArray bits = new BitArray(bitmap.Width * bitmap.Height);
            for (int y = 0; y < bitmap.Height; ++y)
            {
                for (int x = 0; x < bitmap.Width; ++x)
                {
                    // Only the blue channel decides: black (0, 0, 0) and yellow (255, 255, 0) are
                    // both set, while blue (0, 0, 255) and a dark pixel with blue 1 are not.
                    bits.Add(bitmap.GetPixel(x, y).B == 0);
                }
            }
            return bits;
        }

        /// <summary>
        /// One byte a pixel, row by row: the amount of <paramref name="color"/> (a ribbon panel:
        /// yellow, magenta, cyan or black) the pixel needs.
        /// </summary>
        public static byte[] GetColorLayerBytes(KnownColor color, Bitmap bitmap)
        {
            byte[] layer = new byte[bitmap.Width * bitmap.Height];
            // Advances with the loops, so layer[y * Width + x] holds the value for the pixel at
            // (x, y).
            int i = 0;
            for (int y = 0; y < bitmap.Height; ++y)
            {
                for (int x = 0; x < bitmap.Width; ++x)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    int value;
                    // The panel is checked per pixel, so an unsupported color throws on the first
                    // pixel, and an empty bitmap returns an empty array without the color ever
                    // being checked.
                    switch (color)
                    {
                        case KnownColor.Yellow: value = 255 - pixel.B; break;
                        case KnownColor.Magenta: value = 255 - pixel.G; break;
                        case KnownColor.Cyan: value = 255 - pixel.R; break;
                        // Black is 255 minus a luminance weighted 30, 59 and 11 percent, with
                        // integer division: pixel (200, 100, 50) gives (6000 + 5900 + 550) / 100 =
                        // 124, so 131, and the same pixel needs yellow 205, magenta 155 and cyan
                        // 55. White gives 0 and black 255, so every result fits a byte.
                        case KnownColor.Black: value = 255 - (pixel.R * 30 + pixel.G * 59 + pixel.B * 11) / 100; break;
                        default: throw new ArgumentException("no ribbon panel for this color", "color");
                    }
                    layer[i++] = (byte)value;
                }
            }
            return layer;
        }
    }
}
