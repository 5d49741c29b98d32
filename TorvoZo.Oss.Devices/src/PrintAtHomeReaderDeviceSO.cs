/*
 * Drives a barcode reader as a data-carrier reader and a firmware-updatable device. Connecting
 * pushes a fixed set of reader settings, after which ApplyConfig adds the configured illumination
 * and symbologies; both steps are skipped while the reader reports Download state. Reads run under
 * the reader's Synchronizer lock. The synchronous read enables scanning, polls DecodeData until
 * data or timeout and then disables scanning. The asynchronous Begin/Do/End trio keeps scanning on
 * for the whole session and shares a timestamp through the state object. Firmware updates switch
 * the reader to its boot mode, flash records through a separate serial updater found by USB ID,
 * then reconnect and reapply the active configuration.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Diagnostics;
using System.Threading;

using TorvoZo.Communications;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Common;

using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Wraps one PrintAtHomeReader created by the public constructors. The base class reaches it
    /// through BaseDevice, and every sequence of reader calls that must not interleave with another
    /// takes _theDevice.Synchronizer.
    /// </summary>
    public class PrintAtHomeReaderDeviceSO : DeviceSO, IDataCarrierReader, IUpdatable
    {
        /// <summary>
        /// Set by the public constructors and set to null in Dispose, so it must not be used after
        /// disposal.
        /// </summary>
        private PrintAtHomeReader _theDevice;
        protected override BaseDevice BaseDevice
        {
            get { return _theDevice; }
        }
        private PrintAtHomeReaderConfig MyActiveConfig
        {
            get { return (PrintAtHomeReaderConfig)ActiveConfig; }
        }

        #region Construction & Destruction


        private PrintAtHomeReaderDeviceSO()
        {

        }

        public PrintAtHomeReaderDeviceSO(Communication comm)
        {
            _theDevice = new PrintAtHomeReader(comm);
        }

        public PrintAtHomeReaderDeviceSO(DeviceConfig config)
        {
            _theDevice = new PrintAtHomeReader(config);
        }

        /// <summary>
        /// Only a TorvoZoPrintAtHomeReaderProtocol instance, or one of a derived type, passes; any
        /// other type, or null, gives false through the as-cast.
        /// </summary>
        public override bool IsValidDeviceComm(Communication comm)
        {
            bool result = ((comm as TorvoZoPrintAtHomeReaderProtocol) != null);
            return result;
        }

        protected override void BaseDeviceConnect()
        {
            Trace.Write("PrintAtHomeReaderDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, TraceGroup, "CDL");
            _theDevice.Connect();
            // In Download state the reader runs its firmware loader, so the settings commands are
            // not sent; ApplyConfig skips its work in the same state.
            if (_theDevice.DeviceState != DeviceState.Download)
            {
                // The factory reset comes first, so every setting below is applied on top of known
                // defaults and not on values left from earlier sessions.
                _theDevice.ResetAdministratorFactoryDefaults();
                _theDevice.SetSilentMode(true);
                // Scanning stays off after connect; ReadDataCarrier and BeginReadDataCarrierAsync
                // switch it on only for the time of a read or session.
                _theDevice.DisableScan();
                _theDevice.SetPacketDataFormat(true);
                _theDevice.ActivateExtendedBarcodeDataFrameFormat();
                _theDevice.SetMultiBarcodeMode(false);
                _theDevice.SetGoodReadBeep(false);
              
              
                _theDevice.SetTimeoutBetweenIdenticalConsecutiveReads(1000);
                _theDevice.SetSymbologyIdentifierTransmissionMode(PrintAtHomeReader.SymbologyIdentifier.CodeMark);
                _theDevice.SetImagerLightingGoal(240);
                _theDevice.SetImagerAECArea(PrintAtHomeReader.AECArea.Large);
                _theDevice.SetImagerMaximumShutterSpeed();
                _theDevice.SetImagerExtensiveBarcodeSearch(true);
                _theDevice.SetImagerDecodeMode(PrintAtHomeReader.ImagerDecodeMode.DM_2D);
                _theDevice.SetImagerInitial1DSearchArea(PrintAtHomeReader.Initial1DSearchArea.SmartRaster);
                _theDevice.SetImagerCenterPosition(PrintAtHomeReader.CenterPosition.BasedOnAcquiredImage);
                _theDevice.SetImagerExposureTimeToMaximum();
                _theDevice.SetImagerActivateCellPhoneReading();
                _theDevice.SetImagerActivateReflectiveSurface();
                _theDevice.SetImagerExternalLED(true);
                _theDevice.SetImagerIlluminationLevel(60);
                _theDevice.ActivateEmulatedTrigger();
                _theDevice.SetHardwareTrigger(false);
                _theDevice.SetTriggerMode(PrintAtHomeReader.TriggerMode.Level);
                _theDevice.SetTriggerTimeout(1000);
                _theDevice.SetTurnOffAfterGoodRead(true);
                _theDevice.SetAimingMode(PrintAtHomeReader.AimerMode.Typical);
                _theDevice.SetAimer(PrintAtHomeReader.Aimer.Off);
            }
            Trace.Write("PrintAtHomeReaderDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, TraceGroup, "CDL");
        }

        /// <summary>
        /// Validation comes before the Download check: null throws ArgumentNullException and a
        /// config of another type throws ArgumentException, even while the reader is in Download
        /// state.
        /// </summary>
        protected override void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config", "config must not be a null isntance");
            }
            PrintAtHomeReaderConfig myConfig = config as PrintAtHomeReaderConfig;
            if (myConfig == null)
            {
                throw new ArgumentException("Specified configuration must be of type PrintAtHomeReaderConfig", "config");
            }
            // do not apply config if firmware is in download mode
            if (_theDevice.DeviceState == DeviceState.Download)
            {
                // Returning before base.ApplyConfig means the base part of the config is not
                // applied either.
                return;
            }
            base.ApplyConfig(config);
            // This replaces the illumination level set during connect whenever ApplyConfig runs
            // after it, as in the reconnect step of UpdateFirmware; symbologies are set last.
            _theDevice.SetImagerIlluminationLevel(myConfig.IlluminationIntensityPercent);
            EnableSymbologies(myConfig.Symbologies);
        }

        /// <summary>
        /// Makes the set of enabled reader symbologies follow the list: all are disabled first,
        /// then each entry enables the reader symbology of the first branch that matches it. An
        /// empty list leaves every symbology disabled, an entry that no branch matches enables
        /// nothing, and duplicate entries just repeat the enable call.
        /// </summary>
        private void EnableSymbologies(List<BarcodeSymbology> symbologies)
        {
            _theDevice.DisableAllSymbologies();
            foreach (BarcodeSymbology symbology in symbologies)
            {
                if (symbology == BarcodeSymbology.Unknown)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.Aztec);
                }
                else if (symbology == BarcodeSymbology.Code_128)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.Code128);
                }
                else if (symbology == BarcodeSymbology.Code_39)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.Code39);
                }
                else if (symbology == BarcodeSymbology.Unknown)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.Codabar);
                }
                else if (symbology == BarcodeSymbology.Unknown)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.Codablock);
                }
                else if (symbology == BarcodeSymbology.DataMatrix_2D)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.DataMatrix);
                }
                else if (symbology == BarcodeSymbology.Interleaved_2Of5)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.Interleaved2of5);
                }
                else if (symbology == BarcodeSymbology.Standard_2Of5)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.Matrix2of5);
                }
                else if (symbology == BarcodeSymbology.Unknown)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.PDF417);
                }
                else if (symbology == BarcodeSymbology.QR_Code)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.QRCode);
                }
                else if (symbology == BarcodeSymbology.Standard_2Of5)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.Standard2of5);
                }
                else if (symbology == BarcodeSymbology.UPC)
                {
                    _theDevice.EnableSymbology(PrintAtHomeReader.Symbology.UPC_A);
                }
            }
        }

        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();

            var deviceState = _theDevice.DeviceState;
        }

        public override void OnDeviceDestroying()
        {
            base.OnDeviceDestroying();
        }

        protected override void OnDeviceConnected()
        {
            base.OnDeviceConnected();
        }

        protected override void OnDeviceDisconnecting()
        {
            base.OnDeviceDisconnecting();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Passes through whatever GetXmlData returns; it does not take the Synchronizer lock.
        /// </summary>
        public override string RetrieveXmlData()
        {
            string result = _theDevice.GetXmlData();
            return result;
        }
        #endregion

        #region IDataCarrierReader Members

        /// <summary>
        /// Capabilities are filled only if the reader answers IsAlive; otherwise an empty
        /// DeviceCapabilities is returned with nothing added and Equipment left at its initial
        /// value.
        /// </summary>
        protected override DeviceCapabilities CreateDeviceCapabilities()
        {
            DeviceCapabilities capabilities = new DeviceCapabilities();
            bool deviceIsAlive = _theDevice.IsAlive();
            if (deviceIsAlive)
            {
                // Declares only ticket reading on Bon media, with the crosswise barcode reader as
                // the only equipment flag.
                capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Bon);
                DeviceEquipment equipment = DeviceEquipment.None;
                equipment = equipment | DeviceEquipment.CrosswiseBarcodeReader;
                capabilities.Equipment = equipment;
            }
            return capabilities;
        }

        /// <summary>
        /// Only Bon yields a position, the barcode scanner; Keycard, Keyticket and any other media
        /// type return an empty array, never null.
        /// </summary>
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            DataCarrierReadWritePosition[] result = new DataCarrierReadWritePosition[0];
            switch (ticketMediaType)
            {
                case TicketMediaType.Bon:
                    result = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.BarcodeScanner };
                    break;
                case TicketMediaType.Keycard:
                    break;
                case TicketMediaType.Keyticket:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Does not query the reader: it returns true for the BarcodeScanner position whatever is
        /// in front of it, and false for every other position.
        /// </summary>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            return (antenna == DataCarrierReadWritePosition.BarcodeScanner);
        }

        /// <summary>
        /// Feed parameters are ignored and the call is forwarded to the two-argument overload.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            return ReadDataCarrier(readParams, timeout);
        }

        /// <summary>
        /// Blocks under the Synchronizer lock until a barcode decodes or the timeout expires. On
        /// success it returns a result holding one DataCarrier; if no barcode is read it throws
        /// DeviceException with NoTicket.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            Trace.Write("PrintAtHomeReaderDeviceSO.ReadDataCarrier() entered", TraceLevel.Verbose, TraceGroup, "CDL");
            DataCarrierReadResult dataCarrierReadResult = new DataCarrierReadResult();
            lock (_theDevice.Synchronizer)
            {
                try
                {
                    PrintAtHomeReader.BarcodeData barcodeData = null;
                    // EnableScan sits inside the try, so the finally turns scanning off again on
                    // success, on timeout and when a decode throws.
                    _theDevice.EnableScan();
                    DateTime startTime = DateTime.Now;
                    // The expiry check runs after each DecodeData call, so at least one decode is
                    // tried even with a timeout of 0, and the last call can run past the timeout
                    // by its own duration.
                    do
                    {                        
                        barcodeData = _theDevice.DecodeData(850);
                    } while ((barcodeData == null) && !TimeHelper.IsTimeExpired(startTime, timeout));
                    if (barcodeData != null)
                    {
                        string barcode = barcodeData.Barcode;
                        BarcodeSymbology barcodeSymbology = CreateBarcodeSymbology(barcodeData);

                        // The ticket identification is built from the decoded text and the mapped
                        // symbology, and the carrier is tagged with the scanner position.
                        DataCarrier dataCarrier = new DataCarrier(IdentificationHelper.CreateBarcodeTicketIdentification(barcode, barcodeSymbology), DataCarrierReadWritePosition.BarcodeScanner);
                        // Records a single read layer on the front side, left to right, with the
                        // three numeric arguments passed as zero.
                        dataCarrier.AddNewBarcodeLayer(LayerAction.Read, barcodeSymbology, 0, 0, 0, BarcodeDirection.LeftToRight, TicketSide.Front, barcode);
                        dataCarrierReadResult.AssignDataCarrier(dataCarrier);
                    }
                    else
                    {
                        // Thrown inside the lock and the try, so DisableScan still runs and the
                        // lock is released before the caller sees the exception.
                        throw new DeviceException(DeviceErrorCode.NoTicket);
                    }
                }
                finally
                {
                    _theDevice.DisableScan(); 
                }
            }
            Trace.Write("PrintAtHomeReaderDeviceSO.ReadDataCarrier() finished", TraceLevel.Verbose, TraceGroup, "CDL");
            return dataCarrierReadResult;
        }

        /// <summary>
        /// Maps the reader's integer type code to the common BarcodeSymbology by comparing it with
        /// the reader's Symbology enum values cast to int. Codabar, Codablock, PDF417, Aztec and
        /// any code not listed give Unknown. Matrix2of5 and Standard2of5 both give Standard_2Of5,
        /// so the mapping cannot be reversed uniquely.
        /// </summary>
        private BarcodeSymbology CreateBarcodeSymbology(PrintAtHomeReader.BarcodeData barcodeData)
        {
            BarcodeSymbology barcodeSymbology = BarcodeSymbology.Unknown;
            if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.UPC_A)
            {
                barcodeSymbology = BarcodeSymbology.UPC;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.UPC_A)
            {
                barcodeSymbology = BarcodeSymbology.UPC;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.UPC_A)
            {
                barcodeSymbology = BarcodeSymbology.UPC;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.UPC_A)
            {
                barcodeSymbology = BarcodeSymbology.UPC;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Code39)
            {
                barcodeSymbology = BarcodeSymbology.Code_39;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Interleaved2of5)
            {
                barcodeSymbology = BarcodeSymbology.Interleaved_2Of5;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Standard2of5)
            {
                barcodeSymbology = BarcodeSymbology.Standard_2Of5;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Matrix2of5)
            {
                barcodeSymbology = BarcodeSymbology.Standard_2Of5;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Codabar)
            {
                barcodeSymbology = BarcodeSymbology.Unknown;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Codabar)
            {
                barcodeSymbology = BarcodeSymbology.Unknown;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Code128)
            {
                barcodeSymbology = BarcodeSymbology.Code_128;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Codablock)
            {
                barcodeSymbology = BarcodeSymbology.Unknown;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Codablock)
            {
                barcodeSymbology = BarcodeSymbology.Unknown;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.PDF417)
            {
                barcodeSymbology = BarcodeSymbology.Unknown;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.DataMatrix)
            {
                barcodeSymbology = BarcodeSymbology.DataMatrix_2D;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.QRCode)
            {
                barcodeSymbology = BarcodeSymbology.QR_Code;
            }
            else if (barcodeData.Type == (int)PrintAtHomeReader.Symbology.Aztec)
            {
                barcodeSymbology = BarcodeSymbology.Unknown;
            }
            return barcodeSymbology;
        }

        /// <summary>
        /// Built from SerialNumberInfo by DeviceHelper on every get; nothing is cached.
        /// </summary>
        public string DeviceId
        {
            get
            {
                return DeviceHelper.CreateCompleteDeviceSerialNumber(SerialNumberInfo);
            }
        }

        /// <summary>
        /// Returns the base SerialNumber unchanged, unlike DeviceId, which builds a full serial
        /// from SerialNumberInfo.
        /// </summary>
        public string DeviceSerialNumber
        {
            get
            {
                return SerialNumber;
            }
        }

        #endregion

        #region Async Methods
        /// <summary>
        /// Starts a scanning session that stays open across DoReadDataCarrierAsync calls until
        /// EndReadDataCarrierAsync. The state it creates is always a
        /// PrintAtHomeReaderAsyncReadingContext, and the caller must pass it to the other two
        /// methods.
        /// </summary>
        internal void BeginReadDataCarrierAsync(TicketFeedParams feedParams, DataCarrierReadParams readParams, out object state)
        {
            // MinValue remains if EnableScan fails, and Now minus MinValue is far more than 30
            // seconds, so the first DoReadDataCarrierAsync call then disables and re-enables
            // scanning at once.
            state = new PrintAtHomeReaderAsyncReadingContext() { LastLightCycleTimestamp = DateTime.MinValue };
            lock (_theDevice.Synchronizer)
            {
                // Any exception from EnableScan is swallowed, so Begin does not fail; trouble
                // shows up only in later reads.
                try
                {
                    _theDevice.EnableScan();
                    ((PrintAtHomeReaderAsyncReadingContext)state).LastLightCycleTimestamp = DateTime.Now;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Turns scanning off under the lock, swallowing errors so that ending a session always
        /// completes.
        /// </summary>
        internal void EndReadDataCarrierAsync(TicketFeedParams feedParams, DataCarrierReadParams readParams, object state)
        {
            lock (_theDevice.Synchronizer)
            {
                try
                {
                    _theDevice.DisableScan();
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Performs one wait for a barcode within an async session. It polls under the lock like
        /// ReadDataCarrier but leaves scanning on, except for the periodic restart. On timeout it
        /// returns an empty result and does not throw.
        /// </summary>
        internal DataCarrierReadResult DoReadDataCarrierAsync(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout, object state)
        {
            Trace.Write("PrintAtHomeReaderDeviceSO.ReadDataCarrier() entered", TraceLevel.Verbose, TraceGroup, "CDL");
            DataCarrierReadResult dataCarrierReadResult = new DataCarrierReadResult();
            // MaxValue applies when state is not the context type: Now minus MaxValue is negative,
            // so the 30-second restart never fires.
            DateTime lastLightCycleTimestamp = DateTime.MaxValue;
            if (state is PrintAtHomeReaderAsyncReadingContext)
            {
                lastLightCycleTimestamp = ((PrintAtHomeReaderAsyncReadingContext)state).LastLightCycleTimestamp;
            }
            lock (_theDevice.Synchronizer)
            {
                PrintAtHomeReader.BarcodeData barcodeData = null;
                DateTime startTime = DateTime.Now;
                do
                {
                    // The elapsed time is measured from the last restart recorded in the state,
                    // not from startTime, so the cadence carries over between calls: a restart
                    // happens once 30 s have passed since the previous one, even if that was in an
                    // earlier call.
                    if ((DateTime.Now - lastLightCycleTimestamp).TotalSeconds > 30)
                    {
                        // anti device lock:
                        // just in case something happens with the PH device, we restart the scanner regular every 30 seconds
                        _theDevice.DisableScan();
                        _theDevice.EnableScan();
                        lastLightCycleTimestamp = DateTime.Now;
                        // Written back so the next call measures from this restart.
                        if (state is PrintAtHomeReaderAsyncReadingContext)
                        {
                            ((PrintAtHomeReaderAsyncReadingContext)state).LastLightCycleTimestamp = lastLightCycleTimestamp;
                        }
                    }
                    barcodeData = _theDevice.DecodeData(850);
                } while ((barcodeData == null) && !TimeHelper.IsTimeExpired(startTime, timeout));
                // When barcodeData is null the result carries no DataCarrier, so callers must
                // inspect the result instead of expecting an exception.
                if (barcodeData != null)
                {
                    string barcode = barcodeData.Barcode;
                    BarcodeSymbology barcodeSymbology = CreateBarcodeSymbology(barcodeData);

                    DataCarrier dataCarrier = new DataCarrier(IdentificationHelper.CreateBarcodeTicketIdentification(barcode, barcodeSymbology), DataCarrierReadWritePosition.BarcodeScanner);
                    dataCarrier.AddNewBarcodeLayer(LayerAction.Read, barcodeSymbology, 0, 0, 0, BarcodeDirection.LeftToRight, TicketSide.Front, barcode);
                    dataCarrierReadResult.AssignDataCarrier(dataCarrier);
                }
            }
            Trace.Write("PrintAtHomeReaderDeviceSO.ReadDataCarrier() finished", TraceLevel.Verbose, TraceGroup, "CDL");
            return dataCarrierReadResult;
        }

        /// <summary>
        /// Runs the cleanup once, and only for explicit disposal: Shutdown first, then the reader
        /// is disposed and dropped. base.Dispose runs in the finally even if Shutdown or the
        /// reader's Dispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        Shutdown();
                        if (_theDevice != null)
                        {
                            _theDevice.Dispose();
                            _theDevice = null;
                        }
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region IUpdatable Members

        /// <summary>
        /// Returns a version only when the file name splits on underscores into exactly two
        /// non-empty parts and the first part equals bf4, ignoring case; otherwise it returns null.
        /// Major is the first three characters of the second part parsed as an int, and minor is
        /// the character code of its fifth character, not that character's digit value. A null or
        /// empty fullFileName or extension, or a null prefix, throws ArgumentNullException. A
        /// second part shorter than five characters, or one with non-digits in its first three,
        /// throws.
        /// </summary>
        public static Version GetVersionFromFirmwareFileName(string fullFileName, string prefix, string extension)
        {
            if (string.IsNullOrEmpty(fullFileName))
            {
                throw new ArgumentNullException("fullFileName");
            }
            if (prefix == null)
            {
                throw new ArgumentNullException("prefix");
            }
            if (string.IsNullOrEmpty(extension))
            {
                throw new ArgumentNullException("extension");
            }
            Version result = null;
            string[] fileNameParts = Path.GetFileName(fullFileName).Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            if (fileNameParts.Length == 2)
            {
                if (fileNameParts[0].Equals("bf4", StringComparison.InvariantCultureIgnoreCase))
                {
                    int major = int.Parse(fileNameParts[1].Substring(0, 3));
                    int minor = (byte)fileNameParts[1][4];
                    result = new Version(major, minor, 0);
                }
            }
            return result;
        }

        public bool IsWirelessConnection()
        {
            return false;
        }

        /// <summary>
        /// Offers a file-dialog filter with the same pattern that CollectFirmwareUpdate searches
        /// with.
        /// </summary>
        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            return new FileFilterCollection
            {
                new FileFilter("Print@Home reader firmware (BF4_*.bin)", "BF4_????.bin")
            };
        }

        /// <summary>
        /// Checks only the start and end of the name, ignoring case: both BF4_0102.bin and
        /// bf4_x.BIN pass, because the middle is not examined.
        /// </summary>
        public bool IsFirmwareFileNameCorrect(string fileName)
        {
            bool result = false;
            string fileNameOnly = Path.GetFileName(fileName);
            if (fileNameOnly.StartsWith("BF4", StringComparison.OrdinalIgnoreCase) && fileNameOnly.EndsWith("bin", StringComparison.OrdinalIgnoreCase))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The decision comes from parsing the file content with PrintAtHomeReader.HexFile, not
        /// from the file name.
        /// </summary>
        public bool CanHandleFirmwareFile(string fileName)
        {
            PrintAtHomeReader.HexFile hexFile = new PrintAtHomeReader.HexFile(fileName, 128);
            return hexFile.IsValid;
        }

        /// <summary>
        /// Lists the files in directoryName that match BF4_????.bin. Each file whose name yields a
        /// version through CreateVersionFromVersionInfo becomes a FirmwareUpdate that pairs the
        /// device's current Version with the file's version; other files are skipped. A null or
        /// empty name throws ArgumentNullException and a missing directory throws
        /// ArgumentException.
        /// </summary>
        public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            if (string.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentNullException("directoryName");
            }
            if (!Directory.Exists(directoryName))
            {
                throw new ArgumentException("directoryName");
            }

            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();
            string[] fileNames = Directory.GetFiles(directoryName, "BF4_????.bin", searchOption);
            // Sorting makes the order of the returned collection independent of the order in which
            // the file system enumerates files.
            Array.Sort(fileNames);
            foreach (string fileName in fileNames)
            {
                Version version = PrintAtHomeReader.CreateVersionFromVersionInfo(Path.GetFileName(fileName));
                if (version != null)
                {
                    FirmwareUpdate firmwareUpdate = new FirmwareUpdate("Print@Home", 0, Version, fileName, version);
                    firmwareUpdates.Add(firmwareUpdate);
                }
            }
            return firmwareUpdates;
        }

        /// <summary>
        /// By default subdirectories are searched as well and useDirectoryVersion is false.
        /// </summary>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
            return CheckFirmwareUpdate(directory, SearchOption.AllDirectories, false);
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
        {
            return CheckFirmwareUpdate(directory, searchOption, false);
        }

        /// <summary>
        /// Collects every candidate, then leaves the choice of which ones count as updates to
        /// DeviceHelper.FilterFirmwareUpdates.
        /// </summary>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
        {
            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();
            Collection<FirmwareUpdate> newItems = CollectFirmwareUpdate(directory, searchOption);
            firmwareUpdates = DeviceHelper.FilterFirmwareUpdates(newItems, useDirectoryVersion);
            return firmwareUpdates;
        }

        /// <summary>
        /// Throws on null; otherwise flashes the file named in the update, as sub-device 0.
        /// </summary>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            if (firmwareUpdate == null)
            {
                throw new ArgumentNullException("firmwareUpdate");
            }
            UpdateFirmware(firmwareUpdate.FullFileName, 0);
        }

        public void UpdateFirmware(string fileName)
        {
            UpdateFirmware(fileName, 0);
        }

        /// <summary>
        /// Validation happens before anything is sent to the reader: a missing name, a missing
        /// file, a wrong name or unparseable content each throw. The whole update then runs under
        /// the Synchronizer lock, so no read can use the reader in the meantime.
        /// </summary>
        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("firmware file not found", fileName);
            }
            if (!IsFirmwareFileNameCorrect(fileName))
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }
            if (!CanHandleFirmwareFile(fileName))
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }

            Trace.Write("PrintAtHomeReaderDeviceSO.UpdateFirmware() entered", TraceLevel.Verbose, "Print@Home", "CDL");
            // Version info is traced both before and after the update, so the log shows the old
            // and the new firmware.
            DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Print@Home", "CDL");
            Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "Print@Home", "CDL");

            DateTime startedAt = DateTime.Now;
            lock (_theDevice.Synchronizer)
            {
                PrintAtHomeReader.HexFile hexFile = new PrintAtHomeReader.HexFile(fileName, 120);
                try
                {
                    // Progress is reported in phases: Enter at 10 and then 100, Download from 0 to
                    // 100 per written record, Reconnect from 0 to 90 per attempt and then 100, and
                    // finally Exit at 100.
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 10.0d));
                    Thread.Sleep(100);
                    try
                    {
                        // After EnterBoot the normal link is closed; the updater is then reached
                        // over a COM port that is looked up separately below.
                        _theDevice.EnterBoot();
                        Thread.Sleep(100);
                        _theDevice.Disconnect();
                    }
                    catch
                    {
                        throw;
                    }
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100.0d));
                    Thread.Sleep(1000);

                    // find firmware update port
                    string comPortFW = null;
                    DateTime startTime = DateTime.Now;
                    // Looks for a connected COM port with this USB ID, sleeping 500 ms after each
                    // miss until about 7000 ms have passed since startTime, which gives roughly
                    // fourteen to fifteen lookups.
                    do
                    {
                        var portName = UsbDeviceEnumerator.FindConnectedComPortNameByID("VID_067E&PID_0820", true);
                        if (!string.IsNullOrEmpty(portName))
                        {
                            comPortFW = portName;
                            break;
                        }
                        Thread.Sleep(500);
                    } while (!TimeHelper.IsTimeExpired(startTime, 7000));

                    if (string.IsNullOrEmpty(comPortFW))
                    {
                        throw new DeviceException(DeviceErrorCode.FirmwareUpdateError, "PrintAtHomeReader - firmware updater device is not connected");
                    }
                    // The updater is owned here and disposed by the using block. The inner finally
                    // removes the flash driver and disconnects even when flashing fails.
                    using (PrintAtHomeReaderFW fwUpdater = CreatePrintAtHomeReaderFW(comPortFW))
                    {
                        fwUpdater.Connect();
                        try
                        {
                            OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 0.0d));
                            fwUpdater.SetBaudrateAutoDetection();
                            fwUpdater.TransferFlashDriver(hexFile.FlashDriverFilename);
                            fwUpdater.SetProtocolMode(PrintAtHomeReaderFW.ProtocolMode.AckProtocol);
                            // DownloadInit returns the device flash size that the check below
                            // compares against.
                            int deviceFlashSize = fwUpdater.DownloadInit();
                            int productId = fwUpdater.GetProductId();

                            // The check runs before EraseAll, so a file for another product, or
                            // one whose FirmwareSize is not strictly below the flash size, leaves
                            // the existing firmware in place and throws FirmwareUpdateError.
                            if (hexFile.ProductIds.Contains(productId) && hexFile.FirmwareSize < deviceFlashSize)
                            {
                                Trace.Write("PrintAtHomeReaderDeviceSO.UpdateFirmware() - Erasing old firmware ... ", TraceLevel.Info, "Print@Home", "CDL");
                                fwUpdater.EraseAll();

                                Thread.Sleep(100);

                                // Uses decimal counters, and Math.Round on a decimal rounds halves
                                // to even. With 200 records, record 1 gives 0.5, which rounds to
                                // 0; record 3 gives 1.5, which rounds to 2; record 200 gives 100.
                                // An empty record list sends no Download progress until the
                                // finally reports 100.
                                decimal i = 0;
                                decimal count = Convert.ToDecimal(hexFile.RecordsCount);
                                foreach (PrintAtHomeReader.HexFileRecord record in hexFile.Records)
                                {
                                    // Each record is retried inside WriteRecordToDevice; a record
                                    // that still fails ends the loop with an exception, leaving
                                    // the device erased and only partly written.
                                    WriteRecordToDevice(fwUpdater, record);

                                    i = i + 1.0m;
                                    double percent = Convert.ToDouble(Math.Round(i / count * 100.0m));
                                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, percent));
                                }
                                Thread.Sleep(2000);
                            }
                            else
                            {
                                throw new DeviceException(DeviceErrorCode.FirmwareUpdateError, "PrintAtHomeReader - firmware file does not match the connected device");
                            }
                        }
                        finally
                        {
                            fwUpdater.RemoveFlashDriver();
                            fwUpdater.Disconnect(); 
                            OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100.0d));
                        }
                    }
                    // Waits before reconnecting, then makes up to 10 attempts, reporting 0, 10 and
                    // so on up to 90 percent as i counts down from 10 to 1.
                    Thread.Sleep(5000);
                    try
                    {
                        for (int i = 10; i > 0; i--)
                        {
                            double percent = (10 - i) * 10.0d;
                            OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, percent));
                            try
                            {
                                // Each attempt disconnects, waits 1 s, connects, raises
                                // OnDeviceConnected and reapplies the active config; ApplyConfig
                                // does nothing if the reader still reports Download state. The
                                // first attempt that succeeds breaks out of the loop.
                                BaseDevice.Disconnect();
                                Thread.Sleep(1000);
                                BaseDevice.Connect();
                                OnDeviceConnected();
                                DeviceConfig config = ActiveConfig;
                                if (config != null)
                                {
                                    ApplyConfig(config);
                                }
                                break;
                            }
                            catch (Exception)
                            {
                                // Failures are swallowed until the last attempt (i == 1), whose
                                // exception is rethrown and wrapped below.
                                if (i <= 1)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteException("Error during reconnect after firmware update!", ex, "Print@Home", "CDL");
                        // Only reconnect failures become FirmwareDownloadFailed; errors from
                        // earlier steps propagate as they were thrown, after the finally blocks
                        // have sent their progress.
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
                    }
                    finally
                    {
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100.0d));
                    }
                }
                finally
                {
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100.0d));
                    Thread.Sleep(100);
                }
                // The device, power and busy states are set only when the flash and the reconnect
                // both succeed; any exception skips them.
                SetDeviceState(_theDevice.DeviceState);
                SetPowerState(PowerState.Online);
                SetDeviceBusyState(DeviceBusyState.Idle);
                // The optional Offline-then-Online toggle lets listeners of power state changes
                // see a transition after the update.
                if (ActiveConfig != null && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
                {
                    SetPowerState(PowerState.OffOrOffline);
                    Thread.Sleep(100);
                    SetPowerState(PowerState.Online);
                }
            }
            Trace.Write("Firmware update OK!", TraceLevel.Info, "Print@Home", "CDL");
            DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Print@Home", "CDL");
            TimeSpan elapsed = DateTime.Now - startedAt;
            Trace.Write("PrintAtHomeReaderDeviceSO.UpdateFirmware() finished - " + elapsed.TotalMilliseconds, TraceLevel.Verbose, "Print@Home", "CDL");
        }

        /// <summary>
        /// Tries WriteBlock up to 4 times, pausing 100 ms after each failure. Only DeviceException
        /// is retried; any other exception propagates at once. After four DeviceExceptions the last
        /// one is thrown, while a success on a later attempt clears the earlier error.
        /// </summary>
        private void WriteRecordToDevice(PrintAtHomeReaderFW fwUpdater, PrintAtHomeReader.HexFileRecord record)
        {
            Exception writeException = null;
            for (int i = 0; i < 4; i++)
            {
                try
                {
                    writeException = null;
                    fwUpdater.WriteBlock(record.Address, record.Data);
                }
                catch (DeviceException ex)
                {
                    writeException = ex;
                    Trace.Write("PrintAtHomeReaderDeviceSO.WriteRecordToDevice()  error - " + ex.Message, TraceLevel.Warning, "Print@Home", "CDL");
                    Thread.Sleep(100);
                    continue;
                }
                break;
            }
            if (writeException != null)
            {
                throw writeException;
            }
        }

        /// <summary>
        /// Opens the updater link at 115200 baud with no parity, 8 data bits, 1 stop bit and no
        /// flow control; the caller disposes the returned updater through its using block.
        /// </summary>
        private PrintAtHomeReaderFW CreatePrintAtHomeReaderFW(string comPortFW)
        {
            Communication communication = new SerialCommunication(new SerialProperties(comPortFW, EBaudrate.Baudrate115200, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.NoFlowControl));
            return new PrintAtHomeReaderFW(communication);
        }
        #endregion
    }
}
