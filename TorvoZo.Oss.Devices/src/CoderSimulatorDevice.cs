using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices.Barcodes;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    public class CoderSimulatorDevice : ClientDevice, ICo460Device, IDevice, IVersionInfoProvider, IConfigurable, IStateful,
        IDataCarrierReader, IDataCarrierReaderAsync, IDataCarrierWriter, ITicketPrinter, ITicketPrinterDevice, ITicketEraser,
        ITicketPositioner, ITicketProducer, ITicketPrinter2, ITicketProducer2, ITicketTransporter, IDrawer, ICleanable,
        IUpdatable, ITrayUnit
    {
        /// <summary>
        /// The seed is the millisecond part of the clock, a value from 0 to 999. Instances created
        /// at the same millisecond value draw identical sequences.
        /// </summary>
        Random _randomizer = new Random(System.DateTime.Now.Millisecond);
        ChipIdCollection _enabledChipIds = new ChipIdCollection();
        TicketPosition _currentTicketPosition;
        /// <summary>
        /// Must stay one of Front, FrontTray or Retract, the only values the DefaultEjectPosition
        /// setter accepts.
        /// </summary>
        TicketPosition _defaultEjectPosition = TicketPosition.FrontTray;
        Synchronizer _synchronizer = new Synchronizer();
        Bitmap _imprint = null;
        Synchronizer _imprintSynchronizer = new Synchronizer();
        Dictionary<String, DeviceErrorCode> _dictFunctionToErrorCode = new Dictionary<string, DeviceErrorCode>();
        CoderSimulatorBehavior _behavior = null;
        Synchronizer _behaviorSynchronizer = new Synchronizer();
        Boolean _useRandomizer = true;
        /// <summary>
        /// Eight '#' placeholders give an eight-digit serial number of digits 1 to 8.
        /// </summary>
        String _randomSerialNrTemplate = "########";
        /// <summary>
        /// A template of only literal digits gives the same value every time. "1" always gives chip
        /// id 1.
        /// </summary>
        String _randomChipId = "1";

        String _fixSerialNumber = "12345678";
        /// <summary>
        /// With the randomizer off, a value of 12 makes barcode reads use the fixed barcode, and 0
        /// does the same for magnet reads.
        /// </summary>
        UInt32 _fixChipId = 1;
        /// <summary>
        /// When on, reads without a behavior return a copy of the last written carrier instead of a
        /// generated one.
        /// </summary>
        Boolean _readRecentlyWrittenDataCarrier = false;
        DataCarrier _recentlyWrittenDataCarrier = null;
        DataCarrier _recentlyReadDataCarrier = null;

        CoderSimulatorProductionContext _productionContext = null;
        Synchronizer _productionContextSynchronizer = new Synchronizer();

        TicketEraseMode eraseMode = TicketEraseMode.Standard;
        /// <summary>
        /// trayCount matches Tray1 to Tray3 in availablePositions and is the limit used by
        /// IsValidTray, TrayCount and the tray checks in feed and eject.
        /// </summary>
        int trayCount = 3;
        TicketPosition _currentTray = TicketPosition.Tray1;
        /// <summary>
        /// AvailablePositions and SupportedTicketPositions both return this very array, so changing
        /// an element changes it for every caller.
        /// </summary>
        TicketPosition[] availablePositions = new TicketPosition[9] 
        { TicketPosition.Front, TicketPosition.FrontTray, TicketPosition.Internal, 
            TicketPosition.Tray1, TicketPosition.Tray2, TicketPosition.Tray3, 
            TicketPosition.Leporello1, TicketPosition.Leporello2, TicketPosition.Retract};

        #region calculation of random serial numbers and chip ids


        /// <summary>
        /// add exception to still processed function call
        /// </summary>
        /// <see cref="CreateConfiguredException"/>
        /// <param name="method"></param>
        /// <param name="errorCode"></param>
        public void AddExceptionSetting(String method, DeviceErrorCode errorCode)
        {
            // Keys are the method names passed to CheckAndRaiseException, compared ordinally and
            // case-sensitively. This lock is shared with Behavior.
            lock (_behaviorSynchronizer)
            {
                if (_dictFunctionToErrorCode.ContainsKey(method))
                {
                    // A second setting for the same method replaces the first.
                    _dictFunctionToErrorCode[method] = errorCode;
                }
                else
                {
                    _dictFunctionToErrorCode.Add(method, errorCode);
                }
            }
        }

        /// <summary>
        /// Remove all disturbance adjustments
        /// </summary>
        public void ClearAllExceptionSettings()
        {
            lock (_behaviorSynchronizer)
            {

                _dictFunctionToErrorCode.Clear();
            }
        }

        /// <summary>
        /// Founded exception settings will catched and turn into an event
        /// </summary>
        /// <see cref="AddExceptionSetting"/>
        /// <param name="methodName"></param>
        /// <param name="exception"></param>
        /// <param name="message"></param>
        protected void CreateConfiguredException(String methodName, out DeviceException exception, out String message)
        {
            // Both out values are always set. With no entry, the exception is null and the message
            // is String.Empty.
            exception = null;
            message = String.Empty;
            lock (_behaviorSynchronizer)
            {
                if (_dictFunctionToErrorCode.ContainsKey(methodName))
                {
                    DeviceErrorCode error = _dictFunctionToErrorCode[methodName];
                    // The message is "   => Device Exception: " followed by the error code name.
                    message = "   => Device Exception: " + error.ToString();
                    exception = new DeviceException(error, "simulated exception form coder simulator");
                }
            }
        }

        /// <summary>
        /// Asks user to raise exception of waits to overcome disturbance
        /// </summary>
        /// <see cref="CreateConfiguredException"/>
        /// <param name="method"></param>
        /// <param name="coderFormManager"></param>
        protected void CheckAndRaiseException(String method, CoderSimulatorFormManager coderFormManager)
        {
            String msg;
            DeviceException exception;
            CreateConfiguredException(method, out exception, out msg);
            if (exception != null)
            {
                // The modal Yes/No box is owned by ManagedForm and blocks the calling thread until
                // it is answered. "No" returns normally, so the operation goes on as if no error
                // were configured. coderFormManager is used only when an entry exists.
                if (System.Windows.Forms.MessageBox.Show(coderFormManager.ManagedForm,
                    "Raise a simulated exception: " + method + " / " + exception.Error.ToString(), "Simulated Exception",
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The message reaches the form's list only when the exception is really
                    // raised.
                    coderFormManager.ManagedForm.WriteListBoxMessage(msg);
                    throw exception;
                }
            }
        }

        #endregion calculation of random serial numbers and chip ids

        /// <summary>
        /// this constructor builds an coder-simulator without a specified config data object
        /// all configuration data, that are used by CoderSimulatorDevice is implemented as defaults.
        /// this constructor can is helpfull, if there is no need to change configuration data of coder-simulator
        /// </summary>
        public CoderSimulatorDevice()
        {
            // The parameterless constructor keeps the field defaults for templates, fixed values
            // and Behavior (null).
            _enabledChipIds = new ChipIdCollection();
            _enabledChipIds.Add(ChipId.Barcode);
            _enabledChipIds.Add(ChipId.KeycardV4050);
            _enabledChipIds.Add(ChipId.SwatchV4050);
        }



        /// <summary>
        /// this constructor builds an coder simulator and use config data specified in config argument
        /// </summary>
        /// <param name="config"></param>
        public CoderSimulatorDevice(CoderSimulatorConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            this.Configuration = config;
            this.Name = config.Name;
            this.ReadRecentlyWrittenDataCarrier = config.ReadRecentlyWrittenDataCarrier;

            // init randomizing functions
            UseRandomizer = config.RandomIdentification;
            // An empty template in the config keeps the field default. The setter would throw on
            // an empty value.
            if (!String.IsNullOrEmpty(config.RandomChipIdTemplate))
            {
                RandomChipIdTemplate = config.RandomChipIdTemplate;
            }
            if (!String.IsNullOrEmpty(config.RandomSerialNumberTemplate))
            {
                RandomSerialNumberTemplate = config.RandomSerialNumberTemplate;
            }

            _enabledChipIds = new ChipIdCollection();
            _enabledChipIds.Add(ChipId.Barcode);
            _enabledChipIds.Add(ChipId.KeycardV4050);
            _enabledChipIds.Add(ChipId.SwatchV4050);


            if (config.BehaviorType == CoderSimulatorBehaviorEnum.PitayaVending)
            {
                // Behavior types other than the two Pitaya ones leave Behavior null, so every
                // operation uses the built-in simulation.
                Behavior = new PitayaStandardBehavior(this);
            }
            else if (config.BehaviorType == CoderSimulatorBehaviorEnum.PitayaReload)
            {
                Behavior = new PitayaReloadDataCarrierBehavior(this);
            }
            else
            {
                Behavior = null;
            }
        }

        /// <summary>
        /// sets an exception fake function
        /// </summary>
        public CoderSimulatorBehavior Behavior
        {
            get
            {
                CoderSimulatorBehavior behavior = null;
                lock (_behaviorSynchronizer)
                {
                    behavior = _behavior;
                }
                return behavior;
            }
            set
            {
                lock (_behaviorSynchronizer)
                {
                    if (value != null)
                    {
                        _behavior = value;
                        // Assigning a behavior binds it back to this device. One behavior instance
                        // assigned to two devices ends up pointing at the last one.
                        _behavior.CoderSimulator = this;
                    }
                    else
                    {
                        _behavior = null;
                    }
                }
            }
        }

        /// <summary>
        /// clears all current exception fake and the connected form
        /// </summary>
        public void ClearBehavior()
        {
            lock (_behaviorSynchronizer)
            {
                _behavior = null;
            }
        }

        /// <summary>
        /// create a new device configuration that is used to initialize the coder simulator
        /// </summary>
        /// <returns></returns>
        protected override DeviceConfig CreateDefaultConfig()
        {
            return new CoderSimulatorConfig();
        }

        #region IDevice implementation
        /// <summary>
        /// create a new device service object (SO) using the device configuration and communication
        /// </summary>
        /// <param name="comm"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
        {
            // The communication object is not used. The service object is built from the
            // configuration alone.
            return new CoderSimulatorDeviceSO(config);
        }

        public override IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback)
        {
            lock (_synchronizer)
            {
                // InitializeImpl runs first, so a configuration of the wrong type throws before
                // the base starts initializing.
                InitializeImpl(deviceInitOptions);
                return base.BeginInitialize(deviceInitOptions, finishedCallback);
            }
        }

        public override void Initialize(DeviceInitializeOptions deviceInitOptions)
        {
            lock (_synchronizer)
            {
                // Same order as BeginInitialize: check the configuration type, then initialize the
                // base.
                InitializeImpl(deviceInitOptions);
                base.Initialize(deviceInitOptions);
            }
        }

        public override void Shutdown()
        {
            lock (_synchronizer)
            {
                // The base shuts down first. The imprint is disposed afterwards.
                base.Shutdown();
                ShutdownImpl();
            }
        }

        /// <summary>
        /// this function is called whenever the device was claimed/locked
        /// </summary>
        protected override void OnDeviceClaimed()
        {
            lock (_synchronizer)
            {
                // The base is notified before the hook, and both run under _synchronizer.
                base.OnDeviceClaimed();
                OnDeviceClaimedImpl();
            }
        }
        /// <summary>
        /// this function is called whenever the device was released/unlocked
        /// </summary>
        protected override void OnDeviceReleased()
        {
            lock (_synchronizer)
            {
                base.OnDeviceReleased();
                OnDeviceReleasedImpl();
            }
        }



        /// <summary>
        /// tries to recover the device from an offline or error situation
        /// </summary>
        /// <returns>true, if the device was successfully recovered, false otherwise</returns>
        public bool TryRecover()
        {
            // Always reports success without changing any state.
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Shutdown runs only on an explicit Dispose and only once. The finally block makes
                // base.Dispose run even if Shutdown throws.
                if (!this.Disposed)
                {
                    if (disposing)
                    {
                        this.Shutdown();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion IDevice implementation

        /// <summary>
        /// property that returns if the coder outputs an random identiy information
        /// </summary>
        public Boolean UseRandomizer
        {
            get
            {
                return this._useRandomizer;
            }
            set
            {
                this._useRandomizer = value;
            }
        }

        /// <summary>
        /// returns the serial number number template used by the randomizer if enabled @see _useRandomizer
        /// if no value is set, default template is used
        /// </summary>
        public String RandomSerialNumberTemplate
        {
            get
            {
                return this._randomSerialNrTemplate;
            }
            set
            {
                // Null or empty is rejected. '#' marks a random digit and every other character is
                // copied.
                if (String.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException("value");
                }
                this._randomSerialNrTemplate = value;
            }
        }

        /// <summary>
        /// returns the chip id template used by the randomizer if enabled @see _useRandomizer
        /// if no value is set, default template is used
        /// </summary>
        public String RandomChipIdTemplate
        {
            get
            {
                return this._randomChipId;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException("value");
                }
                this._randomChipId = value;
            }
        }

        /// <summary>
        /// returns the fixed serialnumber property that is output if randomizing is disabled
        /// </summary>
        public String FixSerialNumber
        {
            get
            {
                return this._fixSerialNumber;
            }
            set
            {
                // Barcode and magnet reads take this text as it is. Contactless and dip reads
                // parse it as a UInt64.
                this._fixSerialNumber = value;
            }
        }

        /// <summary>
        /// returns the fixed chipid property that is output if randomizing is disabled
        /// </summary>
        public UInt32 FixChipId
        {
            get
            {
                return this._fixChipId;
            }
            set
            {
                // With the randomizer off, 12 and 0 select the fixed barcode and fixed magnet
                // carriers.
                this._fixChipId = value;
            }
        }

        #region randomizing code segment

        /// <summary>
        /// Calculates a String including the given number of random numbers.
        /// </summary>
        /// <param name="length">Count of numbers to generate</param>
        /// <returns>String of the generated numbers</returns>
        private String CalculateRandomNumberString(Int32 length)
        {
            // Only zero is rejected. A negative length skips the loop and returns an empty string.
            if (length == 0)
            {
                throw new System.ArgumentException("length");
            }
            StringBuilder result = new StringBuilder();

            for (Int32 counter = 0; counter < length; counter++)
            {
                // Random.Next never returns its upper bound, so every digit here is 1 to 8. A 0 or
                // 9 never appears, and the string never starts with a zero.
                Int32 random = _randomizer.Next(1, 9);
                result.Append(random.ToString());
            }

            return result.ToString();
        }

        /// <summary>
        /// Calculates a random number with the given amount of numbers
        /// length = 10 => Result = 1234567890
        /// </summary>
        /// <param name="length">Number of digits of the result</param>
        /// <returns>Random number</returns>
        private UInt64 CalculateRandomNumber(Int32 length)
        {
            // Lengths 1 to 19 are accepted. Nineteen digits of at most 8, and a faktor of at most
            // 10^19, stay below UInt64.MaxValue. A negative length passes both checks, skips the
            // loop and returns 0.
            if (length == 0)
            {
                throw new System.ArgumentException("length");
            }
            else if (length > 19)
            {
                throw new System.ArgumentException("length");
            }

            UInt64 result = 0;
            UInt64 faktor = 1;

            for (Int32 counter = 0; counter < length; counter++)
            {
                Int32 actualNumber = _randomizer.Next(1, 9);
                // Digits are added from the least significant place upwards. Draws of 3 then 7
                // give 3 + 7 * 10 = 73. Since no digit is 0, the value always has exactly length
                // digits.
                result += (UInt64)actualNumber * faktor;
                faktor *= 10;
            }

            return result;
        }


        /// <summary>
        /// Split the given String in substrings which starts with # in sequence
        /// </summary>
        /// <param name="template">String to split</param>
        /// <returns>List of substrings</returns>
        private String[] SplitNumberTemplate(String template)
        {
            // A template without '#' comes back as a single element, unchanged.
            String[] result = new String[] { template };

            String startTempl = "#";

            if (template.Contains(startTempl))
            {
                List<String> resultList = new List<string>();
                // The placeholder part runs from the first '#' to the last '#', so any literal
                // characters between them belong to it and are later replaced by random digits.
                // "12#3#45" splits into "12", "#3#" and "45". "####" gives one part.
                Int32 firstPos = template.IndexOf(startTempl[0]);
                Int32 lastPos = template.LastIndexOf(startTempl[0]);

                // Fill before #
                if (firstPos > 0)
                {
                    resultList.Add(template.Substring(0, firstPos));
                }

                // Fill #
                resultList.Add(template.Substring(firstPos, lastPos - firstPos + 1));

                // Fill at the end
                if (lastPos < template.Length - 1)
                {
                    resultList.Add(template.Substring(lastPos + 1, (template.Length - (lastPos + 1))));
                }

                result = resultList.ToArray();
            }

            return result;
        }

        /// <summary>
        /// Creates a random number presentet as string using the given number definition string
        /// Available value for numberTemplate:
        /// 1234567890 => return 1234567890
        /// ################ => return a string with 16 random numbers
        /// 123#10###321310##### => return a string starting with 123, followed by 10 random numbers, followed by 321310 and eindet with 5 random numbers
        /// </summary>
        /// <param name="numberTemplate">A numberTemplate presentet by string</param>
        /// <returns>numbers presentet by string</returns>
        private String CreateRandomNumberString(String numberTemplate)
        {
            // A null or empty template is rejected before splitting.
            if (String.IsNullOrEmpty(numberTemplate))
            {
                throw new System.ArgumentNullException("numberTemplate");
            }

            String[] splitted = this.SplitNumberTemplate(numberTemplate);
            StringBuilder builder = new StringBuilder();

            foreach (String actualSplit in splitted)
            {
                // A part that starts with '#' becomes the same number of random digits, so the
                // output is always as long as the template. "12#3#45" becomes "12", three random
                // digits, then "45".
                if (actualSplit.StartsWith("#"))
                {
                    builder.Append(this.CalculateRandomNumberString(actualSplit.Length));
                }
                else
                {
                    builder.Append(actualSplit);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Creates a random number with the given amount of decimal numbers
        /// A numberTemplate can be specified as follow:
        /// 1234567890 => return 1234567890
        /// ################ => return a random numbers with 16 decimal places
        /// 123#10###321310##### => return a random number starting with 123, followed by 10 random numbers, followed by 321310 and eindet with 5 random numbers
        /// If the given template is longer than 20 chars the template was cut 20 chars
        /// A Chip-id must end with 1xxxxxxxxx ( xxxxxxxxx = serial nr) where x in range from 1-6
        /// </summary>
        /// <param name="numberTemplate">numberTemplate</param>
        /// <returns>Random number</returns>
        private UInt64 CreateRandomNumber(String numberTemplate)
        {
            if (String.IsNullOrEmpty(numberTemplate))
            {
                throw new System.ArgumentNullException("numberTemplate");
            }

            String templ = numberTemplate;

            // Longer templates are cut to their first 20 characters. A 20-character template then
            // has its first two characters replaced by "1" and a random digit from 1 to 6 (Next(1,
            // 7) never returns 7), so the length stays 20. For example, "00" followed by 18 '#'
            // becomes "1", one digit 1–6 and 18 digits 1–8.
            if (templ.Length > 20)
            {
                templ = templ.Substring(0, 20);
            }

            // if template has a length of 20 chars
            // overleap the 00 begin and check the 10 chars from the right to fit the dificult to read value of the magnetic strip
            if (templ.Length == 20)
            {
                // remove 1 and 0
                templ = templ.Remove(0, 2);
                // insert 1th 1
                templ = templ.Insert(0, "1");
                // insert random number between 1 and 6 at the 2nd pos
                templ = templ.Insert(1, _randomizer.Next(1, 7).ToString());
            }

            // The text must fit a UInt64, whose maximum is 18446744073709551615 (20 digits). Any
            // digit string of up to 19 characters fits. At 20 characters the forced leading "1"
            // and a second digit of at most 6 keep the value at or below 16888888888888888888.
            // Literal characters other than digits make UInt64.Parse throw a FormatException.
            return UInt64.Parse(CreateRandomNumberString(templ));
        }
        #endregion randomizing code segment

        #region Public Properites or Commands

        /// <summary>
        /// return the dummy port name for coder-simulator that is used the connection strigs of the communication object
        /// </summary>
        public override String PortName
        {
            get
            {
                return "SIM"; // this is only a dummy name; no real physical port is used by coder-simulator
            }
        }

        /// <summary>
        /// a switch to turn the recently writting backup on or off
        /// </summary>
        public Boolean ReadRecentlyWrittenDataCarrier
        {
            get
            {
                return this._readRecentlyWrittenDataCarrier;
            }
            set
            {
                this._readRecentlyWrittenDataCarrier = value;
            }
        }
        /// <summary>
        /// returns _recentlyWrittenDataCarrier; this object can be modified to change the data of the ticket
        /// at an specified position
        /// </summary>
        public DataCarrier RecentlyWrittenDataCarrier
        {
            get
            {
                return this._recentlyWrittenDataCarrier;
            }
            internal set
            {
                this._recentlyWrittenDataCarrier = value;
            }
        }

        /// <summary>
        /// returns _recentlyReadDataCarrier; this object can be modified to change the data of the ticket
        /// at an specified position
        /// </summary>
        public DataCarrier RecentlyReadDataCarrier
        {
            get
            {
                return this._recentlyReadDataCarrier;
            }
            internal set
            {
                this._recentlyReadDataCarrier = value;
            }
        }

        /// <summary>
        /// deletes all layers of the provided data carrier object whos laer action is delete;
        /// this is needed to simulate the correct deactivation functionality of a coder-simulator
        /// </summary>
        /// <param name="dataCarrier">the data carrier to modify</param>
        private void DeleteLayers(DataCarrier dataCarrier)
        {
            lock (this._synchronizer)
            {
                List<Layer> layerToRemove = new List<Layer>();
                foreach (Layer layer in dataCarrier.Layers)
                {
                    if (layer.LayerAction == LayerAction.Delete)
                    {
                        layerToRemove.Add(layer);
                    }
                }
                // Removal happens after the scan so that Layers is not changed while it is being
                // enumerated.
                foreach (Layer layer in layerToRemove)
                {
                    dataCarrier.Remove(layer);
                }
            }
        }

        /// <summary>
        /// simulates the event raising "ticket inserted" by the coder
        /// </summary>
        /// <param name="args"></param>
        public void RaiseTicketInserted(TicketInsertedEventArgs args)
        {
            // The behavior sees the insertion before any event handler does.
            if (Behavior != null)
            {
                Behavior.HandleOnTicketInserted(args.Position);
            }
            OnTicketInserted(args);
        }

        /// <summary>
        /// simulates the event raising "ticket removed" by the coder
        /// </summary>
        /// <param name="args"></param>
        public void RaiseTicketRemoved(TicketRemovedEventArgs args)
        {
            if (Behavior != null)
            {
                Behavior.HandleOnTicketRemoved(args.Position);
            }
            OnTicketRemoved(args);
        }

        public void RaisePowerStateChanged(PowerStateChangedEventArgs args)
        {
            DeviceSO.SetPowerState(args.PowerState);
        }

        public override void CheckClaimed()
        {
            lock (this._synchronizer)
            {
                // The first failing condition decides the error code: not initialized, then not
                // online, then not claimed.
                if (!IsInitialized())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotInitialized);
                }
                else if (!IsOnline())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotReady);
                }
                else if (!IsClaimed())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
                }
            }
        }

        public override Boolean IsAlive()
        {
            return base.IsAlive();
        }

        public override Boolean IsOnline()
        {
            return base.IsOnline();
        }

        public override Boolean IsClaimed()
        {
            return base.IsClaimed();
        }

        public override Boolean IsInitialized()
        {
            return base.IsInitialized();
        }

        /// <summary>
        /// print a ticket using a provided bitmap object
        /// </summary>
        /// <param name="imprint">the bitmap to use for printing</param>
        /// <param name="printParams">some printing params</param>
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
        {
            // Arguments are checked before the claim, so a null bitmap is reported even on an
            // unclaimed device.
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            }
            if (printParams == null)
            {
                throw new ArgumentNullException("printParams");
            }
            CheckClaimed();

            // PrintTicketImpl takes _synchronizer again. Monitor locks are reentrant on the same
            // thread, so this nesting does not block.
            lock (this._synchronizer)
            {
                PrintTicketImpl(imprint, printParams);

                // The 100 ms pause holds the lock, so other device calls wait as they would for a
                // real print.
                Thread.Sleep(100);
            }
        }


        #region ITicketPrinter implementation (without imprint)
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            TicketPrintResult result = new TicketPrintResult();

            CheckClaimed();

            lock (this._synchronizer)
            {
                PrintTicketImpl(printParams);

                if (printParams.Eject)
                {
                    Eject(DefaultEjectPosition);
                    result.Ejected = true;
                }

                Thread.Sleep(100);
            }
            return result;
        }
        #endregion ITicketPrinter implementation (without imprint)


        /// <summary>
        /// sets the default ticket imprint that is removed when a  new a data carrier will be read
        /// </summary>
        public void ClearPrintBuffer()
        {
            CheckClaimed();

            lock (this._synchronizer)
            {
                ClearPrintBufferImpl();
            }
        }

        /// <summary>
        /// sets the default ticket imprint that will be combined with the image to print
        /// </summary>
        /// <param name="imprint"></param>
        public void UpdatePrintBuffer(Bitmap imprint)
        {
            // Arguments are checked before the claim. The new imprint is merged into the stored
            // one, not put in its place.
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            }
            CheckClaimed();

            lock (this._synchronizer)
            {
                UpdatePrintBufferImpl(imprint);
            }
        }


        /// <summary>
        /// The size of the provided imprint shal be the effective ticket size, and
        /// must possess the given resolution. Otherwise, the original values of 
        /// the ticket imprint will be used.
        /// </summary>
        public Bitmap Imprint
        {
            get
            {
                // The lock guards only the reference. The returned bitmap is used by the caller
                // outside the lock and stays valid only until the next assignment.
                lock (this._imprintSynchronizer)
                {
                    return this._imprint;
                }
            }
            set
            {
                lock (this._imprintSynchronizer)
                {
                    // The stored bitmap belongs to this object. It is disposed here on every
                    // assignment and in ShutdownImpl, so anything still holding the instance
                    // returned by the getter holds a disposed bitmap afterwards.
                    if (this._imprint != null)
                    {
                        this._imprint.Dispose();
                        this._imprint = null;
                    }
                    if (value != null)
                    {
                        // A clone is stored, so the caller keeps ownership of the bitmap it passed
                        // and may dispose it right after the call.
                        this._imprint = (Bitmap)value.Clone();
                    }
                }
            }
        }

        #region ITicketPrinter2 implementation

        /// <summary>
        /// returns the TicketPrinterCapabilities of the underlying printer.
        /// </summary>
        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            get
            {
                return DeviceSO.Capabilities.PrintingCaps;
            }
        }

        /// <summary>
        /// prints a test card
        /// </summary>
        /// <param name="printParams"></param>
        public void PrintTestCard(TicketTestCardParams printParams)
        {
            // NOT implemented
            return;
        }
        #endregion ITicketPrinter2 implementation

        #region ITicketEraser implementation
        /// <summary>
        /// Erase mode
        /// </summary>
        public TicketEraseMode EraseMode
        {
            get
            {
                return this.eraseMode;
            }
            set
            {
                // Only the setter takes the lock. The getter reads the field directly.
                lock (this._synchronizer)
                {
                    this.eraseMode = value;
                }
            }
        }

        /// <summary>
        /// erases a ticket
        /// </summary>
        /// <param name="eraseParams"></param>
        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
        {
            TicketEraseResult result = new TicketEraseResult();

            CheckClaimed();

            lock (this._synchronizer)
            {
                // erase ticket
                EraseTicketImpl(eraseParams);

                // eject?
                if (eraseParams.Eject)
                {
                    // Eject moves the ticket only when it is at Internal.
                    Eject(DefaultEjectPosition);
                }

                if (eraseParams.Eject)
                {
                    result.Ejected = true;
                }
            }
            return result;
        }


        /// <summary>
        /// a function to get a count of trays inside the fiven hardware
        /// </summary>
        /// <returns></returns>
        public Int32 TrayCount
        {
            get { return this.trayCount; }
        }

        /// <summary>
        /// checks if the given value is a valid tray for the current hardware
        /// </summary>
        /// <param name="tray"></param>
        /// <returns>true, if the given value is a valid tray</returns>
        public bool IsValidTray(int tray)
        {
            // Tray numbers are zero-based. With trayCount at 3, the values 0, 1 and 2 are valid,
            // while the positions are named Tray1 to Tray3.
            return tray >= 0 && tray < this.trayCount;
        }

        /// <summary>
        /// gives a TicketPosition value that represents the current selected tray
        /// </summary>
        public TicketPosition CurrentTray
        {
            get { return this._currentTray; }
        }

        /// <summary>
        /// set the current tray in front of the coder
        /// </summary>
        /// <param name="tray"></param>
        public void PositionateTray(TicketPosition tray)
        {
            CheckClaimed();

            lock (this._synchronizer)
            {
                // Any position is stored as it is, with no check against the tray range. A feed
                // from a tray or leporello overwrites it.
                this._currentTray = tray;
            }
        }

        #endregion ITicketEraser implementation

        /// <summary>
        /// event that is raised when a ticket is removed from a ticket position
        /// </summary>
        public event EventHandler<TicketRemovedEventArgs> TicketRemoved;
        /// <summary>
        /// raises an TicketRemoved event
        /// </summary>
        /// <param name="args">event arguments to use for raising the event</param>
        protected virtual void OnTicketRemoved(TicketRemovedEventArgs args)
        {
            // Handlers run on the raising thread. A throwing handler stops the handlers after it
            // and the exception reaches the caller of RaiseTicketRemoved.
            if (this.TicketRemoved != null)
            {
                // nobody cares about potential exceptions that might occur in the event handler methods
                this.TicketRemoved(this, args);
            }
        }

        /// <summary>
        /// event that is raised when a ticket is inserted at a ticket position
        /// </summary>
        public event EventHandler<TicketInsertedEventArgs> TicketInserted;
        /// <summary>
        /// raises an TicketInserted event
        /// </summary>
        /// <param name="args">event arguments to use for raising the event</param>
        protected virtual void OnTicketInserted(TicketInsertedEventArgs args)
        {
            // Handlers run on the raising thread. A throwing handler stops the handlers after it
            // and the exception reaches the caller of RaiseTicketInserted.
            if (this.TicketInserted != null)
            {
                // nobody cares about potential exceptions that might occur in the event handler methods
                this.TicketInserted(this, args);
            }
        }

        /// <summary>
        /// Asynchronously opens the shutter and leaves instantly.
        /// </summary>
        public void OpenShutter()
        {
            CheckClaimed();

            lock (this._synchronizer)
            {
                OpenShutterImpl();
            }
        }

        /// <summary>
        /// closes the shutter
        /// </summary>
        public void CloseShutter()
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                CloseShutterImpl();
            }
        }

        protected virtual void OpenShutterImpl()
        {

        }

        /// <summary>
        /// This command closes the shutter.
        /// </summary>

        public virtual void CloseShutterImpl()
        {
        }

        /// <summary>
        /// Sets temperature in the optical reading area that activates (and deactivates) 
        /// the cooling fans. (BTMAX-13.20.20.00; 14.11.2005)
        /// </summary>
        /// <param name="freshAirOffTemp"></param>
        /// <param name="freshAirOnTemp"></param>
        public virtual void SetFreshAirLevel(Int32 freshAirOffTemp, Int32 freshAirOnTemp)
        {
            CheckClaimed();
        }

        public virtual void SetHeatingLevel(Int32 heatingOnTemp, int heatingOffTemp)
        {
            CheckClaimed();
        }

        public Co460.HeatingStatus GetHeatingStatus()
        {
            CheckClaimed();
            return new Co460.HeatingStatus(24, 30, 50, 33, 0, 25, 5, 10, 40, 45);
        }
        #endregion

        #region ICo460Device implementation

        public void EraseMagneticTicket(Boolean eject)
        {
            CheckClaimed();
            return;
        }

        public void WriteMagneticStripeData(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            CheckClaimed();
            return;
        }

        /// <summary>
        /// This command discards the current ticket in the coder to the retract outbox.
        /// (BTMAX-13.20.20.00; 14.11.2005)
        /// </summary>
        public void DiscardTicket()
        {
            // The discard overloads return without a claim check and leave the ticket position
            // unchanged.
            return;
        }
        public void DiscardTicket(Boolean suppressExc)
        {
            return;
        }

        public void DiscardTicket(TicketPosition destination)
        {
            return;
        }

        public void DiscardTicket(TicketPosition destination, Boolean suppressExc)
        {
            return;
        }

        public void DiscardAllTickets()
        {
            return;
        }

        public void DiscardAllTickets(Boolean suppressExc)
        {
            return;
        }

        public void DiscardAllTickets(TicketPosition destination)
        {
            return;
        }

        public void DiscardAllTickets(TicketPosition destination, Boolean suppressExc)
        {
            return;
        }

        /// <summary>
        /// Sets intensity for one scanner illumination LED. (BTMAX-13.20.20.00; 14.11.2005)
        /// </summary>
        public void SetScannerLedLightIntensity(Co460.ScannerLedPosition ledPosition,
            Int32 visibleIntensity, Int32 infraredIntensity)
        {
            return;
        }

        public void SwitchBarcodeScannerIRLed(Boolean onOff)
        {
            return;
        }

        public Co460.MagneticDataSettings GetMagneticDataSettings()
        {
            Co460.MagneticDataSettings magneticDataSettings = new Co460.MagneticDataSettings();
            return magneticDataSettings;
        }

        public Co460.MagneticDataSample GetMagneticDataSample(Int32 offset, Int32 size)
        {
            // offset and size are ignored. The sample is always empty.
            Co460.MagneticDataSample magneticDataSample = new Co460.MagneticDataSample(0, new Byte[0]);
            return magneticDataSample;
        }

        public MagneticTrackInfo RetrieveMagneticTrackInfo()
        {
            MagneticTrackInfo magneticTrackInfo = new MagneticTrackInfo();
            return magneticTrackInfo;
        }


        /// <summary>
        /// This command moves the ticket in either direction with the given speed and 
        /// the specified distance. (BTMAX-13.20.20.00; 14.11.2005)
        /// </summary>
        /// <param name="velocity">range: -25.6 to 25.4</param>
        /// <param name="distance">range: -127.0 to 127.0</param>
        public void MoveTicket(Single velocity, Single distance)
        {
            return;
        }

        public Boolean IsEquippedWith(Co460.UtilisationBits hardware)
        {
            return true;
        }

        public Co460.Utilisation GetDeviceEquipment()
        {
            // All known components are reported at 300 dpi each way, matching IsEquippedWith,
            // which always returns true. Barcode sizing uses PrintingCaps instead, not these
            // values.
            Co460.Utilisation utilisation = new Co460.Utilisation()
            {
                Bits = Co460.UtilisationBits.AllKnownComponents,
                PrinterResolutionX = 300,
                PrinterResolutionY = 300,
            };
            return utilisation;
        }

        /// <summary>
        /// Retrieves the utilisation of the device. (BTMAX-13.20.20.00; 14.11.2005)
        /// </summary>
        /// <returns>The utilisation of the device.</returns>
        public Co460.Utilisation RetrieveDeviceEquipment()
        {
            Co460.Utilisation utilisation = new Co460.Utilisation()
            {
                Bits = Co460.UtilisationBits.AllKnownComponents,
                PrinterResolutionX = 300,
                PrinterResolutionY = 300,
            };
            return utilisation;
        }


        /// <summary>
        /// Retrieves the card positions depending on the current ticket position.
        /// </summary>
        /// <returns></returns>
        public Co460.CardPositions RetrieveCardPositions()
        {
            Co460.CardPositions cardPositions = new Co460.CardPositions();
            // Only the field for the current position is marked Unknown, and all other fields keep
            // their defaults. Positions such as Tray1, FrontTray or Retract mark no field.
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



        /// <summary>
        /// Reconfigures the coding device. (BTMAX-13.20.20.00; 14.11.2005)
        /// </summary>
        /// <remarks >
        /// All queued commands are removed and all queued events are cancelled.
        /// All pending asynchronous calls are cancelled. (BTMAX-13.20.20.00; 14.11.2005)
        /// </remarks>
        public void Reconfigure()
        {
            CheckClaimed();
            // The fixed one-second pause holds no lock, so other calls can run meanwhile.
            Thread.Sleep(1000);
        }

        #endregion ICo460Device implementation


        /// <summary>
        /// list of available (and possibly eject-able) positions
        /// </summary>
        public TicketPosition[] AvailablePositions
        {
            get
            {
                return availablePositions;
            }
        }

        public TicketPosition[] SupportedTicketPositions
        {
            get
            {
                return availablePositions;
            }
        }

        /// <summary>
        /// gets / sets the current ticket position of the coder and the ticket
        /// </summary>
        public TicketPosition Current
        {
            get
            {
                return _currentTicketPosition;
            }
            internal set
            {
                _currentTicketPosition = value;
            }
        }

        #region ITicketTransporter implementation

        /// <summary>
        /// eject a ticket from a ticket handler to a designated eject position
        /// </summary>
        /// <param name="destination">the ticket position to eject to</param>
        public void Eject(TicketPosition destination)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                // Only a ticket at Internal is ejected. From any other position the call returns
                // without an error and the position stays as it is.
                if (this._currentTicketPosition == TicketPosition.Internal)
                {
                    EjectImpl(destination);
                }
            }
        }

        /// <summary>
        /// eject a ticket from a ticket handler to the default eject position
        /// </summary>
        public void Eject()
        {
            Eject(this._defaultEjectPosition);
        }

        /// <summary>
        /// eject a ticket from a ticket handler to a designated eject position
        /// </summary>
        /// <param name="ejectParams">the parameters holding the ticket position to eject to</param>
        public void Eject(TicketEjectParams ejectParams)
        {
            TicketPosition destination = this._defaultEjectPosition;
            // Without an explicit eject position, the default eject position is used.
            if (ejectParams.EjectPosition.HasValue)
            {
                destination = ejectParams.EjectPosition.Value;
            }
            Eject(destination);
        }

        /// <summary>
        /// gets the default eject position of the coder simulator
        /// </summary>
        public TicketPosition DefaultEjectPosition
        {
            get
            {
                return this._defaultEjectPosition;
            }
            set
            {
                // Only Front, FrontTray and Retract are accepted. The value is checked before the
                // lock is taken.
                if (value != TicketPosition.Front && value != TicketPosition.FrontTray && value != TicketPosition.Retract)
                {
                    throw new ArgumentException("invalid value for EjectPosition!", "value");
                }
                lock (this._synchronizer)
                {
                    SetDefaultEjectPositionImpl(value);
                }
            }
        }

        /// <summary>
        /// feed a ticket from an ticket position into the internal print position
        /// </summary>
        /// <param name="feedParams">the parameters holding the source ticket position to feed a ticket from</param>
        public void Feed(TicketFeedParams feedParams)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                // A fixed 900 ms timeout is passed on. Only a behavior sees it, because the
                // built-in feed ignores it.
                FeedImpl(feedParams.FeedPosition, 900);
            }

        }

        /// <summary>
        /// feed a ticket from an ticket position into the internal print position
        /// </summary>
        /// <param name="source">the source ticket position to feed a ticket from</param>
        /// <param name="timeout"></param>
        public void Feed(TicketPosition source, int timeout)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                FeedImpl(source, timeout);
            }
        }

        /// <summary>
        /// feed a ticket from an ticket position into the internal print position
        /// </summary>
        /// <param name="source">the source ticket position to feed a ticket from</param>
        public void Feed(TicketPosition source)
        {
            
            CheckClaimed();

            lock (this._synchronizer)
            {
                FeedImpl(source, 900);
            }
        }

        /// <summary>
        /// feed a ticket from the manual feed position into the internal print position
        /// </summary>
        public void Feed()
        {
            // The parameterless feed takes the ticket from the manual feed position.
            Feed(new TicketFeedParams(TicketPosition.Manual));
        }
        #endregion ITicketTransporter implementation

        /// <summary>
        /// check if the ticket is in the given position or not
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public Boolean IsTicketInPosition(TicketPosition position)
        {
            Boolean result = false;
            if( _currentTicketPosition == position )
            {
                result = true;
            }
            else if( position == TicketPosition.Tray1 ||
                position == TicketPosition.Tray2 ||
                position == TicketPosition.Tray3 ||
                position == TicketPosition.Leporello1 ||
                position == TicketPosition.Leporello2 )
            {
                // Tray and leporello positions always report a ticket, as if they were always
                // stocked. Every other position matches only the current ticket position.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// check if the ticket is in the given position or not.if the ticket is not in the given position and
        /// suppressException is set to false, the method will throw an exception.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="suppressException"></param>
        /// <returns></returns>
        public Boolean IsTicketInPosition(TicketPosition position, Boolean suppressException)
        {
            // suppressException is ignored. This overload never throws for a missing ticket.
            return IsTicketInPosition(position);
        }

        /// <summary>
        /// check if the ticket is in at least one of the given positions
        /// </summary>
        /// <param name="positionList">a list of possible ticket positions</param>
        /// <param name="suppressException">specify if an exception will be thrown or not</param>
        /// <returns></returns>
        public Boolean IsTicketInPosition(IList<TicketPosition> positionList, Boolean suppressException)
        {
            var result = false;
            // An empty list gives false. The search stops at the first position that reports a
            // ticket.
            foreach (var position in positionList)
            {
                result = IsTicketInPosition(position, suppressException);
                if (result)
                {
                    break;
                }
            }
            return result;
        }


        #region ITicketProducer

        /// <summary>
        /// creates generate a random data carrier for immediate production
        /// </summary>
        /// <param name="readParams"></param>
        /// <returns></returns>
        public DataCarrier CreateDataCarrierFromRandomOrFixedTemplate(DataCarrierReadParams readParams)
        {
            DataCarrier dataCarrier = null;

            // Branch order decides the ticket type. With randomizing off, a fixed chip id of 12
            // plus a barcode read position, or 0 plus a magnet read position, beats every other
            // requested position. Otherwise the first match in the order contactless, dip,
            // barcode, magnet is used. If none matches, null is returned.
            if (!this._useRandomizer && this._fixChipId == 12 && readParams.ContainsReadPosition(DataCarrierReadWritePosition.BarcodeScanner))
            {
                String serialNrStr = this._fixSerialNumber.ToString();
                dataCarrier = new DataCarrier(
                    IdentificationHelper.CreateBarcodeTicketIdentification(serialNrStr, BarcodeSymbology.Interleaved_2Of5));
                BarcodeLayer barcodeLayer = dataCarrier.AddNewBarcodeLayer(LayerAction.Read, BarcodeSymbology.Interleaved_2Of5, System.Text.Encoding.ASCII.GetBytes(serialNrStr));
                barcodeLayer.ReadDirection = BarcodeDirection.LeftToRight;
                barcodeLayer.ReadHeight = 100;
                barcodeLayer.ReadSide = TicketSide.Front;
            }
            else if (!this._useRandomizer && this._fixChipId == 0 && readParams.ContainsReadPosition(DataCarrierReadWritePosition.MagnetReader))
            {
                String serialNrStr = this._fixSerialNumber.ToString();
                dataCarrier = new DataCarrier(
                    IdentificationHelper.CreateMagnetTicketIdentification(serialNrStr, MagnetRecordingType.Iso));
                dataCarrier.AddNewMagnetLayer(LayerAction.Read, MagnetRecordingType.Iso, 1, 210, System.Text.Encoding.ASCII.GetBytes(serialNrStr));
            }
            // contactless chip
            else if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.InternalAntenna))
            {
                UInt32 chipid = this._fixChipId;
                // The fixed serial number is parsed even when the randomizer is on, so
                // FixSerialNumber must be a decimal UInt64 string for contactless and dip reads,
                // or UInt64.Parse throws.
                UInt64 serialNr = UInt64.Parse(this._fixSerialNumber);
                if (this._useRandomizer)
                {
                    // In the default unchecked context this cast keeps only the low 32 bits, so a
                    // generated value above 4294967295 wraps around. The default chip id template
                    // "1" always gives chip id 1.
                    chipid = (UInt32)CreateRandomNumber(this.RandomChipIdTemplate);
                    serialNr = CreateRandomNumber(this.RandomSerialNumberTemplate);
                }

                // The flag is set when the SerialNumberOnly bit is present among the read options.
                Boolean serialNrOnly = (readParams.ReadOption & DataCarrierReadOption.SerialNumberOnly) != 0;

                dataCarrier = new DataCarrier(
                    IdentificationHelper.CreateTicketIdentification(chipid, serialNr, serialNrOnly),
                    DataCarrierReadWritePosition.InternalAntenna,
                    CreateCardFlags(serialNr),
                    CreateChipInfo(serialNr));

            }
            else if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.ExternalAntenna))
            {
                UInt32 chipid = this._fixChipId;
                UInt64 serialNr = UInt64.Parse(this._fixSerialNumber);
                if (this._useRandomizer)
                {
                    chipid = (UInt32)CreateRandomNumber(this.RandomChipIdTemplate);
                    serialNr = CreateRandomNumber(this.RandomSerialNumberTemplate);
                }

                Boolean serialNrOnly = (readParams.ReadOption & DataCarrierReadOption.SerialNumberOnly) != 0;

                dataCarrier = new DataCarrier(
                    IdentificationHelper.CreateTicketIdentification(chipid, serialNr, serialNrOnly),
                    DataCarrierReadWritePosition.InternalAntenna,
                    CreateCardFlags(serialNr),
                    CreateChipInfo(serialNr));

            }
            else if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.BarcodeScanner))
            {
                String barcode = this._fixSerialNumber.ToString();
                if (this._useRandomizer)
                {
                    // Twenty random digits of 1 to 8 are used when randomizing. Otherwise the
                    // fixed serial number is used as it is.
                    barcode = CalculateRandomNumberString(20);
                }

                BarcodeSymbology symbology = BarcodeSymbology.Interleaved_2Of5;
                dataCarrier = new DataCarrier(
                    IdentificationHelper.CreateBarcodeTicketIdentification(barcode, symbology));
                BarcodeLayer barcodeLayer = dataCarrier.AddNewBarcodeLayer(LayerAction.Read, 
                    BarcodeSymbology.Interleaved_2Of5, System.Text.Encoding.ASCII.GetBytes(barcode));
                barcodeLayer.ReadDirection = BarcodeDirection.LeftToRight;
                barcodeLayer.ReadHeight = 100;
                barcodeLayer.ReadSide = TicketSide.Front;
            }
            else if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.MagnetReader))
            {
                String serialNrStr = this._fixSerialNumber.ToString();
                if (this._useRandomizer)
                {
                    // Ten random digits of 1 to 8 are used when randomizing.
                    serialNrStr = CalculateRandomNumberString(10);
                }

                dataCarrier = new DataCarrier(
                    IdentificationHelper.CreateMagnetTicketIdentification(serialNrStr, MagnetRecordingType.Iso));
                dataCarrier.AddNewMagnetLayer(LayerAction.Read, MagnetRecordingType.Iso, 1, 210, System.Text.Encoding.ASCII.GetBytes(serialNrStr));
            }

            return dataCarrier;
        }

        private static Iso15693ChipInfo CreateChipInfo(ulong serialNumber)
        {
            Iso15693ChipInfo result = new Iso15693ChipInfo(Iso15693ChipInfo.Iso15693ChipType.Undefined);

            // A serial number whose decimal text starts with "1614" takes its chip info from
            // Iso15693ChipInfo.Create. If that returns null, the default SamEvolution info is
            // kept.
            if (serialNumber.ToString().StartsWith("1614"))
            {
                Iso15693ChipInfo cardKeyInfo = Iso15693ChipInfo.Create(serialNumber);
                if (cardKeyInfo != null)
                {
                    result = cardKeyInfo;
                }
            }
            return result;
        }

        private static CardFlags CreateCardFlags(ulong serialNumber)
        {
            CardFlags result = new CardFlags();
            result.ManufacturerCategoryInfo = CardFlags.ManufacturerCategory.MifareCompatible;
            result.ManufacturerInfo = CardFlags.Manufacturer.Torvozo;
            result.ManufacturerName = "Sample Vendor - Coder Works";
            result.CardInformation = CardFlags.CardInfo.CountrySpecific;
            result.FormatInfo = CardFlags.Format.ProprietaryEncryption;

            // The same "1614" prefix sets FormatInfo to Proprietary here and Name to "Keycard"
            // below. All other serial numbers get ProprietaryEncryption and "Unformatted Ticket".
            // Keep both checks and CreateChipInfo on the same prefix.
            if (serialNumber.ToString().StartsWith("1614"))
            {
                result.FormatInfo = CardFlags.Format.Proprietary;
            }

            result.Name = "Unformatted Ticket";

            if (serialNumber.ToString().StartsWith("1614"))
            {
                result.Name = "Keycard";
            }

            result.StructureInfo = CardFlags.Structure.IsoId1Laminated;
            result.ThermalTypeInfo = CardFlags.ThermalType.ThermoReWriteFullSize;
            return result;
        }
        #endregion ITicketProducer

        #region ITicketReader implementation

        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            // An unmapped media type gives an empty array, which ReadDataCarrier rejects with an
            // ArgumentException.
            DataCarrierReadWritePosition[] positions = new DataCarrierReadWritePosition[0];
            switch (ticketMediaType)
            {
                case TicketMediaType.Barcode:
                    positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.BarcodeScanner };
                    break;
                case TicketMediaType.Magnetic:
                    positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.MagnetReader };
                    break;
                case TicketMediaType.Keycard:
                case TicketMediaType.Contactless:
                case TicketMediaType.Mifare:
                    positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.InternalAntenna };
                    break;
                case TicketMediaType.Undefined:
                    positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.ExternalAntenna };
                    break;
            }
            return positions;
        }

        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, Int32 timeout)
        {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }
            if (readParams.ReadPositions == null)
            {
                throw new ArgumentNullException("readParams", "the array of read positions must not be null!");
            }
            if (readParams.ReadPositions.Length == 0)
            {
                throw new ArgumentException("The length of the read position array in the readParams must not be 0!", "readParams");
            }

            // The trace text is built only when verbose tracing is active.
            if (Trace.IsActiveLevel("CoderSimulator", TraceLevel.Verbose))
            {
                Trace.Write("CoderSimulatorDevice.ReadDataCarrier() entered", TraceLevel.Verbose, TraceGroup, "CDL");
                StringBuilder input = new StringBuilder();
                input.Append("ReadDataCarrier() input: ");
                input.Append("Device=");
                input.Append(this.DeviceType);
                input.Append(", ");
                input.Append(feedParams.ToString());
                input.Append(", ");
                input.Append(readParams.ToString());
                input.Append(", ");
                input.Append("Timout=");
                input.Append(timeout.ToString());

                Trace.Write(input.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
            }
            DataCarrierReadResult result = new DataCarrierReadResult();
            CheckClaimed();

            lock (_synchronizer)
            {
                // if ticket is in the internal position (feed), read the ticket
                // normally it is not necessary to feed it again to read the ticket
                if (!IsTicketInPosition(TicketPosition.Internal))
                {
                    // Feeding happens only when the current position is not Internal, so a ticket
                    // already inside is read without a second feed.
                    FeedImpl(feedParams.FeedPosition, timeout);
                }
                DataCarrier dataCarrier = ReadDataCarrierImpl(readParams, timeout);

                result.AssignDataCarrier(dataCarrier);
                result.ReadingDevice = this;

                // eject the ticket
                if (readParams.Eject)
                {
                    this.Eject(DefaultEjectPosition);
                }
            }

            if (Trace.IsActiveLevel("CoderSimulator", TraceLevel.Verbose))
            {
                StringBuilder output = new StringBuilder();
                output.Append("CoderSimulatorDevice.ReadDataCarrier() finished -  data-carrier: ");
                output.Append(result.DataCarrier.Xml);
                Trace.Write(output.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
            }
            return result;
        }

        /// <summary>
        /// This function delivers the identircation and data from a current ticket located at the given read positions.
        /// If the ticket is not in a readable position, the coder may feed the ticket prior to the
        /// reading of the ticket.
        /// </summary>
        /// <param name="readParams">Information describes the read positions, like, where the ticket should located.</param>
        /// <param name="timeout">A timeout (-1 = no timeout) in milliseconds to specify a reading timeout, because read 
        /// operations might be take a while.</param>
        /// <returns>An identification object.</returns>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, Int32 timeout)
        {
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }
            if (readParams.ReadPositions == null)
            {
                throw new ArgumentNullException("readParams", "the array of read positions must not be null!");
            }
            if (readParams.ReadPositions.Length == 0)
            {
                throw new ArgumentException("The length of the read position array in the readParams must not be 0!", "readParams");
            }

            if (Trace.IsActiveLevel("CoderSimulator", TraceLevel.Verbose))
            {
                Trace.Write("CoderSimulatorDevice.ReadDataCarrier() entered", TraceLevel.Verbose, TraceGroup, "CDL");
                StringBuilder input = new StringBuilder();
                input.Append("ReadDataCarrier() input: ");
                input.Append("Device=");
                input.Append(this.DeviceType);
                input.Append(", ");
                input.Append(readParams.ToString());
                input.Append(", ");
                input.Append("Timout=");
                input.Append(timeout.ToString());

                Trace.Write(input.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
            }
            DataCarrierReadResult result = new DataCarrierReadResult();
            CheckClaimed();

            lock (_synchronizer)
            {
                // This overload never feeds. It reads the simulated carrier whatever the current
                // ticket position.
                DataCarrier dataCarrier = ReadDataCarrierImpl(readParams, timeout);

                result.AssignDataCarrier(dataCarrier);
                result.ReadingDevice = this;

                // eject the ticket
                if (readParams.Eject)
                {
                    Eject(DefaultEjectPosition);
                }
            }
            if (Trace.IsActiveLevel("CoderSimulator", TraceLevel.Verbose))
            {
                StringBuilder output = new StringBuilder();
                output.Append("CoderSimulatorDevice.ReadDataCarrier() finished -  data-carrier: ");
                output.Append(result.DataCarrier.Xml);
                Trace.Write(output.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
            }
            return result;
        }

        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            CheckClaimed();
            // The dip antenna always reports a carrier. Other antennas report one only after a
            // read that a later print has not cleared.
            if (antenna == DataCarrierReadWritePosition.ExternalAntenna)
            {
                return true;
            }
            return RecentlyReadDataCarrier != null;
        }
        #endregion ITicketReader implementation

        #region ITicketWriter implementation
        /// <summary>
        /// write to a data-carrier
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            CheckClaimed();
            lock (_synchronizer)
            {
                // Writing comes before the eject, and the eject only moves a ticket that is at
                // Internal.
                WriteDataCarrierImpl(dataCarrier);
                // Eject ticket
                if (writeParams.Eject)
                {
                    Eject(DefaultEjectPosition);
                }
            }
        }

        /// <summary>
        /// Send a identification object to the device.
        /// </summary>
        /// <param name="dataCarrier">Dataset with identification, which should be write.</param>
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            CheckClaimed();

            lock (this._synchronizer)
            {
                WriteDataCarrierImpl(dataCarrier);
            }

        }

        /// <summary>
        /// sends a barcode layer after printing the ticket
        /// </summary>
        /// <param name="dataCarrier"></param>
        private void SendBarcodeLayer(DataCarrier dataCarrier)
        {
            // Layers with empty data are skipped, so an empty barcode layer leaves the imprint
            // untouched.
            foreach (BarcodeLayer barcodeLayer in dataCarrier.RetrieveLayers<BarcodeLayer>())
            {
                // only layers containing data are sent
                if (barcodeLayer.GetData().Length != 0)
                {
                    // send barcode
                    SendBarcodeLayer(barcodeLayer);
                }
            }
        }

        /// <summary>
        /// sends a barcode layer after printing the ticket
        /// </summary>
        /// <param name="barcodeLayer"></param>
        private void SendBarcodeLayer(BarcodeLayer barcodeLayer)
        {
            TicketPrinterCapabilities printerCaps = this.Capabilities.PrintingCaps;

            // create an empty bitmap if none exists
            if (this.Imprint == null)
            {
                // The blank imprint is the printer width and height, truncated to whole pixels, in
                // 24-bit RGB and white. It gives barcodes a canvas when nothing has been printed
                // yet.
                Bitmap bitmap = new Bitmap(printerCaps.Width, printerCaps.Height, PixelFormat.Format24bppRgb);
                bitmap.SetResolution(printerCaps.HorizontalResolution, printerCaps.VerticalResolution);

                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                    graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                    graphics.SmoothingMode = SmoothingMode.None;
                    graphics.Clear(Color.White);
                }
                Imprint = bitmap;
                bitmap.Dispose();
            }

            Bitmap result = (Bitmap)this.Imprint.Clone();

            using (Graphics graphics = Graphics.FromImage(result))
            {
                // Pixel units make barcodeRect, computed in pixels above, land where intended.
                graphics.PageUnit = GraphicsUnit.Pixel;

                // A Graphics made from a bitmap reports that bitmap's resolution. A blank imprint
                // gets the printer resolution from the capabilities, so the conversion follows the
                // imprint, not the screen.
                float dpi_x = graphics.DpiX;
                float dpi_y = graphics.DpiY;

                // position
                PointF position = new PointF(1.0f, 63.0f);
                if (barcodeLayer.WritePosition != null)
                {
                    position = new PointF(barcodeLayer.WritePosition.X, barcodeLayer.WritePosition.Y);
                }

                // millimeters / 25.4 is for each inch and some resolutions need to fit in the printer resoltuion
                Point imageRect = new Point();
                // Millimeters become pixels as dpi * mm / 25.4, truncated. At 300 dpi the default
                // origin of 1 mm, 63 mm gives 11, 744.
                imageRect.X = (int)(dpi_x * (position.X / 25.4f)); // int X = position left x-axis 
                imageRect.Y = (int)(dpi_y * (position.Y / 25.4f)); // int Y = position upper y-axis 

                // size
                SizeF size = new SizeF(53.0f, 10.0f);
                if (barcodeLayer.WritePosition != null)
                {
                    size = new SizeF(barcodeLayer.WritePosition.Width, barcodeLayer.WritePosition.Height);
                }
                Size imageSize = new Size();
                // At 300 dpi the default size of 53 mm by 10 mm gives 625 by 118 pixels.
                imageSize.Width = (int)(dpi_x * (size.Width / 25.4f));
                imageSize.Height = (int)(dpi_y * (size.Height / 25.4f));

                // angle
                float angle = 0.0f;
                if (barcodeLayer.WritePosition != null)
                {
                    angle = barcodeLayer.WritePosition.Angle;
                }

                // aligment
                StringAlignment alignment = StringAlignment.Center;
                if (barcodeLayer.WritePosition != null)
                {
                    alignment = barcodeLayer.WritePosition.Alignment;
                }

                // Prepare bitmap print
                Rectangle barcodeRect = new Rectangle();
                barcodeRect.X = imageRect.X;
                barcodeRect.Y = imageRect.Y;
                barcodeRect.Width = imageSize.Width;
                barcodeRect.Height = imageSize.Height;

                // Layer data is read as ASCII digits, as written by the barcode branches of
                // CreateDataCarrierFromRandomOrFixedTemplate.
                String barcode = System.Text.Encoding.ASCII.GetString(barcodeLayer.GetData());

                Barcodes.BarcodeGenerator.Resolution resolution = new Barcodes.BarcodeGenerator.Resolution(dpi_x, dpi_y);
                Barcodes.BarcodeGenerator barcodeGenerator = new Barcodes.BarcodeGenerator();
                // The generated barcode image is disposed once it has been drawn into the clone.
                using (Image image = barcodeGenerator.EncodeInterleaved2of5(barcode, resolution, size, alignment))
                {
                    GraphicsHelper.DrawBitmap(
                        graphics, image, barcodeRect, angle, RotationMode.TopLeft);
                }
            }

            // Every barcode layer goes through a clone-and-assign cycle, so several layers add up
            // on one imprint.
            Imprint = result;
            result.Dispose();
        }


        #endregion ITicketWriter implementation

        #region ITicketTransporter implementation
        /// <summary>
        /// Transports a ticket from one ticket position to another.
        /// The method is blocking, while data carrier is moved into the
        /// outbox.
        /// </summary>
        /// <param name="source">The source orientation.</param>
        /// <param name="destination">The destination orientation.</param>
        public void Transport(TicketPosition source, TicketPosition destination)
        {
            CheckClaimed();
            lock (_synchronizer)
            {
                // The called overload checks the claim and takes the lock again. Both are
                // reentrant on the same thread.
                Transport(source, destination, TransportOptions.None);
            }
        }

        /// <summary>
        /// Transports a ticket from one ticket position to another.
        /// The method is blocking, while data carrier is moved into the
        /// outbox.
        /// </summary>
        /// <param name="source">The source orientation.</param>
        /// <param name="destination">The destination orientation.</param>
        /// <param name="options">An optional parameter which enables 
        /// the method to be non-blocking.</param>
        public void Transport(TicketPosition source, TicketPosition destination, TransportOptions options)
        {
            CheckClaimed();
            lock (_synchronizer)
            {
                TransportImpl(source, destination, options);
            }
        }

        #endregion ITicketTransporter

        #region ITicketProducer implementation
        /// <summary>
        /// this method initializes the coder simulator for production.
        /// 
        /// </summary>
        /// <param name="productionContext"></param>
        private void AssignNewProductionContext(CoderSimulatorProductionContext productionContext)
        {
            lock (this._productionContextSynchronizer)
            {
                if (this._productionContext != null)
                {
                    throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
                }
                this._productionContext = productionContext;
            }
        }

        /// <summary>
        /// this method resets the coder simulator after processing all required simulation processings.
        /// 
        /// </summary>
        private void ClearProductionContext()
        {
            lock (this._productionContextSynchronizer)
            {
                this._productionContext = null;
            }
        }


        private Boolean InProductionMode()
        {
            lock (this._productionContextSynchronizer)
            {
                return (this._productionContext != null);
            }
        }

        private CoderSimulatorProductionContext ProductionContext
        {
            get
            {
                lock (this._productionContextSynchronizer)
                {
                    return this._productionContext;
                }
            }
        }
        /// <summary>
        /// Initializes the production / closing/encryption process of a ticket. 
        /// Feed, read, write and print a ticket.
        /// </summary>
        /// <param name="prodParamsList"></param>
        public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                // Defaults apply for every parameter type not in the list. The feed source
                // defaults to Internal.
                ProductionParams prodParams = new ProductionParams();
                TicketFeedParams feedParams = new TicketFeedParams();
                feedParams.FeedPosition = TicketPosition.Internal;
                DataCarrierReadParams readParams = new DataCarrierReadParams();
                DataCarrierWriteParams writeParams = new DataCarrierWriteParams();
                TicketPrintParams printParams = new TicketPrintParams();
                TicketEraseParams eraseParams = new TicketEraseParams();

                // Parameters are matched by type, and a later entry of the same type replaces an
                // earlier one. A null entry fails every "is" test and throws a
                // NullReferenceException at the GetType() check.
                for (Int32 iCountParams = 0; iCountParams < prodParamsList.Length; iCountParams++)
                {
                    if (prodParamsList[iCountParams] is ProductionParams)
                    {
                        prodParams = (ProductionParams)prodParamsList[iCountParams];
                    }
                    else if (prodParamsList[iCountParams] is TicketFeedParams)
                    {
                        feedParams = (TicketFeedParams)prodParamsList[iCountParams];
                    }
                    else if (prodParamsList[iCountParams] is DataCarrierWriteParams)
                    {
                        writeParams = (DataCarrierWriteParams)prodParamsList[iCountParams];
                    }
                    else if (prodParamsList[iCountParams] is TicketPrintParams)
                    {
                        printParams = (TicketPrintParams)prodParamsList[iCountParams];
                    }
                    else if (prodParamsList[iCountParams] is TicketEraseParams)
                    {
                        eraseParams = (TicketEraseParams)prodParamsList[iCountParams];
                    }
                    else if (prodParamsList[iCountParams].GetType() == typeof(DataCarrierReadParams))
                    {
                        // Read params match by exact type only. A subclass of
                        // DataCarrierReadParams is taken by an earlier "is" branch if it fits one,
                        // or is ignored.
                        readParams = (DataCarrierReadParams)prodParamsList[iCountParams];
                    }
                }

                CoderSimulatorProductionContext productionContext = new CoderSimulatorProductionContext(
                    prodParams,
                    feedParams,
                    writeParams,
                    printParams,
                    eraseParams);

                // This throws TicketProductionInterference while an earlier context is still set.
                // The context is stored before the behavior runs, so if
                // InitializeTicketProductionImpl throws, the context stays set until
                // FinalizeTicketProduction.
                AssignNewProductionContext(productionContext);

                InitializeTicketProductionImpl(prodParamsList);
            }
        }

        /// <summary>
        /// Produces a ticket. If the data carrier is not in the internal position, it will 
        /// be fed into the print position using the previously passed feed parameters.
        /// The data carrier will be read, maybe printed, encrypted, written, maybe 
        /// printed.
        /// Optionally, it will be ejected too.
        /// 
        /// The method will return before all tasks are finished.
        /// </summary>
        public void ProduceNow()
        {
            CheckClaimed();

            // The context is read without holding _synchronizer. Eject takes the lock itself.
            CoderSimulatorProductionContext context = this.ProductionContext;
            if (context != null)
            {
                if (context.ProdParams.Eject)
                {
                    // ProduceNow honours the eject position from the context. Produce always uses
                    // the default eject position.
                    TicketPosition destination = this._defaultEjectPosition;
                    if (context.EjectPosition.HasValue)
                    {
                        destination = context.EjectPosition.Value;
                    }
                    Eject(destination);
                }
            }
        }

        /// <summary>
        /// Finalizes the production process and frees the provided ticket objects. 
        /// </summary>
        public void FinalizeTicketProduction()
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                // The context is cleared before the behavior runs, so even if
                // FinalizeTicketProductionImpl throws, a new production can be initialized.
                ClearProductionContext();

                FinalizeTicketProductionImpl();
            }
        }

        /// <summary>
        /// Initializes the production / closing/encryption process of a ticket. 
        /// Feed, read, write and print a ticket.
        /// </summary>
        /// <param name="prodParamsList"></param>
        public void InitProduction(params ProductionParamsBase[] prodParamsList)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                InitProductionImpl(prodParamsList);
            }
        }
        #endregion ITicketProducer implementation

        #region ITicketProducer2 implementation
        /// <summary>
        /// Reads a ticket, if found at an ticket position. The device will feed the ticket
        /// into the internal position if the ticket is not found in the internal 
        /// position. Finally, the ticket can be ejected. The product code will return the found
        /// ticket type and the serial number.
        /// </summary>
        /// <param name="feedParams">Information describes the read positions, like, where the ticket should located.</param>
        /// <param name="readParams">Information describes the read positions, like, where the ticket should located.</param>
        /// <param name="timeout">A timeout (-1 = no timeout) in milliseconds to specify a reading timeout, because read 
        /// operations might be take a while.</param>
        /// <returns>An identification object.</returns>
        public DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, Int32 timeout)
        {
            DataCarrier result = null;

            CheckClaimed();
            lock (this._synchronizer)
            {
                // if ticket is in the internal position (feed), read the ticket
                // normally it is not necessary to feed it again to read the ticket
                if (!IsTicketInPosition(TicketPosition.Internal))
                {
                    // Same feed-then-read rule as ReadDataCarrier, but without argument checks or
                    // tracing. The carrier is returned directly.
                    FeedImpl(feedParams.FeedPosition, timeout);
                }
                result = ReadDataCarrierImpl(readParams, timeout);

                // eject the ticket
                if (readParams.Eject)
                {
                    Eject(DefaultEjectPosition);
                }
            }
            return result;
        }


        /// <summary>
        /// sets an imprint for the next print
        /// </summary>
        /// <param name="imprint"></param>
        public void SetImprint(Bitmap imprint)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                // A null imprint passes the claim check and is then rejected by
                // UpdatePrintBufferImpl.
                UpdatePrintBufferImpl(imprint);
            }
        }

        /// <summary>
        /// Sets an imprint for the next print.
        /// </summary>
        /// <param name="imprint">the imprint to print to the ticket</param>
        public void SetImprint(Bitmap imprint, SizeF originalSize)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                // originalSize is ignored. The imprint is merged exactly as in UpdatePrintBuffer.
                UpdatePrintBufferImpl(imprint);
            }
        }

        /// <summary>
        /// sets an imprint for the next print
        /// </summary>
        /// <param name="imprint"></param>
        /// <param name="printParams"></param>
        public void SetImprint(Bitmap imprint, TicketPrintParams printParams)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                // printParams is ignored. The imprint is merged exactly as in UpdatePrintBuffer.
                UpdatePrintBufferImpl(imprint);
            }
        }

        /// <summary>
        /// sets a data carrier for the next write
        /// </summary>
        /// <param name="dataCarrier"></param>
        public void SetDataCarrier(DataCarrier dataCarrier)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                // Same effect as WriteDataCarrier. A clone is stored and barcode layers are
                // rendered into the imprint at once.
                WriteDataCarrierImpl(dataCarrier);
            }
        }

        /// <summary>
        /// sets a data carrier for the next write
        /// </summary>
        /// <param name="dataCarrier"></param>
        /// <param name="writeParams"></param>
        public void SetDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            CheckClaimed();
            lock (this._synchronizer)
            {
                // writeParams is ignored here, so unlike WriteDataCarrier(dataCarrier,
                // writeParams) this never ejects.
                WriteDataCarrierImpl(dataCarrier);
            }
        }

        /// <summary>
        /// this function can be used to Produce a ticket already initialized for production using that
        /// production parameters from InitializeTicketProduction.
        /// this function eject the ticket to the position specidied in the given production arguments.
        /// </summary>
        /// <remarks>
        /// all used resources (device, ticket) couldn't released and cannot be used for other tasks.
        /// </remarks>
        /// <exception cref="DeviceException">currently no tickets can be produced</exception>
        public void Produce()
        {
            CheckClaimed();

            CoderSimulatorProductionContext context = this.ProductionContext;
            // With no production context this does nothing.
            if (context != null)
            {
                if (context.ProdParams.Eject)
                {
                    Eject();
                }
            }
        }

        /// <summary>
        /// finalize the production process and restore the device state for other tasks
        /// </summary>
        /// <remarks>
        /// all used resources (device, ticket) can released and used for other tasks.
        /// </remarks>
        public void EndProduction()
        {
            // Unlike FinalizeTicketProduction, this neither checks the claim nor clears the
            // production context. A later InitializeTicketProduction still fails until
            // FinalizeTicketProduction has run.
            lock (this._synchronizer)
            {
                EndProductionImpl();
            }
        }
        #endregion ITicketProducer2


        #region ITicketPrinter2
        /// <summary>
        /// eject the ticket inside the coder (refers to TIN TinEjectTicket)
        /// </summary>
        public void EjectTicket()
        {
            CheckClaimed();

            lock (this._synchronizer)
            {
                // Same rule as Eject(): only a ticket at Internal moves, and it goes to the
                // default eject position.
                if (this._currentTicketPosition == TicketPosition.Internal)
                {
                    EjectImpl(_defaultEjectPosition);
                }
            }
        }
        #endregion ITicketPrinter2


        #region ICleanable implementation
        /// <summary>
        /// Begin a cleaning cycle
        /// </summary>
        public void StartCleaningCycle()
        {
            CheckClaimed();
        }

        /// <summary>
        /// Begins a cleaning cycle with a max. timeout for coder with transport unit
        /// </summary>
        /// <param name="feedTimeout"></param>
        public void StartCleaningCycle(Int32 feedTimeout)
        {
            // Integer division halves the timeout, so 901 gives 450 ms. -1 gives 0 and returns at
            // once. -2 and -3 give -1, which Thread.Sleep treats as infinite. -4 and below make
            // Thread.Sleep throw an ArgumentOutOfRangeException. No lock is held while sleeping.
            CheckClaimed();

            // simulate a cleaning cycle lasting half of the timeout
            Thread.Sleep(feedTimeout / 2);
        }

        /// <summary>
        /// Begins a calibration cycle with a max. timeout
        /// </summary>
        /// <param name="feedTimeout"></param>
        public void StartCalibrationCycle(Int32 feedTimeout)
        {
            // Same halving and negative-value rules as StartCleaningCycle(Int32).
            CheckClaimed();

            // simulate a calibration cycle lasting half of the timeout
            Thread.Sleep(feedTimeout / 2);
        }
        #endregion ICleanable implementation

        #region IDrawer implementation
        /// <summary>
        /// Opens the drawer
        /// </summary>
        public void OpenDrawer()
        {
            CheckClaimed();
        }

        /// <summary>
        /// Returns the actual status of the device
        /// </summary>
        public DrawerState DrawerState
        {
            get
            {
                // Always Closed. OpenDrawer does not change it.
                return DrawerState.Closed;
            }
        }

        /// <summary>
        /// Gives the current drawer state of the drawer
        /// </summary>
        /// <returns>Closed or Open</returns>
        public DrawerState GetDrawerState()
        {
            return DrawerState.Closed;
        }
        #endregion IDrawer implementation


        #region IUpdatable implementation
        public String DeviceSerialNumber
        {
            get
            {
                // Both identifiers return the same base SerialNumber.
                return SerialNumber;
            }
        }

        public String DeviceId
        {
            get
            {
                return SerialNumber;
            }
        }

        public Boolean IsWirelessConnection()
        {
            return false;
        }
        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            return new FileFilterCollection();
        }

        public Boolean IsFirmwareFileNameCorrect(string fileName)
        {
            // No file name is accepted, and the update methods below do nothing.
            return false;
        }

        public Boolean CanHandleFirmwareFile(string fileName)
        {
            return false;
        }

        public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            Collection<FirmwareUpdate> firmwareUpdatesColl = new Collection<FirmwareUpdate>();

            return firmwareUpdatesColl;
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(String directory)
        {
            Collection<FirmwareUpdate> firmwareUpdatesColl = new Collection<FirmwareUpdate>();

            return firmwareUpdatesColl;
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(String directory, SearchOption searchOption)
        {
            return CheckFirmwareUpdate(directory);
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(String directory, SearchOption searchOption, Boolean useDirectoryVersion)
        {
            return CheckFirmwareUpdate(directory);
        }

        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
        }

        public void UpdateFirmware(String fileName)
        {
        }

        public void UpdateFirmware(String fileName, Int32 subDeviceId)
        {
        }

        #endregion IUpdatable implementation

        #region IDataCarrierReaderAsync implementation

        /// <summary>
        /// Event that is fired when the device read a data carrier
        /// </summary>
        public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;

        /// <summary>
        /// raises the event <see cref="DataCarrierRead"/>
        /// </summary>
        /// <param name="args">arguments to use for raising the event</param>
        protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
        {
            if (this.DataCarrierRead != null)
            {
                // nobody cares about potential exceptions that might occur in the event handler methods
                this.DataCarrierRead(this, args);
            }
        }


        private void ReadingDevice_AsyncReadTicketFinished(DataCarrierReadEventArgs args)
        {
            EventsHelper.FireAsync(this.DataCarrierRead, this, args);
        }



        /// <summary>
        /// Starts an asynchronous read and returns an instance of Task<DataCarrier> that could used to get 
        /// the uses the ticket identification as a result.
        /// Using Wait() of the Task that return Task you can block until data carrier is read, using the property Result you get 
        /// instance of data carrier.
        /// Use ContinueWith(Action<DataCarrier>) to await the read operation.
        /// this function fires no event to notify. 
        /// </summary>
        /// <param name="feedParams">Information how to feed the data carrier</param>
        /// <param name="readParams">Information describes the read positions, like, where the ticket should located.</param>
        /// <returns>a task that returns the read data carrier</returns>
        public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams)
        {
            CheckClaimed();
            return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, null);
        }

        /// <summary>
        /// Starts an asynchronous read and returns an instance of Task<DataCarrier> that could used to get 
        /// the uses the ticket identification as a result. but can cancelled via the providec cancel token.
        /// Using Wait() of the Task that return Task you can block until data carrier is read, using the property Result you get 
        /// instance of data carrier.
        /// Use ContinueWith(Action<DataCarrier>) to await the read operation.
        /// this function fires no event to notify. 
        /// </summary>
        /// <param name="feedParams">Information how to feed the data carrier</param>
        /// <param name="readParams">Information describes the read positions, like, where the ticket should located.</param>
        /// <param name="cancelToken">the token that could be used for cancel the read operation</param>
        /// <returns>a task that returns the read data carrier</returns>
        public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, System.Threading.CancellationToken cancelToken)
        {
            CheckClaimed();
            return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, cancelToken, null);
        }

        /// <summary>
        /// Starts an asynchronous read and returns an instance of Task<DataCarrier> that could used to get 
        /// the uses the ticket identification as a result.
        /// Using Wait() of the Task that return Task you can block until data carrier is read, using the property Result you get 
        /// instance of data carrier.
        /// Use ContinueWith(Action<DataCarrier>) to await the read operation.
        /// this function fires no event to notify. 
        /// </summary>
        /// <param name="feedParams">Information how to feed the data carrier</param>
        /// <param name="readParams">Information describes the read positions, like, where the ticket should located.</param>
        /// <param name="cancelToken">the token that could be used for cancel the read operation</param>
        /// <param name="finishedCallback">A callback that get called if the read operation has finished or canceled</param>
        /// <returns>a task that returns the read data carrier</returns>
        public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, System.Threading.CancellationToken cancelToken, Action<DataCarrierReadEventArgs> finishedCallback)
        {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            CheckClaimed();
            return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, cancelToken, finishedCallback);
        }

        /// <summary>
        /// Start a continuous ticket reading that fires an asynchronous event when a ticket was read.
        /// the event handler must registerd to DataCarrierRead
        /// </summary>
        /// <param name="feedParams">Information how to feed the data carrier</param>
        /// <param name="readParams">Information describes the read positions, like, where the ticket should located.</param>
        public void StartReadTicketContinuous(TicketFeedParams feedParams, DataCarrierReadParams readParams)
        {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            // A missing handler is only traced. The read still starts and its results have no
            // listener.
            if (this.DataCarrierRead == null)
            {
                Trace.Write("CoderSimulatorDevice.StartReadTicketContinuous() - no event handler defined!", TraceLevel.Verbose, TraceGroup, "CDL");
            }

            CheckClaimed();
            // Finished reads are passed to ReadingDevice_AsyncReadTicketFinished, which forwards
            // them to DataCarrierRead.
            StartContinuousReadTicketImpl(this, feedParams, readParams, TraceGroup, ReadingDevice_AsyncReadTicketFinished);
        }


        /// <summary>
        /// Starts an asynchronous read and returns an instance of Task<DataCarrier> that could used to get 
        /// the uses the ticket identification as a result.
        /// Using Wait() of the Task that return Task you can block until data carrier is read, using the property Result you get 
        /// instance of data carrier.
        /// Use ContinueWith(Action<DataCarrier>) to await the read operation.
        /// </summary>
        /// <param name="feedParams">Information how to feed the data carrier</param>
        /// <param name="readParams">Information describes the read positions, like, where the ticket should located.</param>
        /// <param name="finishedCallback">A callback that get called if the read operation has finished or canceled</param>
        /// <returns>a task that returns the read data carrier</returns>
        public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, Action<DataCarrierReadEventArgs> finishedCallback)
        {
            CheckClaimed();
            return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, finishedCallback);
        }

        /// <summary>
        /// stop the actual read operation
        /// </summary>
        public void StopReadTicket()
        {
            // No claim check here, so a running read can be stopped after the device is released.
            StopReadTicketImpl(TraceGroup, 1000);
        }

        /// <summary>
        /// returns an <see cref="IAsyncResult"/> object that represents the state of the eventually 
        /// running asynchronous method call.
        /// </summary>
        public IAsyncResult ReadTicketAsyncOperation
        {
            get
            {
                return this.ReadTicketAsyncOperationImpl;
            }
        }
        #endregion IDataCarrierReaderAsync implementation

        #region   protected part
        /// <summary>
        /// initializes the device using the given option
        /// </summary>
        /// <param name="deviceInitOptions"></param>
        protected virtual void InitializeImpl(DeviceInitializeOptions deviceInitOptions)
        {
            // This is the only initialization check. Every Initialize and BeginInitialize rejects
            // a configuration that is not a CoderSimulatorConfig.
            if (!( this.Configuration is CoderSimulatorConfig ))
            {
                throw new InvalidOperationException("Specified configuration must be of type CoderSimulatorConfig");
            }
        }

        /// <summary>
        /// this functions makes a service object useless, and set its 'initialized state' to false,
        /// and the device 'offline'. further use of that service object instance should throw an
        /// exception. an explizit stop may be implemented. but all pending implementation has to
        /// be removed from the service object
        /// e.g. deleting the event handler, calling of 'Dispose' on an SerialPort instance...
        /// </summary>
        protected virtual void ShutdownImpl()
        {
            // The imprint is disposed at shutdown. A later barcode render starts again from a
            // blank bitmap.
            lock (this._imprintSynchronizer)
            {
                if (this._imprint != null)
                {
                    this._imprint.Dispose();
                    this._imprint = null;
                }
            }
        }
        /// <summary>
        /// this function is called whenever the device was claimed/locked
        /// </summary>
        protected virtual void OnDeviceClaimedImpl()
        {
        }

        /// <summary>
        /// this function is called whenever the device was released/unlocked
        /// </summary>
        protected virtual void OnDeviceReleasedImpl()
        {
        }

        /// <summary>
        /// This command is used to print any token in an immediate fashion. (BTMAX-13.20.20.00; 14.11.2005)
        /// </summary>
        /// <exception cref="DeviceException"></exception>
        protected virtual void PrintTicketImpl(Bitmap imprint, TicketPrintParams printParams)
        {
            // Assigning Imprint replaces the buffer rather than merging into it. Clearing the last
            // read makes IsDataCarrierPresent report false for non-dip antennas until the next
            // read.
            lock (this._synchronizer)
            {
                // keep the latest image in global _imprint object
                this.Imprint = imprint;

                // force new read of the serialnumber from the device
                this.RecentlyReadDataCarrier = null;
            }
        }


        /// <summary>
        /// this command is used to print any token in an immediate fashion without imprint
        /// </summary>
        protected virtual void PrintTicketImpl(TicketPrintParams printParams)
        {
            lock (this._synchronizer)
            {
                // force new read of the serialnumber from the device
                this.RecentlyReadDataCarrier = null;
            }
        }

        /// <summary>
        /// clears the current stored imprint to clear the internal print buffer;
        /// the next print won't contain merged data from a previous taret imprint.
        /// </summary>
        protected virtual void ClearPrintBufferImpl()
        {
            // Assigning null disposes the stored bitmap.
            this.Imprint = null;
        }
        /// <summary>
        /// updates the internal print buffer provided in the imprint bitmap. the next print will
        /// contain the merged data of any previously set target imprint.
        /// </summary>
        /// <param name="imprint"></param>
        protected virtual void UpdatePrintBufferImpl(Bitmap imprint)
        {
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            }

            // With no stored imprint, the first one is kept as it is, white areas included.
            if (this.Imprint == null)
            {
                this.Imprint = imprint;  // we just save the new picture
            }
            else
            {

                // Drawing goes onto a clone. Assigning it back through Imprint disposes the old
                // buffer and stores another clone.
                Bitmap target = (Bitmap)this.Imprint.Clone();
                using (ImageAttributes imageAttributes = new ImageAttributes())
                {

                    // Pure white pixels of the new imprint become transparent, so only its
                    // non-white content is laid over the stored imprint. White areas keep what was
                    // already there.
                    imageAttributes.SetColorKey(Color.White, Color.White);

                    using (Graphics graphics = Graphics.FromImage(target))
                    {
                        Rectangle rect = new Rectangle(0, 0, target.Width, target.Height);

                        // Source and destination rectangles have the same pixel size, so the new
                        // imprint is copied 1:1 from its top-left corner without scaling. It is
                        // clipped to the stored imprint's size.
                        graphics.DrawImage(imprint, rect, 0, 0, target.Width, target.Height, GraphicsUnit.Pixel, imageAttributes);
                    }
                }
                this.Imprint = target;
                target.Dispose();
            }
        }

        /// <summary>
        /// This method performs the erase operation of a ticket. BTMAX_Software_Specification_Rev03 3.20.20.00
        /// </summary>
        /// <exception cref="DeviceException">if internal failure occur</exception>
        protected virtual void EraseTicketImpl(TicketEraseParams eraseParams)
        {
            // check if a range is set
            if (eraseParams.EraseRange == null)
            {
                // With no range, the whole imprint is dropped. The next barcode render then starts
                // from a blank bitmap.
                this.Imprint = null;
            }
            else
            {
                if (this.Imprint != null)  // check if there is an imprint to erase
                {
                    Bitmap target = (Bitmap)this.Imprint.Clone();
                    Single fromPos = eraseParams.EraseRange.LowerBound;
                    // The range is in millimeters from the top edge. A range of 10 to 25 whitens a
                    // band 15 mm high, starting 10 mm down, across the full width. An upper bound
                    // below the lower bound gives a negative height.
                    Single rangeLength = eraseParams.EraseRange.UpperBound - eraseParams.EraseRange.LowerBound;

                    // With PageUnit set to Millimeter, the bitmap's own resolution converts the
                    // range into pixels.
                    using (Graphics graphics = Graphics.FromImage(target))
                    {
                        // we want to use millimeters as metric system 
                        graphics.PageUnit = GraphicsUnit.Millimeter;

                        // erase given range
                        graphics.FillRectangle(Brushes.White, new RectangleF(0, fromPos, graphics.VisibleClipBounds.Right, rangeLength));
                    }
                    this.Imprint = target;
                    target.Dispose();
                }
            }

            // The 100 ms pause happens even when there was no imprint to erase.
            Thread.Sleep(100);
        }

        /// <summary>
        /// eject the ticket from the internal print position to the given position.
        /// the optional parameter eject position will be ignored by this function.
        /// if no eject position specified the default position (see EjectPosition)
        /// is used.
        /// </summary>
        /// <param name="destination"></param>
        protected virtual void EjectImpl(TicketPosition destination)
        {
            // Tray destinations are rejected only when trayCount is below 1. With trayCount at 3,
            // this check passes.
            if (this.trayCount < 1)
            {
                if (destination == TicketPosition.Tray1
                    || destination == TicketPosition.Tray2
                    || destination == TicketPosition.Tray3)
                {
                    throw new ArgumentException("Cannot eject to tray - no trays detected!");
                }
            }

            if (Behavior != null)
            {
                TicketPosition newPosition;
                Exception exception;
                // The behavior may pick a different final position or return an exception. The
                // exception is thrown before the position changes, so a failed eject leaves the
                // ticket where it was.
                Behavior.HandleEjectTicket(destination, out newPosition, out exception);
                if (exception != null)
                {
                    throw exception;
                }
                _currentTicketPosition = newPosition;
            }
            else
            {
                _currentTicketPosition = destination;
            }
        }

        /// <summary>
        /// sets the default eject position of the coder
        /// </summary>
        /// <param name="ejectPos"></param>
        protected virtual void SetDefaultEjectPositionImpl(TicketPosition ejectPos)
        {
            this._defaultEjectPosition = ejectPos;
        }

        /// <summary>
        /// This command feeds the current ticket from the given input into the optical reading area. 
        /// </summary>
        /// <param name="feedPosition">The input position.</param>
        /// <exception cref="DeviceException">If ticket don't move into position</exception>
        protected virtual void FeedImpl(TicketPosition feedPosition, Int32 timeout)
        {
            
            if (Behavior != null)
            {
                TicketPosition newPosition;
                Exception exception;
                // As with eject, the behavior decides the final position. On an exception the
                // position stays unchanged.
                Behavior.HandleFeedTicket(feedPosition, timeout, out newPosition, out exception);
                if (exception != null)
                {
                    throw exception;
                }
                _currentTicketPosition = newPosition;
            }
            else
            {
                // Without a behavior, the tray check is the only rejection. It throws
                // DeviceException here, while EjectImpl throws ArgumentException for the same
                // condition.
                if (this.trayCount < 1)
                {
                    if (feedPosition == TicketPosition.Tray1
                        || feedPosition == TicketPosition.Tray2
                        || feedPosition == TicketPosition.Tray3)
                    {
                        throw new DeviceException("Cannot feed from tray - no trays detected!");
                    }
                }

                if (feedPosition == TicketPosition.Tray1
                    || feedPosition == TicketPosition.Tray2
                    || feedPosition == TicketPosition.Tray3
                    || feedPosition == TicketPosition.Leporello1
                    || feedPosition == TicketPosition.Leporello2)
                {
                    // Feeding from a tray or leporello makes it the current tray. Other sources
                    // leave CurrentTray unchanged.
                    this._currentTray = feedPosition;
                }

                // Without a behavior, the timeout is ignored and the ticket always ends up at
                // Internal, whatever the source.
                this._currentTicketPosition = TicketPosition.Internal;
            }
        }

        /// <summary>
        /// This command reads information about the object being in IFZ reading area. This  includes block8.
        /// If there is no object located in IFZ issue a feed command first. 
        /// (BTMAX-13.20.20.00; 14.11.2005)
        /// </summary>
        /// <exception cref="DeviceException">If internal falure occur.</exception>
        protected virtual DataCarrier ReadDataCarrierImpl(DataCarrierReadParams readParams, Int32 timeout)
        {
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            DataCarrier dataCarrier = null;

            // Priority is: behavior first, then a replay of the last written carrier (only when
            // ReadRecentlyWrittenDataCarrier is on and a write has happened), then a generated
            // carrier. The result is also stored as RecentlyReadDataCarrier, which
            // IsDataCarrierPresent checks.
            if (Behavior != null)
            {
                DataCarrier nextRead;
                Int32 delay;
                Exception exception;
                Behavior.HandleReadDataCarrier(readParams, timeout, out nextRead, out delay, out exception);
                if (exception != null)
                {
                    throw exception;
                }
                if (nextRead != null) // if nextRead is null, the device shall return its default behavior output
                {
                    // The delay applies only to data supplied by the behavior. Zero or negative
                    // means no pause.
                    if (delay > 0)
                    {
                        System.Threading.Thread.Sleep(delay);
                    }
                    dataCarrier = nextRead;
                }
            }
            else if (ReadRecentlyWrittenDataCarrier && RecentlyWrittenDataCarrier != null)
            {
                dataCarrier = RecentlyWrittenDataCarrier.Clone();
                foreach (Layer layer in dataCarrier.Layers)
                {
                    // Replayed layers are marked Read, so they read like fresh data
                    // whatever action they were written with. Delete layers were already removed
                    // at write time.
                    layer.LayerAction = LayerAction.Read;
                }
            }
            else
            {
                // get a new data carrier reading result
                dataCarrier = CreateDataCarrierFromRandomOrFixedTemplate(readParams);
            }

            // save data carrier for aditional usage
            RecentlyReadDataCarrier = dataCarrier;

            return dataCarrier;
        }

        /// <summary>
        /// This function writes to data carrier.
        /// </summary>
        /// <param name="dataCarrier">The data to write.</param>
        protected virtual void WriteDataCarrierImpl(DataCarrier dataCarrier)
        {
            // Work is done on a clone, so the caller's carrier is left unchanged. Delete layers
            // are removed before the barcode is rendered, so they never reach the imprint or a
            // later replay.
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }

            // keep a copy of the datacarrier for further reads
            RecentlyWrittenDataCarrier = dataCarrier.Clone();

            // delete layers with layer action delete
            DeleteLayers(RecentlyWrittenDataCarrier);

            // sends barcode layer to printer after printing ticket
            SendBarcodeLayer(RecentlyWrittenDataCarrier);
        }

        /// <summary>
        /// this function transports from source to destination position.
        /// </summary>
        /// <exception cref="DeviceException">
        /// thrown if no data carrier is in one of the selected orientations / tickets couldn't move
        /// </exception>
        /// <param name="source">source position</param>
        /// <param name="destination">destination position</param>
        /// <param name="options">transport options</param>
        protected virtual void TransportImpl(TicketPosition source, TicketPosition destination, TransportOptions options)
        {
            
            if (Behavior != null)
            {
                TicketPosition newPosition;
                Exception exception;
                // The behavior decides the final position. On an exception the position stays
                // unchanged.
                Behavior.HandleTransportTicket(source, destination, options, out newPosition, out exception);
                if (exception != null)
                {
                    throw exception;
                }
                _currentTicketPosition = newPosition;
            }
            else
            {
                // Without a behavior the source is not checked. The ticket goes to the destination
                // from wherever it was.
                _currentTicketPosition = destination;
            }
        }

        /// <summary>
        /// this method initializes the coder simulator for production.
        /// 
        /// </summary>
        /// <param name="prodParamsList"></param>
        protected virtual void InitializeTicketProductionImpl(params ProductionParamsBase[] prodParamsList)
        {
            if (Behavior != null)
            {
                Behavior.HandleInitializeTicketProduction(prodParamsList);
            }
        }

        /// <summary>
        /// this method resets the coder simulator after processing all required simulation processings.
        /// 
        /// </summary>
        protected virtual void FinalizeTicketProductionImpl()
        {
            if (Behavior != null)
            {
                Behavior.HandleFinalizeTicketProduction();
            }
        }

        /// <summary>
        /// Initializes the production / closing/encryption process of a ticket. 
        /// Feed, read, write and print a ticket.
        /// </summary>
        /// <param name="prodParamsList"></param>
        protected virtual void InitProductionImpl(params ProductionParamsBase[] prodParamsList)
        {
            if (Behavior != null)
            {
                Behavior.HandleInitProduction(prodParamsList);
            }
        }

        /// <summary>
        /// Finalizes the production process and frees the provided ticket object. 
        /// </summary>
        protected virtual void EndProductionImpl()
        {
            if (Behavior != null)
            {
                Behavior.HandleEndProduction();
            }
        }

        #endregion protected part
    }
}
