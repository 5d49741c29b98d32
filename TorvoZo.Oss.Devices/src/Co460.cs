// The Co460 coder kernel: see Co460.Types.cs.
using System;
using System.Collections.Generic;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The Co460 coder (CoderBasic, CoderUnlimited, SD905), spoken to over USB. Its BLL4 reader
    /// module (sub-device 11) is spoken to through the coder (IBll4MessageCommunication).
    /// </summary>
    public partial class Co460 : BaseDevice, IBll4MessageCommunication
    {
        /// <summary>
        /// This constructor leaves Bll4Device and KeycardStackerDevice null. A derived class must
        /// set them before ReadTorvozoCardData or ReadFreespaceCardData is called; otherwise those
        /// calls throw NullReferenceException.
        /// </summary>
        protected Co460()
        {
        }

        public Co460(Communication comm)
            : base(comm)
        {
            // The BLL4 sub-device gets this coder and the base device's Synchronizer, the object
            // that ConnectImpl and Disconnect lock on.
            Bll4Device = new Co460Bll4SubDevice(this, Synchronizer);
        }

        public Co460(DeviceConfig config)
            : base(config)
        {
            // This is the same set-up as the Communication constructor, except that the
            // DeviceConfig goes to BaseDevice.
            Bll4Device = new Co460Bll4SubDevice(this, Synchronizer);
        }

        /// <summary>A BLL4 message to the reader module, through the coder.</summary>
        public byte[] SendMessage(byte[] message, int length, int timeout)
        {
            // Every call throws, and message, length and timeout are ignored.
            throw CommandNotAvailable("SendMessage");
        }

        /// <summary>
        /// Raised by the commands that would go to the coder: their bytes are not known here.
        /// </summary>
        private static DeviceException CommandNotAvailable(string command)
        {
            // The exception is returned rather than thrown, so each caller writes throw
            // CommandNotAvailable(...). Members with a return type can then end there without a
            // return value. The message names the command.
            return new DeviceException(DeviceErrorCode.Unsupported, "Co460 command not available: " + command);
        }

        public override string TraceGroup
        {
            get { return "Co460"; }
        }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            // The device is described as Co460 with the part "Main", the same part name used for
            // the serial number entry below.
            return new DeviceTypeInformation("Co460", "Main", "Co460");
        }

        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            List<SerialNumberInfo> serialNumberInfoCollection = new List<SerialNumberInfo>();
            // A null or empty serial number gives an empty list, never null.
            if (!string.IsNullOrEmpty(SerialNumber))
            {
                serialNumberInfoCollection.Add(new SerialNumberInfo("Co460", "Main", SerialNumber));
            }
            return serialNumberInfoCollection;
        }

        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            // This always returns an empty list, so no versions are reported.
            return new List<VersionInfo>();
        }

        public override ulong CreateUniqueID()
        {
            ulong id;
            // A serial number such as "00123" gives 123. One that is null, empty, not a number or
            // too large for a ulong gives 0.
            return ulong.TryParse(SerialNumber, out id) ? id : 0;
        }

        public override bool IsAlive()
        {
            // The coder is always reported as not alive, whatever the state of the line.
            return false;
        }

        public override void Connect()
        {
            // Connect adds nothing to ConnectImpl.
            ConnectImpl();
        }

        /// <summary>
        /// Opens the coder's line (a coder that isn't plugged in is not found there); the coder's
        /// own connect commands are not known here.
        /// </summary>
        public override void ConnectImpl()
        {
            lock (Synchronizer)
            {
                try
                {
                    // Opening the line is the only check made. If it fails, the error is wrapped
                    // in a DeviceException with DeviceErrorCode.DeviceConnectError and the
                    // original exception as the inner one.
                    Communication.Connect();
                }
                catch (Exception ex)
                {
                    throw new DeviceException(DeviceErrorCode.DeviceConnectError, ex);
                }
                // On success the line is closed again before DeviceErrorCode.Unsupported is
                // thrown. ConnectImpl therefore never leaves the line open and never returns
                // normally, and the lock on Synchronizer is held throughout.
                Communication.Disconnect();
                throw CommandNotAvailable("Connect");
            }
        }

        public override void Disconnect()
        {
            lock (Synchronizer)
            {
                // Every exception is swallowed, so Disconnect never throws. If
                // Communication.Disconnect throws, the two state changes below are skipped and
                // both states stay as they were.
                try
                {
                    // A device without a Communication still has its states reset.
                    if (Communication != null)
                    {
                        Communication.Disconnect();
                    }
                    // The device state goes to Unknown before the connection state goes to
                    // Disconnected.
                    SetDeviceState(DeviceState.Unknown);
                    SetConnectionState(ConnectionState.Disconnected);
                }
                catch { }
            }
        }

        /// <summary>What lies at each ticket position of the coder.</summary>
        public class CardPositions
        {
            public CardType Slot { get; set; }
            public CardType ReadPos { get; set; }
            public CardType Leporello1 { get; set; }
            public CardType Leporello2 { get; set; }
            public CardType ParkPosition1 { get; set; }
            public CardType ParkPosition2 { get; set; }
            public CardType Tray1 { get; set; }

            /// <summary>
            /// Unknown counts as no ticket, like NoCard, so only a known card type reports a
            /// ticket.
            /// </summary>
            private static bool IsTicket(CardType cardType)
            {
                return cardType != CardType.NoCard && cardType != CardType.Unknown;
            }

            /// <summary>
            /// These static helpers take the instance as an argument; a null argument throws
            /// NullReferenceException.
            /// </summary>
            public static bool IsTicketInReadPosition(CardPositions cardPositions)
            {
                return IsTicket(cardPositions.ReadPos);
            }

            public static bool IsTicketInSlotPosition(CardPositions cardPositions)
            {
                return IsTicket(cardPositions.Slot);
            }
        }

        /// <summary>The hardware components a coder is equipped with.</summary>
        public class Utilisation
        {
            public UtilisationBits Bits { get; set; }
            public int PrinterResolutionX { get; set; }
            public int PrinterResolutionY { get; set; }

            public override string ToString()
            {
                return "Utilisation: " + Bits;
            }
        }

        /// <summary>Settings of the magnetic head.</summary>
        public class MagneticDataSettings
        {
            public int Samples { get; set; }
            public int ADTrigger { get; set; }
            public byte TimeFilter { get; set; }
            public byte Noise { get; set; }
            public byte SignalFilter { get; set; }
            public byte Speed { get; set; }
            public byte Acceleration { get; set; }
            public int Tracks { get; set; }
            public byte Track05 { get; set; }
            public byte Track16 { get; set; }
            public byte Track27 { get; set; }
            public byte Track38 { get; set; }
            public byte Track49 { get; set; }
        }

        /// <summary>A chunk of magnetic samples.</summary>
        public class MagneticDataSample
        {
            public MagneticDataSample(int offset, byte[] sampleBytes)
            {
                // The caller's array is stored as it is, not copied.
                Offset = offset;
                SampleBytes = sampleBytes;
            }

            public int Offset { get; private set; }
            public byte[] SampleBytes { get; private set; }
        }

        /// <summary>Temperatures and limits of the heating and fresh-air control.</summary>
        public class HeatingStatus
        {
            /// <summary>
            /// Values are kept in the order given, without names. new HeatingStatus() gives an
            /// empty array, and ToString then yields "HeatingStatus: ".
            /// </summary>
            private readonly int[] _values;

            public HeatingStatus(params int[] values)
            {
                _values = values;
            }

            public override string ToString()
            {
                return "HeatingStatus: " + string.Join(", ", _values);
            }
        }

        /// <summary>A component of the coder (e.g. the keycard stacker) and its version.</summary>
        public class ComponentInfo
        {
            public ComponentId Id { get; set; }
            public string Version { get; set; }

            public override string ToString()
            {
                return Id + " " + Version;
            }
        }

        /// <summary>The configuration the coder holds.</summary>
        public class Configuration
        {
            public Co460ConfigType Co460ConfigType { get; set; }
            public byte TransportOptions { get; set; }
            public BarcodeFilter BarcodeFilter { get; set; }
            public int BarcodeFixlen1 { get; set; }
            public int BarcodeFixlen2 { get; set; }
            public int BarcodeFixlen3 { get; set; }
            public int EjectionDirection { get; set; }
            public int BlockingFlags { get; set; }

            public override string ToString()
            {
                // Only some fields are shown; the three fixed barcode lengths and BlockingFlags
                // are left out.
                return "Co460ConfigType=" + Co460ConfigType + ", TransportOptions=" + TransportOptions + ", BarcodeFilter=" + BarcodeFilter +
                    ", EjectionDirection=" + EjectionDirection;
            }
        }

        /// <summary>A message the coder sends on its own (card inserted, removed, read, ...).</summary>
        public class AsyncMessageEventArgs : EventArgs { }

        /// <summary>A warning the coder sends on its own.</summary>
        public class WarningMessageEventArgs : EventArgs { }

        /// <summary>The coder reports an error.</summary>
        public class ErrorMessageEventArgs : AsyncMessageEventArgs
        {
            public ErrorMessageEventArgs(Exception exception)
            {
                Exception = exception;
            }

            public Exception Exception { get; private set; }
        }

        /// <summary>A card was inserted at a position.</summary>
        public class CardInsertedEventArgs : AsyncMessageEventArgs
        {
            public CardInsertedEventArgs(TransportPosition position)
            {
                Position = position;
            }

            public TransportPosition Position { get; private set; }
        }

        /// <summary>A card was removed from a position.</summary>
        public class CardRemovedEventArgs : AsyncMessageEventArgs
        {
            public CardRemovedEventArgs(TransportPosition position)
            {
                Position = position;
            }

            public TransportPosition Position { get; private set; }
        }

        /// <summary>A card was read.</summary>
        public class CardReadEventArgs : AsyncMessageEventArgs { }

        /// <summary>A card was coded.</summary>
        public class CardCodedEventArgs : AsyncMessageEventArgs { }

        /// <summary>An input of the coder changed.</summary>
        public class InputChangedEventArgs : AsyncMessageEventArgs { }

        /// <summary>The thermo print head warns (temperature).</summary>
        public class TPHWarningEventArgs : WarningMessageEventArgs { }
        public delegate void AsyncMessageHandler(object sender, AsyncMessageEventArgs args);

        public event EventHandler<AsyncMessageEventArgs> AsyncMessage;
        public event EventHandler<WarningMessageEventArgs> WarningMessageReceived;

        /// <summary>
        /// This is the cache behind Utilization; null means not read yet.
        /// </summary>
        private Utilisation _utilisation;

        /// <summary>The BLL4 reader of the coder.</summary>
        public Co460Bll4SubDevice Bll4Device { get; protected set; }

        /// <summary>The keycard stacker of the coder, if it has one.</summary>
        public Co460KeycardStackerSubDevice KeycardStackerDevice { get; protected set; }

        /// <summary>The equipment of the coder, read once and cached.</summary>
        public Utilisation Utilization
        {
            get
            {
                // The value is read on first use only. If GetUtilisation throws, nothing is stored
                // and the next read asks again; once stored, the value is kept until
                // ClearUtilizationCache is called.
                if (_utilisation == null)
                {
                    _utilisation = GetUtilisation();
                }
                return _utilisation;
            }
        }

        public void ClearUtilizationCache()
        {
            // The cache is dropped, so the next Utilization read queries the coder again.
            _utilisation = null;
        }

        /// <summary>
        /// Runs a BLL4 action; a failing action is tried up to three times.
        /// </summary>
        public static void ExecuteBll4ActionWithRetry(Co460 device, Bll4.ReadUnit readUnit, Action action)
        {
            // Only DeviceException is retried, at once and without delay; any other exception
            // leaves on the first try. An action that fails twice and then succeeds returns after
            // the third call. A third failure is rethrown with throw;, which keeps its stack
            // trace.
            const int maxTries = 3;
            for (int tries = 1; ; tries++)
            {
                try
                {
                    action();
                    return;
                }
                catch (DeviceException)
                {
                    if (tries >= maxTries)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the ticket from <paramref name="sourcePosition"/> to the internal read/write
        /// position, runs the BLL4 action there and returns where the ticket now is.
        /// </summary>
        public static TransportPosition ExecuteBll4ActionWithTransport(Co460 device, TransportPosition sourcePosition, Action action)
        {
            // A ticket already at Internal is not moved; otherwise Transport runs first and must
            // succeed before the action runs. An exception from either one leaves the method
            // without a position, and on success the result is always Internal.
            if (sourcePosition != TransportPosition.Internal)
            {
                device.Transport(sourcePosition, TransportPosition.Internal, TransportOptions.None);
            }
            action();
            return TransportPosition.Internal;
        }

        /// <summary>The read unit the card data was read with (the first that names one).</summary>
        public static Bll4.ReadUnit ExtractBll4ReadUnitFromCardData(PhysicalCardDataCollection cardDatas)
        {
            // The collection is scanned in order, and the first OnlineId, Directory, Layer or
            // FreeSpaceDirectory decides. Other types, such as TransactionCounter or
            // FreeSpaceLayer, are skipped, so [TransactionCounter, Layer at ExternalAntenna] gives
            // ExternalAntenna.
            foreach (PhysicalCardData cardData in cardDatas)
            {
                Bll4.OnlineId onlineId = cardData as Bll4.OnlineId;
                if (onlineId != null)
                {
                    return onlineId.ReadUnit;
                }
                Bll4.Directory directory = cardData as Bll4.Directory;
                if (directory != null)
                {
                    return directory.ReadUnit;
                }
                Bll4.Layer layer = cardData as Bll4.Layer;
                if (layer != null)
                {
                    return layer.ReadUnit;
                }
                Bll4.FreeSpaceDirectory freeSpaceDirectory = cardData as Bll4.FreeSpaceDirectory;
                if (freeSpaceDirectory != null)
                {
                    return freeSpaceDirectory.ReadUnit;
                }
            }
            // An empty collection, or one holding none of those types, falls back to
            // InternalAntenna.
            return Bll4.ReadUnit.InternalAntenna;
        }

        /// <summary>The read unit of the data carrier's read position.</summary>
        public static Bll4.ReadUnit ExtractBll4ReadUnitFromDataCarrier(TorvoZo.Oss.DataCarriers.DataCarrier dataCarrier)
        {
            // Every read position other than ExternalAntenna maps to InternalAntenna.
            return dataCarrier.ReadPosition == TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.ExternalAntenna
                ? Bll4.ReadUnit.ExternalAntenna
                : Bll4.ReadUnit.InternalAntenna;
        }

        /// <summary>
        /// The bitmap as one bit a pixel, rows padded to whole bytes, most significant bit first;
        /// a pixel is set (printed) when its blue byte is 0.
        /// </summary>
        public static byte[] GetLayoutBits(System.Drawing.Bitmap bitmap, out int bytesPerLine)
        {
            // Each row is rounded up to whole bytes. A width of 10 gives (10 + 7) / 8 = 2 bytes a
            // line, and the last six bits of each row's second byte stay clear.
            bytesPerLine = (bitmap.Width + 7) / 8;
            byte[] layout = new byte[bytesPerLine * bitmap.Height];
            for (int y = 0; y < bitmap.Height; ++y)
            {
                for (int x = 0; x < bitmap.Width; ++x)
                {
                    // Only the blue channel is tested: black and pure red pixels print, while
                    // white and pure blue pixels do not.
                    if (bitmap.GetPixel(x, y).B == 0)
                    {
                        // Pixel x goes to byte x / 8 of its row, with the mask 0x80 shifted right
                        // by x % 8. For x = 9 that is byte 1 with mask 0x40.
                        layout[y * bytesPerLine + x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }
            }
            return layout;
        }

        public string CreateMainFirmwareFilePattern()
        {
            // This search pattern asks for .bin files, while IsMainFirmwareFileNameCorrect checks
            // only the SD640 prefix.
            return "SD640*.bin";
        }

        public bool IsMainFirmwareFileNameCorrect(string fileName)
        {
            // Only the file name counts: the directory is stripped and case is ignored.
            // "sd640_a.hex" passes, and any name not starting with SD640 fails.
            return System.IO.Path.GetFileName(fileName).StartsWith("SD640", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// From here to SetScannerLedLightIntensity, every command only throws DeviceException with
        /// DeviceErrorCode.Unsupported naming itself; nothing is sent and no state changes.
        /// Utilization, and ExecuteBll4ActionWithTransport from any position other than Internal,
        /// rest on these and fail the same way.
        /// </summary>
        public Utilisation GetUtilisation() { throw CommandNotAvailable("GetUtilisation"); }
        public CardPositions GetCardPositions() { throw CommandNotAvailable("GetCardPositions"); }
        public System.Collections.ObjectModel.Collection<ComponentInfo> GetComponentInfo() { throw CommandNotAvailable("GetComponentInfo"); }
        public Configuration GetConfiguration() { throw CommandNotAvailable("GetConfiguration"); }
        public void SetConfiguration(Configuration configuration) { throw CommandNotAvailable("SetConfiguration"); }
        public InputStatus GetInputStatus() { throw CommandNotAvailable("GetInputStatus"); }
        public void SetInputMode(byte[] inputModes) { throw CommandNotAvailable("SetInputMode"); }
        public void SetOutput(OutputPort port, OutputMode mode, int duration, bool wait) { throw CommandNotAvailable("SetOutput"); }
        public string GetXmlData() { throw CommandNotAvailable("GetXmlData"); }
        public string GetSubDeviceVersionString(int subDevice) { throw CommandNotAvailable("GetSubDeviceVersionString"); }
        public uint SelfCheck() { throw CommandNotAvailable("SelfCheck"); }
        public void SetDateTime(DateTime dateTime) { throw CommandNotAvailable("SetDateTime"); }
        public void RefreshVersionInformation() { throw CommandNotAvailable("RefreshVersionInformation"); }
        public void InitPrinter() { throw CommandNotAvailable("InitPrinter"); }
        public void InitBll4() { throw CommandNotAvailable("InitBll4"); }
        public void InitKeycardStacker() { throw CommandNotAvailable("InitKeycardStacker"); }
        public void Reconfigure() { throw CommandNotAvailable("Reconfigure"); }
        public void EnableExtendedCommands(string activationKey) { throw CommandNotAvailable("EnableExtendedCommands"); }
        public void Transport(TransportPosition source, TransportPosition target, TransportOptions options) { throw CommandNotAvailable("Transport"); }
        public void CleanOut(TransportPosition target, CleanOutOptions options, bool wait) { throw CommandNotAvailable("CleanOut"); }
        public void OpenShutter() { throw CommandNotAvailable("OpenShutter"); }
        public void CloseShutter() { throw CommandNotAvailable("CloseShutter"); }
        public void StartCleaningCycle() { throw CommandNotAvailable("StartCleaningCycle"); }
        public void StartCalibrationCycle() { throw CommandNotAvailable("StartCalibrationCycle"); }
        public void MoveTicket(float velocity, float distance) { throw CommandNotAvailable("MoveTicket"); }
        public void MoveTicketExt(float velocity, float distance) { throw CommandNotAvailable("MoveTicketExt"); }
        public void MoveTicketForward(TicketMovementStep movementStep) { throw CommandNotAvailable("MoveTicketForward"); }
        public void MoveTicketBackward(TicketMovementStep movementStep) { throw CommandNotAvailable("MoveTicketBackward"); }
        public void StartTicketDataDownload(TransportPosition start, TransportPosition stop, SensorFlags sensorFlags, PrintOptions printOptions) { throw CommandNotAvailable("StartTicketDataDownload"); }
        public void WriteCard(SensorFlags sensorFlags, CodingOptions codingOptions, CodingErrorOption errorOption, byte printIntensity, byte printPressure) { throw CommandNotAvailable("WriteCard"); }
        public void WriteCard(SensorFlags sensorFlags, CodingOptions codingOptions, CodingErrorOption errorOption, byte printIntensity, byte printPressure, byte eraseIntensity) { throw CommandNotAvailable("WriteCard"); }
        public PhysicalCardDataCollection ReadCardData(TransportPosition source, SensorFlags sensorFlags, Bll4.ReadFlags readFlags) { throw CommandNotAvailable("ReadCardData"); }
        public void SetBitmapData(int x, int y, int width, int height, byte color, BitmapAttributes attributes, byte[] data, bool differential = false) { throw CommandNotAvailable("SetBitmapData"); }
        public void DrawLine(System.Drawing.Point from, System.Drawing.Point to) { throw CommandNotAvailable("DrawLine"); }
        public void DrawTestPattern(byte testCardNumber) { throw CommandNotAvailable("DrawTestPattern"); }
        public void RestrictGraphicsArea(int topMargin, int bottomMargin) { throw CommandNotAvailable("RestrictGraphicsArea"); }
        public void SetBarcodeData(Co460BarcodeBlock barcodeData) { throw CommandNotAvailable("SetBarcodeData"); }
        public void SetMagneticData(Co460MagneticTrack magneticTrack) { throw CommandNotAvailable("SetMagneticData"); }
        public void SetMagneticStripeData(List<Co460MagneticTrack> magneticTracks) { throw CommandNotAvailable("SetMagneticStripeData"); }
        public void EraseAllMagnetTracks() { throw CommandNotAvailable("EraseAllMagnetTracks"); }
        public MagneticDataSettings GetMagneticDataSettings() { throw CommandNotAvailable("GetMagneticDataSettings"); }
        public MagneticDataSettings GetMagneticDataSettingsExt() { throw CommandNotAvailable("GetMagneticDataSettingsExt"); }
        public MagneticDataSample GetMagneticDataSample(int offset, int size) { throw CommandNotAvailable("GetMagneticDataSample"); }
        public MagneticDataSample GetMagneticDataSampleExt(int offset, int size) { throw CommandNotAvailable("GetMagneticDataSampleExt"); }
        public void SwitchHeating(HeatingOption option, bool on) { throw CommandNotAvailable("SwitchHeating"); }
        public void SetHeatingLevel(int heatingOnTemp, int heatingOffTemp) { throw CommandNotAvailable("SetHeatingLevel"); }
        public void SetFreshAirLevel(int freshAirOffTemp, int freshAirOnTemp) { throw CommandNotAvailable("SetFreshAirLevel"); }
        public HeatingStatus GetHeatingStatus() { throw CommandNotAvailable("GetHeatingStatus"); }
        public void SwitchInfraredLed(bool on) { throw CommandNotAvailable("SwitchInfraredLed"); }
        public void SwitchBarcodeScannerIRLed(bool on) { throw CommandNotAvailable("SwitchBarcodeScannerIRLed"); }
        public void SetLedIntensity(UtilisationBits barcodeReader, int visibleIntensity, int infraredIntensity) { throw CommandNotAvailable("SetLedIntensity"); }
        public void SetScannerLedLightIntensity(ScannerLedPosition ledPosition, int visibleIntensity, int infraredIntensity) { throw CommandNotAvailable("SetScannerLedLightIntensity"); }
        /// <summary>The TorvoZo layers of the card the data was read from (through the BLL4 reader).</summary>
        public PhysicalCardDataCollection ReadTorvozoCardData(PhysicalCardDataCollection cardDatas)
        {
            // The collection is passed straight to Bll4Device, the sub-device built in the public
            // constructors.
            return Bll4Device.ReadTorvoZo(cardDatas);
        }

        /// <summary>The free-space layers of the card the data was read from (through the BLL4 reader).</summary>
        public PhysicalCardDataCollection ReadFreespaceCardData(PhysicalCardDataCollection cardDatas)
        {
            // This follows the same path as ReadTorvozoCardData, for free-space layers.
            return Bll4Device.ReadFreeSpace(cardDatas);
        }

        /// <summary>
        /// Firmware updates throw like the commands above; the file name is not looked at.
        /// </summary>
        public void UpdateFirmwareMain(string fileName) { throw CommandNotAvailable("UpdateFirmwareMain"); }
        public void UpdateFirmwareBll4(string fileName) { throw CommandNotAvailable("UpdateFirmwareBll4"); }

        public enum DeviceCommand { None = 0 }
    }
}
