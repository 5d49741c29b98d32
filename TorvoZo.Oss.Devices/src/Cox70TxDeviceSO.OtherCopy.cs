/*
 * Drives a thermal ticket printer with a BLL4 chip unit through generic device interfaces:
 * printing, erasing, ticket transport, barcode and chip reads and writes, production jobs and
 * firmware loading. Hardware calls go through _theDevice, and chip access goes through
 * _bll4DataCarrierAccess, which is rebuilt on each connect. Reads poll with AutoScan3 until a
 * requested read unit sees a carrier, then read it and map device errors to DeviceErrorCode
 * values. InitializeTicketProduction fills _productionContext; while it is set, print, erase and
 * write calls mostly record settings, and ProduceNow, when the job includes printing, prints and
 * clears it. Temporary strobe-time changes are undone in finally blocks.
 */
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Implements many device interfaces on one object, and members from different interfaces share
    /// the device and the production job. For example, a read issued while a job is set does not
    /// eject the ticket, and an erase in Fast mode only marks the job.
    /// </summary>
    public class Cox70TxDeviceSO
        : DeviceSO,
        ITicketProducer,
        ITicketPrinterDevice,
        IDataCarrierReader,
        IDataCarrierWriter,
        ITicketPrinter2,
        ITicketPrinter,
        IThermoPrinter,
        IThermoHead,
        ITicketEraser,
        IThermoEraser,
        ITicketPositioner,
        ITicketTransporter,
        ITrayUnit,
        ICleanable,
        IUpdatable,
        IBll4Configurator,
        IRFIDReader
    {
        #region private constants

        /// <summary>
        /// Fixed read window passed as position and height to the device's barcode read in both
        /// read paths. ReadBarcode also records the same pair in the barcode layer it adds.
        /// </summary>
        private class Constants
        {
            public const int BarcodeReadPosition = 100;
            public const int BarcodeReadHeight = 300;
        };

        #endregion

        #region private data members

        /// <summary>
        /// Owned device object that every print, erase, transport and firmware call uses. Dispose
        /// disposes it and sets it to null, so members must not be used after disposal.
        /// </summary>
        private Cox70Tx _theDevice;
        /// <summary>
        /// Chip read/write helper bound to the device's Bll4Device. The comm constructor creates it
        /// and BaseDeviceConnect replaces it on each connect. The config constructor does not set
        /// it, so it is null until a connect.
        /// </summary>
        private Bll4DataCarrierAccess _bll4DataCarrierAccess;

        #endregion

        #region protected properties

        /// <summary>
        /// Hands the owned device to the base class for connect and state handling. UpdateFirmware
        /// also calls Disconnect and ConnectImpl through this property.
        /// </summary>
        protected override BaseDevice BaseDevice => _theDevice;

        #endregion

        #region SO interface

        /// <summary>
        /// Casts the base ActiveConfig and throws InvalidCastException if a config of another type
        /// is active. ApplyConfig rejects any other type before handing the config to the base
        /// class.
        /// </summary>
        private Cox70TxConfig MyActiveConfig
        {
            get
            {
                return (Cox70TxConfig)ActiveConfig;
            }
        }

        private Cox70TxDeviceSO()
        { }

        /// <summary>
        /// Builds the device over the given link and binds chip access to its BLL4 part at once, so
        /// chip calls work before BaseDeviceConnect replaces the helper.
        /// </summary>
        public Cox70TxDeviceSO(Communication comm)
        {
            // create device
            _theDevice = new Cox70Tx(comm);
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);
        }

        /// <summary>
        /// Builds the device from a stored config. Chip access is only created later, in
        /// BaseDeviceConnect.
        /// </summary>
        public Cox70TxDeviceSO(DeviceConfig config)
        {
            _theDevice = new Cox70Tx(config);
        }

        /// <summary>
        /// Accepts only parallel links; any other Communication subclass, and null, yields false.
        /// </summary>
        public override bool IsValidDeviceComm(Communication comm)
        {
            return comm is ParallelCommunication;
        }

        /// <summary>
        /// Checks the config, then pushes it to the device in a fixed order: base settings, BLL4
        /// permission table and chip IDs, manual feed timeout, print and erase strobe times, then
        /// preheat timeout. UpdateFirmware calls this again after reconnecting.
        /// </summary>
        protected override void ApplyConfig(DeviceConfig config)
        {
            // check parameters
            if (config is null)
            {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }

            Cox70TxConfig cfg = config as Cox70TxConfig;
            if (cfg is null)
            {
                throw new ArgumentException("Specified configuration must be of type Cox70TxConfig", "config");
            }

            Trace.Write("Cox70TxDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, Cox70Tx.traceSource, "CDL");

            // is in boot kernel mode ?
            if (_theDevice.DeviceState == DeviceState.Download)
            {
                // In download mode the method returns after this warning without applying anything
                // and without throwing.
                Trace.Write("Cox70TxDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, Cox70Tx.traceSource, "CDL");
                return;
            }

            try
            {
                // Base settings go first. If this or any later step throws, the exception is
                // traced and rethrown, and the steps after the failing one are not applied.
                base.ApplyConfig(config);

                // check/update BLL4 permission table and chip IDs 
                DeviceHelper.CheckAndUpdatePermissionTable(cfg, _theDevice.Bll4Device, _theDevice.SerialNumber, Cox70Tx.traceSource);
                // Both BLL4 helpers compare the config with the device's chip unit and write any
                // changes. The permission table check also takes the device serial number.
                DeviceHelper.CheckAndUpdateChipIdCollection(cfg, _theDevice.Bll4Device, Cox70Tx.traceSource);

                // apply manual feed timeout
                _theDevice.SetFeedTimeout(cfg.ManualFeedTimeout);

                // apply print intensity
                int printStrobeTime = GetCox70TxPrintIntensity(cfg.PrintIntensityPercent);
                // The same strobe time goes to the normal and the metamorphosis print settings.
                // Example: PrintIntensityPercent 100 gives 50 + (100 - 50) * 2 = 150, and 75 gives
                // 100.
                _theDevice.SetPrintStrobeTime(printStrobeTime);
                _theDevice.SetMetamorphosisPrintStrobeTime(printStrobeTime);

                // apply erase intensity
                int eraseStrobeTime = GetCox70TxEraseIntensity(cfg.EraseIntensityPercent);
                // Erase intensity maps one to one, clamped to 50..150: 120 stays 120 and 200
                // becomes 150. Both erase settings get the value.
                _theDevice.SetEraseStrobeTime(eraseStrobeTime);
                _theDevice.SetMetamorphosisEraseStrobeTime(eraseStrobeTime);

                // The preheat timeout is written only when it differs from the device's current
                // value, so reapplying the same config skips that command.
                if (cfg.PreheatTimeout != _theDevice.PreheatTimeout)
                {
                    _theDevice.SetPreheatTimeout(cfg.PreheatTimeout);
                }
            }
            catch (Exception exception)
            {
                // Any failure is traced with the exception and rethrown unchanged. The 'finished'
                // trace below runs only on success.
                Trace.WriteException("Cox70TxDeviceSO.ApplyConfig()", exception, Cox70Tx.traceSource, "CDL");
                throw;
            }

            Trace.Write("Cox70TxDeviceSO.ApplyConfig() finished", TraceLevel.Verbose, Cox70Tx.traceSource, "CDL");
        }

        /// <summary>
        /// Runs cleanup once: Disposed guards against repeats, and managed parts are released only
        /// when disposing is true. Shutdown runs before the bitmap and the device are disposed, and
        /// base.Dispose runs in the finally even if a step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (Disposed == false)
                {
                    if (disposing == true)
                    {
                        // free other state (managed objects).
                        Shutdown();

                        // free the managed resources
                        if (lastBitmap is not null)
                        {
                            // Disposes the cached bitmap behind LastBitmap. Clones the getter has
                            // already handed out belong to their callers and are not touched.
                            lastBitmap.Dispose();
                            lastBitmap = null;
                        }

                        if (_theDevice != null)
                        {
                            // The device is disposed last among the managed parts and the field is
                            // cleared, so later calls on this object reach a null device.
                            _theDevice.Dispose();
                            _theDevice = null;
                        }
                    }
                }
            }
            finally
            {
                // Called even when Shutdown or a dispose step throws, so the base class still
                // releases its state.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Capabilities depend on a live query of the device. When it is not alive or is in
        /// download mode, none of the functions, equipment or positions below are added, though
        /// printing capabilities are still filled in. DetermineSingleReadPosition, SendBarcodeLayer
        /// and the bitmap size checks read the result back through Capabilities.
        /// </summary>
        protected override DeviceCapabilities CreateDeviceCapabilities()
        {
            // create capabilities
            DeviceCapabilities capabilities = new DeviceCapabilities();

            // gather capabilities only, while device is not in the kernel mode... 
            if (_theDevice.IsAlive() && _theDevice.DeviceState != DeviceState.Download)
            {
                // check, whether BLL4 firmware is present
                bool theFirmwareIsBll4 = _theDevice.VersionString.Contains("BLL:");

                // all versions are able to support a transponder ticket
                capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Transponder);

                // Reading transponder tickets is only offered when the device reports a barcode
                // scanner. DetermineSingleReadPosition maps that media to the barcode position.
                if (_theDevice.HasBarcodeScanner)
                {
                    capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Transponder);
                }

                // BLL4 firmware is detected by the text 'BLL:' in the version string. Only then
                // are card, proximity card and swatch production, card erase and their reads
                // advertised.
                if (theFirmwareIsBll4)
                {
                    // Ticket-Production: Cards, Swatches
                    capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Card);
                    capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.CardProximity);
                    capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Swatch);

                    // Ticket-Erase: Cards
                    capabilities.AddDeviceFunctionality(DeviceFunction.EraseTicket, TicketMediaType.Card);

                    // Data Carrier Reading:
                    capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Card);
                    capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.CardProximity);
                    capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Swatch);
                }

                // specify equipment
                DeviceEquipment tmpEquipment = DeviceEquipment.None;
                // print devices
                tmpEquipment |= DeviceEquipment.PrintHead;
                // read devices
                if (_theDevice.HasBarcodeScanner)
                {
                    // Equipment flags mirror the function list. The print head is always set, the
                    // crosswise barcode reader only with a scanner, keycard and swatch readers
                    // only with BLL4 firmware, and Tray only when TrayCount is above zero.
                    tmpEquipment |= DeviceEquipment.CrosswiseBarcodeReader;
                }
                if (theFirmwareIsBll4)
                {
                    tmpEquipment |= DeviceEquipment.KeycardReader;
                    tmpEquipment |= DeviceEquipment.SwatchReader;
                }
                // tray, manual
                if (_theDevice.TrayCount > 0)
                {
                    tmpEquipment |= DeviceEquipment.Tray;
                }
                capabilities.Equipment = tmpEquipment;

                // specify tray equipment
                TrayEquipment tmpTrayEquipment = TrayEquipment.None;
                // Tray flags are cumulative: a count of 2 sets Tray1 and Tray2. Counts other than
                // 1, 2 or 3 leave the flags at None, while TrayCount is still copied as the device
                // reports it.
                int theTrayCount = _theDevice.GetTrayCount();
                if (theTrayCount == 1)
                {
                    tmpTrayEquipment |= TrayEquipment.Tray1;
                }
                else if (theTrayCount == 2)
                {
                    tmpTrayEquipment |= TrayEquipment.Tray1;
                    tmpTrayEquipment |= TrayEquipment.Tray2;
                }
                else if (theTrayCount == 3)
                {
                    tmpTrayEquipment |= TrayEquipment.Tray1;
                    tmpTrayEquipment |= TrayEquipment.Tray2;
                    tmpTrayEquipment |= TrayEquipment.Tray3;
                }
                capabilities.TrayEquipment = tmpTrayEquipment;

                // put tray number to device capabilities
                capabilities.TrayCount = _theDevice.GetTrayCount();

                // specify feed position capabilities
                List<TicketPosition> tmpFeedPositions = new List<TicketPosition>();
                // Manual feeding is always listed first, and trays follow the same 1..3 rule; for
                // example, 3 trays give Manual, Tray1, Tray2, Tray3. GetTrayCount is queried again
                // here, so each list reflects its own device reply.
                tmpFeedPositions.Add(TicketPosition.Manual);
                theTrayCount = _theDevice.GetTrayCount();
                if (theTrayCount == 1)
                {
                    tmpFeedPositions.Add(TicketPosition.Tray1);
                }
                else if (theTrayCount == 2)
                {
                    tmpFeedPositions.Add(TicketPosition.Tray1);
                    tmpFeedPositions.Add(TicketPosition.Tray2);
                }
                else if (theTrayCount == 3)
                {
                    tmpFeedPositions.Add(TicketPosition.Tray1);
                    tmpFeedPositions.Add(TicketPosition.Tray2);
                    tmpFeedPositions.Add(TicketPosition.Tray3);
                }
                capabilities.TicketFeedPositions = tmpFeedPositions;

                // specify eject position capabilities
                List<TicketPosition> tmpEjectPositions = new List<TicketPosition>();
                // Only the front tray is offered as an eject target, matching
                // DefaultEjectPosition.
                tmpEjectPositions.Add(TicketPosition.FrontTray);
                capabilities.TicketEjectPositions = tmpEjectPositions;

                // single sided paper-sensor
                capabilities.PaperType = PaperType.Single;
            }

            // create ticket printer capabilities
            capabilities.PrintingCaps = CreateTicketPrinterCapabilities();

            // PrintingCaps is set on both branches, so printer geometry is available even when the
            // device was not queried for functions.
            return capabilities;
        }


        /// <summary>
        /// Connects the device, then recreates chip access, replacing any helper left by the
        /// constructor or an earlier connect.
        /// </summary>
        protected override void BaseDeviceConnect()
        {
            Trace.Write("Cox70TxDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, SD705.traceSource, "CDL");

            _theDevice.Connect();

            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);

            Trace.Write("Cox70TxDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, SD705.traceSource, "CDL");
        }

        protected override void OnDeviceConnected()
        {
            // Base handling runs first, as required. Then the bitmap cache is cleared so that a
            // bitmap from before the connect is not returned.
            base.OnDeviceConnected(); // must be called first!

            ResetBitmapCache();

            // init printer if it is NOT in kernel boot mode 
            if (_theDevice.DeviceState != DeviceState.Download)
            {
                // init printer
                this._theDevice.InitPrinter();
                // init BLL4
                this._theDevice.InitBll4();
            }
        }

        /// <summary>
        /// After base initialisation, a ticket left inside the device is ejected. In download mode
        /// no ticket command is sent.
        /// </summary>
        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();

            // eject ticket, if still in device and in kernel or device does not went into error state
            if (_theDevice.DeviceState != DeviceState.Download && _theDevice.IsTicketInserted())
            {
                _theDevice.EjectTicket();
            }
        }

        /// <summary>
        /// Passes the device's XML description through unchanged.
        /// </summary>
        public override string RetrieveXmlData() => _theDevice.GetXmlData();

        /// <summary>
        /// Picks the one read position suited to a media type from the current
        /// Capabilities.Equipment flags. Transponder needs either barcode reader, cards need the
        /// keycard reader and swatches the swatch reader. Any other media, or missing equipment,
        /// yields an empty array, never null.
        /// </summary>
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            DataCarrierReadWritePosition[] readWritePositions = Array.Empty<DataCarrierReadWritePosition>();

            switch (ticketMediaType)
            {
                case TicketMediaType.Transponder:
                    if ((Capabilities.Equipment & DeviceEquipment.CrosswiseBarcodeReader) != 0 ||
                        (Capabilities.Equipment & DeviceEquipment.LengthwiseBarcodeReader) != 0)
                    {
                        readWritePositions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.Barcode };
                    }
                    break;
                case TicketMediaType.Card:
                case TicketMediaType.CardProximity:
                    if ((Capabilities.Equipment & DeviceEquipment.KeycardReader) != 0)
                    {
                        readWritePositions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.InternalAntenna };
                    }
                    break;
                case TicketMediaType.Swatch:
                    if ((Capabilities.Equipment & DeviceEquipment.SwatchReader) != 0)
                    {
                        readWritePositions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.ExternalAntena };
                    }
                    break;
            }

            return readWritePositions;
        }

        /// <summary>
        /// Waits for a carrier at the requested read units without moving the ticket, polling about
        /// every 33 until the timeout. The external antenna is checked first on each pass; the
        /// internal antenna or barcode is only considered once the ticket is in read position.
        /// Returns the single read unit to use, or None when time ran out. Example: InternalAntenna
        /// | Barcode, with a ticket in place and no chip answering, gives Barcode.
        /// </summary>
        private Bll4.ReadUnit AutoScan3(Bll4.ReadUnit readUnit, int timeout)
        {
            Bll4.ReadUnit usedAntenna = Bll4.ReadUnit.None;

            DateTime startTime = DateTime.Now;

            do
            {
                if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0 && _bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna))
                {
                    usedAntenna = Bll4.ReadUnit.ExternalAntenna;
                    break;
                }

                // One in-printer check serves both the internal antenna and the barcode: either
                // way, the ticket must be in read position.
                if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0 || (readUnit & Bll4.ReadUnit.Barcode) != 0)
                {
                    // is ticket in printer ?
                    if (this._theDevice.IsTicketInReadPosition())
                    {
                        Bll4.ReadUnit tmpReadUnit = Bll4.ReadUnit.None;

                        // When only one of the two in-printer units was requested, it is returned
                        // without probing. With both, a chip answer on the internal antenna wins
                        // and the barcode is the fallback.
                        if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0 && (readUnit & Bll4.ReadUnit.Barcode) == 0)
                        {
                            tmpReadUnit = Bll4.ReadUnit.InternalAntenna;
                        }
                        else if ((readUnit & Bll4.ReadUnit.Barcode) != 0 && (readUnit & Bll4.ReadUnit.InternalAntenna) == 0)
                        {
                            tmpReadUnit = Bll4.ReadUnit.Barcode;
                        }
                        else
                        {
                            // try to read data carrier
                            if (_bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.InternalAntenna))
                            {
                                tmpReadUnit = Bll4.ReadUnit.InternalAntenna;
                            }
                            else
                            {
                                tmpReadUnit = Bll4.ReadUnit.Barcode;
                            }

                            // After a probe with both units requested, firmware 4.44.70 or later
                            // gets a ticket reposition before the read; older versions do not.
                            if (Version >= new Version(4, 44, 70))
                            {
                                _theDevice.RepositionateTicket();
                            }
                        }

                        usedAntenna = tmpReadUnit;
                        break;
                    }
                }

                // Sleeps between polls. Because this is a do-while, one full pass runs even when
                // the timeout has already expired.
                Thread.Sleep(33); // aprox. 1/30 second

            } while (TimeHelper.IsTimeExpired(startTime, timeout) == false);

            return usedAntenna;
        }

        /// <summary>
        /// Feeds a ticket from a position while scanning for a carrier. The device's async mode and
        /// feed timeout are saved, and the feed timeout is set to the caller's timeout for the
        /// scan. Both are restored in finally, even when the scan throws.
        /// </summary>
        private Bll4.ReadUnit AutoScan3(Cox70Tx.FeedPosition feedPosition, Bll4.ReadUnit readUnit, int timeout)
        {
            Bll4.ReadUnit usedAntenna = Bll4.ReadUnit.None;

            var saveAsyncMode = _theDevice.AsynchronousMode;
            var saveFeedTimeout = _theDevice.FeedTimeout;

            try
            {
                // align feed timeout and async-mode temporary
                _theDevice.ApplyFeedTimeout(timeout);

                // AutoScan3Impl may switch the device into extended async mode before feeding; the
                // finally block below puts the saved mode back.
                usedAntenna = AutoScan3Impl(feedPosition, readUnit, timeout);
            }
            finally
            {
                _theDevice.ApplyFeedTimeout(saveFeedTimeout);
                _theDevice.SetAsynchronousMode(saveAsyncMode);
            }

            return usedAntenna;
        }

        /// <summary>
        /// Autoscan procedure for use when ticket is executing a feed operation
        /// </summary>
        /// <param name="feedPosition"></param>
        /// <param name="readUnit"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private Bll4.ReadUnit AutoScan3Impl(Cox70Tx.FeedPosition feedPosition, Bll4.ReadUnit readUnit, int timeout)
        {
            // Returns None when nothing was found within the effective timeout. A feed is started
            // at most once, and only when an in-printer unit was requested and the ticket is not
            // yet in read position.
            Bll4.ReadUnit usedAntenna = Bll4.ReadUnit.None;

            // at front-end or tray? -> enlarge timeout because the ticket
            // must be transported to the barcode reader or MIFARE antenna
            int effectiveTimeout = timeout;
            if (feedPosition == Cox70Tx.FeedPosition.FrontEnd || 
                feedPosition == Cox70Tx.FeedPosition.Tray1 || 
                feedPosition == Cox70Tx.FeedPosition.Tray2 ||
                feedPosition == Cox70Tx.FeedPosition.Tray3)
            {
                // Front end and tray feeds wait a fixed 5500 no matter what the caller passed. For
                // example, a timeout of 1000 from Tray2 still waits up to 5500, and a timeout of
                // 9000 is cut to 5500.
                effectiveTimeout = 5500;
            }
            else if (feedPosition == Cox70Tx.FeedPosition.Manual && (readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
            {
                // A manual feed that includes the internal antenna waits the device's FeedTimeout
                // plus 500, e.g. 3000 becomes 3500. Other manual reads keep the caller's timeout.
                effectiveTimeout = _theDevice.FeedTimeout + 500;
            }

            // search for alive data carrier...
            Bll4.ReadUnit searchedBarcodeAndIAAntenna = readUnit & ~Bll4.ReadUnit.ExternalAntenna;
            // Splits the request: searchedBarcodeAndIAAntenna keeps the in-printer units and
            // searchedEAAntenna the external antenna. Example: Barcode | ExternalAntenna gives
            // Barcode and ExternalAntenna.
            Bll4.ReadUnit searchedEAAntenna = readUnit & Bll4.ReadUnit.ExternalAntenna;

            // searching for proximity cards/transponder using external antenna at
            // front end or tray position (using autoscan) is not working at the moment.
            // so the data carrier must at first be located within the ticket printer.
            if (feedPosition == Cox70Tx.FeedPosition.FrontEnd || 
                feedPosition == Cox70Tx.FeedPosition.Tray1 || 
                feedPosition == Cox70Tx.FeedPosition.Tray2 || 
                feedPosition == Cox70Tx.FeedPosition.Tray3)
            {
                // For front end and tray feeds the external antenna is dropped from the search, so
                // only a ticket reaching read position can end the wait there.
                searchedEAAntenna = Bll4.ReadUnit.None;
            }

            bool transportIsInProgress = false;

            // start time
            DateTime startTime = DateTime.Now;

            // Each pass checks the external antenna first if it is still searched, otherwise the
            // in-printer units. The first hit ends the loop.
            do
            {
                // check external antenna only if we are waiting exclusively in manual position
                if ((searchedEAAntenna != 0) && (_bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna)))
                {
                    usedAntenna = Bll4.ReadUnit.ExternalAntenna;
                    break;
                }
                else if (searchedBarcodeAndIAAntenna != 0)
                {
                    // check internal antenna or barcode scanner
                    // is ticket in printer ?
                    if (_theDevice.IsTicketInReadPosition())
                    {
                        // determine kind of data carrier
                        Bll4.ReadUnit tmpReadUnit = Bll4.ReadUnit.None;
                        // Same choice as in the non-feeding AutoScan3: a single requested unit is
                        // taken as is, and both together probe the internal antenna and fall back
                        // to barcode, with a reposition on firmware 4.44.70 or later.
                        if (((readUnit & Bll4.ReadUnit.InternalAntenna) != 0) && ((readUnit & Bll4.ReadUnit.Barcode) == 0))
                        {
                            tmpReadUnit = Bll4.ReadUnit.InternalAntenna;
                        }
                        else if (((readUnit & Bll4.ReadUnit.Barcode) != 0) && ((readUnit & Bll4.ReadUnit.InternalAntenna) == 0))
                        {
                            tmpReadUnit = Bll4.ReadUnit.Barcode;
                        }
                        else
                        {
                            // try to read data carrier
                            if (_bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.InternalAntenna))
                            {
                                tmpReadUnit = Bll4.ReadUnit.InternalAntenna;
                            }
                            else
                            {
                                tmpReadUnit = Bll4.ReadUnit.Barcode;
                            }

                            if (Version >= new Version(4, 44, 70))
                            {
                                _theDevice.RepositionateTicket();
                            }
                        }
                        usedAntenna = tmpReadUnit;
                        break;
                    }
                    else
                    {
                        if (transportIsInProgress == false)
                        {
                            // The first pass that finds no ticket in read position switches to
                            // extended async mode and starts the feed. Later passes only poll;
                            // transportIsInProgress keeps the feed from being issued again.
                            _theDevice.SetAsynchronousMode(Cox70Tx.AsyncMode.Extended);
                            _theDevice.FeedTicket(feedPosition);
                            transportIsInProgress = true;
                        }
                    }
                }

                Thread.Sleep(33); // aprox. 1/30 second

            } while (TimeHelper.IsTimeExpired(startTime, effectiveTimeout) == false);

            // Post-processing runs only if a feed was started and time is left. After a timeout
            // the ticket is left wherever the feed moved it.
            if (transportIsInProgress && TimeHelper.IsTimeExpired(startTime, effectiveTimeout) == false)
            {
                if (feedPosition == Cox70Tx.FeedPosition.Manual && usedAntenna == Bll4.ReadUnit.ExternalAntenna)
                {
                    // A carrier found on the external antenna while a manual feed was running gets
                    // MoveTicket(1).
                    _theDevice.MoveTicket(1);
                }
                else if (feedPosition == Cox70Tx.FeedPosition.Tray1 || feedPosition == Cox70Tx.FeedPosition.Tray2 || 
                         feedPosition == Cox70Tx.FeedPosition.Tray3 || feedPosition == Cox70Tx.FeedPosition.FrontEnd)
                {
                    if (usedAntenna == Bll4.ReadUnit.ExternalAntenna)
                    {
                        // wait rest of time
                        Thread.Sleep(TimeHelper.GetRemainingTime(startTime, effectiveTimeout));
                    }
                }
            }

            return usedAntenna;
        }

        /// <summary>
        /// Reads the barcode through the device up to retryCountMax times, pausing 200 after each
        /// failure, and wraps a success as an I2of5 barcode identification with a matching read
        /// layer. Example: with 3 tries, failures on the first two and success on the third return
        /// the carrier, because theException is cleared at each attempt. If every try fails, the
        /// last exception is rethrown; with retryCountMax 0 or less no attempt is made and null is
        /// returned.
        /// </summary>
        private DataCarrier? ReadBarcode(int position, int height, int retryCountMax)
        {
            DataCarrier? theDataCarrier = null;

            Exception? theException = null;

            for (int retryCount = 0; retryCount < retryCountMax; retryCount++)
            {
                try
                {
                    theException = null;

                    string theBarcode = _theDevice.ReadBarcode(position, height, Cox70Tx.ReadBarcodeErrorAction.MoveTicketToPrintPosition);

                    theDataCarrier = new DataCarrier(IdentificationHelper.CreateBarcodeTicketIdentification(theBarcode, BarcodeSymbology.I2Of5), DataCarrierReadWritePosition.Barcode);

                    // Records the read window, symbology, front side and raw barcode text in a
                    // Read layer next to the identification.
                    theDataCarrier.AddNewBarcodeLayer(LayerAction.Read, BarcodeSymbology.I2Of5, 0, position, height, BarcodeDirection.Unknown, TicketSide.Front, theBarcode);
                }
                catch (Exception ex)
                {
                    Thread.Sleep(200);
                    theException = ex;
                    continue;
                }
                break;
            }

            if (theException != null)
            {
                throw theException;
            }

            return theDataCarrier;
        }

        /// <summary>
        /// Routes a full read: Barcode goes to ReadBarcode with the fixed window from Constants,
        /// and any other unit goes to the BLL4 helper with technology, read and secure flags. Both
        /// take the same retry count.
        /// </summary>
        private DataCarrier? ReadDcImplStandard(Bll4.Technology bll4Technology, Bll4.ReadUnit bll4ReadUnit, Bll4.ReadFlags bll4ReadOptions, Bll4.SecureFlags bll4SecureFlags, int retryCountMax)
        {
            DataCarrier? theDataCarrier = null;

            if (bll4ReadUnit == Bll4.ReadUnit.Barcode)
            {
                // read external barcode
                theDataCarrier = ReadBarcode(Constants.BarcodeReadPosition, Constants.BarcodeReadHeight, retryCountMax);
            }
            else
            {
                theDataCarrier = _bll4DataCarrierAccess.ReadDataCarrierStandard(bll4Technology, bll4ReadUnit, bll4ReadOptions, bll4SecureFlags, retryCountMax);
            }

            return theDataCarrier;
        }

        /// <summary>
        /// Serial-number-only version of the same routing. For Barcode the result is the same as a
        /// full read.
        /// </summary>
        private DataCarrier? ReadDcImplSerialNumberOnly(Bll4.ReadUnit bll4ReadUnit, Bll4.SecureFlags bll4SecureFlags, bool iso14443AUidStandard, bool cardFlags, int readRetryCount)
        {
            DataCarrier? theDataCarrier = null;

            if (bll4ReadUnit == Bll4.ReadUnit.Barcode)
            {
                // read external barcode
                theDataCarrier = ReadBarcode(Constants.BarcodeReadPosition, Constants.BarcodeReadHeight, readRetryCount);
            }
            else
            {
                theDataCarrier = _bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly(bll4ReadUnit, bll4SecureFlags, iso14443AUidStandard, cardFlags, readRetryCount);
            }

            return theDataCarrier;
        }

        /// <summary>
        /// Reads a carrier that is already at a read position, without feeding. Null params and a
        /// None technology are rejected before any device command.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            if (readParams is null)
            {
                throw new ArgumentNullException(nameof(readParams));
            }
            if (readParams.Technology == DataCarrierTechnology.None)
            {
                throw new ArgumentException("The read technology in the readParams must not be 0!", nameof(readParams));
            }

            return ReadDataCarrierImpl(readParams, timeout);
        }

        /// <summary>
        /// Waits, reads, then wraps. AutoScan3 finds the read unit (None throws NoTicket), the read
        /// option picks the serial-only or full path, and the carrier is put in the result. Device
        /// errors become TicketWithoutCoding or DataCarrierReadError, and BLL4 errors become
        /// DataCarrierReadError.
        /// </summary>
        private DataCarrierReadResult ReadDataCarrierImpl(DataCarrierReadParams readParams, int timeout)
        {
            DataCarrierReadResult theReadResult = new DataCarrierReadResult();

            // get BLL4 read unit(s)
            Bll4.ReadUnit bll4ReadUnit = GetBll4ReadUnit(readParams.ReadPositions);

            // wait until ticket with barcode is in printer, OR external/internal antenna detects a data carrier
            Bll4.ReadUnit usedReadUnit = AutoScan3(bll4ReadUnit, timeout);
            if (usedReadUnit == Bll4.ReadUnit.None)
            {
                throw new DeviceException(DeviceErrorCode.NoTicket);
            }

            try
            {
                // result data carrier
                DataCarrier? dataCarrier = null;

                // For a barcode read, RetriesOnError is the total number of attempts: 2 means at
                // most two reads and 0 means none.
                int retryCount = readParams.RetriesOnError;

                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    Bll4.SecureFlags bll4SecureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    bool iso14443AUidStandard = readParams.Iso14443AUidStandard;
                    // cardFlags is always true on this path.
                    bool cardFlags = true;
                    dataCarrier = ReadDcImplSerialNumberOnly(usedReadUnit, bll4SecureFlags, iso14443AUidStandard, cardFlags, retryCount);
                }
                else
                {
                    Bll4.Technology bll4TechFlags = GetBll4Technology(readParams.Technology);
                    Bll4.ReadFlags bll4ReadFlags = GetBll4ReadFlags(readParams);
                    Bll4.SecureFlags bll4SecureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    dataCarrier = ReadDcImplStandard(bll4TechFlags, usedReadUnit, bll4ReadFlags, bll4SecureFlags, retryCount);
                }

                // set data carrier into result
                if (dataCarrier is null)
                {
                    // A null carrier, for example from a barcode read with zero attempts, becomes
                    // NoDataCarrierRead.
                    throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
                }
                theReadResult.AssignDataCarrier(dataCarrier);

                // eject ticket (if available)
                if (_productionContext is null && readParams.Eject && IsTicketInPosition(TicketPosition.Internal))
                {
                    // The ticket is ejected after a read only outside a production job, when Eject
                    // was requested and a ticket is inside. Inside a job it stays in the device.
                    Eject();
                }
            }
            catch (Cox70TxDeviceException cox70TxException)
            {
                // usedReadUnit cannot be None here because that case threw above, so only the
                // BarcodeData error code decides between TicketWithoutCoding and
                // DataCarrierReadError.
                if (usedReadUnit != Bll4.ReadUnit.None && cox70TxException.Cox70TxErrorCode == Cox70TxErrorCode.BarcodeData)
                {
                    throw new DeviceException(DeviceErrorCode.TicketWithoutCoding, cox70TxException);
                }

                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, cox70TxException);
            }
            catch (Bll4DeviceException bll4DeviceException)
            {
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, bll4DeviceException);
            }

            return theReadResult;
        }

        /// <summary>
        /// Feed-and-read entry point: checks arguments like the one-argument overload. It skips
        /// feeding when FeedPosition is Internal and otherwise feeds from the given position while
        /// scanning.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            if (feedParams is null)
            {
                throw new ArgumentNullException(nameof(feedParams));
            }
            if (readParams is null)
            {
                throw new ArgumentNullException(nameof(readParams));
            }
            if (readParams.Technology == DataCarrierTechnology.None)
            {
                throw new ArgumentException("The read technology in the readParams must not be 0!", nameof(readParams));
            }

            if (feedParams.FeedPosition == TicketPosition.Internal)
            {
                return ReadDataCarrierImpl(readParams, timeout);
            }
            else
            {
                return ReadDataCarrierImpl(feedParams, readParams, timeout);
            }
        }

        /// <summary>
        /// Same read and error mapping as the non-feeding ReadDataCarrierImpl, but the scan also
        /// starts a feed from the mapped position.
        /// </summary>
        private DataCarrierReadResult ReadDataCarrierImpl(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            DataCarrierReadResult theReadResult = new DataCarrierReadResult();

            // get COX70TX feed position
            Cox70Tx.FeedPosition cox70TxFeedPosition = GetCox70TxFeedPosition(feedParams.FeedPosition);

            // get BLL4 read unit(s)
            Bll4.ReadUnit bll4ReadUnit = GetBll4ReadUnit(readParams.ReadPositions);

            // wait until ticket with barcode is in printer, OR external/internal antenna detects a data carrier
            Bll4.ReadUnit usedReadUnit = AutoScan3(cox70TxFeedPosition, bll4ReadUnit, timeout);
            if (usedReadUnit == Bll4.ReadUnit.None)
            {
                // A scan that finds nothing is reported as TicketFeedError for trays and as
                // NoTicket for manual or other positions.
                if (feedParams.FeedPosition == TicketPosition.Tray1 || feedParams.FeedPosition == TicketPosition.Tray2 || feedParams.FeedPosition == TicketPosition.Tray3)
                {
                    throw new DeviceException(DeviceErrorCode.TicketFeedError);
                }
                else
                {
                    throw new DeviceException(DeviceErrorCode.NoTicket);
                }
            }

            try
            {
                // result data carrier
                DataCarrier? dataCarrier = null;

                int retryCount = readParams.RetriesOnError;

                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    Bll4.SecureFlags bll4SecureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    bool iso14443AUidStandard = readParams.Iso14443AUidStandard;
                    bool cardFlags = true;
                    dataCarrier = ReadDcImplSerialNumberOnly(usedReadUnit, bll4SecureFlags, iso14443AUidStandard, cardFlags, retryCount);
                }
                else
                {
                    Bll4.Technology bll4TechFlags = GetBll4Technology(readParams.Technology);
                    Bll4.ReadFlags bll4ReadFlags = GetBll4ReadFlags(readParams);
                    Bll4.SecureFlags bll4SecureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    dataCarrier = ReadDcImplStandard(bll4TechFlags, usedReadUnit, bll4ReadFlags, bll4SecureFlags, retryCount);
                }

                // set data carrier into result
                if (dataCarrier is null)
                {
                    throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
                }
                theReadResult.AssignDataCarrier(dataCarrier);

                // eject ticket (if available)
                if (_productionContext is null && readParams.Eject && IsTicketInPosition(TicketPosition.Internal))
                {
                    Eject();
                }
            }
            catch (Cox70TxDeviceException cox70TxException)
            {
                if (usedReadUnit != Bll4.ReadUnit.None && cox70TxException.Cox70TxErrorCode == Cox70TxErrorCode.BarcodeData)
                {
                    throw new DeviceException(DeviceErrorCode.TicketWithoutCoding, cox70TxException);
                }

                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, cox70TxException);
            }
            catch (Bll4DeviceException bll4DeviceException)
            {
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, bll4DeviceException);
            }

            return theReadResult;
        }

        /// <summary>
        /// Maps a single position to its read unit and asks the BLL4 helper. A position with none
        /// of the mapped flags becomes ReadUnit.None.
        /// </summary>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            Bll4.ReadUnit bll4AntennaRead = GetBll4ReadUnit(new DataCarrierReadWritePosition[] { antenna });

            // check, whether data carrier is present
            return _bll4DataCarrierAccess.IsDataCarrierPresent(bll4AntennaRead);
        }

        /// <summary>
        /// Writes without chip verification and leaves the production job's barcode verification as
        /// it was.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            if (dataCarrier is null)
            {
                throw new ArgumentNullException(nameof(dataCarrier));
            }

            WriteDataCarrierImpl(dataCarrier, false); // no verification
        }

        /// <summary>
        /// Both verify flags start from the config (VerifyBll and VerifyBarcode) and are overridden
        /// together when writeParams.Verify is set. For example, Verify = false turns both off
        /// regardless of config.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            if (dataCarrier is null)
            {
                throw new ArgumentNullException(nameof(dataCarrier));
            }
            if (writeParams is null)
            {
                throw new ArgumentNullException(nameof(writeParams));
            }

            // is there a verification parameter? -> use it!
            bool verifyTransponderTicket = MyActiveConfig.VerifyBll;
            if (writeParams.Verify.HasValue == true)
            {
                verifyTransponderTicket = writeParams.Verify.Value;
            }

            // set verify barcode flag
            bool verifyBarcodeFlag = MyActiveConfig.VerifyBarcode;
            if (writeParams.Verify.HasValue == true)
            {
                verifyBarcodeFlag = writeParams.Verify.Value;
            }

            // The barcode verify flag is stored only for a job whose carrier has a barcode
            // identification; outside a job it is not used here.
            if (_productionContext is not null && dataCarrier.Identification is BarcodeTicketIdentification)
            {
                _productionContext.VerifyBarcode = verifyBarcodeFlag;
            }

            WriteDataCarrierImpl(dataCarrier, verifyTransponderTicket);
        }

        /// <summary>
        /// Chip layers are written first, then barcodes. Chip writes happen only if an RF,
        /// free-space or MIFARE layer has pending updates and the identification is a
        /// DataCarrierDescriptor; otherwise the pending updates are traced and left unwritten.
        /// </summary>
        private void WriteDataCarrierImpl(DataCarrier dataCarrier, bool verify)
        {
            // check, if RFID is hot
            if (dataCarrier.HasPendingLayerUpdates(new Type[] { typeof(RFLayer), typeof(FreeSpaceLayer), typeof(MifareLayer) }))
            {
                if (dataCarrier.Identification is DataCarrierDescriptor)
                {
                    _bll4DataCarrierAccess.Write(dataCarrier, verify);
                }
                else
                {
                    Trace.Write("Cox70TxDeviceSO.WriteDataCarrierImpl() - pending updates detected that cannot be written to the data carrier!!!", TraceLevel.Warning, Cox70Tx.traceSource, "CDL");
                }
            }

            // write barcode(s) after rfid layer has been done
            SendBarcodeLayer(dataCarrier);
        }

        /// <summary>
        /// Sends each New barcode layer whose data is not empty. Empty layers are skipped here
        /// rather than rejected by the single-layer overload.
        /// </summary>
        private void SendBarcodeLayer(DataCarrier dataCarrier)
        {
            // get all new barcode layers
            IList<BarcodeLayer> barcodeLayers = dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.New);

            // print or update barcodes ?
            foreach (var barcodeLayer in barcodeLayers)
            {
                if (barcodeLayer.GetData().Length > 0)
                {
                    SendBarcodeLayer(barcodeLayer);
                }
            }
        }

        /// <summary>
        /// Accepts only non-empty I2of5 layers and throws ArgumentException otherwise. The block is
        /// computed against the current printing capabilities; a null block, from a write position
        /// with Unknown direction, means nothing is drawn.
        /// </summary>
        private void SendBarcodeLayer(BarcodeLayer barcodeLayer)
        {
            if (barcodeLayer is null)
            {
                throw new ArgumentException("no barcode data found", "barcodeBlock");
            }
            if (barcodeLayer.BarcodeSymbology != BarcodeSymbology.I2Of5)
            {
                throw new ArgumentException("invalid barcode symbology", "barcodeBlock");
            }
            if (barcodeLayer.GetData().Length == 0)
            {
                throw new ArgumentException("invalid barcode length", "barcodeBlock");
            }

            // align ticket printer type
            TicketPrinterCapabilities capabilities = Capabilities.PrintingCaps;
            Cox70TxBarcodeBlock? block = GetCox70TxBarcodeBlock(barcodeLayer.GetData(), barcodeLayer.WritePosition, capabilities);

            if (block is not null)
            {
                // send barcode to printer
                _theDevice.DrawBarcode(block);

                // re-init barcode verification data
                if (_productionContext is not null)
                {
                    // In a production job, drawing a barcode resets the job's barcode verification
                    // data to an empty value.
                    _productionContext.BarcodeData = new Cox70Tx.BarcodeVerificationData(new(), String.Empty);
                }
            }
        }

        /// <summary>
        /// Erases now or defers to the job. Inside a job the erase mode comes from the params, or
        /// else from the config: Fast marks the job for erase-before-print with metamorphosis and
        /// an optional intensity, and any other mode erases at once. Outside a job it always erases
        /// at once. Ejected echoes the Eject flag only when an immediate erase ran; otherwise it
        /// keeps its default.
        /// </summary>
        private TicketEraseResult EraseTicketImpl(TicketEraseParams eraseParams)
        {
            if (eraseParams is null)
            {
                throw new ArgumentNullException(nameof(eraseParams), "The specified erase params must not be a null reference!");
            }

            TicketEraseResult theResult = new TicketEraseResult();

            // within ticket production context ?
            if (_productionContext is not null)
            {
                // is erase mode set?
                TicketEraseMode currentEraseMode = MyActiveConfig.EraseMode;
                if (eraseParams.EraseMode.HasValue == true)
                {
                    currentEraseMode = eraseParams.EraseMode.Value;
                }

                if (currentEraseMode != TicketEraseMode.Fast)
                {
                    EraseTicketUncovered(eraseParams);

                    theResult.Ejected = eraseParams.Eject;
                }
                else
                {
                    _productionContext.EraseBeforePrint = true;
                    // In this branch currentEraseMode is Fast, so Metamorphosis is set to true.
                    _productionContext.Metamorphosis = (currentEraseMode == TicketEraseMode.Fast);

                    // is erase intensity set ?
                    if (eraseParams.EraseIntensity.HasValue == true)
                    {
                        _productionContext.EraseIntensity = eraseParams.EraseIntensity.Value;
                    }
                }
            }
            else
            {
                EraseTicketUncovered(eraseParams);

                theResult.Ejected = eraseParams.Eject;
            }

            return theResult;
        }

        /// <summary>
        /// Saves the device's erase intensity, applies the requested one as the strobe time for
        /// this erase only, and writes the saved value back in finally, so a failed erase still
        /// restores it.
        /// </summary>
        private void EraseTicketUncovered(TicketEraseParams eraseParams)
        {
            // store the current erase intensity
            int currentPrintIntensity = _theDevice.EraseIntensity;

            try
            {
                // do we need to change the eraser runtime
                if (eraseParams.EraseIntensity.HasValue == true)
                {
                    int eraseStrobeTime = GetCox70TxEraseIntensity(eraseParams.EraseIntensity.Value);
                    // Example: EraseIntensity 130 gives strobe time 130, and 30 is raised to 50.
                    _theDevice.AdjustEraseStrobeTime(eraseStrobeTime);
                }

                // erase the ticket
                EraseTicketUncoveredImpl(eraseParams);
            }
            finally
            {
                // restore the current erase intensity
                _theDevice.AdjustEraseStrobeTime(currentPrintIntensity);
            }
        }

        /// <summary>
        /// Converts an optional erase range into device positions and sends one erase command,
        /// adding Eject when requested. Without a range the full span 0..1023 is erased.
        /// </summary>
        private void EraseTicketUncoveredImpl(TicketEraseParams eraseParams)
        {
            // erase process with range ?
            if (eraseParams.EraseRange != null)
            {
                float rangeStart = eraseParams.EraseRange.LowerBound;
                float rangeEnd = eraseParams.EraseRange.UpperBound;


                // Range bounds are mirrored against 86 before conversion, so the upper bound gives
                // the start: lower 10 and upper 30 give 56 and 76.
                float tmpTicketRangeStart = 86f - rangeEnd;
                float tmpTicketRangeEnd = 86f - rangeStart;

                // Each value is scaled by the vertical resolution over 25.4, truncated to int,
                // then shifted by -20. Example at resolution 300: 56 * 300 / 25.4 = 661.4 gives
                // 641, and 76 gives 897.6, so 877.
                int printStartPosition = -20 + (int)(tmpTicketRangeStart * _theDevice.VerticalResolution / 25.4f);
                int printEndPosition = -20 + (int)(tmpTicketRangeEnd * _theDevice.VerticalResolution / 25.4f);

                // Both positions are clamped to 0..1023; e.g. an end of 1100 becomes 1023 and a
                // start of -5 becomes 0.
                printStartPosition = Math.Max(0, printStartPosition);
                printStartPosition = Math.Min(1023, printStartPosition);
                printEndPosition = Math.Max(0, printEndPosition);
                printEndPosition = Math.Min(1023, printEndPosition);

                // erase process with valid range ?
                if (printStartPosition != printEndPosition)
                {
                    // A non-empty range is erased with the Range option between the two computed
                    // positions.
                    Cox70Tx.EraseCmdOptions eraseCmdOptions = Cox70Tx.EraseCmdOptions.Range;
                    if (eraseParams.Eject)
                    {
                        eraseCmdOptions |= Cox70Tx.EraseCmdOptions.Eject;
                    }

                    _theDevice.EraseTicket(eraseCmdOptions, printStartPosition, printEndPosition);
                }
                else
                {
                    // erase procedure without range
                    Cox70Tx.EraseCmdOptions eraseCmdOptions = Cox70Tx.EraseCmdOptions.Range;
                    if (eraseParams.Eject)
                    {
                        eraseCmdOptions |= Cox70Tx.EraseCmdOptions.Eject;
                    }

                    // When both ends come out equal, for example with lower and upper both 40, the
                    // Range command is sent with 0 and 1 instead.
                    _theDevice.EraseTicket(eraseCmdOptions, 0, 1);
                }
            }
            else
            {
                Cox70Tx.EraseCmdOptions eraseCmdOptions = Cox70Tx.EraseCmdOptions.None;
                if (eraseParams.Eject)
                {
                    eraseCmdOptions |= Cox70Tx.EraseCmdOptions.Eject;
                }

                // With no range, the full span is erased without the Range option.
                _theDevice.EraseTicket(eraseCmdOptions, 0, 1023);
            }
        }


        #endregion

        #region ITicketEraser

        /// <summary>
        /// Wraps EraseTicketImpl so that the preheat setting found at the start is written back in
        /// finally, whether the erase succeeds or throws.
        /// </summary>
        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
        {
            TicketEraseResult theResult = new TicketEraseResult();

            // save preheat mode
            bool savePreheat = _theDevice.IsPreheatingEnabled();

            // The loop repeats only while retry is true; the catch rethrows every DeviceException
            // unchanged.
            bool retry = false;
            try
            {
                do
                {
                    try
                    {
                        retry = false;
                        theResult = EraseTicketImpl(eraseParams);
                    }
                    catch (DeviceException e)
                    {
                        // retry ?
                        switch (e.Error)
                        {
                            default:            // pass through, unknown error
                                throw;
                        }
                    }
                } while (retry == true);
            }
            finally
            {
                // restore preheat mode
                _theDevice.EnablePrinterWarmUp(savePreheat);
            }

            return theResult;
        }

        #endregion

        #region members from ITicketPrinter

        /// <summary>
        /// Returns the printing capabilities captured with the device capabilities, not a fresh
        /// device query.
        /// </summary>
        public TicketPrinterCapabilities TicketPrinterCapabilities => Capabilities.PrintingCaps;

        private TicketPrinterCapabilities CreateTicketPrinterCapabilities()
        {
            // Copies size, bit depth and resolutions from the device and truncates the offsets to
            // int. Both intensity ranges are 50..150 percent; print values in that range map to
            // strobe times 50..250.
            TicketPrinterCapabilities capabilities = new TicketPrinterCapabilities
            {
                BitsPerPixel = _theDevice.BitsPerPixel,
                Width = _theDevice.Width,
                Height = _theDevice.Height,
                HorizontalResolution = _theDevice.HorizontalResolution,
                VerticalResolution = _theDevice.VerticalResolution,
                // physical position of the upper left corner of the image
                HorizontalOffset = (int)_theDevice.PhysicalOffset.X,
                VerticalOffset = (int)_theDevice.PhysicalOffset.Y,
                ValidPrintIntensities = new Range<float>(50f, 150f),
                ValidEraseIntensities = new Range<float>(50f, 150f)
            };
            return capabilities;
        }

        /// <summary>
        /// Clears the device's black and white buffer without printing.
        /// </summary>
        public void ClearPrintBuffer()
        {
            _theDevice.ClearBWBuffer();
        }

        /// <summary>
        /// Checks the bitmap against the printable size, dithers it and sends it to the device
        /// buffer without printing; printing happens through PrintTicket(TicketPrintParams) or
        /// ProduceNow. Example: with a printable width of 640, a 641-wide bitmap throws
        /// ArgumentException.
        /// </summary>
        public void UpdatePrintBuffer(Bitmap imprint)
        {
            if (imprint is null)
            {
                throw new ArgumentNullException(nameof(imprint));
            }

            if (imprint.Size.Width > Capabilities.PrintingCaps.Width || imprint.Size.Height > Capabilities.PrintingCaps.Height)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "invalid bitmap height and/or width: received [{0}, {1}], expected max: [{2}, {3}]", imprint.Size.Width, imprint.Size.Height, Capabilities.PrintingCaps.Width, Capabilities.PrintingCaps.Height));
            }

            // dither bitmap with "Floyd-Steinberg" algorithm
            DeviceHelper.DitherBitmap(imprint, Cox70Tx.traceSource);

            // send print data
            _theDevice.SendPrintData(imprint);
        }

        /// <summary>
        /// Prints what is already in the device buffer. Inside a job only the print intensity is
        /// recorded and nothing is printed. Outside a job the buffer is printed at once, with
        /// erase, metamorphosis and barcode verification all off.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            if (printParams is null)
            {
                throw new ArgumentNullException(nameof(printParams));
            }

            TicketPrintResult theResult = new TicketPrintResult();

            // Device is in ticket production mode ?
            if (_productionContext is not null)
            {
                if (printParams.PrintIntensity.HasValue)
                {
                    _productionContext.PrintIntensity = printParams.PrintIntensity.Value;
                }
            }
            else
            {
                bool multiTicketFeeding = false; // if TRUE, print buffer is still printed while next card is eject (problem with barcode)
                bool eraseBeforePrint = false;
                bool metamorphosis = false;
                bool ejectTicket = printParams.Eject;
                bool verifyBarcode = false;
                bool ignoreRfFields = !ejectTicket; // don´t stop decoder if not consecutive print operation

                // An empty BarcodeVerificationData is passed, matching verifyBarcode being false.
                _theDevice.PrintBWBuffer(new Cox70Tx.BarcodeVerificationData(), multiTicketFeeding, eraseBeforePrint, metamorphosis, verifyBarcode, ignoreRfFields);

                // Ejected reports the request, not a sensor reading.
                theResult.Ejected = ejectTicket;
            }

            return theResult;
        }

        /// <summary>
        /// Prints a bitmap, or inside a job buffers it for ProduceNow. The size is checked against
        /// the printing capabilities before either path.
        /// </summary>
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
        {
            if (imprint is null)
            {
                throw new ArgumentNullException(nameof(imprint));
            }
            if (printParams is null)
            {
                throw new ArgumentNullException(nameof(printParams));
            }

            // is inside expected size
            if (imprint.Size.Width > Capabilities.PrintingCaps.Width || imprint.Size.Height > Capabilities.PrintingCaps.Height)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "invalid bitmap height and/or width: received [{0}, {1}], expected max: [{2}, {3}]", imprint.Size.Width, imprint.Size.Height, Capabilities.PrintingCaps.Width, Capabilities.PrintingCaps.Height));
            }

            // is ticket production mode ?
            if (_productionContext is not null)
            {
                // Inside a job the print action and optional intensity are recorded, the device
                // buffer is cleared only when the job asks for it, and the dithered bitmap is
                // sent. Printing waits for ProduceNow.
                _productionContext.PrintAction = printParams.PrintAction;

                // is print intensity set ?
                if (printParams.PrintIntensity.HasValue == true)
                {
                    _productionContext.PrintIntensity = printParams.PrintIntensity.Value;
                }

                if (_productionContext.ClearPrintBuffer)
                {
                    // clear print buffer of the device
                    _theDevice.ClearBWBuffer();
                }

                // Dither bitmap with "Floyd-Steinberg" algorithm
                DeviceHelper.DitherBitmap(imprint, Cox70Tx.traceSource);

                // send print data
                _theDevice.SendPrintData(imprint);
            }
            else
            {
                // Outside a job the bitmap is printed at once with a temporary intensity.
                PrintTicketUncovered(imprint, printParams);
            }
        }

        /// <summary>
        /// Saves the device print intensity, applies the requested one to both normal and
        /// metamorphosis strobe times, prints, and restores both in finally. Example:
        /// PrintIntensity 120 gives 50 + 70 * 2 = 190.
        /// </summary>
        private void PrintTicketUncovered(Bitmap imprint, TicketPrintParams printParams)
        {
            // store the current print intensity
            int currentPrintIntensity = _theDevice.PrintIntensity;

            try
            {
                // do we need to change the print runtime
                if (printParams.PrintIntensity.HasValue == true)
                {
                    int printStrobeTime = GetCox70TxPrintIntensity(printParams.PrintIntensity.Value);
                    _theDevice.AdjustPrintStrobeTime(printStrobeTime);
                    _theDevice.AdjustMetamorphosisPrintStrobeTime(printStrobeTime);
                }

                // print the ticket
                PrintTicketUncoveredImpl(imprint, printParams);
            }
            finally
            {
                // restore the current print intensity
                _theDevice.AdjustPrintStrobeTime(currentPrintIntensity);
                _theDevice.AdjustMetamorphosisPrintStrobeTime(currentPrintIntensity);
            }
        }

        /// <summary>
        /// Clears, dithers, sends and prints. The buffer is cleared first so that data from earlier
        /// SendPrintData calls does not end up on this ticket.
        /// </summary>
        private void PrintTicketUncoveredImpl(Bitmap imprint, TicketPrintParams printParams)
        {
            // clear print buffer of the device
            _theDevice.ClearBWBuffer();

            // Dither bitmap with "Floyd-Steinberg" algorithm
            DeviceHelper.DitherBitmap(imprint, Cox70Tx.traceSource);

            // send print data
            _theDevice.SendPrintData(imprint);

            bool multiTicketFeeding = false; // if TRUE, print buffer is still printed while next card is eject (problem with barcode)
            bool eraseBeforePrint = false;
            bool metamorphosis = false;
            bool verifyBarcode = false;
            bool ignoreRfFields = !printParams.Eject; // don´t stop decoder if not consecutive print operation

            _theDevice.PrintBWBuffer(new Cox70Tx.BarcodeVerificationData(), multiTicketFeeding, eraseBeforePrint, metamorphosis, verifyBarcode, ignoreRfFields);
        }

        /// <summary>
        /// Refused with TicketProductionInterference while a job is set. A requested intensity is
        /// truncated to int and mapped to a strobe time for normal printing only, and the saved
        /// intensity is restored in finally.
        /// </summary>
        public void PrintTestCard(TicketTestCardParams printParams)
        {
            if (_productionContext is not null)
            {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
            }

            // store the current print intensity
            int currentPrintIntensity = _theDevice.PrintIntensity;

            try
            {
                // do we need to change the print runtime
                if (printParams.PrintIntensity.HasValue == true)
                {
                    int printStrobeTime = GetCox70TxPrintIntensity((int)printParams.PrintIntensity.Value);
                    _theDevice.AdjustPrintStrobeTime(printStrobeTime);
                }

                // print the test-card
                PrintTestCardImpl(printParams);
            }
            finally
            {
                // restore the current print intensity
                _theDevice.AdjustPrintStrobeTime(currentPrintIntensity);
            }
        }

        /// <summary>
        /// Resolves the pattern to a device test card number; 0 is sent when the params name none.
        /// </summary>
        private void PrintTestCardImpl(TicketTestCardParams printParams)
        {
            // evaluate test-card number
            int testCardNum = GetCox70TxTestCardNumber(printParams);

            // print the ticket
            _theDevice.PrintTestCard(testCardNum);
        }


        /// <summary>
        /// Private copy behind LastBitmap. This object owns it and disposes it on replacement, on
        /// reset and in Dispose.
        /// </summary>
        private Bitmap? lastBitmap = null;

        /// <summary>
        /// Every access copies. The getter returns a new clone that the caller must dispose, and
        /// the setter stores a clone, so the caller keeps ownership of its own bitmap.
        /// </summary>
        public Bitmap? LastBitmap
        {
            get
            {
                if (lastBitmap is not null)
                {
                    return (Bitmap)lastBitmap.Clone();
                }

                return null;
            }
            set
            {
                if (lastBitmap is not null)
                {
                    // The old bitmap is disposed before the new clone is taken; setting null only
                    // clears it.
                    lastBitmap.Dispose();
                    lastBitmap = null;
                }

                if (value is not null)
                {
                    lastBitmap = (Bitmap)value.Clone();
                }
            }
        }

        /// <summary>
        /// Called on every connect through OnDeviceConnected.
        /// </summary>
        private void ResetBitmapCache()
        {
            LastBitmap = null;
        }

        #endregion

        #region ITrayUnit

        /// <summary>
        /// Reads the count from the device on each access.
        /// </summary>
        public int TrayCount => _theDevice.TrayCount;

        /// <summary>
        /// Maps Tray1..Tray3 to 1..3; any other position sends tray number 0.
        /// </summary>
        public void PositionateTray(TicketPosition tray)
        {
            int trayNumber = 0;
            if (tray == TicketPosition.Tray1)
            {
                trayNumber = 1;
            }
            else if (tray == TicketPosition.Tray2)
            {
                trayNumber = 2;
            }
            else if (tray == TicketPosition.Tray3)
            {
                trayNumber = 3;
            }

            _theDevice.PositionateTray(trayNumber, false);
        }

        #endregion

        #region members from ITicketTransporter

        /// <summary>
        /// Builds a new array on each call: Manual and Internal always, then trays for counts 1 to
        /// 3. For example, two trays give Manual, Internal, Tray1, Tray2.
        /// </summary>
        public TicketPosition[] AvailablePositions
        {
            get
            {
                List<TicketPosition> theAvailablePositions = new List<TicketPosition>();

                // manual and internal positions are always valid
                theAvailablePositions.Add(TicketPosition.Manual);
                theAvailablePositions.Add(TicketPosition.Internal);

                // add trays
                if (_theDevice.TrayCount == 1)
                {
                    theAvailablePositions.Add(TicketPosition.Tray1);
                }
                else if (_theDevice.TrayCount == 2)
                {
                    theAvailablePositions.Add(TicketPosition.Tray1);
                    theAvailablePositions.Add(TicketPosition.Tray2);
                }
                else if (_theDevice.TrayCount == 3)
                {
                    theAvailablePositions.Add(TicketPosition.Tray1);
                    theAvailablePositions.Add(TicketPosition.Tray2);
                    theAvailablePositions.Add(TicketPosition.Tray3);
                }

                return theAvailablePositions.ToArray();
            }
        }

        public TicketPosition DefaultEjectPosition => TicketPosition.FrontTray;

        /// <summary>
        /// Manual feeds from the front, and trays feed from their mapped position. Internal does
        /// nothing because the ticket is already inside, and any other position throws
        /// MessageInvalidParameter.
        /// </summary>
        public void Feed(TicketPosition source)
        {
            switch (source)
            {
                case TicketPosition.Manual:
                    _theDevice.FeedTicketFromFront();
                    break;
                case TicketPosition.Tray1:
                case TicketPosition.Tray2:
                case TicketPosition.Tray3:
                    {
                        Cox70Tx.FeedPosition cox70FeedPosition = GetCox70TxFeedPosition(source);
                        _theDevice.FeedTicket(cox70FeedPosition);
                        break;
                    }
                default:
                    throw new DeviceException(DeviceErrorCode.MessageInvalidParameter, string.Format(CultureInfo.InvariantCulture, "Transport ticket: invalid source {0} ", source));
                case TicketPosition.Internal:
                    break;
            }
        }

        /// <summary>
        /// Same as Feed(source), but the timeout is passed only to the manual front feed.
        /// </summary>
        public void Feed(TicketPosition source, int timeout)
        {
            switch (source)
            {
                case TicketPosition.Manual:
                    _theDevice.FeedTicketFromFront(timeout);
                    break;
                case TicketPosition.Tray1:
                case TicketPosition.Tray2:
                case TicketPosition.Tray3:
                    {
                        Cox70Tx.FeedPosition cox70FeedPosition = GetCox70TxFeedPosition(source);
                        _theDevice.FeedTicket(cox70FeedPosition);
                        break;
                    }
                default:
                    throw new DeviceException(DeviceErrorCode.MessageInvalidParameter, string.Format(CultureInfo.InvariantCulture, "Transport ticket: invalid source {0} ", source));
                case TicketPosition.Internal:
                    break;
            }
        }

        /// <summary>
        /// Fast retract applies only to tray sources: the tray is selected first when there is more
        /// than one, then the ticket is fed from the selected tray. Every other case goes through
        /// Feed(TicketPosition).
        /// </summary>
        public void Feed(TicketFeedParams feedParams)
        {
            TicketPosition feedPosition = feedParams.FeedPosition;

            if ((feedParams.FeedOptions & FeedOptions.FastRetract) != 0)
            {
                if (feedPosition == TicketPosition.Tray1 || feedPosition == TicketPosition.Tray2 || feedPosition == TicketPosition.Tray3)
                {
                    // search tray number
                    int trayPosition = 0;
                    if (feedPosition == TicketPosition.Tray1)
                    {
                        trayPosition = 1;
                    }
                    else if (feedPosition == TicketPosition.Tray2)
                    {
                        trayPosition = 2;
                    }
                    else if (feedPosition == TicketPosition.Tray3)
                    {
                        trayPosition = 3;
                    }

                    // ticket is eject from designated tray
                    if (TrayCount > 1)
                    {
                        // With one tray the positioning call is skipped.
                        _theDevice.PositionateTray(trayPosition, false);
                    }
                    _theDevice.FeedTicketFromActualTray(Cox70Tx.TransportOptions.FastRetract);
                    return;
                }
            }

            Feed(feedPosition);
        }

        /// <summary>
        /// Ejects to the front tray.
        /// </summary>
        public void Eject()
        {
            Eject(TicketPosition.FrontTray);
        }

        /// <summary>
        /// Uses the given position, or the front tray when none is set.
        /// </summary>
        public void Eject(TicketEjectParams ejectParams)
        {
            if (ejectParams is null)
            {
                throw new ArgumentNullException(nameof(ejectParams));
            }

            if (ejectParams.EjectPosition.HasValue == true)
            {
                Eject(ejectParams.EjectPosition.Value);
            }
            else
            {
                Eject(TicketPosition.FrontTray);
            }
        }

        /// <summary>
        /// Errors from Transport, whether device-specific or generic, are rewrapped as
        /// TicketEjectError with the original as the inner exception.
        /// </summary>
        public void Eject(TicketPosition destination)
        {
            try
            {
                Transport(TicketPosition.Internal, destination);
            }
            catch (Cox70TxDeviceException cox70TxException)
            {
                throw new DeviceException(DeviceErrorCode.TicketEjectError, cox70TxException);
            }
            catch (DeviceException deviceException)
            {
                throw new DeviceException(DeviceErrorCode.TicketEjectError, deviceException);
            }
        }

        public void Transport(TicketPosition source, TicketPosition destination, TransportOptions options)
        {
            Transport(source, destination);
        }

        /// <summary>
        /// Supports three moves only. From Internal or Unknown to any destination at or below Tray3
        /// it ejects; from Manual to Internal it does a manual feed; from a tray to Internal it
        /// does a tray feed. Every other pair falls through to MessageInvalidParameter.
        /// </summary>
        public void Transport(TicketPosition source, TicketPosition destination)
        {
            switch (source)
            {
                case TicketPosition.Unknown:
                case TicketPosition.Internal:
                    // The comparison relies on the numeric order of the TicketPosition values.
                    if (destination <= TicketPosition.Tray3)
                    {
                        _theDevice.EjectTicket();
                        return;
                    }
                    break;
                case TicketPosition.Manual:
                    if (destination == TicketPosition.Internal)
                    {
                        _theDevice.FeedTicket(Cox70Tx.FeedPosition.Manual);
                        return;
                    }
                    break;
                case TicketPosition.Tray1:
                case TicketPosition.Tray2:
                case TicketPosition.Tray3:
                    Cox70Tx.FeedPosition feedPosition = GetCox70TxFeedPosition(source);
                    if (destination == TicketPosition.Internal)
                    {
                        _theDevice.FeedTicket(feedPosition);
                        return;
                    }
                    break;
            }
            throw new DeviceException(DeviceErrorCode.MessageInvalidParameter, string.Format(CultureInfo.InvariantCulture, "Transport ticket: invalid source ({0}) or destination ({1})", source, destination));
        }

        /// <summary>
        /// Only Internal is backed by a sensor query; every other position reports false.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position)
        {
            bool ticketInPosition = false;

            if (position == TicketPosition.Internal)
            {
                ticketInPosition = _theDevice.IsTicketInserted();
            }

            return ticketInPosition;
        }

        /// <summary>
        /// Returns false instead of throwing when suppressException is true and the query raises a
        /// DeviceException.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            bool ticketInPosition = false;

            try
            {
                ticketInPosition = IsTicketInPosition(position);
            }
            catch (DeviceException)      // maybe device is already disposed
            {
                // suppress ???
                if (suppressException == false)
                {
                    throw;   // force rethrow
                }
            }

            return ticketInPosition;
        }

        /// <summary>
        /// Stops at the first occupied position; an empty list gives false.
        /// </summary>
        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            bool ticketInPosition = false;

            foreach (TicketPosition tmpTicketPosition in positionList)
            {
                // current position is occupied?
                ticketInPosition = IsTicketInPosition(tmpTicketPosition, suppressException);
                if (ticketInPosition)
                {
                    break;
                }
            }

            return ticketInPosition;
        }

        #endregion

        #region members from ITicketEraser

        /// <summary>
        /// Erasing works only on a ticket inside the device.
        /// </summary>
        private readonly TicketPosition[] _supportedTicketPositions = new TicketPosition[]
        {
            TicketPosition.Internal
        };

        public TicketPosition[] SupportedTicketPositions => _supportedTicketPositions;

        #endregion

        #region members from ITicketProducer

        /// <summary>
        /// Lock object for assign, clear, InProductionMode and the ProductionContext getter.
        /// </summary>
        private Synchronizer _productionContextSynchronizer = new Synchronizer();

        private void AssignNewProductionContext(Cox70TxProductionContext productionContext)
        {
            lock (_productionContextSynchronizer)
            {
                _productionContext = productionContext;
            }
        }

        private void ClearProductionContext()
        {
            lock (_productionContextSynchronizer)
            {
                _productionContext = null;
            }
        }

        public bool InProductionMode()
        {
            lock (_productionContextSynchronizer)
            {
                return _productionContext is not null;
            }
        }

        /// <summary>
        /// Non-null means a job is active, and print, erase and write calls record into it instead
        /// of acting at once. InitializeTicketProduction sets it; ProduceNow clears it after
        /// printing, and FinalizeTicketProduction clears it too.
        /// </summary>
        private Cox70TxProductionContext? _productionContext;

        /// <summary>
        /// Locked read that ProduceNow uses to take the job.
        /// </summary>
        private Cox70TxProductionContext? ProductionContext
        {
            get
            {
                lock (_productionContextSynchronizer)
                {
                    return _productionContext;
                }
            }
        }

        /// <summary>
        /// Builds a job from a list of parameter objects and stores it. Fails with
        /// InvalidOperationException while another job is set.
        /// </summary>
        public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
            if (prodParamsList is null)
            {
                throw new ArgumentNullException(nameof(prodParamsList), "production params must not be a null reference!");
            }

            if (_productionContext is not null)
            {
                throw new InvalidOperationException("a ticket production is still running!");
            }

            Trace.Write("Cox70TxDeviceSO.InitializeTicketProduction() entered", TraceLevel.Verbose, Cox70Tx.traceSource, "CDL");

            // create new context 
            Cox70TxProductionContext newProductionContext = new();

            // init with defaults
            newProductionContext.PrintIntensity = MyActiveConfig.PrintIntensityPercent;
            // Defaults come from the config. Later params in the list overwrite earlier values,
            // and one object can match several of the checks below.
            newProductionContext.EraseIntensity = MyActiveConfig.EraseIntensityPercent;

            // prepare production job
            foreach (ProductionParamsBase productionParams in prodParamsList)
            {
                // overall parameter
                ProductionParams? genericProdParams = productionParams as ProductionParams;
                if (genericProdParams is not null)
                {
                    newProductionContext.Eject = genericProdParams.Eject;
                }

                // erase parameters
                TicketEraseParams? eraseParams = productionParams as TicketEraseParams;
                if (eraseParams is not null)
                {
                    // erase mode
                    TicketEraseMode currentEraseMode = MyActiveConfig.EraseMode;
                    if (eraseParams.EraseMode != null)
                    {
                        currentEraseMode = eraseParams.EraseMode.Value;
                    }

                    // Only Fast erase mode sets erase-before-print and metamorphosis; other modes
                    // leave both unset here.
                    if (currentEraseMode == TicketEraseMode.Fast)
                    {
                        newProductionContext.EraseBeforePrint = true;
                        newProductionContext.Metamorphosis = true;
                    }

                    // erase intensity
                    if (eraseParams.EraseIntensity != null)
                    {
                        newProductionContext.EraseIntensity = eraseParams.EraseIntensity.Value;
                    }
                }

                // feedingparams
                TicketFeedParams? feedParams = productionParams as TicketFeedParams;
                if (feedParams != null)
                {
                    // PrepareNextCard turns on multi-ticket feeding.
                    if ((feedParams.FeedOptions & FeedOptions.PrepareNextCard) != 0)
                    {
                        newProductionContext.MultiTicketFeeding = true;
                    }
                    // An Internal feed position leaves FeedPositon unset, so ProduceNowImpl never
                    // feeds for it. External maps to a Manual feed, but only an actual Manual sets
                    // ManualFeeding.
                    if (feedParams.FeedPosition != TicketPosition.Internal)
                    {
                        newProductionContext.FeedPositon = GetCox70TxFeedPosition(feedParams.FeedPosition);
                        newProductionContext.ManualFeeding = (feedParams.FeedPosition == TicketPosition.Manual);
                    }
                }

                // print parameters
                TicketPrintParams? printParams = productionParams as TicketPrintParams;
                if (printParams != null)
                {
                    newProductionContext.PrintAction = printParams.PrintAction;

                    // print intensity
                    if (printParams.PrintIntensity != null)
                    {
                        newProductionContext.PrintIntensity = printParams.PrintIntensity.Value;
                    }
                }

                // data carrier write parameters
                DataCarrierWriteParams? dcWriteParams = productionParams as DataCarrierWriteParams;
                if (dcWriteParams != null)
                {
                    // verify (barcode)
                    if (dcWriteParams.Verify != null)
                    {
                        newProductionContext.VerifyBarcode = dcWriteParams.Verify.Value;
                    }
                }
            }

            // ManualFeeding cannot be combined with MultiTicketFeeding
            if (newProductionContext.ManualFeeding)
            {
                // Applied after the loop, so it takes effect whatever the order of the list.
                newProductionContext.MultiTicketFeeding = false;
            }

            // store context
            AssignNewProductionContext(newProductionContext);
        }

        /// <summary>
        /// Runs the job only when its PrintAction includes PrintTicket. It converts the job's
        /// intensities to strobe times, prints, then clears the job and restores the saved
        /// intensities in finally. Without PrintTicket nothing happens, and the job stays set until
        /// FinalizeTicketProduction.
        /// </summary>
        public void ProduceNow()
        {
            Trace.Write("Cox70TxDeviceSO.ProduceNow() entered", TraceLevel.Verbose, Cox70Tx.traceSource, "CDL");

            // production job is active?
            Cox70TxProductionContext? workingContext = ProductionContext;
            if (workingContext is null)
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "method 'Cox70TxDevice.InitProduction()' not called!");
            }

            // print ?
            if ((workingContext.PrintAction & TicketPrintAction.PrintTicket) != 0)
            {
                // store the current intensity
                int savedEraseIntensity = _theDevice.EraseIntensity;
                // The saved raw intensities are written back as strobe times in the finally.
                int savedPrintIntensity = _theDevice.PrintIntensity;

                // adjust printer intensity
                try
                {
                    // change erase parameters
                    int eraseStrobeTime = GetCox70TxEraseIntensity(_productionContext.EraseIntensity);
                    // Example: job EraseIntensity 110 and PrintIntensity 100 give erase strobe 110
                    // and print strobe 150, each applied to the normal and metamorphosis settings.
                    _theDevice.AdjustEraseStrobeTime(eraseStrobeTime);
                    _theDevice.AdjustMetamorphosisEraseStrobeTime(eraseStrobeTime);

                    // change print parameters
                    int printStrobeTime = GetCox70TxPrintIntensity(_productionContext.PrintIntensity);
                    _theDevice.AdjustPrintStrobeTime(printStrobeTime);
                    _theDevice.AdjustMetamorphosisPrintStrobeTime(printStrobeTime);

                    ProduceNowImpl(_productionContext);
                }
                finally
                {
                    // The job is cleared even when printing throws.
                    _productionContext = null; // must be called even when never exceptions will occur !!!

                    // restore the erase intensity
                    _theDevice.AdjustEraseStrobeTime(savedEraseIntensity);
                    _theDevice.AdjustMetamorphosisEraseStrobeTime(savedEraseIntensity);

                    // restore the print intensity
                    _theDevice.AdjustPrintStrobeTime(savedPrintIntensity);
                    _theDevice.AdjustMetamorphosisPrintStrobeTime(savedPrintIntensity);
                }
            }
        }

        /// <summary>
        /// Prints at once if a ticket is already in print position. Otherwise, if no card sits at
        /// the external antenna and the job has a feed position, it feeds from there and prints. In
        /// every other case nothing is printed.
        /// </summary>
        private void ProduceNowImpl(Cox70TxProductionContext productionContext)
        {
            bool verifyTicket = productionContext.VerifyBarcode;
            bool ignoreRfFields = !productionContext.Eject;

            // ticket is still within the printer ?
            if (_theDevice.IsTicketInPrintPosition())
            {
                // All job settings go to the print command: barcode verification data,
                // multi-ticket feeding, erase-before-print, metamorphosis and the verify flag.
                _theDevice.PrintBWBuffer(productionContext.BarcodeData, productionContext.MultiTicketFeeding, productionContext.EraseBeforePrint, productionContext.Metamorphosis, verifyTicket, ignoreRfFields);
            }
            else if (_bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna) == false)
            {
                if (productionContext.FeedPositon != null)
                {
                    Cox70Tx.FeedPosition feedPosition = productionContext.FeedPositon.Value;
                    if (feedPosition == Cox70Tx.FeedPosition.Manual ||
                        feedPosition == Cox70Tx.FeedPosition.FrontEnd ||
                        feedPosition == Cox70Tx.FeedPosition.Tray1 ||
                        feedPosition == Cox70Tx.FeedPosition.Tray2 ||
                        feedPosition == Cox70Tx.FeedPosition.Tray3)
                    {
                        _theDevice.FeedTicket(feedPosition);
                        _theDevice.PrintBWBuffer(productionContext.BarcodeData, productionContext.MultiTicketFeeding, productionContext.EraseBeforePrint, productionContext.Metamorphosis, verifyTicket, ignoreRfFields);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the job under the lock; nothing is printed.
        /// </summary>
        public void FinalizeTicketProduction()
        {
            Trace.Write("Cox70TxDeviceSO.FinalizeTicketProduction() entered", TraceLevel.Verbose, Cox70Tx.traceSource, "CDL");

            ClearProductionContext();
        }

        #endregion

        #region members from ITicketPrinterDevice

        /// <summary>
        /// Integer division by 10: a preheat state of 87 reports 8.
        /// </summary>
        public int WarmUpState => _theDevice.GetPreheatState() / 10;

        public bool IsWarmUpEnabled()
        {
            return _theDevice.IsPreheatingEnabled();
        }

        public void SetWarmUpEnabled(bool enable)
        {
            _theDevice.EnablePrinterWarmUp(enable);
        }

        public int GetPreheatTimeout()
        {
            return _theDevice.GetPreheatTimeout();
        }

        public void SetPreheatTimeout(int timeout)
        {
            _theDevice.SetPreheatTimeout(timeout);
        }

        #endregion

        #region members from ICleanable

        public void StartCleaningCycle()
        {
            // start cleaning cycle always for print head
            _theDevice.StartThermoHeadCleaningCycle(6); // 6 = cleaning for both sides (pi2)
        }

        public void StartCleaningCycle(int feedTimeout)
        {
            // start cleaning cycle always for print head
            _theDevice.StartThermoHeadCleaningCycle(6); // 6 = cleaning for both sides (pi2)
        }

        #endregion

        #region members from IBll4Configurator

        public void ClearPermissionTable()
        {
            _theDevice.Bll4Device.ClearPermissionTable();
        }

        /// <summary>
        /// Clears the table first so the new one replaces it; ApplyPermissionTable writes without
        /// clearing.
        /// </summary>
        public void SetPermissionTable(Bll4PermissionTable table)
        {
            _theDevice.Bll4Device.ClearPermissionTable();
            _theDevice.Bll4Device.SetPermissionTable(table);
        }

        public void ApplyPermissionTable(Bll4PermissionTable table)
        {
            _theDevice.Bll4Device.SetPermissionTable(table);
        }

        public void ClearChipIds()
        {
            _theDevice.Bll4Device.ClearChipIds();
        }

        public void SetChipIds(params int[] chipIds)
        {
            _theDevice.Bll4Device.SpecifyChipIds(chipIds);
        }

        public void ApplyChipIds(params int[] chipIds)
        {
            _theDevice.Bll4Device.SpecifyChipIds(chipIds);
        }

        public List<Bll4ConfigRecord> GetConfigRecords()
        {
            List<Bll4ConfigRecord> configRecords = new();

            return configRecords;
        }

        public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
        {
        }

        public void ClearConfigRecords()
        {
        }

        #endregion

        #region members from IRFIDReader

        /// <summary>
        /// Each IRFIDReader call is forwarded unchanged to the chip helper, so these calls need
        /// either the comm constructor or a completed connect.
        /// </summary>
        public uint GetId() => _bll4DataCarrierAccess.GetId();
        public byte[] SendIsoCommand(byte[] isoCommand) => _bll4DataCarrierAccess.SendIsoCommand(isoCommand);
        public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna) => _bll4DataCarrierAccess.ReadTransactionCounter(antenna);
        public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options) => _bll4DataCarrierAccess.ReadOnlineId(antenna, options);
        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options) => _bll4DataCarrierAccess.ReadCardData(antenna, options);
        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas) => _bll4DataCarrierAccess.ReadCardData(cardDatas);
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit) => _bll4DataCarrierAccess.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry) => _bll4DataCarrierAccess.ReadFreeSpaceLayer(directory, directoryEntry);
        public void WriteLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData) => _bll4DataCarrierAccess.WriteFreeSpaceLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
        public int CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData) => _bll4DataCarrierAccess.CreateFreeSpaceLayer(directory, directoryFlags, expirationDate, layerData);
        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber) => _bll4DataCarrierAccess.DeleteFreeSpaceLayer(directory, layerNumber);
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna) => _bll4DataCarrierAccess.ReadDirectory(antenna);
        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber) => _bll4DataCarrierAccess.ReadLayer(directory, layerNumber);
        public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags) => _bll4DataCarrierAccess.WriteTorvoZoLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);
        public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags) => _bll4DataCarrierAccess.CreateTorvoZoLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);
        public void DeleteLayer(Bll4.Directory directory, int layerNumber) => _bll4DataCarrierAccess.DeleteTorvoZoLayer(directory, layerNumber);
        public int ReserveLayer(Bll4.Directory directory, int fixDataBitsCount, int varDataBitsCount, Bll4.WriteFlags writeFlags) => _bll4DataCarrierAccess.ReserveTorvoZoLayer(directory, fixDataBitsCount, varDataBitsCount, writeFlags);
        public void CancelLayerReservation(Bll4.Directory directory, int layerNumber) => _bll4DataCarrierAccess.CancelLayerReservation(directory, layerNumber);

        #endregion

        #region private static methods

        /// <summary>
        /// Thin wrappers over the static flag builders in Bll4DataCarrierAccess.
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
        /// Manual and External map to a manual feed and trays map to their tray. Every other
        /// position, including Internal and FrontTray, falls back to Manual, and no input maps to
        /// FrontEnd.
        /// </summary>
        private static Cox70Tx.FeedPosition GetCox70TxFeedPosition(TicketPosition feedPosition)
        {
            Cox70Tx.FeedPosition feedPos = Cox70Tx.FeedPosition.Manual;
            switch (feedPosition)
            {
                case TicketPosition.Manual:
                    feedPos = Cox70Tx.FeedPosition.Manual;
                    break;
                case TicketPosition.External:
                    feedPos = Cox70Tx.FeedPosition.Manual;
                    break;
                case TicketPosition.Tray1:
                    feedPos = Cox70Tx.FeedPosition.Tray1;
                    break;
                case TicketPosition.Tray2:
                    feedPos = Cox70Tx.FeedPosition.Tray2;
                    break;
                case TicketPosition.Tray3:
                    feedPos = Cox70Tx.FeedPosition.Tray3;
                    break;
            }

            return feedPos;
        }

        /// <summary>
        /// ORs together the read unit of each position flag, and one position can carry several
        /// flags. Example: [Barcode, InternalAntenna] gives Barcode | InternalAntenna. Null or
        /// empty input throws, and positions with none of the three flags add nothing, which can
        /// leave None.
        /// </summary>
        private static Bll4.ReadUnit GetBll4ReadUnit(DataCarrierReadWritePosition[] positions)
        {
            if (positions is null)
            {
                throw new ArgumentNullException(nameof(positions), "read/write position instance must not be a null instance!");
            }
            if (positions.Length == 0)
            {
                throw new ArgumentException("list of read/write positions must not be an empty list!", nameof(positions));
            }

            Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;

            // check, which positions are specified
            foreach (DataCarrierReadWritePosition position in positions)
            {
                if ((position & DataCarrierReadWritePosition.Barcode) != 0)
                {
                    readUnit |= Bll4.ReadUnit.Barcode;
                }
                if ((position & DataCarrierReadWritePosition.InternalAntenna) != 0)
                {
                    readUnit |= Bll4.ReadUnit.InternalAntenna;
                }
                if ((position & DataCarrierReadWritePosition.ExternalAntena) != 0)
                {
                    readUnit |= Bll4.ReadUnit.ExternalAntenna;
                }
            }

            return readUnit;
        }

        /// <summary>
        /// TestPattern wins over TestPatternNumber. With neither, or with a pattern not in the
        /// switch, the result is 0; Black and Triangles both give 1.
        /// </summary>
        private static int GetCox70TxTestCardNumber(TicketTestCardParams printParams)
        {
            int testCardNumber = 0;

            // Is test card specifier defined ?
            if (printParams.TestPattern.HasValue == true)
            {
                switch (printParams.TestPattern.Value)
                {
                    case TestCardPattern.Black:
                        testCardNumber = 1;         // test a cleanliest printer test card
                        break;
                    case TestCardPattern.Eye:
                        testCardNumber = 2;         // H test head short test card
                        break;
                    case TestCardPattern.Grid:
                        testCardNumber = 5;         // test a long double grid test card
                        break;
                    case TestCardPattern.NarrowGrid:
                        testCardNumber = 3;         // test a long single grid test card
                        break;
                    case TestCardPattern.Text:
                        testCardNumber = 9;         // numeric test card
                        break;
                    case TestCardPattern.Triangles:
                        testCardNumber = 1;         // blank test card
                        break;
                    case TestCardPattern.VerticalLines:
                        testCardNumber = 7;         // 5 vertical lines
                        break;
                }
            }
            else if (printParams.TestPatternNumber.HasValue == true)
            {
                // A raw number is passed through unchecked.
                testCardNumber = printParams.TestPatternNumber.Value;
            }

            return testCardNumber;
        }

        /// <summary>
        /// Builds the device barcode block in printer dots from the layer data and an optional
        /// layout in millimetres, with the width taken from the I2of5 width helper using 0.254 and
        /// 2.3333333. Without a position a fixed block is placed; with one, its alignment and
        /// direction are applied. A position with Unknown direction yields null.
        /// </summary>
        private static Cox70TxBarcodeBlock? GetCox70TxBarcodeBlock(byte[] barcodeData, BarcodePosition? barcodePos, TicketPrinterCapabilities caps)
        {
            if (barcodeData is null)
            {
                throw new ArgumentNullException(nameof(barcodeData));
            }
            if (barcodeData.Length == 0)
            {
                throw new ArgumentException(nameof(barcodeData));
            }
            if (caps is null)
            {
                throw new ArgumentNullException(nameof(caps));
            }

            Cox70TxBarcodeBlock? block = null;

            // calc with of I2of5 coded barcode
            float barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcodeData.Length, 0.254f, 2.3333333f);  // in millimeter

            // With no position, a TopToBottom block is placed at X 110, centred on Y 320. Example:
            // a width of 20 at vertical resolution 300 gives 20 * 300 / 25.4 = 236.2, so Y = 320 -
            // 118.1 = 201.9, rounded to 202; Height is 120.
            if (barcodePos is null)
            {
                // Barcode height
                float barcodeHeight = (barcodeWidth * caps.VerticalResolution) / 25.4f;

                Cox70Tx.BarcodeDirection barcodeDirection = Cox70Tx.BarcodeDirection.TopToBottom;

                float theX = 110.00f;

                float theY = 320.00f - ((float)barcodeHeight / 2.0F);

                float barcodeLength = 120.00048f;

                block = new Cox70TxBarcodeBlock
                {
                    BlockData = barcodeData,
                    PositionX = (int)Math.Round(theX, 0),
                    PositionY = (int)Math.Round(theY, 0),
                    Direction = barcodeDirection,
                    Height = (int)Math.Round(barcodeLength, 0)
                };
            }
            else if (barcodePos.PrintDirection != BarcodeDirection.Unknown) // align data to barcode position
            {
                // Near alignment keeps X and Y as given. Center shifts by half the spare width and
                // Far by all of it, along X for vertical directions and along Y for horizontal
                // ones, with the sign following the direction. Example: field width 40, barcode
                // width 20, Center and TopToBottom add 10 to X.
                float tmpX = barcodePos.X;
                float tmpY = barcodePos.Y;

                // switch alignment
                if (barcodePos.Alignment != StringAlignment.Near)
                {
                    if (barcodePos.Alignment == StringAlignment.Center)  // center it
                    {
                        if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                        {
                            tmpX += (barcodePos.Width - barcodeWidth) / 2.0F;
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                        {
                            tmpX -= (barcodePos.Width - barcodeWidth) / 2.0F;
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                        {
                            tmpY += (barcodePos.Width - barcodeWidth) / 2.0F;
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                        {
                            tmpY -= (barcodePos.Width - barcodeWidth) / 2.0F;
                        }
                    }
                    else if (barcodePos.Alignment == StringAlignment.Far) // right align it
                    {
                        if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                        {
                            tmpX += (barcodePos.Width - barcodeWidth);
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                        {
                            tmpX -= (barcodePos.Width - barcodeWidth);
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                        {
                            tmpY += (barcodePos.Width - barcodeWidth);
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                        {
                            tmpY -= (barcodePos.Width - barcodeWidth);
                        }
                    }
                }

                // calculate length of barcode for printer (y-axis)
                float barcodeLength = barcodePos.Height;

                // calculate height of barcode for printer (x-axis)
                float barcodeHeight = (barcodeLength * caps.VerticalResolution) / 25.4f;

                // determine different layout
                float posX = (85.725f - tmpY) * caps.HorizontalResolution / 25.4f;
                // Layout X and Y are swapped into device axes. Device X comes from 85.725 minus
                // layout Y at the horizontal resolution, and device Y from layout X at the
                // vertical resolution.
                float posY = (tmpX) * caps.VerticalResolution / 25.4f;
                Cox70Tx.BarcodeDirection printDirection = Cox70Tx.BarcodeDirection.TopToBottom;

                // TopToBottom moves device X back by the bar height in dots. Layout Y 10 at
                // resolution 300 gives 75.725 * 300 / 25.4 = 894.4, minus 118.1 for a height of
                // 10, so 776.3. BottomToTop adds the height instead.
                if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                {
                    printDirection = Cox70Tx.BarcodeDirection.TopToBottom;

                    posX = (85.725f - tmpY) * caps.HorizontalResolution / 25.4f;
                    posX -= barcodeHeight;

                    posY = (tmpX) * caps.VerticalResolution / 25.4f;
                }
                else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                {
                    printDirection = Cox70Tx.BarcodeDirection.BottomToTop;

                    posX = (85.725f - tmpY) * caps.HorizontalResolution / 25.4f;
                    posX += barcodeHeight;

                    posY = (tmpX) * caps.VerticalResolution / 25.4f;
                }
                else if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                {
                    // Horizontal directions are swapped: LeftToRight prints as device RightToLeft,
                    // and RightToLeft as LeftToRight, with no height correction.
                    printDirection = Cox70Tx.BarcodeDirection.RightToLeft;

                    posX = (85.725f - tmpY) * caps.HorizontalResolution / 25.4f;

                    posY = (tmpX) * caps.VerticalResolution / 25.4f;
                }
                else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                {
                    printDirection = Cox70Tx.BarcodeDirection.LeftToRight;

                    posX = (85.725f - tmpY) * caps.HorizontalResolution / 25.4f;

                    posY = (tmpX) * caps.VerticalResolution / 25.4f;
                }

                // add device offset
                posX -= (int)((float)caps.VerticalOffset * caps.VerticalResolution / (float)25.4);
                // Offsets are converted to dots and truncated before use. Device X loses the
                // converted vertical offset, and device Y gains the converted horizontal offset.
                posY += (int)((float)caps.HorizontalOffset * caps.HorizontalResolution / (float)25.4);

                // calc barcode length value for printer in "dots"
                float unitConverter = 0.083333f; // 0.083333mm = 1 "dot" value from the I2of5 barcode
                // Height in dots: a height of 10 divided by 0.083333 gives 120.0, which rounds to
                // 120.
                float barcodeLengthPrinter = barcodeLength / unitConverter;

                block = new Cox70TxBarcodeBlock
                {
                    BlockData = barcodeData,
                    PositionX = (int)Math.Round(posX, 0),
                    PositionY = (int)Math.Round(posY, 0),
                    Height = (int)Math.Round(barcodeLengthPrinter, 0),
                    Direction = printDirection
                };
            }

            return block;
        }

        /// <summary>
        /// Maps a percentage to a strobe time with 50 + (p - 50) * 2, truncated and clamped to
        /// 50..250. Examples: 50 gives 50, 100 gives 150 and 150 gives 250. 40 gives 30, which is
        /// raised to 50, and 200 gives 350, which is capped at 250.
        /// </summary>
        private static int GetCox70TxPrintIntensity(float printIntensity)
        {
            // 100ms is the normal value for COX70 when transponder ticket is really empty. That is used for 100 percent print density
            // Range: 50% (50ms) until 250% (250ms)
            int printStrobeTime = 100;
            printStrobeTime = (int)(50 + (((printIntensity) - 50) * 2));

            // print strobe-time: Range from 50ms (50%) until 250 ms (250%)
            if (printStrobeTime < 50)
            {
                printStrobeTime = 50;
            }
            if (printStrobeTime > 250)
            {
                printStrobeTime = 250;
            }

            return printStrobeTime;
        }

        private static int GetCox70TxEraseIntensity(float eraseIntensity)
        {
            // 100ms is the normal value for COX70 when transponder ticket is really empty. That is used for 100 percent erase intensity
            int eraseStrobeTime = 100;
            // The erase percentage is used as the strobe time directly, truncated and clamped to
            // 50..150; e.g. 99.9 gives 99.
            eraseStrobeTime = (int)(eraseIntensity);

            // erase strobe-time: Range from 50ms (50%) until 150 ms (150%)
            if (eraseStrobeTime < 50)
            {
                eraseStrobeTime = 50;
            }
            if (eraseStrobeTime > 150)
            {
                eraseStrobeTime = 150;
            }

            return eraseStrobeTime;
        }
        #endregion

        #region IRFIDReader

        /// <summary>
        /// Returns false; the device is only reachable over a parallel link, as IsValidDeviceComm
        /// enforces.
        /// </summary>
        public bool IsWirelessConnection()
        {
            return false;
        }

        #endregion

        #region ICommConfigView

        public string DeviceSerialNumber => SerialNumber;

        /// <summary>
        /// Combines the serial number parts from SerialNumberInfo into one ID.
        /// </summary>
        public string DeviceId => DeviceHelper.CreateCompleteDeviceSerialNumber(SerialNumberInfo);

        #endregion    

        #region members from IUpdatable

        /// <summary>
        /// One filter, matching TX followed by six characters and the .x70 extension.
        /// </summary>
        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            return new FileFilterCollection()
            {
                new FileFilter("Cox70TX firmware (TX*.x70)", "TX??????.x70")
            };
        }

        /// <summary>
        /// Checks only the file name part, case-insensitively: it must start with TX and end with
        /// x70. Example: a path ending in TX123456.x70 passes, tx1.X70 passes too, and AB123456.x70
        /// fails.
        /// </summary>
        public bool IsFirmwareFileNameCorrect(string fileName)
        {
            bool isFirmwareFileNameCorrect = false;

            // extract the file name
            string rawFileName = Path.GetFileName(fileName);

            // validate the file name content
            if (rawFileName.StartsWith("TX", StringComparison.OrdinalIgnoreCase) && rawFileName.EndsWith("x70", StringComparison.OrdinalIgnoreCase))
            {
                isFirmwareFileNameCorrect = true;
            }

            return isFirmwareFileNameCorrect;
        }

        public bool CanHandleFirmwareFile(string fileName)
        {
            bool canHandleFirmwareFile = true;

            return canHandleFirmwareFile;
        }

        /// <summary>
        /// A null or empty directory throws ArgumentNullException and a missing one throws
        /// ArgumentException. The search uses the TX??????.x70 pattern and the current Version.
        /// </summary>
        public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            if (string.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentNullException(nameof(directoryName));
            }

            if (Directory.Exists(directoryName) == false)
            {
                throw new ArgumentException(nameof(directoryName));
            }

            return DeviceHelper.CollectFirmwareUpdate("Cox70TX", "TX", "??????", ".x70", directoryName, searchOption, Version);
        }

        /// <summary>
        /// Defaults to all subdirectories and no directory version.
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
        /// Collects the candidates, then lets DeviceHelper filter them. Argument errors from the
        /// collection step pass through.
        /// </summary>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
        {
            // collect all available firmware update candidates
            Collection<FirmwareUpdate> availableFirmwareUpdates = CollectFirmwareUpdate(directory, searchOption);

            return DeviceHelper.FilterFirmwareUpdates(availableFirmwareUpdates, useDirectoryVersion);
        }

        /// <summary>
        /// Delegates to the file-name overload using the update's full file name.
        /// </summary>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            if (firmwareUpdate is null)
            {
                throw new ArgumentNullException(nameof(firmwareUpdate));
            }

            UpdateFirmware(firmwareUpdate.FullFileName);
        }

        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            UpdateFirmware(fileName);
        }
        /// <summary>
        /// Loads a firmware file in phases under the device lock: enter notice, boot mode,
        /// 4096-character chunks, end of download, reconnect and reapplying the active config. Each
        /// phase's failure is traced and wrapped in FirmwareDownloadFailed, and the Exit notice is
        /// sent in every case. Device, power and busy states are updated only after a successful
        /// run.
        /// </summary>
        public void UpdateFirmware(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("firmware file not found", fileName);
            }

            // check file name to prevent download of a wrong firmware type
            if (!IsFirmwareFileNameCorrect(fileName))
            {
                // The name checks run before boot mode is entered, so a rejected file leaves the
                // device untouched.
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }

            if (!CanHandleFirmwareFile(fileName))
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }

            // allocate 4k data buffer
            char[] firmwareBuffer = new char[4096];

            Trace.Write("Cox70TxDeviceSO.UpdateFirmware() entered", TraceLevel.Verbose, Cox70Tx.traceSource, "CDL");

            DeviceHelper.TraceDeviceVersionInfo((BaseDevice)this._theDevice, TraceLevel.Info, Cox70Tx.traceSource, "CDL");

            Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, Cox70Tx.traceSource, "CDL");

            // The device lock is held for the whole update, so other calls that take the same lock
            // wait while the device is in boot mode.
            lock (_theDevice.Synchronizer)
            {
                try
                {
                    // notify: kernel enter
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100.0));

                    // note: kernel start can be omitted when device is controlled by a timer service
                    Thread.Sleep(100);

                    // enter kernel mode
                    try
                    {
                        // If entering boot mode fails, no data is sent and the outer finally still
                        // sends Exit.
                        _theDevice.EnterBoot();
                    }
                    catch (Exception exception)
                    {
                        Trace.WriteException("Error during 'EnterBoot' of firmware update!", exception, Cox70Tx.traceSource, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, exception);
                    }

                    // download firmware
                    try
                    {
                        // initialize last signaled download percentage
                        int lastDownloadPercentage = -1;

                        // open storage
                        using (StreamReader fileReader = new StreamReader(fileName))
                        {
                            int count = 0;

                            // The file is read as text and each chunk is re-encoded as ASCII at
                            // one byte per character, so count is both the character count and the
                            // byte count. Characters outside ASCII become '?'.
                            while ((count = fileReader.Read(firmwareBuffer, 0, firmwareBuffer.Length)) > 0)
                            {
                                // send 4k data buffer
                                _theDevice.LoadBootData(Encoding.ASCII.GetBytes(firmwareBuffer, 0, count), count);

                                // calculate current download percentage
                                int currentDownloadPercentage = Convert.ToInt32(Math.Round(Convert.ToDecimal(fileReader.BaseStream.Position) / Convert.ToDecimal(fileReader.BaseStream.Length) * 100, 0));

                                // report current download percentage
                                if (currentDownloadPercentage != lastDownloadPercentage)
                                {
                                    // Progress is the stream position over its length, rounded:
                                    // position 4096 of 10240 gives 40. A notice is sent only when
                                    // the rounded value changes.
                                    lastDownloadPercentage = currentDownloadPercentage;
                                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, lastDownloadPercentage));
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any read or send error ends the update here. The finally still reports
                        // 100 percent download before the exception leaves.
                        Trace.WriteException("Error during firmware update!", exception, Cox70Tx.traceSource, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, exception);
                    }
                    finally
                    {
                        // notify: kernel download (100%)
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100.0));
                    }

                    // exit kernel mode (regardless of update success)
                    try
                    {
                        _theDevice.DownloadEnd();
                    }
                    catch (Exception exception)
                    {
                        Trace.WriteException("Error during 'ExitBoot' of firmware update!", exception, Cox70Tx.traceSource, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, exception);
                    }

                    // reconnect to device
                    try
                    {
                        // notify: kernel reconnect start
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0.0));

                        // note: The device needs some time to securely leave boot and start kernel system !!!
                        Thread.Sleep(1000);

                        // try to reconnect
                        for (int retryCount = 20; retryCount > 0; retryCount--)
                        {
                            // Up to 20 attempts, each one disconnecting, waiting 1000, connecting
                            // and waiting 1000 again. The first success ends the loop, and the
                            // failure of the last attempt is rethrown and wrapped below.
                            try
                            {
                                // shutdown all running activities
                                BaseDevice.Disconnect();

                                // give it some time for complete shutdown
                                Thread.Sleep(1000);

                                // reconnect
                                BaseDevice.ConnectImpl();

                                // give it some time to fully reconnect
                                Thread.Sleep(1000);

                                break;
                            }
                            catch (Exception)
                            {
                                if (retryCount <= 1)
                                {
                                    throw;
                                }
                            }
                        }

                        // call base class, logging (even if already called via WaitForDeviceInit, mostly)
                        OnDeviceConnected();

                        // very important: the last settings are lost after the firmware update,
                        // because the bootloader of older firmware revisions altered the complete
                        // data/code segment of the derived classes!!!

                        // apply last known settings (can happen twice applied, on aux port and here)
                        DeviceConfig? config = ActiveConfig;
                        // The active config is applied again after reconnecting; ApplyConfig skips
                        // everything if the device still reports download mode.
                        if (config is not null)
                        {
                            ApplyConfig(config);
                        }
                    }
                    catch (Exception downloadException)
                    {
                        Trace.WriteException("Error during reconnect after firmware update!", downloadException, Cox70Tx.traceSource, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, downloadException);
                    }
                    finally
                    {
                        // notify: kernel reconnect
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100.0));
                    }
                }
                finally
                {
                    // Exit is notified on both success and failure, followed by a 100 pause.
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100.0));

                    Thread.Sleep(100);
                }

                // set current device state as new device state
                SetDeviceState(_theDevice.DeviceState);

                // tell device was restarted
                SetPowerState(PowerState.Online);
                // Reached only when no exception left the update: the device state is copied from
                // the device, power goes Online and the busy state goes Idle.
                SetDeviceBusyState(DeviceBusyState.Idle);
                if (ActiveConfig?.RaisePowerStateChangedEventAfterFirmwareUpdate == true)
                {
                    // When the config asks for it, a short Offline-then-Online power change is
                    // raised as well, 100 apart.
                    SetPowerState(PowerState.OffOrOffline);

                    Thread.Sleep(100);

                    SetPowerState(PowerState.Online);
                }
            }

            // Version info is traced again so the log shows the firmware after the update.
            Trace.Write("Firmware update OK!", TraceLevel.Info, Cox70Tx.traceSource, "CDL");

            DeviceHelper.TraceDeviceVersionInfo((BaseDevice)this._theDevice, TraceLevel.Info, Cox70Tx.traceSource, "CDL");

            Trace.Write("Cox70TxDeviceSO.UpdateFirmware() finished", TraceLevel.Verbose, Cox70Tx.traceSource, "CDL");
        }

        #endregion
    }
}
