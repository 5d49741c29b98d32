/*
 * Adapts a thermal ticket printer with a built-in RFID read/write unit to the device-service
 * interfaces. Card reads and writes go through _bll4DataCarrierAccess, and printing, erasing,
 * barcode drawing and ejecting go to the _theDevice driver object. Ticket production has three
 * steps. InitializeTicketProduction stores an OposProductionContext; while it is set, print calls
 * only fill the device's black-and-white buffer and record into it, and ProduceNow does the
 * printing; FinalizeTicketProduction discards it. InProductionMode means "context is non-null",
 * and the context is read and replaced under _productionContextSynchronizer. Per-call print and
 * erase intensities and the warm-up setting are restored in finally blocks, and subclasses supply
 * scanning, configuration records and firmware handling.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
    public abstract class OposDeviceSO : DeviceSO, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter, ITicketPrinterDevice, IThermoPrinter, IThermoHead, ITicketEraser, IThermoEraser, ITicketPositioner, ITicketProducer, ITicketPrinter2, IUpdatable, IBll4Configurator, IRFIDReader
    {
        #region Constructors
        protected OposDeviceSO()
        {
        }
        #endregion


        /// <summary>
        /// Shuts the device down and disposes the driver object only on the first explicit dispose.
        /// The base class is disposed in the finally block so that it still runs when Shutdown or
        /// the driver's Dispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed && disposing)
                {
                    // Shutdown runs before _theDevice is released, so it can still talk to the
                    // driver.
                    Shutdown();
                    if (_theDevice != null)
                    {
                        _theDevice.Dispose();
                        // Clearing the reference means later calls that dereference _theDevice
                        // with the null-forgiving operator hit a null rather than a disposed
                        // driver.
                        _theDevice = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        #region Properties
        /// <summary>
        /// Hands the driver to the base class, which uses it for its shared device handling.
        /// </summary>
        protected override BaseDevice BaseDevice => _theDevice;

        /// <summary>
        /// The cast throws if ActiveConfig holds another configuration type. ApplyConfig only
        /// accepts OposConfig, so the two stay consistent.
        /// </summary>
        protected OposConfig MyActiveConfig => (OposConfig)ActiveConfig!;
        #endregion


        #region Methods
        /// <summary>
        /// Only serial links are accepted; any other Communication subtype, and null, yield false.
        /// </summary>
        public override bool IsValidDeviceComm(TorvoZo.Communications.Communication comm) => comm is TorvoZo.Communications.SerialCommunication;

        /// <summary>
        /// Validates the configuration, then pushes it to the device: first the base settings, then
        /// the BLL4 permission table and chip IDs, then the print and erase intensities. Any
        /// failure is traced and rethrown unchanged, so the caller sees the original exception.
        /// </summary>
        protected override void ApplyConfig(DeviceConfig config)
        {
            if (config == null) throw new ArgumentNullException(nameof(config), "config must not be a null instance");

            if (config is not OposConfig oposConfig) throw new ArgumentException("Specified configuration must be of type OposConfig", nameof(config));

            TorvoZo.Common.Trace.Trace.Write("OposDeviceSO.ApplyConfig() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");

            // In download (boot kernel) state the method returns before base.ApplyConfig runs.
            // None of the configuration reaches the device, and the caller gets no exception, only
            // a warning trace.
            if (_theDevice!.DeviceState == Oss.Devices.DeviceState.Download)
            {
                TorvoZo.Common.Trace.Trace.Write("OposDeviceSO.ApplyConfig() is in boot kernel mode!", System.Diagnostics.TraceLevel.Warning, TraceGroup, "CDL");
                return;
            }

            try
            {
                base.ApplyConfig(config);
                
                // The permission table and chip IDs are compared against the configuration by
                // DeviceHelper, using the device serial number for the permission table.
                DeviceHelper.CheckAndUpdatePermissionTable(oposConfig, _theDevice.Bll4Device, _theDevice.SerialNumber, "Opos");

                DeviceHelper.CheckAndUpdateChipIdCollection(oposConfig, _theDevice.Bll4Device, "Opos");

                // Intensity is written only when the device value differs from the configured
                // percentage. For example, device 100 and config 100 send nothing, while device
                // 100 and config 120 send SetPrintIntensity(120).
                if (_theDevice.GetPrintIntensity() != oposConfig.PrintIntensityPercent)
                {
                    _theDevice.SetPrintIntensity(oposConfig.PrintIntensityPercent);
                }

                if (_theDevice.GetEraseIntensity() != oposConfig.EraseIntensityPercent)
                {
                    _theDevice.SetEraseIntensity(oposConfig.EraseIntensityPercent);
                }

            }
            catch (Exception ex)
            {
                TorvoZo.Common.Trace.Trace.WriteException("OposDeviceSO.ApplyConfig()", ex, TraceGroup, "CDL");
                throw;
            }

            TorvoZo.Common.Trace.Trace.Write("OposDeviceSO.ApplyConfig() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");
        }

        /// <summary>
        /// After the base connect handling, the RFID unit and the printer are initialised, except
        /// in download state, where the boot kernel is running.
        /// </summary>
        protected override void OnDeviceConnected()
        {
            base.OnDeviceConnected();

            if (_theDevice!.DeviceState != Oss.Devices.DeviceState.Download)
            {
                _theDevice.InitBll4();
                _theDevice.InitPrinter();
            }
        }

        /// <summary>
        /// A ticket left in the printer from before initialisation is pushed out, so that later
        /// IsTicketInPosition checks start from an empty transport.
        /// </summary>
        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();

            if (_theDevice!.IsTicketInserted())
                _theDevice.EjectTicket();
        }

        public override string RetrieveXmlData()
        {
            return _theDevice!.GetXmlData();
        }

        #region IDataCarrierReader
        /// <summary>
        /// Maps a media type to the antenna it can be read from, as long as the device has the
        /// matching equipment flag. Undefined media maps to the external antenna when a keycard
        /// reader is fitted, and Swatch maps to the internal antenna when a Swatch reader is
        /// fitted. Every other media type, and a missing equipment flag, returns an empty array
        /// rather than null.
        /// </summary>
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(Oss.Common.Ticketing.TicketMediaType ticketMediaType)
        {
            DataCarrierReadWritePosition[] pos = new DataCarrierReadWritePosition[] { };
            switch (ticketMediaType)
            {
                case Oss.Common.Ticketing.TicketMediaType.Undefined:
                    if (0 != (Capabilities.Equipment & DeviceEquipment.KeycardReader))
                    {
                        pos = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.ExternalAntenna };
                    }
                    break;
                case Oss.Common.Ticketing.TicketMediaType.Swatch:
                    if (0 != (Capabilities.Equipment & DeviceEquipment.SwatchReader))
                    {
                        pos = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.InternalAntenna };
                    }
                    break;
            }

            return pos;
        }

        /// <summary>
        /// A card counts as present at the internal antenna only while no ticket is inserted, and
        /// at the external antenna only while a ticket is inserted. Both hardware queries run
        /// before the check, and any other antenna value returns false.
        /// </summary>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            bool ret = false;
            Bll4.ReadUnit readUnit = GetBll4ReadUnit(new DataCarrierReadWritePosition[] { antenna });

            bool cardPresent = _bll4DataCarrierAccess!.IsDataCarrierPresent(readUnit);
            bool ticketInserted = _theDevice!.IsTicketInserted();

            if (antenna == DataCarrierReadWritePosition.InternalAntenna)
                ret = cardPresent && !ticketInserted;
            else if (antenna == DataCarrierReadWritePosition.ExternalAntenna)
                ret = cardPresent & ticketInserted;

            return ret;
        }

        /// <summary>
        /// The feed parameters are accepted to satisfy the interface but are not used; the read
        /// goes straight to the two-argument overload.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams? feedParams, DataCarrierReadParams readParams, int timeout)
        {
            return ReadDataCarrier(readParams, timeout);
        }

        /// <summary>
        /// Read sequence: validate the parameters, build the antenna mask, and let the subclass's
        /// AutoScan3 wait up to timeout for a card. Then read either the serial number only or the
        /// full standard layout, and optionally eject. Driver and BLL4 exceptions from the read are
        /// wrapped as DataCarrierReadError, keeping the original as the inner exception.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            if (readParams == null)
                throw new ArgumentNullException(nameof(readParams));
            if(readParams.Technology == DataCarrierTechnology.NoTechnology)
                throw new ArgumentException("The read technology in the readParams must not be 0!", nameof(readParams));

            DataCarrierReadResult result = new DataCarrierReadResult();
            Bll4.ReadUnit readUnit = GetBll4ReadUnit(readParams.ReadPositions);
            // AutoScan3 returns the antenna on which a card was found; Bll4.ReadUnit.None means
            // nothing appeared within the timeout and is reported as NoTicket.
            Bll4.ReadUnit cardAntenna = AutoScan3(readUnit, timeout);
            if (cardAntenna == Bll4.ReadUnit.None)
            {
                throw new DeviceException(DeviceErrorCode.NoTicket);
            }

            try
            {
                Bll4.SecureFlags secureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);

                DataCarrier? dataCarrier = null;
                // The retry count from the caller is passed through unchanged to whichever read
                // path is taken.
                int retries = readParams.RetriesOnError;
                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    bool isoStandard = readParams.Iso14443AUidStandard;
                    bool nuidRequested = true; // allways read NUID!

                    dataCarrier = _bll4DataCarrierAccess!.ReadDataCarrierSerialNumberOnly(cardAntenna, secureFlags, isoStandard, nuidRequested, retries);
                }
                else
                {
                    Bll4.Technology technology = GetBll4Technology(readParams.Technology);
                    Bll4.ReadFlags flags = GetBll4ReadFlags(readParams);

                    dataCarrier = _bll4DataCarrierAccess!.ReadDataCarrierStandard(technology, cardAntenna, flags, secureFlags, retries);
                }

                // A read that completes but produces no data carrier is reported as
                // NoDataCarrierRead, distinct from a read error.
                if (dataCarrier == null)
                {
                    throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
                }

                result.AssignDataCarrier(dataCarrier);

                // The ticket is ejected only if one is actually in the internal position, so a
                // read from a hand-held card does not trigger an eject error.
                if (readParams.Eject)
                {
                    if (IsTicketInPosition(TicketPosition.Internal))
                    {
                        Eject();
                    }
                }
            }
            catch (OposDeviceException ex)
            {
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
            }
            catch (Bll4DeviceException ex)
            {
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
            }

            return result;
        }

        /// <summary>
        /// Combines the given positions into one Bll4.ReadUnit flag set, OR-ing in a bit for each
        /// antenna flag found in each entry. Null or empty input throws, because an empty mask
        /// would give AutoScan3 no antenna to scan.
        /// </summary>
        private static Bll4.ReadUnit GetBll4ReadUnit(DataCarrierReadWritePosition[] positions)
        {
            if (positions == null)
                throw new ArgumentNullException(nameof(positions), "read/write position instance must not be a null instance!");

            if (positions.Length == 0)
                throw new ArgumentException("list of read/write positions must not be ean empty list!", nameof(positions));

            Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;
            foreach (DataCarrierReadWritePosition pos in positions)
            {
                if (0 != (pos & DataCarrierReadWritePosition.ExternalAntenna))
                {
                    readUnit |= Bll4.ReadUnit.InternalAntenna;
                }

                if (0 != (pos & DataCarrierReadWritePosition.InternalAntenna))
                {
                    readUnit |= Bll4.ReadUnit.ExternalAntenna;
                }
            }

            return readUnit;
        }
        #endregion


        #region IDataCarrierWriter
        /// <summary>
        /// Uses default write parameters, except during production, where the write parameters
        /// captured by InitializeTicketProduction are used when present.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            DataCarrierWriteParams writeParams = new DataCarrierWriteParams();

            if (InProductionMode())
            {
                // read write parameters from the production context if available
                OposProductionContext productionContext = this.ProductionContext;

                if (productionContext.WriteParams != null)
                {
                    writeParams = productionContext.WriteParams;
                }
            }

            WriteDataCarrier(dataCarrier, writeParams);
        }

        /// <summary>
        /// Writes pending RF, free-space and Mifare layer updates to the card, then draws any
        /// barcode layers. Verification follows the active configuration's VerifyBll unless
        /// writeParams.Verify overrides it; for example, a config of true with Verify=false writes
        /// without verifying.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            if (dataCarrier == null) throw new ArgumentNullException(nameof(dataCarrier));

            if (writeParams == null) throw new ArgumentNullException(nameof(writeParams));


            bool verify = MyActiveConfig.VerifyBll;

            if (writeParams.Verify.HasValue)
            {
                verify = writeParams.Verify.Value;
            }

            // WriteDataCarrier will be called by ticketing if no pending updates are available 
            if (dataCarrier.HasPendingLayerUpdates(typeof(RFLayer), typeof(FreeSpaceLayer), typeof(MifareLayer)))
            {
                // Only a carrier identified by a DataCarrierDescriptor is written. Any other
                // identification leaves the pending updates unwritten and only traces a warning,
                // without throwing.
                if (dataCarrier.Identification is DataCarrierDescriptor)
                {
                    _bll4DataCarrierAccess!.Write(dataCarrier, verify);
                }
                else
                {
                    TorvoZo.Common.Trace.Trace.Write("OposDeviceSO.WriteDataCarrier() - pending updates detected that cannot be written to the data carrier!!!", System.Diagnostics.TraceLevel.Warning, TraceGroup, "CDL");
                }
            }

            // Barcodes are sent whether or not any card layers were pending.
            SendBarcodeLayer(dataCarrier);
        }

        /// <summary>
        /// Sends each barcode layer marked for creation that has data; layers with zero-length data
        /// are skipped here, so the stricter single-layer overload never throws for them.
        /// </summary>
        private void SendBarcodeLayer(DataCarrier dataCarrier)
        {
            // is a BarcodeLayer available
            IList<BarcodeLayer> barcodeLayers = dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Create);
            foreach (BarcodeLayer barcodeLayer in barcodeLayers)
            {
                if (barcodeLayer.GetData().Length > 0)
                {
                    SendBarcodeLayer(barcodeLayer);
                }
            }
        }

        /// <summary>
        /// Accepts only Interleaved 2 of 5 with non-empty data, converts the layer's position into
        /// a device barcode block and draws it immediately. In production mode the block is also
        /// recorded in the context, under the synchronizer lock.
        /// </summary>
        private void SendBarcodeLayer(BarcodeLayer barcodeLayer)
        {
            if (barcodeLayer == null)
            {
                throw new ArgumentException("no barcode data found", "barcodeBlock");
            }

            if (barcodeLayer.BarcodeSymbology != BarcodeSymbology.Interleaved_2Of5)
            {
                throw new ArgumentException("invalid barcode symbology", "barcodeBlock");
            }

            if (barcodeLayer.GetData().Length == 0)
            {
                throw new ArgumentException("invalid barcode length", "barcodeBlock");
            }

            TicketPrinterCapabilities caps = Capabilities.PrintingCaps;

            OposBarcodeBlock? barcodeBlock = GetOposBarcodeBlock(barcodeLayer.GetData(), barcodeLayer.WritePosition, caps);
            // GetOposBarcodeBlock returns null when a position is given with an Unknown print
            // direction; in that case nothing is drawn and no exception is raised.
            if (barcodeBlock != null)
            {
                _theDevice!.DrawBarcode(barcodeBlock);
                if (InProductionMode())
                {
                    lock (_productionContextSynchronizer)
                    {
                        _productionContext!.BarcodeBlocks.Add(barcodeBlock);
                    }
                }
            }
        }

        /// <summary>
        /// Prints the bitmap immediately. It saves the current print intensity, applies the
        /// per-call override, clears, dithers, loads and prints the buffer, then restores the saved
        /// intensity even if printing fails. The float override is truncated by the cast, so 120.7
        /// becomes 120.
        /// </summary>
        private void PrintTicketUncovered(Bitmap imprint, TicketPrintParams printParams)
        {
            if (imprint == null) throw new ArgumentNullException(nameof(imprint));
            if (printParams == null) throw new ArgumentNullException(nameof(printParams));

            int prevIntensity = _theDevice!.GetPrintIntensity();
            try
            {
                if (printParams.PrintIntensity.HasValue)
                {
                    int intensity = (int)printParams.PrintIntensity.Value;
                    _theDevice.SetPrintIntensity(intensity);
                }

                _theDevice.ClearBWBuffer();
                // The bitmap is dithered in place before it is copied into the device's
                // black-and-white buffer.
                DeviceHelper.DitherBitmap(imprint, "Opos");
                _theDevice.UpdateBWBuffer(imprint);
                _theDevice.PrintBWBuffer();
            }
            finally
            {
                _theDevice.SetPrintIntensity(prevIntensity);
            }
        }
        #endregion


        #region ITicketPrinter
        /// <summary>
        /// Outside production mode the ticket prints at once. In production mode the dithered image
        /// is only loaded into the device buffer, and the parameters and bitmap are stored in the
        /// context; printing then happens in ProduceNow, which is also where the intensity override
        /// is applied.
        /// </summary>
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
        {
            if (imprint == null) throw new ArgumentNullException(nameof(imprint));
            if (printParams == null) throw new ArgumentNullException(nameof(printParams));

            if (InProductionMode())
            {
                // imprint has to be stored in the buffer now 
                DeviceHelper.DitherBitmap(imprint, "Opos");

                _theDevice!.UpdateBWBuffer(imprint);

                lock (_productionContextSynchronizer)
                {
                    _productionContext!.PrintParams = printParams;
                    _productionContext!.Imprint = imprint;
                }
            }
            else
            {
                // run without any synchronizer
                PrintTicketUncovered(imprint, printParams);
            }
        }

        public void PrintTestCard(TicketTestCardParams? printParams)
        {
        }
        #endregion

        #region ITicketPrinter2

        /// <summary>
        /// First step of the ITicketPrinter2 sequence ClearPrintBuffer, UpdatePrintBuffer,
        /// PrintTicket(printParams).
        /// </summary>
        public void ClearPrintBuffer()
        {
            _theDevice!.ClearBWBuffer();
        }

        /// <summary>
        /// Dithers the bitmap in place and loads it into the device buffer; in production mode it
        /// also becomes the context's imprint, replacing any earlier one.
        /// </summary>
        public void UpdatePrintBuffer(Bitmap imprint)
        {
            if (imprint == null) throw new ArgumentNullException(nameof(imprint), "bitmap must not be null");

            DeviceHelper.DitherBitmap(imprint, "Opos");
            _theDevice!.UpdateBWBuffer(imprint);

            if (InProductionMode())
            {
                lock (_productionContextSynchronizer)
                {
                    _productionContext!.Imprint = imprint;
                }
            }
        }

        /// <summary>
        /// Outside production mode this prints whatever is currently in the device buffer and
        /// reports the ticket as ejected. In production mode it only stores the parameters for
        /// ProduceNow and leaves Ejected at its default.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            TicketPrintResult result = new TicketPrintResult();

            if (InProductionMode())
            {
                _productionContext!.PrintParams = printParams;
            }
            else
            {
                _theDevice!.PrintBWBuffer();
                result.Ejected = true;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Reads the capabilities held by the base class; CreateTicketPrinterCapabilities is the
        /// method that builds such an object from the driver.
        /// </summary>
        public TicketPrinterCapabilities TicketPrinterCapabilities => Capabilities.PrintingCaps;

        /// <summary>
        /// Takes the buffer geometry and resolutions from the connected driver and adds fixed
        /// offsets and intensity ranges of 50 to 150. GetOposBarcodeBlock reads HorizontalOffset
        /// and the resolutions from this object when it places barcodes.
        /// </summary>
        protected TicketPrinterCapabilities CreateTicketPrinterCapabilities()
        {
            TicketPrinterCapabilities caps = new TicketPrinterCapabilities
            {
                BitsPerPixel = _theDevice!.BitsPerPixel,
                Width = _theDevice.Width,
                Height = _theDevice.Height,
                HorizontalResolution = _theDevice.HorizontalResolution,
                VerticalResolution = _theDevice.VerticalResolution,
                HorizontalOffset = -3,
                VerticalOffset = -35,
                ValidPrintIntensities = new Range<float>(50, 150),
                ValidEraseIntensities = new Range<float>(50, 150)
            };

            return caps;
        }

        #region ITicketEraser, IThermoEraser

        /// <summary>
        /// Erases the ticket under a temporary erase intensity and reports it as ejected. Device
        /// errors are rethrown; the special case for printing-module errors is described below.
        /// </summary>
        public TicketEraseResult EraseTicketImpl(TicketEraseParams eraseParams)
        {
            if (eraseParams == null)
                throw new ArgumentNullException(nameof(eraseParams), "The specified erase params must not be a null reference!");

            TicketEraseResult result = new TicketEraseResult();
            try
            {
                if (_productionContext != null)
                {
                    EraseTicketUncovered(eraseParams);
                    result.Ejected = true;
                }
                else
                {
                    EraseTicketUncovered(eraseParams);
                    result.Ejected = true;
                }
            }
            catch (OposDeviceException ex)
            {
                // A printing-module error is rethrown as is, unless the preheat temperature
                // reads 60 or less. In that case it is reported as
                // an overheated head. Every other device error is rethrown as is.
                if (ex.OposErrorCode == OposErrorCode.PrintingModuleError)
                {
                    // The preheat temperature is read only after the failure, so this query runs
                    // while the device is in its error state.
                    if (_theDevice!.GetCurrentPreheatTemp() <= 60)
                        throw new OposDeviceException(OposErrorCode.ThermoHeadOverheated);
                    throw;
                }
                else
                {
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Erase counterpart of PrintTicketUncovered. The current erase intensity is saved, the
        /// optional override is truncated to int and applied, and the saved value is restored in
        /// finally whatever the erase outcome.
        /// </summary>
        private void EraseTicketUncovered(TicketEraseParams eraseParams)
        {
            int prevIntensity = _theDevice!.GetEraseIntensity();
            try
            {
                if (eraseParams.EraseIntensity.HasValue)
                {
                    int intensity = (int)eraseParams.EraseIntensity.Value;
                    _theDevice.SetEraseIntensity(intensity);
                }
                _theDevice.EraseTicketImpl();
            }
            finally
            {
                _theDevice.SetEraseIntensity(prevIntensity);
            }
        }

        /// <summary>
        /// Wraps EraseTicketImpl and restores the warm-up (preheat) enable flag captured before the
        /// erase, whether the erase succeeds or throws.
        /// </summary>
        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
        {
            TicketEraseResult result = new TicketEraseResult();
            bool prevPreheatOn = _theDevice!.IsPreheatingEnabled();
            try
            {
                bool eraseOk = false;
                do
                {
                    try
                    {
                        eraseOk = false;
                        result = EraseTicketImpl(eraseParams);
                    }
                    catch (OposDeviceException ex)
                    {
                        OposErrorCode errorCode = ex.OposErrorCode;
                        throw;
                    }
                } while (eraseOk == true);
            }
            finally
            {
                _theDevice.EnablePrinterWarmUp(prevPreheatOn);
            }

            return result;
        }
        #endregion


        #region IThermoPrinter
        /// <summary>
        /// Both the manual slot and the internal position count as ticket positions for this
        /// printer.
        /// </summary>
        public TicketPosition[] AvailablePositions => _availableTicketPositions;

        /// <summary>
        /// Tickets are handed back through the manual position by default.
        /// </summary>
        public TicketPosition DefaultEjectPosition => TicketPosition.Manual;
        
        /// <summary>
        /// Uses the active configuration's manual feed timeout.
        /// </summary>
        public void Feed(TicketPosition source)
        {
            int timeout = MyActiveConfig.ManualFeedTimeout;
            Feed(source, timeout);
        }

        /// <summary>
        /// Waits for the user to insert a ticket by polling the internal-position sensor every 44
        /// ms, starting from the time of the call, until TimeHelper reports the timeout as expired.
        /// It returns as soon as a ticket is seen; otherwise it throws NoTicket. The device does
        /// not transport the ticket here.
        /// </summary>
        public void Feed(TicketPosition source, int timeout)
        {
            bool ok = false;
            DateTime start = DateTime.Now;
            do
            {
                if (IsTicketInPosition(TicketPosition.Internal))
                {
                    ok = true;
                    break;
                }

                Thread.Sleep(44);
            } while (false == TimeHelper.IsTimeExpired(start, timeout));

            if (!ok)
            {
                throw new DeviceException(DeviceErrorCode.NoTicket);
            }
        }

        /// <summary>
        /// A FeedTimeout in the parameters replaces the configured manual feed timeout, for example
        /// 5000 instead of the configured value.
        /// </summary>
        public void Feed(TicketFeedParams feedParams)
        {
            // use timeout defined in active device configuration
            int timeout = MyActiveConfig.ManualFeedTimeout;
            if (feedParams.FeedTimeout.HasValue)
            {
                timeout = feedParams.FeedTimeout.Value;
            }

            Feed(feedParams.FeedPosition, timeout);
        }

        /// <summary>
        /// Parameterless eject goes to the front position.
        /// </summary>
        public void Eject()
        {
            Eject(TicketPosition.Front);
        }

        /// <summary>
        /// A null parameter object throws. A parameter object without a position ejects to the
        /// front.
        /// </summary>
        public void Eject(TicketEjectParams? ejectParams)
        {
            if (ejectParams == null)
                throw new ArgumentNullException(nameof(ejectParams));

            if (ejectParams.EjectPosition.HasValue)
            {
                Eject(ejectParams.EjectPosition.Value);
            }
            else
            {
                Eject(TicketPosition.Front);
            }
        }

        /// <summary>
        /// Manual and Front both map to the driver's single eject command; any other destination is
        /// rejected. Because the rejection is thrown inside the try, the catch below wraps it, so
        /// the caller always sees TicketEjectError, with MessageInvalidParameter as the inner
        /// exception.
        /// </summary>
        public void Eject(TicketPosition destination)
        {
            try
            {
                if ((destination == TicketPosition.Manual) || (destination == TicketPosition.Front))
                {
                    _theDevice!.EjectTicket();
                }
                else
                {
                    throw new DeviceException(DeviceErrorCode.MessageInvalidParameter, string.Format(CultureInfo.InvariantCulture, "Eject ticket: invalid destination ({0})", destination));
                }
            }
            catch (OposDeviceException ex)
            {
                throw new DeviceException(DeviceErrorCode.TicketEjectError, ex);
            }
            catch (DeviceException ex)
            {
                throw new DeviceException(DeviceErrorCode.TicketEjectError, ex);
            }
        }

        /// <summary>
        /// Only the internal position has a sensor query; any other position always returns false
        /// without touching the device.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position)
        {
            bool ret = false;
            if (position == TicketPosition.Internal)
            {
                ret = _theDevice!.IsTicketInserted();
            }
            return ret;
        }

        /// <summary>
        /// With suppressException set, a DeviceException from the query is traced as a warning and
        /// the position reported as unoccupied. Otherwise it propagates.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            bool ret = false;
            try
            {
                ret = IsTicketInPosition(position);
            }
            catch (DeviceException ex)
            {
                if (suppressException)
                {
                    TorvoZo.Common.Trace.Trace.Write("OposDeviceSO.IsTicketInPosition() error: " + ex.Message, System.Diagnostics.TraceLevel.Warning, TraceGroup, "CDL");
                }
                else
                {
                    throw;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns true at the first occupied position and stops querying the rest. An empty list
        /// returns false, and a null list throws from the foreach.
        /// </summary>
        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            bool ret = false;
            foreach (TicketPosition pos in positionList)
            {
                ret = IsTicketInPosition(pos, suppressException);
                if (ret)
                {
                    break;
                }
            }

            return ret;
        }

        #endregion


        #region IThermoHead
        /// <summary>
        /// Only the internal position is reported as supported by the thermo head.
        /// </summary>
        public TicketPosition[] SupportedTicketPositions => _supportedTicketPositions;

        /// <summary>
        /// The driver's preheat state is divided by ten using integer division, so 73 becomes 7 and
        /// 9 becomes 0.
        /// </summary>
        public int WarmUpState => _theDevice!.GetPreheatState() / 10;

        public bool IsWarmUpEnabled()
        {
            return _theDevice!.IsPreheatingEnabled();
        }

        public void SetWarmUpEnabled(bool enable)
        {
            _theDevice!.EnablePrinterWarmUp(enable);
        }

        /// <summary>
        /// Preheat timeout is not supported by this device: the getter always returns 0 and the
        /// setter ignores its argument.
        /// </summary>
        public int GetPreheatTimeout()
        {
            // unsupported 
            return 0;
        }

        public void SetPreheatTimeout(int timeout)
        {
            // unsupported 
        }
        #endregion


        #region IBll4Configurator
        public void ClearPermissionTable()
        {
            _theDevice!.Bll4Device!.ClearPermissionTable();
        }

        /// <summary>
        /// Replaces the device's permission table: it is cleared first and then the new table is
        /// written. ApplyPermissionTable writes without clearing first.
        /// </summary>
        public void SetPermissionTable(Bll4PermissionTable table)
        {
            _theDevice!.Bll4Device!.ClearPermissionTable();
            _theDevice.Bll4Device.SetPermissionTable(table);
        }

        public void ApplyPermissionTable(Bll4PermissionTable table)
        {
            _theDevice!.Bll4Device!.SetPermissionTable(table);
        }

        public void ClearChipIds()
        {
            _theDevice!.Bll4Device!.ClearChipIds();
        }

        /// <summary>
        /// Passes the chip IDs straight to the RFID unit; the params form allows SetChipIds(1, 2)
        /// as well as an array.
        /// </summary>
        public void SetChipIds(params int[] chipIds)
        {
            _theDevice!.Bll4Device!.SpecifyChipIds(chipIds);
        }

        public void ApplyChipIds(params int[] chipIds)
        {
            _theDevice!.Bll4Device!.SpecifyChipIds(chipIds);
        }
        #endregion


        #region IRFIDReader Members
        /// <summary>
        /// The IRFIDReader members below delegate directly to _bll4DataCarrierAccess, which must be
        /// set before any of them is called.
        /// </summary>
        public uint GetId()
        {
            return _bll4DataCarrierAccess!.GetId();
        }

        public byte[] SendIsoCommand(byte[] isoCommand)
        {
            return _bll4DataCarrierAccess!.SendIsoCommand(isoCommand);
        }

        public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
        {
            return _bll4DataCarrierAccess!.ReadTransactionCounter(antenna);
        }

        public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
        {
            return _bll4DataCarrierAccess!.ReadOnlineId(antenna, options);
        }

        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
        {
            return _bll4DataCarrierAccess!.ReadCardData(antenna, options);
        }

        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
        {
            return _bll4DataCarrierAccess!.ReadCardData(cardDatas);
        }
        #endregion


        #region IRFIDReader - FreeSpace
        /// <summary>
        /// The free-space calls locate a card by chip ID and serial number on the given read unit,
        /// and then work on the directory returned here.
        /// </summary>
        public Bll4.FreeSpaceDirectory? ReadFreeSpaceDirectory(uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit)
        {
            return _bll4DataCarrierAccess!.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
        }

        public Bll4.FreeSpaceLayer? ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
        {
            return _bll4DataCarrierAccess!.ReadFreeSpaceLayer(directory, directoryEntry);
        }
        #endregion

        #region IRFIDReader - FreeSpace
        public void WriteLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData)
        {
            _bll4DataCarrierAccess!.WriteFreeSpaceLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
        }

        public int CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData)
        {
            return _bll4DataCarrierAccess!.CreateFreeSpaceLayer(directory, directoryFlags, expirationDate, layerData);
        }

        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
        {
            _bll4DataCarrierAccess!.DeleteFreeSpaceLayer(directory, layerNumber);
        }
        #endregion


        #region IRFIDReader - Directory Layers
        /// <summary>
        /// Directory-layer operations below take the directory read by this method; layer numbers
        /// refer to entries in that directory.
        /// </summary>
        public Bll4.Directory? ReadDirectory(Bll4.ReadUnit antenna)
        {
            return _bll4DataCarrierAccess!.ReadDirectory(antenna);
        }

        public Bll4.Layer? ReadLayer(Bll4.Directory directory, int layerNumber)
        {
            return _bll4DataCarrierAccess!.ReadLayer(directory, layerNumber);
        }

        public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            _bll4DataCarrierAccess!.WriteTorvoZoLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);
        }
        public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            return _bll4DataCarrierAccess!.CreateTorvoZoLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);
        }

        public void DeleteLayer(Bll4.Directory directory, int layerNumber)
        {
            _bll4DataCarrierAccess!.DeleteTorvoZoLayer(directory, layerNumber);
        }

        /// <summary>
        /// Reserves a layer of the given fixed and variable bit sizes and returns its number;
        /// CancelLayerReservation releases a reservation by that number.
        /// </summary>
        public int ReserveLayer(Bll4.Directory directory, int fixDataBitsCount, int varDataBitsCount, Bll4.WriteFlags writeFlags)
        {
            return _bll4DataCarrierAccess!.ReserveTorvoZoLayer(directory, fixDataBitsCount, varDataBitsCount, writeFlags);
        }

        public void CancelLayerReservation(Bll4.Directory directory, int layerNumber)
        {
            _bll4DataCarrierAccess!.CancelLayerReservation(directory, layerNumber);
        }
        #endregion
        
        
        #region private methods
        /// <summary>
        /// Thin wrappers that translate the device-independent read options and technology enum
        /// into BLL4 flags via Bll4DataCarrierAccess.
        /// </summary>
        private static Bll4.ReadFlags GetBll4ReadFlags(DataCarrierReadParams readParams)
        {
            return Bll4DataCarrierAccess.CreateBll4ReadFlags(readParams);
        }

        private static Bll4.Technology GetBll4Technology(DataCarrierTechnology technology)
        {
            return Bll4DataCarrierAccess.CreateBll4TechnologyFlags(technology);
        }

        /// <summary>
        /// Parses a hex string two characters per byte, so "0AFF" yields { 0x0A, 0xFF }. Null or
        /// empty input throws ArgumentNullException, an odd length throws
        /// ArgumentOutOfRangeException, and non-hex characters make Convert.ToByte throw
        /// FormatException.
        /// </summary>
        protected static byte[] ConvertHexStringToByteArray(string? str)
        {
            if(string.IsNullOrEmpty(str))
                throw new ArgumentNullException(nameof(str));
            if(str.Length % 2 != 0)
                throw new ArgumentOutOfRangeException(nameof(str), "String length must be a multiple of 2!");

            byte[] barray = new byte[str.Length / 2];
            for (int i = 0; i < str.Length / 2; i++)
            {
                barray[i] = Convert.ToByte(str.Substring(2 * i, 2), 16);
            }

            return barray;
        }

        /// <summary>
        /// Extracts a version from a firmware file name of the form shown in the example below,
        /// returning null when the shape, prefix or extension does not match.
        /// </summary>
        private static Version? GetVersionFromFirmwareFileName(string pathName)
        {
            const int stVer = 2;

            string fileName = System.IO.Path.GetFileName(pathName);
            // Finds the first dot at or after index 2. A dot before index 7 means the name is too
            // short to hold the three two-digit fields.
            int verEnd = fileName.IndexOf('.', stVer);
            if (verEnd == -1 || verEnd < 7)
                return null;
            if (string.Compare(fileName.Substring(0, 2), "TM", StringComparison.OrdinalIgnoreCase) != 0)
                return null;
            if (string.Compare(fileName.Substring(verEnd + 1), "x70", StringComparison.OrdinalIgnoreCase) != 0)
                return null;

            // TM020300.x70 => 02.03.00
            string MajorStr = fileName.Substring(stVer, 2);
            string MinStr = fileName.Substring(stVer + 2, 2);
            string BuildStr = fileName.Substring(stVer + 4, 2);

            return new Version(int.Parse(MajorStr, CultureInfo.InvariantCulture), int.Parse(MinStr, CultureInfo.InvariantCulture), int.Parse(BuildStr, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Driver for the printer and its RFID unit; members dereference it with the null-forgiving
        /// operator, so it must be assigned before use, and Dispose sets it to null.
        /// </summary>
        protected Opos? _theDevice;

        /// <summary>
        /// Card access layer used by every read, write and IRFIDReader call.
        /// </summary>
        protected Bll4DataCarrierAccess? _bll4DataCarrierAccess;

        /// <summary>
        /// Non-null exactly while a ticket production is running; read and replaced under
        /// _productionContextSynchronizer.
        /// </summary>
        private OposProductionContext? _productionContext;

        /// <summary>
        /// Turns barcode data and an optional position in millimetres into a device barcode block
        /// in pixels. The barcode's printed width in millimetres comes from the data length.
        /// Returns null only when a position is given whose print direction is Unknown.
        /// </summary>
        private static OposBarcodeBlock? GetOposBarcodeBlock(byte[] barcodeData, BarcodePosition barcodePos, TicketPrinterCapabilities caps)
        {
            if (barcodeData == null) throw new ArgumentNullException(nameof(barcodeData));
            if (caps == null) throw new ArgumentNullException(nameof(caps));

            OposBarcodeBlock? block = null;
            float barcodeWidthInMm = DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcodeData.Length, 0.254f, 2.5f);

            // Without a position, the barcode is centred horizontally on pixel column 192 at a
            // fixed row and height. For example, a width of 30 mm at 203 dpi gives 239.76 px, so
            // PositionX = round(192 - 119.88) = 72.
            if (barcodePos == null)
            {
                float barcodeWidthInPixel = barcodeWidthInMm * caps.HorizontalResolution / 25.4f;
                Opos.BarcodeDirection printDirection = Opos.BarcodeDirection.LeftToRight;

                float posXInPixel = (192f - barcodeWidthInPixel / 2);
                float posYInPixel = 68f;
                float heightInPixel = 80f;

                block = new OposBarcodeBlock()
                {
                    BlockData = barcodeData,
                    PositionX = (int)Math.Round(posXInPixel, 0),
                    PositionY = (int)Math.Round(posYInPixel, 0),
                    Height = (int)Math.Round(heightInPixel, 0),
                    PrintDirection = printDirection
                };
            }
            else
            {
                if (barcodePos.PrintDirection != BarcodeDirection.Unknown)
                {
                    float x = barcodePos.X;
                    float y = barcodePos.Y;

                    // Near alignment keeps X/Y as given. Center shifts by half the slack between
                    // the reserved width and the barcode's width, and Far by the full slack. Which
                    // axis moves, and in which sign, depends on the print direction. For example,
                    // a width of 40 mm, a barcode of 30 mm, Center and LeftToRight give y += 5.
                    if (barcodePos.Alignment != StringAlignment.Near)
                    {
                        if (barcodePos.Alignment == StringAlignment.Center)
                        {
                            if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                            {
                                x += (barcodePos.Width - barcodeWidthInMm) / 2;
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                            {
                                x -= (barcodePos.Width - barcodeWidthInMm) / 2;
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                            {
                                y += (barcodePos.Width - barcodeWidthInMm) / 2;
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                            {
                                y -= (barcodePos.Width - barcodeWidthInMm) / 2;
                            }
                        }
                        else if (barcodePos.Alignment == StringAlignment.Far)
                        {
                            if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                            {
                                x += (barcodePos.Width - barcodeWidthInMm);
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                            {
                                x -= (barcodePos.Width - barcodeWidthInMm);
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                            {
                                y += (barcodePos.Width - barcodeWidthInMm);
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                            {
                                y -= (barcodePos.Width - barcodeWidthInMm);
                            }
                        }
                    }

                    // The barcode height is taken from the position and is still in millimetres at
                    // this point.
                    float heightInMm = barcodePos.Height;

                    // Millimetres become pixels as mm × dots per inch / 25.4, so x = 10 mm at 203
                    // dpi is about 79.9 px.
                    float posXInPixel = x * caps.HorizontalResolution / 25.4f;
                    float posYInPixel = (85.725f - y) * caps.VerticalResolution / 25.4f; // assume height = 3 * 28.575 mm (28.575 mm for each ticket segment)
                    // The default placement lifts the block by its own height in pixels.
                    // LeftToRight and RightToLeft keep these values with the device direction
                    // LeftToRight.
                    posYInPixel -= heightInMm * caps.VerticalResolution / 25.4f;

                    Opos.BarcodeDirection printDirection = Opos.BarcodeDirection.LeftToRight;
                    if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                    {
                        printDirection = Opos.BarcodeDirection.LeftToRight;
                        posXInPixel = (x * caps.HorizontalResolution / 25.4f);
                        posYInPixel = (85.725f - y) * caps.VerticalResolution / 25.4f;
                        posYInPixel -= heightInMm * caps.VerticalResolution / 25.4f;
                    }
                    else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                    {
                        // TopToBottom maps to the device's RightToLeft direction and adds the
                        // height instead of subtracting it.
                        printDirection = Opos.BarcodeDirection.RightToLeft;
                        posXInPixel = (x * caps.HorizontalResolution / 25.4f);
                        posYInPixel = (85.725f - y) * caps.VerticalResolution / 25.4f;
                        posYInPixel += heightInMm * caps.VerticalResolution / 25.4f;
                    }

                    // The capability offset is converted to pixels and truncated to an integer
                    // before it is added. For example, -3 mm at 203 dpi gives -23.98, which
                    // becomes -23.
                    posXInPixel += (int)(caps.HorizontalOffset * caps.HorizontalResolution / 25.4f);
                    // Same truncating conversion on the vertical axis; at 300 dpi this term is
                    // -35.43, which becomes -35.
                    posYInPixel += (int)((float)-3 * caps.VerticalResolution / 25.4f);

                    // Height is expressed in units of 0.125 mm for the device block, so 10 mm
                    // becomes 80.
                    float heightITF = heightInMm / 0.125f;

                    block = new OposBarcodeBlock()
                    {
                        BlockData = barcodeData,
                        PositionX = (int)Math.Round((double)posXInPixel, 0),
                        PositionY = (int)Math.Round((double)posYInPixel, 0),
                        Height = (int)Math.Round((double)heightITF, 0),
                        PrintDirection = printDirection
                    };
                }
            }

            return block;
        }

        /// <summary>
        /// Separate arrays back AvailablePositions and SupportedTicketPositions. The properties
        /// return these instances directly, so callers share them.
        /// </summary>
        private readonly TicketPosition[] _availableTicketPositions = new TicketPosition[] { TicketPosition.Manual, TicketPosition.Internal };
        private readonly TicketPosition[] _supportedTicketPositions = new TicketPosition[] { TicketPosition.Internal };
        #endregion


        #region ProductionContext
        /// <summary>
        /// Installing the context is what switches InProductionMode to true for all threads.
        /// </summary>
        private void AssignNewProductionContext(OposProductionContext productionContext)
        {
            lock (_productionContextSynchronizer)
            {
                _productionContext = productionContext;
            }
        }

        /// <summary>
        /// Expects a running production, since the context is dereferenced before it is dropped.
        /// The imprint and recorded barcode blocks are cleared before the reference is set to null.
        /// </summary>
        private void ClearProductionContext()
        {
            lock (_productionContextSynchronizer)
            {
                _productionContext!.Imprint = null;
                _productionContext.BarcodeBlocks.Clear();
                _productionContext = null;
            }
        }

        /// <summary>
        /// Takes the lock so the answer reflects the latest assignment or clearing made on another
        /// thread.
        /// </summary>
        public bool InProductionMode()
        {
            lock (_productionContextSynchronizer)
            {
                return (_productionContext != null);
            }
        }

        /// <summary>
        /// Returns the current context reference under the lock; callers then use that reference
        /// outside the lock.
        /// </summary>
        private OposProductionContext? ProductionContext
        {
            get
            {
                lock (_productionContextSynchronizer)
                {
                    return _productionContext;
                }
            }
        }
        #endregion


        #region ITicketProducer
        /// <summary>
        /// Starts a production, refusing if one is already running. Each element is matched by
        /// type; for a repeated type the last one wins, unknown types are ignored, and missing
        /// types get default instances. An empty array therefore starts a production with all
        /// defaults.
        /// </summary>
        public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
            if (prodParamsList == null)
                throw new ArgumentNullException(nameof(prodParamsList), "production params must not be a null reference!");

            if (InProductionMode())
            {
                throw new InvalidOperationException("a ticket production is still running!");
            }

            ProductionParams prodParams = new ProductionParams();
            DataCarrierWriteParams writeParams = new DataCarrierWriteParams();
            TicketPrintParams printParams = new TicketPrintParams();
            TicketEraseParams eraseParams = new TicketEraseParams();

            // to keep compatibility to old printer interface we have to check for ProductionParams and WriteParams
            for (int I = 0; I < prodParamsList.Length; I++)
            {
                if (prodParamsList[I] is ProductionParams productionParams)
                {
                    prodParams = productionParams;
                }
                else if (prodParamsList[I] is DataCarrierWriteParams dataCarrierWriteParams)
                {
                    writeParams = dataCarrierWriteParams;
                }
                else if (prodParamsList[I] is TicketPrintParams ticketPrintParams)
                {
                    printParams = ticketPrintParams;
                }
                else if (prodParamsList[I] is TicketEraseParams ticketEraseParams)
                {
                    eraseParams = ticketEraseParams;
                }
            }

            OposProductionContext productionContext = new OposProductionContext(prodParams, writeParams, printParams, eraseParams);
            AssignNewProductionContext(productionContext);
        }

        /// <summary>
        /// Prints the buffered ticket of the current production, or throws if
        /// InitializeTicketProduction was not called. It prints only when the stored print action
        /// includes PrintTicket and a ticket is inside; otherwise it returns silently. The print
        /// intensity override is applied for this print and the previous value is restored
        /// afterwards.
        /// </summary>
        public void ProduceNow()
        {
            OposProductionContext productionContext = this.ProductionContext ?? throw new DeviceException(DeviceErrorCode.DeviceError, "method 'OposDevice.InitProduction()' not called!");

            if (null != productionContext.PrintParams && TicketPrintAction.PrintTicket == (productionContext.PrintParams.PrintAction & TicketPrintAction.PrintTicket) && IsTicketInPosition(TicketPosition.Internal))
            {
                int prevIntensity = _theDevice!.GetPrintIntensity();
                try
                {
                    TicketPrintParams? printParams = productionContext.PrintParams;
                    if (printParams != null)
                    {
                        if (printParams.PrintIntensity.HasValue)
                        {
                            int printIntensity = (int)printParams.PrintIntensity.Value;
                            _theDevice.SetPrintIntensity(printIntensity);
                        }
                    }

                    ProduceNowImpl(productionContext);
                }
                finally
                {
                    _theDevice!.SetPrintIntensity(prevIntensity);
                }
            }
        }

        /// <summary>
        /// Prints the device buffer and restores the warm-up flag captured before printing, whether
        /// printing succeeds or throws.
        /// </summary>
        private void ProduceNowImpl(OposProductionContext context)
        {
            bool prevPreheatOn = _theDevice!.IsPreheatingEnabled();
            try
            {
                bool printBWBufferOk = false;

                do
                {
                    try
                    {
                        printBWBufferOk = false;
                        _theDevice.PrintBWBufferImpl();
                    }
                    catch (OposDeviceException ex)
                    {
                        OposErrorCode errorCode = ex.OposErrorCode;
                        throw;
                    }
                } while (printBWBufferOk == true);
            }
            finally
            {
                _theDevice.EnablePrinterWarmUp(prevPreheatOn);
            }
        }


        /// <summary>
        /// Ends the production by clearing the context, which must have been created by
        /// InitializeTicketProduction.
        /// </summary>
        public void FinalizeTicketProduction()
        {
            ClearProductionContext();
        }
        #endregion


        #region IUpdatable
        public string DeviceSerialNumber => SerialNumber;

        /// <summary>
        /// Combines the serial number details held by the base class into one identifier;
        /// SerialNumberInfo must be available.
        /// </summary>
        public string DeviceId => DeviceHelper.CreateCompleteDeviceSerialNumber(SerialNumberInfo!);

        /// <summary>
        /// Defaults to searching all subdirectories, with useDirectoryVersion set to false.
        /// </summary>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
            return CheckFirmwareUpdate(directory, SearchOption.AllDirectories, false);
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
        {
            return CheckFirmwareUpdate(directory, searchOption, false);
        }
        #endregion
        #endregion

        /// <summary>
        /// Guards every read and replacement of _productionContext; the production methods above
        /// take it through lock statements.
        /// </summary>
        private Synchronizer _productionContextSynchronizer = new Synchronizer();

        public abstract System.Collections.Generic.List<Bll4ConfigRecord> GetConfigRecords();

        public abstract void SetConfigRecords(List<Bll4ConfigRecord> configRecords);

        public abstract void ClearConfigRecords();

        public abstract bool IsWirelessConnection();

        /// <summary>
        /// Waits up to scanTimeout for a card on the antennas in readUnit and returns the antenna
        /// where one was found, or None; ReadDataCarrier relies on this.
        /// </summary>
        protected abstract Bll4.ReadUnit AutoScan3(Bll4.ReadUnit readUnit, int scanTimeout);

        public abstract FileFilterCollection CreateFirmwareFileNameFilter();

        public abstract bool IsFirmwareFileNameCorrect(string fileName);

        public abstract bool CanHandleFirmwareFile(string fileName);

        public abstract Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption);

        /// <summary>
        /// The most general firmware check, to which the two public overloads forward.
        /// </summary>
        public abstract Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion);

        public abstract void UpdateFirmware(FirmwareUpdate firmwareUpdate);

        public abstract void UpdateFirmware(string fileName);

        public abstract void UpdateFirmware(string fileName, int subDeviceId);
    }
}
