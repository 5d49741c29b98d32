/*
 * Simulates a ticket coder device without hardware: ticket movement, printing, erasing and
 * data-carrier reading and writing act only on in-memory state, and each change raises
 * ModelChanged so an observer can follow it. The simulated state lives in a few fields: the ticket
 * position, the current tray, the stored imprint bitmap, and the data carriers most recently
 * written and read, all guarded by a single synchronizer. Each public operation takes that lock
 * and delegates to a protected virtual Impl method that subclasses may override. Reads return the
 * last written carrier, a fixed identification or a random one built from digit templates. Writing
 * a carrier renders its barcode layers into the imprint. A ticket production job is a context
 * object that must be created, used and cleared in that order before the next job can start.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using TorvoZo.Oss.Common.Trace;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using System.Drawing.Drawing2D;
using TorvoZo.Oss.Common.Ticketing;
using System.Drawing.Imaging;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Simulator- implementation of the Co460 ticket coder.
    /// </summary>
    public class CoderSimulatorDevice : ClientDevice,
                                        ICo460Device,
                                        ITicketPrinter,
                                        ITicketEraser,
                                        ITicketPositioner,
                                        ITicketProducer,
                                        ITicketPrinterDevice,
                                        ITicketProducer2,
                                        ITicketPrinter2,
                                        ITicketTransporter,
                                        ITicketDetector,
                                        IDataCarrierReader,
                                        IDataCarrierWriter,
                                        ITrayUnit,
                                        IDrawer,
                                        ICleanable,
                                        IUpdatable
    {
        #region Private members

        /// <summary>
        /// Source for every random digit and the random second digit of 20-character templates;
        /// both constructors seed it with the millisecond part of the current time, so the seed is
        /// in 0–999.
        /// </summary>
        private Random _random;
        private ChipIdCollection _enabledChipIds;
        /// <summary>
        /// Simulated ticket location, starting at the enum's default value; FeedImpl, EjectImpl and
        /// TransportImpl move it, and Eject, IsTicketInPosition and RetrieveCardPositions read it.
        /// </summary>
        private TicketPosition _currentTicketPosition;
        private TicketPosition _defaultEjectPosition;
        /// <summary>
        /// Imprint bitmap owned by this device; only the Bitmap2 setter assigns it, and that setter
        /// disposes the previous bitmap, except in ShutdownImpl, which disposes it directly.
        /// </summary>
        private Bitmap _imprint;
        /// <summary>
        /// Guards most of the simulated state; C# lock is re-entrant on the same thread, so the
        /// public methods and the Impl methods they call may both lock it without deadlock.
        /// </summary>
        private Synchronizer _synchronizer;
        private bool _useRandomizer;
        /// <summary>
        /// Digit template for random serial numbers, in which each '#' becomes a digit 1–8; the
        /// setter rejects null or empty values.
        /// </summary>
        private string _randomSerialNrTemplate;
        /// <summary>
        /// Digit template for random chip ids; the default "1" has no '#', so a randomized chip id
        /// stays 1 until the template is changed.
        /// </summary>
        private string _randomChipId;
        private string _fixSerialNumber;
        private uint _fixChipId;
        /// <summary>
        /// When true and a carrier has been written, ReadDataCarrierImpl returns a copy of that
        /// carrier before it considers any other source.
        /// </summary>
        private bool _readRecentlyWrittenDataCarrier;
        private DataCarrier _recentlyWrittenDataCarrier;
        private DataCarrier _recentlyReadDataCarrier;
        /// <summary>
        /// Stored and reported through EraseMode only; EraseTicketImpl does not read it.
        /// </summary>
        private TicketEraseMode eraseMode;
        /// <summary>
        /// Fixed at 3 by both constructors; IsValidTray and the tray checks in EjectImpl and
        /// FeedImpl depend on it.
        /// </summary>
        private int trayCount;
        private TicketPosition _currentTray;
        /// <summary>
        /// One array shared by AvailablePositions and SupportedTicketPositions.
        /// </summary>
        private TicketPosition[] _availablePositions;
        /// <summary>
        /// Non-null while a production job is active; it has its own synchronizer, so production
        /// bookkeeping does not contend with device operations on _synchronizer.
        /// </summary>
        private CoderSimulatorProductionContext _productionContext;
        private Synchronizer _productionContextSynchronizer;

        #endregion

        #region Constructors / Destructor

        /// <summary>
        /// Sets the simulator defaults: randomized identification, 8-digit serial template, fixed
        /// serial "12345678" and chip id 1, a 3-tray layout, front-tray eject and three enabled
        /// chip ids. No configuration is assigned here.
        /// </summary>
        public CoderSimulatorDevice()
        {
            // initialize priv. members:
            DateTime now = DateTime.Now;
            // Instances created within the same millisecond receive the same seed and so produce
            // the same random sequence.
            _random = new Random(now.Millisecond);
            _enabledChipIds = new ChipIdCollection();
            _defaultEjectPosition = TicketPosition.FrontTray;

            _synchronizer = new Synchronizer();

            // initialize randomizer for barcode / magnetic reading
            _useRandomizer = true;
            _randomSerialNrTemplate = "########";
            _randomChipId = "1";

            // initialize fix values for barcode / magnetic reading
            _fixSerialNumber = "12345678";
            _fixChipId = 1;

            eraseMode = TicketEraseMode.Standard;

            // we always simulate a device with 3 trays
            trayCount = 3;
            _currentTray = TicketPosition.Tray1;

            // now check the available ticket positions
            _availablePositions = new TicketPosition[] { TicketPosition.Front,
                                                         TicketPosition.FrontTray,
                                                         TicketPosition.Internal,
                                                         TicketPosition.Tray1,
                                                         TicketPosition.Tray2,
                                                         TicketPosition.Tray3,
                                                         TicketPosition.Leporello1,
                                                         TicketPosition.Leporello2,
                                                         TicketPosition.Retract };

            // init synchronizer for production
            _productionContextSynchronizer = new Synchronizer();

            _enabledChipIds = new ChipIdCollection();
            _enabledChipIds.Add(ChipId.MagneticTwo);
            _enabledChipIds.Add(ChipId.MagneticSRC);
            _enabledChipIds.Add(ChipId.Contactless1);
        }

        /// <summary>
        /// Applies the same defaults as the parameterless constructor, then overrides them from the
        /// configuration; a null configuration throws after the defaults are set.
        /// </summary>
        public CoderSimulatorDevice(CoderSimulatorConfig config)
        {
            // initialize priv. members:
            DateTime now = DateTime.Now;
            _random = new Random(now.Millisecond);
            _enabledChipIds = new ChipIdCollection();
            _defaultEjectPosition = TicketPosition.FrontTray;

            _synchronizer = new Synchronizer();

            // initialize randomizer for barcode / magnetic reading
            _useRandomizer = true;
            _randomSerialNrTemplate = "########";
            _randomChipId = "1";

            // initialize fix values for barcode / magnetic reading
            _fixSerialNumber = "12345678";
            _fixChipId = 1;

            eraseMode = TicketEraseMode.Standard;

            // we always simulate a device with 3 trays
            trayCount = 3;
            _currentTray = TicketPosition.Tray1;

            // now check the available ticket positions
            _availablePositions = new TicketPosition[] { TicketPosition.Front,
                                                         TicketPosition.FrontTray,
                                                         TicketPosition.Internal,
                                                         TicketPosition.Tray1,
                                                         TicketPosition.Tray2,
                                                         TicketPosition.Tray3,
                                                         TicketPosition.Leporello1,
                                                         TicketPosition.Leporello2,
                                                         TicketPosition.Retract };

            // init synchronizer for production
            _productionContextSynchronizer = new Synchronizer();

            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            // InitializeImpl later requires Configuration to be a CoderSimulatorConfig, and this
            // constructor guarantees that.
            Configuration = config;
            this.Name = config.Name;

            ReadRecentlyWrittenDataCarrier = config.ReadRecentlyWrittenDataCarrier;
            UseRandomizer = config.RandomIdentification;

            // The template setters throw on null or empty input, so empty values from the
            // configuration are skipped and the defaults are kept.
            if (!string.IsNullOrEmpty(config.RandomChipIdTemplate))
            {
                RandomChipIdTemplate = config.RandomChipIdTemplate;
            }
            
            if (!string.IsNullOrEmpty(config.RandomSerialNumberTemplate))
            {
                RandomSerialNumberTemplate = config.RandomSerialNumberTemplate;
            }

            _enabledChipIds = new ChipIdCollection();
            _enabledChipIds.Add(ChipId.MagneticTwo);
            _enabledChipIds.Add(ChipId.MagneticSRC);
            _enabledChipIds.Add(ChipId.Contactless1);
        }

        #endregion

        #region Overrides of ClientDevice

        /// <summary>
        /// The base class uses this when no configuration is supplied, which lets InitializeImpl's
        /// type check pass.
        /// </summary>
        protected override DeviceConfig CreateDefaultConfig()
        {
            return new CoderSimulatorConfig();
        }

        /// <summary>
        /// Neither the configuration nor anything besides the primary communication is passed to
        /// the service object.
        /// </summary>
        public override DeviceSO CreateServiceObject(Communications.Communication primaryComm, DeviceConfig config)
        {
            return new CoderSimulatorDeviceSO(primaryComm);
        }

        /// <summary>
        /// InitializeImpl runs before the base call, so a configuration of the wrong type throws
        /// before any base initialization or callback begins.
        /// </summary>
        public override IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback)
        {
            IAsyncResult outResult;

            lock (_synchronizer)
            {
                // first, start device
                InitializeImpl(deviceInitOptions);

                // raise event
                outResult = base.BeginInitialize(deviceInitOptions, finishedCallback);
            }

            return outResult;
        }

        public override void Initialize(DeviceInitializeOptions deviceInitOptions)
        {
            lock (_synchronizer)
            {
                // first, start device
                InitializeImpl(deviceInitOptions);

                // raise event
                base.Initialize(deviceInitOptions);
            }
        }

        /// <summary>
        /// Initialization checks only the configuration type; the simulator has no hardware to
        /// start.
        /// </summary>
        protected virtual void InitializeImpl(DeviceInitializeOptions deviceInitOptions)
        {
            CoderSimulatorConfig simulatorConfig = Configuration as CoderSimulatorConfig;
            if (simulatorConfig == null)
            {
                throw new InvalidOperationException(
                        "Specified configuration must be of type CoderSimulatorConfig");
            }
        }

        /// <summary>
        /// The base class stops the device first; the imprint bitmap is disposed afterwards, under
        /// the same lock.
        /// </summary>
        public override void Shutdown()
        {
            lock (_synchronizer)
            {
                // first, stop device
                base.Shutdown();

                // then, release resources
                ShutdownImpl();
            }
        }

        protected virtual void ShutdownImpl()
        {
            // Clearing the field after disposal means Filled reports false and a repeated shutdown
            // does nothing more.
            if (_imprint != null)
            {
                _imprint.Dispose();
                _imprint = null;
            }
        }

        protected override void OnDeviceClaimed()
        {
            lock (_synchronizer)
            {
                // first, claim 
                base.OnDeviceClaimed();

                // The derived hook runs after the base class has finished claiming, while the lock
                // is still held.
                OnDeviceClaimedImpl();
            }
        }

        protected virtual void OnDeviceClaimedImpl()
        {
        }

        protected override void OnDeviceReleased()
        {
            lock (_synchronizer)
            {
                // first, release
                base.OnDeviceReleased();

                OnDeviceReleasedImpl();
            }
        }

        protected virtual void OnDeviceReleasedImpl()
        {
        }

        /// <summary>
        /// Recovery is always reported as successful.
        /// </summary>
        public bool TryRecover()
        {
            return true;
        }

        /// <summary>
        /// Shutdown runs only for an explicit dispose of an object not yet disposed; base.Dispose
        /// always runs because it is in the finally block, even if Shutdown throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        // dispose
                        Shutdown();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Randomization

        /// <summary>
        /// When false, reads use FixSerialNumber and FixChipId instead of the templates and random
        /// digits.
        /// </summary>
        public bool UseRandomizer
        {
            get { return _useRandomizer; }
            set { _useRandomizer = value; }
        }

        /// <summary>
        /// value indicates the template used to create the serial number for the randomizer.
        /// for each '#' character, one number is randomized, all other are left unchanged.
        /// default template is '########'
        /// </summary>
        public string RandomSerialNumberTemplate
        {
            get { return _randomSerialNrTemplate; }
            set
            {
                // Null or empty is rejected because CreateRandomNumber throws on an empty template
                // when a read is performed.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }
                _randomSerialNrTemplate = value;
            }
        }

        /// <summary>
        /// value indicates the template used to create the chip id for the randomizer.
        /// for each '#' character, one number is randomized, all other are left unchanged.
        /// default template is '1'
        /// </summary>
        public string RandomChipIdTemplate
        {
            get { return _randomChipId; }
            set
            {
                // Null or empty is rejected for the same reason as the serial template.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }
                _randomChipId = value;
            }
        }

        /// <summary>
        /// the fix serial number to take,
        /// when device is configured in fix mode.
        /// </summary>
        public string FixSerialNumber
        {
            // Used as text for fixed barcode and magnetic-stripe reads, and parsed with
            // ulong.Parse for chip reads, where a non-numeric value makes the read throw
            // FormatException.
            get { return _fixSerialNumber; }
            set { _fixSerialNumber = value; }
        }

        /// <summary>
        /// the fix chip-id to take,
        /// when device is configured in fix mode.
        /// </summary>
        public uint FixChipId
        {
            // Besides supplying the chip id of fixed reads, a value equal to ChipId.MagneticTwo
            // with the randomizer off selects the fixed-barcode branch of ReadDataCarrierImpl.
            get { return _fixChipId; }
            set { _fixChipId = value; }
        }


        /// <summary>
        /// Creates a random number string with 'length' digits (each digit between 1 - 8)
        /// </summary>
        /// <param name="length">number of digits</param>
        /// <returns>random-created number</returns>
        private string CalculateRandomNumberString(int length)
        {
            // Zero throws; a negative length skips the loop and yields an empty string.
            if (length == 0)
            {
                throw new ArgumentException("length");
            }


            StringBuilder outNumber = new StringBuilder();

            for (int i = 0; i < length; i++)
            {
                // The upper bound of Random.Next is exclusive, so each digit is 1 to 8; 0 and 9
                // never occur, and the result keeps its full length when parsed as a number.
                int randomNumber = _random.Next(1, 9);
                outNumber.Append(randomNumber.ToString());
            }

            return outNumber.ToString();
        }

        /// <summary>
        /// Creates a random number with 'length' digits (each digit between 1 - 8)
        /// </summary>
        /// <param name="length">number of digits</param>
        /// <returns>random-created number</returns>
        /// <remarks>
        /// maximum length = 19 due to the value range of unsigned long
        /// </remarks>
        private ulong CalculateRandomNumber(int length)
        {
            // Nineteen digits of at most 8 stay below ulong.MaxValue (about 1.8×10^19), which is
            // why 20 or more is rejected.
            if (length == 0)
            {
                throw new ArgumentException("length");
            }

            if (length > 19)
            {
                throw new ArgumentException("length");
            }

            ulong outNumber = 0;

            // factor with which each random digit will be multiplied

            // in order to get the root term, we have to multiply the digit
            // with the factor at each level
            ulong digitFactor = 1;
            // Digits are added from the least significant place upward: digits 2, 5, 7 for length
            // 3 give 2 + 50 + 700 = 752. Since no digit is 0, the result always has exactly length
            // digits.
            for (int i = 0; i < length; i++)
            {
                int randomDigit = _random.Next(1, 9);

                outNumber += (ulong)randomDigit * digitFactor;

                digitFactor *= 10;
            }

            return outNumber;


        }

        /// <summary>
        /// Splits the template into the leading text, the part from the first
        /// to the last '#' character and the trailing text.
        /// </summary>
        /// <param name="template">Template representing a number.</param>
        /// <returns>the template parts; the template itself if it contains no '#'</returns>
        /// <example>Template "055-####-987"
        /// is split to the array containing
        /// "055-",
        /// "####",
        /// "-987"
        /// </example>
        string[] SplitNumberTemplate(string template)
        {
            // The single-element default is returned when there is no '#', so callers copy such a
            // template unchanged.
            string[] outArgs = new string[] { template };
            if (template.Contains("#"))
            {
                List<string> args = new List<string>();
                // Everything from the first '#' to the last becomes one segment, so "1#-#2" yields
                // "1", "#-#", "2", and the middle segment includes the '-'.
                int firstSharpIndex = template.IndexOf('#');
                int lastSharpindex = template.LastIndexOf('#');
                // Leading and trailing parts are added only when non-empty, so "####" yields a
                // single segment and "12##" yields two.
                if (firstSharpIndex > 0)
                {
                    // take the leading string
                    args.Add(template.Substring(0, firstSharpIndex));
                }
                // take the sharp template
                args.Add(template.Substring(
                            firstSharpIndex, lastSharpindex - firstSharpIndex + 1));
                if (lastSharpindex < template.Length - 1)
                {
                    // take the terminating string
                    args.Add(template.Substring(
                            lastSharpindex + 1, template.Length - (lastSharpindex + 1)));
                }
                outArgs = args.ToArray();
            }
            return outArgs;
        }

        /// <summary>
        /// Creates a random number string as defined by the template
        /// </summary>
        /// <param name="numberTemplate">Template defining a number where '#' characters are randomized</param>
        /// <returns>random number as a string</returns>
        /// <example>
        /// a numberTemplate= '055-####' will create something like 
        /// '055-7134'
        /// </example>
        string CreateRandomNumberString(string numberTemplate)
        {
            if (string.IsNullOrEmpty(numberTemplate))
            {
                throw new ArgumentNullException("numberTemplate");
            }

            // Each segment either starts with '#' (the randomized run) or is plain text;
            // SplitNumberTemplate produces no segment that begins with other text and then
            // contains '#'.
            string[] templateNumberSpecs = SplitNumberTemplate(numberTemplate);

            StringBuilder rndNumberStringBuild = new StringBuilder();
            foreach (string numberTemplateSpec in templateNumberSpecs)
            {
                // The whole segment is replaced by random digits of the same length, so in "#-#"
                // the '-' is replaced too and the result is three digits.
                if (numberTemplateSpec.StartsWith("#"))
                {
                    // replace '#' characters with random chars
                    rndNumberStringBuild.Append(
                       CalculateRandomNumberString(numberTemplateSpec.Length));
                }
                else
                {
                    // do not replace unmodified characters of the template
                    rndNumberStringBuild.Append(numberTemplateSpec);
                }
            }
            return rndNumberStringBuild.ToString();
        }

        /// <summary>
        /// Turns a template into a number through CreateRandomNumberString and ulong.Parse, so a
        /// template with non-digit characters outside the '#' run, such as "055-####", throws
        /// FormatException here.
        /// </summary>
        ulong CreateRandomNumber(string numberTemplate)
        {
            if (string.IsNullOrEmpty(numberTemplate))
            {
                throw new ArgumentNullException("numberTemplate");
            }

            string normalizedNumberTemplate = numberTemplate;
            // cut if it is too long
            if (normalizedNumberTemplate.Length > 20)
            {
                normalizedNumberTemplate = normalizedNumberTemplate.Substring(0, 20);
            }

            // For a 20-character template the first two characters become "1" followed by a random
            // digit 1–6. For example twenty '#' become "14" plus eighteen '#', parsing to at most
            // 16888…8, which is below ulong.MaxValue. A twenty-digit number starting with 2 or
            // more would overflow.
            if (normalizedNumberTemplate.Length == 20)
            {
                // REMARK lons replacement of the first 2 digits
                // is decoded in a timing mode, so we
                // have to replace the template digits in order to
                // recognize this serial-number as timing device sn
                normalizedNumberTemplate = normalizedNumberTemplate.Remove(0, 2);
                normalizedNumberTemplate = normalizedNumberTemplate.Insert(0, "1");
                normalizedNumberTemplate = normalizedNumberTemplate.Insert(1, _random.Next(1, 7).ToString());
            }

            // generate a random number string
            string rndNumberString = CreateRandomNumberString(normalizedNumberTemplate);

            // and convert it to a number
            ulong outNumber = ulong.Parse(rndNumberString);
            return outNumber;
        }

        #endregion Randomization

        public override string PortName
        {
            get
            {
                // No physical port exists, so a constant name is reported.
                return "none";
            }
        }

        public bool ReadRecentlyWrittenDataCarrier
        {
            get { return _readRecentlyWrittenDataCarrier; }
            set { _readRecentlyWrittenDataCarrier = value; }
        }

        /// <summary>
        /// Holds a clone made by WriteDataCarrierImpl; assigning it directly also changes what
        /// later reads return when ReadRecentlyWrittenDataCarrier is true.
        /// </summary>
        public DataCarrier RecentlyWrittenDataCarrier
        {
            get { return _recentlyWrittenDataCarrier; }
            set { _recentlyWrittenDataCarrier = value; }
        }

        /// <summary>
        /// Set by every ReadDataCarrierImpl call, even to null when no branch matched, and cleared
        /// by printing; IsDataCarrierPresent depends on it.
        /// </summary>
        public DataCarrier RecentlyReadDataCarrier
        {
            get { return _recentlyReadDataCarrier; }
            protected set { _recentlyReadDataCarrier = value; }
        }

        #region Delete data layers

        /// <summary>
        /// Layers are collected first and removed in a second loop because removing from a
        /// collection while enumerating it with foreach throws InvalidOperationException.
        /// </summary>
        private void DeleteLayers(DataCarrier dataCarrier)
        {
            // collect layers to delete
            List<Layer> layersToDelete;
            lock (_synchronizer)
            {
                layersToDelete = new List<Layer>();
                foreach (Layer aLayer in dataCarrier.Layers)
                {
                    if (aLayer.LayerAction == LayerAction.Delete)
                    {
                        layersToDelete.Add(aLayer);
                    }
                }

                // and delete them
                foreach (Layer aLayer in layersToDelete)
                {
                    dataCarrier.Remove(aLayer);
                }
            }
        }

        #endregion

        #region ICoderDevice Member

        /// <summary>
        /// Raised after most simulated state changes; some paths raise it while the device lock is
        /// still held, so handlers that block on other threads can stall the device.
        /// </summary>
        public event EventHandler ModelChanged;

        protected void OnModelChanged(EventArgs args)
        {
            if (ModelChanged != null)
            {
                ModelChanged(this, args);
            }
        }

        /// <summary>
        /// Use this method to simulate a "TicketDetected" event.
        /// </summary>
        /// <param name="args"></param>
        public void RaiseTicketDetected(TicketDetectedEventArgs args)
        {
            // Gives tests a way to push a detection through the same path as OnTicketDetected,
            // which also stamps this device into the arguments.
            OnTicketDetected(args);
        }

        /// <summary>
        /// Use this method to simulate a "TicketInserted" event.
        /// </summary>
        /// <param name="args"></param>
        public void RaiseTicketInserted(TicketInsertedEventArgs args)
        {
            OnTicketInserted(args);
        }

        /// <summary>
        /// Use this method to simulate a "TicketRemoved" event.
        /// </summary>
        /// <param name="args"></param>
        public void RaiseTicketRemoved(TicketRemovedEventArgs args)
        {
            OnTicketRemoved(args);
        }

        /// <summary>
        /// Use this method to simulate a "PowerStatechanged" event.
        /// </summary>
        /// <param name="args"></param>
        public void RaisePowerStateChanged(PowerStateChangedEventArgs args)
        {
            // Power-state changes are forwarded to the base class's OnStateChanged.
            OnStateChanged(args);
        }

        #endregion

        #region ICo46xCoder Members

        /// <summary>
        /// Stores a clone of the imprint as the current print buffer and clears the last read
        /// carrier. Observers receive ModelChanged twice, once from the Bitmap2 setter and once at
        /// the end.
        /// </summary>
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
        {
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            }
            if (printParams == null)
            {
                throw new ArgumentNullException("printParams");
            }

            lock (_synchronizer)
            {
                PrintTicketImpl(imprint, printParams);

                // to give model some time to update
                System.Threading.Thread.Sleep(100);
            }

            // simulate event
            OnModelChanged(new EventArgs());
        }

        /// <summary>
        /// No bitmap is involved; this overload only clears the last read carrier and optionally
        /// ejects.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            TicketPrintResult outResult = new TicketPrintResult();
            lock (_synchronizer)
            {
                PrintTicketImpl(printParams);

                if (printParams.Eject)
                {
                    // eject ticket from position to DefaultEjectPosition
                    Eject(DefaultEjectPosition);
                    // Ejected reports that an eject was requested; Eject moves the ticket only
                    // when it is at Internal, so the flag is set even if the position did not
                    // change.
                    outResult.Ejected = true;
                }

                // to give model some time to update
                System.Threading.Thread.Sleep(100);
            }

            // simulate event
            OnModelChanged(new EventArgs());

            return outResult;
        }

        /// <summary>
        /// Assigning Bitmap2 clones the argument, so the caller keeps ownership of imprint and may
        /// dispose it.
        /// </summary>
        protected virtual void PrintTicketImpl(Bitmap imprint, TicketPrintParams printParams)
        {
            lock (_synchronizer)
            {
                Bitmap2 = imprint;
                // Clearing the read carrier makes IsDataCarrierPresent false for every antenna
                // except SRC until the next read.
                _recentlyReadDataCarrier = null;
            }
        }

        protected virtual void PrintTicketImpl(TicketPrintParams printParams)
        {
            lock (_synchronizer)
            {   
                _recentlyReadDataCarrier = null;
            }
        }

        public void ClearPrintBuffer()
        {
            lock (_synchronizer)
            {
                ClearPrintBufferImpl();
            }
        }

        /// <summary>
        /// The setter disposes the stored imprint and raises ModelChanged.
        /// </summary>
        protected virtual void ClearPrintBufferImpl()
        {
            Bitmap2 = null;
        }

        /// <summary>
        /// Expands current imprint area as needed
        /// to stamp the received bitmap onto.
        /// </summary>
        /// <param name="imprint"></param>
        public void UpdatePrintBuffer(Bitmap imprint)
        {
            // Checked here before the lock so a null argument fails without waiting on the device.
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            }

            lock (_synchronizer)
            {
                UpdatePrintBufferImpl(imprint);
            }
        }

        protected virtual void UpdatePrintBufferImpl(Bitmap imprint)
        {
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            }

            // With no buffer yet, the imprint is stored as is (cloned by the setter); there is
            // nothing to merge.
            if (Bitmap2 == null)
            {
                Bitmap2 = imprint;
            }
            else
            {
                // copy current image to an outBitmap of greater size
                Bitmap outBitmap = (Bitmap)Bitmap2.Clone();
                // copy current image and add parameter imprint,
                // where no black|blue pixels exist in current image.
                // all white pixels in current image or imprint
                // are interpreted as transparent and are drawn as its
                // counterpart colors from imprint.
                using (ImageAttributes imgAttributes = new ImageAttributes())
                {
                    // remove white
                    imgAttributes.SetColorKey(Color.White, Color.White);
                    // The copy has the current buffer's size. The imprint is drawn over it from
                    // its top-left corner at that pixel size, with pure white as the color key, so
                    // white imprint pixels leave the existing pixels visible.
                    using (Graphics g = System.Drawing.Graphics.FromImage(outBitmap))
                    {
                        Rectangle destRect = new Rectangle(0, 0, outBitmap.Width, outBitmap.Height);
                        // bitblt imprint onto outBitmap
                        g.DrawImage(imprint, destRect, 0, 0,
                                outBitmap.Width, outBitmap.Height, GraphicsUnit.Pixel, imgAttributes);
                    }
                }

                // The setter stores its own clone and disposes the old buffer, so the local copy
                // must be disposed here.
                Bitmap2 = outBitmap;
                outBitmap.Dispose();
            }

        }

        /// <summary>
        /// Get the currently preset image to be printed with the
        /// next card print.
        /// </summary>
        public Bitmap Bitmap2
        {
            get
            {
                // The stored instance is returned, not a copy; the next assignment to Bitmap2 or a
                // shutdown disposes it, so callers must not keep using it after the buffer
                // changes.
                return _imprint;
            }
            set
            {
                // The old bitmap is disposed before the new one is cloned in; assigning null just
                // clears the buffer. ModelChanged is raised outside the lock.
                lock (_synchronizer)
                {
                    if (_imprint != null)
                    {
                        _imprint.Dispose();
                        _imprint = null;
                    }
                    if (value != null)
                    {
                        _imprint = (Bitmap)value.Clone();
                    }
                }

                // simulate event
                OnModelChanged(new EventArgs());

            }
        }

        public bool Filled
        {
            // True whenever an imprint is stored, whether it came from printing, UpdatePrintBuffer
            // or a barcode written by WriteDataCarrier.
            get { return (_imprint != null); }
        }

        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            // Comes from the service object's capabilities, so it needs an attached DeviceSO.
            get { return this.DeviceSO.Capabilities.PrintingCaps; }
        }

        public void PrintTestCard(TicketTestCardParams printParams)
        {
        }

        public TicketEraseMode EraseMode
        {
            get { return eraseMode; }
            set
            {
                lock (_synchronizer)
                {
                    // The mode is stored and announced but has no effect on EraseTicketImpl.
                    eraseMode = value;
                }

                // simulate event
                OnModelChanged(new EventArgs());

            }
        }

        /// <summary>
        /// Erases under the lock and then, when requested, ejects to DefaultEjectPosition; Ejected
        /// reflects the request, not whether the ticket moved.
        /// </summary>
        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
        {
            TicketEraseResult outResult = new TicketEraseResult();
            lock (_synchronizer)
            {
                EraseTicketImpl(eraseParams);

                if (eraseParams.Eject)
                {
                    // eject ticket from position to DefaultEjectPosition
                    Eject(DefaultEjectPosition);
                }

                // do we need to eject?
                if (eraseParams.Eject)
                {
                    outResult.Ejected = true;
                }

            }
            return outResult;
        }

        protected virtual void EraseTicketImpl(TicketEraseParams eraseParams)
        {
            lock (_synchronizer)
            {
                // A null range erases the whole imprint; a range with no stored imprint changes
                // nothing apart from the delay below.
                if (eraseParams.EraseRange == null)
                {
                    // erase whole imprint
                    Bitmap2 = null;
                }
                else if (Bitmap2 != null)
                {
                    // erase imprint area only

                    Bitmap outBitmap = (Bitmap)Bitmap2.Clone();
                    // The bounds are read as millimetres: LowerBound 10 and UpperBound 25 whiten a
                    // 15 mm strip starting 10 mm from the top, across the full visible width.
                    float yStart = eraseParams.EraseRange.LowerBound;
                    float height = eraseParams.EraseRange.UpperBound - eraseParams.EraseRange.LowerBound;
                    using (Graphics g = System.Drawing.Graphics.FromImage(outBitmap))
                    {
                        // Millimetre page units let the rectangle use the range values directly;
                        // GDI+ converts them with the bitmap's DPI.
                        g.PageUnit = GraphicsUnit.Millimeter;

                        g.FillRectangle(System.Drawing.Brushes.White,
                                    new RectangleF(0, yStart, g.VisibleClipBounds.Right, height));

                    }
                    // As in UpdatePrintBufferImpl, the setter keeps a clone, so the local bitmap
                    // is disposed.
                    Bitmap2 = outBitmap;
                    outBitmap.Dispose();
                }

                // to give model some time to update
                System.Threading.Thread.Sleep(100);

            }
        }
        #endregion

        #region ITrayPositioner Members

        public int TrayCount
        {
            get { return trayCount; }
        }

        /// <summary>
        /// Trays are zero-based indexes, so with the fixed count of 3 only 0, 1 and 2 are valid.
        /// </summary>
        public bool IsValidTray(int tray)
        {
            if (tray < 0) { return false; }
            if (tray >= trayCount) { return false; }

            return true;
        }

        public TicketPosition CurrentTray
        {
            get { return _currentTray; }
        }

        /// <summary>
        /// Any position is accepted, not only tray values; the current tray is only recorded and
        /// announced.
        /// </summary>
        public void PositionateTray(TicketPosition tray)
        {
            lock (_synchronizer)
            {
                _currentTray = tray;
            }
            // simulate event
            OnModelChanged(new EventArgs());

        }

        #endregion

        #region IManualTicketDetector Members

        public event EventHandler<TicketRemovedEventArgs> TicketRemoved;

        /// <summary>
        /// Raised only through RaiseTicketRemoved.
        /// </summary>
        protected virtual void OnTicketRemoved(TicketRemovedEventArgs args)
        {
            if (TicketRemoved != null)
            {
                TicketRemoved(this, args);
            }
        }

        public event EventHandler<TicketInsertedEventArgs> TicketInserted;

        /// <summary>
        /// Raised only through RaiseTicketInserted.
        /// </summary>
        protected virtual void OnTicketInserted(TicketInsertedEventArgs args)
        {
            if (TicketInserted != null)
            {
                TicketInserted(this, args);
            }
        }
        #endregion

        #region ICoderDevice Members

        public void OpenShutter()
        {
            lock (_synchronizer)
            {
                // The default Impl does nothing; overriding it lets a subclass react while the
                // device lock is held.
                OpenShutterImpl();
            }
        }

        protected virtual void OpenShutterImpl()
        {
        }

        /// <summary>
        /// Unlike OpenShutter, this takes no lock and has no Impl hook; subclasses override it
        /// directly.
        /// </summary>
        public virtual void CloseShutter()
        {
        }

        public virtual void SetFreshAirLevel(int freshAirOffTemp, int freshAirOnTemp)
        {
        }

        public virtual void SetHeatingLevel(int heatingOnTemp, int heatingOffTemp)
        {
        }

        public Co460.HeatingStatus GetHeatingStatus()
        {
            // A fixed status is returned on every call; the simulator has no sensors.
            return new Co460.HeatingStatus(24, 30, 50, 33, 0, 25, 5, 10, 40, 45);
        }

        public void EraseMagneticTicket(bool eject)
        {
        }

        public void WriteMagneticStripeData(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        { }

        /// <summary>
        /// Discarding changes nothing in the simulator, so the ticket position stays where it was.
        /// </summary>
        public void DiscardTicket()
        {}
        public void DiscardTicket(bool suppressExc)
        {}
        public void DiscardTicket(TicketPosition destination)
        {}
        public void DiscardTicket(TicketPosition destination, bool suppressExc)
        {}
        public void DiscardAllTickets()
        {}
        public void DiscardAllTickets(bool suppressExc)
        {}
        public void DiscardAllTickets(TicketPosition destination)
        {}
        public void DiscardAllTickets(TicketPosition destination, bool suppressExc)
        {}
        public void SetScannerLedLightIntensity(Co460.ScannerLedPosition ledPosition, int visibleIntensity, int infraredIntensity)
        {}

        public void SwitchBarcodeScannerIRLed(bool onOff)
        { }

        /// <summary>
        /// The magnetic settings, sample and track info are fresh default objects; the sample is
        /// empty at offset 0 whatever offset and size are requested.
        /// </summary>
        public Co460.MagneticDataSettings GetMagneticDataSettings()
        {
            return new Co460.MagneticDataSettings();
        }

        public Co460.MagneticDataSample GetMagneticDataSample(int offset, int size)
        {
            return new Co460.MagneticDataSample(0, new byte[0]);
        }

        public MagneticTrackInfo RetrieveMagneticTrackInfo()
        {
            return new MagneticTrackInfo();
        }

        public void MoveTicket(float velocity, float distance)
        { }

        #endregion

        #region ICo460Device Members

        /// <summary>
        /// Every hardware component is reported as present.
        /// </summary>
        public bool IsEquippedWith(Co460.UtilisationBits hardware)
        {
            return true;
        }

        public Co460.Utilisation GetDeviceEquipment()
        {
            // Both equipment queries report all known components and a 300×300 printer resolution.
            return new Co460.Utilisation() { Bits = Co460.UtilisationBits.AllKnownComponents,
                                             PrinterResolutionX = 300, PrinterResolutionY = 300 };
        }

        public Co460.Utilisation RetrieveDeviceEquipment()
        {
            return new Co460.Utilisation() { Bits = Co460.UtilisationBits.AllKnownComponents,
                                             PrinterResolutionX = 300, PrinterResolutionY = 300 };
        }

        public Co460.CardPositions RetrieveCardPositions()
        {
            Co460.CardPositions cardPositions = new Co460.CardPositions();
            // Only the slot matching the simulated position is marked, and it is marked Unknown.
            // Positions without a case, such as FrontTray, the trays and Retract, leave every slot
            // at its default.
            switch (_currentTicketPosition)
            {
                case TicketPosition.Front:
                    cardPositions.Slot = Co460.CardType.Unknown;
                    break;
                case TicketPosition.Manual:
                    cardPositions.Slot = Co460.CardType.Unknown;
                    break;
                case TicketPosition.Internal:
                    cardPositions.ReadPos = Co460.CardType.Unknown;
                    break;
                case TicketPosition.Leporello1:
                    cardPositions.Leporello1 = Co460.CardType.Unknown;
                    break;
                case TicketPosition.Leporello2:
                    cardPositions.Leporello2 = Co460.CardType.Unknown;
                    break;
                case TicketPosition.ParkPosition1:
                    cardPositions.ParkPosition1 = Co460.CardType.Unknown;
                    break;
                case TicketPosition.ParkPosition2:
                    cardPositions.ParkPosition2 = Co460.CardType.Unknown;
                    break;
            }

            return cardPositions;
        }


        #endregion

        #region ICoderDevice Members

        public void Reconfigure()
        {
            // The blocking one-second wait stands in for a device reconfiguration.
            System.Threading.Thread.Sleep(1000);
        }

        #endregion

        #region ITicketPositioner Members

        public TicketPosition[] AvailablePositions
        {
            // Both position properties return the same array instance, so a change made through
            // one is seen by the other.
            get { return _availablePositions; }
        }

        public TicketPosition[] SupportedTicketPositions
        {
            get { return _availablePositions; }
        }

        public TicketPosition Current
        {
            // Reflects only what Feed, Eject and Transport have set.
            get { return _currentTicketPosition; }
        }

        #endregion

        #region ITicketEjector Members

        public void Eject(TicketPosition destination)
        {
            lock (_synchronizer)
            {
                // A ticket is ejected only from Internal, so ejecting when no ticket was fed, or
                // ejecting twice, leaves the position unchanged.
                if (_currentTicketPosition == TicketPosition.Internal)
                {
                    EjectImpl(destination);
                }
            }
        }

        protected virtual void EjectImpl(TicketPosition destination)
        {
            lock (_synchronizer)
            {
                // some checks for validity:
                if (trayCount < 1)
                {
                    // With the fixed tray count of 3 this check never fires; it only rejects tray
                    // destinations when no trays exist.
                    if ((destination == TicketPosition.Tray1) ||
                        (destination == TicketPosition.Tray2) ||
                        (destination == TicketPosition.Tray3))
                    {
                        throw new ArgumentException(
                        "Cannot eject to tray - no trays detected!");
                    }
                }

                // Any destination is accepted, including positions that are not eject targets.
                _currentTicketPosition = destination;
            }

            // simulate event
            OnModelChanged(new EventArgs());

        }

        public void Eject()
        {
            Eject(_defaultEjectPosition);
        }

        /// <summary>
        /// The eject parameters are not consulted; the default eject position is always used.
        /// </summary>
        public void Eject(TicketEjectParams ejectParams)
        {
            Eject(_defaultEjectPosition);
        }

        public TicketPosition DefaultEjectPosition
        {
            get
            {
                return _defaultEjectPosition;
            }
            set
            {
                // Only Front, FrontTray and Retract are accepted as defaults; any other value
                // throws before the lock is taken or an event is raised.
                if (value != TicketPosition.Front &&
                     value != TicketPosition.FrontTray &&
                     value != TicketPosition.Retract)
                {
                    throw new ArgumentException(
                                "invalid value for EjectPosition!", "value");
                }

                lock (_synchronizer)
                {
                    _defaultEjectPosition = value;
                }
                // simulate event
                OnModelChanged(new EventArgs());

            }
        }


        #endregion

        #region ITicketFeeder Members

        public void Feed(TicketFeedParams feedParams)
        {
            FeedImpl(feedParams);
        }

        /// <summary>
        /// Feeding always ends with the ticket at Internal, whatever the source, and the source is
        /// checked only against the tray count.
        /// </summary>
        protected virtual void FeedImpl(TicketFeedParams feedParams)
        {
            TicketPosition source;
            lock (_synchronizer)
            {
                source = feedParams.FeedPosition;
                // some checks for validity:
                if (trayCount < 1)
                {
                    if ((source == TicketPosition.Tray1) ||
                        (source == TicketPosition.Tray2) ||
                        (source == TicketPosition.Tray3))
                    {
                        throw new DeviceException(
                            "Cannot feed from tray - no trays detected!");
                    }
                }

                // does the feed source position satisfy a previous Feed()-Position?
                if ((source == TicketPosition.Tray1) ||
                    (source == TicketPosition.Tray2) ||
                    (source == TicketPosition.Tray3) ||
                    (source == TicketPosition.Leporello1) ||
                    (source == TicketPosition.Leporello2))
                {
                    _currentTray = source;
                }

                _currentTicketPosition = TicketPosition.Internal;
            }

            // simulate event
            OnModelChanged(new EventArgs());

        }

        /// <summary>
        /// The timeout is not used; the feed completes immediately.
        /// </summary>
        public void Feed(TicketPosition source, int timeout)
        {
            // for simulator, we can ignore timout
            Feed(new TicketFeedParams(source));
        }

        public void Feed(TicketPosition source)
        {
            Feed(new TicketFeedParams(source));
        }

        public void Feed()
        {
            // The parameterless feed takes the ticket from the manual position.
            Feed(new TicketFeedParams(TicketPosition.Manual));
        }

        public bool IsTicketInPosition(TicketPosition position)
        {
            bool isTicketInPosition = false;
            if (_currentTicketPosition == position)
            {
                isTicketInPosition = true;
            }
            else
            {
                // Trays and leporellos always report a ticket, so Feed from them never needs a
                // prior insertion; Internal is true only after a feed or transport put the ticket
                // there.
                switch (position)
                {
                    case TicketPosition.Tray1:
                    case TicketPosition.Tray2:
                    case TicketPosition.Tray3:
                    case TicketPosition.Leporello1:
                    case TicketPosition.Leporello2:
                        // simulate fast feeding from detect positions:
                        // simple return ticket from detect position for now
                        isTicketInPosition = true;
                        break;
                }
            }
            return isTicketInPosition;
        }

        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            // The simulator never throws here, so the suppress flag changes nothing.
            return IsTicketInPosition(position);
        }

        /// <summary>
        /// Positions are checked in list order and the first hit stops the loop; an empty list
        /// yields false.
        /// </summary>
        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            bool isTicketInPosition = false;
            foreach (TicketPosition position in positionList)
            {
                isTicketInPosition = IsTicketInPosition(position, suppressException);
                if (isTicketInPosition)
                {
                    break;
                }
            }
            return isTicketInPosition;
        }

        #endregion

        #region IDataCarrierReader Members

        public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;

        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            // Every media type is read at the F2F slot.
            return new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.F2fSlot };
        }

        /// <summary>
        /// Feeds first unless a ticket is already at Internal, then reads, then optionally ejects,
        /// all under one lock. The timeout is not consulted.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            DataCarrierReadResult outResult = new DataCarrierReadResult();
            DataCarrier readDataCarrier = null;
            lock (_synchronizer)
            {
                // Because trays always report a ticket, this check is what prevents feeding again
                // a ticket already inside.
                if (!IsTicketInPosition(TicketPosition.Internal))
                {
                    Feed(feedParams);
                }

                readDataCarrier = ReadDataCarrierImpl(readParams);
                outResult.AssignDataCarrier(readDataCarrier);

                if (readParams.Eject)
                {
                    Eject(DefaultEjectPosition);
                }

            }
            return outResult;
        }

        /// <summary>
        /// Reads the specified ticket.
        /// </summary>
        /// <param name="timeout">the maximum time (in ms) this method may take,
        /// until the card must be read.</param>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            // Reads without feeding, so the position is unchanged unless Eject is requested and
            // the ticket is at Internal.
            DataCarrierReadResult outResult = new DataCarrierReadResult();
            DataCarrier readDataCarrier = null;
            lock (_synchronizer)
            {
                readDataCarrier = ReadDataCarrierImpl(readParams);
                outResult.AssignDataCarrier(readDataCarrier);

                if (readParams.Eject)
                {
                    Eject(DefaultEjectPosition);
                }

            }
            return outResult;
        }

        /// <summary>
        /// The branches are tried in a fixed order and the first that applies wins: the recently
        /// written carrier, the fixed barcode, F2F slot, SRC, barcode reader, then magnetic stripe.
        /// If none applies, the result is null, which is still recorded and reported through the
        /// event.
        /// </summary>
        protected virtual DataCarrier ReadDataCarrierImpl(DataCarrierReadParams readParams)
        {
            if (readParams == null) { throw new ArgumentNullException("readParams"); }

            DataCarrier dataCarrier = null;

            lock (_synchronizer)
            {
                // should we read the recently written card?
                if ((_readRecentlyWrittenDataCarrier) && (_recentlyWrittenDataCarrier != null))
                {
                    // A clone is returned so that callers changing the result do not alter the
                    // stored written carrier.
                    dataCarrier = _recentlyWrittenDataCarrier.Clone();
                    // must mark all layers as Read, otherwise TicketWriteLayer-N will
                    // detect card as not blank and raise an error!
                    foreach (Layer aLayer in dataCarrier.Layers)
                    {
                        aLayer.LayerAction = LayerAction.Read;
                    }
                }
                else if (!UseRandomizer && 
                         _fixChipId == (uint)ChipId.MagneticTwo && 
                         readParams.ContainsReadPosition(DataCarrierReadWritePosition.BarcodeReader))
                {
                    // use fix number for every barcode read

                    string barcode = _fixSerialNumber.ToString();
                    // This branch is taken only with the randomizer off and FixChipId equal to
                    // MagneticTwo, and it takes priority over the chip antennas even if they are
                    // requested too.
                    BarcodeSymbology symbology = BarcodeSymbology.Barcode2of5;
                    Identification barcodeIdentification = IdentificationHelper.CreateBarcodeTicketIdentification(barcode, symbology);
                    dataCarrier = new DataCarrier(barcodeIdentification);
                }
                else if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.F2fSlot))
                {
                    // The fixed values are parsed even when the randomizer then replaces them, so
                    // FixSerialNumber must be numeric for this branch not to throw.
                    uint chipId = _fixChipId;
                    ulong snr = ulong.Parse(_fixSerialNumber);
                    // With the defaults the chip id stays 1, since "1" has no '#', and the serial
                    // is eight digits each 1–8, for example 73511842.
                    if (UseRandomizer)
                    {
                        // randomly create ulong numbers for each trial
                        chipId = (uint)CreateRandomNumber(RandomChipIdTemplate);
                        snr = CreateRandomNumber(RandomSerialNumberTemplate);
                    }

                    // SerialNumberOnly is tested as a bit flag, so it can be combined with other
                    // read options.
                    bool snrOnly = (readParams.ReadOption & DataCarrierReadOption.SerialNumberOnly) != 0;
                    Identification rfid = IdentificationHelper.CreateTicketIdentification(chipId, snr, snrOnly);
                    dataCarrier = new DataCarrier(rfid, DataCarrierReadWritePosition.F2fSlot);
                }
                else if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.SRC))
                {
                    // Same as the F2F branch, except that the carrier is tagged with the SRC
                    // position.
                    uint chipId = _fixChipId;
                    ulong snr = ulong.Parse(_fixSerialNumber);
                    if (UseRandomizer)
                    {
                        // randomly create ulong numbers for each trial
                        chipId = (uint)CreateRandomNumber(RandomChipIdTemplate);
                        snr = CreateRandomNumber(RandomSerialNumberTemplate);
                    }

                    bool snrOnly = (readParams.ReadOption & DataCarrierReadOption.SerialNumberOnly) != 0;
                    Identification rfid = IdentificationHelper.CreateTicketIdentification(chipId, snr, snrOnly);
                    dataCarrier = new DataCarrier(rfid, DataCarrierReadWritePosition.SRC);
                }
                else if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.BarcodeReader))
                {
                    // Random barcodes are twenty digits, each 1–8, built directly and not from a
                    // template.
                    string barcode = _fixSerialNumber.ToString();
                    if (UseRandomizer)
                    {
                        // barcodes should be numbers with 20 digits
                        barcode = CalculateRandomNumberString(20);
                    }

                    // this time, we choose 2of5 Barcode type
                    BarcodeSymbology symbology = BarcodeSymbology.Barcode2of5;

                    Identification barcodeIdentification = IdentificationHelper.CreateBarcodeTicketIdentification(barcode, symbology);
                    dataCarrier = new DataCarrier(barcodeIdentification);
                }
                else if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.MagnetStripe))
                {
                    // Random magnetic-stripe data is ten digits, each 1–8; otherwise the fixed
                    // serial number is used as text.
                    string barccode = _fixSerialNumber.ToString();
                    if (UseRandomizer)
                    {
                        // magnets should be numbers with 10 digits
                        barccode = CalculateRandomNumberString(10);
                    }

                    MagnetRecordingType recType = MagnetRecordingType.IsoTt3;


                    Identification magnetStripeIdentification = IdentificationHelper.CreateMagnetTicketIdentification(barccode, recType);
                    dataCarrier = new DataCarrier(magnetStripeIdentification);

                }

                // The event fires while the device lock is still held, with the same carrier that
                // is returned, null included.
                _recentlyReadDataCarrier = dataCarrier;
                if (this.DataCarrierRead != null)
                {
                    this.DataCarrierRead(this, new DataCarrierReadEventArgs(this, dataCarrier, DateTime.Now));
                }

            }

            return dataCarrier;
        }

        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            // SRC always reports a carrier; every other antenna reports one only if the last read
            // produced one and no print has cleared it since.
            if (antenna == DataCarrierReadWritePosition.SRC) { return true; }

            return (_recentlyReadDataCarrier != null);
        }


        #endregion

        #region IDataCarrierWriter Members

        /// <summary>
        /// The write and the optional eject happen under one lock, so another thread cannot move
        /// the ticket between them.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            lock (_synchronizer)
            {
                WriteDataCarrierImpl(dataCarrier);

                if (writeParams.Eject)
                {
                    Eject(DefaultEjectPosition);
                }
            }
        }

        /// <summary>
        /// Writes without ejecting.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            lock (_synchronizer)
            {
                WriteDataCarrierImpl(dataCarrier);
            }
        }

        /// <summary>
        /// A clone is stored so later changes to the caller's carrier do not affect subsequent
        /// reads. Delete-marked layers are removed from the clone, then its barcode write layers
        /// are printed into the imprint.
        /// </summary>
        protected virtual void WriteDataCarrierImpl(DataCarrier dataCarrier)
        {
            if (dataCarrier == null) { throw new ArgumentNullException("dataCarrier"); }

            _recentlyWrittenDataCarrier = dataCarrier.Clone();
            DeleteLayers(_recentlyWrittenDataCarrier);
            SendBarcodeLayer(_recentlyWrittenDataCarrier);
        }

        /// <summary>
        /// Only barcode layers marked Write with non-empty data are rendered, one after another
        /// onto the same imprint.
        /// </summary>
        private void SendBarcodeLayer(DataCarrier dataCarrier)
        {
            IList<BarcodeLayer> barcodeLayers = dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Write);
            foreach (BarcodeLayer barcodeLayer in barcodeLayers)
            {
                if (barcodeLayer.GetData().Length > 0)
                {
                    SendBarcodeLayer(barcodeLayer);
                }
            }
        }

        private void SendBarcodeLayer(BarcodeLayer barcodeLayer)
        {
            TicketPrinterCapabilities printCaps = Capabilities.PrintingCaps;
            // With no imprint yet, a white 24-bit canvas of the printer's size and resolution is
            // created first, so the barcode has something to be drawn on.
            if (Bitmap2 == null)
            {
                Bitmap bitmap = new Bitmap(printCaps.Width, printCaps.Height, PixelFormat.Format24bppRgb);
                bitmap.SetResolution(printCaps.HorizontalResolution, printCaps.VerticalResolution);

                using (Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.SmoothingMode = SmoothingMode.None;

                    g.Clear(System.Drawing.Color.White);
                   
                }
                Bitmap2 = bitmap;
                bitmap.Dispose();
            }

            // Drawing happens on a copy that is then assigned back through Bitmap2, so the
            // setter's dispose and clone handling and its ModelChanged event apply.
            Bitmap outBitmap = (Bitmap)Bitmap2.Clone();

            using (Graphics g = System.Drawing.Graphics.FromImage(outBitmap))
            {
                g.PageUnit = GraphicsUnit.Pixel;
                float dpiX = g.DpiX;
                float dpiY = g.DpiY;

                // Positions and sizes are in millimetres. Without a write position the barcode
                // goes 1 mm from the left and 63 mm from the top, in a 53 × 10 mm area, centred
                // and unrotated.
                PointF writePosition = new PointF(1, 63);
                if (barcodeLayer.WritePosition != null)
                {
                    writePosition = new PointF(barcodeLayer.WritePosition.X, barcodeLayer.WritePosition.Y);
                }

                // Millimetres become pixels as dpi × mm / 25.4, truncated: at 300 dpi the default
                // origin (1, 63) mm is (11, 744) px.
                Point location = new Point((int)(dpiX * (writePosition.X / 25.4f)), (int)(dpiY * (writePosition.Y / 25.4f)));

                SizeF printArea = new SizeF(53, 10);
                if (barcodeLayer.WritePosition != null)
                {
                    printArea = new SizeF(barcodeLayer.WritePosition.Width, barcodeLayer.WritePosition.Height);
                }

                // At 300 dpi the default 53 × 10 mm area becomes 625 × 118 px after truncation.
                Size printSize = new Size((int)(dpiX * (printArea.Width / 25.4f)), (int)(dpiY * (printArea.Height / 25.4f)));

                float rotateAngle = 0;
                if (barcodeLayer.WritePosition != null)
                {
                    rotateAngle = barcodeLayer.WritePosition.Angle;
                }


                StringAlignment alignment = StringAlignment.Center;
                if (barcodeLayer.WritePosition != null)
                {
                    alignment = barcodeLayer.WritePosition.Alignment;
                }

                Rectangle destRect = new Rectangle(location.X, location.Y, printSize.Width, printSize.Height);

                // The layer bytes are read as ASCII text and encoded as an interleaved 2-of-5
                // barcode sized to the millimetre area at the bitmap's own DPI.
                string data = Encoding.ASCII.GetString(barcodeLayer.GetData());

                // We draw barcodes at the resolution of the underlying bitmap.
                BarcodeGenerator.Resolution resolution = new BarcodeGenerator.Resolution(dpiX, dpiY);

                // Real barcode String's will be exchanged by the real barcode bitmaps
                BarcodeGenerator generator = new BarcodeGenerator();
                // The barcode image is disposed once it has been drawn into the destination
                // rectangle with the layer's rotation.
                using (Image barcodeString = generator.EncodeInterleaved2of5(data, resolution, printArea, alignment))
                {
                    GraphicsHelper.DrawBitmap(g, barcodeString, destRect, rotateAngle, RotationMode.Simple);
                }


            }
            Bitmap2 = outBitmap;
            outBitmap.Dispose();
        }

        #endregion

        #region ITicketTransporter Members

        public void Transport(TicketPosition source, TicketPosition destination)
        {
            Transport(source, destination, TransportOptions.None);
        }

        public void Transport(TicketPosition source, TicketPosition destination, TransportOptions options)
        {
            TransportImpl(source, destination, options);
        }

        /// <summary>
        /// Any destination is accepted and the source is not checked against the current position.
        /// </summary>
        protected virtual void TransportImpl(TicketPosition source, TicketPosition destination, TransportOptions options)
        {
            lock (_synchronizer)
            {
                _currentTicketPosition = destination;
            }
            // simulate event
            OnModelChanged(new EventArgs());

        }

        #endregion

        #region ITicketProducer Members

        /// <summary>
        /// Only one production job may be active; a second initialization before
        /// FinalizeTicketProduction throws TicketProductionInterference and leaves the first
        /// context in place.
        /// </summary>
        private void AssignNewProductionContext(CoderSimulatorProductionContext productionContext)
        {
            lock (_productionContextSynchronizer)
            {
                if (_productionContext != null)
                {
                    throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
                }
                _productionContext = productionContext;
            }
        }

        /// <summary>
        /// Clearing is unconditional, so finalizing without an active job is harmless.
        /// </summary>
        private void ClearProductionContext()
        {
            lock (_productionContextSynchronizer)
            {
                _productionContext = null;
            }
        }

        private bool InProductionMode()
        {
            bool inProdMode;

            lock (_productionContextSynchronizer)
            {
                inProdMode = _productionContext != null;
            }

            return inProdMode;
        }

        /// <summary>
        /// The context is read under its own lock, but the returned object is used without it.
        /// </summary>
        private CoderSimulatorProductionContext ProductionContext
        {
            get
            {
                CoderSimulatorProductionContext prodContext;

                lock (_productionContextSynchronizer)
                {
                    prodContext = _productionContext;
                }

                return prodContext;
            }
        }

        /// <summary>
        /// Each argument is sorted by type into its slot, with the first matching type test
        /// deciding; a later argument of the same type replaces an earlier one, and types not
        /// listed are ignored.
        /// </summary>
        public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
            ProductionParams prodParams = new ProductionParams();
            TicketFeedParams feedParams = new TicketFeedParams();
            // Without explicit feed parameters the job feeds from Internal.
            feedParams.FeedPosition = TicketPosition.Internal;
            DataCarrierWriteParams writeParams = new DataCarrierWriteParams();
            TicketPrintParams printParams = new TicketPrintParams();
            TicketEraseParams eraseParams = new TicketEraseParams();


            // extract provided prod params of certain types
            for (int i = 0; i < prodParamsList.Length; i++)
            {
                if (prodParamsList[i] is ProductionParams)
                {
                    prodParams = (ProductionParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketFeedParams)
                {
                    feedParams = (TicketFeedParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is DataCarrierWriteParams)
                {
                    writeParams = (DataCarrierWriteParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketPrintParams)
                {
                    printParams = (TicketPrintParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketEraseParams)
                {
                    eraseParams = (TicketEraseParams)prodParamsList[i];
                }
            }

            // Missing parameter kinds keep the defaults created above, so the context always holds
            // five non-null parameter objects.
            CoderSimulatorProductionContext ctx = new CoderSimulatorProductionContext(prodParams,
                                                                                      feedParams,
                                                                                      writeParams,
                                                                                      printParams,
                                                                                      eraseParams);

            // take over the current context for this job
            this.AssignNewProductionContext(ctx);

        }

        /// <summary>
        /// With no active job this does nothing; otherwise its only effect is an eject to the
        /// default position when the job's production parameters request one.
        /// </summary>
        public void ProduceNow()
        {
            CoderSimulatorProductionContext prodContext = this.ProductionContext;
            if (prodContext != null)
            {
                if (prodContext.ProdParams.Eject)
                {
                    // eject the produced ticket
                    Eject();
                }
            }
        }

        /// <summary>
        /// Must be called after each job before InitializeTicketProduction can succeed again.
        /// </summary>
        public void FinalizeTicketProduction()
        {
            // end this production job with its current status
            // (which could be finished or canceled)
            ClearProductionContext();
        }
        #endregion
        #region ITicketProducer Members
        /// <summary>
        /// This older production interface has empty bodies; ReadTicket returns an empty carrier
        /// and ignores its arguments.
        /// </summary>
        public void InitProduction(params ProductionParamsBase[] prodParamsList)
        {
        }

        public DataCarrier ReadTicket(
                                TicketFeedParams feedParams,
                                DataCarrierReadParams readParams,
                                int timeout)
        {
            return new DataCarrier();
        }

        public void SetImprint(Bitmap imprint)
        {
        }

        public void SetDataCarrier(DataCarrier dataCarrier)
        {
        }

        public void Produce()
        {
        }

        public void EndProduction()
        {
        }
        #endregion
        #region ITicketDetector Members

        public event EventHandler<TicketDetectedEventArgs> TicketDetected;

        protected virtual void OnTicketDetected(TicketDetectedEventArgs args)
        {
            // The device is stamped into the arguments before the event is fired, so handlers can
            // tell which device detected the ticket.
            args.Device = this;
            EventsHelper.Fire(TicketDetected, this, args);
        }

        #endregion

        #region ICleanable Members

        public void Activate()
        {
        }

        public void Deactivate()
        {
        }

        public bool IsActivated()
        {
            // Cleaning mode is never reported as active, and no inserted tickets are listed.
            return false;
        }

        public List<TicketPosition> GetInsertedTickets()
        {
            return new List<TicketPosition>();
        }

        public void StartCleaningCycle()
        {
        }
        #endregion

        #region IDrawer Members

        public void OpenDrawer()
        {
        }

        public DrawerState DrawerState
        {
            // The drawer always reports closed; OpenDrawer does not change that.
            get { return Devices.DrawerState.Closed; }
        }

        #endregion

        #region IVersionInfoProvider Members

        public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;

        public string DeviceSerialNumber
        {
            // The serial number and the device id both come from the base class's SerialNumber.
            get { return this.SerialNumber; }
        }

        public string DeviceId
        {
            get { return this.SerialNumber; }
        }

        public bool IsWirelessConnection()
        {
            // The simulator reports a wired connection.
            return false;
        }

        #endregion

        #region IUpdateable Members

        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            // No firmware files are recognized: the filter is empty, name checks return false and
            // update searches return empty collections.
            return new FileFilterCollection();
        }

        public bool IsFirmwareFileNameCorrect(string fileName)
        {
            return false;
        }

        public bool CanHandleFirmwareFile(string fileName)
        {
            return false;
        }

        public System.Collections.ObjectModel.Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, System.IO.SearchOption searchOption)
        {
            return new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
        }

        public System.Collections.ObjectModel.Collection<TorvoZo.Oss.Devices.FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
            return new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
        }

        public System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, System.IO.SearchOption searchOption)
        {
            // Both overloads with search options delegate to the plain directory overload,
            // ignoring the extra arguments.
            return CheckFirmwareUpdate(directory);
        }

        public System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, System.IO.SearchOption searchOption, bool useDirectoryVersion)
        {
            return CheckFirmwareUpdate(directory);
        }

        /// <summary>
        /// Updating firmware does nothing in the simulator, whichever overload is used.
        /// </summary>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
        }

        public void UpdateFirmware(string fileName)
        {
        }

        public void UpdateFirmware(string fileName, int subDeviceId)
        {
        }

        #endregion
    }
}
