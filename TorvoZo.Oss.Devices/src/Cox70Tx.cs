/*
 * Drives a ticket printer that prints and erases tickets. It talks to the printer over a
 * Communication link, sending short ASCII commands framed as ESC, text, CR and reading
 * zero-terminated text status replies. Most public operations take the shared Synchronizer lock
 * and send a command through Command; when error checking is on, they then poll the status with
 * GetPrinterError and turn its four-digit code into a DeviceException through CheckErrorAnswer.
 * Connect must run first: it resets the link, reads version and serial data and loads the
 * capability mask, while Disconnect clears most cached printer settings so they are read or sent
 * again. Bitmaps are converted from a 640 by 1024 image into packed bits, grouped into bands of
 * non-empty or changed lines, and sent band by band as compressed logos. PrintBWBuffer loops on
 * warm-up errors through a retry prompt from the base class, and a Bll4 object given the same lock
 * supplies the key detector id.
 */
namespace TorvoZo.Oss.Devices
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    using TorvoZo.Communications;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Common.Time;
    using Trace = TorvoZo.Common.Trace;

    #endregion

    #region using directives for code analysis

    using System.Diagnostics.CodeAnalysis;

    #endregion
    
    #region Class Cox70Tx

    [SuppressMessage("Microsoft.Naming", "CA1706:ShortAcronymsShouldBeUppercase")]
    public class Cox70Tx : BaseDevice
    {
        #region enumerations

        /// <summary>
        /// The numeric value goes to the printer in the KO command. IsAsyncModeEnabled treats both
        /// Enabled and Extended as asynchronous, which makes the feed and tray methods skip their
        /// status reads.
        /// </summary>
        public enum AsyncMode
        {
            Off,
            Enabled,
            Extended = 3
        }

        /// <summary>
        /// Values are passed as the rotation argument of the B command. They are numbered
        /// differently from TextDirection, so a value of one enumeration cannot stand for the
        /// same-named member of the other.
        /// </summary>
        public enum BarcodeDirection
        {
            LeftToRight = 2,
            TopToBottom = 1,
            RightToLeft = 0,
            BottomToTop = 3
        }

        /// <summary>
        /// Sent as the error-option field of the IB command in PrintAndVerifyBarcode.
        /// </summary>
        public enum BarcodeVerificationErrorOption
        {
            None     = 0x0000,
            EjectTicket  = 0x0001
        }

        /// <summary>
        /// The integer value is the colour field of the drawing commands: 0 white, 1 black, 2
        /// erase. DrawLine, DrawRectangle, DrawCircle and DrawText write the literal 1, and
        /// ClearArea writes the literal 2, instead of using this type.
        /// </summary>
        public enum Color
        {
            White,
            Black,
            Erase
        }

        /// <summary>
        /// Flags combined into the first KC argument of EraseTicket. Only Range makes EraseTicket
        /// validate the from and to lines.
        /// </summary>
        [Flags]
        public enum EraseCmdOptions
        {
            None      = 0x0000,
            Eject     = 0x0001,
            Range     = 0x0002,
            FeedNext  = 0x0004,
            Print     = 0x0008
        }

		/// <summary>
		/// FeedTicket casts Tray1 to Tray3 directly to the tray numbers 1 to 3 for PositionateTray,
		/// while Tray and Manual select the current tray and the front slot.
		/// </summary>
		public enum FeedPosition
		{
			Tray	= 0,
			Tray1	= 1,
			Tray2	= 2,
			Tray3	= 3,
			Manual	= 4
		}

        /// <summary>
        /// DrawText sends the ordinal, from Terminal16 as 0 up to Arial28Bold as 4.
        /// </summary>
        public enum Font
        {
            Terminal16,
            Arial21,
            Arial21Bold,
            Arial28,
            Arial28Bold
        }

        [Flags]
        public enum PhotoElectricBarriers
        {
            None     = 0x0000,
            Barrier1 = 0x0001,
            Barrier2 = 0x0002
        }

        /// <summary>
        /// Bit values tested against the mask that Connect reads with the KU 1 command.
        /// </summary>
        public enum PrinterCapabilities
        {
            Standard      = 0x0000,
            Metamorphosis = 0x0001
        }

        [Flags]
        public enum PrintCmdOptions
        {
            None               = 0x0000,
            RetractNextTicket  = 0x0001,
            Metamorphosis      = 0x0004,
            DoNotEject         = 0x0040
        }

        /// <summary>
        /// Each value is the parameter number that ReadPrinterParamString appends to the KA read
        /// command.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue")]
        public enum PrinterParamOption
        {
            PrintStrobeTime             = 1,
            EraseStrobeTime             = 2,
            ThermoHeadResistance        = 3,
            ThermoHeadTemperature       = 4,
            MetamorphosisPrintStrobeTime= 5,
            MetamorphosisEraseStrobeTime= 6,
            TrayCount                   = 13,
            ThermoHeadHeatingTimeout    = 14,
        }

        /// <summary>
        /// Sent as the error-action field of the KX barcode read command.
        /// </summary>
        public enum ReadBarcodeErrorAction
        {
            MoveTicketToPrintPosition = 0,
            EjectTicket = 1
        }

        public enum TextDirection
        {
            LeftToRight = 0,
            TopToBottom = 1,
            RightToLeft = 2,
            BottomToTop = 3
        }

        /// <summary>
        /// Only FastRetract is tested, in FeedTicketFromActualTray, where it replaces the MI feed
        /// command with MX.
        /// </summary>
        [Flags]
        public enum TransportOptions
        {
            None = 0x00,
            FastRetract = 0x01,
        }
        
        /// <summary>
        /// Values 1 to 3 match the tray numbers PositionateTray accepts, so
        /// FeedTicketFromTray(Tray) casts them directly.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue")]
        public enum Tray
        {
            Left   = 1,
            Middle = 2,
            Right  = 3
        }

        /// <summary>
        /// The ordinal is sent with the KV command. Connect reads Application, Hardware, Bootkernel
        /// and SerialNumber in that order.
        /// </summary>
        public enum VersionInfoOption
        {
            SerialNumber = 0,
            Application = 1,
            Bootkernel = 2,
            Hardware = 3,
            BllDevice = 4
        }

        #endregion enumerations

        #region structs

        /// <summary>
        /// Pairs the expected barcode text with the rectangle it occupies in the bitmap;
        /// PrintBWBuffer uses it to build the IB verify-while-printing command. The default value
        /// has a null barcode, so IsFilled reports false and verification is skipped.
        /// </summary>
        public struct BarcodeVerificationData
        {
            #region constructors

            public BarcodeVerificationData(Rectangle rect, String barcode)
            {
                this.barcode = barcode;
                this.rect = rect;
            }

            #endregion constructors

            #region public methods

            public string Barcode
            {
                get { return barcode; }
            }

            public Rectangle Rectangle
            {
                get { return rect; }
            }

            /// <summary>
            /// True only for a non-null, non-empty barcode; an empty string counts as not filled.
            /// </summary>
            public bool IsFilled()
            {
                return barcode != null && barcode.Length > 0;
            }

            #region so public operators

            /// <summary>
            /// Compares the barcode strings by value through the string equality operator and the
            /// rectangles field by field, so two default instances are equal.
            /// </summary>
            public static bool operator == (BarcodeVerificationData a, BarcodeVerificationData b)
            {
                bool equal;
                equal = ((a.Barcode == b.Barcode) && (a.Rectangle == b.Rectangle));
                return equal;
            }

            public static bool operator != (BarcodeVerificationData a, BarcodeVerificationData b)
            {
                return !(a == b);
            }
            
            #endregion so public operators

            #region so public methods

            /// <summary>
            /// Null and boxed values of other types are never equal; otherwise the same barcode and
            /// rectangle comparison as the == operator applies.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                
                if (!(obj is BarcodeVerificationData))
                {
                    return false;
                }

                bool equal;
                equal = ((Barcode == ((BarcodeVerificationData)obj).Barcode) 
                    && (Rectangle == ((BarcodeVerificationData)obj).Rectangle));

                return equal;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            #endregion so public methods

            #endregion public methods

            #region private fields 
            
            private string barcode;
            private Rectangle rect;
            
            #endregion private fields
        }
        
        #endregion structs

        #region private fields

        /// <summary>
        /// Created in the public constructor over the same Communication and lock; GetKeyDetectorId
        /// and Connect query it.
        /// </summary>
        private Bll4 _bll4Device;
        /// <summary>
        /// The four strobe-time fields are lazy caches. Null means not yet read; the matching
        /// property reads the printer on first access, and each setter overwrites its cache only
        /// after its command succeeded. Disconnect leaves these four untouched, so they survive a
        /// reconnect.
        /// </summary>
        private Int32? _printStrobeTimeCache = null;
        private Int32? _printMetamorphosisStrobeTimeCache = null;
        private Int32? _eraseStrobeTimeCache = null;
        private Int32? _eraseMetamorphosisStrobeTimeCache = null;
        /// <summary>
        /// Capability mask from GetPrinterProperty, tested by MetamorphosisSupported. Disconnect
        /// resets it to 0, which reports metamorphosis as unsupported until the next Connect.
        /// </summary>
        private Int32 _printerCapabilities;
        /// <summary>
        /// Null until HasBarcodeScanner first asks the printer with KS; Disconnect resets it to
        /// null.
        /// </summary>
        private Boolean? _barcodeScannerInstalledCache = null;
        /// <summary>
        /// Lazy tray count read with KA 13. Disconnect resets it to null, so a reconnected printer
        /// is queried again.
        /// </summary>
        private Int32? _trayCountCache = null;
        /// <summary>
        /// Printer line numbers from 0 to 1023 for the 1024-line area. EraseFrom and EraseTo map it
        /// to fractions, and PrintBWBuffer reads it for metamorphosis printing.
        /// </summary>
        private Range eraseRange = new Range(0, Constants.PrintableArea.Height - 1);
        /// <summary>
        /// When false, most command methods skip the status read after sending, so a printer error
        /// only surfaces on a later check. SendPrintData and UpdatePrintData clear this flag while
        /// transferring bitmap bands.
        /// </summary>
        private Boolean _errorCheck = true;
        /// <summary>
        /// Last mode sent with KO; it is never read back from the printer.
        /// </summary>
        private AsyncMode _asyncModeCache;
        /// <summary>
        /// Milliseconds; mirrors the last KN value sent. 4000 is also the value Disconnect
        /// restores.
        /// </summary>
        private Int32 _feedTimeoutCache = 4000;
        /// <summary>
        /// Tray last positioned by PositionateTray. 0 means none yet, which differs from every
        /// valid tray 1 to 3, so the first asynchronous positioning always waits the extra 850 ms.
        /// </summary>
        private Int32 _actualTrayNumberCache = 0;
        /// <summary>
        /// Lazy cache of the warm-up timeout in minutes; null means it is read on the next access.
        /// </summary>
        private Int32? _preheatTimoutCache = null;
        /// <summary>
        /// Mirrors the last KH 0 or 1 sent. It starts false, so the first EnablePrinterWarmUp(true)
        /// always sends the command.
        /// </summary>
        private Boolean _preheatingEnabled = false;
        #endregion private fields

        #region constructors

        /// <summary>
        /// Private parameterless constructor; instances are created only through the Communication
        /// overload.
        /// </summary>
        private Cox70Tx()
        {
        }

        /// <summary>
        /// Wraps the same Communication in a Cox70TxIO for the Bll4 device and hands it the
        /// base-class Synchronizer, so both objects lock on the same object.
        /// </summary>
        public Cox70Tx(Communication comm)
            : base(comm)
        {
            _bll4Device = new Bll4(new Cox70TxIO(comm), Synchronizer);
        }

        #endregion constructors

        #region abstract base class overrides

        #region public attributes/methods

        #region drawing methods

        /// <summary>
        /// Shorthand for a black pixel through the obsolete overload below.
        /// </summary>
        [Obsolete("use Draw..() function instead!")]
        public void SetPixel(Point point)
        {
            SetPixel(point, Color.Black);
        }

        /// <summary>
        /// Sends "P row column colour": the point's Y goes first, unlike DrawPixel, which sends X
        /// first. Example: point (10, 20) in black gives "P 20 10 1".
        /// </summary>
        [Obsolete("use Draw..() function instead!")]
        public void SetPixel(Point point, Color color)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "P {0} {1} {2}", point.Y, point.X, (Int32)color);
            string printerError;
            lock (Synchronizer)
            {
                // Command only writes. The reply is polled separately, and only while error
                // checking is on; both happen inside the lock, so no other thread's command can
                // slip between the write and the status read.
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }

        /// <summary>
        /// Sends "P x y colour"; point (10, 20) in black gives "P 10 20 1". The status is polled
        /// afterwards only while ErrorCheck is true.
        /// </summary>
        public void DrawPixel(Point point, Color color)
        {
            string command = String.Format(
                CultureInfo.InvariantCulture, "P {0} {1} {2}", point.X, point.Y, (Int32)color);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }
        
        /// <summary>
        /// Same P command as the Point overload, built from separate coordinates.
        /// </summary>
        public void DrawPixel(Int32 xPos, Int32 yPos, Color color)
        {
            string command = String.Format(
                CultureInfo.InvariantCulture, "P {0} {1} {2}", xPos, yPos, (Int32)color);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }
        
        /// <summary>
        /// Sends "L1 x1 y1 x2 y2 1"; the colour is always black here.
        /// </summary>
        public void DrawLine(Point from, Point to)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "L1 {0} {1} {2} {3} {4}", 
                from.X, from.Y, to.X, to.Y, 1 /*black*/);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }
        
        /// <summary>
        /// Sends "C x y width height thickness 1" for a black frame; the obsolete SetFrame sends
        /// the same command with top and left first.
        /// </summary>
        public void DrawRectangle(Point origin, Int32 width, Int32 height, Int32 thickness)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "C {0} {1} {2} {3} {4} {5}",
                origin.X, origin.Y, width, height, thickness, 1 /*black*/);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }
        
        /// <summary>
        /// Sends "CI x y radius 1" for a black circle.
        /// </summary>
        public void DrawCircle(Point center, Int32 radius)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "CI {0} {1} {2} {3}",
                center.X, center.Y, radius, 1 /*black*/);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }
        
        /// <summary>
        /// Sends "T x y orientation font 0 1 1 text". The text is appended last as it is;
        /// characters outside ASCII become '?' in StringToCommand.
        /// </summary>
        public void DrawText(Point point, Int32 orientation, Font font, String text)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "T {0} {1} {2} {3} 0 1 {4} {5}",
                point.X, point.Y, orientation, (Int32)font, 1, text);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }

        /// <summary>
        /// Throws on a null block and forwards its position, height and direction. The block data
        /// bytes are decoded as ASCII to form the barcode text.
        /// </summary>
        public void DrawBarcode(Cox70TxBarcodeBlock barcodeBlock)
        {
            if (barcodeBlock == null) throw new ArgumentNullException("barcodeBlock");
            DrawBarcode(barcodeBlock.PositionX, barcodeBlock.PositionY, barcodeBlock.Height, (Int32)barcodeBlock.Direction,
                Encoding.ASCII.GetString(barcodeBlock.BlockData));
        }

        /// <summary>
        /// Sends "B x y rotation 1 0 2 height 0 barcode"; the fixed fields are passed through
        /// unchanged.
        /// </summary>
        public void DrawBarcode(Int32 xPos, Int32 yPos, Int32 height, Int32 rotation, String barcode)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "B {0} {1} {2} 1 0 2 {3} 0 {4}",
                xPos, yPos, rotation, height, barcode);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }
        
        #endregion drawing methods

        #endregion public methods
        #region protected functions

        /// <summary>
        /// Disconnects only on an explicit dispose of an object not yet disposed. base.Dispose runs
        /// in the finally block, so it is reached even when Disconnect throws.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        // release all resources here
                        Disconnect();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion protected functions

        #endregion abstract base class overrides

        #region private/internal attributes/functions

        #region public attributes

        /// <summary>
        /// Exposes the key detector device created in the constructor.
        /// </summary>
        public Bll4 Bll4Device
        {
            get { return _bll4Device; }
        }
        
        /// <summary>
        /// Gets the bit depth of the bitmap.
        /// </summary>
        /// <value>The bits per pixel.</value>
        public Int32 BitsPerPixel
        {
            get { return Constants.BitsPerPixel; }
        }
        
        /// <summary>
        /// Gets the width of the bitmap.
        /// </summary>
        /// <value>The widht.</value>
        public Int32 Width
        {
            get { return Constants.PrintableArea.Width; }
        }

        /// <summary>
        /// Gets the height of the bitmap.
        /// </summary>
        /// <value>The height.</value>
        public Int32 Height
        {
            get { return Constants.PrintableArea.Height; }
        }

        /// <summary>
        /// Gets the horizontal resolution of the bitmap.
        /// </summary>
        /// <value>The horizontal resolution.</value>
        public Single HorizontalResolution
        {
            get { return Constants.HorizontalPrinterResolution; }
        }

        /// <summary>
        /// Gets the vertical resolution of the bitmap.
        /// </summary>
        /// <value>The vertical resolution.</value>
        public Single VerticalResolution
        {
            get { return Constants.VerticalPrinterResolution; }
        }

        public PointF PhysicalOffset
        {
            get { return new PointF(0, 2.5f); }
        }
        
        #endregion public attributes

        #region DeviceBase class overrides

        public override string TraceGroup
        {
            get { return "Cox70Tx"; }
        }

        #endregion DeviceBase class overrides

        #region private fields

        #endregion private fields

        #region DeviceBase class overrides

        /// <summary>
        /// Creates the type information of the device.
        /// </summary>
        protected override DeviceTypeInformation CreateTypeInformation()
        {
            // Type, sub-device and family strings; Connect passes this object on when applying
            // version information.
            return new DeviceTypeInformation("Cox70Tx", "Main", "COx70");
        }

        /// <summary>
        /// Creates the serial number info collection.
        /// </summary>
        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            // Builds at most two entries: the main serial number, only when Connect has set one,
            // and an RFID entry from the key detector id.
            List<SerialNumberInfo> serialNumberInfoCollection = new List<SerialNumberInfo>();
            if (!String.IsNullOrEmpty(SerialNumber))
            {
                serialNumberInfoCollection.Add(new SerialNumberInfo("Cox70Tx", "Main", SerialNumber));
            }

            // Any failure while reading the key detector just leaves the RFID entry out, so the
            // list can hold zero, one or two items.
            try
            {
                serialNumberInfoCollection.Add(new SerialNumberInfo("Cox70Tx", "RFID", GetKeyDetectorId().ToString()));
            }
            catch
            {
            	// ignored
            }

            return serialNumberInfoCollection;
        }

        /// <summary>
        /// Creates the id for a ski ticket. Uses the id of the key detector
        /// </summary>
        public override UInt64 CreateUniqueID()
        {
            // The 32-bit key detector id is widened to 64 bits; exceptions from the Bll4 device
            // propagate.
            UInt64 id = 0;
            //read BLL id as unique id
            id = GetKeyDetectorId();
            return id;
        }

        /// <summary>
        /// Brings the printer to a known state after connecting: error checking on, synchronous
        /// mode, full erase range, tray 1 without feeding on multi-tray printers, then warm-up on.
        /// Asynchronous mode must be off before PositionateTray so that call waits for the
        /// printer's status.
        /// </summary>
        internal void InitPrinter()
        {
            EnableErrorCheck(true);
            SetAsynchronousMode(AsyncMode.Off);
            eraseRange = new Range(0, Constants.PrintableArea.Height - 1);
            if (TrayCount > 1)
            {
                PositionateTray(1, false);
            }

            EnablePrinterWarmUp(true);
        }

        internal void InitBll4()
        {
        }

        /// <summary>
        /// Creates the version information collection.
        /// </summary>
        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            // Returns an empty list until Connect has set a version other than 0.0.0.
            List<VersionInfo> versionInfoCollection = new List<VersionInfo>();
            if (Version != new Version(0, 0, 0))
            {
                versionInfoCollection.Add(new VersionInfo("Cox70TX", "Main", BoardId, "Appl", Version, "TX", "x70"));
            }
            return versionInfoCollection;
        }

        #endregion DeviceBase class overrides
        #endregion private/internal attributes/functions

        #region public methods

        #region DeviceBase class overrides

        /// <summary>
        /// Gets if the device is alive.
        /// </summary>
        public override Boolean IsAlive()
        {
            // The printer counts as alive when the KE status poll returns any text; every
            // exception, including timeouts, yields false.
            Boolean alive = false;
            try
            {
                string printerError = GetPrinterError();
                alive = !String.IsNullOrEmpty(printerError);
            }
            catch
            {
            }
            return alive;
        }

        /// <summary>
        /// Connects to the COx70 device using the (Bios-) parallel port connection.
        /// </summary>
        public override void ConnectImpl()
        {
            // Delegates to Connect, which returns at once when already connected.
            Connect();
        }

        public override void Connect()
        {
            lock (Synchronizer)
            {
                // if already Connected, 
                // then do nothing
                if (ConnectionState == ConnectionState.Connected)
                {
                    return;
                }

                Trace.Trace.Write("Cox70Tx.Connect() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

                // The link is opened, purged and polled, then closed, reopened and polled again.
                // The results of both status reads are discarded; a failure in either aborts the
                // connect through the catch below.
                try
                {
                    // connect to device
                    Communication.Connect();
                    Communication.Purge();

                    GetPrinterError();
                    Communication.Disconnect();
                    Communication.Connect();
                    GetPrinterError();

                    // Version replies are read within the default 3000 ms retry window. The
                    // boot-kernel reply is requested but not kept.
                    string applicationInfo = GetPrinterVersion(
                        VersionInfoOption.Application);
                    string hardwareInfo = GetPrinterVersion(
                        VersionInfoOption.Hardware);
                    GetPrinterVersion(
                        VersionInfoOption.Bootkernel);
                    
                    // application version
                    // build e.g. '070730'
                    string[] parts = applicationInfo.Split(' ');
                    // The reply needs at least three space-separated tokens: product name, a
                    // dotted version and a dash-separated date. A version token "1.2.3" becomes
                    // Version 1.2.3; extra tokens are ignored, and a non-numeric part makes
                    // Int32.Parse throw, which the catch turns into a connect error.
                    if (parts.Length < 3) throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                    string applicationProductName = parts[0];
                    string[] strVersion = parts[1].Split('.');

                    if (strVersion.Length < 3) throw new DeviceException(DeviceErrorCode.MessageNotComplete);

                    Version applicationVersion = new Version(
                        Int32.Parse(strVersion[0], CultureInfo.InvariantCulture),
                        Int32.Parse(strVersion[1], CultureInfo.InvariantCulture),
                        Int32.Parse(strVersion[2], CultureInfo.InvariantCulture));

                    // The date token is split into year, month and day; an impossible calendar
                    // date makes the DateTime constructor throw.
                    string[] parts2 = parts[2].Split('-');
                    if (parts2.Length < 3) throw new DeviceException(DeviceErrorCode.MessageNotComplete);

                    DateTime applicationDate = new DateTime(
                        Int32.Parse(parts2[0], CultureInfo.InvariantCulture),
                        Int32.Parse(parts2[1], CultureInfo.InvariantCulture),
                        Int32.Parse(parts2[2], CultureInfo.InvariantCulture));

                    // get serial number
                    //Parse for Printer serial number
                    string rawSerial = GetPrinterVersion(
                        VersionInfoOption.SerialNumber);
                    //cut off just last digits somehow the serial number is ML300-... and ML300-5415

                    string[] cuts = rawSerial.Split(' ', '-', ':');
                    // String.Split always returns at least one element. The last token is kept,
                    // e.g. "AB-12" gives "12", and a reply with no space, dash or colon is kept
                    // whole.
                    if (cuts.Length < 1) throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                    string serial = cuts[cuts.Length - 1];

                    // The hardware text joins the application reply, the short date in the current
                    // culture, the LCA hardware reply and, when the Bll4 status call succeeds, its
                    // status line.
                    string hwInfo = string.Empty;
                    hwInfo += applicationInfo;
                    hwInfo += " ";
                    hwInfo += applicationDate.ToShortDateString();
                    hwInfo += ", LCA: ";
                    hwInfo += hardwareInfo;
                    {
                        string bllDeviceStatus = null;
                        // Bll4 errors are swallowed here so a failing key detector call does not
                        // stop the connect.
                        try { bllDeviceStatus = string.Format("BLL {0}", _bll4Device.GetStatusInfo()); }
                        catch { }
                        if (!string.IsNullOrEmpty(bllDeviceStatus))
                        {
                            hwInfo += "\r\nBLL: ";
                            hwInfo += bllDeviceStatus;
                        }
                    }
                    DeviceTypeInformation typeInformation = CreateTypeInformation();
                    ApplyVersionInformation(applicationProductName, "SDxxx", serial, applicationVersion, 
                        applicationDate,hwInfo, typeInformation, false);

                    // read printer properties...
                    _printerCapabilities = GetPrinterProperty();
                    // finish connect procedure
                    SetDeviceState(DeviceState.Normal);
                    // Connected is set only after the capabilities were read, so an exception at
                    // any earlier step leaves the connection state unchanged.
                    SetConnectionState(ConnectionState.Connected);
                }
                catch (Exception e)
                {
                    // Every failure, including parse errors, closes the link and is rethrown as
                    // DeviceConnectError with the original exception inside.
                    Communication.Disconnect();
                    throw new DeviceException(DeviceErrorCode.DeviceConnectError, e);
                }
                Trace.Trace.Write(
                    "Cox70Tx.Connect() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
            }
        }

        /// <summary>
        /// Link errors during disconnect are ignored. The finally block resets the tray, mode, feed
        /// timeout, scanner, warm-up, tray-count and capability caches so the next Connect and
        /// InitPrinter read or send them again.
        /// </summary>
        public override void Disconnect()
        {
            lock (Synchronizer)
            {
                Trace.Trace.Write("Cox70Tx.Disconnect() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");
                try
                {
                    try
                    {
                        Communication.Disconnect();
                        SetDeviceState(DeviceState.Unknown);
                        SetConnectionState(ConnectionState.Disconnected);
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    _actualTrayNumberCache = 0;
                    _asyncModeCache = AsyncMode.Off;
                    _feedTimeoutCache = 4000;
                    _barcodeScannerInstalledCache = null;
                    _preheatTimoutCache = null;
                    _trayCountCache = null;
                    _printerCapabilities = 0;
                    _preheatingEnabled = false;
                }
                Trace.Trace.Write("Cox70Tx.Disconnect() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
            }
        }

        #endregion DeviceBase class overrides
               
        /// <summary>
        /// Frames a command as ESC, ASCII text, CR. Example: "KE" becomes the four bytes 27, 'K',
        /// 'E', 13. An empty string is rejected with ArgumentNullException, like null.
        /// </summary>
        protected static byte[] StringToCommand(string command)
        {
            if (String.IsNullOrEmpty(command)) 
                throw new ArgumentNullException("command");
            
            byte[] message = new byte[command.Length + 2];
            message[0] = 27; // ESC
            Encoding.ASCII.GetBytes(command, 0, command.Length, message, 1);
            message[command.Length + 1] = 13; // CR
            return message;
        }

        /// <summary>
        /// Writes the buffer once with the given timeout and pauses 10 ms. A short write and a link
        /// exception both end as MessageWriteError, the code the retry loops in Command and the
        /// polling methods recognise.
        /// </summary>
        private void WriteCommunication(byte[] data, int length, int timeout)
        {
            int bytesWritten = 0;
            try
            {
                Communication.Write(data, length, out bytesWritten, timeout);
                Thread.Sleep(10);
                if (bytesWritten != length)
                {
                    throw new DeviceException(DeviceErrorCode.MessageWriteError);
                }
            }
            catch (CommunicationException e)
            {
                throw new DeviceException(DeviceErrorCode.MessageWriteError, e);
            }
        }

        /// <summary>
        /// Same as the overload above, but writes length bytes starting at index start.
        /// </summary>
        private void WriteCommunication(byte[] data, int start, int length, int timeout)
        {
            int bytesWritten = 0;
            try
            {
                Communication.WriteOffset(data, start, length, out bytesWritten, timeout);
                Thread.Sleep(10);
                if (bytesWritten != length)
                {
                    throw new DeviceException(DeviceErrorCode.MessageWriteError);
                }
            }
            catch (CommunicationException e)
            {
                throw new DeviceException(DeviceErrorCode.MessageWriteError, e);
            }
        }

        /// <summary>
        /// A reply is complete when it has at least two bytes and ends with a zero byte. A lone
        /// zero byte is rejected, so every accepted reply carries at least one character.
        /// </summary>
        private static Boolean IsMessageComplete(Byte[] message, Int32 length)
        {
            Boolean complete = length > 1 && message[length - 1] == 0;
            return complete;
        }

        private static void CheckMessageComplete(Byte[] message, Int32 length)
        {
            if (!IsMessageComplete(message, length))
            {
                throw new DeviceException(DeviceErrorCode.MessageNotComplete);
            }
        }

        /// <summary>
        /// Issues a single read into a 256-byte buffer and returns a copy trimmed to the byte
        /// count. Zero bytes count as MessageReadError, and link exceptions are wrapped the same
        /// way.
        /// </summary>
        private byte[] ReadCommunication(Int32 timeout)
        {
            byte[] message = new byte[0];

            // when the printer is powered off or the cable is removed
            // then the dispose procedure throws a ThreadAbortexception
            // to prevent this, we initialize the dispose variables with default values
            int returnBytes = 0;
            byte[] receivedMessage = new byte[Constants.READ_BUFFER_SIZE];
            try
            {
                Communication.Read(ref receivedMessage, receivedMessage.Length, out returnBytes, timeout);
                if (returnBytes == 0)
                {
                    throw new DeviceException(DeviceErrorCode.MessageReadError);
                }
                
                message = new byte[returnBytes];
                Array.Copy(receivedMessage, message, returnBytes);
            }
            catch (CommunicationException e)
            {
                throw new DeviceException(DeviceErrorCode.MessageReadError, e);
            }

            return message;
        }
        
        /// <summary>
        /// Sends "KW cycles", then blocks for cycles × 2500 ms while holding the lock before
        /// checking the status. For example, 4 cycles keep every other caller waiting for 10
        /// seconds.
        /// </summary>
        public void StartThermoHeadCleaningCycle(Int32 cycles)
        {
            Trace.Trace.Write(
                "Cox70Tx.StartThermoHeadCleaningCycle() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");
            string command = String.Format(CultureInfo.InvariantCulture, "KW {0}", cycles);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                Thread.Sleep(cycles * 2500);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
            Trace.Trace.Write(
                "Cox70Tx.StartThermoHeadCleaningCycle() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
        }

        /// <summary>
        /// Uses the 2000 ms default polling window.
        /// </summary>
        public string GetPrinterError()
        {
            return GetPrinterError(Constants.DEFAULT_READ_ERROR_TIMEOUT);
        }

        /// <summary>
        /// Polls KE with a 250 ms write and a 100 ms read timeout until a reply of at least four
        /// characters arrives or the window expires. Only read and write errors are retried, every
        /// 22 ms; an incomplete reply (MessageNotComplete) or any other error is rethrown at once.
        /// When the window expires the last error is thrown, so a normal return always carries a
        /// status of four or more characters.
        /// </summary>
        public string GetPrinterError(int timeout)
        {
            //echte Rückgabe Größe Printerposition bei Fehlern beachten !!
            string printerError = String.Empty;
            DateTime startTime = DateTime.Now;
            Exception lastException = null;
            
            // this is a busy loop polling the the printer error
            do
            {
                try
                {
                    lastException = null;
                    printerError = CommandDirect("KE", 250, 100);
                    if (printerError.Length < 4)
                    {
                        throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                    }

                    return printerError;
                }
                catch (DeviceException e)
                {
                    lastException = e;
                    switch (e.Error)
                    {
                        case DeviceErrorCode.MessageReadError:
                        case DeviceErrorCode.MessageWriteError:
                            break;

                        default:
                            throw;
                    }
                }
                Thread.Sleep(22);
            } 
            while (!TimeHelper.IsTimeExpired(startTime, timeout));

            // if we did not get completed response soon, we need to throw the last exception
            if (lastException != null) throw lastException;

            return printerError;
        }

        /// <summary>
        /// Default timeouts of 1000 ms for the write and 1500 ms for the read, with no retry.
        /// </summary>
        private string CommandDirect(string command)
        {
            return CommandDirect(command, 1000, 1500);
        }

        /// <summary>
        /// Sends one command and reads one reply under the lock, then drops the trailing zero byte;
        /// the bytes '1', '6', '0', '4', 0 give "1604". Read, write and incomplete-reply errors go
        /// to the caller.
        /// </summary>
        private string CommandDirect(string command, int writeTimeout, int readTimeout)
        {
            string message = String.Empty;
            lock (Synchronizer)
            {
                // function: send command and read response
                byte[] sendMessage = StringToCommand(command);
                WriteCommunication(sendMessage, sendMessage.Length, writeTimeout);
                byte[] receiveMessage = ReadCommunication(readTimeout);
                CheckMessageComplete(receiveMessage, receiveMessage.Length);

                int returnSize = receiveMessage.Length - 1;
                message = Encoding.ASCII.GetString(receiveMessage, 0, returnSize);

            }// lock (so)
            return message;
        }

        /// <summary>
        /// Uses the 1000 ms default write timeout, which also serves as the retry window.
        /// </summary>
        private void Command(string command)
        {
            Command(command, Constants.DEFAULT_WRITE_TIMEOUT);
        }

        /// <summary>
        /// Writes the framed command, retrying every 11 ms on read or write errors until the
        /// timeout has passed. It never reads a reply, so callers poll the status separately. The
        /// same value is both the per-write timeout and the overall window, so one slow write can
        /// use up the whole window.
        /// </summary>
        private void Command(string command, Int32 timeout)
        {
            Exception lastException = null;
            DateTime startTime = DateTime.Now;
            do
            {
                try
                {
                    byte[] message = StringToCommand(command);
                    WriteCommunication(message, message.Length, timeout);
                    return;
                }
                catch (DeviceException e)
                {
                    lastException = e;
                    switch (e.Error)
                    {
                        case DeviceErrorCode.MessageReadError:
                        case DeviceErrorCode.MessageWriteError:
                            break;
                        default:
                            throw;
                    }
                }
                Thread.Sleep(11);
            }
            while (!TimeHelper.IsTimeExpired(startTime, timeout));

            if (lastException != null) throw lastException;
        }

        /// <summary>
        /// Reads a status whose first four characters are a right-aligned decimal code, where 0
        /// means success. Any other code is split into an error type (the hundreds) and a response
        /// type (the last two digits). Invalid-command and invalid-parameter types throw at once,
        /// response type Message returns normally, and other combinations map to DeviceException or
        /// Cox70TxDeviceException. A non-zero code returns without throwing only through the
        /// Message branch.
        /// </summary>
        public void CheckErrorAnswer(string message)
        {
            string sError;
            int iError;
            int errorType;
            int additionalCode;
            bool errorFormatOK;
            //printer error protocol is: XXXStatus <- XXX decimal status code
            if(string.IsNullOrEmpty(message)) throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            if(message.Length < 4) throw new DeviceException(DeviceErrorCode.MessageNotComplete);
		    sError = message.Substring(0, 4);
            // TrimStart with a null array removes leading white space, so "   0 printer ok" parses
            // to 0.
            sError = sError.TrimStart((char[])null);
            errorFormatOK = Int32.TryParse(sError, out iError);
            if(!errorFormatOK) 
                throw new DeviceException(DeviceErrorCode.MessageError, "error when parsing status message");
            if (iError == 0) return;
            // Example: code 1203 gives errorType 12 and additionalCode 3; code 1604 gives 16 and
            // 4.
            errorType = iError / 100;
            additionalCode = iError % 100;
            switch((Cox70TxErrorCode)errorType)
            {
                case Cox70TxErrorCode.InvalidCommand:
                    throw new DeviceException(DeviceErrorCode.MessageInvalidCommand);
                case Cox70TxErrorCode.InvalidParam:
                    throw new DeviceException(DeviceErrorCode.MessageInvalidParameter);
                default://if more than just 3 status bits are used then we have to do another switch over 10 bits with multiple enums here	
                    switch((Cox70TxResponseType) additionalCode)
                    {
                        case Cox70TxResponseType.Message:
                            return;//nothing to do printer just sends back its status, all ok
                        case Cox70TxResponseType.NoTicket:
                            throw new DeviceException(DeviceErrorCode.NoTicket);
                        //most of the time a printer fault here, so abort operation
                        case Cox70TxResponseType.MechanicalError:
                            throw new DeviceException(DeviceErrorCode.DeviceMechanicalError);
                        // For OtherError the error type chooses the exception. Barcode,
                        // ticket-length and placement errors keep the printer-specific code in a
                        // Cox70TxDeviceException so callers can tell them apart; every unlisted
                        // type becomes DeviceError.
                        case Cox70TxResponseType.OtherError:
                            switch((Cox70TxErrorCode)errorType)
                            {
                                //most of the time a paperjam, remove from front
                                case Cox70TxErrorCode.FeedError:
                                    throw new DeviceException(DeviceErrorCode.TicketFeedError);
                                //only if the wrong ribbon is installed
                                case Cox70TxErrorCode.PrintError:
                                    throw new DeviceException(DeviceErrorCode.TicketPrintError);
                                ////mostly a paperjam, remove from front
                                case Cox70TxErrorCode.TransportError:
                                    throw new DeviceException(DeviceErrorCode.TicketTransportError);
                                case Cox70TxErrorCode.ReverseFeedError:
                                    throw new DeviceException(DeviceErrorCode.TicketFeedError);
                                case Cox70TxErrorCode.PrintPressureLowError:
                                case Cox70TxErrorCode.PrintPressureHighError:
                                case Cox70TxErrorCode.PrintIntensityError:
                                    throw new DeviceException(DeviceErrorCode.DeviceError);
                                case Cox70TxErrorCode.ThermoHeadError:
                                    throw new DeviceException(DeviceErrorCode.DeviceThermoHeadError);
                                case Cox70TxErrorCode.BarcodeScannerError:
                                    throw new Cox70TxDeviceException((Cox70TxErrorCode)errorType);
                                case Cox70TxErrorCode.BarcodeData://barcode wasn't readable on the output ticket
                                    throw new Cox70TxDeviceException((Cox70TxErrorCode)errorType);
                                case Cox70TxErrorCode.WrongTicketLength:
                                    throw new Cox70TxDeviceException((Cox70TxErrorCode)errorType);
                                case Cox70TxErrorCode.PrinterWarmingUp:
                                    throw new DeviceException(DeviceErrorCode.DeviceWarmingUp);
                                case Cox70TxErrorCode.ObjectNotEntirelyOnTicket:
                                    throw new Cox70TxDeviceException((Cox70TxErrorCode)errorType);
                                default:							//not specified error code
                                    throw new DeviceException(DeviceErrorCode.DeviceError);
                            }//2nd switch
                        default:							//not specified error code
                            throw new DeviceException(DeviceErrorCode.DeviceError);
                        }//case of 2nd switch
            }//1st switch
        }

        /// <summary>
        /// Single "KV n" exchange with 500 ms write and read timeouts; the reply is returned as it
        /// is.
        /// </summary>
        private string PollPrinterVersion(VersionInfoOption option)
        {
            string versionInfo = String.Empty;
            string command = String.Format(CultureInfo.InvariantCulture, "KV {0}", (Int32)option);
            versionInfo = CommandDirect(command, 500, 500);
            return versionInfo;
        }

        public string GetPrinterVersion(VersionInfoOption option)
        {
            return GetPrinterVersion(option, Constants.DEFAULT_COMMAND_TIMEOUT);
        }

        /// <summary>
        /// Retries PollPrinterVersion every 22 ms under the lock on read or write errors until the
        /// window expires, then rethrows the last one. An incomplete reply is rethrown at once.
        /// </summary>
        public string GetPrinterVersion(VersionInfoOption option, Int32 timeout)
        {
            string versionInfo = String.Empty;
            Exception lastException = null;
            DateTime startTime = DateTime.Now;
            lock (Synchronizer)
            {
                do
                {
                    try
                    {
                        versionInfo = PollPrinterVersion(option);
                        return versionInfo;
                    }
                    catch (DeviceException e)
                    {
                        lastException = e;
                        switch (e.Error)
                        {
                            case DeviceErrorCode.MessageReadError:
                            case DeviceErrorCode.MessageWriteError:
                                break;

                            default:
                                throw;
                        }
                    }
                    Thread.Sleep(22);
                }
                while (!TimeHelper.IsTimeExpired(startTime, timeout));
            }

            if (lastException != null) throw lastException;
            return versionInfo;
        }

        /// <summary>
        /// Gets the key detector id ("real BLL number") From Printer BLLdecoder
        /// </summary>
        public UInt32 GetKeyDetectorId()
        {
            // Read from the Bll4 device rather than over the printer command channel; its errors
            // propagate.
            return _bll4Device.GetId();
        }

        /// <summary>
        /// Reads a parameter with "KA n" and parses the whole reply as a decimal integer. An empty
        /// reply throws MessageNotComplete, and non-numeric text makes Int32.Parse throw
        /// FormatException.
        /// </summary>
        public Int32 ReadPrinterParam(PrinterParamOption option)
        {
            Int32 value = 0;
            string valueText = ReadPrinterParamString(option);
            if (valueText.Length < 1)
            {
                throw new DeviceException(DeviceErrorCode.MessageNotComplete);
            }
            value = Int32.Parse(valueText, CultureInfo.InvariantCulture); 
            return value;
        }

        public string ReadPrinterParamString(PrinterParamOption option)
        {
            // Single exchange with the default 1000/1500 ms timeouts and no retry.
            return CommandDirect(String.Format(CultureInfo.InvariantCulture, "KA {0}", (Int32)option));
        }

        public Int32 GetPrintStrobeTime()
        {
            return ReadPrinterParam(PrinterParamOption.PrintStrobeTime);
        }

        /// <summary>
        /// Sends "+L value". The cache is updated only after the command and the optional status
        /// check succeed, so a rejected value leaves the old one cached.
        /// </summary>
        public void SetPrintStrobeTime(Int32 printIntensity)
        {
            string command = 
                String.Format(CultureInfo.InvariantCulture, "+L {0}", printIntensity);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
                _printStrobeTimeCache = printIntensity;
            }
        }

        /// <summary>
        /// Compares with the cached value, which may trigger a KA read first, and sends +L only on
        /// a change.
        /// </summary>
        public void AdjustPrintStrobeTime(Int32 newPrintIntensity)
        {
            if (PrintIntensity != newPrintIntensity)
            {
                SetPrintStrobeTime(newPrintIntensity);
            }
        }
        
        /// <summary>
        /// Reads the printer once, then serves the cached value until a setter changes it.
        /// </summary>
        public Int32 PrintIntensity
        {
            get 
            {
                lock (Synchronizer)
                {
                    if (_printStrobeTimeCache == null)
                    {
                        _printStrobeTimeCache = GetPrintStrobeTime();
                    }

                    return _printStrobeTimeCache.Value;
                }
            }
        }

        public Int32 GetMetamorphosisPrintStrobeTime()
        {
            return ReadPrinterParam(PrinterParamOption.MetamorphosisPrintStrobeTime);
        }

        /// <summary>
        /// Same pattern as SetPrintStrobeTime, using "+M" and its own cache.
        /// </summary>
        public void SetMetamorphosisPrintStrobeTime(Int32 printIntensity)
        {
            string command =
                String.Format(CultureInfo.InvariantCulture, "+M {0}", printIntensity);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
                _printMetamorphosisStrobeTimeCache = printIntensity;
            }
        }

        /// <summary>
        /// Sends +M only when the cached or freshly read value differs.
        /// </summary>
        public void AdjustMetamorphosisPrintStrobeTime(Int32 newPrintIntensity)
        {
            if (PrintIntensityMetamorphosis != newPrintIntensity)
            {
                SetMetamorphosisPrintStrobeTime(newPrintIntensity);
            }
        }

        public Int32 PrintIntensityMetamorphosis
        {
            get
            {
                lock(Synchronizer)
                {
                    if (_printMetamorphosisStrobeTimeCache == null)
                    {
                        _printMetamorphosisStrobeTimeCache = GetMetamorphosisPrintStrobeTime();
                    }

                    return _printMetamorphosisStrobeTimeCache.Value;
                }
            }
        }

        public Int32 GetEraseStrobeTime()
        {
            return ReadPrinterParam(PrinterParamOption.EraseStrobeTime);
        }

        /// <summary>
        /// Same pattern with "+D" for the erase strobe time.
        /// </summary>
        public void SetEraseStrobeTime(Int32 eraseIntensity)
        {
            string command =
                String.Format(CultureInfo.InvariantCulture, "+D {0}", eraseIntensity);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
                _eraseStrobeTimeCache = eraseIntensity;
            }
        }

        /// <summary>
        /// Sends +D only when the cached or freshly read value differs.
        /// </summary>
        public void AdjustEraseStrobeTime(Int32 newEraseIntensity)
        {
            if (EraseIntensity != newEraseIntensity)
            {
                SetEraseStrobeTime(newEraseIntensity);
            }
        }

        public Int32 EraseIntensity
        {
            get 
            {
                lock (Synchronizer)
                {
                    if (_eraseStrobeTimeCache == null)
                    {
                        _eraseStrobeTimeCache = GetEraseStrobeTime();
                    }

                    return _eraseStrobeTimeCache.Value;
                }
            }
        }

        public Int32 GetMetamorphosisEraseStrobeTime()
        {
            return ReadPrinterParam(PrinterParamOption.MetamorphosisEraseStrobeTime);
        }

        public void AdjustMetamorphosisEraseStrobeTime(Int32 newEraseIntensity)
        {
            if (EraseIntensityMetamorphosis != newEraseIntensity)
            {
                SetMetamorphosisEraseStrobeTime(newEraseIntensity);
            }
        }

        /// <summary>
        /// Same pattern with "+N" for the metamorphosis erase strobe time.
        /// </summary>
        public void SetMetamorphosisEraseStrobeTime(Int32 eraseIntensity)
        {
            string command =
                String.Format(CultureInfo.InvariantCulture, "+N {0}", eraseIntensity);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
                _eraseMetamorphosisStrobeTimeCache = eraseIntensity;
            }
        }

        public Int32 EraseIntensityMetamorphosis
        {
            get
            {
                lock (Synchronizer)
                {
                    if (_eraseMetamorphosisStrobeTimeCache == null)
                    {
                        _eraseMetamorphosisStrobeTimeCache = GetMetamorphosisEraseStrobeTime();
                    }

                    return _eraseMetamorphosisStrobeTimeCache.Value;
                }
            }
        }

        /// <summary>
        /// Sends "KU 1" and first lets CheckErrorAnswer reject error codes. The reply must then
        /// have at least six characters and begin with 2304, and the digit at index 5 is the
        /// capability mask. Example: "2304 1" yields 1, which makes MetamorphosisSupported true; a
        /// non-digit there makes Int32.Parse throw.
        /// </summary>
        public Int32 GetPrinterProperty()
        {
            Int32 capabilities = 0;
            string response = CommandDirect("KU 1");
            CheckErrorAnswer(response);
            if (response.Length < 6)
            {
                throw new DeviceException(DeviceErrorCode.MessageNotComplete);
            }

            if (!response.StartsWith("2304", StringComparison.OrdinalIgnoreCase))
            {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }

            capabilities = Int32.Parse(response.Substring(5, 1), CultureInfo.InvariantCulture);

            return capabilities;
        }

        /// <summary>
        /// True only when the mask from the last Connect has the Metamorphosis bit.
        /// </summary>
        public Boolean MetamorphosisSupported
        {
            get{ return (_printerCapabilities & (Int32)PrinterCapabilities.Metamorphosis) != 0;}
        }

        /// <summary>
        /// Gets a value indicating whether this printer has a barcode scanner.
        /// </summary>
        /// <value>
        /// <c>true</c> if this printer has a barcode scanner; otherwise, <c>false</c>.
        /// </value>
        public Boolean HasBarcodeScanner
        {
            // Cached after the first query; the KS probe runs under the lock.
            get 
            {
                lock (Synchronizer)
                {
                    if (_barcodeScannerInstalledCache == null)
                    {
                        _barcodeScannerInstalledCache = GetBarcodeScannerStatus();
                    }

                    return _barcodeScannerInstalledCache.Value;
                }
            }
        }

        /// <summary>
        /// Sends KS and compares the status reply case-insensitively with the exact text "   0
        /// printer ok"; any other reply counts as no scanner. Read errors from GetPrinterError
        /// propagate.
        /// </summary>
        public Boolean GetBarcodeScannerStatus()
        {
            Boolean present = false;
            lock (Synchronizer)
            {
                Command("KS");
                string printerError = GetPrinterError();
                present = String.Compare(printerError,"   0 printer ok", StringComparison.OrdinalIgnoreCase) == 0;
            }
            return present;
        }

        /// <summary>
        /// Gets the number of trays.
        /// </summary>
        /// <value>The tray count.</value>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public Int32 TrayCount
        {
            // Queried with GetTrayCount on first use, then cached until Disconnect.
            get
            {
                lock (Synchronizer)
                {
                    if (_trayCountCache == null)
                    {
                        _trayCountCache = GetTrayCount();
                    }
                    return _trayCountCache.Value;
                }
            }
        }

        public Int32 GetTrayCount()
        {
            return ReadPrinterParam(PrinterParamOption.TrayCount);
        }

        /// <summary>
        /// Converts between the stored line number and a fraction of the 1024-line height, rounding
        /// half up in the setter. Example: 0.25 × 1024 + 0.5 = 256.5 is stored as 256, and the
        /// getter returns 256 / 1024 = 0.25. Values are not range-checked.
        /// </summary>
        public Single EraseFrom
        {
            get
            {
                return ((Single)eraseRange.From) / Constants.PrintableArea.Height;
            }
            set
            {
                eraseRange.From = (Int32)((value * Constants.PrintableArea.Height) + 0.5);
            }
        }

        /// <summary>
        /// Same mapping for the upper end of the erase range.
        /// </summary>
        public Single EraseTo
        {
            get
            {
                return ((Single)eraseRange.To) / Constants.PrintableArea.Height;
            }
            set
            {
                eraseRange.To = (Int32)((value * Constants.PrintableArea.Height) + 0.5);
            }
        }

        /// <summary>
        /// Reads the flag under the same lock that EnableErrorCheck writes it under.
        /// </summary>
        private Boolean ErrorCheck
        {
            get
            {
                lock (Synchronizer)
                {
                    return _errorCheck;
                }
            }
        }

        /// <summary>
        /// Returns the previous value so callers can restore it in a finally block, as
        /// SendPrintData and PrintBWBuffer do.
        /// </summary>
        public Boolean EnableErrorCheck(Boolean newValue)
        {
            Boolean oldValue;
            lock (Synchronizer)
            {
                oldValue = _errorCheck;
                _errorCheck = newValue;
            }
            return oldValue;
        }

        public AsyncMode AsynchronousMode
        {
            get
            {
                lock (Synchronizer)
                {
                    return _asyncModeCache;
                }
            }
        }

        /// <summary>
        /// Sends "KO n" and updates the cache after the optional status check; a failing check
        /// leaves the old mode cached.
        /// </summary>
        public void SetAsynchronousMode(AsyncMode asyncMode)
        {
            string command = String.Format(
                CultureInfo.InvariantCulture, "KO {0}", (Int32)asyncMode);

            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
                _asyncModeCache = asyncMode;
            }
        }

        public Boolean IsAsyncModeEnabled()
        {
            Boolean result;
            lock (Synchronizer)
            {
                result = ((_asyncModeCache == AsyncMode.Enabled) || (_asyncModeCache == AsyncMode.Extended));
            }
            return result;
        }

        /// <summary>
        /// Positive steps give direction 0; zero and negative steps give direction 1 with the
        /// absolute value. Example: -30 sends "MM 30 1" and 15 sends "MM 15 0".
        /// </summary>
        public void MoveTicket(Int32 steps)
        {
            Trace.Trace.Write("Cox70Tx.MoveTicket() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            Int32 direction = steps > 0 ? 0:1;
            string command = 
                String.Format(CultureInfo.InvariantCulture, "MM {0} {1}", 
                Math.Abs(steps), direction);

            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }

        /// <summary>
        /// Accepts trays 1 to 3 only and sends "KR tray feed", with feed as 1 or 0.
        /// </summary>
        public void PositionateTray(Int32 trayNumber, Boolean feedTicket)
        {
            Trace.Trace.Write("Cox70Tx.PositionateTray() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            if(trayNumber < 1)
            {
                throw new ArgumentOutOfRangeException("trayNumber", "tray number is out of valid range (1 to 3)");
            }
            if(trayNumber > 3)
            {
                throw new ArgumentOutOfRangeException("trayNumber", "tray number is out of valid range (1 to 3)");
            }

            string command = String.Format(CultureInfo.InvariantCulture, "KR {0} {1}", trayNumber, feedTicket ? 1 : 0);
            
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                // The fixed 300 ms pause comes before any status handling. In asynchronous mode no
                // status is read; the method only waits another 850 ms when the tray differs from
                // the cached one. In synchronous mode with error checking on, the status is polled
                // for up to 10 seconds.
                Thread.Sleep(300);

                if (IsAsyncModeEnabled())
                {
                    if (trayNumber != _actualTrayNumberCache)
                    {
                        Thread.Sleep(850);
                    }
                }
                else
                {
                    if (ErrorCheck)
                    {
                        printerError = GetPrinterError(10000);
                        CheckErrorAnswer(printerError);
                    }
                }

                // The cache is updated in asynchronous mode too, where the printer's outcome has
                // not been checked.
                _actualTrayNumberCache = trayNumber;
            }
        }

        public Int32 FeedTimeout
        {
            get
            {
                lock (Synchronizer)
                {
                    return _feedTimeoutCache;
                }
            }
        }

        /// <summary>
        /// Accepts 1000 to 20000 ms and sends whole seconds with "KN", while the cache keeps the
        /// millisecond value. Example: 4500 sends "KN 4", yet FeedTimeout reports 4500.
        /// </summary>
        public void SetFeedTimeout(Int32 timeout)
        {
            if (timeout < 1000)
            {
                throw new ArgumentException("feed timeout must be greater or equal than 1000", "timeout");
            }
            if (timeout > 20000)
            {
                throw new ArgumentException("feed timeout must be less or equal than 20000", "timeout");
            }

            Trace.Trace.Write("Cox70Tx.SetFeedTimeout() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            Int32 timeoutInS = timeout / 1000;
            string command = String.Format(CultureInfo.InvariantCulture, "KN {0}", timeoutInS);

            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
                _feedTimeoutCache = timeout;
            }
        }

        /// <summary>
        /// Clamps instead of throwing, so 500 becomes 1000 and 30000 becomes 20000, then sends KN
        /// only if the result differs from the cached timeout.
        /// </summary>
        public void ApplyFeedTimeout(Int32 timeout)
        {
            Trace.Trace.Write("Cox70Tx.ApplyFeedTimeout() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            Int32 newFeedTimeout = timeout;
            if (newFeedTimeout < 1000) 
                newFeedTimeout = 1000;
            if (timeout > 20000) 
                newFeedTimeout = 20000;
            if (newFeedTimeout != FeedTimeout)
            {
                SetFeedTimeout(newFeedTimeout);
            }

            Trace.Trace.Write("Cox70Tx.ApplyFeedTimeout() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
        }

        /// <summary>
        /// True when the barrier poll reports a non-zero value, i.e. either barrier is active.
        /// </summary>
        public Boolean IsTicketInserted()
        {
            return GetPhotoElectricBarrierState() != 0;
        }

        /// <summary>
        /// Uses the same KP 1 check as the print position.
        /// </summary>
        public Boolean IsTicketInReadPosition()
        {
            return IsTicketInPrintPosition();
        }

        public Int32 GetPhotoElectricBarrierState()
        {
            return GetPhotoElectricBarrierState(Constants.DEFAULT_COMMAND_TIMEOUT);
        }

        /// <summary>
        /// Retries PollPhotoElectricBarrierState every 22 ms on read, write, parse and
        /// unexpected-prefix errors until the window expires. A reply of the wrong length
        /// (MessageNotComplete) is rethrown at once.
        /// </summary>
        public Int32 GetPhotoElectricBarrierState(Int32 timeout)
        {
            int result = 0;
            Exception lastException = null;
            DateTime startTime = DateTime.Now;
            lock (Synchronizer)
            {
                do
                {
                    try
                    {
                        lastException = null;
                        result = PollPhotoElectricBarrierState();
                        return result;
                    }
                    catch (DeviceException e)
                    {
                        lastException = e;
                        switch (e.Error)
                        {
                            case DeviceErrorCode.MessageError:
                            case DeviceErrorCode.MessageUnexpectedResponse:
                            case DeviceErrorCode.MessageReadError:
                            case DeviceErrorCode.MessageWriteError:
                                break;
                            default:
                                throw;
                        }
                    }
                    Thread.Sleep(22);
                }
                while (!TimeHelper.IsTimeExpired(startTime, timeout));
            }

            if (lastException != null) throw lastException;
            return result;
        }

        /// <summary>
        /// Expects exactly eight characters, starting with 1604, with single digits at indexes 5
        /// and 7, one per barrier. Example: "1604 0 1" yields 1 and "1604 0 0" yields 0; the two
        /// barrier values are collapsed to 0 or 1.
        /// </summary>
        private Int32 PollPhotoElectricBarrierState()
        {
            int result = 0;

            string response = CommandDirect("KP", 500, 100);
            
            if (response.Length != 8)
            {
                throw new DeviceException(DeviceErrorCode.MessageNotComplete);
            }

            if (!response.StartsWith("1604", StringComparison.OrdinalIgnoreCase))
            {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }

            Int32 value1;
            Boolean value1Valid = Int32.TryParse(response.Substring(5, 1), out value1);
            if (!value1Valid)
            {
                throw new DeviceException(DeviceErrorCode.MessageError, 
                    "Error when parsing answer to KP command!");
            }

            Int32 value2;
            Boolean value2Valid = Int32.TryParse(response.Substring(7, 1), out value2);
            if (!value2Valid)
            {
                throw new DeviceException(DeviceErrorCode.MessageError,
                    "Error when parsing answer to KP command!");
            }

            result = (value1 == 0 && value2 == 0) ? 0 : 1;

            return result;
        }

        /// <summary>
        /// Sends "KP 1" with short timeouts. The reply must have at least six characters, any first
        /// character followed by 604, and a digit at index 5: 1 means the ticket is in print
        /// position, any other digit means it is not.
        /// </summary>
        private Boolean PollTicketInPrintPosition()
        {
            Boolean result = false;

            string response = CommandDirect("KP 1", 250, 100);
            
            if (response.Length < 6)
            {
                throw new DeviceException(DeviceErrorCode.MessageNotComplete);
            }

            if (!response.StartsWith("1604", StringComparison.OrdinalIgnoreCase) &&
                response.Substring(1, 3) != "604")
            {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }

            if (!Char.IsDigit(response, 5))
            {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }

            string sValue2 = response.Substring(5, 1);
            result = String.Compare(sValue2, "1", StringComparison.OrdinalIgnoreCase) == 0;

            return result;
        }

        public Boolean IsTicketInPrintPosition()
        {
            return IsTicketInPrintPosition(2000);
        }

        /// <summary>
        /// Retries on MessageError, read and write errors every 22 ms. Unlike the barrier poll, an
        /// unexpected reply prefix is thrown at once.
        /// </summary>
        private Boolean IsTicketInPrintPosition(Int32 timeout)
        {
            Boolean result = false;
            Exception lastException = null;
            DateTime startTime = DateTime.Now;
            lock (Synchronizer)
            {
                do
                {
                    try
                    {
                        lastException = null;
                        result = PollTicketInPrintPosition();

                        return result;
                    }
                    catch (DeviceException e)
                    {
                        lastException = e;
                        switch (e.Error)
                        {
                            case DeviceErrorCode.MessageError:
                            case DeviceErrorCode.MessageReadError:
                            case DeviceErrorCode.MessageWriteError:
                                break;
                            default:
                                throw;
                        }
                    }
                    Thread.Sleep(22);
                }
                while (!TimeHelper.IsTimeExpired(startTime, timeout));
            }

            if (lastException != null) throw lastException;
            return result;
        }

        /// <summary>
        /// Returns only the cache set by PositionateTray, 0 before the first positioning.
        /// </summary>
        public Int32 ActualTrayPosition
        {
            get 
            {
                lock (Synchronizer)
                {
                    return _actualTrayNumberCache;
                }
            }
        }

		/// <summary>
		/// TrayCount may query the printer on first use. Tray1 positions tray 1 on multi-tray
		/// printers, feeds from the only tray when TrayCount is 1, and throws for a count of 0 or
		/// less; Tray2 and Tray3 need more than one tray.
		/// </summary>
		public void FeedTicket(FeedPosition feedPosition)
		{
			Trace.Trace.Write("Cox70Tx.FeedTicket() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");
			switch(feedPosition)
			{
				case FeedPosition.Manual:
					FeedTicketFromFront();
					break;

				case FeedPosition.Tray:
					FeedTicketFromActualTray();
					break;

				case FeedPosition.Tray1:
					if (TrayCount > 1)//positionately tray usable
					{
						PositionateTray((Int32)feedPosition, true);
					}
					else if (TrayCount == 1)//no tray, feed as normal
					{
						FeedTicketFromActualTray();
					}
					else //not even feed from front supported
					{
						throw new ArgumentException("Cox70Tx.FeedTicket() invalid feed position " + feedPosition.ToString());
					}
					break;

				case FeedPosition.Tray2:
				case FeedPosition.Tray3:
					if (TrayCount > 1)//only 2 and 3 allowed
					{
						PositionateTray((Int32)feedPosition, true);
					}
					else
					{
						throw new ArgumentException("Cox70Tx.FeedTicket() invalid feed position " + feedPosition.ToString());
					}
					break;

				default:
					throw new ArgumentException("Cox70Tx.FeedTicket() invalid feed position " + feedPosition.ToString());
			}
			Trace.Trace.Write("Cox70Tx.FeedTicket() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
		}

        /// <summary>
        /// Sends MI, or MX with FastRetract, and waits 300 ms. It polls the status for up to 7
        /// seconds only in synchronous mode with error checking on.
        /// </summary>
        public void FeedTicketFromActualTray(TransportOptions options)
        {
            string command;
            
            string printerError;
            lock (Synchronizer)
            {
                command = "MI";
                if ((options & TransportOptions.FastRetract) != 0)
                {
                    command = "MX";
                }
                Command(command);
                Thread.Sleep(300);

                if (ErrorCheck && !IsAsyncModeEnabled())
                {
                    printerError = GetPrinterError(7000);
                    CheckErrorAnswer(printerError);
                }
            }
        }
               
		/// <summary>
		///  Feeds the found ticket from the actual tray. This is immediately for only one tray printers, and after
		///  a positioning command of the tray for n tray printers with n>1.
		/// </summary>
		public void FeedTicketFromActualTray()
		{
			FeedTicketFromActualTray(TransportOptions.None);
		}

        /// <summary>
        /// Casts the Tray value (1 to 3) to the tray number and feeds while positioning.
        /// </summary>
        public void FeedTicketFromTray(Tray tray)
        {
            PositionateTray((Int32)tray, true);
        }

        /// <summary>
        /// Numbers outside 1 to 3 are rejected by PositionateTray.
        /// </summary>
        public void FeedTicketFromTray(Int32 trayNumber)
        {
            PositionateTray(trayNumber, true);
        }

        /// <summary>
        /// Sends KZ and waits 300 ms. In synchronous mode with error checking on, it then polls the
        /// status for up to FeedTimeout milliseconds, the same timeout last configured on the
        /// printer with KN.
        /// </summary>
        public void FeedTicketFromFront()
        {
            string printerError;
            lock (Synchronizer)
            {
                Command("KZ");
                Thread.Sleep(300);

                if (ErrorCheck && !IsAsyncModeEnabled())
                {
                    printerError = GetPrinterError(FeedTimeout);
                    CheckErrorAnswer(printerError);
                }
            }
        }

        /// <summary>
        /// Applies the given feed timeout (clamped to 1000 to 20000 ms), feeds, and restores the
        /// previous timeout in the finally block. Each change sends KN only when the value actually
        /// differs.
        /// </summary>
        public void FeedTicketFromFront(Int32 feedTimeout)
        {
            Int32 oldTimeout;
            lock (Synchronizer)
            {
                oldTimeout = FeedTimeout;
                try
                {
                    ApplyFeedTimeout(feedTimeout);
                    FeedTicketFromFront();
                }
                finally
                {
                    ApplyFeedTimeout(oldTimeout);
                }
            }
        }

        /// <summary>
        /// Sends ME, waits 200 ms, and checks the status for up to 5 seconds whenever error
        /// checking is on, also in asynchronous mode.
        /// </summary>
        public void EjectTicket()
        {
            Trace.Trace.Write("Cox70Tx.EjectTicket() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");
            string printerError;
            lock (Synchronizer)
            {
                Command("ME");
                Thread.Sleep(200);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError(5000);
                    CheckErrorAnswer(printerError);
                }
            }
        }

        /// <summary>
        /// Sends the same KZ command as FeedTicketFromFront but pauses only 10 ms before the
        /// optional status poll.
        /// </summary>
        public void RepositionateTicket()
        {
            string printerError;
            lock (Synchronizer)
            {
                Command("KZ");
                Thread.Sleep(10);

                if (ErrorCheck && !IsAsyncModeEnabled())
                {
                    printerError = GetPrinterError(FeedTimeout);
                    CheckErrorAnswer(printerError);
                }
            }
        }

        /// <summary>
        /// Validates a start line of 0 to 1023 and a height of 1 to 1023, sends "KX 1 action
        /// position height", waits 500 ms, and always reads the status for up to 6 seconds,
        /// whatever ErrorCheck says. The reply must pass CheckErrorAnswer, have at least six
        /// characters and start with 1504; everything from index 5 on is the barcode, so "1504
        /// 12345" returns "12345".
        /// </summary>
        public string ReadBarcode(Int32 position, Int32 height, ReadBarcodeErrorAction errorAction)
        {
            if (position < 0)
            {
                throw new ArgumentOutOfRangeException("position", "invalid value for position");
            }
            if (position > Constants.PrintableArea.Height-1)
            {
                throw new ArgumentOutOfRangeException("position", "invalid value for position");
            }
            if (height < 1)
            {
                throw new ArgumentOutOfRangeException("height", "invalid value for height");
            }
            if (height > Constants.PrintableArea.Height - 1)
            {
                throw new ArgumentOutOfRangeException("height", "invalid value for height");
            }

            string barcode = String.Empty;
            string command;
            string response;
            string sCode;
            lock (Synchronizer)
            {
                command = String.Format(CultureInfo.InvariantCulture, "KX 1 {0} {1} {2}",
                                       (Int32)errorAction, position, height);
                Command(command);

                Thread.Sleep(500);
                //Status time out is made up of additional time: reading will take more
                response = GetPrinterError(6000);

                CheckErrorAnswer(response);

                if (response.Length < 6)
                {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }

                sCode = response.Substring(0, 4);
                if (String.Compare(sCode, "1504", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
                }

                //return string containing the barcode 
                barcode = response.Substring(5, response.Length - 5);
            }//lock
            return barcode;
        }

        private void ClearBarcode(Rectangle rect)
        {
            Int32 inHeight = rect.Height;
            Int32 inLower = Constants.PrintableArea.Height - rect.Bottom;
            Rectangle aRect = new Rectangle(0, inLower, Constants.PrintableArea.Width, inHeight);

            ClearArea(aRect);
        }

        /// <summary>
        /// Sends F, which the printer answers only through the optional status check.
        /// </summary>
        public void ClearBWBuffer()
        {
            string printerError;
            lock (Synchronizer)
            {
                Command("F");
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }

        #region drawing methods

        /// <summary>
        /// Shorthand for a black frame through the obsolete overload below.
        /// </summary>
        [Obsolete("use Draw..() function instead!")]
        public void SetFrame(Rectangle rect, Int32 thickness)
        {
            SetFrame(rect, thickness, Color.Black);
        }

        /// <summary>
        /// Sends "C top left height width thickness colour", with the rectangle's row values before
        /// its column values.
        /// </summary>
        [Obsolete("use Draw..() function instead!")]
        public void SetFrame(Rectangle rect, Int32 thickness, Color color)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "C {0} {1} {2} {3} {4} {5}",
                                           rect.Top, rect.Left, rect.Height, rect.Width, thickness, (Int32)color);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }

        /// <summary>
        /// Shorthand for a black line through the obsolete overload below.
        /// </summary>
        [Obsolete("use Draw..() function instead!")]
        public void SetLine(Point point, Int32 width, Int32 height)
        {
            SetLine(point, width, height, Color.Black);
        }

        /// <summary>
        /// Sends "L y x height width colour"; ClearArea uses the same L command with colour 2.
        /// </summary>
        [Obsolete("use Draw..() function instead!")]
        public void SetLine(Point point, Int32 width, Int32 height, Color color)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "L {0} {1} {2} {3} {4}",
                                           point.Y, point.X, height, width, (Int32)color);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }
        
        /// <summary>
        /// Shorthand for a black line between two points.
        /// </summary>
        [Obsolete("use Draw..() function instead!")]
        public void SetLine(Point from, Point to)
        {
            SetLine(from, to, Color.Black);
        }

        /// <summary>
        /// Sends "L1" with each point's Y before its X, the reverse of DrawLine.
        /// </summary>
        [Obsolete("use Draw..() function instead!")]
        public void SetLine(Point from, Point to, Color color)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "L1 {0} {1} {2} {3} {4}",
                                           from.Y, from.X, to.Y, to.X, (Int32)color);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }

        /// <summary>
        /// Sends "L top left height width 2", where 2 is the Erase colour.
        /// </summary>
        public void ClearArea(Rectangle rect)
        {
            int width = rect.Width;
            // for clearing background a bigger line is desired; the printer has a bug that does not clear the entire
            // width of the bit map :((
            if (width == Constants.PrintableArea.Width)
            {
                width = Constants.PrintableArea.Width-1;
            }
            int height = rect.Height;
            if (height == Constants.PrintableArea.Height)
            {
                height = Constants.PrintableArea.Height - 1;
            }
            string command = String.Format(CultureInfo.InvariantCulture, "L {0} {1} {2} {3} {4}",
                                           rect.Top, rect.Left, height, width, 2);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
            }
        }
       
        /// <summary>
        /// Black logo through the rectangle overload.
        /// </summary>
        public void SetLogo(Rectangle rect, Byte[] data, Int32 offset, Int32 length)
        {
            SetLogo(rect, data, offset, length, Color.Black);
        }

        /// <summary>
        /// Set a black/white logo
        /// </summary>
        /// <param name="rect">rectangle</param>
        /// <param name="data">Data</param>
        /// <param name="offset">Offset</param>
        /// <param name="length">Length</param>
        /// <param name="color">color</param>
        public void SetLogo(Rectangle rect, Byte[] data, Int32 offset, Int32 length, Color color)
        {
            int width = rect.Width;
            int height = rect.Height;
            int lines = height;
            // Each row is padded to whole bytes: (width + 7) / 8 gives 80 bytes for 640 pixels and
            // 13 for 100.
            int xDiv8 = (width + 7) / 8;
            // The G header, with its ESC and CR, and the following ESC Z are passed to the
            // Cox70TxDataCompression constructor. This overload then sends only
            // compressedData.Data through WriteCommunication, with no separate Command call.
            string command = String.Format(
                CultureInfo.InvariantCulture, "\x1bG {0} {1} 2 {2} {3} {4}\r\x1bZ",
                rect.Top, rect.Left, xDiv8, lines, (Int32)color);

            Trace.Trace.Write("Cox70Tx.SetLogo(): " + command, TraceLevel.Verbose, "Cox70Tx", "CDL");

            Cox70TxDataCompression compressedData = new Cox70TxDataCompression(width, height, command);
            // BWCompress reports whether any pixel is set; an all-white logo sends nothing and
            // only writes a trace line.
            bool bitDone = BWCompress(compressedData, rect, data, offset, length);
            compressedData.AddCommandTerminator(13);
            if (bitDone)
            {
                Trace.Trace.Write(
                    String.Format(CultureInfo.InvariantCulture, "SetLogo: bitmap compressed: {0} pixel, {1} bytes", 
                    width * height, compressedData.Length), TraceLevel.Verbose, "Cox70Tx", "CDL");

                DateTime startTimer = DateTime.Now;
                string printerError;
                lock (Synchronizer)
                {
                    // Written once with a 5000 ms timeout; unlike Command, there is no retry loop.
                    WriteCommunication(compressedData.Data, compressedData.Length, 5000);
                    if (ErrorCheck)
                    {
                        printerError = GetPrinterError();
                        CheckErrorAnswer(printerError);
                    }
                }
                Trace.Trace.Write(
                    "### Cox70Tx.SetLogo() takes " + TimeHelper.GetElapsedTime(startTimer), TraceLevel.Verbose, "Cox70Tx", "CDL");
            }
            else
            {
                Trace.Trace.Write("Cox70Tx.SetLogo(): empty bitmap specified", TraceLevel.Verbose, "Cox70Tx", "CDL");
            }
        }

        /// <summary>
        /// Set a black/white logo
        /// </summary>
        public void SetLogo(Point position, Size size, Byte[] logo, Int32 offset, Color color)
        {
            // Rejects logos that would reach past 640 by 1024 pixels, and data with fewer bits
            // than width × height; for example, 640 by 5 pixels needs 400 bytes.
            if (position.X + size.Width > Constants.PrintableArea.Width)
                throw new ArgumentException("bitmap position and width exceeds printable area!");
            if (position.Y + size.Height > Constants.PrintableArea.Height)
                throw new ArgumentException("bitmap position and height exceeds printable area!");
            if(logo.Length*8 < size.Width*size.Height)
            {
                throw new ArgumentException("data not long enough", "logo");
            }

            int width = size.Width;
            int height = size.Height;
            int lines = height;
            int xDiv8 = (width + 7) / 8;
            // Here the G header, with Y before X, is sent on its own through Command first,
            // followed by the compressed payload built after ESC Z.
            string command = String.Format(
                CultureInfo.InvariantCulture, "G {0} {1} 2 {2} {3} {4}",
                position.Y, position.X, xDiv8, lines, (Int32)color);

            Trace.Trace.Write("Cox70Tx.SetLogo(): " + command, TraceLevel.Verbose, "Cox70Tx", "CDL");

            Cox70TxDataCompression compressedData = new Cox70TxDataCompression(width, height, "\x1bZ");
            bool bitDone = BWCompress(compressedData, size, logo, offset, 0);
            compressedData.AddCommandTerminator(13);
            if (bitDone)
            {
                Trace.Trace.Write(String.Format(CultureInfo.InvariantCulture, "SetLogo: bitmap compressed: {0} pixel, {1} bytes", 
                    width*height, compressedData.Length), TraceLevel.Verbose, "Cox70Tx", "CDL");

                DateTime startTimer = DateTime.Now;
                string printerError;
                lock (Synchronizer)
                {
                    Command(command);
                    WriteCommunication(compressedData.Data, compressedData.Length, 5000);
                    if (ErrorCheck)
                    {
                        printerError = GetPrinterError();
                        CheckErrorAnswer(printerError);
                    }
                }
                Trace.Trace.Write(
                    "### Cox70Tx.SetLogo() takes " + TimeHelper.GetElapsedTime(startTimer), TraceLevel.Verbose, "Cox70Tx", "CDL");
            }
            else
            {
                Trace.Trace.Write("Cox70Tx.SetLogo(): empty bitmap specified", TraceLevel.Verbose, "Cox70Tx", "CDL");
            }
        }
        
        /// <summary>
        /// Requires exactly 640 by 1024 pixels, locks the image as 24-bit RGB and records one bit
        /// per pixel, row by row. A pixel is set when the first byte of its three-byte value is 0.
        /// bitsPerPixel is the stride divided by the width, e.g. 1920 / 640 = 3, and is used as the
        /// byte step between pixels.
        /// </summary>
        private unsafe BitArray GetLayoutBits(Bitmap bitmap)
        {
            if (bitmap.Size.Height != Constants.PrintableArea.Height ||
                bitmap.Size.Width != Constants.PrintableArea.Width)
            {
                throw new ArgumentException(
                    String.Format(
                    CultureInfo.InvariantCulture,
                    "invalid bitmap height and/or width: received [{0}, {1}], expected: [{2}, {3}]", 
                    bitmap.Size.Width, bitmap.Size.Height, Constants.PrintableArea.Width, Constants.PrintableArea.Height));
            }
            int width = bitmap.Width;
            int height = bitmap.Height;
            BitArray bits = new BitArray(width * height);

            BitmapData data = null;
            
            // lock all that is lockable in the picture to avoid danger of grass bitmap data
            try
            {
                // lock picture data
                data = bitmap.LockBits(
                    new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                int bitmapStride = data.Stride;
                int bitsPerPixel = data.Stride/data.Width;

                IntPtr scan0 = data.Scan0;
            
                byte* ptrDataBitmap = (byte*)scan0.ToPointer();
           
                for (int y = 0; y < height; ++y)
                {
                    for (int x = 0; x < width; ++x)
                    {
                        bits.Add(ptrDataBitmap[x*bitsPerPixel] == 0);
                    }
                    
                    // The pointer advances by the stride, so any row padding is skipped.
                    ptrDataBitmap += bitmapStride;
                }
                return bits;

            }
            finally
            {
                // release picture
                if (data != null)
                {
                    // UnlockBits in the finally block releases the lock even when reading fails.
                    bitmap.UnlockBits(data);
                }
            }
        }

        /// <summary>
        /// Returns false and sends nothing for a null bitmap. Otherwise bands of non-empty lines
        /// are sent as logos with error checking switched off, and the previous setting is restored
        /// in the finally block.
        /// </summary>
        public Boolean SendPrintData(Bitmap bitmap)
        {
            Boolean result = false;
            DateTime startTime = DateTime.Now;

            if (bitmap != null)
            {
                BitArray bits = GetLayoutBits(bitmap);

                bool saveErrorEnable = EnableErrorCheck(false);
                try
                {
                    int transferedLines = 0;
                    byte[] data = bits.Data;
                    int height = bitmap.Height;
                    int width = bitmap.Width;
                    // Each line is 640 / 8 = 80 bytes in the packed bit data, which is also the
                    // row step BWCompress uses for this width.
                    int xDiv8 = bitmap.Width/8;
                    int firstTransferl = -1;
                    int lastTransferl = -1;

                    // go down line by line looking for a non empty line
                    for (int i = 0; i < height; ++i)
                    {
                        // if this line is not empty
                        if (!Cox70TxDataCompression.IsBWLineEmpty(i, xDiv8, data))
                        {
                            // is this the first line with some information
                            if (firstTransferl < 0)
                            {
                                // first transfer line
                                firstTransferl = lastTransferl = i;
                            }
                            else if (i - lastTransferl < 5)
                            {
                                // continue the actual transfer range
                                lastTransferl = i;
                            }
                            else
                            {
                                // transfer the actual range
                                result = true;

                                int from = (lastTransferl - firstTransferl) + 1;
                                int top = (height - lastTransferl) - 1;
                                Point location = new Point(0, top);
                                Size size = new Size(width, from);
                                SetLogo(location, size, data, (firstTransferl * xDiv8), Cox70Tx.Color.Black);
                                
                                // start new transfer range
                                transferedLines += from;
                                firstTransferl = lastTransferl = i;
                            }
                        }
                    }


                    // transfer the last range
                    if (lastTransferl >= 0 && firstTransferl >= 0)
                    {
                        result = true;

                        int from = (lastTransferl - firstTransferl) + 1;
                        int top = (height - lastTransferl) - 1;
                        Point location = new Point(0, top);
                        Size size = new Size(width, from);
                        SetLogo(location, size, data, (firstTransferl * xDiv8), Cox70Tx.Color.Black);
                        transferedLines += from;
                    }

                    Trace.Trace.Write(
                        "Cox70Tx.SendPrintData() - " +
                        transferedLines.ToString(CultureInfo.InvariantCulture) + 
                        " were transmitted to coder", TraceLevel.Verbose, "Cox70Tx", "CDL");
                }
                catch (Exception e)
                {
                    Trace.Trace.WriteException(
                        "Cox70Tx.SendPrintData() exception occurred", e, 
                        "Cox70Tx", "CDL");
                    throw;
                }
                finally
                {
                    EnableErrorCheck(saveErrorEnable);
                }
            }

            Trace.Trace.Write(
                "### Cox70Tx.SendPrintData() takes " + TimeHelper.GetElapsedTime(startTime), 
                TraceLevel.Verbose, "Cox70Tx", "CDL"); 
            
            return result;
        }

        /// <summary>
        /// Works like SendPrintData, but bands are chosen from lineDiff, which needs at least one
        /// entry per bitmap line (1024). Each band is first cleared with ClearArea, then redrawn
        /// with the rectangle SetLogo overload using from × 80 bytes.
        /// </summary>
        public Boolean UpdatePrintData(Bitmap bitmap, Int32[] lineDiff)
        {
            Boolean result = false;
            DateTime startTime = DateTime.Now;

            if (bitmap != null)
            {
                
                BitArray bits = GetLayoutBits(bitmap);

                bool saveErrorEnable = EnableErrorCheck(false);
                try
                {
                    int transferedLines = 0;
                    byte[] data = bits.Data;
                    int height = bitmap.Height;
                    int width = bitmap.Width;
                    int xDiv8 = bitmap.Width / 8;
                    int firstTransferl = -1;
                    int lastTransferl = -1;

                    for (int i = 0; i < height; ++i)
                    {
                        if (lineDiff[i] != 0)
                        {
                            if (firstTransferl < 0)
                            {
                                firstTransferl = lastTransferl = i;
                            }
                            else if (i - lastTransferl < 5)
                            {
                                lastTransferl = i;
                            }
                            else
                            {
                                result = true;

                                int from = (lastTransferl - firstTransferl) + 1;
                                int top = (height - lastTransferl) - 1;
                                Rectangle rect = new Rectangle(0, top, width, from);
                                ClearArea(rect);
                                SetLogo(rect, data, (firstTransferl * xDiv8), (from * xDiv8));
                                transferedLines += from;

                                firstTransferl = lastTransferl = i;
                            }
                        }
                    }

                    if (lastTransferl >= 0 && firstTransferl >= 0)
                    {
                        result = true;

                        int from = (lastTransferl - firstTransferl) + 1;
                        int top = (height - lastTransferl) - 1;
                        Rectangle rect = new Rectangle(0, top, width, from);
                        ClearArea(rect);
                        SetLogo(rect, data, (firstTransferl * xDiv8), (from * xDiv8));
                        transferedLines += from;
                    }

                    Trace.Trace.Write(
                        "Cox70Tx.UpdatePrintData() - " +
                        transferedLines.ToString(CultureInfo.InvariantCulture) + 
                        " were transmitted to coder", TraceLevel.Verbose, "Cox70Tx", "CDL");
                }
                catch (Exception e)
                {
                    Trace.Trace.WriteException(
                        "UpdatePrintData: exception occurred: ", e, "Cox70Tx", "CDL");
                    throw;
                }
                finally
                {
                    EnableErrorCheck(saveErrorEnable);
                }
            }

            Trace.Trace.Write("### Cox70Tx.UpdatePrintData() takes " + TimeHelper.GetElapsedTime(startTime).ToString(CultureInfo.InvariantCulture), 
                TraceLevel.Verbose, "Cox70Tx", "CDL");

            return result;
        }

        /// <summary>
        /// Uses the bitmap only for its height. Bands of changed lines, grouped as in
        /// SendPrintData, are erased across the full 640-pixel width. Error checking is not
        /// switched off here, so each ClearArea may poll the status.
        /// </summary>
        public Boolean ClearPrintData(Image bitmap, Int32[] lineDiff)
        {
            Boolean result = false;
            DateTime startTime = DateTime.Now;

            if (bitmap != null)
            {
                try
                {
                    int transferedLines = 0;
                    int height = bitmap.Height;
                    int firstTransferl = -1;
                    int lastTransferl = -1;

                    for (int i = 0; i < height; ++i)
                    {
                        if (lineDiff[i] != 0)
                        {
                            if (firstTransferl < 0)
                            {
                                firstTransferl = lastTransferl = i;
                            }
                            else if (i - lastTransferl < 5)
                            {
                                lastTransferl = i;
                            }
                            else
                            {
                                result = true;

                                int from = (lastTransferl - firstTransferl) + 1;
                                int top = (height - lastTransferl) - 1;
                                Rectangle rect = new Rectangle(0, top, Constants.PrintableArea.Width, from);
                                ClearArea(rect);
                                firstTransferl = lastTransferl = i;
                            }
                        }
                    }

                    if (lastTransferl >= 0 && firstTransferl >= 0)
                    {
                        result = true;

                        int from = (lastTransferl - firstTransferl) + 1;
                        int top = (height - lastTransferl) - 1;
                        Rectangle rect = new Rectangle(0, top, Constants.PrintableArea.Width, from);
                        ClearArea(rect);
                    }

                    Trace.Trace.Write(
                        "Cox70Tx.ClearPrintData() - " +
                        transferedLines.ToString(CultureInfo.InvariantCulture) + 
                        " were transmitted to coder", TraceLevel.Verbose, "Cox70Tx", "CDL");
                }
                catch (Exception e)
                {
                    Trace.Trace.WriteException(
                        "ClearPrintData() exception occurred: ", e, "Cox70Tx", "CDL");
                    throw;
                }
            }

            Trace.Trace.Write("### Cox70Tx.ClearPrintData() takes " + 
                TimeHelper.GetElapsedTime(startTime).ToString(CultureInfo.InvariantCulture), 
                TraceLevel.Info, "Cox70Tx", "CDL");

            return result;
        }

        /// <summary>
        /// Unpacks each byte most significant bit first and passes every bit to the compression
        /// object, row by row. xDiv8 bytes are read per row, while the offset advances by xDiv32 =
        /// (width + width % 32) / 8 bytes; width 640 gives 80 for both, and width 100 gives 13 for
        /// both. Returns true when at least one bit was set.
        /// </summary>
        private static Boolean BWCompress(Cox70TxDataCompression compressedData, Rectangle rect, Byte[] data, Int32 offset, Int32 length)
        {
            DateTime startTime = DateTime.Now;

            Int32 bitCount = 0;
            Int32 width = rect.Width;
            Int32 xDiv32 = (width + (width % 32)) / 8;
            Int32 xDiv8 = (width + 7) / 8;
            Int32 height = rect.Height;
            for (Int32 y = 0; y < height; y++)
            {
                for (Int32 x = 0; x < xDiv8; x++)
                {
                    Int32 bitpos = 0;
                    Int32 inpByte = data[offset + x];
                    Int32 bitval = 128;
                    while (bitpos < 8)
                    {
                        Boolean bitSetFlag = ((inpByte & bitval) != 0);
                        if (bitSetFlag) bitCount++;
                        compressedData.AddBit(bitSetFlag);
                        bitpos++;
                        bitval >>= 1;
                    }
                }
                offset += xDiv32;
            }

            Trace.Trace.Write(
                String.Format(CultureInfo.InvariantCulture, "### Cox70Tx.BWCompress: {0} ms",
                TimeHelper.GetElapsedTime(startTime)), TraceLevel.Verbose, "Cox70Tx", "CDL");

            return bitCount > 0;
        }

        /// <summary>
        /// Same unpacking for the Point/Size overload of SetLogo.
        /// </summary>
        private static Boolean BWCompress(Cox70TxDataCompression compressedData, Size size, Byte[] data, Int32 offset, Int32 dummy)
        {
            DateTime startTime = DateTime.Now;

            Int32 bitCount = 0;
            Int32 width = size.Width;
            Int32 xDiv32 = (width + (width % 32)) / 8;
            Int32 xDiv8 = (width + 7) / 8;
            Int32 height = size.Height;
            for (Int32 y = 0; y < height; y++)
            {
                for (Int32 x = 0; x < xDiv8; x++)
                {
                    Int32 bitpos = 0;
                    Int32 inpByte = data[offset + x];
                    Int32 bitval = 128;
                    while (bitpos < 8)
                    {
                        Boolean bitSetFlag = ((inpByte & bitval) != 0);
                        if (bitSetFlag) bitCount++;
                        compressedData.AddBit(bitSetFlag);
                        bitpos++;
                        bitval >>= 1;
                    }
                }
                offset += xDiv32;
            }

            Trace.Trace.Write(
                String.Format(CultureInfo.InvariantCulture, "### Cox70Tx.BWCompress: {0} ms",
                TimeHelper.GetElapsedTime(startTime)), 
                TraceLevel.Verbose, "Cox70Tx", "CDL");

            return bitCount > 0;
        }
        
        #endregion drawing methods

        #region printing methods

        /// <summary>
        /// With Range set, both lines must lie in 0 to 1023. Both are then capped at 974 whether or
        /// not Range is set, so from 1000 is sent as 974. After a 200 ms pause, the status is
        /// polled for up to 10 seconds.
        /// </summary>
        public void EraseTicket(EraseCmdOptions options, Int32 from, Int32 to)
        {
            if ((options & EraseCmdOptions.Range) != 0)
            {
                if (from < 0)
                {
                    throw new ArgumentException(
                        "the erase range lower value lies not within valid range (0 - 1023)", "from");
                }
                if (from > Constants.PrintableArea.Height - 1)
                {
                    throw new ArgumentException(
                        "the erase range lower value lies not within valid range (0 - 1023)", "from");
                }
                if (to < 0)
                {
                    throw new ArgumentException(
                        "the erase range upper value lies not within valid range (0 - 1023)", "to");
                }
                if (to > Constants.PrintableArea.Height - 1)
                {
                    throw new ArgumentException(
                        "the erase range upper value lies not within valid range (0 - 1023)", "to");
                }
            }

            int minFrom = Math.Min(974, from);
            int minTo = Math.Min(974, to);
            string command = String.Format(CultureInfo.InvariantCulture, "KC {0} {1} {2}",
                                           (int)options, minFrom, minTo);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                Thread.Sleep(200);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError(10000);
                    CheckErrorAnswer(printerError);
                }
            }
        }
        
        public void Print(PrintCmdOptions options)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "I {0}", (Int32)options);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                Thread.Sleep(200);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError(10000);
                    CheckErrorAnswer(printerError);
                }
            }
        }

        /// <summary>
        /// Sends "IB options 1 errorOption line height barcode" and always checks the status for up
        /// to 10 seconds, ignoring ErrorCheck.
        /// </summary>
        public void PrintAndVerifyBarcode(PrintCmdOptions options, BarcodeVerificationErrorOption errorOption,
                                  Int32 readPosition, Int32 barcodeHeight, string barcode)
        {
            string command = String.Format(CultureInfo.InvariantCulture, "IB {0} 1 {1} {2} {3} {4}",
                                           (Int32)options, (Int32)errorOption, readPosition, barcodeHeight, barcode);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                Thread.Sleep(200);
                printerError = GetPrinterError(10000);
                CheckErrorAnswer(printerError);
            }
        }
	
        /// <summary>
        /// Sends the test-card command, sleeps 5 seconds under the lock, then always checks the
        /// status for up to 5 seconds more.
        /// </summary>
        public void PrintTestCard(Int32 testPattern)
        {
            Trace.Trace.Write("Cox70Tx.PrintTestCard() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            string command = String.Format(CultureInfo.InvariantCulture, "K testkarte {0}", testPattern);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                Thread.Sleep(5000);
                printerError = GetPrinterError(5000);
                CheckErrorAnswer(printerError);
            }

            Trace.Trace.Write("Cox70Tx.PrintTestCard() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
        }

        /// <summary>
        /// With no barcode and every flag false, this sends "I 0".
        /// </summary>
        public void PrintBWBuffer()
        {
            PrintBWBuffer(new BarcodeVerificationData(), false, false, false, false, false);
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public void PrintBWBuffer(BarcodeVerificationData barcodeData, Boolean multiTicketFeeding, Boolean eraseBeforePrint, Boolean useMetamorphosis, Boolean verifyBarcode,
            Boolean keepTicket)
        {
            DateTime startTime = DateTime.Now;
            Trace.Trace.Write("*** Cox70Tx.PrintBWBuffer() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            Int32 printOptions = 0;

            //shouldn't be in the options
            if (multiTicketFeeding)
            {
                printOptions |= (Int32)PrintCmdOptions.RetractNextTicket;
            }

            if (keepTicket)
            {
                printOptions |= (Int32)PrintCmdOptions.DoNotEject;
            }
            
            Boolean isCompatible = false;
            Boolean isVerify = verifyBarcode;
            Boolean isBarcode = barcodeData.IsFilled();
            // Metamorphosis is used only when the printer supports it and the caller asked for
            // both erase-before-print and metamorphosis.
            useMetamorphosis = 
                MetamorphosisSupported && eraseBeforePrint && useMetamorphosis;
            if (useMetamorphosis)
            {
                // isCompatible turns off barcode verification for metamorphosis prints.
                isCompatible = true;
                printOptions |= (Int32)PrintCmdOptions.Metamorphosis;

                bool old = EnableErrorCheck(false);
                try
                {
                    Point from;
                    Point to;
                    if (eraseRange.From == eraseRange.To)
                    {
                        from = new Point(0, 0);
                        to = new Point(0, Constants.PrintableArea.Height - 1);
                    }
                    else
                    {
                        from = new Point(0, eraseRange.From);
                        to = new Point(0, eraseRange.To - 1);
                    }
                    SetPixel(from);
                    SetPixel(to);
                }
                finally
                {
                    EnableErrorCheck(old);
                }
            }

            Boolean redo;
            // The IB verify command is used only when verification was requested, barcode text is
            // present, metamorphosis is off and the printer has a scanner. HasBarcodeScanner may
            // send KS on first use.
            Boolean exec_op = isVerify && isBarcode && !isCompatible && HasBarcodeScanner;

            DeviceException lastException = null;
            do
            {
                string commandText;
                redo = false;
                if (!useMetamorphosis)
                {
                    // After a restart from HandlePreheatError2, useMetamorphosis is false, so the
                    // Metamorphosis flag is removed for the next attempt.
                    printOptions &= ~(Int32)PrintCmdOptions.Metamorphosis;
                }
                if (exec_op)
                {
                    // The barcode rectangle is top-based, and the read line is its bottom in
                    // printer lines. Example: Top 100 and Height 50 give x0 = 924, y2 = 874 and
                    // len2 = 50.
                    int x0 = Constants.PrintableArea.Height - barcodeData.Rectangle.Top;
                    int y2 = x0 - barcodeData.Rectangle.Height;
                    int len2 = barcodeData.Rectangle.Height;
                    commandText = String.Format(CultureInfo.InvariantCulture, "IB {0} 1 0 {1} {2} {3}",
                        printOptions, y2, len2, barcodeData.Barcode);
                }
                else
                {
                    commandText = String.Format(CultureInfo.InvariantCulture, "I {0}", printOptions);
                }

                Int32 command_error = 0;
                Int32 dataValue = 0;
                Boolean retry;
                do
                {
                    retry = false;
                    try
                    {
                        lastException = null;
                        DateTime start_time = DateTime.Now;
                        Trace.Trace.Write(
                            "Cox70Tx.PrintBWBuffer(): sending command now!", 
                            TraceLevel.Verbose, "Cox70Tx", "CDL");
                        string printerError = String.Empty;
                        // Only the send and the status poll hold the lock; the error handling
                        // below runs outside it.
                        lock (Synchronizer)
                        {
                            Command(commandText);
                            Thread.Sleep(100);
                            printerError = GetPrinterError(10000);
                        }
                        // The code is split before CheckErrorAnswer runs, so command_error and
                        // dataValue are set when it throws. Example: "1203 ..." gives 12 and 3.
                        string printerError_long = printerError.Substring(0, 4).TrimStart((char[])null);
                        Int32 errorValue = Int32.Parse(printerError_long, CultureInfo.InvariantCulture);
                        command_error = errorValue/100;
                        dataValue = errorValue % 100;
                        CheckErrorAnswer(printerError);

                        Trace.Trace.Write(
                            "### Cox70Tx.PrintBWBuffer() - sending command takes " + 
                            TimeHelper.GetElapsedTime(start_time).ToString(CultureInfo.InvariantCulture),
                            TraceLevel.Verbose, "Cox70Tx", "CDL");
                    }
                    catch (DeviceException e)
                    {
                        // Device errors are kept for the warm-up handling; any other exception is
                        // traced and rethrown at once.
                        lastException = e;
                    }
                    catch (Exception e)
                    {
                        Trace.Trace.WriteException(
                            "Cox70Tx.PrintBWBuffer() exception occurred ",
                            e, "Cox70Tx", "CDL");
                        throw;
                    }

                    if (lastException != null)
                    {
                        // With verification, the warm-up handling applies only when the response
                        // type is 3 and the error type is PrinterWarmingUp. Without verification,
                        // DeviceWarmingUp from CheckErrorAnswer triggers the same handling. Any
                        // other device error ends both loops and is thrown.
                        if (exec_op)
                        {
                            if (dataValue == 3) // warming up or temperature error, verify -> speed
                            {
                                Cox70TxErrorCode code = (Cox70TxErrorCode)command_error;
                                switch (code)
                                {
                                    case Cox70TxErrorCode.PrinterWarmingUp:
                                        lastException = HandlePreheatError2(lastException, ref redo, ref retry, ref useMetamorphosis);
                                        break;
                                }
                            }
                        } 
                        else
                        {
                            if (lastException.Error == DeviceErrorCode.DeviceWarmingUp) // warming up or temperature error
                            {
                                lastException = HandlePreheatError2(lastException, ref redo, ref retry, ref useMetamorphosis);
                            }
                        }
                    }
                } 
                while (retry);
            } 
            while (redo);

            // If HandlePreheatError2 switched warm-up off to print at once, it is switched back on
            // before returning or throwing.
            if(!IsPreheatingEnabled())
            {
                EnablePrinterWarmUp(true);
            }
            
            if (lastException != null) throw lastException;
            
            Trace.Trace.Write(
                "### Cox70TxDeviceSO.PrintBWBuffer() takes " + TimeHelper.GetElapsedTime(startTime).ToString(CultureInfo.InvariantCulture),
                TraceLevel.Verbose, "Cox70Tx", "CDL");
        }
        
        /// <summary>
        /// Returns at once when warm-up is off. Otherwise it polls the preheat state every 250 ms
        /// until it reaches 1000 or the timeout elapses, without signalling a timeout; poll errors
        /// propagate.
        /// </summary>
        public void WaitUntilTemperatureStabilized(Int32 timeout)
        {
            if (!IsPreheatingEnabled()) return;

            int state = 0;
            DateTime startTime = DateTime.Now;
            do
            {
                state = GetPreheatState();
                if (state >= 1000) break;
                Thread.Sleep(250);
            }
            while (!TimeHelper.IsTimeExpired(startTime, timeout));
        }

        /// <summary>
        /// Uses the print-position check and throws NoTicket when no ticket arrives in time.
        /// </summary>
        public Boolean WaitForTicketInReadPosition(Int32 timeout)
        {
            return WaitForTicketInPrintPosition(timeout);
        }

        /// <summary>
        /// Throws NoTicket when no ticket arrives in time.
        /// </summary>
        public Boolean WaitForTicketInPrintPosition(Int32 timeout)
        {
            return WaitForTicketInPrintPosition(timeout, true);
        }

        /// <summary>
        /// Polls KP 1 every 22 ms until it reports the ticket or the window ends. A successful poll
        /// clears any earlier error, so only a retryable error from the final poll is rethrown.
        /// Otherwise a missing ticket throws NoTicket when throwException is true and returns false
        /// when it is not.
        /// </summary>
        public Boolean WaitForTicketInPrintPosition(Int32 timeout, Boolean throwException)
        {
            Boolean result = false;
            Exception lastException = null;
            DateTime startTime = DateTime.Now;
            lock (Synchronizer)
            {
                do
                {
                    try
                    {
                        lastException = null;
                        result = PollTicketInPrintPosition();

                        if (result) break;
                    }
                    catch (DeviceException e)
                    {
                        lastException = e;
                        switch (e.Error)
                        {
                            case DeviceErrorCode.MessageError:
                            case DeviceErrorCode.MessageReadError:
                            case DeviceErrorCode.MessageWriteError:
                                break;
                            default:
                                throw;
                        }
                    }
                    Thread.Sleep(22);
                }
                while (!TimeHelper.IsTimeExpired(startTime, timeout));
            }

            if (lastException != null) throw lastException;

            if (throwException && !result)
            {
                throw new DeviceException(DeviceErrorCode.NoTicket);
            }

            return result;
        }

        /// <summary>
        /// Shows the retry prompt through the base class and, while it is open, reports preheat
        /// progress every second. It returns null with bRetry or bRestart set when printing should
        /// continue, or the original exception when the prompt cannot be shown or is aborted.
        /// </summary>
        private DeviceException HandlePreheatError2(
            DeviceException exception, ref Boolean bRestart, ref Boolean bRetry, ref Boolean bSynchronErase)
        {
            Trace.Trace.Write("Cox70Tx.HandlePreheatError2() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            do
            {
                IAsyncResult result = AsyncBeginRetryOnError(exception, "warming up");
                if (result == null)
                {
                    return exception;
                }

                while (!result.IsCompleted)
                {
                    Trace.Trace.Write("Cox70Tx.HandlePreheatError2() - waiting for async result completing!", TraceLevel.Verbose, "Cox70Tx", "CDL");
                    Int32 preheatState = GetPreheatState();
                    // The state, 0 to 1000, is divided as an integer before the cast, so 537 is
                    // reported as 53.0.
                    OnNotifySent(new PreheatNotifyEventArgs((Double)(preheatState / 10)));
                    Thread.Sleep(1000);
                }

                Trace.Trace.Write("Cox70Tx.HandlePreheatError2() - async result completed!", TraceLevel.Verbose, "Cox70Tx", "CDL");
                DialogResult dialogResult = AsyncEndRetryOnError(result);
                switch (dialogResult)
                {
                    case DialogResult.Cancel:
                    case DialogResult.Ignore:
                        {
                            Trace.Trace.Write("Cox70Tx.HandlePreheatError2() - result 'Cancel wait for heating up' received", TraceLevel.Verbose, "Cox70Tx", "CDL");

                            // Cancel or Ignore while still cold turns warm-up off and requests a
                            // restart without metamorphosis; once warm, it simply retries.
                            Int32 preheatState = GetPreheatState();
                            if (preheatState < 1000)
                            {
                                EnablePrinterWarmUp(false);         // speed for exe  
                                bSynchronErase = false;
                                bRestart = true;
                                exception = null;
                            }
                            else
                            {
                                bRetry = true;
                                exception = null;
                            }
                        }
                        break;

                    case DialogResult.Retry:
                        {
                            Trace.Trace.Write("Cox70Tx.HandlePreheatError2() - result 'Retry waiting for heating up' received", TraceLevel.Verbose, "Cox70Tx", "CDL");

                            Int32 preheatState = GetPreheatState();
                            // Retry continues only when warm-up has completed; otherwise the loop
                            // shows the prompt again.
                            if (preheatState >= 1000)//heating up completed
                            {
                                bRetry = true;
                                exception = null;

                                Trace.Trace.Write("Cox70Tx.HandlePreheatError2() - warm up finished completely!", TraceLevel.Verbose, "Cox70Tx", "CDL");
                            }
                        }
                        break;

                    case DialogResult.None:
                    // None or Abort clears both flags and hands the exception back, so
                    // PrintBWBuffer throws it.
                    case DialogResult.Abort:
                        {
                            Trace.Trace.Write("Cox70Tx.HandlePreheatError2() - result 'None' received", TraceLevel.Verbose, "Cox70Tx", "CDL");

                            bRetry = false;
                            bRestart = false;

                            return exception;
                        }

                    default:
                        {
                            // Any other result shows the prompt again.
                            Trace.Trace.Write("Cox70Tx.HandlePreheatError2() - unknown result received", TraceLevel.Verbose, "Cox70Tx", "CDL");
                        }
                        break;
                }
            }
            while (!bRestart && !bRetry);

            Trace.Trace.Write("Cox70Tx.HandlePreheatError2() - redo printing!", TraceLevel.Verbose, "Cox70Tx", "CDL");
            
            Trace.Trace.Write("Cox70Tx.HandlePreheatError2() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");

            return exception;
        }

        #endregion printing methods

        #region preheating methods
        
        /// <param name="timeout">timeout in minutes</param>
        public void SetPreheatTimeout(Int32 timeout)
        {
            // Accepts 10 to 10080 minutes and sends "KH minutes". Because the value is at least
            // 10, it never equals the 0 or 1 that SetPreheating sends with the same KH command.
            // The cache is updated after the optional status check.
            if (timeout < 10)
            {
                throw new ArgumentOutOfRangeException("timeout");
            }
            if (timeout > 10080)
            {
                throw new ArgumentOutOfRangeException("timeout");
            }

            string command = String.Format(CultureInfo.InvariantCulture, "KH {0}", timeout);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
                _preheatTimoutCache = timeout;
            }
        }

        /// <summary>
        /// Reads parameter 14 with KA; ReadPrinterParam parses the reply.
        /// </summary>
        public Int32 GetPreheatTimeout()
        {
            return ReadPrinterParam(PrinterParamOption.ThermoHeadHeatingTimeout);
        }

        /// <summary>
        /// Gets the preheat timeout of the printer.
        /// </summary>
        /// <value>The preheat timeout.</value>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public Int32 PreheatTimeout
        {
            // Read lazily, then cached until Disconnect. The setter goes through the range check
            // in SetPreheatTimeout.
            get 
            {
                lock (Synchronizer)
                {
                    if (_preheatTimoutCache == null)
                    {
                        _preheatTimoutCache = GetPreheatTimeout();
                    }

                    return _preheatTimoutCache.Value;
                }
            }
            set
            {
                SetPreheatTimeout(value);
            }
        }

        /// <summary>
        /// Reports the cached flag, not a printer reply.
        /// </summary>
        public Boolean IsPreheatingEnabled()
        {
            Boolean enabled;
            lock (Synchronizer)
            {
                enabled = _preheatingEnabled;
            }
            return enabled;
        }

        /// <summary>
        /// Enables the printer warm up.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void EnablePrinterWarmUp(Boolean enable)
        {
            // Sends KH only when the requested value differs from the cached flag.
            lock (Synchronizer)
            {
                if (_preheatingEnabled != enable)
                {
                    SetPreheating(enable);
                }
            }
        }

        /// <summary>
        /// Always sends "KH 1" or "KH 0" and stores the flag after the optional status check.
        /// </summary>
        public void SetPreheating(Boolean enabled)
        {
            int enable = enabled ? 1 : 0;
            string command = 
                String.Format(CultureInfo.InvariantCulture, "KH {0}", enable);
            string printerError;
            lock (Synchronizer)
            {
                Command(command);
                if (ErrorCheck)
                {
                    printerError = GetPrinterError();
                    CheckErrorAnswer(printerError);
                }
                _preheatingEnabled = enabled;
            }
        }
        
        /// <summary>
        /// Reads KA 4 and scales the current temperature between 20 and the abort value into 0 to
        /// 1000, where 1000 means ready.
        /// </summary>
        private Int32 PollPreheatState()
        {
            Int32 result = 1000;

            // very important to read also the ambient temperature, since the printer does not
            // reset correctly after a cold before printing dip. So after a cold start the printer
            // is not able to warm up correctly.
            string response = CommandDirect("KA 4", 250, 100);

            // The reply is split on space, parentheses, dash and C without removing empty entries,
            // so adjacent separators produce empty tokens and index 4 depends on the exact reply
            // layout. A missing or non-numeric token throws an exception that the retry loop does
            // not catch.
            string[] testParts = response.Split(new char[]{' ', '(', ')', '-', 'C'});
            Int32 current = Int32.Parse(testParts[0], CultureInfo.InvariantCulture);
            Int32 abort = Int32.Parse(testParts[4], CultureInfo.InvariantCulture);

            if (current < abort)
            {
                // at the moment the printer doesn't care about the ambient temp,
                // so we set it to 20°C if its detected temperature is below that
                if (current < 20) current = 20;
                // Example: current 45 and abort 70 give (45 − 20) × 1000 / 50 = 500. A current of
                // 10 is raised to 20 and gives 0, and a current at or above abort keeps 1000.
                result = (Int32)((current - 20) * 1000.0 / (abort - 20));
            }

            // make sure state of preheating is in range 0 ... 1000
            result = Math.Max(0, result);
            result = Math.Min(1000, result);

            return result;
        }

        public Int32 GetPreheatState()
        {
            return GetPreheatState(500);
        }

        /// <summary>
        /// Retries only read and write errors, every 22 ms within the window, and leaves the loop
        /// on the first successful poll.
        /// </summary>
        public Int32 GetPreheatState(Int32 timeout)
        {
            Int32 result = 0;
            Exception lastException = null;
            DateTime startTime = DateTime.Now;
            lock (Synchronizer)
            {
                do
                {
                    try
                    {
                        lastException = null;
                        result = PollPreheatState();
                        break;
                    }
                    catch (DeviceException e)
                    {
                        lastException = e;
                        switch (e.Error)
                        {
                            case DeviceErrorCode.MessageReadError:
                            case DeviceErrorCode.MessageWriteError:
                                break;

                            default:
                                throw;
                        }
                    }
                    Thread.Sleep(22);
                }
                while (!TimeHelper.IsTimeExpired(startTime, timeout));
            }

            if (lastException != null) throw lastException;
            
            return result;
        }
        
        #endregion preheating methods

        #region boot methods

        /// <summary>
        /// Sends KL as one write with a 1000 ms timeout and reads no reply.
        /// </summary>
        public void EnterBoot()
        {
            Trace.Trace.Write("Cox70Tx.EnterBoot() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            byte[] message;
            lock (Synchronizer)
            {
                message = StringToCommand("KL");
                WriteCommunication(message, message.Length, 1000);
            }

            Trace.Trace.Write("Cox70Tx.EnterBoot() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
        }

        /// <summary>
        /// Writes the raw bytes once, without ESC/CR framing, with a 2000 ms timeout; a short write
        /// throws MessageWriteError.
        /// </summary>
        public void LoadBootData(Byte[] data, Int32 dataLength)
        {
            if(data == null) throw new ArgumentNullException("data");
            Trace.Trace.Write("Cox70Tx.LoadBootData() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            lock (Synchronizer)
            {
                WriteCommunication(data, dataLength, 2000);
            }

            Trace.Trace.Write("Cox70Tx.LoadBootData() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
        }

        /// <summary>
        /// Works only over a ParallelCommunication. It polls the port status every 250 ms and
        /// returns true once the Busy flag is clear, or false after 7.5 seconds.
        /// </summary>
        internal Boolean DownloadEnd()
        {
            Trace.Trace.Write("Cox70Tx.DownloadEnd() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            Boolean returnValue = false;
            lock (Synchronizer)
            {
                ParallelCommunication parallelCommunication = Communication as ParallelCommunication;
                if (parallelCommunication == null)
                {
                    throw new DeviceException(DeviceErrorCode.DeviceError, "Wrong communication type");
                }

                DateTime startTime = DateTime.Now;
                do
                {
                    EParallelPortStatus parallelPortStatus = parallelCommunication.GetPortStatus();
                    if ((parallelPortStatus & EParallelPortStatus.Busy) == 0)
                    {//this flag is a down up down sequence 
                        returnValue = true;
                        break;
                    }
                    Thread.Sleep(250);
                }
                while (!TimeHelper.IsTimeExpired(startTime, 7500));
            }
            Trace.Trace.Write("Cox70Tx.DownloadEnd() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");

            return returnValue;
        }
        #endregion boot methods        
        #endregion public methods
        #region private constants

        /// <summary>
        /// Holds the protocol limits and defaults; PrintableArea is 640 pixels wide and 1024 lines
        /// high.
        /// </summary>
        private class Constants
        {
            #region constructors

            private Constants()
            {
            }

            #endregion constructors
            #region constants

            /// <summary>
            /// Same bit values as EraseCmdOptions.
            /// </summary>
            public const Int32 KC_OPTION_EJECT        = 0x0001;
            public const Int32 KC_OPTION_ERASE_RANGE  = 0x0002;
            public const Int32 KC_OPTION_FEEDNEXT     = 0x0004;
            public const Int32 KC_OPTION_PRINT        = 0x0008;

            /// <summary>
            /// Command uses this value as its write timeout and retry window; GetPrinterError polls
            /// for 2000 ms, and the version and barrier queries poll for 3000 ms.
            /// </summary>
            public const Int32 DEFAULT_WRITE_TIMEOUT = 1000;
            public const Int32 DEFAULT_READ_ERROR_TIMEOUT = 2000;
            public const Int32 DEFAULT_READ_TIMEOUT = 1500;
            public const Int32 DEFAULT_EJECT_TIMEOUT = 5000;
            public const Int32 DEFAULT_COMMAND_TIMEOUT = 3000;
            
            /// <summary>
            /// Size of the receive buffer in ReadCommunication.
            /// </summary>
            public const Int32 READ_BUFFER_SIZE = 256;
            
            public static readonly Size PrintableArea = new Size(640, 1024);

			public const Single HorizontalPrinterResolution = 300.0f;
			public const Single VerticalPrinterResolution = 300.0f;
			public const Int32 BitsPerPixel = 1;

			#endregion constants
        }

        #endregion private constants

        #region private structs
        /// <summary>
        /// Line interval for the erase range. PrintBWBuffer treats equal From and To as the whole
        /// area, and otherwise marks To − 1 as the last line.
        /// </summary>
        private struct Range
        {
            public Int32 From;
            public Int32 To;

            /// <summary>
            /// Initializes a new instance of the <see cref="Range"/> struct.
            /// </summary>
            /// <param name="from">From.</param>
            /// <param name="to">To.</param>
            public Range(Int32 from, Int32 to)
            {
                From = from;
                To = to;
            }
        }
        #endregion private structs
    }

    #endregion Class Cox70Tx
}
